// Example of the DownloadITS library: encrypts and decrypts a string with a key, and a file with
// an 8-character key. Usage: mono DownloadITSExample.exe [text] [file]
using System;
using System.IO;
using DownloadITS;

class Program
{
    static void Main(string[] args)
    {
        string text = args.Length > 0 ? args[0] : "Seat 12, Surat to Mumbai";
        string sealedText = AppShared.EncryptString(text, "branch-key");
        Console.WriteLine("text:      " + text);
        Console.WriteLine("encrypted: " + sealedText);
        Console.WriteLine("decrypted: " + AppShared.DecryptString(sealedText, "branch-key"));

        string file = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "example.txt");
        if (args.Length < 2) File.WriteAllText(file, text);
        AppShared.EncryptFile(file, file + ".enc", "8charkey");
        AppShared.DecryptFile(file + ".enc", file + ".dec", "8charkey");
        Console.WriteLine("file:      " + file + " (" + new FileInfo(file).Length + " bytes) -> " + file + ".enc (" + new FileInfo(file + ".enc").Length + " bytes) -> " + file + ".dec");
        Console.WriteLine("same:      " + (File.ReadAllText(file) == File.ReadAllText(file + ".dec")));
    }
}
