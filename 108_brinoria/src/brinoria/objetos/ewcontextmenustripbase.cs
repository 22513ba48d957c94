/*
 * Context menu that sets a 9.5-point font and creates a style helper bound to itself in both
 * constructors, then exposes the helper's styling switch as a designer property and forwards style
 * loading to it. The container overload also passes the container to the base constructor, which
 * adds the menu to that container.
 */
using brinoria.objetos; // Para _AplicarEstilos
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    [ToolboxBitmap(typeof(System.Windows.Forms.ContextMenuStrip))]
    public class ewcontextmenustripbase : System.Windows.Forms.ContextMenuStrip
    {
        /// <summary>
        /// Null until a constructor runs, and every member below dereferences it, so assigning null
        /// through the property makes them throw.
        /// </summary>
        private ewStripsBase _oStripBase = null;
        public ewStripsBase _StripBase { get { return _oStripBase; } set { _oStripBase = value; } }

        public ewcontextmenustripbase(System.ComponentModel.IContainer container)
            : base(container)
        {
            if (!this.DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", (float)9.5);
            }
            // Created after the font is set, so the helper receives the control with its font
            // already in place.
            this._StripBase = new ewStripsBase(this);
        }
        public ewcontextmenustripbase()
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
            get { return _StripBase._AplicarEstilos; }
            set
            {
                _StripBase._AplicarEstilos = value;
                return;
            }
        }
        /// <summary>
        /// Delegates style loading entirely to the helper created in the constructor.
        /// </summary>
        public void _CargarEstilo()
        {
            _StripBase._CargarEstilo();
        }
    }
}
