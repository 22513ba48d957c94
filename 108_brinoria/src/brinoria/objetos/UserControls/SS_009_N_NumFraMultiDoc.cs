/*
 * Edits an invoice number as an optional series code picked in a combo plus a number typed in a
 * text box, and exposes both as one fixed-width string through _Factura. The mode setters
 * recompute the total width _nLongitudNumero, re-decide through evaluarUsoSeries whether the combo
 * is used, pick the validator and rebuild the layout in configurarControl, so they should run
 * before values are read or written. Leaving the text box pads the number to its slot. Each text
 * change is checked by the current IValidadorFormatoFactura, which clears rejected text and shows
 * its message. ValidadorFraVenta checks sales numbers with regular expressions, and
 * ValidadorFraCompra accepts any text.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public partial class txtNumFraMultiDoc : UserControl
    {
        #region Variables Privadas
        private bool _lAplicarEstilos = true, _bReadOnly = false;
        /// <summary>
        /// Set by evaluarUsoSeries; it decides whether the combo is shown, how _Factura joins and
        /// splits the value, and how the number is padded on leave.
        /// </summary>
        internal bool _lUsarSerie = false;
        /// <summary>
        /// Total width of the invoice string, series included: 10 by default, 20 in
        /// sales-rectification mode, or the dictionary length for purchase invoices; whichever mode
        /// setter ran last decides it.
        /// </summary>
        private int _nLongitudNumero = 10;
        /// <summary>
        /// Series code used when a value carries none; configurarControl sets it, and it is empty
        /// without series.
        /// </summary>
        private string _cLetraDefecto = "";
        private bool _lModoCompras = false, _lModoRectificativaVentas = false;
        private IValidadorFormatoFactura _oInstancia;
        #endregion
        #region Propiedades Publicas
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _lAplicarEstilos;
            }
            set
            {
                _lAplicarEstilos = value;
                // Pushes the flag to both child controls so they stay styled alike.
                this.cmbFacturaDocSerie._AplicarEstilos = _lAplicarEstilos;
                this.txtFacturaDocNum._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }
        public string _Numero
        {
            get
            {
                if (_ModoCompras)
                {
                    // Purchase numbers come back right-aligned to the full width, e.g. text '45'
                    // at width 10 gives eight spaces then '45'.
                    return this.txtFacturaDocNum.Text.Trim().PadLeft(_nLongitudNumero);
                }
                return this.txtFacturaDocNum.Text;
            }
            set
            {
                if (_ModoCompras)
                {
                    // Purchase numbers are stored trimmed in the box; the getter restores the left
                    // padding.
                    this.txtFacturaDocNum.Text = value.Trim();
                    return;
                }
                this.txtFacturaDocNum.Text = value;
            }
        }
        public string _Letra
        {
            get
            {
                return this.cmbFacturaDocSerie._Codigo;
            }
            set
            {
                this.cmbFacturaDocSerie._Codigo = value;
            }
        }
        public bool _ModoCompras
        {
            get
            {
                return _lModoCompras;
            }
            set
            {
                _lModoCompras = value;
                // Series use depends on this mode, so it is re-evaluated before the width,
                // validator and layout are rebuilt.
                evaluarUsoSeries();
                // In purchase mode the width comes from the field-length dictionary entry for
                // purchase invoices; otherwise it is 10.
                _nLongitudNumero = _lModoCompras == true ? Convert.ToInt32( global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().GetValue(global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)) : 10;
                if (_ModoCompras)
                {
                    _Validador = new ValidadorFraCompra();
                }
                else
                {
                    _Validador = new ValidadorFraVenta();
                }
                // Rebuilds combo visibility, MaxLength and the series list for the new width and
                // series setting.
                this.configurarControl();
            }
        }
        public bool _ModoRectificativaVentas
        {
            get
            {
                return _lModoRectificativaVentas;
            }
            set
            {
                _lModoRectificativaVentas = value;
                _nLongitudNumero = _lModoRectificativaVentas ? 20 : 10;
                evaluarUsoSeries();
                this.configurarControl();
            }
        }
        /// <summary>
        /// Obtiene o establece el número de factura alojado en el control,
        /// precedido de la serie cuando se trabaja con series.
        /// </summary>
        public string _Factura
        {
            get
            {
                // Purchase mode ignores the series and returns the number right-aligned to the
                // full width.
                if (_lModoCompras)
                {
                    return this.txtFacturaDocNum.Text.Trim().PadLeft(_nLongitudNumero);
                }
                if (this._lUsarSerie)
                {
                    // The two-character code comes first and the result is filled on the right to
                    // the full width, e.g. 'A ' plus '     123' gives 'A      123' at width 10.
                    return (this.cmbFacturaDocSerie._Codigo + this.txtFacturaDocNum.Text).PadRight(_nLongitudNumero);
                }
                return this.txtFacturaDocNum.Text.PadRight(_nLongitudNumero);
            }
            set
            {
                // Null input becomes spaces of the full width, which the series branch treats as
                // blank and so gives the default series.
                string cFactura = new String(' ', _nLongitudNumero);
                if (value != null)
                {
                    // Short values are right-aligned to 8 and then filled to the full width, e.g.
                    // '123' at width 10 gives five spaces, '123' and two spaces.
                    cFactura = value.PadLeft(8, ' ').PadRight(_nLongitudNumero);
                }
                if (_lUsarSerie)
                {
                    if (string.IsNullOrWhiteSpace(cFactura))
                    {
                        this._Letra = _cLetraDefecto;
                    }
                    else
                    {
                        // The first two characters are the series and the next width minus 2 are
                        // the number, so 'A 00000123' at width 10 gives series 'A ' and number
                        // '00000123'.
                        this._Letra = cFactura.Substring(0, 2);
                    }
                    this._Numero = cFactura.Substring(2, _nLongitudNumero - 2);
                }
                else
                {
                    this._Letra = _cLetraDefecto;
                    // Without series the whole padded string goes to the number box.
                    this._Numero = cFactura;
                }
            }
        }
        /// <summary>
        /// Obtiene o establece un valor que indica si el valor del control es valido como vácio.
        /// </summary>
        public bool _Valor_Vacio
        {
            get
            {
                return this.cmbFacturaDocSerie._Valor_Vacio;
            }
            set
            {
                this.cmbFacturaDocSerie._Valor_Vacio = value;
            }
        }
        public bool _ReadOnly
        {
            get
            {
                return this.txtFacturaDocNum.ReadOnly;
            }
            set
            {
                // The children are updated only when the value changes; the getter reads the text
                // box, not the cached flag.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    this.txtFacturaDocNum.ReadOnly = _bReadOnly;
                    this.cmbFacturaDocSerie._ReadOnly = _bReadOnly;
                }
            }
        }
        public Font _Font
        {
            get { return this.txtFacturaDocNum.Font; }
            set
            {
                this.txtFacturaDocNum.Font = value;
                // The combo font and layout are adjusted only while series are in use.
                if (this._lUsarSerie)
                {
                    this.cmbFacturaDocSerie._Font = value;
                    Form_Ajustar_Controles(value);
                    //Asegurar que la lista de la serie (combo) tenga una altura suficiente para un mínino de 10 filas con dicha fuente
                    SizeF tSizeReferencia = TextRenderer.MeasureText(new string('R', 20), value);
                    // The width of twenty 'R' characters in the new font becomes the drop-down
                    // width.
                    this.cmbFacturaDocSerie._Ancho_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(tSizeReferencia.Width)));
                    this.cmbFacturaDocSerie._Alto_Despleg_Combo = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(tSizeReferencia.Height))) * 10;
                }
            }
        }
        #endregion
        #region Propiedades Privadas
        private IValidadorFormatoFactura _Validador
        {
            get { return _oInstancia; }
            set { _oInstancia = value; }
        }
        #endregion
        #region Metodos
        public txtNumFraMultiDoc()
        {
            InitializeComponent();
            this.txtFacturaDocNum.Leave += Evento_txtFacturaDocNum_Leave;
            // Series use and layout are set up first, and the validator is created before the
            // TextChanged handler is attached, because that handler calls it.
            evaluarUsoSeries();
            configurarControl();
            _Validador = new ValidadorFraVenta();
            this.cmbFacturaDocSerie._Codigo_Cambiado += Evento_CmbSerie__Codigo_Cambiado;
            this.txtFacturaDocNum.TextChanged += Evento_NumFraTextChanged;
        }
        private void evaluarUsoSeries()
        {
            // Series are used whenever _EsEjecutable is false, or outside purchase mode when the
            // global wl_serfact variable is true.
            _lUsarSerie = !(global.EW_GLOBAL._EsEjecutable) || (!_ModoCompras && Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_serfact")));
        }
        private void configurarControl()
        {
            if (!_lUsarSerie)
            {
                this.cmbFacturaDocSerie.Visible = false;
                // Without series the box may hold the full width; with series two characters are
                // left for the code.
                this.txtFacturaDocNum.MaxLength = _nLongitudNumero;
                _cLetraDefecto = "";
            }
            else
            {
                DataTable tOrigenCombo = new DataTable();
                this.cmbFacturaDocSerie.Visible = true;
                this.txtFacturaDocNum.Left = 49;
                this.txtFacturaDocNum.Width = 100;
                this.txtFacturaDocNum.MaxLength = _nLongitudNumero - 2;
                this.cmbFacturaDocSerie._Alto_Despleg_Combo = 120;
                this.cmbFacturaDocSerie._Ancho_Despleg_Combo = 312;
                // Loads codes and labels from the letras table, ordered by code; each label is the
                // code, then two spaces for each character it is short of four, then the name.
                DB.SQLExec("select codigo, codigo+REPLICATE('  ',4-LEN(codigo))+nombre as nombre from " + DB.SQLDatabase("comunes", "letras") + " order by codigo", ref tOrigenCombo);

                DataRow tSinSerie = tOrigenCombo.NewRow();
                if (tOrigenCombo.Columns.Contains("codigo"))
                {
                    // The no-series entry uses two spaces as its code, matching the two-character
                    // slot that _Factura reserves.
                    tSinSerie["codigo"] = "  ";
                }
                if (tOrigenCombo.Columns.Contains("nombre"))
                {
                    tSinSerie["nombre"] = tSinSerie["codigo"].ToString() + "      SIN SERIE";
                }
                //Añadir el elemento SIN SERIE
                tOrigenCombo.Rows.Add(tSinSerie);

                // ordenamos el datatable por código
                DataView oDv = tOrigenCombo.DefaultView;
                if (tOrigenCombo.Columns.Contains("codigo"))
                {
                    oDv.Sort = "codigo asc";
                }
                // ToTable copies the rows in sorted order, so the combo lists them by code, the
                // added row included.
                DataTable dt = oDv.ToTable();
                this.cmbFacturaDocSerie._Mostrar_Mante = false;
                this.cmbFacturaDocSerie._DataTable = dt;
                this.cmbFacturaDocSerie._Clave = "codigo";
                this.cmbFacturaDocSerie._Concepto = "nombre";
                this.cmbFacturaDocSerie._PrimeraVez = true;
                this.cmbFacturaDocSerie._Refresh();
                // The default series is wc_letratpv if not blank, else wc_letra if not empty, else
                // the first sorted row; it is also selected in the combo.
                if (!string.IsNullOrEmpty(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letratpv")).Trim()))
                {
                    this._cLetraDefecto = this.cmbFacturaDocSerie._Codigo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letratpv"));
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letra"))))
                {
                    this._cLetraDefecto = this.cmbFacturaDocSerie._Codigo = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letra"));
                }
                else if ((this.cmbFacturaDocSerie._DataTable.Rows.Count > 0) && (this.cmbFacturaDocSerie._DataTable.Columns.Contains("codigo")))
                {
                    this._cLetraDefecto = this.cmbFacturaDocSerie._Codigo = Convert.ToString(this.cmbFacturaDocSerie._DataTable.Rows[0]["codigo"]);
                }
            }
        }
        /// <summary>
        /// Ajustar el tamaño, la posición y la fuente de los controles en función de la fuente actual.
        /// </summary>
        /// <param name="toFont">Fuente con la que se ajustarán los controles</param>
        private void Form_Ajustar_Controles(Font toFont)
        {
            // A blank series is measured as '00' so the combo keeps room for two characters.
            string lcTextToCheck = "00";
            if (!string.IsNullOrWhiteSpace(this._Letra))
            {
                lcTextToCheck = this._Letra.Trim();
            }
            // The combo is as wide as the measured text plus 22 pixels; the text box starts 1
            // pixel to its right and fills the rest of the control less 4 pixels.
            this.cmbFacturaDocSerie.Width = Convert.ToInt32(TextRenderer.MeasureText(lcTextToCheck, toFont).Width) + 22;
            this.txtFacturaDocNum.Left = this.cmbFacturaDocSerie.Left + this.cmbFacturaDocSerie.Width + 1;
            this.txtFacturaDocNum.Width = this.Width - (this.txtFacturaDocNum.Left) - 4;
            if (this.cmbFacturaDocSerie.Height > this.txtFacturaDocNum.Height)
            {
                // A single-line text box keeps a height fixed by its font, so Multiline is turned
                // on briefly to let the height match the combo less one pixel, then restored.
                bool lcMultiline = this.txtFacturaDocNum.Multiline;
                this.txtFacturaDocNum.Multiline = true;
                this.txtFacturaDocNum.MinimumSize = new System.Drawing.Size(0, this.cmbFacturaDocSerie.Height - 1);
                this.txtFacturaDocNum.Height = this.cmbFacturaDocSerie.Height - 1;
                this.txtFacturaDocNum.Multiline = lcMultiline;
            }
        }
        protected virtual void Evento_txtFacturaDocNum_Leave(object sender, EventArgs e)
        {
            // Read-only boxes keep their text as it is.
            if (this.txtFacturaDocNum.ReadOnly)
            {
                return;
            }
            // sin series se toma la letra por defecto
            string cFactura = String.Empty;
            string cLetra = String.Empty;
            if (!_lUsarSerie)
            {
                cLetra = _cLetraDefecto;
                // Without series the number is right-aligned to 10 and then filled to the full
                // width, e.g. '45' at width 20 gives eight spaces, '45' and ten spaces.
                cFactura = this._Numero.Trim().PadLeft(10).PadRight(this._nLongitudNumero);
            }
            else
            {
                // A blank series becomes two spaces, the code of the no-series entry.
                cLetra = string.IsNullOrWhiteSpace(this._Letra) ? "  " : this._Letra;
                // With series the number is right-aligned to 8 and filled to the width minus the
                // two code characters.
                cFactura = this._Numero.Trim().PadLeft(8).PadRight(this._nLongitudNumero - 2);
            }
            this._Letra = cLetra;
            // Setting the number raises TextChanged, so the padded value is validated again.
            this._Numero = cFactura;
        }
        /// <summary>
        /// Returns false when the number box cannot take focus, for example while it is hidden or
        /// disabled.
        /// </summary>
        public bool _Pasar_Foco_Numero()
        {
            // Pasa el foco al número de factura, si no ha sido posible devuelve false
            if (this.txtFacturaDocNum.CanFocus == true)
            {
                this.txtFacturaDocNum.Focus();
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Eventos
        private void Evento_CmbSerie__Codigo_Cambiado()
        {
            // The combo width depends on the selected code, so the layout is redone whenever the
            // code changes.
            this.Form_Ajustar_Controles(this._Font);
        }
        #region Textchanged
        private void Evento_NumFraTextChanged(object sender, EventArgs e)
        {
            ewtextbox tTarget = sender as ewtextbox;
            // Blank text is not validated; this also ends the second TextChanged raised when the
            // box is cleared below.
            if (string.IsNullOrWhiteSpace(tTarget.Text))
                return;
            // Leading padding is removed before checking.
            if (!_Validador._NumeroValido(tTarget.Text.TrimStart()))
            {
                tTarget.Text = "";
                functions.FUNCTIONS._MessageBox(_Validador._ErrorMessage, "Formato incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Sales validator; its patterns follow the same wl_serfact and _EsEjecutable test as series
    /// use, and it rejects input only when wl_torbetro is set.
    /// </summary>
    internal class ValidadorFraVenta : IValidadorFormatoFactura
    {
        private Regex _oRegex;
        internal bool _llSerFact;
        public string _ErrorMessage { get { return _cErrorFormato; } private set { _cErrorFormato = value; } }
        private string _cPatron = string.Empty;
        private string _cPatronCorto = string.Empty;
        private string _cErrorFormato = string.Empty;
        public ValidadorFraVenta()
        {
            _llSerFact = !global.EW_GLOBAL._EsEjecutable || Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_serfact"));
            if (!_llSerFact)
            {
                // Without series a number may mix R, T and digits but must end in a digit, e.g.
                // 'R123' or 'T45'; a single character may be R, T or a digit.
                _cPatron = "^[RT0-9]*[0-9]$";
                _cPatronCorto = "^[RT0-9]$";
                _cErrorFormato = "Formato incorrecto del número de factura: " + System.Environment.NewLine
                    + "Para facturas normales debe ser numérico. " + System.Environment.NewLine
                    + "Para facturas rectificativas debe ser numérico precedido de R." + System.Environment.NewLine
                    + "Para facturas de tickets debe ser numérico precedido de T.";
            }
            else
            {
                // With series only digits are allowed, optionally ending in T, e.g. '123T'; a
                // single character must be a digit, so 'T' alone fails.
                _cPatron = "^[0-9]*[T0-9]$";
                _cPatronCorto = "^[0-9]$";
                _cErrorFormato = "El formato del número de factura debe ser numérico. "
                 + System.Environment.NewLine + "Puede aparecer con una T final si pertenece a una facturación de tickets.";
                _cErrorFormato = "Formato incorrecto del número de factura: " + System.Environment.NewLine
                    + "Para facturas normales debe ser numérico. " + System.Environment.NewLine
                    + "Puede aparecer con una T final si pertenece a una facturación de tickets.";
            }
        }
        public bool _NumeroValido(string tcTextoCandidato)
        {
            // TORBETRO solo objeta formatos, para otro programa retornamos directamente True
            if (!Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro")))
                return true;
            // One character after leading spaces uses the short pattern, and anything longer uses
            // the full one.
            if (tcTextoCandidato.TrimStart().Count() == 1)
            {
                _oRegex = new Regex(_cPatronCorto);
            }
            else
            {
                _oRegex = new Regex(_cPatron);
            }
            return _oRegex.Match(tcTextoCandidato).Success;
        }

    }
    /// <summary>
    /// Purchase validator: every text passes and the message is empty.
    /// </summary>
    internal class ValidadorFraCompra : IValidadorFormatoFactura
    {
        #region Propiedades
        public string _ErrorMessage
        {
            get
            {
                return "";
            }
        }
        #endregion
        #region Métodos
        public bool _NumeroValido(string tcTexoCandidato)
        {
            return true;
        }
        #endregion

    }
}
