/*
 * Supplies a double-buffered panel with a dark gray background that can serve as a divider line.
 * ewLine is the concrete type, and ewLinebase holds the setup and the _AplicarEstilos flag.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ewLine : ewLinebase {

        public ewLine() {

        }

    }

    public class ewLinebase : Panel {

        private bool _bAplicarEstilos = true;

        [Bindable(false)]
        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(bool), "true")]
        [DescriptionAttribute("Indica si se aplicarán estilos visulaes al control.")]
        [LocalizableAttribute(true)]
        [DisplayNameAttribute("Aplicar estilos")]
        public bool _AplicarEstilos {
            get { return this._bAplicarEstilos; }
            set {
                this._bAplicarEstilos = value;
                // Only switching the flag on requests a repaint; switching it off leaves the
                // current drawing in place until the next repaint.
                if (value) {
                    this.Invalidate();
                }
            }
        }

        public ewLinebase() {
            this.DoubleBuffered = true;
            this.BackColor = System.Drawing.Color.DarkGray;
        }
    }
}
