#!/bin/bash
# Makes www/updateNew/ITSnew.zip (ITSnew.exe inside) for the web stand-in to serve to the updater.
set -e
cd "$(dirname "$0")/.."
mkdir -p www/updateNew
mcs -nologo -out:www/updateNew/ITSnew.exe update/ITSnew.cs
python3 -c "import zipfile; z=zipfile.ZipFile('www/updateNew/ITSnew.zip','w',zipfile.ZIP_DEFLATED); z.write('www/updateNew/ITSnew.exe','ITSnew.exe'); z.close()"
echo "made $(pwd)/www/updateNew/ITSnew.zip"
