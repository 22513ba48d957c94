/*
 * Base Windows Forms dialog that lets the user print, preview, export to a file or email a
 * document, with subclasses supplying the document object. Each button first raises a matching
 * `_Click_Before_*` event whose handlers can veto the action through a ref flag. Print and preview
 * go through `_ExecuteActionPrint`; export and email go through `_ExecuteActionExportar`, which
 * opens `frmExportarDocumentos` with this form's settings and copies the user's choices back. Both
 * paths obtain an `IDocPrint` from `_DoConfigurar`, check it with `_ValidatePrinting`, and in
 * Normal mode hand it to `_DoAceptar`. `_TipoImpresion` set to Multiple hides the preview, email
 * and export buttons and keeps the values the document already holds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.enumerations;

namespace brinoria.formul.Forms {
    /// <summary>
    /// Summary description for FormPrintDialog.
    /// </summary>
    public class FormPrintDialog : FormBase {
        /// <summary>
        /// Backing field for `_TipoImpresion`; always assign through the property so that the
        /// button visibility and caption follow the mode.
        /// </summary>
        private ImpresionNormalMultiple _oTipoImpresion;

        /// <summary>
        /// `_NumeroDocumento` and `_LetraDocumento` are copied into the export form by
        /// `_ShowFormExportar`.
        /// </summary>
        public String
            _NombreFichero = "",
            _NumeroDocumento = "",
            _LetraDocumento = "";

        /// <summary>
        /// Becomes true when the export form returns OK and false when it is cancelled; `_Reset`
        /// also clears it after a failed validation.
        /// </summary>
        public Boolean _Exportar {
            get { return _lExportar; }
            set { _lExportar = value; }
        }
        private Boolean _lExportar = false;
        /// <summary>
        /// `DefaultValue` only informs the designer and serialization; it does not initialise
        /// `_eTipoExportacion`, which starts at the enum's zero value until
        /// `_ExecuteActionExportar` sets it to PDF.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTiposExportacion), "PDF"),
        Description("Obtiene o establece el formato de la exportación."),
        Localizable(false),
        DisplayName("Tipo Exportación"),
        Browsable(true)]
        public ewTiposExportacion _TipoExportacion {
            get { return _eTipoExportacion; }
            set { _eTipoExportacion = value; }
        }
        private ewTiposExportacion _eTipoExportacion;

        /// <summary>
        /// `_ExecuteActionExportar` overwrites this with the destination of the clicked button
        /// (Archivo or Email) before the export form opens, and the form's choice replaces it on
        /// OK.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTiposDestinoExportacion), "Email"),
        Description("Obtiene o establece el Tipo de Destino de la Exportación."),
        Localizable(false),
        DisplayName("Tipo de Destino de la Exportación"),
        Browsable(true)]
        public ewTiposDestinoExportacion _TipoDestinoExportacion {
            get { return _eTipoDestinoExportacion; }
            set { _eTipoDestinoExportacion = value; }
        }
        private ewTiposDestinoExportacion _eTipoDestinoExportacion;

        /// <summary>
        /// Passed into the export form but never read back, so only the caller sets it.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTipoDocumentoExportacion), ""),
        Description("Obtiene o establece el Tipo de Documento de la Exportación."),
        Localizable(false),
        DisplayName("Tipo de Documento de la Exportación"),
        Browsable(true)]
        public ewTipoDocumentoExportacion _TipoDocmentoExportacion {
            get { return _eTipoDocmentoExportacion; }
            set { _eTipoDocmentoExportacion = value; }
        }
        private ewTipoDocumentoExportacion _eTipoDocmentoExportacion;

        /// <summary>
        /// Filled from the export form on OK and emptied by `_Reset` when validation fails with a
        /// message.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(String), ""),
        Description("Obtiene o establece el email para la exportación."),
        Localizable(false),
        DisplayName("Email destino de la exportación"),
        Browsable(true)]
        public String _DestinoEmail {
            get { return _cDestinoEmail; }
            set { _cDestinoEmail = value; }
        }
        private String _cDestinoEmail;

        /// <summary>
        /// Filled from the export form on OK and emptied by `_Reset`, like `_DestinoEmail`.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(String), ""),
        Description("Obtiene o establece la ruta y archivo para la exportación."),
        Localizable(false),
        DisplayName("Fichero destino de la exportación"),
        Browsable(true)]
        public String _DestinoFichero {
            get { return _cDestinoFichero; }
            set { _cDestinoFichero = value; }
        }
        private String _cDestinoFichero;

        /// <summary>
        /// Passed to the export form so that it can show data for this customer or supplier.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(String), ""),
        Description("Obtiene o establece el código del cliente o del proveedor del que se mostrarán datos."),
        Localizable(false),
        DisplayName("Código de cliente o proveedor"),
        Browsable(true)]
        public String _CodigoCliPro {
            get { return _cCodigoCliPro; }
            set { _cCodigoCliPro = value; }
        }
        private String _cCodigoCliPro;

        /// <summary>
        /// Written only from the export form's result on OK.
        /// </summary>
        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(String), ""),
        Description("Obtiene o establece la plantilla de comunicados a utilizar."),
        Localizable(false),
        DisplayName("Plantilla de comunicados"),
        Browsable(true)]
        public String _PlantillaComunicado {
            get { return _cPlantillaComunicado; }
            set { _cPlantillaComunicado = value; }
        }
        private String _cPlantillaComunicado;

        /// <summary>
        /// Passed into the export form and read back from it on OK, so the form may change it.
        /// </summary>
        public Boolean _EnvioAutomatico { get; set; }

        /// <summary>
        /// Sent to the export form only; nothing here reads it otherwise.
        /// </summary>
        public Boolean _Facturae {
            get { return _lFacturae; }
            set { _lFacturae = value; }
        }
        private Boolean _lFacturae = false;

        public String _RutaExportacion {
            get { return _cRutaExp; }
            set { _cRutaExp = value; }
        }
        private String _cRutaExp = "";

        /// <summary>
        /// The setter touches controls, so it depends on `InitializeComponent` having run. The else
        /// branch only changes the caption, so buttons hidden by an earlier Multiple value stay
        /// hidden.
        /// </summary>
        public ImpresionNormalMultiple _TipoImpresion {
            get { return _oTipoImpresion; }
            set {
                _oTipoImpresion = value;
                if (_TipoImpresion == ImpresionNormalMultiple.Multiple) {
                    btVistaPreliminar.Visible = false;
                    btEmail.Visible = false;
                    btExportar.Visible = false;
                    btDocAceptar1.Text = "Aceptar";
                }
                else {
                    btDocAceptar1.Text = "Imprimir";
                }
            }
        }

        /// <summary>
        /// Passed, together with the associated name below, into the export form unchanged.
        /// </summary>
        public String _EmailAdicionalNoFichaCliPro {
            get { return _cEmailAdicionalNoFichaCliPro; }
            set { _cEmailAdicionalNoFichaCliPro = value; }
        }
        private String _cEmailAdicionalNoFichaCliPro = "";

        public String _NombreAsocEmailAdicionalNoFichaCliPro {
            get { return _cNombreAsocEmailAdicionalNoFichaCliPro; }
            set { _cNombreAsocEmailAdicionalNoFichaCliPro = value; }
        }
        private String _cNombreAsocEmailAdicionalNoFichaCliPro = "";

        /// <summary>
        /// Each before-event passes a flag that starts true; a handler sets it to false to cancel
        /// the action, and with several subscribers each handler sees the value left by the
        /// previous one.
        /// </summary>
        public delegate void btEmail_Click_Before_Handler(ref Boolean tlOk);
        public event btEmail_Click_Before_Handler _Click_Before_Email;
        public delegate void btExportar_Click_Before_Handler(ref Boolean tlOk);
        public event btExportar_Click_Before_Handler _Click_Before_Exportar;
        public delegate void btVistaPreliminar_Click_Before_Handler(ref Boolean tlOk);
        public event btVistaPreliminar_Click_Before_Handler _Click_Before_VistaPreliminar;
        public delegate void btDocAceptar1_Click_Before_Handler(ref Boolean tlOk);
        public event btDocAceptar1_Click_Before_Handler _Click_Before_Aceptar;        
        /// <summary>
        /// Read by `MarcarComoImpreso`; the export form's choice replaces it after an accepted
        /// export.
        /// </summary>
        public Boolean _MarcarDocumentoComoImpreso { get; set; } = true;

        /// <summary>
        /// `_ShowFormExportar` updates this only when it already holds a value, so a null here
        /// stays null after export.
        /// </summary>
        protected Boolean? _marcarDocumentoImpreso;

        #region Components

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Docked at the bottom and flowing right to left, so buttons added first appear rightmost:
        /// Salir, Cancelar, Aceptar, Email, Exportar, Previa.
        /// </summary>
        public ewFlowLayoutPanel _oFlowBotones;
        public brinoria.botones.btDocCancelar btDocCancelar1;
        public brinoria.botones.btSalir btSalir1;
        public brinoria.botones.btDocAceptar btDocAceptar1;
        public ewbutton btEmail;
        public ewbutton btExportar;
        public ewbutton btVistaPreliminar;

        #endregion

        /// <summary>
        /// Replaces the button images loaded from this form's resources with the shared image
        /// resources after the designer setup.
        /// </summary>
        public FormPrintDialog() {
            this.InitializeComponent();

            this.btDocAceptar1.Image = brinoria.images.Properties.Resources.mant_accept;
            this.btDocCancelar1.Image = brinoria.images.Properties.Resources.cancel_32x32;
            this.btSalir1.Image = brinoria.images.Properties.Resources.exit;
        }

        /// <summary>
        /// Appends "_M" in Multiple mode so that saved user options stay separate per mode, e.g. a
        /// base key "X" becomes "X_M".
        /// </summary>
        protected override string ConfigUserOptionsGetPantalla() {
            string result;
            if (this._TipoImpresion != ImpresionNormalMultiple.Multiple) {
                result = base.ConfigUserOptionsGetPantalla();
            }
            else {
                result = string.Format("{0}_M", base.ConfigUserOptionsGetPantalla());
            }
            return result;
        }

        /// <summary>
        /// In read-only mode only Salir is visible; otherwise Aceptar and Cancelar are visible and
        /// Salir is hidden. Sizes and alignments are reapplied here, after construction.
        /// </summary>
        private void FormPrintDialog_Load(object sender, EventArgs e) {
            btDocAceptar1.Visible = !_ReadOnly;
            btDocCancelar1.Visible = !_ReadOnly;
            btSalir1.Visible = _ReadOnly;

            //-- Botón de Impresión
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //-- Botón Cancelar
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //-- Botón Salir
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


            //-- Ajustamos el tamaño mínimo "Size" para que en el estilo Office2003Blue no se
            //-- vuelva a redibujar dentro del botón
            this.MinimumSize = new System.Drawing.Size(500, 0);

            //--Establecemos los colores de los botones
            this.btVistaPreliminar._PropiedadesDeEstilos._ColorFondoClaro =
            this.btEmail._PropiedadesDeEstilos._ColorFondoClaro = 
            this.btExportar._PropiedadesDeEstilos._ColorFondoClaro = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaro;
            
            // Each chained assignment evaluates right to left, so one colour taken from the
            // Cancelar button is given to Previa, Email and Exportar, matching their look to it
            // for every state colour.
            this.btVistaPreliminar._PropiedadesDeEstilos._ColorFondoOscuro =
            this.btEmail._PropiedadesDeEstilos._ColorFondoOscuro =
            this.btExportar._PropiedadesDeEstilos._ColorFondoOscuro = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuro;

            this.btVistaPreliminar._PropiedadesDeEstilos._ColorBorde = 
            this.btEmail._PropiedadesDeEstilos._ColorBorde = 
            this.btExportar._PropiedadesDeEstilos._ColorBorde = this.btDocCancelar1._PropiedadesDeEstilos._ColorBorde;

            this.btVistaPreliminar._PropiedadesDeEstilos._ColorResalte = 
            this.btEmail._PropiedadesDeEstilos._ColorResalte = 
            this.btExportar._PropiedadesDeEstilos._ColorResalte = this.btDocCancelar1._PropiedadesDeEstilos._ColorResalte;

            this.btVistaPreliminar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = 
            this.btEmail._PropiedadesDeEstilos._ColorFondoClaroMouseDown = 
            this.btExportar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseDown;

            this.btVistaPreliminar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = 
            this.btEmail._PropiedadesDeEstilos._ColorFondoClaroMouseMove = 
            this.btExportar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
        }

        /// <summary>
        /// Empty hook that `_ExecuteActionExportar` calls first, before it sets the destination and
        /// format.
        /// </summary>
        protected virtual void _Configurar_Exportacion() {
        }

        /// <summary>
        /// Called with the validated document in Normal mode by both the print and export paths, so
        /// any subclass using those paths must override it.
        /// </summary>
        protected virtual void _DoAceptar(IDocPrint toDocPrint) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Subclasses override this to provide the document object; nothing in this class calls it.
        /// </summary>
        protected virtual IDocPrint _GetDocPrint() {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Must return the configured document, or null to abort; the print path then sets
        /// `DialogResult` to None so the dialog stays open.
        /// </summary>
        protected virtual IDocPrint _DoConfigurar() {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies this form's settings into a new export form, shows it, and on OK copies back
        /// format, destination, email, file, mark-as-printed flag, template and automatic sending.
        /// The `using` block disposes the export form once its values are read.
        /// </summary>
        public virtual DialogResult _ShowFormExportar() {
            DialogResult toResult;
            using (brinoria.formul.Forms.frmExportarDocumentos tFrm = new frmExportarDocumentos()) {
                tFrm._CodigoCliPro = this._CodigoCliPro;
                tFrm._NumeroDocumento = this._NumeroDocumento;
                tFrm._LetraDocumento = this._LetraDocumento;
                tFrm._TipoDocumentoExportacion = this._TipoDocmentoExportacion;
                tFrm._TipoExportacion = this._TipoExportacion;
                tFrm._TipoDestinoExportacion = this._TipoDestinoExportacion;
                tFrm._Facturae = this._Facturae;
                tFrm._RutaExportacion = this._RutaExportacion;
                tFrm._EnvioAutomatico = this._EnvioAutomatico;
                tFrm._EmailAdicionalNoFichaCliPro = this._EmailAdicionalNoFichaCliPro;
                tFrm._NombreAsocEmailAdicionalNoFichaCliPro = this._NombreAsocEmailAdicionalNoFichaCliPro;
                tFrm._ShowDialog();
                toResult = tFrm.DialogResult;
                if (tFrm.DialogResult == DialogResult.OK) {
                    this._Exportar = true;

                     _TipoExportacion = tFrm._TipoExportacion;
                     _TipoDestinoExportacion = tFrm._TipoDestinoExportacion;
                     _DestinoEmail = tFrm._DestinoEmail;
                     _DestinoFichero = tFrm._DestinoFichero;
                     _MarcarDocumentoComoImpreso = tFrm._MarcarDocumentoComoImpreso;
                    // Keeps the nullable field unset when it was never given a value.
                    if (_marcarDocumentoImpreso != null) _marcarDocumentoImpreso = tFrm._MarcarDocumentoComoImpreso;
                     _PlantillaComunicado = tFrm._PlantillaComunicado;
                    this._EnvioAutomatico = tFrm._EnvioAutomatico;
                }
                else {
                    this._Exportar = false;
                }
            }
            return toResult;
        }

        #region Botones

        /// <summary>
        /// The Aceptar button's designer `DialogResult` is OK, so WinForms sets the form's
        /// `DialogResult` before this handler runs; only the paths below that set None keep the
        /// dialog open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e) {
            var tlOk = true;
            _Click_Before_Aceptar?.Invoke(ref tlOk);
            if (tlOk) _ExecuteActionPrint(false);
        }

        /// <summary>
        /// Same flow as Aceptar but with preview enabled; this button has no designer
        /// `DialogResult`.
        /// </summary>
        protected void btVistaPreliminar_Click(object sender, EventArgs e) {
            var tlOk = true;
            _Click_Before_VistaPreliminar?.Invoke(ref tlOk);
            if (tlOk) _ExecuteActionPrint(true);
        }

        /// <summary>
        /// Closes the dialog only when the export finished; a cancelled or failed export leaves it
        /// open.
        /// </summary>
        protected virtual void btExportar_Click(object sender, EventArgs e) {
            var tlOk = true;
            _Click_Before_Exportar?.Invoke(ref tlOk);
            if (tlOk && this._ExecuteActionExportar(ewTiposDestinoExportacion.Archivo)) this.Close();
        }

        /// <summary>
        /// Same as export but with Email as the destination; the explicit null check is equivalent
        /// to `?.Invoke`.
        /// </summary>
        protected virtual void btEmail_Click(object sender, EventArgs e) {
            var tlOk = true;
            if (_Click_Before_Email != null) _Click_Before_Email(ref tlOk);
            if (tlOk && this._ExecuteActionExportar(ewTiposDestinoExportacion.Email)) this.Close();
        }

        #endregion

        #region Execute Actions

        /// <summary>
        /// Builds the document through `_DoConfigurar`, validates it, and in Normal mode passes it
        /// to `_DoAceptar` before closing. In Multiple mode language, template and printer are
        /// saved before `_ValidatePrinting` and put back after it, so validation cannot replace
        /// them; this requires the document to be an `ewbase.DocPrint`, or the cast throws
        /// `InvalidCastException`.
        /// </summary>
        protected virtual void _ExecuteActionPrint(Boolean tbPreview) {
            IDocPrint toDocPrint = this._DoConfigurar();
            if (toDocPrint == null) {
                this.DialogResult = DialogResult.None;
                return;
            }
            // Preview is true only when the call comes from the Previa button.
            toDocPrint._Vista_Preliminar = tbPreview;

            String cIdioma = string.Empty; ;
            String cPlantilla = string.Empty;
            String cPrinter = string.Empty;

            //Si la impresión es multiple no tengo que coger los valores configurados por defecto.
            if (_TipoImpresion == ImpresionNormalMultiple.Multiple) {
                cIdioma = ((ewbase.DocPrint)toDocPrint)._Idioma;
                cPlantilla = ((ewbase.DocPrint)toDocPrint)._Template;
                cPrinter = ((ewbase.DocPrint)toDocPrint)._Printer;
            }

            if (toDocPrint != null) {
                // On failure with an empty `_ErrorMessage`, nothing is reset or shown and
                // `DialogResult` is left as it was.
                if (toDocPrint._ValidatePrinting()) {
                    //Si la impresión es multiple no tengo que coger los valores configurados por defecto.
                    if (_TipoImpresion == ImpresionNormalMultiple.Multiple) {
                        ((ewbase.DocPrint)toDocPrint)._Idioma = cIdioma;
                        ((ewbase.DocPrint)toDocPrint)._Template = cPlantilla;
                        ((ewbase.DocPrint)toDocPrint)._Printer = cPrinter;
                    }

                    // In Multiple mode nothing is accepted here; the dialog just closes and the
                    // caller reads the configured state.
                    if (_TipoImpresion == ImpresionNormalMultiple.Normal) {
                        this._DoAceptar(toDocPrint);
                    }
                    this.Close();
                }
                else {
                    // Clears the export state, cancels the pending close with None and shows the
                    // message as a warning.
                    if (!string.IsNullOrEmpty(toDocPrint._ErrorMessage)) {
                        this._Reset();
                        this.DialogResult = DialogResult.None;
                        this._MessageBox(toDocPrint._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the export flag and both destinations so that a later attempt does not reuse a
        /// failed export's target.
        /// </summary>
        protected virtual void _Reset() {
            this._Exportar = false;
            _DestinoEmail = "";
            _DestinoFichero = "";
        }

        /// <summary>
        /// Calls the hook, forces the destination for this button and resets the format to PDF, so
        /// each export starts from PDF even if an earlier one chose another format. If the export
        /// form is accepted, it configures, validates and, in Normal mode, accepts the document.
        /// </summary>
        protected virtual Boolean _ExecuteActionExportar(ewTiposDestinoExportacion toTipo) {
            this._Configurar_Exportacion();
            this._TipoDestinoExportacion = toTipo;
            this._TipoExportacion = ewTiposExportacion.PDF;
            if (this._ShowFormExportar() == DialogResult.OK) {
                IDocPrint toDocPrint = this._DoConfigurar();
                if (toDocPrint != null) {
                    if (toDocPrint._ValidatePrinting()) {
                        if (_TipoImpresion == ImpresionNormalMultiple.Normal) {
                            this._DoAceptar(toDocPrint);
                        }
                        // Runs only after validation succeeded, so a failed export never sets
                        // `DialogResult` to OK here.
                        MarcarComoImpreso();
                        return true;
                    }
                    if (!string.IsNullOrEmpty(toDocPrint._ErrorMessage)) {
                        this._Reset();
                        this.DialogResult = DialogResult.None;
                        this._MessageBox(toDocPrint._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
            // Reached when the export form is not accepted, `_DoConfigurar` returns null, or
            // validation fails.
            return false;
        }
        /// <summary>
        /// Sets OK only when marking is enabled; otherwise `DialogResult` is left untouched, so the
        /// caller can tell that the document should not be marked as printed.
        /// </summary>
        protected virtual void MarcarComoImpreso()
        {
            if (_MarcarDocumentoComoImpreso)
            {
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are disposed only on explicit disposal, not from a finalizer,
            // before the base form releases its own resources.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintDialog));
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.btSalir1 = new brinoria.botones.btSalir();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.btEmail = new brinoria.objetos.ewbutton();
            this.btExportar = new brinoria.objetos.ewbutton();
            this.btVistaPreliminar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(238, 8);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 0;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(364, 8);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 1;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // btSalir1
            // 
            this.btSalir1._Tooltip = "";
            this.btSalir1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btSalir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(490, 8);
            this.btSalir1.Name = "btSalir1";
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            this.btSalir1.TabIndex = 2;
            this.btSalir1.Text = "     &Salir";
            this.btSalir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir1.UseVisualStyleBackColor = true;
            this.btSalir1.Visible = false;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.Controls.Add(this.btSalir1);
            this._oFlowBotones.Controls.Add(this.btDocCancelar1);
            this._oFlowBotones.Controls.Add(this.btDocAceptar1);
            this._oFlowBotones.Controls.Add(this.btEmail);
            this._oFlowBotones.Controls.Add(this.btExportar);
            this._oFlowBotones.Controls.Add(this.btVistaPreliminar);
            this._oFlowBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._oFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new System.Drawing.Point(0, 215);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Padding = new System.Windows.Forms.Padding(5);
            this._oFlowBotones.Size = new System.Drawing.Size(623, 58);
            this._oFlowBotones.TabIndex = 3;
            // 
            // btEmail
            // 
            this.btEmail._Tooltip = "Enviar documento por Email";
            this.btEmail.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEmail.Location = new System.Drawing.Point(162, 8);
            this.btEmail.Name = "btEmail";
            this.btEmail.Size = new System.Drawing.Size(70, 44);
            this.btEmail.TabIndex = 3;
            this.btEmail.Text = "Email";
            this.btEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btEmail.UseVisualStyleBackColor = true;
            this.btEmail.Click += new System.EventHandler(this.btEmail_Click);
            // 
            // btExportar
            // 
            this.btExportar._Tooltip = "Exportar documento a otros formatos";
            this.btExportar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btExportar.Location = new System.Drawing.Point(86, 8);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(70, 44);
            this.btExportar.TabIndex = 4;
            this.btExportar.Text = "Exportar";
            this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExportar.UseVisualStyleBackColor = true;
            this.btExportar.Click += new System.EventHandler(this.btExportar_Click);
            // 
            // btVistaPreliminar
            // 
            this.btVistaPreliminar._Tooltip = "Vista preliminar";
            this.btVistaPreliminar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btVistaPreliminar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVistaPreliminar.Location = new System.Drawing.Point(10, 8);
            this.btVistaPreliminar.Name = "btVistaPreliminar";
            this.btVistaPreliminar.Size = new System.Drawing.Size(70, 44);
            this.btVistaPreliminar.TabIndex = 5;
            this.btVistaPreliminar.Text = "Previa";
            this.btVistaPreliminar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVistaPreliminar.UseVisualStyleBackColor = true;
            this.btVistaPreliminar.Click += new System.EventHandler(this.btVistaPreliminar_Click);
            // 
            // FormPrintDialog
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = this.btDocAceptar1;
            this.CancelButton = this.btDocCancelar1;
            this.ClientSize = new System.Drawing.Size(623, 273);
            this.Controls.Add(this._oFlowBotones);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintDialog";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormPrintDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
