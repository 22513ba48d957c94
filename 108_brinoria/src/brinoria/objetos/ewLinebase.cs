/*
 * A Panel subclass that turns on double buffering and starts with a dark gray background. It adds
 * a designer-visible flag that repaints the control only when it is set to true.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using brinoria.db;
using brinoria.functions;
using brinoria.formul;

namespace brinoria.objetos
{
    public class ewLinebase : Panel
    {
        private bool _bAplicarEstilos = true;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
                // Setting the flag to false only stores it and does not trigger a repaint.
                if (value) { Invalidate(); }
            }
        }


        public ewLinebase()
        {
            DoubleBuffered = true;
            BackColor = Color.DarkGray;
        }        
    }
}
