using System;
using brinoria.safe;
using brinoria.db;
using System.Windows.Forms;
using brinoria.producto.Clases;
using brinoria.interficies;
using System.Data.SqlTypes;
using brinoria.descuentos;
using brinoria.libs.Extensiones;
using brinoria.documento.Clases;
using brinoria.linven.DTO;
using brinoria.linven.DAO.LinVenProveedor;
using brinoria.linven.DAO.LinVenCliente;
using brinoria.common.get;
using brinoria.comun.Clases;
using sageDataLayout.Data;
using Newtonsoft.Json;
using brinoria.common.Interface;
using brinoria.common.Interface.Reposiciones.ReposicionLinVenCobOrden.DAO;
using brinoria.common.Interface.Reposiciones.ReposicionLinVenCobOrden.DTO;
using brinoria.common.Interface.PedidoTraspaso.DTO;
using brinoria.common.Interface.PedidoTraspaso.DAO;
using brinoria.common;
using brinoria.common.Interface.Stocks.DAO;
using brinoria.common.Interface.Stocks.DTO;
using brinoria.common.Interface.ContabilidadAnalitica.DTO;
using brinoria.common.Interface.ContabilidadAnalitica.DAO;
using brinoria.documento;
using brinoria.common.Debug;
using brinoria.common.Interface.Crm;
using System.Collections.Concurrent;
using brinoria.form;
using brinoria.lib.Helper;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        #region Metodo que controla si el stock del tipo de documento de compra depósito
        /// <summary>
        /// Override for purchase-on-deposit lot documents. Returning true turns off stock movement
        /// control for lots on this document type. The answer comes only from the lot configuration
        /// setting read below, so changing that setting changes the behaviour here with no code
        /// change; nothing on the document or its lines is consulted.
        /// </summary>
        public override Boolean _Desactivar_Control_Stock() {
            return _oLotesConfig._SinMov_Ltdepco;
        }
        #endregion
    }
}
