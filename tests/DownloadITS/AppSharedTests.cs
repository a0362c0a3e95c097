/*
 * Tests of the DownloadITS library's AppShared encryption. A text encrypted with a key comes back
 * only with that same key. A file encrypted to one path and decrypted to another comes back whole,
 * text or raw bytes. Each file test works in its own randomly named folder under the temp path.
 */
using System.IO;
using Xunit;
using LibraryAppShared = DownloadITS.AppShared;

namespace TelsaRio.Tests.DownloadITS
{
    public class AppSharedTests
    {
        [Fact]
        public void EncryptStringThenDecryptStringGivesTheTextBack()
        {
            string secret = LibraryAppShared.EncryptString("user=admin;pass=1234", "key-of-the-branch");
            Assert.NotEqual("user=admin;pass=1234", secret);
            Assert.Equal("user=admin;pass=1234", LibraryAppShared.DecryptString(secret, "key-of-the-branch"));
        }

        [Fact]
        public void DecryptStringWithAnotherKeyDoesNotGiveTheText()
        {
            string secret = LibraryAppShared.EncryptString("user=admin;pass=1234", "key-of-the-branch");
            string other;
            // A wrong key may throw CryptographicException or give other text; both count here as
            // not the text, the throw as null.
            try { other = LibraryAppShared.DecryptString(secret, "another-key"); }
            catch (System.Security.Cryptography.CryptographicException) { other = null; }
            Assert.NotEqual("user=admin;pass=1234", other);
        }

        [Fact]
        public void EncryptFileThenDecryptFileIntoANewFolderGivesTheFileBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string plain = Path.Combine(dir, "plain.txt"), sealedFile = Path.Combine(dir, "sealed.bin");
            // The "out" folder is never made here, so reading back passes only if DecryptFile
            // creates it.
            string back = Path.Combine(dir, "out", "back.txt");
            File.WriteAllText(plain, "line one\nline two\n");
            LibraryAppShared.EncryptFile(plain, sealedFile, "8charkey");
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(sealedFile));
            LibraryAppShared.DecryptFile(sealedFile, back, "8charkey");
            Assert.Equal("line one\nline two\n", File.ReadAllText(back));
        }

        // A file is encrypted as bytes: decrypting gives the same bytes back, whatever they are
        // (not only UTF-8 text), and the whole file.
        [Fact]
        public void DecryptFileGivesEveryByteOfTheFileBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string plain = Path.Combine(dir, "plain.bin"), sealedFile = Path.Combine(dir, "sealed.bin"), back = Path.Combine(dir, "back.bin");
            // At 10000 bytes the file is long enough that a lost tail would fail the comparison.
            byte[] bytes = new byte[10000];
            // The cast wraps modulo 256, so i = 40 gives 280, stored as 24; every byte value
            // occurs, not only text characters.
            for (int i = 0; i < bytes.Length; i++) bytes[i] = (byte)(i * 7);
            File.WriteAllBytes(plain, bytes);
            LibraryAppShared.EncryptFile(plain, sealedFile, "8charkey");
            LibraryAppShared.DecryptFile(sealedFile, back, "8charkey");
            Assert.Equal(bytes, File.ReadAllBytes(back));
        }
    }
}
