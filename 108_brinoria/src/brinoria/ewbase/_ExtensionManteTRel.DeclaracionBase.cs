using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brinoria.ewbase
{
    /// <summary>
    /// Permite encapsular una clase asociada a una tabla que tiene una relación 1:N entre cabeceras y líneas
    /// </summary>
    [Serializable]
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {
    }
}
