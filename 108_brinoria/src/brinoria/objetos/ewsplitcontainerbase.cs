/*
 * A SplitContainer that adds a designer-visible switch, grouped under Varios_Apariencia, saying
 * whether visual styles should be applied to it.
 */
using brinoria.db;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace brinoria.objetos
{
    [Serializable()]
    public class ewsplitcontainerbase : System.Windows.Forms.SplitContainer
    {
        /// <summary>
        /// Starts as true to match the DefaultValue attribute, so the designer treats true as the
        /// default.
        /// </summary>
        private bool _bAplicarEstilos = true;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; }
        }
    }
}
