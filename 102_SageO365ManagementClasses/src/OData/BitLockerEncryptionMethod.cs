/*
 * Selects the BitLocker cipher and key length for fixed drives. Values start at 3 and skip 5, so
 * no member is zero and a default-initialized field holds an unnamed value.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Bitlocker encryption method for fixed drives
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("bitLockerEncryptionMethod")]
    public enum BitLockerEncryptionMethod
    {

        [Microsoft.OData.Client.OriginalNameAttribute("aesCbc128")]
        AesCbc128 = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("aesCbc256")]
        AesCbc256 = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("xtsAes128")]
        XtsAes128 = 6,

        [Microsoft.OData.Client.OriginalNameAttribute("xtsAes256")]
        XtsAes256 = 7,
    }
}
