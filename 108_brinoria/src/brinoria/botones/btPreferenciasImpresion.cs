/*
 * A flat, icon-only button that opens the printer configuration dialog modally. Code using the
 * button can subscribe to `_Click_Before` to cancel the dialog, and to `_Click_After` to react
 * once it closes.
 */
using System;

using brinoria;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.botones;

namespace brinoria.botones
{
    public class btPreferenciasImpresion : ewbutton
    {
        // ---------------------------------------------------------
        public delegate void _Click_Before_Handler(ref bool tlOk)   ;
        /// <summary>
        /// Each handler receives a flag that starts as true; setting it to false stops the dialog
        /// from opening.
        /// </summary>
        public event _Click_Before_Handler _Click_Before            ;

        public delegate void _Click_After_Handler(bool tlOk)    ;
        public event _Click_After_Handler _Click_After          ;

        public string _DescripcionBoton
        {
            get { return "Preferencias de impresión"; }
        }

        public btPreferenciasImpresion() : base()
        // ------------------------------------------------
        {
            // Shared styling is switched off, so the flat, borderless, transparent look set below
            // is kept.
            this._PropiedadesDeEstilos._AplicarEstilos = false;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Image = brinoria.images.Properties.Resources.settings_16;
            this.Size = new System.Drawing.Size(30, 24);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);

            this._Tooltip = _DescripcionBoton;
            this.Click += new EventHandler(btPreferenciasImpresion_Click);        
        }

        // ---------------------------------------------------
        public void btPreferenciasImpresion_Click(object sender, EventArgs e)
        // ---------------------------------------------------
        {
            bool llOk = true;
            // When several handlers subscribe, they run in order on the same variable, so the last
            // one to write the flag decides.
            if (_Click_Before != null)  { _Click_Before(ref llOk); }
            if (llOk == true)
            {
                frmPrinterConfiguration _frmPrinterConfiguration = new frmPrinterConfiguration();
                _frmPrinterConfiguration._ShowDialog();
                // This runs only when the dialog was not cancelled, so the flag passed here is
                // always true.
                if (_Click_After != null) { _Click_After(llOk); }
            }
        }            

    }
}
