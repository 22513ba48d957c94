using brinoria.database;
using brinoria.enums;
using brinoria.dbvistas;
using brinoria.interficies;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Windows.Forms;
using static brinoria.enums.EW_TIPODOCPEDIDO_ORIGEN;
using static brinoria.enums.EW_PARAMGENERALES;
using static brinoria.enums.EW_ORIGENDATOS;
using appglobal = brinoria.ewbase.General;
using brinoria.sistema;

namespace brinoria.ewbase
{
    /// <summary> 
    /// Clase heredada para gestionar Pedidos.
    /// </summary>
    [Serializable]
    public class _ExtensionDocCompraDocumentoPedido : _ExtensionDocCompraDocumento
    {
        /// <summary> 
        /// Constructor por defecto de la clase.
        /// </summary>
        public _ExtensionDocCompraDocumentoPedido() : base()
        {

        }
    }
}
