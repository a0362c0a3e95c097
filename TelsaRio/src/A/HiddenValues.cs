// The program's hidden-value tables and c… lookup classes (namespace A), with the members their callers
// use and no decoding: the values they hide stay unavailable (empty text, zero, null).
global using A;

namespace A
{
    using System.Drawing;
    using System.IO;

    // The program's hidden-value tables: each member looks up a string, number or image that the
    // original build packed into an embedded, encrypted resource. That resource and its decoder are
    // not part of the sources, so nothing is decoded here: every value stays unavailable and reads
    // as empty text, zero or no image.

    /// <summary>Hidden strings.</summary>
    internal static class StringPool { internal static string Get(int offset) => string.Empty; }
    /// <summary>Hidden strings.</summary>
    internal static class ITSStrings { internal static string Get(int offset) => string.Empty; }
    /// <summary>Hidden integers.</summary>
    internal static class IntegerPool { internal static int Get(int offset) => 0; }
    /// <summary>Hidden integers.</summary>
    internal static class IntTable { internal static int Get(int offset) => 0; }
    /// <summary>Hidden integers.</summary>
    internal static class IntConstants { internal static int Value(int offset) => 0; }
    /// <summary>Hidden integers.</summary>
    internal static class ConstantDecoder { internal static int DecodeNumber(int offset) => 0; }
    /// <summary>Hidden integers.</summary>
    internal static class ObfuscatedConstants { internal static int GetInt32(int offset) => 0; }

    /// <summary>Hidden numbers.</summary>
    internal static class ValueTable
    {
        internal static int Get(int offset) => 0;
        internal static int Int(int offset) => 0;
        internal static float Float(int offset) => 0f;
    }

    /// <summary>Hidden numbers.</summary>
    internal static class ConstantTable
    {
        internal static int GetInt(int offset) => 0;
        internal static float GetFloat(int offset) => 0f;
    }

    /// <summary>Hidden numbers.</summary>
    internal static class ConstPool
    {
        internal static int Int(int offset) => 0;
        internal static double Real(int offset) => 0d;
    }

    /// <summary>Hidden numbers.</summary>
    internal static class NumberPool
    {
        internal static int Get(int offset) => 0;
        internal static int Int(int offset) => 0;
        internal static float Float(int offset) => 0f;
    }

    /// <summary>Hidden numbers.</summary>
    internal static class NumberTable
    {
        internal static int Get(int offset) => 0;
        internal static int Int(int offset) => 0;
        internal static int ReadInt(int offset) => 0;
        internal static float ReadSingle(int offset) => 0f;
        internal static double Double(int offset) => 0d;
    }

    /// <summary>Hidden numbers (ITSCrypto).</summary>
    internal static class ITSCrypto
    {
        internal static int DecryptInt(int offset) => 0;
        internal static float DecryptFloat(int offset) => 0f;
    }

    /// <summary>Hidden strings and numbers.</summary>
    internal static class Literals
    {
        internal static class Strings { internal static string Get(int offset) => string.Empty; }
        internal static class Numbers
        {
            internal static int Int(int offset) => 0;
            internal static double Real(int offset) => 0d;
        }
    }

    /// <summary>Hidden strings.</summary>
    internal static class EncryptedStrings { internal static string Get(int offset) => string.Empty; }
    /// <summary>Hidden numbers.</summary>
    internal static class EncryptedNumbers { internal static int Get(int offset) => 0; }

    /// <summary>Hidden strings and numbers.</summary>
    internal static class Encoded
    {
        internal static class Texts { internal static string Get(int offset) => string.Empty; }
        internal static class Numbers { internal static int Get(int offset) => 0; }
    }

    /// <summary>Hidden numbers (lookup class).</summary>
    internal static class c4c472a5c518edaee2572c5a977de17ac
    {
        internal static int c25e96d6b1a2eea348b396ebed9c5bb15(int offset) => 0;
        internal static double c3623ddfc0ba43f8f112b2365bd39d178(int offset) => 0d;
        internal static float c488e0821e18748db65f2bf9618dc73e4(int offset) => 0f;
    }

    /// <summary>Hidden strings (lookup class).</summary>
    internal static class c6e6a5cdd1d5ade6d899854c48e6b0d6b
    {
        internal static string c7047b0bb41c4073519622d543cb0cb23(int offset) => string.Empty;
    }

    /// <summary>Hidden texts of the user's language (lookup object, AppShared.m_Locale).</summary>
    public sealed class LocaleStrings
    {
        public string c7047b0bb41c4073519622d543cb0cb23(int offset) => string.Empty;
    }

    /// <summary>The program's own panel control of the booking window (obfuscated name).</summary>
    public class c1bdc4b0e386cad7691bdc2284cdd0530 : System.Windows.Forms.Panel
    {
    }

    /// <summary>Hidden images (lookup class).</summary>
    internal static class c180f811748d2a43e4970676aff6885db
    {
        internal static Image exit => null;
        internal static Image login => null;
        internal static Image bus_loader => null;
    }

    /// <summary>Decrypts an embedded resource stream (lookup class): not available, gives null.</summary>
    internal static class cb118b61bcd37c7dac7b3b2a1f1758b22
    {
        internal static byte[] cef65714812a7b821f9060056218360c7(long key, Stream stream) => null;
    }

    /// <summary>Decrypts an embedded resource stream: not available, gives null.</summary>
    internal static class StreamDecryptor
    {
        internal static byte[] Decrypt(long key, Stream stream) => null;
    }
}

/// <summary>Hidden strings and numbers (global: its callers alias it at file level).</summary>
internal static class StoredValues
{
    internal static class Texts { internal static string Read(int offset) => string.Empty; }
    internal static class Numbers
    {
        internal static int ReadInt(int offset) => 0;
        internal static float ReadSingle(int offset) => 0f;
    }
}
