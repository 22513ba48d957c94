/*
 * Button for taking cash out of the till. Each click builds a new Retiros filled from session
 * values read from EW_GLOBAL and today's date, then shows it. The host screen can set _Documento
 * before the click to pass a document along with the withdrawal.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.tpv
{
    /// <summary>
    /// Evento que nos permite realizar un retiro de la caja.
    /// </summary>
    public class btRetirosCaja : ewbutton, IObjetoDocumento
    {
        #region Variables globales.

        /// <summary>
        /// Its value at click time goes into the Retiros as _Documento; if it was never set, null
        /// is passed.
        /// </summary>
        private Object _oDocumento = null;
        public Object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        private tpv.Retiros loRetiro = new Retiros();
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public btRetirosCaja()
        {
            this.Text = "Retiros de caja";
            this.Image = brinoria.images.Properties.Resources.take_out_cash;
            this.Click += new EventHandler(btRetirosCaja_Click);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se ejecuta cuando hacemos click sobre el botón.
        /// </summary>
        public void btRetirosCaja_Click(object sender, EventArgs e)
        {

            // Till and operator are trimmed through ToString(), so those session values must not
            // be null. Year and company go through Convert.ToString, which yields an empty string
            // for null. _Arqueo is fixed at 0.
            brinoria.tpv.Retiros loRetiro= new brinoria.tpv.Retiros() { _Caja = brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim(), _Fecha = DateTime.Today, _Operario = brinoria.global.EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim(), _Ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any")), _Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _Arqueo = 0, _Documento = _oDocumento };
            loRetiro._Show();
        }
        
        
        #endregion
    }
}
