namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Possible value type for Registry operation values. The possible value types are: unknown, binary, dword, dwordLittleEndian, dwordBigEndian, expandSz, link, multiSz, none, qword, qwordlittleEndian, sz, unknownFutureValue.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("registryValueType")]
    public enum RegistryValueType
    {
        
        /// <summary>
        /// Unknown registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown,
        
        /// <summary>
        /// Binary registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("binary")]
        Binary,
        
        /// <summary>
        /// Dword registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("dword")]
        Dword,
        
        /// <summary>
        /// DwordLittleEndian
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("dwordLittleEndian")]
        DwordLittleEndian,
        
        /// <summary>
        /// Dword BigEndian registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("dwordBigEndian")]
        DwordBigEndian,
        
        /// <summary>
        /// ExpandSz
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("expandSz")]
        ExpandSz,
        
        /// <summary>
        /// Link registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("link")]
        Link,
        
        /// <summary>
        /// MultiSz
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("multiSz")]
        MultiSz,
        
        /// <summary>
        /// None registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("none")]
        None,
        
        /// <summary>
        /// QWord registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("qword")]
        Qword,
        
        /// <summary>
        /// QWordlittleEndian
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("qwordlittleEndian")]
        QwordlittleEndian,
        
        /// <summary>
        /// String registry value type.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sz")]
        Sz,
        
        /// <summary>
        /// Evolvable enumeration sentinel value. Do not use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
