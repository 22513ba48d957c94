/*
 * Shows a one-row stock summary for the article on a bound document line: current stock, an
 * optional weight, available stock and the difference between the first and the third. Callers set
 * _Documento and _Linea, and may set the colour and font properties, then call _Refresh. _Refresh
 * first goes through _Reset, which puts zero figures, the positive colours and the chosen font on
 * every label. It then queries stock as of today for the line's article, warehouse, colour and
 * size, and formats the results. The number formats and the weight switch are read from global
 * settings once, when the control is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.@global;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class LabelProduccionDetalle : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Held as dynamic; _Refresh only checks that it is non-null before querying stock.
        /// </summary>
        public object _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        /// <summary>
        /// Read late-bound in _Refresh for _Numero, _Articulo, _Almacen, _Color and _Talla, so a
        /// member missing at runtime makes _Refresh throw.
        /// </summary>
        public object _Linea
        {
            get { return this._oLinea; }
            set { this._oLinea = value; }
        }

        public Color _BackColorPositivo   { get { return this._oBackColorPositivo; }   set { this._oBackColorPositivo = value; } }
        public Color _BackColorNegativo   { get { return this._oBackColorNegativo; }   set { this._oBackColorNegativo = value; } }
        public Color _ForeColorPositivo   { get { return this._oForeColorPositivo; }   set { this._oForeColorPositivo = value; } }
        public Color _ForeColorNegativo   { get { return this._oForeColorNegativo; }   set { this._oForeColorNegativo = value; } }
        /// <summary>
        /// A null value is ignored and the previous font stays; the new font only reaches the
        /// labels on the next _Reset or _Refresh.
        /// </summary>
        public Font  _Font                { get { return this._oFont; }                set { if (value != null && value != null) { this._oFont = value; } } }

        /// <summary>
        /// Each mask's _Mascara_Net is passed as the format string to decimal.ToString when a
        /// figure becomes label text.
        /// </summary>
        private ewMascara _oMascaraPorcent  = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso     = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        /// <summary>
        /// When false, the weight label is hidden and _Refresh makes no weight query.
        /// </summary>
        private bool _llPeso = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));

        /// <summary>
        /// The positive pair doubles as the neutral look, because _Reset applies it and _Refresh
        /// keeps it when stock is zero.
        /// </summary>
        private Color _oBackColorPositivo = Color.FromArgb(255, 65, 169, 64);
        private Color _oBackColorNegativo = Color.Salmon;
        private Color _oForeColorPositivo = Color.White;
        private Color _oForeColorNegativo = Color.White;
        private Font  _oFont              = new Font("Segoe UI", 9.5F);

        #region METODOS

        public LabelProduccionDetalle()
        {
            InitializeComponent();

            this.ewlabelArticulo._PropiedadesDeEstilos._AplicarEstilos    = false;
            this.ewlabelStockActual._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelPesoActual._PropiedadesDeEstilos._AplicarEstilos  = false;
            this.ewlabelStockDisponible._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelDiferencia._PropiedadesDeEstilos._AplicarEstilos  = false;

            InicializarLabels();
        }

        /// <summary>
        /// Replaces the designer placeholder texts with zero figures in each mask's format.
        /// </summary>
        private void InicializarLabels()
        {
            decimal ldcNumero = 0;

            this.ewlabelStockActual.Text = "Stock actual: "      + ldcNumero.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            if( _llPeso == true )
                this.ewlabelPesoActual.Text = "Peso actual: "   + ldcNumero.ToString(_oMascaraPeso._Mascara_Net).Trim();
            else
                this.ewlabelPesoActual.Visible = false;

            this.ewlabelStockDisponible.Text = "Stock disponible: " + ldcNumero.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            this.ewlabelDiferencia.Text      = "Diferencia: "       + ldcNumero.ToString(_oMascaraUnidades._Mascara_Net).Trim();
        }

        /// <summary>
        /// Brings the control back to its empty state, which _Refresh also starts from, so figures
        /// from a previous line never remain.
        /// </summary>
        public void _Reset()
        {
            InicializarLabels();

            this._SetColors(_oBackColorPositivo, _oForeColorPositivo);

            this.ewlabelArticulo.Font        = _oFont;
            this.ewlabelStockActual.Font     = _oFont;
            this.ewlabelPesoActual.Font      = _oFont;
            this.ewlabelStockDisponible.Font = _oFont;
            this.ewlabelDiferencia.Font      = _oFont;
        }

        /// <summary>
        /// The child labels get the fore colour one by one, and Refresh repaints at once rather
        /// than waiting for the next paint.
        /// </summary>
        private void _SetColors(Color toBackColor, Color toForeColor)
        {
            this.BackColor                    = toBackColor;
            this.ForeColor                    = toForeColor;

            this.ewlabelArticulo.ForeColor    = toForeColor;
            this.ewlabelStockActual.ForeColor = toForeColor;
            this.ewlabelPesoActual.ForeColor  = toForeColor;
            this.ewlabelStockDisponible.ForeColor = toForeColor;
            this.ewlabelDiferencia.ForeColor      = toForeColor;

            this.Refresh();
        }

        public void _Refresh()
        {
            decimal ldcNumero             = 0;
            decimal ldcPeso               = 0;
            decimal ldcStockDisponible    = 0;
            decimal ldcDiferencia         = 0;

            this._Reset();

            if (this._oLinea == null || this._oDocumento == null)
                return;

            // A line without a number clears the bound line, so later _Refresh calls stop at the
            // null check until a new line is set.
            if (string.IsNullOrWhiteSpace(this._oLinea._Numero))
            {
                this._oLinea = null;
                return;
            }

            // With no article, the zeroed view from _Reset stays.
            if (string.IsNullOrWhiteSpace(this._oLinea._Articulo))
                return;

            Articulo llArticulo = new Articulo();
            llArticulo._Codigo           = this._oLinea._Articulo;
            llArticulo._Stock._Almacen   = this._oLinea._Almacen;
            llArticulo._Stock._Fecha     = DateTime.Today;
            llArticulo._Stock._Color     = this._oLinea._Color;
            llArticulo._Stock._Talla     = this._oLinea._Talla;

            // The same stock object is queried twice. First it is queried with Stocks2 for
            // existencias and disponible, then with Peso, whose existencias total is read as
            // weight. Both unit totals must be read before the second call, which replaces them.
            llArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
            llArticulo._Stock._GetStock();
            ldcNumero          = llArticulo._Stock._Total_Existencias;
            ldcStockDisponible = llArticulo._Stock._Total_Disponible;

            if( this._llPeso == true )
            {
                llArticulo._Stock._TipoCalculo     = velnetor.Stock.TipoCalculo.Peso;
                llArticulo._Stock._GetStock();
                ldcPeso                            = llArticulo._Stock._Total_Existencias;
            }

            // Existencias 10 and disponible 7 give a diferencia of 3; if disponible exceeds
            // existencias, the result is negative.
            ldcDiferencia = ldcNumero - ldcStockDisponible;

            // Stock of 0 keeps the positive colours set by _Reset. A stock of -2 switches to the
            // negative pair.
            if (ldcNumero != 0)
            {
                if (ldcNumero < 0)
                {
                    this._SetColors(_oBackColorNegativo, _oForeColorNegativo);
                }
                else
                {
                    this._SetColors(_oBackColorPositivo, _oForeColorPositivo);
                }
            }

            this.ewlabelStockActual.Text = "Stock actual: "      + ldcNumero.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            // When weight is off, ldcPeso stays 0 and the label is hidden, so this text is not
            // seen.
            this.ewlabelPesoActual.Text  = "Peso actual: "       + ldcPeso.ToString(_oMascaraPeso._Mascara_Net).Trim();

            this.ewlabelStockDisponible.Text = "Stock disponible: " + ldcStockDisponible.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            this.ewlabelDiferencia.Text      = "Diferencia: "       + ldcDiferencia.ToString(_oMascaraUnidades._Mascara_Net).Trim();
        }

        #endregion

        #region VARIABLES

        private dynamic _oDocumento = null;
        private dynamic _oLinea = null;

        #endregion
    }
}
