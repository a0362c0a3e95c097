using System.Reflection;
using DownloadITS.Embedded;

[assembly: AssemblyCompany("Example Agency")]
[assembly: AssemblyInfo("ITS")]
