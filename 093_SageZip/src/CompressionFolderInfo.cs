namespace Sage.Zip
{
    /// <summary>
    /// How the folders of the added files are kept in the entry names (see ZipEntry2).
    /// </summary>
    public enum CompressionFolderInfo
    {
        SaveRelativePath,
        SaveFullPath,
        DontSavePath
    }
}
