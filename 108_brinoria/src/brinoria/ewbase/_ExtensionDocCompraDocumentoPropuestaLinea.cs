using brinoria.database;
using brinoria.dbvistas;
using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using appglobal = brinoria.ewbase.General;
using brinoria.enums;
using System.Linq.Expressions;
using brinoria.descargo;
using brinoria.cache;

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
