/*
 * Drives a form that edits a grouping of forecasts through a document object assigned to the
 * Documento property. Assigning that property runs _Constructor_Base, which reads the company
 * currency to build masks and a symbol, links the document to the form, subscribes to its
 * PropertyChanged event and then hands the document to the base form. The date control and the
 * period spinner keep each other's year in step while the grouping is being edited or entered new,
 * and only when the wl_parti flag is off. Each writes into the document and then re-reads the
 * other control's binding. A grid handler refuses column changes from the bottom-right cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.interficies;
using brinoria.reports;


namespace brinoria.contabilidad.Form
{
    /// <summary>
    /// Formulario Agrupación de Previsiones
    /// </summary>
    public partial class frmAgrupacionPrevisiones : brinoria.formul.FormBaseDocumento
    {

        #region Variables

        private System.Windows.Forms.Timer _oTimerCargaPantalla;

        protected bool _lNumeroAutomatico = false;
        protected bool _lNavegando = false;
        protected bool _lBuscando = false;
        protected bool disposedValue;
        protected string _cMonedaEmpresa;
        protected int _nLenNumfactura;

        protected ewMascara _mascaraImporteMonedaEmpresa;
        protected ewMascara _mascaraNumElementos;
        protected string _cSimboloMonedaEmpresa;

        protected bool _lRecargaBancos = false;

        public ewMante _ewMante;

        /// <summary>
        /// These initializers read global settings once per form instance, before the constructor
        /// body runs.
        /// </summary>
        protected int _nDigitos = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        protected bool _lParti = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        #endregion

        protected ewcontextmenustrip _oMenuOpciones = new ewcontextmenustrip ();
        protected ewcontextmenustrip _oMenuImpresion = new ewcontextmenustrip ();

        protected bool _lEmpresaNormal = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

        protected bool _lRecc = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));

        protected bool _lVenCob = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob"));

        protected ewlabel ewlblNumero;
        protected ewtextbox ewtextboxNumero;
        protected ewlabel ewlblCuenta;
        protected ewlabel ewLblImpAgrup;
        protected ewlabel ewlblNumElementosAgrup;
        protected ewlabel ewLblImporteTotalAgrup;
        protected ewSelloCerrada ewSelloCerrada;
        private ewFlowLayoutPanel ewFlowLayoutPanelBotonesCabecera;
        protected ewbutton btBuscar;
        protected ewbutton btCerrarEditar;
        protected ewbutton btOpciones;
        protected ewlabel ewlblFechaOperacion;
        protected ewlabel ewlblCambio;
        protected ewlabel ewlblDivisa;
        protected ewlabel ewlblCalcVencim;
        protected ewlabel ewlblFormaPago;
        protected ewlabel ewlblCuentaBancaria;
        protected ewlabel ewlblCambio2;
        protected ewlabel ewlblAnyo;
        protected ewlabel ewlblTitPrevisiones;
        private System.ComponentModel.IContainer components;
        protected brinoria.txtbox.UserControls.txtFormaPagoBase txtFormaPago;
        protected ewlabel ewlblTitDatosBancariosVencim;
        protected ewcheckbox ewchVencimFormaPago;
        protected ewcombobox ewcmbCalcVencim;
        protected Mantegrid mtgPrevisionesGenerar;
        protected ewPanelTitulo ewPanelTituloPrevisionesAgrupacion;
        protected ewdate txtFechaOperacion;
        protected ewcheckbox ewchRecc;
        protected ewnumericupdown ewnumPeriodo;
        protected ewpanel ewpanelPie;
        protected ewlabel ewlblEntidad;
        protected ewcombobox cmbBancos;
        protected ewlabel ewlblNumPrev;
        protected ewbutton ewbtRepartirImporte;
        protected brinoria.txtbox.UserControls.cmbDivisa divisa;
        protected ewcheckbox ewchGirosMesesCompletos;

        #region Propiedades privadas

        /// <summary>
        /// Casts the current document to the grouping interface on each access, so Documento must
        /// hold an object that implements it or the cast fails at run time.
        /// </summary>
        private IAgrupacionPrevisiones _oAgrupacion
        {
            get
            {
                return (IAgrupacionPrevisiones)Documento;
            }
        }

        /// <summary>
        /// True only when the document is showing a record that has at least one line. For example,
        /// a displayed grouping with 3 lines counts as closed, while one with 0 lines, or one being
        /// edited, does not.
        /// </summary>
        protected bool _lAgrupacionCerrada
        {
            get
            {
                return ((ewMante)_oAgrupacion)._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && _oAgrupacion._NumeroLinias > 0;
            }

        }


        #endregion

        #region Propiedades publicas


        /// <summary>
        /// Hides the base Documento. Setting it runs the whole form setup in _Constructor_Base
        /// instead of just storing the value, and reading it returns the stored document.
        /// </summary>
        public new dynamic Documento
        {
            set
            {
                _Constructor_Base(value);
            }
            get { return _oDocumento; }
        }


        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public frmAgrupacionPrevisiones()
        {
            InitializeComponent();

            // Activa/desactiva el poder cargar accesos directos y favoritos del programa
            _MostrarAccesoFavoritos = true;
            _MostrarGestionAccesos = true;
            _MostrarCrearAccesoDirecto = true;
            _MostrarCrearTareaProgramada = false;
        }



        protected override void _Constructor_Base(dynamic toDocumento)
        {
            // In the designer, or when not running as the executable, nothing is set up, so the
            // masks, the symbol and the document stay unset.
            if (this.DesignMode || !EW_GLOBAL._EsEjecutable)
                return;

            _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            brinoria.ewbase.Divisa oDivisa = new brinoria.ewbase.Divisa(_cMonedaEmpresa);
            _mascaraImporteMonedaEmpresa = oDivisa._MascaraImporte;
            // Element counts use this fixed mask, which setLabelNumeroPrev applies.
            _mascaraNumElementos = new ewMascara("99,999,999");
            _cSimboloMonedaEmpresa = oDivisa._Simbolo.Trim();
            // Falls back to the currency abbreviation when the symbol is blank.
            if (string.IsNullOrWhiteSpace(_cSimboloMonedaEmpresa))
                _cSimboloMonedaEmpresa = oDivisa._Abrev.Trim();

            // A null document returns after the currency setup, so the masks are ready but no
            // document is bound.
            if (toDocumento == null)
                return;

            _ewMante = (ewMante)toDocumento;
            //' Objetos documento

            _oDocumento = toDocumento;
            _oDocumento._Set_FormMante(this);
            divisa._Mostrar_Browser = false;
            divisa._Mostrar_Mante = false;
            divisa._Valor_Vacio = false;

            //' Navegación
            btNavegacion._Navegacion = _oDocumento.Navegacion;
            // Removing the handler before adding it keeps a single subscription when the same
            // document is assigned more than once.
            toDocumento.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_oAgrupacion_PropertyChanged);
            toDocumento.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_oAgrupacion_PropertyChanged);

            // The base setup runs last, after the document, the currency control and navigation
            // are wired.
            base._Constructor_Base(_oAgrupacion);
        }

        #endregion

        private void setLabelNumeroPrev()
        {

            // An agrupación with no code is only counted when its state is EsperandoCodigo; in any other
            // state the label keeps its previous text.
            if (string.IsNullOrWhiteSpace(_oAgrupacion._Codigo) && _oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo)
                return;
                                   

            // Formats the line count with the .NET format taken from the element mask built in
            // _Constructor_Base, then trims padding.
            ewlblNumElementosAgrup.Text = _oAgrupacion._NumeroLinias.ToString(_mascaraNumElementos._Mascara_Net).Trim();
        }

        private void txtFecha_ValueChanged(object sender, EventArgs e)
        {
            // A date change updates the period only while editing or entering a new grouping. When
            // a record is only being shown, the period is left alone.
            if (_oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro && _oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
                return;

            // When wl_parti is set, the period is never derived from the date.
            if (_lParti)
                return;

            int yearTemp = ((ewdate)sender).Value.Year;
            if (yearTemp == 0)
                return;  // la fecha debe de estar mal formada
            // Copies the date's year into the document, so 15/03/2024 sets the period to 2024. It
            // then re-reads the spinner's first binding so the control shows the new value.
            this._oAgrupacion._Periodo = yearTemp;
            if (ewnumPeriodo.DataBindings["Value"] != null)
                ewnumPeriodo.DataBindings[0].ReadValue();                    
        }

        private void ewnumPeriodo_ValueChanged(object sender, EventArgs e)
        {
            if (_oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro && _oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
                return;

            // As in the date handler, the wl_parti flag turns off the link between the period and
            // the date.
            if (_lParti)
                return;

            int yearTemp = System.Convert.ToInt32(((ewnumericupdown)sender).Value);
            if (yearTemp == 0)
                return;  // el texto no era un numero            
            // The day is clamped to the month's length in the new year, so 29 February with period
            // 2023 becomes 28 February 2023 instead of an invalid DateTime.
            int dayTemp = Math.Min(txtFecha.Value.Day, DateTime.DaysInMonth(yearTemp, txtFecha.Value.Month));
            var dateTemp = new System.DateTime(yearTemp, txtFecha.Value.Month, dayTemp);          
            // Writes the rebuilt date to the document, then re-reads the date control's first
            // binding so it shows the same value.
            this._oAgrupacion._Fecha = dateTemp;
            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();            
        }




        /// <summary>
        /// Runs before the grid's current column changes. A null column leaves tlOk as passed in.
        /// </summary>
        private void mtgPrevisionesGenerar_BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null)
                return;
            // Only the bottom-right cell blocks the change. In a grid of 5 rows and 4 columns,
            // that is row index 4 and column index 3, and there tlOk becomes false; every other
            // cell allows it.
            if (mtgPrevisionesGenerar._CurrentCel.RowIndex == mtgPrevisionesGenerar._Grid.RowCount - 1
                && mtgPrevisionesGenerar._CurrentCel.ColumnIndex == mtgPrevisionesGenerar._Grid.Columns.Count - 1)
                tlOk = false;
        }

    }
}
