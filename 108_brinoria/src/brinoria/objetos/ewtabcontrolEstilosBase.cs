/*
 * Tab control style base that adds a colour for the selected tab's text to the button style
 * properties, passing the tab control class name to the parent by default. Reset follows the
 * sibling styles: parent reset first, then defaults assigned while _CargandoEstilo is raised.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace brinoria.objetos
{
    public class ewtabcontrolEstilosBase : ewbuttonEstilosBase
    {
        #region Properties

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de primer plano de la pestaña seleccionada.")]
        [Localizable(false)]
        [DisplayName("Color de la fuente seleccionada")]
        public Color _ColorFuenteSel
        {
            get { return _oColorFuenteSel; }
            // Unlike the button style setters, this one only stores the colour and never calls
            // _Control.Invalidate, so _CargandoEstilo has no effect on it.
            set
            {
                _oColorFuenteSel = value;
            }
        }


        /// <summary>
        /// Default ColorFuenteSel
        /// </summary>
        private Color _oColorFuenteSel = SystemColors.ControlText;

        /// <summary>
        /// Reset target, the system ControlText colour, same as the DefaultValue attribute.
        /// </summary>
        private Color _oDefaultColorFuenteSel = SystemColors.ControlText;

        #endregion Properties

        #region Constructor

        public ewtabcontrolEstilosBase(Control toControl,
                            string tcNombreEstilo = "",
                            string tcClasseBase = "brinoria.objetos.ewtabcontrol")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
        }
        #endregion Constructor


        public override void _ResetAllProperties()
        {
            base._ResetAllProperties();

            _CargandoEstilo = true;

            _ColorFuenteSel = _oDefaultColorFuenteSel;
            
            _CargandoEstilo = false;
        }
    }
}
