/*
 * A button that, when clicked, first raises _Click_Before so subscribers can cancel, and otherwise
 * opens a new frmDocVentaDeposito through its _ShowDialog. Tooltip text is kept in a field and
 * passed to an ewToolTip that is created on first assignment.
 */
using brinoria.objetos;
using System;
using System.Drawing;
using brinoria.docsven.Forms;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btDeposito : ewbutton
    {
        /// <summary>
        /// Handlers get tlOk already true and set it false to cancel. Subscribers share the same
        /// variable in turn, so the last one to write it decides.
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        private string _cTooltip = "";
        public string _Tooltip
        {
            get
            {
                return _cTooltip;
            }
            set
            {
                // The ewToolTip is created only on the first set, so reading _Tooltip before any
                // set just returns the empty string.
                if (_oToolTip == null)
                {
                    _oToolTip = new ewToolTip();
                }

                _cTooltip = value;

                _oToolTip.SetToolTip(this, value);
            }
        }
        private ewToolTip _oToolTip;
        public btDeposito()
        {
            Text = "depósito de venta";
            Size = new Size(140, 40);
            base.Click += new EventHandler(btDeposito_Click);
        }
        private void btDeposito_Click(object sender, EventArgs e)
        {
            // It starts true, so with no subscribers the form always opens.
            bool V = true;
            if (this._Click_Before != null)
            {
                this._Click_Before(this, ref V);
            }
            if (V)
            {
                new frmDocVentaDeposito()._ShowDialog();
            }
        }
    }
}
