using System;
using brinoria.functions;

namespace brinoria.lote.Clases
{

    /// <summary>
    /// Representa un botón específico utilizado dentro de la gestión de lotes para abrir la vista de histórico de movimientos de
    /// un lote concreto dentro de la interfaz de usuario, verificando primero la configuración del módulo de lotes mediante las
    /// variables globales wo_lotesconfig y _EdicionPerfiles
    /// </summary>
    public class btLotesHistorico : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// Stays a default instance unless the lots module is on; the constructor replaces it with
        /// the global configuration only in that case.
        /// </summary>
        private brinoria.global.LotesConfig _oLotesConfig = new brinoria.global.LotesConfig();

        public btLotesHistorico()
        {
            // Si es un cliente de lotes
            if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes ||
                brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                // Shown when the module is on, or while profiles are being edited so the button
                // can be configured even without the module.
                this.Visible = true;

                if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                {
                    _oLotesConfig = (brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
                    this.Text = "Ver histórico por " + _oLotesConfig._Definicion.ToLower().Trim();
                }
                else
                {
                    // Without the module the caption cannot use the configured term, so it falls
                    // back to "partidas" or "lotes" depending on the wl_torbetro flag.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        this.Text = "Ver histórico por partidas";
                    }
                    else
                    {
                        this.Text = "Ver histórico por lotes";
                    }
                    
                }
            }
            else
            {
                this.Visible = false;

            }

            // The handler is attached even when the button is hidden, so a button made visible
            // later still works.
            this.Click += new System.EventHandler(btLotesHistorico_Click);
        }

        void btLotesHistorico_Click(object sender, EventArgs e)
        {
            // Starts true; a _Click_Before subscriber can set it to false through the ref
            // parameter to cancel the click.
            bool lbOk = true;
            if (this._Click_Before != null)
            {
                this._Click_Before(ref lbOk);
            }
            if (lbOk)
            {
                gardenix.trazabilidad.Visual.Forms.frmLotesHistoricoMovimientos frmLotesHistoricoMovimientos = new gardenix.trazabilidad.Visual.Forms.frmLotesHistoricoMovimientos();
                // Modal: _Click_After fires only after the history form has closed, and only when
                // the click was not cancelled.
                frmLotesHistoricoMovimientos._ShowDialog();
                if (this._Click_After != null)
                {
                    this._Click_After(lbOk);
                }
            }
        }

        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);

    }
}
