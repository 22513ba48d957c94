/*
 * Builds a print dialog for a purchase document that is held as a dynamic object, so its members
 * are resolved at runtime. Construction stores the document and picks the screen key, export type
 * and report type from its document type. Load then fills the controls from the document's
 * `_DocPrint`, working out the language and the printer. On accept, the base dialog's hooks take
 * over: `_DoConfigurar` copies the choices back into the `DocPrintCompra` and records the printer,
 * and `_DoAceptar` prints and can open an exported file. Nearly every method reads or writes
 * `_oDocCompra._DocPrint`. `_cRuta_Fichero` is filled only by the export-finished event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
// Pulse en http://go.microsoft.com/fwlink/?LinkId=242134 para obtener más información sobre la plantilla del elemento Formulario de Windows Forms.

namespace brinoria.docscompra
{


    public class frmImprimirDocCompra : brinoria.formul.Forms.FormPrintDialog
    {
        #region Constructores

        /// <summary>
        /// Leaves `_oDocCompra` null, so `_AfterConstructor` takes its no-document branch and Load
        /// returns at once.
        /// </summary>
        public frmImprimirDocCompra()
        {
            InitializeComponent();
            _AfterConstructor();
        }

        /// <summary>
        /// `InitializeComponent` must run first, because `_AfterConstructor` writes to `nudCopias`
        /// and `printTemplateSelector`. `_oDocCompra` must be assigned before that call, because
        /// `_AfterConstructor` switches on its document type.
        /// </summary>
        public frmImprimirDocCompra(object toDocCompra)
        {
            InitializeComponent();
            _oDocCompra = toDocCompra;
            _AfterConstructor();

        }
        #endregion

        #region Miembros

        /// <summary>
        /// Dynamic, so calls such as `_DocPrint`, `_Cabecera` or `_Clonar` bind at runtime and fail
        /// only when reached. It is null when the parameterless constructor was used.
        /// </summary>
        private dynamic _oDocCompra;

        // Variable que debe ser accesible a todos los métodos de la clase.
        private string _cRuta_Fichero = "";

        /// <summary>
        /// Evaluated once per instance, when fields are initialised and before the constructor body
        /// runs. `Convert.ToBoolean` of a null object yields false. The flag decides whether the
        /// template selector is shown and whether settings are loaded and saved per template.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"));

        #endregion

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewcheckbox chkDesglosar;
        private brinoria.objetos.ewcheckbox chkValorado;
        private brinoria.objetos.ewcombobox cmbTipoImpresion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo _oPanelTipo;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelSelectorPlantilla;
        /// <summary>
        /// In `_lSage50` mode, supplies the template code, language and report file name used by
        /// `_LoadLastUserAction`, `_SaveLastUserAction` and `_DoConfigurar`.
        /// </summary>
        private brinoria.ewbase.UserControls.PrintTemplateSelector printTemplateSelector;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel lblCopias;
        private brinoria.objetos.ewcombobox cmbOrdenar;
        private brinoria.objetos.ewnumericupdown nudCopias;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtImpresora txtImpresora1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox chAgruparArticulo;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewPanelValorado;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewPanelImpresionMasiva;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpcionesMultiple;
        /// <summary>
        /// Holds the action, format, path and mark-printed choices that `_DoConfigurar` applies
        /// only in Multiple mode.
        /// </summary>
        private brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones ewImpresionMasivaMail;
        private brinoria.objetos.ewtablelayoutpanel ewTableOpcionesMultiple;

        #endregion

        #region Métodos heredados

        #region Clone
        /// <summary>
        /// In Multiple mode the clone gets its own copy of the document: a new instance of the same
        /// runtime type, filled by `_Clonar`. In every other mode both forms share the same
        /// document object.
        /// </summary>
        protected override brinoria.formul.FormBase Clone()
        {
            dynamic _lDocCompra;

            if (_TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
                _lDocCompra = Activator.CreateInstance(_oDocCompra.GetType());
                _oDocCompra._Clonar(_oDocCompra, ref _lDocCompra);
            }
            else
            {
                _lDocCompra = _oDocCompra;
            }

            // Picks the constructor that matches the presence of a document, so the new form runs
            // the same setup path as this one.
            if (_oDocCompra != null)
            {
                return new frmImprimirDocCompra(_lDocCompra);
            }
            else
            {
                return new frmImprimirDocCompra();
            }
        }
        #endregion

        #endregion

        #region Metodos

        /// <summary>
        /// Runs after the controls exist. It sets the per-document-type keys that the base dialog
        /// and the template selector use.
        /// </summary>
        private void _AfterConstructor()
        {
            // With this flag set here, Load takes the `_EstableceImpresora` branch, unless
            // something else clears the flag before Load.
            _ConfigUserOptionsAllowed = true;

            if (_oDocCompra != null)
            {
                switch ((eTipoDocumento)_oDocCompra._TipoDocumento)
                {
                    // Only delivery notes take a copy count from the global variable, and only
                    // when running as the executable.
                    case eTipoDocumento.AlbaranCompra:

                        //Controlar si no hay ninguna empresa logada.
                        if (brinoria.global.EW_GLOBAL._EsEjecutable)
                        {
                            nudCopias.Value = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_c_albacom"));
                        }

                        _Pantalla = "IMP_ALBC";

                        _TipoDocmentoExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Albacom;

                        printTemplateSelector._TiposReport = (int)TiposReport.Albacom;
                        break;

                    case eTipoDocumento.PedidoCompra:
                        
                        _Pantalla = "IMP_PEDC";

                        _TipoDocmentoExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Pedicom;

                        printTemplateSelector._TiposReport = (int)TiposReport.Pedicom;
                        break;

                    case eTipoDocumento.PropuestaCompra:
                       
                        _Pantalla = "IMP_PROPC";

                        _TipoDocmentoExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Propecom;

                        printTemplateSelector._TiposReport = (int)TiposReport.Precom;
                        break;

                    case eTipoDocumento.DepositoCompra:
                        
                        _Pantalla = "IMP_DEPC";

                        _TipoDocmentoExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Depocom;

                        printTemplateSelector._TiposReport = (int)TiposReport.Depocom;
                        break;
                    // Covers `FacturaCompra` and any other type. Here `_TipoDocmentoExportacion`
                    // is left unset; `_Configurar_Exportacion` sets it later.
                    default:
                        
                        _Pantalla = "IMP_FACTC";

                        printTemplateSelector._TiposReport = (int)TiposReport.Factucom;
                        break;
                }

                IDocPrint toDocPrint = _oDocCompra._DocPrint;
                // The normal/multiple mode comes from the document's print settings. `Clone`,
                // `_ConfiguraTipoImpresion`, the accept validation and `_DoConfigurar` all branch
                // on it.
                _TipoImpresion = toDocPrint._ImpresionNormalMultiple;
            }
            else
            {
                // Without a document, only the screen key is set, and `_TipoImpresion` keeps its
                // inherited value.
                _Pantalla = "IMP_PEDC";
            }

            # region Config lastUserActions - CONFIG OPTIONS ALLOW

            // Repeats the visual type already set in `InitializeComponent`, after the base setup
            // has run.
            txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;

            nudCopias._EsOpcionalConfigUser = true;
            nudCopias._DescripcionOpcional = "El número de copias es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";
            printTemplateSelector._EsOpcionalConfigUser = true;
            printTemplateSelector._DescripcionOpcional = "La selección de plantilla es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";
            txtImpresora1._EsOpcionalConfigUser = true;
            txtImpresora1._DescripcionOpcional = "La selección de impresora es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";


            #endregion
        }

        /// <summary>
        /// Skips everything when no document was given. In that case the accept validator and the
        /// print-type handler are never attached.
        /// </summary>
        private void FrmImprimirDocumentoCompra_Load(object sender, EventArgs e)
        {
            if (_oDocCompra == null)
            {
                return;
            }

            if (!this.DesignMode)
            {
                // Inicializar el check del desglose del IVA
                var _lcDesgIva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
                if (!String.IsNullOrWhiteSpace(_lcDesgIva))
                {
                    chkDesglosar.Text = "Desglosar " + _lcDesgIva.Trim();
                }
            }

            // Language precedence: first the company default variable; if that is blank, the
            // supplier's language. The supplier's language comes from the header's loaded supplier
            // object, or from a new `Proveedor` built from the supplier code.
            var lcIdiomaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_idiomapred")).ToString().Trim();
            // Buscamos el idioma del proveedor

            if (String.IsNullOrWhiteSpace(lcIdiomaEmpresa))
            {
                if (!String.IsNullOrWhiteSpace(_oDocCompra._Cabecera._Proveedor))
                {
                    Proveedor _oProveedor = (_oDocCompra._Cabecera._oProveedor != null) ? _oDocCompra._Cabecera._oProveedor : new Proveedor(_oDocCompra._Cabecera._Proveedor);

                    lcIdiomaEmpresa = _oProveedor._Idioma;
                }
            }

            // The chosen language goes both into the print settings and, further down, into the
            // template selector, so both start with the same value.
            _oDocCompra._DocPrint._Idioma = lcIdiomaEmpresa;

            // Si no se permiten los precios, se establecen los checks
            if (_oDocCompra._DocPrint._NoVisualizarPreciosEnCompras)
            {
                // When prices are hidden, both checks are forced off and locked, whatever the
                // stored settings say.
                chkDesglosar.Enabled = false;
                chkValorado.Enabled = false;

                chkDesglosar.Checked = false;
                chkValorado.Checked = false;
            }
            else
            {
                chkDesglosar.Enabled = true;
                chkValorado.Enabled = true;
                // The order matters because the CheckedChanged handlers are already wired.
                // Example: `_IVA_Desglosado` true and `_Valorado` false. Checking `chkDesglosar`
                // forces `chkValorado` on. The next line then turns it off, and that handler
                // clears `chkDesglosar`, so both end unchecked.
                chkDesglosar.Checked = _oDocCompra._DocPrint._IVA_Desglosado;
                chkValorado.Checked = _oDocCompra._DocPrint._Valorado;

            }

            if ((eTipoDocumento)_oDocCompra._TipoDocumento == eTipoDocumento.FacturaCompra)
            {
                // Invoices hide the valued panel, but the checks keep the values set above and are
                // still copied in `_DoConfigurar`.
                ewPanelValorado.Visible = false;
            }

            // Must run before the print-type handler is attached at the end of Load, so filling
            // the combo's data does not fire it.
            _Cargar_Combo_Opciones_Impresion();

            _CargarComboOrden();

            // The template selector panel is shown only in `_lSage50` mode.
            ewPanelSelectorPlantilla.Visible = _lSage50;

            printTemplateSelector._CodigoIdioma = lcIdiomaEmpresa;

            _ConfiguraTipoImpresion();
          
            // Sacamos la impresora por defecto
            if (!_ConfigUserOptionsAllowed)
            {
                _LoadLastUserAction(tbCargaInicial: true);
            }
            else
            {
                _EstableceImpresora();
            }

            cmbTipoImpresion.Select();

            // The handler is attached in Load rather than in the constructor, so it lives only on
            // forms that loaded a document.
            _Click_Before_Aceptar += new brinoria.formul.Forms.FormPrintDialog.btDocAceptar1_Click_Before_Handler(FrmImprimirDocCompra_Click_Before_Aceptar);
            
            cmbTipoImpresion.SelectedIndexChanged += CmbTipoImpresion_SelectedIndexChanged;
        }

        /// <summary>
        /// Validation only happens in Multiple mode; in other modes `tlOk` is left as received.
        /// `&amp;` does not short-circuit, so the mail options are validated even when the
        /// additional options already failed.
        /// </summary>
        private void FrmImprimirDocCompra_Click_Before_Aceptar(ref bool tlOk)
        {
            if (this._TipoImpresion == brinoria.enumerations.ImpresionNormalMultiple.Multiple)
            {
                IDocPrint _DocPrint = _oDocCompra._DocPrint;
                if ((_DocPrint._UserControlAdicional is brinoria.formul.UserControls.OpcionesAdicionalesImpresion))
                {
                    var _UserControlAdicional = _DocPrint._UserControlAdicional;
                    tlOk = ((brinoria.formul.UserControls.OpcionesAdicionalesImpresion)_UserControlAdicional)._Valida();
                }
                tlOk = tlOk & this.ewImpresionMasivaMail._Valida();                
            }
        }

        /// <summary>
        /// `ValueMember` is null, so `SelectedItem` is the `CampoOrdenacion` object itself.
        /// `CmbOrdenar_SelectedIndexChanged` compares against that object.
        /// </summary>
        private void _CargarComboOrden()
        {
            cmbOrdenar.DataSource = _oDocCompra._DocPrint._CamposOrdenacion;
            cmbOrdenar.DisplayMember = "_Nombre";
            cmbOrdenar.ValueMember = null;
        }

        /// <summary>
        /// Reloads the user's stored report settings. It does nothing unless the saved option
        /// values are loaded and are not being edited. `tbIncluirCodigoTemplate` is true only when
        /// the template code itself changed.
        /// </summary>
        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false)
        {
            short lnCopias = 0;
            int ltlnPlantilla = 0;
            string lcPath;
            string lcRuta = string.Empty;
            string lcImpresora = string.Empty;
            string lcIdioma = string.Empty;

            if (IsConfigUserOptionsLoadedValues() && !_ConfigUserOptionsEditing)
            {
                // Language and template are pushed into the print settings before the report file
                // name is read below.
                _oDocCompra._DocPrint._Idioma = printTemplateSelector._CodigoIdioma;

                _oDocCompra._DocPrint._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;

                lcPath = _lSage50 ? printTemplateSelector._GetReportFileName() : _oDocCompra._DocPrint._GetReportFileName();

                // Stored settings are looked up only for a non-blank report path when at least one
                // printer is listed. Otherwise `lcRuta` and `lcImpresora` stay empty, so the
                // export path is cleared and `_EstableceImpresora` falls back to its defaults.
                if (!string.IsNullOrWhiteSpace(lcPath) && txtImpresora1._DataTable.Rows.Count > 0)
                {
                    if (_lSage50)
                    {
                        lcIdioma = printTemplateSelector._CodigoIdioma;

                        if (tbIncluirCodigoTemplate)
                            ltlnPlantilla = string.IsNullOrEmpty(printTemplateSelector._Codigo) ? 0 : Convert.ToInt32(printTemplateSelector._Codigo);

                        Usuario._This.SageReportLoadByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), ref lnCopias, ref lcRuta, ref lcImpresora, ref lcIdioma, ref ltlnPlantilla, tbCargaInicial);

                        // Only a returned template above 0 overrides the selector's language and
                        // template.
                        if (ltlnPlantilla > 0)
                        {
                            printTemplateSelector._SetDefaultValues(lcIdioma, ltlnPlantilla);
                        }

                    }
                    else
                    {
                        Usuario._This.SageReportLoad(lcPath, ref lnCopias, ref lcRuta, ref lcImpresora);
                    }
                }

                _RutaExportacion = lcRuta;
                ewImpresionMasivaMail._RutaExportacion = _RutaExportacion;

                _EstableceImpresora(lcImpresora);
            }
            
        }

        /// <summary>
        /// Printer precedence: an explicit argument, then the document's saved printer, then the
        /// system default, then the key column of the first listed printer. Example: with no
        /// argument, no saved printer and a default of "X", the result is "X". If none of these
        /// apply, `_Codigo` is left unchanged.
        /// </summary>
        private void _EstableceImpresora(string tcPrinter = "")
        {
            if (!string.IsNullOrEmpty(tcPrinter))
            {
                txtImpresora1._Codigo = tcPrinter;
            }
            else if (!string.IsNullOrEmpty(_oDocCompra._DocPrint._Printer))
            {
                txtImpresora1._Codigo = _oDocCompra._DocPrint._Printer;
            }
            else if (!string.IsNullOrEmpty(_oDocCompra._DocPrint._DefaultSystemPrinter))
            {
                txtImpresora1._Codigo = _oDocCompra._DocPrint._DefaultSystemPrinter;
            }
            else if (txtImpresora1._DataTable.Rows.Count > 0)
            {
                txtImpresora1._Codigo = Convert.ToString(txtImpresora1._DataTable.Rows[0][txtImpresora1._Clave]);
            }

          
        }

        /// <summary>
        /// Settings are stored only when no email recipient is set and the report path and the
        /// selected printer are non-blank.
        /// </summary>
        private void _SaveLastUserAction()
        {
            var _lUser = new Usuario();
            short lnNumeroCopias = 0;
            string lcRuta = string.Empty;
            string lcImpresora = string.Empty;

            if (string.IsNullOrEmpty(_oDocCompra._DocPrint._Destinatario_Email.Trim()))
            {
                string lcPath = _oDocCompra._DocPrint._GetReportFileName();

                if (!string.IsNullOrWhiteSpace(lcPath))
                {
                    // `_cRuta_Fichero` is set only by the export-finished handler, so the stored
                    // folder stays empty until an export from this form has reported its file.
                    if (!string.IsNullOrEmpty(_cRuta_Fichero) && !string.IsNullOrWhiteSpace(_cRuta_Fichero))
                    {
                        System.IO.FileInfo lFileInfo = new System.IO.FileInfo(_cRuta_Fichero);
                        lcRuta = lFileInfo.DirectoryName;
                    }

                    lcImpresora = txtImpresora1._Codigo;

                    if (!string.IsNullOrWhiteSpace(lcImpresora))
                    {
                        if (_lSage50)
                        {
                            // In `_lSage50` mode nothing is saved without a selected template
                            // code.
                            if (!string.IsNullOrEmpty(printTemplateSelector._Codigo))
                            {
                                _lUser.SageReportSaveByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), lcPath, lnNumeroCopias, lcRuta, lcImpresora, printTemplateSelector._CodigoIdioma, Convert.ToInt32(printTemplateSelector._Codigo));
                            }
                        }
                        else
                        {
                            _lUser.SageReportSave(lcPath, lnNumeroCopias, lcRuta, lcImpresora);

                        }

                    }
                }

            }
        }
      
        /// <summary>
        /// The `id` column holds each option's `_Id`. `_DoConfigurar` and
        /// `CmbTipoImpresion_SelectedIndexChanged` compare the selected value against these ids.
        /// </summary>
        private void _Cargar_Combo_Opciones_Impresion()
        {
            System.Data.DataTable _lDtImpresion = new System.Data.DataTable();
            _lDtImpresion.Columns.Add("id", typeof(int));
            _lDtImpresion.Columns.Add("tipo", typeof(string));

            foreach (var _lImpresion in _oDocCompra._DocPrint._Opciones_Impresion)
            {
                _lDtImpresion.Rows.Add(new object[] { _lImpresion._Id, _lImpresion._Nombre });
            }

            cmbTipoImpresion.DataSource = _lDtImpresion;
            cmbTipoImpresion.ValueMember = "id";
            cmbTipoImpresion.DisplayMember = "tipo";
        }

        protected override void _DoAceptar(IDocPrint toDocPrint)
        {
            DocPrintCompra _oDocPrint = (DocPrintCompra)toDocPrint;

            // Unsubscribing first and subscribing only when exporting keeps the handler attached
            // at most once across repeated accepts.
            _oDocPrint._Evento_Exportacion_Finalizada -= EventoDocPrint_Exportacion_Finalizada;
            
            if (_Exportar)
            {
                _oDocPrint._Evento_Exportacion_Finalizada += EventoDocPrint_Exportacion_Finalizada;
            }

            // `&&` short-circuits, so `_Print` is never called when printing is switched off.
            if (_oDocPrint._Imprimir && _oDocPrint._Print())
            {
                // Tratamos de ver el documento
                if (_Exportar && _TipoDestinoExportacion == brinoria.objetos.ewTiposDestinoExportacion.Archivo && !string.IsNullOrWhiteSpace(_cRuta_Fichero))
                {
                    // The open-file offer appears only after a successful print that exported to a
                    // file whose path was reported by the export event.
                    if (brinoria.functions.FUNCTIONS._Existe_Fichero(_cRuta_Fichero, 30))
                    {
                        if (DialogResult.Yes == _MessageBox("¿ Desea ver el documento " + _cRuta_Fichero + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                        {
                            // Opens the file through the shell, that is, with the application
                            // associated with its type.
                            System.Diagnostics.Process.Start(_cRuta_Fichero);
                        }
                    }
                    else
                    {
                        _MessageBox("No se ha encontrado el documento " + _cRuta_Fichero + ".", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }

        protected override IDocPrint _GetDocPrint()
        {

            // `as` returns null when the document's print settings are not a `DocPrintCompra`.
            return _oDocCompra._DocPrint as DocPrintCompra;
        }

        /// <summary>
        /// Copies the dialog's state into the document's `DocPrintCompra` and returns it, or
        /// returns null when the cast fails.
        /// </summary>
        protected override IDocPrint _DoConfigurar()
        {
            DocPrintCompra _DocPrint = _oDocCompra._DocPrint as DocPrintCompra;

            if (_DocPrint != null)
            {
                _DocPrint._Agrupar_Articulo = chAgruparArticulo.Checked;
                _DocPrint._Idioma = printTemplateSelector._CodigoIdioma;
                _DocPrint._IVA_Desglosado = chkDesglosar.Checked;
                _DocPrint._Valorado = chkValorado.Checked;
                _DocPrint._Exportar = _Exportar;
                _DocPrint._Numero_Copias = Convert.ToInt32(nudCopias.Value);
                _DocPrint._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                _DocPrint._Printer = txtImpresora1._Codigo;
                _DocPrint._Destinatario_Email = string.IsNullOrWhiteSpace(_DestinoEmail) ? "" : _DestinoEmail;
                _DocPrint._Ruta_Fichero = string.IsNullOrWhiteSpace(_DestinoFichero) ? "" : _DestinoFichero;
                _DocPrint._PlantillaComunicado = _PlantillaComunicado;
                // The format is reset first, so it stays `Ninguno` unless one of the branches
                // below sets it.
                _DocPrint._Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Ninguno;
                // In Multiple mode the mass options replace the single-document export flag and
                // path. For example, `_Accion` 1 sets email on and export off, and `_Accion` 2
                // sets the reverse.
                if (this._TipoImpresion == brinoria.enumerations.ImpresionNormalMultiple.Multiple)
                {
                    _DocPrint._Exportar = this.ewImpresionMasivaMail._Accion == 2;
                    _DocPrint._Email = this.ewImpresionMasivaMail._Accion == 1;
                    _DocPrint._EmailAut = this.ewImpresionMasivaMail._Automatico;
                    _DocPrint._Formato_exportacion = _DocPrint._Obtener_formato_exportacion(this.ewImpresionMasivaMail._TipoExportacion);
                    _DocPrint._Ruta_Fichero = this.ewImpresionMasivaMail._RutaExportacion;
                    _DocPrint._MarcarImpreso = this.ewImpresionMasivaMail._MarcarImpreso;
                }
                else if (_Exportar)
                {
                    _DocPrint._EmailAut = _EnvioAutomatico;
                    _DocPrint._Formato_exportacion = _DocPrint._Obtener_formato_exportacion(_TipoExportacion);
                }

                switch ((eTipoDocumento)_oDocCompra._TipoDocumento)
                {
                    case eTipoDocumento.AlbaranCompra:
                        // For delivery notes: 0 prints the document only, 1 prints series only,
                        // and 2 does both.
                        _DocPrint._Imprimir = ((int)cmbTipoImpresion.SelectedValue == 0 || (int)cmbTipoImpresion.SelectedValue == 2);
                        _DocPrint._Imprimir_Series = ((int)cmbTipoImpresion.SelectedValue == 1 || (int)cmbTipoImpresion.SelectedValue == 2);
                        break;
                    case eTipoDocumento.PedidoCompra:
                        // For orders, values 0 and 1 both print, and 1 also sets `_SoloPenReci`.
                        _DocPrint._Imprimir = ((int)cmbTipoImpresion.SelectedValue == 0 || (int)cmbTipoImpresion.SelectedValue == 1);
                        _DocPrint._SoloPenReci = ((int)cmbTipoImpresion.SelectedValue == 1);
                        break;
                    // Proposals, deposits and invoices print only when the value is 0.
                    case eTipoDocumento.PropuestaCompra:
                        _DocPrint._Imprimir = ((int)cmbTipoImpresion.SelectedValue == 0);
                        break;
                    case eTipoDocumento.DepositoCompra:
                        _DocPrint._Imprimir = ((int)cmbTipoImpresion.SelectedValue == 0);
                        break;
                    case eTipoDocumento.FacturaCompra:
                        _DocPrint._Imprimir = ((int)cmbTipoImpresion.SelectedValue == 0);
                        break;
                }

                _DocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();


                // Runs last, after the printer and recipient fields have been filled above,
                // because `_SaveLastUserAction` reads them.
                _SaveLastUserAction();

            }

            return _DocPrint;

        }

        private void EventoDocPrint_Exportacion_Finalizada(object sender, brinoria.ewbase.DocPrint.ExportEventArgs e)
        {
            // Keeps the exported path for the open-file offer in `_DoAceptar` and for the folder
            // saved in `_SaveLastUserAction`.
            if (sender != null)
            {
                _cRuta_Fichero = e._Path;
            }
        }

        #endregion

        /// <summary>
        /// Together with `chkDesglosar_CheckedChanged`, this keeps the rule that a VAT breakdown
        /// implies a valued document.
        /// </summary>
        private void chkValorado_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkValorado.Checked) // Si desmarco el valorado, no debo poder desglosar el iva
            {
                chkDesglosar.Checked = false;
            }
        }

        private void chkDesglosar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDesglosar.Checked && !chkValorado.Checked)
            {
                chkValorado.Checked = true;
            }
        }

        protected override void _Configurar_Exportacion()
        {
            // Runs the base setup first, then overrides the supplier code, letter, number and
            // export type from the document.
            base._Configurar_Exportacion();

            // If para comprobar el tipo de fichero a exportar
            string cIdentificador = _oDocCompra._Numero;
            // Serves as the fallback when the document type matches no case below.
            brinoria.objetos.ewTipoDocumentoExportacion _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Albacom;

            switch ((eTipoDocumento)_oDocCompra._TipoDocumento)
            {
                case eTipoDocumento.AlbaranCompra:
                    _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Albacom;
                    break;
                case eTipoDocumento.PedidoCompra:
                    _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Pedicom;
                    break;
                case eTipoDocumento.PropuestaCompra:
                    _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Propecom;
                    break;
                case eTipoDocumento.DepositoCompra:
                    _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Depocom;
                    break;
                case eTipoDocumento.FacturaCompra:
                    _oTipoDocExportacion = brinoria.objetos.ewTipoDocumentoExportacion.Factucom;
                    // Invoices are identified by the header's invoice number; all other types use
                    // the document's `_Numero`.
                    cIdentificador = _oDocCompra._Cabecera._Factura;
                    break;
            }

            this._CodigoCliPro = _oDocCompra._Cabecera._Proveedor;
            this._LetraDocumento = "";
            this._NumeroDocumento = cIdentificador;
            this._TipoDocmentoExportacion = _oTipoDocExportacion;
        }

       /// <summary>
       /// Widens only the open list to 300 px; the combo itself stays 217 px wide.
       /// </summary>
       private void CmbTipoImpresion_DropDown(object sender, EventArgs e)
        {
            ((ComboBox)sender).DropDownWidth = 300;
        }

        private void TxtIdioma__Codigo_Cambiado()
        {
            // Reloads stored settings without the initial-load flag and without the template code.
            _LoadLastUserAction(tbCargaInicial: false);
        }

        private void CmbOrdenar_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (brinoria.interficies.CampoOrdenacion _lCampo in _oDocCompra._DocPrint._CamposOrdenacion)
            {
                // Uses reference equality, so exactly the bound object that is selected gets
                // `_Seleccionado` true, and every other field is cleared.
                _lCampo._Seleccionado = (_lCampo == (brinoria.interficies.CampoOrdenacion)cmbOrdenar.SelectedItem);
            }
        }

        /// <summary>
        /// A language change reloads stored settings but leaves the template code out of the
        /// lookup.
        /// </summary>
        private void PrintTemplateSelector__CodigoIdiomaCambiado()
        {
            _LoadLastUserAction(tbCargaInicial: false);
        }

        private void PrintTemplateSelector__CodigoCambiado()
        {
            // A template change includes its code, so settings stored for that template are
            // fetched.
            _LoadLastUserAction(tbCargaInicial: false,tbIncluirCodigoTemplate: true);
        }

        /// <summary>
        /// Must run after `_TipoImpresion` is known. It adds the additional options control to the
        /// panel, and it changes the form height only in normal mode.
        /// </summary>
        private void _ConfiguraTipoImpresion()
        {
            brinoria.interficies.IDocPrint _DocPrint = _oDocCompra._DocPrint;

            if(_TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
                var _UserControlAdicional = _DocPrint._UserControlAdicional;
                this.ewImpresionMasivaMail.Visible = true;
                this.ewTableOpcionesMultiple.Visible = false;

                // The options table is shown only when the print settings supply an additional
                // control to host.
                if (_UserControlAdicional != null)
                {
                    ewPanelImpresionMasiva.Controls.Add(_UserControlAdicional);
                    this.ewTableOpcionesMultiple.Visible = true;
                }

                printTemplateSelector._ValorVacio = true;
                printTemplateSelector._ToolTip = $"Si no se selecciona idioma ni plantilla, se utilizará la plantilla correspondiente al idioma del proveedor " +
                    $"{Environment.NewLine}y si no tiene definido un idioma se utilizará la plantilla predeterminada en la empresa";
            }
            else
            {
                // Shrinks the form by the hidden mail control's height, for example 59 px at its
                // design size, so no empty space is left.
                this.Height -= this.ewImpresionMasivaMail.Height;
                this.ewImpresionMasivaMail.Visible = false;
                this.ewTableOpcionesMultiple.Visible = false;
            }

        }

        /// <summary>
        /// Only purchase orders react to this. With prices allowed, value 1 clears and locks the
        /// valued checks. Any other value unlocks them but does not restore their previous state.
        /// </summary>
        private void CmbTipoImpresion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_oDocCompra == null || (eTipoDocumento)_oDocCompra._TipoDocumento != eTipoDocumento.PedidoCompra)
            {
                return;
            }

            if (!_oDocCompra._DocPrint._NoVisualizarPreciosEnCompras)
            {
                if (cmbTipoImpresion.SelectedValue != null && (int)cmbTipoImpresion.SelectedValue == 1)
                {
                    // Clearing `chkValorado` first already clears `chkDesglosar` through its
                    // handler, and the next line clears it again.
                    chkValorado.Checked = false;
                    chkDesglosar.Checked = false;
                    chkValorado.Enabled = false;
                    chkDesglosar.Enabled = false;
                }
                else
                {
                    chkValorado.Enabled = true;
                    chkDesglosar.Enabled = true;
                }
            }


        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Disposes the designer container, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the checkbox, sort-combo, template-selector and
        /// Load handlers. The print-type combo gets only its DropDown handler here; its
        /// SelectedIndexChanged handler is attached in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirDocCompra));
            this.cmbTipoImpresion = new brinoria.objetos.ewcombobox();
            this.chkDesglosar = new brinoria.objetos.ewcheckbox();
            this.chkValorado = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelSelectorPlantilla = new brinoria.objetos.ewpanel();
            this.printTemplateSelector = new brinoria.ewbase.UserControls.PrintTemplateSelector();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.lblCopias = new brinoria.objetos.ewlabel();
            this.cmbOrdenar = new brinoria.objetos.ewcombobox();
            this.nudCopias = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtImpresora1 = new brinoria.txtbox.UserControls.txtImpresora();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewImpresionMasivaMail = new brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones();
            this._oPanelTipo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewPanelValorado = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.chAgruparArticulo = new brinoria.objetos.ewcheckbox();
            this.ewTableOpcionesMultiple = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloOpcionesMultiple = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelImpresionMasiva = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelSelectorPlantilla.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this._oPanelTipo._Panel.SuspendLayout();
            this._oPanelTipo.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelValorado.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewTableOpcionesMultiple.SuspendLayout();
            this.ewPanelTituloOpcionesMultiple.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbTipoImpresion
            // 
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbTipoImpresion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.FormattingEnabled = true;
            this.cmbTipoImpresion.Location = new System.Drawing.Point(3, 3);
            this.cmbTipoImpresion.Name = "cmbTipoImpresion";
            this.cmbTipoImpresion.Size = new System.Drawing.Size(217, 24);
            this.cmbTipoImpresion.TabIndex = 0;
            this.cmbTipoImpresion.DropDown += new System.EventHandler(this.CmbTipoImpresion_DropDown);
            // 
            // chkDesglosar
            // 
            this.chkDesglosar._GuardarEnSettings = false;
            this.chkDesglosar._OpcionConfiguracion = "";
            this.chkDesglosar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkDesglosar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkDesglosar.AutoSize = true;
            this.chkDesglosar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkDesglosar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDesglosar.Location = new System.Drawing.Point(27, 25);
            this.chkDesglosar.Name = "chkDesglosar";
            this.chkDesglosar.Size = new System.Drawing.Size(109, 20);
            this.chkDesglosar.TabIndex = 1;
            this.chkDesglosar.Text = "Desglosar IVA";
            this.chkDesglosar.UseVisualStyleBackColor = true;
            this.chkDesglosar.CheckedChanged += new System.EventHandler(this.chkDesglosar_CheckedChanged);
            // 
            // chkValorado
            // 
            this.chkValorado._GuardarEnSettings = false;
            this.chkValorado._OpcionConfiguracion = "";
            this.chkValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkValorado.AutoSize = true;
            this.chkValorado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkValorado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkValorado.Location = new System.Drawing.Point(9, 3);
            this.chkValorado.Name = "chkValorado";
            this.chkValorado.Size = new System.Drawing.Size(144, 20);
            this.chkValorado.TabIndex = 0;
            this.chkValorado.Text = "Documento valorado";
            this.chkValorado.UseVisualStyleBackColor = true;
            this.chkValorado.CheckedChanged += new System.EventHandler(this.chkValorado_CheckedChanged);
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(251, 480);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(252, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(251, 500);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelSelectorPlantilla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewImpresionMasivaMail);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 25);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(241, 455);
            this.ewFlowLayoutPanel1.TabIndex = 14;
            // 
            // ewPanelSelectorPlantilla
            // 
            this.ewPanelSelectorPlantilla.Controls.Add(this.printTemplateSelector);
            this.ewPanelSelectorPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelSelectorPlantilla.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSelectorPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSelectorPlantilla.Name = "ewPanelSelectorPlantilla";
            this.ewPanelSelectorPlantilla.Size = new System.Drawing.Size(238, 103);
            this.ewPanelSelectorPlantilla.TabIndex = 1;
            // 
            // printTemplateSelector
            // 
            this.printTemplateSelector._CodigoIdioma = "";
            this.printTemplateSelector._TiposReport = 0;
            this.printTemplateSelector._ToolTip = "";
            this.printTemplateSelector._ValorVacio = false;
            this.printTemplateSelector.AutoSize = true;
            this.printTemplateSelector.Location = new System.Drawing.Point(0, 0);
            this.printTemplateSelector.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printTemplateSelector.Name = "printTemplateSelector";
            this.printTemplateSelector.Size = new System.Drawing.Size(255, 105);
            this.printTemplateSelector.TabIndex = 4;
            this.printTemplateSelector._CodigoCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(this.PrintTemplateSelector__CodigoCambiado);
            this.printTemplateSelector._CodigoIdiomaCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(this.PrintTemplateSelector__CodigoIdiomaCambiado);
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.Controls.Add(this.lblCopias);
            this.ewpanel3.Controls.Add(this.cmbOrdenar);
            this.ewpanel3.Controls.Add(this.nudCopias);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Controls.Add(this.txtImpresora1);
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 103);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(236, 141);
            this.ewpanel3.TabIndex = 2;
            // 
            // lblCopias
            // 
            this.lblCopias.AutoSize = true;
            this.lblCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCopias.Location = new System.Drawing.Point(8, 8);
            this.lblCopias.Name = "lblCopias";
            this.lblCopias.Size = new System.Drawing.Size(68, 16);
            this.lblCopias.TabIndex = 4;
            this.lblCopias.Text = "Nº copias:";
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOrdenar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdenar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbOrdenar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.Location = new System.Drawing.Point(8, 114);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(225, 24);
            this.cmbOrdenar.TabIndex = 12;
            this.cmbOrdenar.SelectedIndexChanged += new System.EventHandler(this.CmbOrdenar_SelectedIndexChanged);
            // 
            // nudCopias
            // 
            this.nudCopias._ErrorValidation = false;
            this.nudCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.nudCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.nudCopias._ReadOnly = false;
            this.nudCopias._SelectOnEntry = false;
            this.nudCopias._Tooltip = "";
            this.nudCopias.BackColor = System.Drawing.SystemColors.Window;
            this.nudCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.nudCopias.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nudCopias.Location = new System.Drawing.Point(90, 6);
            this.nudCopias.Name = "nudCopias";
            this.nudCopias.Size = new System.Drawing.Size(52, 22);
            this.nudCopias.TabIndex = 5;
            this.nudCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCopias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(8, 92);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(80, 16);
            this.ewlabel2.TabIndex = 11;
            this.ewlabel2.Text = "Ordenar líneas por:";
            // 
            // txtImpresora1
            // 
            this.txtImpresora1._Alto_Despleg_Combo = 106;
            this.txtImpresora1._Ancho_Despleg_Combo = 212;
            this.txtImpresora1._AnchoCombo = 0;
            this.txtImpresora1._Autoload_Mante_FirstValue = false;
            this.txtImpresora1._CaracterAncho = ' ';
            this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
            this.txtImpresora1._Mostrar_Mante = false;
            this.txtImpresora1._Mostrar_Mensaje = true;
            this.txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1.Location = new System.Drawing.Point(8, 61);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Size = new System.Drawing.Size(225, 25);
            this.txtImpresora1.TabIndex = 8;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 37);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(69, 16);
            this.ewlabel1.TabIndex = 9;
            this.ewlabel1.Text = "Impresora:";
            // 
            // ewImpresionMasivaMail
            // 
            this.ewImpresionMasivaMail._Accion = 0;
            this.ewImpresionMasivaMail._Automatico = false;
            this.ewImpresionMasivaMail._MarcarImpreso = false;
            this.ewImpresionMasivaMail._RutaExportacion = "";
            this.ewImpresionMasivaMail._TipoExportacion = brinoria.objetos.ewTiposExportacion.PDF;
            this.ewImpresionMasivaMail._UnMailCliente = false;
            this.ewImpresionMasivaMail.AutoSize = true;
            this.ewImpresionMasivaMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImpresionMasivaMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImpresionMasivaMail.Location = new System.Drawing.Point(3, 248);
            this.ewImpresionMasivaMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewImpresionMasivaMail.Name = "ewImpresionMasivaMail";
            this.ewImpresionMasivaMail.Size = new System.Drawing.Size(343, 59);
            this.ewImpresionMasivaMail.TabIndex = 4;
            // 
            // _oPanelTipo
            // 
            this._oPanelTipo._Panel.AllowDrop = true;
            this._oPanelTipo._Panel.Controls.Add(this.ewFlowLayoutPanel2);
            this._oPanelTipo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelTipo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelTipo._Panel.Location = new System.Drawing.Point(0, 0);
            this._oPanelTipo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._oPanelTipo._Panel.Name = "_Panel";
            this._oPanelTipo._Panel.Size = new System.Drawing.Size(231, 480);
            this._oPanelTipo._Panel.TabIndex = 1;
            this._oPanelTipo._Titulo = "Tipo de impresión";
            this._oPanelTipo.AllowDrop = true;
            this._oPanelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._oPanelTipo.BackColor = System.Drawing.SystemColors.Control;
            this._oPanelTipo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oPanelTipo.Location = new System.Drawing.Point(9, 9);
            this._oPanelTipo.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelTipo.Name = "_oPanelTipo";
            this._oPanelTipo.Size = new System.Drawing.Size(231, 480);
            this._oPanelTipo.TabIndex = 5;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelValorado);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewTableOpcionesMultiple);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(3, 30);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(225, 428);
            this.ewFlowLayoutPanel2.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.cmbTipoImpresion);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(3, 3);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(223, 30);
            this.ewpanel4.TabIndex = 0;
            // 
            // ewPanelValorado
            // 
            this.ewPanelValorado.AutoSize = true;
            this.ewPanelValorado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelValorado.Controls.Add(this.chkValorado);
            this.ewPanelValorado.Controls.Add(this.chkDesglosar);
            this.ewPanelValorado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelValorado.Location = new System.Drawing.Point(0, 36);
            this.ewPanelValorado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelValorado.Name = "ewPanelValorado";
            this.ewPanelValorado.Size = new System.Drawing.Size(156, 48);
            this.ewPanelValorado.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.chAgruparArticulo);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 84);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(152, 27);
            this.ewpanel2.TabIndex = 2;
            // 
            // chAgruparArticulo
            // 
            this.chAgruparArticulo._GuardarEnSettings = false;
            this.chAgruparArticulo._OpcionConfiguracion = "";
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chAgruparArticulo.AutoSize = true;
            this.chAgruparArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chAgruparArticulo.Location = new System.Drawing.Point(9, 4);
            this.chAgruparArticulo.Name = "chAgruparArticulo";
            this.chAgruparArticulo.Size = new System.Drawing.Size(140, 20);
            this.chAgruparArticulo.TabIndex = 0;
            this.chAgruparArticulo.Text = "Agrupar por artículo";
            this.chAgruparArticulo.UseVisualStyleBackColor = true;
            // 
            // ewTableOpcionesMultiple
            // 
            this.ewTableOpcionesMultiple.AutoSize = true;
            this.ewTableOpcionesMultiple.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewTableOpcionesMultiple.ColumnCount = 1;
            this.ewTableOpcionesMultiple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelTituloOpcionesMultiple, 0, 0);
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelImpresionMasiva, 0, 1);
            this.ewTableOpcionesMultiple.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableOpcionesMultiple.Location = new System.Drawing.Point(0, 111);
            this.ewTableOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableOpcionesMultiple.Name = "ewTableOpcionesMultiple";
            this.ewTableOpcionesMultiple.RowCount = 2;
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableOpcionesMultiple.Size = new System.Drawing.Size(225, 28);
            this.ewTableOpcionesMultiple.TabIndex = 15;
            // 
            // ewPanelTituloOpcionesMultiple
            // 
            this.ewPanelTituloOpcionesMultiple._Panel.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcionesMultiple._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesMultiple._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpcionesMultiple._Panel.Name = "_Panel";
            this.ewPanelTituloOpcionesMultiple._Panel.Size = new System.Drawing.Size(225, 27);
            this.ewPanelTituloOpcionesMultiple._Panel.TabIndex = 1;
            this.ewPanelTituloOpcionesMultiple._Titulo = "Tipos de documentos a imprimir";
            this.ewPanelTituloOpcionesMultiple.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcionesMultiple.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesMultiple.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcionesMultiple.Name = "ewPanelTituloOpcionesMultiple";
            this.ewPanelTituloOpcionesMultiple.Size = new System.Drawing.Size(225, 27);
            this.ewPanelTituloOpcionesMultiple.TabIndex = 0;
            this.ewPanelTituloOpcionesMultiple.TabStop = false;
            // 
            // ewPanelImpresionMasiva
            // 
            this.ewPanelImpresionMasiva.AutoSize = true;
            this.ewPanelImpresionMasiva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionMasiva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionMasiva.Location = new System.Drawing.Point(0, 28);
            this.ewPanelImpresionMasiva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionMasiva.Name = "ewPanelImpresionMasiva";
            this.ewPanelImpresionMasiva.Size = new System.Drawing.Size(0, 0);
            this.ewPanelImpresionMasiva.TabIndex = 1;
            // 
            // frmImprimirDocCompra
            // 
            this._Pantalla = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 570);
            this.Controls.Add(this._oPanelTipo);
            this.Controls.Add(this.ewPanelTitulo1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(500, 38);
            this.Name = "frmImprimirDocCompra";
            this.Text = "Imprimir documento de compra";
            this.Load += new System.EventHandler(this.FrmImprimirDocumentoCompra_Load);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this._oPanelTipo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelSelectorPlantilla.ResumeLayout(false);
            this.ewPanelSelectorPlantilla.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this._oPanelTipo._Panel.ResumeLayout(false);
            this._oPanelTipo.ResumeLayout(false);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewFlowLayoutPanel2.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewPanelValorado.ResumeLayout(false);
            this.ewPanelValorado.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewTableOpcionesMultiple.ResumeLayout(false);
            this.ewTableOpcionesMultiple.PerformLayout();
            this.ewPanelTituloOpcionesMultiple.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
