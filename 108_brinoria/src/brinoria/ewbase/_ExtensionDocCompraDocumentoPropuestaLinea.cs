using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Linq.Expressions;

namespace brinoria.ewbase
{
    /// <summary> 
    /// Clase heredada para gestionar Propuestas.
    /// </summary>
    [Serializable]
    public class _ExtensionDocCompraDocumentoPropuestaLinea : _ExtensionDocCompraDocumentoLinea
    {
        /// <summary> 
        /// Constructor por defecto de la clase.
        /// </summary>
        public _ExtensionDocCompraDocumentoPropuestaLinea() : base()
        {
        }
    }
}
