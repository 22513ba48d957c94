/*
 * Adds a show-image flag to the button style base. Changing the flag asks the attached control to
 * repaint, unless a style load is in progress. A reset puts it back to true with repainting held
 * off.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace brinoria.objetos
{
    public class btDocsEstilosBase : ewbuttonEstilosBase
    {
        #region Properties

        /// <summary>
        /// Default MostrarImagen
        /// </summary>
        private bool _bMostrarImagen = true;

        /// <summary>
        /// Value that the reset copies back into the flag; it matches DefaultValue(true), so the
        /// designer treats true as unchanged.
        /// </summary>
        private bool _bDefaultMostrarImagen = true;

        [Bindable(false)]
        [Localizable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Mostrar la imagen del botón.")]
        [DisplayName("Mostrar imagen")]
        public bool _MostrarImagen
        {
            get { return _bMostrarImagen; }
            set
            {
                _bMostrarImagen = value;

                if (!_CargandoEstilo)
                    _Control.Invalidate();
            }
        }


        #endregion Properties

        #region Constructor

        public btDocsEstilosBase(Control toControl,
                            string tcNombreEstilo = "",
                            string tcClasseBase = "brinoria.objetos.ewbutton")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
        }

        #endregion Constructor


        public override void _ResetAllProperties()
        {
            base._ResetAllProperties();

            // Raised so that the setter below stores the default without invalidating the control,
            // then cleared once the field is assigned.
            _CargandoEstilo = true;

            _MostrarImagen = _bDefaultMostrarImagen;

            _CargandoEstilo = false;
        }
    }
}
