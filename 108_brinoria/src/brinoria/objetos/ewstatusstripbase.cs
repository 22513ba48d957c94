/*
 * Status strip that sets a 9.5-point font, creates a style helper bound to itself and exposes the
 * helper's styling switch as a designer property.
 */
using brinoria.objetos; // Para _AplicarEstilos
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    [ToolboxBitmap(typeof(System.Windows.Forms.StatusStrip))]
    public class ewstatusstripbase : System.Windows.Forms.StatusStrip
    {
        /// <summary>
        /// Public and assigned only in the constructor; _AplicarEstilos reads and writes through
        /// it, so it must stay non-null.
        /// </summary>
        public ewStripsBase _StripBase;
        public ewstatusstripbase()
        {
            if (!this.DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", (float)9.5);
            }
            this._StripBase = new ewStripsBase(this);
        }

        /// <summary>
        /// Aplicar o no los estilos definidos 
        /// </summary> 
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(System.Boolean), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            // Keeps no flag of its own; the value lives on the helper.
            get { return _StripBase._AplicarEstilos; }
            set
            {
                _StripBase._AplicarEstilos = value;
                return;
            }
        }
    }
}
