/*
 * Lets a report-printing dialog choose either a report template for normal printing or a label
 * type, and pushes the chosen printer, report path, type and name into the host frmReportAction
 * form. The Load handler picks the mode from _TipoImpresion. Normal mode fills the combo with
 * configured report types, wires the selector's change events and restores the last saved choice.
 * Label mode fills the combo from TipoEtiqueta and routes label changes to the printer.
 * _LoadLastUserAction reads the values saved per template through Usuario._This, and
 * _SaveLastUserAction writes them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.ewbase.UserControls;
using brinoria.usuario;
using gardenix.services.Negocio.Mantes;
using brinoria.formul.Forms;
using brinoria.@global;
using gardenix.services.Negocio.Clases;
using brinoria.ewbase;
using System.IO;
using System.ComponentModel;
using brinoria.objetos;
using brinoria.interficies;

namespace gardenix.services.Visual.UserControls
{
	public class DocumentSelectorService : brinoria.formul.UserControls.OpcionesAdicionalesImpresion
	{
		private int _nTipoReport;
        private DocPrint _oDocPrint;
		/// <summary>
		/// Template code captured by the last restore made while a host frmReportAction exists;
		/// empty until then.
		/// </summary>
		private string _nTemplate = "";
        private string _cCodigoIdioma = "";
        private ConfigReportTemplateServicios _oConfig;
		private DocPrintService.TipoImpresion _oTipoImpresion;
		private TipoServicio _oTipoServicio;

        private System.ComponentModel.IContainer components;
        private ewlabel ewlabel1;
        private ewcombobox ewComboTipos;
        private PrintTemplateSelectorServicios ewPrintSelector;
        private Etiquetas ewEtiquetas;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewlabel ewlabel2;
        private ewpanel ewPanelEtiquetas;

        #region Constructor
        /// <summary>
        /// The document's language is copied into the selector before Load runs, so the first
        /// restore looks up saved values in that language.
        /// </summary>
        public DocumentSelectorService(DocPrint toDocPrint)
        {
            InitializeComponent();
            _oDocPrint = toDocPrint;
            ewPrintSelector._CodigoIdioma = _oDocPrint._Idioma;
        }
        #endregion

        #region Propiedades publicas
        public DocPrintService.TipoImpresion _TipoImpresion { get { return _oTipoImpresion; } set { _oTipoImpresion = value; } }
        public TipoServicio _TipoServicio { get { return _oTipoServicio; } set { _oTipoServicio = value; } }

        public ILabelsManager _LabelsManager { get { return ewEtiquetas._LabelsManager; } }
        public ILabel _Label { get { return ewEtiquetas?._EtiquetaSeleccionada; } }


        /// <summary>
        /// se mantiene por compatibilidad no utilizar
        /// </summary>
        public dynamic _DocPrint
        {
            get { return _oDocPrint; }
            set { _oDocPrint = value; }
        }

        /// <summary>
        /// Devuelve el frame de reportes
        /// </summary>
        private frmReportAction _Parent
        {
            get
            {
                // Yields null when the control is not hosted in a frmReportAction; callers check
                // for null before touching the form.
                if (!(FindForm() is frmReportAction))
                    return null;
                return (frmReportAction)FindForm();
            }
        }
        public ITipoReport _TipoReport
		{
			get
			{
				// First throws InvalidOperationException when no configured report type has the
				// selector's current code.
				return  _Config._ListadoTiposReport.Where(f => f._Codigo == ewPrintSelector._TiposReport).First();
			}
		}

		/// <summary>
		/// Devuelve el código de idioma seleccionado
		/// </summary>
		public string _CodigoIdioma { get { return _cCodigoIdioma; } }

		
		/// <summary>
		/// Devuelve el código de la plantilla seleccionada
		/// </summary>
		public string _Template {get { return _nTemplate; }}

		/// <summary>
		/// Configuración para el control
		/// </summary>
		public ConfigReportTemplateServicios _Config 
		{
			get
			{
				// Created lazily on first access and reused by every later call.
				if (_oConfig == null)
				{
					_oConfig = new ConfigReportTemplateServicios();
				}
				return _oConfig;
			}
		}
        #endregion

        #region Metodos privados
        /// <summary>
        /// Inicializa los elementos del formulario
        /// </summary>
        private void DocumentSelectorService_Load(object sender, EventArgs e)
		{
			ewComboTipos.ValueMember = "_Codigo";
			ewComboTipos.DisplayMember = "_Descripcion";

			if (_TipoImpresion == DocPrintService.TipoImpresion.Normal)
			{
				ewPanelEtiquetas.Visible = false;

				ewComboTipos.DataSource = _Config._ListadoTiposReport;
				// DataSource and the selector's type are set before the handlers are attached, so
				// this setup does not trigger reloads; First throws if the configured list is
				// empty.
				ewPrintSelector._TiposReport = _Config._ListadoTiposReport.First()._Codigo;

				ewComboTipos.SelectedValueChanged += ewComboTipos_SelectedValueChanged;

				ewPrintSelector._CodigoCambiado += ewPrintSelector__CodigoCambiado;
				ewPrintSelector._CodigoIdiomaCambiado += ewPrintSelector__CodigoIdiomaCambiado;

				// Initial restore, with the first-load flag set and the template code passed to
				// the lookup.
				_LoadLastUserAction(true, true);
			}
			else
			{
				ewPrintSelector.Visible = false;

				ewEtiquetas._LabelsManager = new Negocio.Clases.ManagerLabels();
				List<TipoReport> loTipoEtiquetas = new List<TipoReport>();
				// Each enum member becomes an entry built from its numeric value, its Description
				// text and its upper-cased name, e.g. Bultos gives 1, "Bultos", "BULTOS".
				foreach (int lnTipo in Enum.GetValues(typeof(TipoEtiqueta)))
                {
					TipoEtiqueta tipo = (TipoEtiqueta)Enum.Parse(typeof(TipoEtiqueta), Convert.ToString(lnTipo));
					loTipoEtiquetas.Add(new TipoReport(lnTipo, tipo.__GetDescription(), Convert.ToString(tipo).ToUpper()));
				}

				ewComboTipos.DataSource = loTipoEtiquetas;
				ewComboTipos.SelectedValueChanged += ewComboTiposEtiquetas_SelectedValueChanged;
				// The handler is attached before index 0 is set, so any change this raises reaches
				// the label handler.
				ewComboTipos.SelectedIndex = 0;

				ewEtiquetas._OnLabelChanged += EwEtiquetas__OnLabelChanged;
				ewEtiquetas._TipoEtiqueta = Convert.ToString(loTipoEtiquetas.First()._Descripcion);
			}
		}

		private void EwEtiquetas__OnLabelChanged(ILabel toLabel)
        {
			_ChangePrinter(toLabel);
		}

		private void _Parent__AceptarAfter()
        {
			// Saving happens only when the dialog closed with OK; any other result discards the
			// choice.
			if(_Parent.DialogResult == DialogResult.OK)
				_SaveLastUserAction();
		}

        private void ewPrintSelector__CodigoCambiado()
        {
            // A template change reloads with the template code included, so values saved for that
            // specific template are looked up.
            _LoadLastUserAction(false, true);
        }

        private void ewPrintSelector__CodigoIdiomaCambiado()
        {
            // A language change reloads without the template code, so the lookup starts from
            // template 0.
            _LoadLastUserAction(false);
        }

        private void ewComboTipos_SelectedValueChanged(object sender, EventArgs e)
		{
			// Comparing first avoids a reload when the combo reports the value already selected.
			if (ewPrintSelector._TiposReport != Convert.ToInt32(ewComboTipos.SelectedValue))
			{
				ewPrintSelector._TiposReport = Convert.ToInt32(ewComboTipos.SelectedValue);
				_LoadLastUserAction(false);
			}
		}

		private void ewComboTiposEtiquetas_SelectedValueChanged(object sender, EventArgs e)
        {
			// Enum.TryParse accepts either a member name or a numeric string; if parsing fails,
			// the label type is left unchanged.
			if(Enum.TryParse(Convert.ToString(ewComboTipos.SelectedValue), out TipoEtiqueta tipo))
				if(ewEtiquetas._TipoEtiqueta != Convert.ToString(tipo))
                {
					ewEtiquetas._TipoEtiqueta = Convert.ToString(tipo);
					_ChangePrinter(ewEtiquetas._EtiquetaSeleccionada);
                }
					
        }

		private void _ChangePrinter(ILabel toLabel)
        {
			// Needs a label that has a printer and a hosting frmReportAction; otherwise the form's
			// printer is left as it was.
			if (toLabel != null && !string.IsNullOrEmpty(toLabel._Impresora) && _Parent != null)
			{
				_Parent._Printer = ewEtiquetas._EtiquetaSeleccionada._Impresora;
				_Parent._SetValues();
			}
		}

        /// <summary>
        /// Rellena el control con los datos guardados del último uso por Usuario/Maquina
        /// </summary>
        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false)
		{
			string lcIdioma;
			short lnTipo = 0;
			int lnCodigoPlantilla = 0;
			string codigo_reporte = string.Empty;
            string lcImpresora = string.Empty;

            // The language reaches the document even when the selector has no report file and the
            // lookup is skipped.
            _DocPrint._Idioma = ewPrintSelector._CodigoIdioma;
            if (!string.IsNullOrWhiteSpace(ewPrintSelector._GetReportFileName()) )
            {
                lcIdioma = ewPrintSelector._CodigoIdioma;

                if (tbIncluirCodigoTemplate)
                {
					// An empty template code is treated as 0, meaning no template.
					lnCodigoPlantilla = string.IsNullOrEmpty(ewPrintSelector._Codigo) ? 0 : Convert.ToInt32(ewPrintSelector._Codigo) ;
				}

                // The ref arguments come back holding the saved type, report path, printer,
                // language and template; template 0 means nothing was found.
                Usuario._This.SageReportLoadByTemplate("SERVICES", Convert.ToInt32(ewPrintSelector._TiposReport), ref lnTipo, ref codigo_reporte, ref lcImpresora, ref lcIdioma, ref lnCodigoPlantilla, tbCargaInicial);
                
                if (lnCodigoPlantilla == 0)
                {
                    // Falls back to the first predetermined report for the current report type and
                    // the returned language.
                    var loListadoReportsDefecto = _TipoServicio._ReportTemplates._GetReportsPredetByTipo().Where(f => f._TipoReport == _TipoReport._Codigo && f._CodigoIdioma == lcIdioma).ToList();

                    if (loListadoReportsDefecto.Count > 0)
                    {
                        lnCodigoPlantilla = loListadoReportsDefecto.First()._CodigoReportDefecto;
                    }
                }
                    

                // Only a positive template code is applied to the selector, so 0 leaves its
                // current selection.
                if (lnCodigoPlantilla > 0)
                {
                    ewPrintSelector._SetDefaultValues(lcIdioma, lnCodigoPlantilla);
                }
            }

            // Printer fallback order is the saved printer, then the document's printer, then the
            // system default; it stays empty if all three are empty.
            if (string.IsNullOrEmpty(lcImpresora))
            {
                if (!string.IsNullOrEmpty(_DocPrint._Printer))
                {
                    lcImpresora = _DocPrint._Printer;
                }
                else if (!string.IsNullOrEmpty(_DocPrint._DefaultSystemPrinter))
                {
                    lcImpresora = _DocPrint._DefaultSystemPrinter;
                }
            }

            if (_Parent != null)
			{
                _Parent._Printer = lcImpresora;
                _Parent._FilePath = codigo_reporte;
                _Parent._Tipo = lnTipo;

                // The report type is set on the document before its name is built, so the name
                // reflects the current type.
                _DocPrint._TipoReport = _TipoReport;
                _Parent._Nombre = _DocPrint._GetNombreDocumento();
                _Parent._SetValues();

                // The recorded type, template and language are refreshed only when a host form
                // exists.
                _nTipoReport = ewPrintSelector._TiposReport;
				_nTemplate = ewPrintSelector._Codigo;
				_cCodigoIdioma = ewPrintSelector._CodigoIdioma;
			}
		}

		/// <summary>
		/// Guarda el último reporte seleccionado.
		/// </summary>
		protected void _SaveLastUserAction()
		{
			short nTipoReport = 0;
			string codigo_reporte = string.Empty;
			string Impresora = string.Empty;

			// Nothing is saved when the document has a non-blank email recipient.
			if (string.IsNullOrEmpty(_DocPrint._Destinatario_Email.Trim()))
			{
				string lcReport = _DocPrint._GetReportFileName();
				if (!string.IsNullOrWhiteSpace(lcReport))
				{
					if (!string.IsNullOrEmpty(_Parent._FilePath) && !string.IsNullOrWhiteSpace(_Parent._FilePath))
					{
						FileInfo loFile = new FileInfo(_Parent._FilePath);
						// Only the directory of the form's file path is stored; e.g. "C:\r\a.rpt"
						// stores "C:\r".
						codigo_reporte = loFile.DirectoryName;
					}
					
					nTipoReport = _Parent._Tipo;
					Impresora = _Parent._Printer;

					// A choice without a printer is not saved.
					if (!string.IsNullOrWhiteSpace(Impresora))
					{
						Usuario._This.SageReportSaveByTemplate("SERVICES", Convert.ToInt32(ewPrintSelector._TiposReport), lcReport, nTipoReport, codigo_reporte, Impresora, ewPrintSelector._CodigoIdioma, Convert.ToInt32(ewPrintSelector._Codigo));
					}
				}
			}
		}
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The flow panel stacks the template selector above the labels panel top-down with
        /// grow-and-shrink sizing, so hiding one of them in Load collapses its space.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowLayoutPanel1 = new ewFlowLayoutPanel();
            this.ewPrintSelector = new PrintTemplateSelectorServicios();
            this.ewPanelEtiquetas = new ewpanel();
            this.ewlabel2 = new ewlabel();
            this.ewEtiquetas = new Etiquetas();
            this.ewComboTipos = new ewcombobox();
            this.ewlabel1 = new ewlabel();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelEtiquetas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPrintSelector);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelEtiquetas);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(2, 58);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(240, 200);
            this.ewFlowLayoutPanel1.TabIndex = 3;
            // 
            // ewPrintSelector
            // 
            this.ewPrintSelector._CodigoIdioma = "";
            this.ewPrintSelector._TiposReport = 0;
            this.ewPrintSelector._ToolTip = "";
            this.ewPrintSelector._ValorVacio = false;
            this.ewPrintSelector.Location = new System.Drawing.Point(0, 0);
            this.ewPrintSelector.Margin = new System.Windows.Forms.Padding(0);
            this.ewPrintSelector.Name = "ewPrintSelector";
            this.ewPrintSelector.Size = new System.Drawing.Size(240, 99);
            this.ewPrintSelector.TabIndex = 2;
            // 
            // ewPanelEtiquetas
            // 
            this.ewPanelEtiquetas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelEtiquetas.AutoSize = true;
            this.ewPanelEtiquetas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelEtiquetas.Controls.Add(this.ewlabel2);
            this.ewPanelEtiquetas.Controls.Add(this.ewEtiquetas);
            this.ewPanelEtiquetas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelEtiquetas.Location = new System.Drawing.Point(0, 99);
            this.ewPanelEtiquetas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEtiquetas.Name = "ewPanelEtiquetas";
            this.ewPanelEtiquetas.Size = new System.Drawing.Size(240, 101);
            this.ewPanelEtiquetas.TabIndex = 4;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.Si;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(7, 10);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(61, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Etiquetas";
            // 
            // ewEtiquetas
            // 
            this.ewEtiquetas._AutoLoadFirst = false;
            this.ewEtiquetas._LabelsManager = null;
            this.ewEtiquetas._MostrarImpresora = false;
            this.ewEtiquetas._ShowPrintButton = false;
            this.ewEtiquetas._TipoEtiqueta = "";
            this.ewEtiquetas.Location = new System.Drawing.Point(3, 37);
            this.ewEtiquetas.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.ewEtiquetas.Name = "ewEtiquetas";
            this.ewEtiquetas.Size = new System.Drawing.Size(214, 61);
            this.ewEtiquetas.TabIndex = 0;
            // 
            // ewComboTipos
            // 
            this.ewComboTipos._ErrorValidation = false;
            this.ewComboTipos._Localizacion = LocalizacionOpcion.Si;
            this.ewComboTipos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipos.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipos.FormattingEnabled = true;
            this.ewComboTipos.Location = new System.Drawing.Point(10, 29);
            this.ewComboTipos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewComboTipos.Name = "ewComboTipos";
            this.ewComboTipos.Size = new System.Drawing.Size(203, 24);
            this.ewComboTipos.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(7, 4);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(104, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo de Plantilla:";
            // 
            // DocumentSelectorService
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewComboTipos);
            this.Controls.Add(this.ewlabel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DocumentSelectorService";
            this.Size = new System.Drawing.Size(242, 258);
            this.Load += new System.EventHandler(this.DocumentSelectorService_Load);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelEtiquetas.ResumeLayout(false);
            this.ewPanelEtiquetas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Source of the label-mode combo entries; each Description text becomes the entry's
        /// description.
        /// </summary>
        private enum TipoEtiqueta
        {
			[Description("Etiquetas")]
			Etiquetas,
			[Description("Bultos")]
			Bultos,
		}
    }
}
