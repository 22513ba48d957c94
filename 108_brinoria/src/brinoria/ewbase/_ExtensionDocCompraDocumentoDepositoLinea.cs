using brinoria.dbvistas;
using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using appglobal = brinoria.ewbase.General;
using brinoria.enums;
using System.Linq.Expressions;
using brinoria.cache;
using brinoria.ewbase.Interface;


namespace brinoria.ewbase
{
    /// <summary> 
    /// Clase heredada para gestionar Depósitos.
    /// </summary>
    [Serializable]
    public class _ExtensionDocCompraDocumentoDepositoLinea : _ExtensionDocCompraDocumentoLinea
    {
        /// <summary> 
        /// Constructor por defecto de la clase.
        /// </summary>
        public _ExtensionDocCompraDocumentoDepositoLinea() : base() { }
    }
}
