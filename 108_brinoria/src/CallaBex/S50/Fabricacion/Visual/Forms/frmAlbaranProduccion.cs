/*
 * Shows a production delivery note (AlbaranProduccion) on a Windows Forms screen, with fields
 * shown or hidden by installation-wide global settings, and turns the document's yes/no questions
 * into message boxes. The constructor refuses to open for a consolidated company. The first read
 * of Documento creates an AlbaranProduccion and passes it through the Documento setter. The setter
 * runs _Constructor_Base, which wires the document's question events, lays out the optional fields
 * and calls _Binding. It then links the form, the browse button, the navigation bar and the lines
 * grid to that document. _Init can then load a document number passed as the first parameter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.formul;
using brinoria.botones.UserControls;
using brinoria.functions;
using brinoria.ewbase;
namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : FormBaseDocumento
    {
        private bool _lSemaforo;
        /// <summary>
        /// Set the first time the rows below colour and size are moved up, so a later
        /// _Constructor_Base call for another document does not move them another 30 pixels each
        /// time.
        /// </summary>
        private bool _lFilasDesplazadas;
        /// <summary>
        /// These flags are read from the global variables once, when the form instance is created;
        /// later changes to those globals do not reach an open form.
        /// </summary>
        private bool _lColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
        private bool _lObra = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));
        private bool _lOperario = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Operari"));
        /// <summary>
        /// The global is cast to LotesConfig, so if it holds any other type the cast throws and the
        /// form cannot be created.
        /// </summary>
        private bool _lRendimiento = ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Mostrar_Rendimiento;
        private bool _lUtilizarPrevistas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_uni_previs"));
        private bool _lConPartes = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_PCostes"));

        private bool instalacionConSeries = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
        private bool instalacionConLotes = ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

        public dynamic Documento
        {
            get
            {                
                // Lazy creation goes through the setter rather than the field, so a document built
                // here gets the same wiring as one assigned from outside.
                if (_oDocumento == null)
                    Documento = new AlbaranProduccion();
                return _oDocumento;
            }
            set
            {
                // Runs first because it casts and binds the document; the lines below rely on
                // _oDocumento being filled by then.
                _Constructor_Base(value);
                _oDocumento._FormMante = this;
                btBrowAlbaranProduccion._Documento = value;
                // Documento is read back here, so _oDocumento must already be non-null; otherwise
                // the getter would build and assign yet another document.
                btNavegacion._Navegacion = (ewBonotera)Documento.Navegacion;
                // The document's lines collection is given this form's grid so that line changes
                // show in mantegridLinies.
                _oDocumento._Detalle._Grid = mantegridLinies;
            }
        }

        private AlbaranProduccion.AlbaranProduccionDetalle.Linia _currentRow;
        public AlbaranProduccion albaranProduccion;
        public ewMante _ewMante;

        protected internal brinoria.objetos.UserControls.ewSelloAcabada _loSelloAcabada;
        protected internal brinoria.objetos.UserControls.ewSelloTraspasado _loSelloTraspasado;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxNumero;
        private brinoria.objetos.ewlabel ewlabelF_Acabado;
        private brinoria.objetos.ewdatetime ewdatetimeF_Acabado;
        private brinoria.objetos.ewlabel ewlabelAlmacen;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlabelOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewlabel ewlabelObra;
        private brinoria.txtbox.UserControls.txtObraVentas txtObra;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewlabel ewlabelEntrada;
        private brinoria.objetos.ewlabel ewlabelTalla;
        private brinoria.txtbox.UserControls.txtTalla txtTalla;
        private brinoria.objetos.ewlabel ewlabelColor;
        private brinoria.txtbox.UserControls.txtColor txtColor;
        private brinoria.objetos.ewlabel ewlabelPeso;
        public brinoria.objetos.ewbutton btObserva;
        public brinoria.objetos.ewbutton btAbrirCerrar;
        public brinoria.objetos.ewbutton btProducciones;
        private brinoria.objetos.ewlabel ewlabelReferencia;
        private brinoria.objetos.ewtextbox ewtextboxReferencia;
        public System.Windows.Forms.TabPage tabPagePartes;
        public brinoria.objetos.ewbutton btPropiedad;
        private brinoria.objetos.txtUnidades ewnumericupdownEntrada;
        private brinoria.txtbox.ewTxtPeso ewnumericupdownPeso;
        public brinoria.objetos.ewbutton btConsultarAsignacion;
        private brinoria.objetos.ewpanel ewpanelPie;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPieUnitario;
        private brinoria.objetos.ewlabel ewlabelUnitarioCoste;
        private brinoria.objetos.ewlabel ewlabelUnitarioPartes;
        private brinoria.objetos.ewlabel ewlabelUnitarioComponentes;
        private brinoria.objetos.ewlabel ewlabelUnitarioEstructura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPieEstructura;
        private brinoria.txtbox.ewTxtPeso ewTxtCosteEstructura;
        private brinoria.objetos.ewlabel ewlabeltpc_estructura;
        private brinoria.objetos.ewlabel ewlabelUnitarioEstructuraValor;
        private brinoria.objetos.ewlabel ewlabelUnitarioComponentesValor;
        private brinoria.objetos.ewlabel ewlabelUnitarioPartesValor;
        private brinoria.objetos.ewlabel ewlabelUnitarioCosteValor;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPieTotal;
        private brinoria.objetos.ewlabel ewlabelTotalEstructura;
        private brinoria.objetos.ewlabel ewlabelTotalComponentes;
        private brinoria.objetos.ewlabel ewlabelTotalPartes;
        private brinoria.objetos.ewlabel ewlabelTotalCoste;
        private brinoria.objetos.ewlabel ewlabelTotalEstructuraValor;
        private brinoria.objetos.ewlabel ewlabelTotalComponentesValor;
        private brinoria.objetos.ewlabel ewlabelTotalPartesValor;
        private brinoria.objetos.ewlabel ewlabelTotalCosteValor;
        private brinoria.formul.UserControls.LabelProduccionCabecera labelProduccionCabecera;
        private CallaBex.S50.Fabricacion.Visual.UserControls.LabelProduccionDetalle labelProduccionDetalle;
        private brinoria.objetos.txtUnidades ewnumericupdownPrevistas;
        private brinoria.objetos.ewlabel ewlabelPrevistas;
        private brinoria.objetos.ewlabel ewlabelRendimiento;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelProduccion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelArticulo;
        private brinoria.objetos.ewlabel ewlabelPorcentaje;
        private brinoria.objetos.ewTpc ewnumericupdownRendimiento;
        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranProduccion btBrowAlbaranProduccion;
        private brinoria.botones.UserControls.btNavegacionOrden btNavegacionOrden1;
        private brinoria.objetos.ewbutton btComponentes;
        public brinoria.objetos.ewbutton btOpciones;
        public CallaBex.S50.Fabricacion.Visual.UserControls.manteProduccionPartes manteProduccionPartes;
        private brinoria.objetos.ewbutton btPartesCostes;

        public frmAlbaranProduccion()
        {
            InitializeComponent();
            // A false wl_normal marks a consolidated company. The user is told the option is
            // unavailable and the form closes without setting _Pantalla or the favourites flag.
            if (!(Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal"))))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar albaranes de producción." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Albaranes de producción", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else
            {
                _Pantalla = "PRODUC";
                _MostrarAccesoFavoritos = true;
            }
        }

        protected override void _Constructor_Base(object toDocumento)
        {
            // A value that is not an AlbaranProduccion throws InvalidCastException here, before
            // any event or control is wired.
            base._Constructor_Base((AlbaranProduccion)toDocumento);

            this.albaranProduccion = (AlbaranProduccion)toDocumento;

            // Se preguntará si volver a dar de alta el campo baja en LPF al salvar.
            this.albaranProduccion.PreguntarSiVolverDarDeAltaArticulo += new AlbaranProduccion._DisplayMessageArticuloBaja(this.AlbaranProduccion_DisplayMessageArticuloBaja);
            // The document raises each of these events when it needs a decision and acts on the
            // bool the handler returns, so the handler blocks until the user answers.
            this.albaranProduccion.PreguntarSiModificarAlmacenLinea += new AlbaranProduccion._DisplayMessageAlmacenLinea(this.AlbaranProduccion_PreguntarSiModificarAlmacenLinea);
            this.albaranProduccion.PreguntarSiBorrarDocumentoEjercicioAnterior += new AlbaranProduccion._DisplayMessageBorrarDocumentoEjercicioAnterior(this.AlbaranProduccion_PreguntarSiBorrarDocumentoEjercicioAnterior);
            this.albaranProduccion.PreguntarSiDuplicarPartes += new AlbaranProduccion._DisplayMessageDuplicarPartes(this.AlbaranProduccion_PreguntarSiDuplicarPartes);
            this.albaranProduccion.PreguntarSiMantenerComponentes += new AlbaranProduccion._DisplayMessageMantenerComponentes(this.AlbaranProduccion_PreguntarSiMantenerComponentes);

            // Runs again on every assignment of Documento, adding one more subscription each time.
            btNavegacion._Click_After += new btNavegacion._Click_After_Handler(this.btNavegacion__Click_After);

            this.ewlabelObra.Visible = (_lObra);
            this.txtObra.Visible = (_lObra);
            if (_lObra)
            {
                // Builds the label from the configured name. "  PROYECTOS " becomes "Proyectos:",
                // a one-letter "x" becomes "X:", and a blank value falls back to "Obras:".
                String obra = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim();
                if (string.IsNullOrWhiteSpace(obra))
                    obra = "Obras";
                else
                    obra = obra.Substring(0, 1).ToUpper() + obra.Substring(1).ToLower();
                ewlabelObra.Text = obra + ":";
            }

            ewlabelOperario.Visible = _lOperario;
            txtOperario.Visible = _lOperario;

            ewlabelPeso.Visible = _lPeso;
            ewnumericupdownPeso.Visible = _lPeso;
            ewnumericupdownPeso.ThousandsSeparator = true;
            // Decimal places and upper limit come from the weight mask. The minimum of 0 keeps
            // negative weights and negative quantities out of both inputs.
            ewnumericupdownPeso.DecimalPlaces = _oMascaraPeso._Num_Decimales;
            ewnumericupdownPeso.Maximum = _oMascaraPeso._Rango_Max;
            ewnumericupdownPeso.Minimum = 0;
            ewnumericupdownEntrada.Minimum = 0;

            // Planned units, yield and its percent sign are shown together only when the lots
            // configuration asks to show yield. The yield input takes its decimals and maximum
            // from the percentage mask.
            ewlabelPrevistas.Visible = _lRendimiento;
            ewnumericupdownPrevistas.Visible = _lRendimiento;
            ewlabelRendimiento.Visible = _lRendimiento;
            ewnumericupdownRendimiento.Visible = _lRendimiento;
            ewlabelPorcentaje.Visible = _lRendimiento;
            ewnumericupdownRendimiento.ThousandsSeparator = true;
            ewnumericupdownRendimiento.DecimalPlaces = _oMascaraTpc._Num_Decimales;
            ewnumericupdownRendimiento.Maximum = _oMascaraTpc._Rango_Max;
            ewnumericupdownRendimiento.Minimum = 0;

            // One flag drives both colour and size, so the two rows are always shown or hidden
            // together.
            ewlabelColor.Visible = _lColor;
            txtColor.Visible = _lColor;
            ewlabelTalla.Visible = _lColor;
            txtTalla.Visible = _lColor;

            this.txtArticulo._Control_Valor_Vacio = true;

            // With colour and size hidden their row leaves a gap. Quantity, weight, planned units
            // and yield rows each move up 30 pixels to close it, and only once per form.
            if (!this._lColor && !this._lFilasDesplazadas)
            {
                this._lFilasDesplazadas = true;
                this.ewlabelEntrada.Top = this.ewlabelEntrada.Top - 30;
                this.ewnumericupdownEntrada.Top = this.ewnumericupdownEntrada.Top - 30;
                this.btConsultarAsignacion.Top = this.btConsultarAsignacion.Top - 30;
                this.ewlabelPeso.Top = this.ewlabelPeso.Top - 30;
                this.ewnumericupdownPeso.Top = this.ewnumericupdownPeso.Top - 30;
                this.ewlabelPrevistas.Top = this.ewlabelPrevistas.Top - 30;
                this.ewnumericupdownPrevistas.Top = this.ewnumericupdownPrevistas.Top - 30;
                this.ewlabelRendimiento.Top = this.ewlabelRendimiento.Top - 30;
                this.ewnumericupdownRendimiento.Top = this.ewnumericupdownRendimiento.Top - 30;
                this.ewlabelPorcentaje.Top = this.ewlabelPorcentaje.Top - 30;
            }
            // Binding runs last, after visibility and numeric limits are set, so bound values are
            // checked against the final ranges.
            _Binding();
        }

        private bool AlbaranProduccion_PreguntarSiMantenerComponentes(string message, string title)
        {
            // Returns true only for Yes. The default button is No, so pressing Enter keeps the
            // components unchanged.
            return (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes);
        }

        private bool AlbaranProduccion_PreguntarSiDuplicarPartes(string message, string title)
        {
            // Same pattern as the other questions: only an explicit Yes duplicates the parts;
            // Enter or No returns false.
            return (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes);
        }

        private bool AlbaranProduccion_PreguntarSiModificarAlmacenLinea(string message, string title)
        {
            // True only when the user chooses Yes to change the line's warehouse; No is the
            // default answer.
            return (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes);
        }

        private bool AlbaranProduccion_PreguntarSiBorrarDocumentoEjercicioAnterior(string message, string title)
        {
            // True only on Yes, letting the document delete a document from the previous fiscal
            // year; the default button avoids deleting by accident.
            return (FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes);
        }

        public override bool _Init(object[] taParams)
        {
            // Reading Documento here creates an AlbaranProduccion when none is set yet, so this
            // check only fails if the getter itself yields null.
            if (Documento == null)
                return false;
            else
            {
                // Only the first parameter is used. For example, ["00123"] sets _Numero to
                // "00123", while an empty array leaves the document as it is.
                if (taParams.Count() > 0)
                {
                    string lcNom = taParams[0].ToString();
                    // A blank or whitespace-only number is ignored, so the current document number
                    // is kept and _Init still returns true.
                    if (!string.IsNullOrWhiteSpace(lcNom))
                        Documento._Numero = lcNom;
                }
            }
            return true;
        }
    }
}
