/*
 * Form for editing a transformation delivery note, built on the shared document form base. The
 * constructor stops in consolidated companies and otherwise names the screen; the document is then
 * created lazily through the Documento property. Assigning a document runs _Constructor_Base,
 * which points the browser, navigation bar and line grid at it and hooks the form's Yes/No prompts
 * into its events. It also shows, hides or moves controls according to installation flags, sets
 * numeric ranges and finally calls _Binding. _Init can then preset the document number from the
 * first parameter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.ewbase;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.objetos;
using brinoria.botones.UserControls;


namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        /// <summary>
        /// These flags are read from global variables when the instance is created, before the
        /// constructor body runs, so a change to those variables affects only forms opened
        /// afterwards.
        /// </summary>
        private Boolean _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private Boolean _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        private Boolean _lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        private Boolean _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
        /// <summary>
        /// Unlike the others, this flag comes from the lots configuration object, which is cast
        /// directly; the same object also supplies instalacionConLotes.
        /// </summary>
        private Boolean _lRendimiento = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Mostrar_Rendimiento;
        private Boolean _lUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));

        private Boolean _lConPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));
        // Tratamiento de series
        private bool instalacionConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private bool instalacionConLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

        private System.ComponentModel.IContainer components;
        private brinoria.botones.UserControls.btNavegacionOrden btNavegacionOrden1;
        private brinoria.objetos.ewbutton btPartesCostes;
        public brinoria.objetos.ewbutton btOpciones;
        private brinoria.objetos.ewbutton btComponentes;
        public brinoria.objetos.ewbutton btPropiedad;
        public brinoria.objetos.ewbutton btObserva;
        public brinoria.objetos.ewbutton btAbrirCerrar;
        public brinoria.objetos.ewbutton btTransformaciones;
        private CallaBex.S50.Fabricacion.Visual.UserControls.LabelTransformacionDetalle labelTransformacionDetalle;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelArticulo;
        private brinoria.objetos.ewpanel ewpanelPie;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPieEstructura;
        private brinoria.txtbox.ewTxtPeso ewTxtCosteEstructura;
        private brinoria.objetos.ewlabel ewlabeltpc_estructura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPieTotal;
        private brinoria.objetos.ewlabel ewlabelTotalEstructura;
        private brinoria.objetos.ewlabel ewlabelTotalArticuloTransformar;
        private brinoria.objetos.ewlabel ewlabelTotalPartes;
        private brinoria.objetos.ewlabel ewlabelTotalCoste;
        private brinoria.objetos.ewlabel ewlabelTotalEstructuraValor;
        private brinoria.objetos.ewlabel ewlabelTotalArticuloTransformarValor;
        private brinoria.objetos.ewlabel ewlabelTotalPartesValor;
        private brinoria.objetos.ewlabel ewlabelTotalCosteValor;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTransformacion;
        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranTransformacion btBrowAlbaranTransformacion;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxNumero;
        private brinoria.objetos.ewlabel ewlabelF_Acabado;
        private brinoria.objetos.ewdatetime ewdatetimeF_Acabado;
        private brinoria.objetos.ewlabel ewlabelAlmacen;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlabelPorcentaje;
        private brinoria.objetos.ewTpc ewnumericupdownRendimiento;
        private brinoria.objetos.ewlabel ewlabelRendimiento;
        private brinoria.objetos.txtUnidades ewnumericupdownPrevistas;
        private brinoria.objetos.ewlabel ewlabelPrevistas;
        private brinoria.txtbox.UserControls.txtColor txtColor;
        private brinoria.objetos.ewlabel ewlabelColor;
        private brinoria.objetos.ewlabel ewlabelEntrada;
        private brinoria.formul.UserControls.LabelTransformacionCabecera labelTransformacionCabecera;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        public brinoria.objetos.ewbutton btConsultarAsignacion;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.txtbox.ewTxtPeso ewnumericupdownPeso;
        private brinoria.objetos.txtUnidades ewnumericupdownEntrada;
        private brinoria.objetos.ewlabel ewlabelTalla;
        private brinoria.objetos.ewlabel ewlabelPeso;
        private brinoria.txtbox.UserControls.txtTalla txtTalla;
        private brinoria.objetos.ewlabel ewlabelObra;
        private brinoria.txtbox.UserControls.txtObraVentas txtObra;
        public System.Windows.Forms.TabPage tabPagePartes;
        public CallaBex.S50.Fabricacion.Visual.UserControls.manteTransformacionPartes manteTransformacionPartes;
        private brinoria.txtbox.ewTxtPrecio ewnumericupdownCosteUnitario;
        private brinoria.objetos.ewlabel ewlabelCoste;
        private brinoria.objetos.ewbutton btRepartir;
        private brinoria.objetos.ewlabel ewlabelReferencia;
        private brinoria.objetos.ewtextbox ewtextboxReferencia;
        private brinoria.objetos.ewlabel ewlabelOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;


        /// <summary>
        /// InitializeComponent runs first so the controls exist even when the form closes straight
        /// away.
        /// </summary>
        public frmAlbaranTransformacion()
        {
            InitializeComponent();
            // When wl_normal is false the company is treated as consolidated: the user is told the
            // option is not available and the form is closed without setting _Pantalla.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar albaranes de transformación." + Environment.NewLine + Environment.NewLine + "Opción no disponible.",
                                      "Albaranes de transformación",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Asterisk);

                Close();
            }
            else
            {
                _Pantalla = "TRANSFORM";
                _MostrarAccesoFavoritos = true;
            }
        }

        private bool _lSemaforo = false;

        protected internal brinoria.objetos.UserControls.ewSelloAcabada _loSelloAcabada;
        protected internal brinoria.objetos.UserControls.ewSelloTraspasado _loSelloTraspasado;
        private CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia _currentRow = null;

        public CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion albaranTransformacion;
        public ewMante _ewMante;

       #region Documento

        /// <summary>
        /// Reading the property before any document is assigned creates a new AlbaranTransformacion
        /// and passes it through the setter, so the getter always goes through the same wiring as
        /// an explicit assignment.
        /// </summary>
        public new dynamic Documento
        {
            get
            {
                if (_oDocumento == null)
                {
                    Documento = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion();
                }
                return _oDocumento;
            }
            set
            {
                // The base constructor runs first; the following lines read _oDocumento and
                // Documento, so they depend on the document that call sets up.
                _Constructor_Base(value);
                _oDocumento._FormMante = this;
                btBrowAlbaranTransformacion._Documento = value;
                // The navigation bar takes the document's own Navegacion object, so moving between
                // records goes through the document.
                btNavegacion._Navegacion = Documento.Navegacion;
                // Gives the document's detail the form's line grid, so the document can work on
                // the grid shown here.
                _oDocumento._Detalle._Grid = mantegridLinies;
            }
        }

        #endregion

        protected override void _Constructor_Base(object toDocumento)
        {
            // The object is cast before it reaches the base, so anything other than an
            // AlbaranTransformacion fails here with an invalid cast.
            base._Constructor_Base((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)toDocumento);
            // The typed copy is kept so the form can subscribe to events that only this document
            // type declares.
            albaranTransformacion = (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion) toDocumento;
            // Entro en los eventos de albaranTransformacion
            albaranTransformacion.PreguntarSiVolverDarDeAltaArticulo += new AlbaranTransformacion._DisplayMessageArticuloBaja(AlbaranTransformacion_DisplayMessageArticuloBaja);
            // Each handler below answers one of the document's questions with the user's Yes or
            // No; the subscription happens on every call, so each document assigned gets its own
            // set of handlers.
            albaranTransformacion.PreguntarSiModificarAlmacenLinea += new AlbaranTransformacion._DisplayMessageAlmacenLinea(AlbaranTransformacion_PreguntarSiModificarAlmacenLinea);
            albaranTransformacion.PreguntarSiBorrarDocumentoEjercicioAnterior += new AlbaranTransformacion._DisplayMessageBorrarDocumentoEjercicioAnterior(AlbaranTransformacion_PreguntarSiBorrarDocumentoEjercicioAnterior);
            albaranTransformacion.PreguntarSiDuplicarPartes += new AlbaranTransformacion._DisplayMessageDuplicarPartes(AlbaranTransformacion_PreguntarSiDuplicarPartes);
            albaranTransformacion.PreguntarSiMantenerComponentes += new AlbaranTransformacion._DisplayMessageMantenerComponentes(AlbaranTransformacion_PreguntarSiMantenerComponentes);

            // The works label and field are shown only when the works option is active.
            ewlabelObra.Visible = _lObra;
            txtObra.Visible = _lObra;
            if (_lObra)
            {
                string descripcionObra;
                // The label takes the configured name for works, trimmed, with its first letter in
                // upper case and the rest in lower case: "OBRAS PUBLICAS" becomes "Obras
                // publicas:". An empty or blank setting falls back to "Obras:".
                descripcionObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
                if (string.IsNullOrWhiteSpace(descripcionObra)) descripcionObra = "Obras";
                else descripcionObra = descripcionObra.Substring(0, 1).ToUpper() + descripcionObra.Substring(1).ToLower();
                ewlabelObra.Text = descripcionObra + ":";
            }

            ewlabelOperario.Visible = _lOperario;
            txtOperario.Visible = _lOperario;

            ewlabelPeso.Visible = _lPeso;
            ewnumericupdownPeso.Visible = _lPeso;
            // Mascara ewnumericupdownPeso
            ewnumericupdownPeso.ThousandsSeparator = true;
            // Decimal places and maximum come from the weight mask, so the control never accepts
            // more digits than that mask allows.
            ewnumericupdownPeso.DecimalPlaces = _oMascaraPeso._Num_Decimales;
            // No permito que el control sea mas grande que lo que soporta la variable de servidor
            ewnumericupdownPeso.Maximum = _oMascaraPeso._Rango_Max;
            // With a zero minimum, negative weights cannot be entered.
            ewnumericupdownPeso.Minimum = Decimal.Zero;


            // Entered units also cannot go below zero.
            ewnumericupdownEntrada.Minimum = Decimal.Zero;

            // The expected-units controls follow the yield flag, not wl_uni_previs, so they appear
            // only when the lots configuration shows yield.
            ewlabelPrevistas.Visible = _lRendimiento;
            ewnumericupdownPrevistas.Visible = _lRendimiento;

            ewlabelRendimiento.Visible = _lRendimiento;
            ewnumericupdownRendimiento.Visible = _lRendimiento;
            ewlabelPorcentaje.Visible = _lRendimiento;
            // Mascara ewnumericupdownRendimiento
            ewnumericupdownRendimiento.ThousandsSeparator = true;
            // The yield percentage uses the percentage mask for decimals and upper limit and, like
            // the weight, cannot be negative.
            ewnumericupdownRendimiento.DecimalPlaces = _oMascaraTpc._Num_Decimales;
            ewnumericupdownRendimiento.Maximum = _oMascaraTpc._Rango_Max;
            ewnumericupdownRendimiento.Minimum = Decimal.Zero;




            // The size controls share the colour flag, so colour and size are always shown or
            // hidden together.
            ewlabelColor.Visible = _lColor;
            txtColor.Visible = _lColor;
            ewlabelTalla.Visible = _lColor;
            txtTalla.Visible = _lColor;

            // The article field is told to check an empty value.
            txtArticulo._Control_Valor_Vacio = true;
            // With colour and size hidden, the units, weight, expected-units and yield controls,
            // plus the allocation button, move up 26 pixels into the space those hidden controls
            // leave.
            if (!_lColor)
            {
                ewlabelEntrada.Top = ewlabelEntrada.Top - 26;
                ewnumericupdownEntrada.Top = ewnumericupdownEntrada.Top - 26;
                btConsultarAsignacion.Top = btConsultarAsignacion.Top - 26;

                ewlabelPeso.Top = ewlabelPeso.Top - 26;
                ewnumericupdownPeso.Top = ewnumericupdownPeso.Top - 26;

                ewlabelPrevistas.Top = ewlabelPrevistas.Top - 26;
                ewnumericupdownPrevistas.Top = ewnumericupdownPrevistas.Top - 26;

                ewlabelRendimiento.Top = ewlabelRendimiento.Top - 26;
                ewnumericupdownRendimiento.Top = ewnumericupdownRendimiento.Top - 26;
                ewlabelPorcentaje.Top = ewlabelPorcentaje.Top - 26;
            }

            // Binding runs last, after every control has been shown, hidden, moved and given its
            // range.
            _Binding();
        }

        /// <summary>
        /// Each prompt handler shows a Yes/No question with No as the default button, so pressing
        /// Enter declines; only an explicit Yes returns true.
        /// </summary>
        private Boolean AlbaranTransformacion_PreguntarSiMantenerComponentes(string message, string title)
        {
            if (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) return true;
            else return false;
        }
        private Boolean AlbaranTransformacion_PreguntarSiDuplicarPartes(string message, string title)
        {
            if (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) return true;
            else return false;
        }
        private Boolean AlbaranTransformacion_PreguntarSiModificarAlmacenLinea(string message, string title)
        {
            if (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) return true;
            else return false;
        }
        private Boolean AlbaranTransformacion_PreguntarSiBorrarDocumentoEjercicioAnterior(string message, string title)
        {
            if (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) return true;
            else return false;
        }

        /// <summary>
        /// The Documento getter creates a document if none exists, so reading it here also builds
        /// and wires a new one when the form has none yet.
        /// </summary>
        public override Boolean _Init(object[] taParams)
        {
            if (Documento == null) return false;

            // establezco el numero si me lo indican
            if (taParams.Count() > 0)
            {
                string lsNumero = taParams[0].ToString();
                if (!string.IsNullOrWhiteSpace(lsNumero))
                {
                    Documento._Numero = lsNumero;
                }
            }

            // Once a document exists the result is true whether or not a number was given.
            return true;
        }
    }
}
