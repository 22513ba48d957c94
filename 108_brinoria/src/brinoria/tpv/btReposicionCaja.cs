/*
 * Button for refilling the till. Each click builds a new Reposicion filled from session values
 * read from EW_GLOBAL and today's date, then shows it. The screen that hosts the button can set
 * _Documento beforehand, and that value is passed to the Reposicion.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.tpv;

namespace brinoria.tpv
{
    /// <summary>
    /// Evento que nos permite realizar una reposición de la caja.
    /// </summary>
    public class btReposicionCaja : ewbutton, IObjetoDocumento
    {
        #region Variables globales.

        /// <summary>
        /// Whatever this holds when the button is clicked is handed to the Reposicion, including
        /// null if it was never set.
        /// </summary>
        private Object _oDocumento = null;
        public Object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private tpv.Reposicion loReposicion = new Reposicion();
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public btReposicionCaja()
        {
            this.Text = "Reposición de caja";
            this.Image = brinoria.images.Properties.Resources.replace_cash;
            this.Click += new EventHandler(btReposicionCaja_Click);
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento que se ejecuta cuando hacemos click sobre el botón.
        /// </summary>
        public void btReposicionCaja_Click(object sender, EventArgs e)
        {
            // Till and operator call ToString().Trim(), which needs those session values to be
            // non-null. Year and company use Convert.ToString, which turns null into an empty
            // string. _Arqueo always starts at 0.
            brinoria.tpv.Reposicion loReposicion = new brinoria.tpv.Reposicion() { _Caja = brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim(), _Fecha = DateTime.Today, _Operario = brinoria.global.EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim(), _Ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any")), _Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _Arqueo = 0, _Documento = _oDocumento};
            loReposicion._Show();
        }
        
        #endregion
    }
}
