/*
 * Shows the button only when the global lot configuration has the lot module on or profile editing
 * is active, and takes its caption from the configured term or from the wl_torbetro flag. A click
 * opens the label printing form as a dialog, between optional before and after events, and the
 * before event can cancel it.
 */
using System;
using brinoria.functions;

namespace brinoria.lote.Clases
{



    /// <summary>
    /// Representa un botón para ejecutar la funcionalidad de impresión de etiquetas de lotes, ajustando su texto según la
    /// configuración del módulo de lotes
    /// </summary>
    public class btLotesEtiquetas : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// Starts as a new default config and is replaced by the global one only when the module is
        /// on, so _Definicion is read from the global instance only in that branch.
        /// </summary>
        private brinoria.global.LotesConfig _oLotesConfig = new brinoria.global.LotesConfig();

        public btLotesEtiquetas()
        {
            // Si es un cliente de lotes
            if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes ||
                brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                this.Visible = true;

                // False when profile editing alone made the button visible, which leads to the
                // fallback captions below.
                if (((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                {
                    _oLotesConfig = (brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig");
                    // Example: a _Definicion of " Partida " becomes "partida" after ToLower and
                    // Trim, giving "Impresión de etiquetas de partida".
                    this.Text = "Impresión de etiquetas de " + _oLotesConfig._Definicion.ToLower().Trim();
                }
                else
                {
                    // Without the module the caption term comes from the wl_torbetro flag instead of
                    // the configured _Definicion.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        this.Text = "Impresión de etiquetas de partidas";
                    }
                    else 
                    {
                        this.Text = "Impresión de etiquetas de lotes";
                    }
                    
                }
            }
            else
            {
                // The button is hidden here, but the click handler below is still attached.
                this.Visible = false;

            }

            this.Click += new System.EventHandler(btLotesEtiquetas_Click);
        }

        void btLotesEtiquetas_Click(object sender, EventArgs e)
        {
            bool lbOk = true;
            // A subscriber that sets lbOk to false stops the form from opening, and _Click_After
            // is then not raised.
            if (this._Click_Before != null)
            {
                this._Click_Before(ref lbOk);
            }
            if (lbOk)
            {
                brinoria.lote.Forms.frmLotesEtiquetas frmLotesEtiquetas = new brinoria.lote.Forms.frmLotesEtiquetas();
                frmLotesEtiquetas._ShowDialog();
                // Raised only after _ShowDialog returns, and lbOk is always true at this point.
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
