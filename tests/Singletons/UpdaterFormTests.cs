/*
 * Tests the program's updater in two ways. In the first test, a freshly compiled exe is zipped and
 * served from an HttpListener on a loopback port. Singletons.exe is then started under mono in an
 * empty folder, with a config that points it at that server. The other three tests call
 * UpdaterForm.ExtractArchive directly by reflection, on an object created without running its
 * constructor, so no window is built. NewDir gives each test its own temp folder and Zip builds
 * archives in memory; Unseekable makes ZipOutputStream write an entry whose size follows its data.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace TelsaRio.Tests.Singletons
{
    public class UpdaterFormTests
    {
        static string NewDir()
        {
            // GetRandomFileName gives a new name on each call, so no two tests share a folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static byte[] Zip(params (string name, byte[] data)[] entries)
        {
            var memory = new MemoryStream();
            using (var zip = new ZipOutputStream(memory))
            {
                foreach (var (name, data) in entries)
                {
                    // Size is set before the data so the entry's header carries its length.
                    zip.PutNextEntry(new ZipEntry(name) { Size = data.Length });
                    zip.Write(data, 0, data.Length);
                }
            }
            // ToArray is read after the using block because disposing the ZipOutputStream writes
            // the archive's closing directory; a closed MemoryStream still returns its bytes.
            return memory.ToArray();
        }

        class Unseekable : MemoryStream
        {
            /// <summary>
            /// With seeking reported as impossible, ZipOutputStream cannot go back to fill in the
            /// header, so the size goes after the data instead.
            /// </summary>
            public override bool CanSeek => false;
        }

        [Fact]
        public void TheUpdaterDownloadsTheZipUnpacksItAndStartsTheNewExe()
        {
            // The new version: a small exe that leaves a mark where it runs.
            string work = NewDir();
            string source = Path.Combine(work, "ITSnew.cs");
            File.WriteAllText(source, "class P { static void Main() { System.IO.File.WriteAllText(\"ITSnew.log\", \"started\"); } }");
            // WaitForExit makes sure the compiled exe exists before its bytes are read into the
            // zip.
            Process.Start(new ProcessStartInfo("mcs", "-nologo -out:" + Path.Combine(work, "ITSnew.exe") + " " + source) { UseShellExecute = false }).WaitForExit();
            byte[] zip = Zip(("ITSnew.exe", File.ReadAllBytes(Path.Combine(work, "ITSnew.exe"))));

            // The server it downloads from, on this machine.
            var port = new TcpListener(IPAddress.Loopback, 0);
            // Binding port 0 lets the system pick a free port; the TcpListener is stopped at once
            // so the HttpListener can claim that number.
            port.Start();
            int number = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + number + "/");
            listener.Start();
            // Every request, whatever its path, gets the same zip. The loop ends when
            // listener.Stop makes GetContext throw, and the catch keeps that exception off the
            // background thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        context.Response.ContentLength64 = zip.Length;
                        context.Response.OutputStream.Write(zip, 0, zip.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();

            // The updater as it is shipped, its setting pointed at that server.
            string app = Path.Combine(work, "app");
            Directory.CreateDirectory(app);
            // CodeBase locates the folder the updater assembly was loaded from, so the shipped exe
            // and every dll beside it run from a copy.
            string bin = Path.GetDirectoryName(new Uri(typeof(global::Singletons.UpdaterForm).Assembly.CodeBase).LocalPath);
            foreach (string file in Directory.GetFiles(bin, "*.dll"))
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            File.Copy(Path.Combine(bin, "Singletons.exe"), Path.Combine(app, "Singletons.exe"));
            // The only setting written is UpdateURL, which aims the copied updater at the local
            // server.
            File.WriteAllText(Path.Combine(app, "Singletons.exe.config"),
                "<configuration><appSettings><add key=\"UpdateURL\" value=\"http://127.0.0.1:" + number + "/updateNew/ITSnew.zip\" /></appSettings></configuration>");
            string run = NewDir();
            // The working directory is a second empty folder, and the checks below look for the
            // new exe and its log there.
            var info = new ProcessStartInfo("mono", Path.Combine(app, "Singletons.exe")) { UseShellExecute = false, WorkingDirectory = run };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var updater = Process.Start(info))
            {
                // The run is bounded at 60 seconds; a hung updater is killed before the assertion,
                // so it does not outlive the test.
                bool finished = updater.WaitForExit(60000);
                if (!finished) updater.Kill();
                Assert.True(finished, "the updater did not finish");
            }
            listener.Stop();

            Assert.True(File.Exists(Path.Combine(run, "ITSnew.exe")));
            // The new exe runs as its own process and may write its log after the updater exits,
            // so this polls up to 100 × 100 ms = 10 seconds.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(run, "ITSnew.log")); i++) Thread.Sleep(100);
            Assert.Equal("started", File.ReadAllText(Path.Combine(run, "ITSnew.log")));
        }

        [Fact]
        public void ExtractArchiveMakesFoldersAndSkipsEntriesThatLeaveTheFolder()
        {
            string dir = NewDir();
            string zipPath = Path.Combine(dir, "new.zip");
            // One entry sits under a subfolder, so target/bin must be created; the other, through
            // "..", would land in dir beside target.
            File.WriteAllBytes(zipPath, Zip(("bin/app.txt", new byte[] { 65, 66 }), ("../outside.txt", new byte[] { 67 })));
            string target = Path.Combine(dir, "target");

            typeof(global::Singletons.UpdaterForm).GetMethod("ExtractArchive")
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::Singletons.UpdaterForm)), new object[] { zipPath, target });

            Assert.Equal("AB", File.ReadAllText(Path.Combine(target, "bin", "app.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "outside.txt")));
        }

        // An entry whose size the zip gives only after its data (a zip written as a stream) is
        // unpacked whole.
        [Fact]
        public void ExtractArchiveWritesAnEntryOfUnknownSize()
        {
            string dir = NewDir();
            string zipPath = Path.Combine(dir, "new.zip");
            var memory = new Unseekable();
            using (var zip = new ZipOutputStream(memory))
            {
                zip.PutNextEntry(new ZipEntry("ITSnew.exe"));
                zip.Write(new byte[] { 65, 66 }, 0, 2);
            }
            File.WriteAllBytes(zipPath, memory.ToArray());

            typeof(global::Singletons.UpdaterForm).GetMethod("ExtractArchive")
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::Singletons.UpdaterForm)), new object[] { zipPath, Path.Combine(dir, "target") });

            Assert.Equal("AB", File.ReadAllText(Path.Combine(dir, "target", "ITSnew.exe")));
        }

        // A zip cut short (a download that broke off) is an error for the caller, which then tells
        // the user and does not start the exe.
        [Fact]
        public void ExtractArchiveOfACutZipFails()
        {
            string dir = NewDir();
            string zipPath = Path.Combine(dir, "new.zip");
            // Random bytes from a fixed seed barely compress, so the 300000-byte entry stays far
            // past 2000 bytes and the cut leaves it unfinished.
            var data = new byte[300000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(zipPath, Zip(("ITSnew.exe", data)));
            using (var file = File.OpenWrite(zipPath)) file.SetLength(2000);

            // Invoke wraps whatever ExtractArchive throws, so this proves only that some exception
            // escapes.
            Assert.Throws<System.Reflection.TargetInvocationException>(() => typeof(global::Singletons.UpdaterForm).GetMethod("ExtractArchive")
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(global::Singletons.UpdaterForm)), new object[] { zipPath, Path.Combine(dir, "target") }));
        }
    }
}
