/*
 * Shows a document's supplementary-expenses total as right-aligned label text with a currency
 * symbol, and only works when the "wl_suplidos" global variable is true or profile editing is
 * active. The owner must set _Documento before calling _Refresh. _Refresh takes the currency and
 * number mask from the document header's currency, binds the label to the header's _TotalSuplidos,
 * then adds a prefix and the symbol to the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;

using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.docsven.UserControls
{
    public partial class ewTotalSuplidos : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region "Constructor"
        public ewTotalSuplidos()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // When this flag is false the control is hidden, currency setup is skipped, and
                // _Refresh returns at once.
                _lSuplidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos")) || EW_GLOBAL._EdicionPerfiles;
                if (!_lSuplidos)
                {
                    this.Visible = false;
                    return;
                }

                // With no argument, the symbol comes from the global currency settings.
                ConfigurarDivisa();
            }
        }
        #endregion

        #region "Variables"
        private string _cDivisa = "€";

        private bool _lSuplidos;
        /// <summary>
        /// The document currency's TOTAL field replaces this default mask in _Refresh.
        /// </summary>
        ewMascara _oMascaraImport = new ewMascara("9,999,999.99");
        #endregion

        #region "Propiedades"
        private bool _lAplicarEstilos = true;
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public Boolean _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                // The flag is also passed to the inner label so its styling follows this property.
                ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        private Font _oFont;
        [Category("Varios_Apariencia")]
        [DisplayName("Fuente de la letra")]
        [Description("Obtiene o establece la fuente de la letra.")]
        [DefaultValue(typeof(Font), "ControlText")]
        [Localizable(false)]
        [Bindable(false)]
        [Browsable(true)]
        public Font _Font
        {
            get { return _oFont; }
            // A null value is ignored, so the previous font stays in place.
            set { if (value != null) { ewLBLImporte.Font = value; _oFont = value; } }
        }

        private Color _oForeColor = SystemColors.ControlText;
        [Category("Varios_Apariencia")]
        [DisplayName("Color de la letra")]
        [Description("Obtiene o establece el color de la letra.")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Localizable(false)]
        [Bindable(false)]
        [Browsable(true)]
        public Color _ForeColor
        {
            get { return _oForeColor; }
            set { ewLBLImporte.ForeColor = value; _oForeColor = value; }
        }

        private Color _oBackColor;
        [Category("Varios_Apariencia")]
        [DisplayName("Color del fondo")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [DefaultValue(typeof(Color), "Control")]
        [Localizable(false)]
        [Bindable(false)]
        [Browsable(true)]
        public Color _BackColor
        {
            get { return _oBackColor; }
            set { BackColor = value; _oBackColor = value; }
        }

        /// <summary>
        /// Declared dynamic, so _Cabecera, _oDivisa and _TotalSuplidos are looked up at run time
        /// and fail only when _Refresh runs.
        /// </summary>
        private dynamic _oDocumento;
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        #endregion

        #region "Metodos Publicos"
        /// <summary>
        /// Uses the given currency first, otherwise the global currency if "wc_moneda" is not
        /// blank. A blank symbol falls back to the abbreviation, and a blank result falls back to
        /// "€".
        /// </summary>
        private void ConfigurarDivisa(Divisa toDivisa = null)
        {
            _cDivisa = "";
            if (toDivisa != null)
            {
                _cDivisa = toDivisa._Simbolo.Trim();
                if (string.IsNullOrWhiteSpace(_cDivisa))
                    _cDivisa = toDivisa._Abrev.Trim();
            }
            else
            {
                var cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                if (!string.IsNullOrWhiteSpace(cMoneda))
                {
                    // An existing global currency object is preferred over building one from the
                    // code.
                    Divisa oDivisa = EW_GLOBAL._Moneda != null ? EW_GLOBAL._Moneda : new Divisa(cMoneda);

                    _cDivisa = oDivisa._Simbolo.Trim();
                    if (string.IsNullOrWhiteSpace(_cDivisa))
                        _cDivisa = oDivisa._Abrev.Trim();
                }
            }
            if (string.IsNullOrWhiteSpace(_cDivisa))
                _cDivisa = "€";
        }

        public void _Refresh()
        {
            // A hidden control leaves the label untouched.
            if (!_lSuplidos)
                return;

            // The header currency is only used when it has a non-blank code; otherwise the mask
            // and symbol stay as they were.
            if (_oDocumento._Cabecera._oDivisa != null && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._oDivisa._Codigo))
            {
                _oMascaraImport._Mascara_VFP = Convert.ToString(_oDocumento._Cabecera._oDivisa._Campo("TOTAL"));

                ConfigurarDivisa(_oDocumento._Cabecera._oDivisa);
            }

            // The old binding is removed before a new one is added, so repeated refreshes never
            // stack two bindings on Text.
            if (ewLBLImporte.DataBindings.Count > 0)
                ewLBLImporte.DataBindings.RemoveAt(0);

            ewLBLImporte.DataBindings.Add("Text", _oDocumento._Cabecera, "_TotalSuplidos", true);
            ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
            // For example, a formatted "12.50" with symbol "€" becomes "Supl:  12.50 €".
            ewLBLImporte.Text = "Supl:  " + ewLBLImporte.Text.Trim() + " " + _cDivisa;
        }
        #endregion
    }
}
