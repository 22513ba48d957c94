/*
 * A panel whose ForeColor and BackColor setters also push the value to every direct child control.
 * It also holds two flags that are only stored. These color properties hide the base ones instead
 * of overriding them, so the push to children happens only when the property is set through this
 * type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;

namespace brinoria.objetos
{
    public class ewradiobuttonGroupbase : ewpanel
    {
        #region ' De ewradiobuttonGroupbase '

        public Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                // Only controls directly inside this panel are updated. Nested children keep their
                // own color.
                foreach (Control obj in Controls)
                    obj.ForeColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                foreach (Control obj in Controls)
                    obj.BackColor = value;
            }
        }

        /// <summary>
        /// This only stores the value; nothing else in this class reads it.
        /// </summary>
        private bool _bCanChangeStyle;

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Permitir cambiar los estilos dentro de un form satelite.")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _CanChangeStyle
        {
            get
            {
                return _bCanChangeStyle;
            }
            set
            {
                _bCanChangeStyle = value;
            }
        }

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
            // Setting this flag stores it without repainting or touching the child controls.
            set
            {
                _bAplicarEstilos = value;
            }
        }

        #endregion
    }
}
