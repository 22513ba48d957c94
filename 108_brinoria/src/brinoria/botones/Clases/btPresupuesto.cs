/*
 * Button that opens the sales quote form as a dialog when clicked, unless a pre-click handler
 * cancels it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria;
using brinoria.objetos;
using brinoria.docsven.Forms;

namespace brinoria.botones.Clases
{
    public class btPresupuesto : ewbutton
    {
        /// <summary>
        /// Handlers share one ref flag, and setting it to false cancels opening the form.
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Creates the tooltip lazily on first assignment, then attaches the text.
        /// </summary>
        ewToolTip _oToolTip; public string _Tooltip { get { return _cTooltip; } set { if (_oToolTip == null) { _oToolTip = new ewToolTip(); } _cTooltip = value; _oToolTip.SetToolTip(this, value); } }
        string _cTooltip = "";

        public btPresupuesto()
        {
            this.Text = "Presupuesto de venta";
            this.Size = new Size(140, 40);
            this.Click += new EventHandler(this.btPresupuesto_Click);
        }

        void btPresupuesto_Click(object sender, EventArgs e)
        {
            // Starts true, so the form opens when nobody subscribes.
            bool tlOk = true;
            if (_Click_Before != null)
                _Click_Before(this, ref tlOk);
            if (tlOk)
                new frmDocVentaPresupuesto()._ShowDialog();
        }
    }
}
