/*
 * Shows profit figures for a document and its current line in a one-row strip of three labels:
 * unit profit, line profit and document totals. The caller assigns _Documento and _Linea, then
 * calls _Refresh. _Refresh first resets the labels to zero placeholders, using number masks taken
 * from the document's currency or, failing that, the global currency. It then reads profit values
 * from the line and document objects, colours the strip by the sign of the document percentage and
 * repositions the labels. The currency masks are cached in fields and rebuilt only when they are
 * empty or the currency code changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.UserControls
{
    public partial class ctDocBeneficio : System.Windows.Forms.UserControl, IObjetoDocumento, IObjetoRefresh, IObjetoLinea
    {
        #region "Declaraciones"
        /// <summary>
        /// Default percentage mask, replaced on Load by the global percentage mask.
        /// </summary>
        string _cMascaraTPC = "9,999.99";
        string _cDivisa = "";

        /// <summary>
        /// Cached masks. InicializarLabels rebuilds them when they are empty or when the resolved
        /// currency differs from _cDivisa.
        /// </summary>
        string _cMascaraSubTotal = "";
        string _cMascaraPrecio = "";

        bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        bool _lVerBeneficio = true;
        /// <summary>
        /// When true, the "(x%)" suffix is left out of both the line text and the total text. It is
        /// read from a user option in the constructor.
        /// </summary>
        bool _lNoVisualizarPorcentajeBeneficio;

        /// <summary>
        /// The sign of the document percentage picks between these pairs in RefreshColors; the
        /// positive pair is also the default that _Reset applies.
        /// </summary>
        Color _oBackColorPositivo = Color.PaleGreen;
        Color _oBackColorNegativo = Color.Salmon;
        Color _oForeColorPositivo = Color.White;
        Color _oForeColorNegativo = Color.White;
        Font _oFont = new System.Drawing.Font("Arial", 9.5f);

        public object _Linea
        {
            set { _oLinea = value; }
            get { return _oLinea; }
        }

        public object _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }

        public Color _BackColorPositivo
        {
            set { _oBackColorPositivo = value; }
            get { return _oBackColorPositivo; }
        }
        public Color _BackColorNegativo
        {
            set { _oBackColorNegativo = value; }
            get { return _oBackColorNegativo; }
        }

        public Color _ForeColorPositivo
        {
            set { _oForeColorPositivo = value; }
            get { return _oForeColorPositivo; }
        }
        public Color _ForeColorNegativo
        {
            set { _oForeColorNegativo = value; }
            get { return _oForeColorNegativo; }
        }
        public Font _Font
        {
            get { return _oFont; }
            // A null font is ignored, so _Reset always has a font to assign to the labels.
            set
            {
                if (value != null && value != null)
                {
                    _oFont = value;
                }

            }
        }
        /// <summary>
        /// Dynamic, so members such as _Cabecera, _Numero and _Beneficio_doc are bound at run time;
        /// a missing member throws only when it is called.
        /// </summary>
        dynamic _oLinea;
        dynamic _oDocumento;
        #endregion

        public ctDocBeneficio()
        {
            InitializeComponent();

            ewlabelUnitario._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelLinea._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelAviso._PropiedadesDeEstilos._AplicarEstilos = false;

            // At this point _oDocumento is still null, so the masks come from the global currency.
            InicializarLabels();

            if (!DesignMode)
            {
                VerBeneficio();
                this.SizeChanged += DocBeneficio_SizeChanged;

            }

            this._lNoVisualizarPorcentajeBeneficio = Usuario._This._Opcesp("0015");
        }

        private void InicializarLabels()
        {
            // Resolves the currency code from the document header, falling back to the trimmed
            // global currency code. For example, if _cDivisa was "EUR" and the document is now
            // "USD", both masks are rebuilt from the document currency's SUBTOTAL and PREUVENTA
            // fields.
            string cMoneda = _oDocumento == null ? string.Empty : _oDocumento._Cabecera._Divisa;

            if (string.IsNullOrWhiteSpace(cMoneda))
            {
                cMoneda = EW_GLOBAL._Moneda._Codigo.Trim();
            }

            if (string.IsNullOrWhiteSpace(_cMascaraSubTotal) || _cDivisa != cMoneda)
            {
                if (_oDocumento != null && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Divisa))
                {
                    _cMascaraSubTotal = new ewMascara(_oDocumento._Cabecera._oDivisa._Campo("SUBTOTAL").ToString())._Mascara_Net;
                }
                else
                {
                    _cMascaraSubTotal = new ewMascara(EW_GLOBAL._Moneda._Campo("SUBTOTAL").ToString())._Mascara_Net;
                }
            }

            if (string.IsNullOrWhiteSpace(_cMascaraPrecio) || _cDivisa != cMoneda)
            {
                if (_oDocumento != null && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Divisa))
                {
                    _cMascaraPrecio = new ewMascara(_oDocumento._Cabecera._oDivisa._Campo("PREUVENTA").ToString())._Mascara_Net;
                }
                else
                {
                    _cMascaraPrecio = new ewMascara(EW_GLOBAL._Moneda._Campo("PREUVENTA").ToString())._Mascara_Net;
                }
            }

            // Records the currency the masks were built for, so later calls skip the rebuild while
            // it stays the same.
            _cDivisa = cMoneda;

            decimal _ControlPrecio = 0;

            ewlabelUnitario.Text = "Unit.: " + _ControlPrecio.ToString(_cMascaraPrecio).Trim();
            ewlabelLinea.Text = "Línea: " + _ControlPrecio.ToString(_cMascaraPrecio).Trim();
            // The zero placeholders follow the layout that _Refresh writes, including the two
            // slash-separated totals.
            ewlabelAviso.Text = "Total: " + _ControlPrecio.ToString(_cMascaraSubTotal).Trim() + " / " + _ControlPrecio.ToString(_cMascaraSubTotal).Trim();
        }

        private void VerBeneficio()
        {
            // The permission check is skipped while profiles are being edited and for the
            // SUPERVISOR user; otherwise a user option decides, and the control hides itself when
            // it is false.
            if (!EW_GLOBAL._EdicionPerfiles && Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim() != "SUPERVISOR")
            {
                _lVerBeneficio = Usuario._This._Opcesp("0007");
                if (!_lVerBeneficio) { Visible = false; }
            }
        }

        private void ctDocBeneficio_Load(object sender, EventArgs e)
        {
            _cMascaraTPC = EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_tpc);
            _Reset();
        }

        /// <summary>
        /// Called at the start of every _Refresh, so any early return there leaves zero
        /// placeholders and positive colours on screen.
        /// </summary>
        public void _Reset()
        {
            InicializarLabels();
            _SetColors(_oBackColorPositivo, _oForeColorPositivo);
            ewlabelUnitario.Font = _oFont;
            ewlabelLinea.Font = _oFont;
            ewlabelAviso.Font = _oFont;
        }

        private void _SetColors(Color toBackColor, Color toForeColor)
        {
            BackColor = toBackColor;
            ForeColor = toForeColor;
            ewlabelUnitario.ForeColor = toForeColor;
            ewlabelLinea.ForeColor = toForeColor;
            ewlabelAviso.ForeColor = toForeColor;
            // Forces an immediate repaint so the colour change shows without waiting for the next
            // paint cycle.
            Refresh();
        }

        public void _Refresh()
        {
            decimal _nDocumentoBeneficioValorTotal = 0;
            decimal _nDocumentoBeneficioValorUnitario = 0;
            decimal _nDocumentoPorcentajeBeneficioTotal = 0;
            decimal _nLineaBeneficioCoste = 0;
            decimal _nLineaPorcentajeBeneficio = 0;
            string _cDescripcion;

            _Reset();

            if (_oLinea == null || _oDocumento == null)
                return;

            if (string.IsNullOrWhiteSpace(_oLinea._Numero))
            {
                // Dropping a line with a blank number makes later refreshes return early until a
                // new line is assigned.
                _oLinea = null;
                return;
            }

            if (_oDocumento._BorrandoDocumento)
                return;

            // _Beneficio_doc returns the total and hands back the unit value through the out
            // parameter; the document percentage is then derived from that total.
            _nDocumentoBeneficioValorTotal = _oDocumento._Beneficio_doc(out _nDocumentoBeneficioValorUnitario);
            _nDocumentoPorcentajeBeneficioTotal = _oDocumento._PorcentajeBeneficio_doc(_nDocumentoBeneficioValorTotal);

            // Only the document percentage sets the colour. For example, -3.5 gives the negative
            // colours, while 0 leaves the positive colours that _Reset set.
            RefreshColors(_nDocumentoPorcentajeBeneficioTotal);

            ewlabelUnitario.Text = string.Format("Unit.: {0}", _oLinea._BeneficioCosteUnitario().ToString(_cMascaraPrecio).Trim());

            _nLineaPorcentajeBeneficio = _oLinea._BeneficioPorcentajeLinea();
            _nLineaBeneficioCoste = _oLinea._BeneficioCosteLinea();

            // The text takes the form "Línea: <cost>(<pct>%) ", and the percentage part becomes
            // empty when the user option hides it.
            _cDescripcion = string.Format("Línea: {0}{1} "
            , _nLineaBeneficioCoste.ToString(_cMascaraPrecio).Trim()
            , _lNoVisualizarPorcentajeBeneficio ? string.Empty : string.Format("({0}%)", _nLineaPorcentajeBeneficio.ToString(_cMascaraTPC).Trim())
            );

            ewlabelLinea.Text = _cDescripcion;

            // The text takes the form "Total: <unit>/<total>(<pct>%) ", with unit and total
            // formatted by the subtotal mask.
            _cDescripcion = string.Format("Total: {0}/{1}{2} "
            , _nDocumentoBeneficioValorUnitario.ToString(_cMascaraSubTotal).Trim()
            , _nDocumentoBeneficioValorTotal.ToString(_cMascaraSubTotal).Trim()
            , _lNoVisualizarPorcentajeBeneficio ? string.Empty : string.Format("({0}%)", _nDocumentoPorcentajeBeneficioTotal.ToString(_cMascaraTPC).Trim())
            );

            ewlabelAviso.Text = _cDescripcion;

            // The labels auto-size, so their positions must be recomputed after the texts change.
            PosicionalLabels();
        }

        private void RefreshColors(decimal tnPorcentajeBeneficioDocumento)
        {
            if (tnPorcentajeBeneficioDocumento != 0)
            {
                if (tnPorcentajeBeneficioDocumento < 0)
                {
                    _SetColors(_oBackColorNegativo, _oForeColorNegativo);
                }
                else
                {
                    _SetColors(_oBackColorPositivo, _oForeColorPositivo);
                }
            }
        }

        private void PosicionalLabels()
        {
            // With the designer layout, the unit label's left of 3 plus its width of 95 puts the
            // line label at 108. With a control width of 500 and an aviso width of 82, the aviso
            // label goes to 418, flush with the right edge.
            int RightUnita = ewlabelUnitario.Left + ewlabelUnitario.Width;
            ewlabelLinea.Left = RightUnita + 10;
            ewlabelAviso.Left = Width - ewlabelAviso.Width;
        }

        private void DocBeneficio_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the total label right-aligned and the line label beside the unit label after a
            // resize.
            PosicionalLabels();
        }
    }
}
