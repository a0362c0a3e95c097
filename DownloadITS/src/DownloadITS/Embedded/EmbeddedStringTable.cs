namespace DownloadITS.Embedded
{
    /// <summary>
    /// Hidden-string table. Its strings live encoded in an embedded resource that this source
    /// does not carry; only the member its caller uses stands here, and nothing is decoded, so
    /// every entry reads as empty.
    /// </summary>
    internal static class EmbeddedStringTable
    {
        internal static string ReadString(int index)
        {
            return string.Empty;
        }
    }
}
