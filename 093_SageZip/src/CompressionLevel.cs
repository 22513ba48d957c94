namespace Sage.Zip
{
    /// <summary>
    /// Nivel de compresión. SageZip.Compress passes the value straight on as the deflate level
    /// (0 stores, 1 is the fastest, 6 the usual default, 9 the smallest).
    /// </summary>
    public enum CompressionLevel
    {
        NoCompression = 0,
        BestSpeed = 1,
        Normal = 6,
        BestCompression = 9
    }
}
