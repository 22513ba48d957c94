namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>The file hash type.</summary>
    [OriginalName("fileHashType")]
    public enum FileHashType
    {
        /// <summary>Does not map to any enum namely 0, unknown.</summary>
        [OriginalName("unknown")]
        Unknown,
        /// <summary>Represents a Sha1 encoding.</summary>
        [OriginalName("sha1")]
        Sha1,
        /// <summary>Represents a Sha256 encoding.</summary>
        [OriginalName("sha256")]
        Sha256,
        /// <summary>Represents a MD5 encoding.</summary>
        [OriginalName("md5")]
        Md5,
        /// <summary>Represents a AuthenticodeHash256 encoding.</summary>
        [OriginalName("authenticodeHash256")]
        AuthenticodeHash256,
        /// <summary>Represents a LsHash encoding.</summary>
        [OriginalName("lsHash")]
        LsHash,
        /// <summary>Represents a Ctph encoding.</summary>
        [OriginalName("ctph")]
        Ctph,
        /// <summary>Unknown future value.</summary>
        [OriginalName("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
