using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;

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
