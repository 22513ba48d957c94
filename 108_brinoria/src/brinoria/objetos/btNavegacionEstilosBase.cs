/*
 * Extends the show-image style with three colours: one for graphic lines and a dark and a light
 * shade for arrows. Each setter stores its value and, unless _CargandoEstilo is set, asks _Control
 * to repaint. _ResetAllProperties first lets the parent restore the image flag, then restores all
 * three colours under the loading flag. Neither the parent's flag setter nor these colour setters
 * request a repaint during that reset.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace brinoria.objetos
{
    public class btNavegacionEstilosBase : btDocsEstilosBase
    {
        #region Properties

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("Obtiene o establece el color de las líneas gráficas.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color de líneas gráficas")]
        public Color _ColorLiniaGrafica
        {
            get { return _oColorLiniaGrafica; }
            set
            {
                // Stored before the check, so the value is kept even when the repaint is skipped
                // during a style load.
                _oColorLiniaGrafica = value;

                if (!_CargandoEstilo)
                    _Control.Invalidate();
            }
        }


        /// <summary>
        /// Default ColorLiniaGrafica
        /// </summary>
        private Color _oColorLiniaGrafica = Color.Black;

        /// <summary>
        /// Reset target for the line colour; it is kept in step with DefaultValue(Black) so the
        /// designer does not serialize an unchanged colour.
        /// </summary>
        private Color _oDefaultColorLiniaGrafica = Color.Black;

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Green")]
        [Description("Obtiene o establece el color oscuro de las flechas.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color oscuro de flechas")]
        public Color _ColorOscuroGrafica
        {
            get { return _oColorOscuroGrafica; }
            set
            {
                _oColorOscuroGrafica = value;

                if (!_CargandoEstilo)
                    _Control.Invalidate();
            }
        }


        /// <summary>
        /// Default ColorOscuroGrafica
        /// </summary>
        private Color _oColorOscuroGrafica = Color.Green;

        /// <summary>
        /// Reset target for the dark arrow colour, Green, matching the attribute on the property
        /// above.
        /// </summary>
        private Color _oDefaultColorOscuroGrafica = Color.Green;

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Obtiene o establece el color claro de las flechas.")]
        [Localizable(false)]
        [Browsable(true)]
        [DisplayName("Color claro de flechas")]
        public Color _ColorClaroGrafica
        {
            get { return _oColorClaroGrafica; }
            set
            {
                _oColorClaroGrafica = value;

                if (!_CargandoEstilo)
                    _Control.Invalidate();
            }
        }


        /// <summary>
        /// Default ColorClaroGrafica
        /// </summary>
        private Color _oColorClaroGrafica = Color.White;

        /// <summary>
        /// Reset target for the light arrow colour, White, matching its DefaultValue attribute.
        /// </summary>
        private Color _oDefaultColorClaroGrafica = Color.White;

        #endregion Properties

        #region Constructor

        public btNavegacionEstilosBase(Control toControl,
                            string tcNombreEstilo = "",
                            string tcClasseBase = "brinoria.objetos.ewbutton")
            : base(toControl, tcNombreEstilo, tcClasseBase)
        {
        }

        #endregion Constructor


        public override void _ResetAllProperties()
        {
            // The parent reset comes first and ends with _CargandoEstilo false, so the flag must
            // be raised again here before the colours are assigned.
            base._ResetAllProperties();

            _CargandoEstilo = true;

            _ColorLiniaGrafica = _oDefaultColorLiniaGrafica;
            _ColorOscuroGrafica = _oDefaultColorOscuroGrafica;
            _ColorClaroGrafica = _oDefaultColorClaroGrafica;

            _CargandoEstilo = false;
        }
    }
}
