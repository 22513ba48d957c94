/*
 * Holds the settings for one navigation button that sorts records: the field alias or aliases to
 * order by, the button title, and whether the button is visible and active. Each value sits in a
 * private backing field behind a plain getter and setter. The attributes list all four under
 * "Varios" in a property grid, with display names and defaults.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    /// <summary>
    /// Propidades del botón de navegación
    /// </summary>
    public class _NavegacionOrdenCampo
    {
        /// <summary>
        /// Starts empty to match DefaultValue(""), so a property grid treats an untouched value as
        /// the default.
        /// </summary>
        private string _cAliasCamp = "";
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Campo o campos por los que se ordenarán los registros.")]
        [Localizable(false)]
        [DisplayName("AliasCampos")]
        public string _AliasCamp
        {
            get
            {
                return _cAliasCamp;
            }
            set
            {
                // Stored as given with no trimming or check; null passes through unchanged.
                _cAliasCamp = value;
            }
        }

        private string _cTitolBoto = "";
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue("")]
        [Description("Título del botón.")]
        [Localizable(false)]
        [DisplayName("TituloBoton")]
        public string _TitolBoto
        {
            get
            {
                return _cTitolBoto;
            }
            set
            {
                _cTitolBoto = value;
            }
        }

        /// <summary>
        /// Starts true to agree with DefaultValue(true); if only one changed, the designer would
        /// treat the default as modified.
        /// </summary>
        private bool _bVisible = true;
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(true)]
        [Description("Indica si el botón será visible o no.")]
        [Localizable(false)]
        [DisplayName("Visible")]
        public bool _Visible
        {
            get
            {
                return _bVisible;
            }
            set
            {
                _bVisible = value;
            }
        }

        private bool _bActivo = true;
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(true)]
        [Description("Indica si el botón estará activo o no.")]
        [Localizable(false)]
        [DisplayName("Activo")]
        public bool _Activo
        {
            get
            {
                return _bActivo;
            }
            set
            {
                _bActivo = value;
            }
        }

        /// <summary>
        /// Empty; the field initializers supply every starting value.
        /// </summary>
        public _NavegacionOrdenCampo()
        {

        }
    }
}
