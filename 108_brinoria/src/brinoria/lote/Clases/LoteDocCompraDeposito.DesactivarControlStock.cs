/*
 * Decides whether stock control is switched off for this lot type by reading one flag from the lot
 * configuration.
 */
using System;
using brinoria.db;
using System.Windows.Forms;
using brinoria.interficies;
using System.Data.SqlTypes;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        #region Metodo que controla si el stock del tipo de documento de compra depósito
        /// <summary>
        /// Overrides the Lote check and returns _oLotesConfig._SinMov_Ltdepco unchanged, adding no
        /// logic of its own.
        /// </summary>
        public override Boolean _Desactivar_Control_Stock() {
            return _oLotesConfig._SinMov_Ltdepco;
        }
        #endregion
    }
}
