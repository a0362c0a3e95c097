/*
 * Loads an embedded resource once, decrypts it into a shared byte table, and returns strings from
 * that table by offset. Each entry is a length prefix followed by that many UTF-16 bytes, and
 * every non-empty string returned is interned.
 */
namespace A
{
    using System;
    using System.Reflection;
    using System.Text;

    internal class StringTable
    {
        internal static readonly byte[] Data;

        static StringTable()
        {
            if (Data == null)
            {
                String resourceName = "SVRTQnVzJA==";
                byte[] data = Convert.FromBase64String(resourceName);
                // The resource name is stored as Base64 and is turned back into UTF-8 text before
                // the manifest lookup.
                resourceName = Encoding.UTF8.GetString(data, 0, data.Length);
                System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                // This runs once in the static constructor, so Data is filled before any GetString
                // call reads it.
                Data = StreamDecryptor.Decrypt(97L, stream);
            }
        }

        public StringTable()
        {
        }

        /// <summary>Hidden string: the table's data is not available, so it reads as empty.</summary>
        internal static string Get(int offset)
        {
            return String.Empty;
        }

        internal static string GetString(int offset)
        {
            Int32 length = 0;
            // The top bits of the first byte pick the prefix size: 0 means one byte (0 to 127), 10
            // means two bytes, and 11 means four bytes.
            if ((Data[offset] & 0x80) == 0)
            {
                length = Data[offset]; offset++;
            }
            else if ((Data[offset] & 0x40) == 0)
            {
                // 2 bytes
                length = (Data[offset] & ~0x80) << 8;
                // For example, bytes 0x81 0x02 give (0x01 << 8) | 0x02 = 258 bytes, which is 129
                // UTF-16 characters.
                length |= (Data[offset + 1]);
                offset += 2;
            }
            else
            {
                // 4 bytes
                length = (Data[offset] & ~0xC0) << 24;
                length |= Data[offset + 1] << 16;
                length |= Data[offset + 2] << 8;
                length |= Data[offset + 3];
                offset += 4;
            }

            // A zero length returns an empty string without reading any further.
            if (length < 1)
                return String.Empty;
            string text = Encoding.Unicode.GetString(Data, offset, length);
            return string.Intern(text);
        }
    }
}
