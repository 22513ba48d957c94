using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    /// <summary> 
    /// Clase heredada para gestionar Propuestas.
    /// </summary>
    [Serializable]
    public class _ExtensionDocCompraDocumentoPropuesta : _ExtensionDocCompraDocumento
    {
        /// <summary> 
        /// Constructor por defecto de la clase.
        /// </summary>
        public _ExtensionDocCompraDocumentoPropuesta() : base()
        {

        }
    }
}
