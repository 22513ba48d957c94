/*
 * Hosts a print-options panel for manufacturing documents that lets the user choose a report type,
 * a template, a number of copies and whether to print lot or serial sets. The constructor picks
 * the template family from the document's base report name. On load, the type combo is filled from
 * the lazily built configuration and the selector's change events are subscribed. Each type,
 * template or language change runs _LoadLastUserAction, which resolves an output file path and a
 * printer and pushes them into the hosting frmReportAction. Copies, lots and series reach the
 * caller through data-bound properties.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.reports;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.UserControls;
using brinoria.formul.UserControls;
using System.Linq;
namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public class DocumentSelectorFabricacion : OpcionesAdicionalesImpresion
    {
        #region construccion/destruccion
        #region Fields

        private string _cCodigoIdioma = string.Empty;
        private int _nTipoReport;
        /// <summary>
        /// Holds the selector's template code as text, refreshed only when a parent form is
        /// present.
        /// </summary>
        private string _nTemplate = string.Empty;
        private short _nCopias;
        private bool _lSeries;
        private bool _lLotes;
        private DocPrint _oDocPrint;
        private PrintTemplateSelectorFabricacion ewPrintSelector;
        private Negocio.Clases.ConfigReportTemplateFabricacion _oConfig;
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabel1;
        private ewcombobox ewComboTipos;
        private ewlabel ewlabel2;
        private ewnumericupdown txtCopias;
        private ewFlowLayoutPanel ewFlowLayoutPanelImprimir;
        private ewcheckbox ewchkImprimirLotes;
        private ewcheckbox ewchkImprimirSeries;
        #endregion Fields
        public DocumentSelectorFabricacion(DocPrint toDocPrint)
        {
            this.InitializeComponent();

            // Any base name other than the two listed falls to PartesCostes, so an unknown report
            // still gets a template family.
            switch (toDocPrint._ReportBase)
            {
                case "albprod":
                    this.ewPrintSelector.tipoTemplate = Negocio.Clases.ConfigReportTemplateFabricacion.TipoTemplates.AlbaranProduccion;
                    break;
                case "albtrans":
                    this.ewPrintSelector.tipoTemplate = Negocio.Clases.ConfigReportTemplateFabricacion.TipoTemplates.AlbaranTransformacion;
                    break;
                default:
                    this.ewPrintSelector.tipoTemplate = Negocio.Clases.ConfigReportTemplateFabricacion.TipoTemplates.PartesCostes;
                    break;
            }

            this._oDocPrint = toDocPrint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion construccion/destruccion
        #region propiedades

        public dynamic _DocPrint
        {
            get { return this._oDocPrint; }
            set { this._oDocPrint = value; }
        }

        private frmReportAction _Parent
        {
            get
            {
                // Returns null whenever the control is not hosted inside a frmReportAction, so
                // callers must check before using it.
                if (this.FindForm() as frmReportAction == null)
                    return null;
                else
                    return (frmReportAction)this.FindForm();
            }
        }

        public ITipoReport _TipoReport
        {
            get
            {
                // First throws InvalidOperationException when no configured type has the code
                // currently held by the selector.
                return _Config._ListadoTiposReport.Where(f => f._Codigo == this.ewPrintSelector._TiposReport).First();
            }
        }

        public string _CodigoIdioma
        {
            get
            {
                return this._cCodigoIdioma;
            }
        }

        public string _Template
        {
            get
            {
                return this._nTemplate;
            }
        }


        public short _Copias
        {
            get { return this._nCopias; }
            set { this._nCopias = value; }
        }

        public bool _Lotes
        {
            get { return this._lLotes; }
            set { this._lLotes = value; }
        }

        public bool _Series
        {
            get { return this._lSeries; }
            set { this._lSeries = value; }
        }

        public Negocio.Clases.ConfigReportTemplateFabricacion _Config
        {
            get
            {
                // Built on first access and reused afterwards, so the combo and _TipoReport read
                // the same list.
                if (this._oConfig == null)
                    this._oConfig = new Negocio.Clases.ConfigReportTemplateFabricacion();
                return this._oConfig;
            }
        }

        #endregion propiedades
        #region eventos

        private void DocumentSelectorService_Load(object sender, EventArgs e)
        {
            DataTable ltbTiposReport = new DataTable();
            this.ewComboTipos.ValueMember = "_Codigo";
            this.ewComboTipos.DisplayMember = "_Descripcion";
            this.ewComboTipos.DataSource = this._Config._ListadoTiposReport;
            // The selector is seeded with the first type before the change handler is attached.
            // Filling the combo therefore does not trigger a reload. First throws if the
            // configured list is empty.
            this.ewPrintSelector._TiposReport = this._Config._ListadoTiposReport.First()._Codigo;
            this.ewComboTipos.SelectedValueChanged += new EventHandler(ewComboTipos_SelectedValueChanged);
            this.ewPrintSelector._CodigoCambiado += new PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(ewPrintSelector__CodigoCambiado);
            // The binding on the next line pushes the numeric box's value back into _Copias, so
            // the caller reads copies from the property rather than the control.
            this.ewPrintSelector._CodigoIdiomaCambiado += new PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(ewPrintSelector__CodigoIdiomaCambiado);
            // ponemos el numero de copias
            this.txtCopias.DataBindings.Add("Value", this, "_Copias");
            this.ewPrintSelector.HideIdioma();
            // Both checkbox visibilities come from global settings. Hidden boxes still keep their
            // bindings, so _Series and _Lotes stay false unless set elsewhere.
            this.ewchkImprimirSeries.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
            this.ewchkImprimirLotes.Visible = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

            this.ewchkImprimirSeries.DataBindings.Add("Checked", this, "_Series");
            this.ewchkImprimirLotes.DataBindings.Add("Checked", this, "_Lotes");
            // The lot checkbox caption ends with the configured lot definition in lower case,
            // replacing the designer's default text.
            this.ewchkImprimirLotes.Text = "Imprimir conjunto de " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower();
        }

        private void _Parent__AceptarAfter()
        {
            // Only an accepted dialog records the choice. This handler assumes _Parent is not
            // null.
            if (this._Parent.DialogResult == DialogResult.OK)
            {
                //Grabamos la elección     
                this._SaveLastUserAction();
            }
        }

        private void ewPrintSelector__CodigoCambiado()
        {
            // A template change is the only path that passes true for the second flag, so only
            // then is the template code read and its defaults applied.
            this._LoadLastUserAction(false, true);

        }

        private void ewPrintSelector__CodigoIdiomaCambiado()
        {
            this._LoadLastUserAction();
        }

        private void ewComboTipos_SelectedValueChanged(object sender, EventArgs e)
        {
            // The comparison skips the reload when the combo reports the type the selector already
            // has.
            if (this.ewPrintSelector._TiposReport != Convert.ToInt32(this.ewComboTipos.SelectedValue))
            {
                this.ewPrintSelector._TiposReport = Convert.ToInt32(this.ewComboTipos.SelectedValue);
                this._LoadLastUserAction();
            }
        }

        #endregion eventos
        #region métodos
        /// <summary>
        /// Resolves the output path and printer for the current selection and hands them to the
        /// parent form. Nothing is pushed, and the cached code, type and language are not updated,
        /// when there is no parent.
        /// </summary>
        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false)
        {

            short tTipo = 0;
            int tnTemplate = 0;

            string lcPrintCaption = string.Empty,
                lcPrinter = string.Empty;

            // The document's language is synced first, so it follows the selector even when no
            // report file exists.
            this._DocPrint._Idioma = this.ewPrintSelector._CodigoIdioma;


            // sacamos la informacion del codigo y el titulo de impresion.
            if (!string.IsNullOrWhiteSpace(this.ewPrintSelector._GetReportFileName()))
            {
                string lcIdioma = this.ewPrintSelector._CodigoIdioma;

                // Example: a selector code of "12" gives 12, and _SetDefaultValues runs with the
                // current language. An empty code gives 0, and defaults are skipped. A non-numeric
                // code makes Convert.ToInt32 throw FormatException.
                if (tbIncluirCodigoTemplate)
                    tnTemplate = string.IsNullOrEmpty(this.ewPrintSelector._Codigo) ? 0 : Convert.ToInt32(this.ewPrintSelector._Codigo);

                if (tnTemplate > 0)
                {
                    this.ewPrintSelector._SetDefaultValues(lcIdioma, tnTemplate);

                }


                if (string.IsNullOrEmpty(lcPrintCaption) || string.IsNullOrWhiteSpace(lcPrintCaption))
                    lcPrintCaption = this._DocPrint._Report._ReportTitlePreview;


                lcPrintCaption = lcPrintCaption.Trim();

                //si la ruta no es válida lo guardamos en el escritorio
                if (lcPrintCaption == this._DocPrint._Report._ReportTitlePreview || !lcPrintCaption.Contains("\\") ||
                    (lcPrintCaption.Contains("\\") && !Directory.Exists(lcPrintCaption.Substring(0, lcPrintCaption.LastIndexOf("\\")))))
                {
                    lcPrintCaption = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), lcPrintCaption);
                }
            }

            //obtenemos la impresora con la que se va a imprimir
            if (string.IsNullOrEmpty(lcPrinter) && !string.IsNullOrEmpty(this._DocPrint._Printer))
            {
                lcPrinter = this._DocPrint._Printer;
            }
            else
            {
                if (string.IsNullOrEmpty(lcPrinter) &&
                    !string.IsNullOrEmpty(this._DocPrint._DefaultSystemPrinter))
                {
                    lcPrinter = this._DocPrint._DefaultSystemPrinter;
                }

            }


            // pasamos la informacion
            if (this._Parent != null)
            {
                // The three values are set before _SetValues so the parent applies the whole set
                // at once.
                this._Parent._Printer = lcPrinter;
                this._Parent._FilePath = lcPrintCaption;
                this._Parent._Tipo = tTipo;

                this._Parent._SetValues();

                //actualizamos las variables
                this._nTipoReport = this.ewPrintSelector._TiposReport;
                this._nTemplate = this.ewPrintSelector._Codigo;
                this._cCodigoIdioma = this.ewPrintSelector._CodigoIdioma;
            }

        }

        protected void _SaveLastUserAction()
        {

            string lcNewPrintFile = string.Empty;
            string lcEditPrintFile = string.Empty;
            string lcCashTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();

            // obtenemos el titulo de impresion, el nombre de la impresora y el tipo de impresion personalizada con la que se ha imprimido
            if (string.IsNullOrEmpty(this._DocPrint._Destinatario_Email.Trim()))
            {
                if (!string.IsNullOrWhiteSpace((string)this._DocPrint._GetReportFileName()))
                {
                    if (!string.IsNullOrEmpty(this._Parent._FilePath) && !string.IsNullOrWhiteSpace(this._Parent._FilePath))
                    {
                        FileInfo loFichero = new FileInfo(this._Parent._FilePath);
                        string lcDirectorio = loFichero.DirectoryName;
                    }
                    var lnTipo = this._Parent._Tipo;
                    bool lbSinImpresora = string.IsNullOrWhiteSpace(this._Parent._Printer);
                }
            }
        }

        #endregion métodos
        #region Component Designer generated code

        /// <summary>
        /// Builds the child controls. The two checkboxes sit in a flow panel, so a hidden one no
        /// longer takes space. The copies box starts at zero. The selector's AlbaranProduccion
        /// family is overwritten by the constructor right after this runs. The Load event is wired
        /// here, so the handler runs only once the control is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabel1 = new ewlabel();
            this.ewComboTipos = new ewcombobox();
            this.ewlabel2 = new ewlabel();
            this.txtCopias = new ewnumericupdown();
            this.ewPrintSelector = new PrintTemplateSelectorFabricacion();
            this.ewFlowLayoutPanelImprimir = new ewFlowLayoutPanel();
            this.ewchkImprimirLotes = new ewcheckbox();
            this.ewchkImprimirSeries = new ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).BeginInit();
            this.ewFlowLayoutPanelImprimir.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 4);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(34, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo";
            // 
            // ewComboTipos
            // 
            this.ewComboTipos._DescripcionError = "";
            this.ewComboTipos._DescripcionOpcional = null;
            this.ewComboTipos._EditMode = false;
            this.ewComboTipos._ErrorValidation = false;
            this.ewComboTipos._EsOpcionalConfigUser = false;
            this.ewComboTipos._Localizacion = LocalizacionOpcion.Bottom;
            this.ewComboTipos._PermitirConfigUser = true;
            this.ewComboTipos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipos._UsuarioPermiteConfigUser = false;
            this.ewComboTipos.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewComboTipos.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewComboTipos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipos.FormattingEnabled = true;
            this.ewComboTipos.Location = new System.Drawing.Point(10, 33);
            this.ewComboTipos.Margin = new Padding(3, 4, 3, 4);
            this.ewComboTipos.Name = "ewComboTipos";
            this.ewComboTipos.Size = new System.Drawing.Size(223, 24);
            this.ewComboTipos.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 83);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(69, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Nº copias:";
            // 
            // txtCopias
            // 
            this.txtCopias._DescripcionError = "";
            this.txtCopias._DescripcionOpcional = null;
            this.txtCopias._EditMode = false;
            this.txtCopias._ErrorValidation = false;
            this.txtCopias._EsOpcionalConfigUser = false;
            this.txtCopias._PermitirConfigUser = true;
            this.txtCopias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCopias._ReadOnly = false;
            this.txtCopias._SelectOnEntry = false;
            this.txtCopias._Tooltip = "";
            this.txtCopias._UsuarioPermiteConfigUser = false;
            this.txtCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCopias.Location = new System.Drawing.Point(88, 82);
            this.txtCopias.Name = "txtCopias";
            this.txtCopias.Size = new System.Drawing.Size(49, 22);
            this.txtCopias.TabIndex = 3;
            this.txtCopias.TextAlign = HorizontalAlignment.Right;
            this.txtCopias.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPrintSelector
            // 
            this.ewPrintSelector._CodigoIdioma = "";
            this.ewPrintSelector._DescripcionError = "";
            this.ewPrintSelector._DescripcionOpcional = "";
            this.ewPrintSelector._EditMode = false;
            this.ewPrintSelector._EsOpcionalConfigUser = false;
            this.ewPrintSelector._PermitirConfigUser = true;
            this.ewPrintSelector._TiposReport = 0;
            this.ewPrintSelector._ToolTip = "";
            this.ewPrintSelector._UsuarioPermiteConfigUser = false;
            this.ewPrintSelector._ValorVacio = false;
            this.ewPrintSelector.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewPrintSelector.AutoSize = true;
            this.ewPrintSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewPrintSelector.Location = new System.Drawing.Point(3, 68);
            this.ewPrintSelector.Margin = new Padding(3, 5, 3, 5);
            this.ewPrintSelector.Name = "ewPrintSelector";
            this.ewPrintSelector.Size = new System.Drawing.Size(246, 109);
            this.ewPrintSelector.TabIndex = 4;
            this.ewPrintSelector.tipoTemplate = Negocio.Clases.ConfigReportTemplateFabricacion.TipoTemplates.AlbaranProduccion;
            // 
            // ewFlowLayoutPanelImprimir
            // 
            this.ewFlowLayoutPanelImprimir.Controls.Add(this.ewchkImprimirLotes);
            this.ewFlowLayoutPanelImprimir.Controls.Add(this.ewchkImprimirSeries);
            this.ewFlowLayoutPanelImprimir.Location = new System.Drawing.Point(13, 178);
            this.ewFlowLayoutPanelImprimir.Name = "ewFlowLayoutPanelImprimir";
            this.ewFlowLayoutPanelImprimir.Size = new System.Drawing.Size(220, 58);
            this.ewFlowLayoutPanelImprimir.TabIndex = 7;
            // 
            // ewchkImprimirLotes
            // 
            this.ewchkImprimirLotes._DescripcionError = "";
            this.ewchkImprimirLotes._DescripcionOpcional = null;
            this.ewchkImprimirLotes._EditMode = false;
            this.ewchkImprimirLotes._EsOpcionalConfigUser = false;
            this.ewchkImprimirLotes._GuardarEnSettings = false;
            this.ewchkImprimirLotes._OpcionConfiguracion = "";
            this.ewchkImprimirLotes._PermitirConfigUser = true;
            this.ewchkImprimirLotes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkImprimirLotes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkImprimirLotes._UsuarioPermiteConfigUser = false;
            this.ewchkImprimirLotes.AutoSize = true;
            this.ewchkImprimirLotes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkImprimirLotes.Location = new System.Drawing.Point(3, 3);
            this.ewchkImprimirLotes.Name = "ewchkImprimirLotes";
            this.ewchkImprimirLotes.Size = new System.Drawing.Size(181, 21);
            this.ewchkImprimirLotes.TabIndex = 8;
            this.ewchkImprimirLotes.Text = "Imprimir conjunto de lotes";
            this.ewchkImprimirLotes.UseVisualStyleBackColor = true;
            // 
            // ewchkImprimirSeries
            // 
            this.ewchkImprimirSeries._DescripcionError = "";
            this.ewchkImprimirSeries._DescripcionOpcional = null;
            this.ewchkImprimirSeries._EditMode = false;
            this.ewchkImprimirSeries._EsOpcionalConfigUser = false;
            this.ewchkImprimirSeries._GuardarEnSettings = false;
            this.ewchkImprimirSeries._OpcionConfiguracion = "";
            this.ewchkImprimirSeries._PermitirConfigUser = true;
            this.ewchkImprimirSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkImprimirSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkImprimirSeries._UsuarioPermiteConfigUser = false;
            this.ewchkImprimirSeries.AutoSize = true;
            this.ewchkImprimirSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkImprimirSeries.Location = new System.Drawing.Point(3, 30);
            this.ewchkImprimirSeries.Name = "ewchkImprimirSeries";
            this.ewchkImprimirSeries.Size = new System.Drawing.Size(187, 21);
            this.ewchkImprimirSeries.TabIndex = 7;
            this.ewchkImprimirSeries.Text = "Imprimir conjunto de series";
            this.ewchkImprimirSeries.UseVisualStyleBackColor = true;
            // 
            // DocumentSelectorFabricacion
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewFlowLayoutPanelImprimir);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.txtCopias);
            this.Controls.Add(this.ewPrintSelector);
            this.Controls.Add(this.ewComboTipos);
            this.Controls.Add(this.ewlabel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "DocumentSelectorFabricacion";
            this.Size = new System.Drawing.Size(257, 239);
            this.Load += new EventHandler(this.DocumentSelectorService_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtCopias)).EndInit();
            this.ewFlowLayoutPanelImprimir.ResumeLayout(false);
            this.ewFlowLayoutPanelImprimir.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
