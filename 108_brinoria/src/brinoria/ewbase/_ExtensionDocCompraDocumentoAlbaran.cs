using brinoria.database;
using brinoria.dbvistas;
using brinoria.enums;
using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using static brinoria.enums.EW_PARAMGENERALES;
using appglobal = brinoria.ewbase.General;
using brinoria.interfacturaload;

namespace brinoria.ewbase
{
    /// <summary> 
    /// Clase heredada para gestionar Albaranes.
    /// </summary>
    [Serializable]
    public class _ExtensionDocCompraDocumentoAlbaran : _ExtensionDocCompraDocumento
    {
        /// <summary> 
        /// Constructor por defecto de la clase.
        /// </summary>
        public _ExtensionDocCompraDocumentoAlbaran() : base()
        {
        }
    }
}
