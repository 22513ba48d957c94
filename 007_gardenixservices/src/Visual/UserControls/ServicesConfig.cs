/*
 * A WinForms settings panel for the services module. It shows its fields on four tabs: General,
 * Contadores, Impresión and Email. Each field is bound by name to a property of the services
 * configuration object that the base class exposes through ExtensionMante. _Binding wires the
 * controls to that object, and _BloquearControles switches them between editable and read-only.
 * RefreshContadores writes a readable "code - name" text into the Letra column of the counters
 * grid; it runs on load, after binding and the first time the grid's visibility changes. The reset
 * buttons copy default texts from SERVICES into the email boxes and write them straight to the
 * bound object.
 */
using gardenix.services.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// A configuration user control whose controls are created in InitializeComponent and bound to
    /// data in _Binding; it holds no settings of its own beyond the one-time Showed flag.
    /// </summary>
    public class ServicesConfig : UserControlConfig
    {
        private IContainer components = null;
        private ewtabcontrol ewtabcontrolConfig;
        private TabPage tabPageGeneral;
        private TabPage tabPageContadores;
        private ewgrid ewgridContadores;
        private TabPage tabPage1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewPanelTitulo ewPanelTitulo1;
        private ewpanel ewpanel1;
        private ewlabel ewlabel1;
        private ewFlowLayoutPanel ewtablelayoutpanel2;
        private ewPanelTitulo ewPanelTitulo2;
        private ewPanelTitulo ewPanelTitulo3;
        private ewpanel ewpanel2;
        private ewpanel ewpanel3;
        private AbortableBackgroundWorker abortableBackgroundWorker1;
        private ewlabel ewTipoIva;
        private txtTipoIva txtTipoIvaServicios;
        private ewcheckbox ckPermitirAnulacion;
        private ewcheckbox ckPermitirCosteTecnicos;
        private ewcheckbox ckPermitirCosteMaterial;
        private ewlabel ewlabel3;
        private ewpanel ewpanel4;
        private ewlabel ewlabel5;
        private txtEstServ txtEstadoDefecto;
        private ewlabel ewlabel4;
        private ewPanelTitulo ewPanelTitulo4;
        private txtEstServ txtEstadoCerrar;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorExterno;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorInterno;
        private txtSerie txtSerieDefecto;
        private ewlabel ewlabelSerie;
        private ewcheckbox ewcheckboxColPreMat;
        private ewlabel ewlabel2;
        private ewtextbox ewtextboxTextAdiServ;
        private ewtextbox ewtextboxNotifEmailTecnico;
        private ewlabel ewlabel7;
        private ewtextbox ewtextboxNotifEmailCliente;
        private ewlabel ewlabel6;
        private ewbutton ewbuttonResetTextoMailTecnico;
        private ewbutton ewbuttonResetTextoMailCliente;
        private ewToolTip ewToolTipCfg;
        private ewbutton ewbuttonResetTextoMailTecnicoDestino;
        private ewtextbox ewtextboxNotifEmailTecnicoDestino;
        private ewlabel ewlabel8;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private ewcheckbox ewcheckboxMensajeCliente;
        private ewlabel ewlabelprecioalb;
        private ewcombobox ewcomboboxprecioalb;
        private ewPanelTitulo ewPanelTitulo6;
        private ewpanel ewpanel5;
        private TabPage tabPageEmail;
        private ewlabel ewlabel9;
        private txtTipoRegulari txtTipoRegulari1;
        private ewbutton ewbuttonTipoRegulariInfo;
        private ewcheckbox ewcheckboxDocumentoDefecto;
        private ewcheckbox ewcheckboxNoIncluirInformacionCostesNoFacturables;

        /// <summary>
        /// A typed view of ExtensionMante; a null ExtensionMante gives null, and an object of
        /// another type throws InvalidCastException wherever this property is read.
        /// </summary>
        private Negocio.Clases.ServicesConfig _Config { get { return (Negocio.Clases.ServicesConfig)ExtensionMante; } }

        #region INICIAZICION
        /// <summary>
        /// The VisibleChanged handler is attached after InitializeComponent because the grid only
        /// exists from that point; images and tooltips are set here rather than in the designer
        /// code.
        /// </summary>
        public ServicesConfig() : base()
        {
            InitializeComponent();

            this.ewgridContadores.VisibleChanged += EwgridContadores_VisibleChanged;
            this.ewbuttonResetTextoMailCliente.Image = Resources.Undo_16x16;
            this.ewToolTipCfg.SetToolTip(this.ewbuttonResetTextoMailCliente, "Rehacer la expresión original del texto de notificación de email de cliente.");
            this.ewbuttonResetTextoMailTecnico.Image = Resources.Undo_16x16;
            this.ewToolTipCfg.SetToolTip(this.ewbuttonResetTextoMailTecnico, "Rehacer la expresión original del texto de notificación de email de técnico aviso.");
            this.ewbuttonResetTextoMailTecnicoDestino.Image = Resources.Undo_16x16;
            this.ewToolTipCfg.SetToolTip(this.ewbuttonResetTextoMailTecnicoDestino, "Rehacer la expresión original del texto de notificación de email de técnico destino.");
            this.ewbuttonTipoRegulariInfo.Image = Resources.info_16;

            // The combo is filled from the PreciosAlb enum so that its SelectedValue matches the
            // _PrecioAlb property it is bound to in _Binding.
            this.ewcomboboxprecioalb.__SetEnumSource(typeof(Negocio.Clases.ServicesConfig.PreciosAlb));
        }

        /// <summary>
        /// Set once the counters grid has been refreshed through VisibleChanged and never reset, so
        /// later refreshes depend on OnLoad and _Binding calling RefreshContadores.
        /// </summary>
        bool Showed = false;
        /// <summary>
        /// VisibleChanged fires on both show and hide, so the flag limits the refresh to the first
        /// change.
        /// </summary>
        private void EwgridContadores_VisibleChanged(object sender, EventArgs e)
        {
            if (Showed == false)
            {
                RefreshContadores();
                Showed = true;
            }
        }

        /// <summary>
        /// Fills the parent minus a margin equal to this control's offset on each side; for
        /// example, a 800x600 parent with Left 10 and Top 5 gives 780x590. Anchoring on all four
        /// sides keeps that gap when the parent resizes.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                Width = Parent.Width - (Left * 2);
                Height = Parent.Height - (Top * 2);
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Replaces the designer label text with one built from the global wc_iva value; the
            // label and its text box start hidden in the designer.
            ewTipoIva.Text = string.Format("Tipo de {0} servicios:", EW_GLOBAL._GetVariable("wc_iva"));
            RefreshContadores();
        }

        #endregion

        #region Mètodos

        /// <summary>
        /// Each Clear comes before its Add because WinForms throws if the same control property is
        /// bound twice, which lets this method run again for a new configuration object.
        /// </summary>
        public override void _Binding()
        {
            base._Binding();
            this.txtTipoIvaServicios.DataBindings.Clear();
            this.txtTipoIvaServicios.DataBindings.Add("_Codigo", _Config, "_TipoIva");

            this.txtSerieDefecto.DataBindings.Clear();
            this.txtSerieDefecto.DataBindings.Add("_Codigo", _Config, "_LetraDefecto");

            this.txtTipoRegulari1.DataBindings.Clear();
            this.txtTipoRegulari1.DataBindings.Add("_Codigo", _Config, "_TipoRegularizacion");

            this.txtEstadoDefecto.DataBindings.Clear();
            this.txtEstadoDefecto.DataBindings.Add("_Codigo", _Config, "_EstadoDefecto");

            this.txtEstadoCerrar.DataBindings.Clear();
            this.txtEstadoCerrar.DataBindings.Add("_Codigo", _Config, "_EstadoCierre");
            
            this.ckPermitirAnulacion.DataBindings.Clear();
            this.ckPermitirAnulacion.DataBindings.Add("Checked", _Config, "_PermitirAnularServiciosTabla");

            this.ckPermitirCosteMaterial.DataBindings.Clear();
            this.ckPermitirCosteMaterial.DataBindings.Add("Checked", _Config, "_PermitirModificarCosteMaterialTabla");

            this.ckPermitirCosteTecnicos.DataBindings.Clear();
            this.ckPermitirCosteTecnicos.DataBindings.Add("Checked", _Config, "_PermitirModificarCosteTecnicoTabla");

            this.ewcheckboxColPreMat.DataBindings.Clear();
            this.ewcheckboxColPreMat.DataBindings.Add("Checked", _Config, "_ColumnaPrecioMaterialTabla");

            this.ewcheckboxMensajeCliente.DataBindings.Clear();
            this.ewcheckboxMensajeCliente.DataBindings.Add("Checked", _Config, "_VerMensajeCliente");

            this.ewcheckboxDocumentoDefecto.DataBindings.Clear();
            this.ewcheckboxDocumentoDefecto.DataBindings.Add("Checked", _Config, "_VerDocumentoDefecto");

            this.ewtextboxNotifEmailCliente.DataBindings.Clear();
            this.ewtextboxNotifEmailCliente.DataBindings.Add("Text", _Config, "_TextoEmailCliente");
            this.ewtextboxNotifEmailTecnico.DataBindings.Clear();
            this.ewtextboxNotifEmailTecnico.DataBindings.Add("Text", _Config, "_TextoEmailTecnico");
            // Puts the caret at the start of the bound technician text.
            this.ewtextboxNotifEmailTecnico.SelectionStart = 0;
            this.ewtextboxNotifEmailTecnicoDestino.DataBindings.Clear();
            this.ewtextboxNotifEmailTecnicoDestino.DataBindings.Add("Text", _Config, "_TextoEmailTecnicoDestino");

            this.ewtextboxTextAdiServ.DataBindings.Clear();
            this.ewtextboxTextAdiServ.DataBindings.Add("Text", _Config, "_TextoAdicionalServicio");

            // The report selectors receive the template collection by assignment rather than by
            // binding, so they only follow a new configuration object when _Binding runs again.
            txtReportSelectorInterno._ReportTemplates = _Config._ReportTemplates;
            txtReportSelectorExterno._ReportTemplates = _Config._ReportTemplates;

            ewcheckboxNoIncluirInformacionCostesNoFacturables.DataBindings.Clear();
            ewcheckboxNoIncluirInformacionCostesNoFacturables.DataBindings.Add("Checked", _Config, "_NoIncluirInformacionCostesNoFacturables");

            // The price combo is bound through the base helper on SelectedValue instead of a
            // direct DataBindings call.
            bindearControlPropiedadMante(ewcomboboxprecioalb, ExtensionMante, "SelectedValue", "_PrecioAlb");

            // If the configuration has no counters table, the grid keeps whatever source it had
            // before.
            if (_Config.Contadores != null && _Config.Contadores._DataTable != null)
                ewgridContadores.DataSource = _Config.Contadores._DataTable;

            // Runs after the data source is set so that new rows get their Letra text.
            RefreshContadores();
        }

        /// <summary>
        /// Enables or disables every bound input to match tlReadOnly; the counters grid is switched
        /// through ReadOnly instead of Enabled.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            base._BloquearControles(tlReadOnly);
            this.txtTipoIvaServicios.Enabled = !tlReadOnly;
            this.txtSerieDefecto.Enabled = !tlReadOnly;
            this.txtTipoRegulari1.Enabled = !tlReadOnly;
            this.txtEstadoDefecto.Enabled = !tlReadOnly;
            this.txtEstadoCerrar.Enabled = !tlReadOnly;
            this.ckPermitirAnulacion.Enabled = !tlReadOnly;
            this.ckPermitirCosteMaterial.Enabled = !tlReadOnly;
            this.ckPermitirCosteTecnicos.Enabled = !tlReadOnly;
            this.ewcheckboxColPreMat.Enabled = !tlReadOnly;
            this.ewcheckboxMensajeCliente.Enabled = !tlReadOnly;
            this.ewcheckboxDocumentoDefecto.Enabled = !tlReadOnly;
            this.txtReportSelectorInterno.Enabled = !tlReadOnly;
            this.txtReportSelectorExterno.Enabled = !tlReadOnly;
            this.ewtextboxNotifEmailCliente.Enabled = !tlReadOnly;
            this.ewtextboxNotifEmailTecnico.Enabled = !tlReadOnly;
            this.ewtextboxNotifEmailTecnicoDestino.Enabled = !tlReadOnly;
            this.ewbuttonResetTextoMailCliente.Enabled = !tlReadOnly;
            this.ewbuttonResetTextoMailTecnico.Enabled = !tlReadOnly;
            this.ewbuttonResetTextoMailTecnicoDestino.Enabled = !tlReadOnly;
            ewtextboxTextAdiServ.Enabled = !tlReadOnly;
            this.ewgridContadores.ReadOnly = tlReadOnly;
            // Letra is filled by RefreshContadores and never by the user, so it stays read-only
            // even in edit mode. The Contains check is there because the column exists only once a
            // source with that column is bound.
            if (this.ewgridContadores.Columns.Contains("Letra"))
                this.ewgridContadores.Columns["Letra"].ReadOnly = true;

            ewcomboboxprecioalb.Enabled = !tlReadOnly;
            ewcheckboxNoIncluirInformacionCostesNoFacturables.Enabled = !tlReadOnly;
        }

        /// <summary>
        /// For each row with an empty Letra cell, the trimmed CLAVE value minus its first two
        /// characters is the letter code. The code's NOMBRE is looked up in the LETRAS table and
        /// the cell gets "code - name". For example, CLAVE "SVA1" gives code "A1" and the text "A1
        /// - " followed by the name, or just "A1 - " if the lookup returns null. Rows that are
        /// already filled are skipped, so repeated calls only query new rows.
        /// </summary>
        private void RefreshContadores()
        {
            foreach (DataGridViewRow dgr in ewgridContadores.Rows)
            {
                if (dgr.Cells["Letra"].Value == null || string.IsNullOrWhiteSpace(dgr.Cells["Letra"].Value.ToString()))
                {
                    // Assumes each row is bound to a DataRowView, which holds when the source is
                    // the configuration's DataTable.
                    string lsCodigo = ((DataRowView)dgr.DataBoundItem)["CLAVE"].ToString().Trim();
                    // A CLAVE of two characters or fewer has no letter code, so its cell is left
                    // empty.
                    if (lsCodigo.Length > 2)
                    {
                        string lsLetra = lsCodigo.Substring(2);
                        lsLetra = lsLetra + " - " + DB.SQLValor("LETRAS", "CODIGO", lsLetra, "NOMBRE", "COMUNES")?.ToString();
                        dgr.Cells["Letra"].Value = lsLetra;
                    }
                }
            }
            // Ajustar an ancho colum descirpción
            if (ewgridContadores.Columns.Count > 1)
                ewgridContadores.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Handles the client reset button. Setting Text alone reaches the configuration object
        /// only when the box validates, so WriteValue pushes the default at once; the DesignMode
        /// check keeps the designer from reading SERVICES.
        /// </summary>
        private void ewBtExpressionOrig_Click(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            ewtextboxNotifEmailCliente.Text = SERVICES._ExpresionNotificacionEmailCliente;
            if (ewtextboxNotifEmailCliente.DataBindings.Count > 0)
                ewtextboxNotifEmailCliente.DataBindings[0].WriteValue();
        }
        /// <summary>
        /// Same reset as the client text, for the technician notice text.
        /// </summary>
        private void ewbuttonResetTextoMailTecnico_Click(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            ewtextboxNotifEmailTecnico.Text = SERVICES._ExpresionNotificacionEmailTecnico;
            if (ewtextboxNotifEmailTecnico.DataBindings.Count > 0)
                ewtextboxNotifEmailTecnico.DataBindings[0].WriteValue();

        }
        /// <summary>
        /// Same reset as the client text, for the destination technician text.
        /// </summary>
        private void ewbuttonResetTextoMailTecnicoDestino_Click(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            ewtextboxNotifEmailTecnicoDestino.Text = SERVICES._ExpresionNotificacionEmailTecnicoDestino;
            if (ewtextboxNotifEmailTecnicoDestino.DataBindings.Count > 0)
                ewtextboxNotifEmailTecnicoDestino.DataBindings[0].WriteValue();

        }

        /// <summary>
        /// Shows a fixed explanation of the regularisation type field.
        /// </summary>
        private void ewbuttonTipoRegulariInfo_Click(object sender, EventArgs e)
        {
            FUNCTIONS._MessageBox("Código de tipo de regularización que se asignará al albarán de regularización generado a partir del material de un servicio.");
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
        /// Designer layout. The code lists for the four lookup boxes come from the resource file.
        /// The Click handlers for the three reset buttons and the info button are wired here, with
        /// the client reset button calling ewBtExpressionOrig_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServicesConfig));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewToolTipCfg = new ewToolTip();
            this.ewtabcontrolConfig = new ewtabcontrol();
            this.tabPageGeneral = new TabPage();
            this.ewtablelayoutpanel2 = new ewFlowLayoutPanel();
            this.ewPanelTitulo2 = new ewPanelTitulo();
            this.ewpanel2 = new ewpanel();
            this.ewbuttonTipoRegulariInfo = new ewbutton();
            this.ewlabel9 = new ewlabel();
            this.txtTipoRegulari1 = new txtTipoRegulari();
            this.txtSerieDefecto = new txtSerie();
            this.ewlabelSerie = new ewlabel();
            this.txtTipoIvaServicios = new txtTipoIva();
            this.ewTipoIva = new ewlabel();
            this.ewPanelTitulo4 = new ewPanelTitulo();
            this.ewpanel4 = new ewpanel();
            this.txtEstadoCerrar = new txtEstServ();
            this.ewlabel5 = new ewlabel();
            this.txtEstadoDefecto = new txtEstServ();
            this.ewlabel4 = new ewlabel();
            this.ewPanelTitulo3 = new ewPanelTitulo();
            this.ewpanel3 = new ewpanel();
            this.ewtablelayoutpanel3 = new ewtablelayoutpanel();
            this.ckPermitirCosteTecnicos = new ewcheckbox();
            this.ckPermitirAnulacion = new ewcheckbox();
            this.ewcheckboxMensajeCliente = new ewcheckbox();
            this.ckPermitirCosteMaterial = new ewcheckbox();
            this.ewcheckboxColPreMat = new ewcheckbox();
            this.ewcheckboxDocumentoDefecto = new ewcheckbox();
            this.ewPanelTitulo6 = new ewPanelTitulo();
            this.ewpanel5 = new ewpanel();
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables = new ewcheckbox();
            this.ewlabelprecioalb = new ewlabel();
            this.ewcomboboxprecioalb = new ewcombobox();
            this.tabPageContadores = new TabPage();
            this.ewgridContadores = new ewgrid();
            this.tabPage1 = new TabPage();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewPanelTitulo1 = new ewPanelTitulo();
            this.ewpanel1 = new ewpanel();
            this.ewlabel2 = new ewlabel();
            this.ewtextboxTextAdiServ = new ewtextbox();
            this.txtReportSelectorExterno = new brinoria.ewbase.UserControls.txtReportSelector();
            this.txtReportSelectorInterno = new brinoria.ewbase.UserControls.txtReportSelector();
            this.ewlabel3 = new ewlabel();
            this.ewlabel1 = new ewlabel();
            this.tabPageEmail = new TabPage();
            this.ewbuttonResetTextoMailTecnicoDestino = new ewbutton();
            this.ewtextboxNotifEmailTecnicoDestino = new ewtextbox();
            this.ewlabel6 = new ewlabel();
            this.ewlabel8 = new ewlabel();
            this.ewtextboxNotifEmailCliente = new ewtextbox();
            this.ewbuttonResetTextoMailTecnico = new ewbutton();
            this.ewlabel7 = new ewlabel();
            this.ewbuttonResetTextoMailCliente = new ewbutton();
            this.ewtextboxNotifEmailTecnico = new ewtextbox();
            this.abortableBackgroundWorker1 = new AbortableBackgroundWorker();
            this.ewtabcontrolConfig.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo4.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewPanelTitulo6.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.tabPageContadores.SuspendLayout();
            ((ISupportInitialize)(this.ewgridContadores)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.tabPageEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtabcontrolConfig
            // 
            this.ewtabcontrolConfig._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtabcontrolConfig.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrolConfig.Controls.Add(this.tabPageContadores);
            this.ewtabcontrolConfig.Controls.Add(this.tabPage1);
            this.ewtabcontrolConfig.Controls.Add(this.tabPageEmail);
            this.ewtabcontrolConfig.Dock = DockStyle.Fill;
            this.ewtabcontrolConfig.Font = new Font("Arial", 9.5F);
            this.ewtabcontrolConfig.Location = new Point(0, 0);
            this.ewtabcontrolConfig.Name = "ewtabcontrolConfig";
            this.ewtabcontrolConfig.SelectedIndex = 0;
            this.ewtabcontrolConfig.Size = new Size(594, 382);
            this.ewtabcontrolConfig.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewtablelayoutpanel2);
            this.tabPageGeneral.Location = new Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new Padding(3);
            this.tabPageGeneral.Size = new Size(586, 353);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo4);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel4);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo3);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel3);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo6);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel5);
            this.ewtablelayoutpanel2.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new Point(3, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.Size = new Size(583, 437);
            this.ewtablelayoutpanel2.TabIndex = 1;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo2._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new Size(581, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "General";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = SystemColors.Control;
            this.ewPanelTitulo2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo2.Location = new Point(0, 0);
            this.ewPanelTitulo2.Margin = new Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new Size(581, 26);
            this.ewPanelTitulo2.TabIndex = 0;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewbuttonTipoRegulariInfo);
            this.ewpanel2.Controls.Add(this.ewlabel9);
            this.ewpanel2.Controls.Add(this.txtTipoRegulari1);
            this.ewpanel2.Controls.Add(this.txtSerieDefecto);
            this.ewpanel2.Controls.Add(this.ewlabelSerie);
            this.ewpanel2.Controls.Add(this.txtTipoIvaServicios);
            this.ewpanel2.Controls.Add(this.ewTipoIva);
            this.ewpanel2.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new Point(0, 26);
            this.ewpanel2.Margin = new Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new Padding(0, 0, 0, 10);
            this.ewpanel2.Size = new Size(521, 58);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewbuttonTipoRegulariInfo
            // 
            this.ewbuttonTipoRegulariInfo._Localizacion = LocalizacionOpcion.Traducir;
            this.ewbuttonTipoRegulariInfo._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonTipoRegulariInfo._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonTipoRegulariInfo._Tooltip = "Cambios en la configuración de empresa al activar facturación certificada";
            this.ewbuttonTipoRegulariInfo.Font = new Font("Segoe UI", 9.5F);
            this.ewbuttonTipoRegulariInfo.Location = new Point(162, 29);
            this.ewbuttonTipoRegulariInfo.Name = "ewbuttonTipoRegulariInfo";
            this.ewbuttonTipoRegulariInfo.Size = new Size(25, 26);
            this.ewbuttonTipoRegulariInfo.TabIndex = 10;
            this.ewbuttonTipoRegulariInfo.TabStop = false;
            this.ewbuttonTipoRegulariInfo.UseVisualStyleBackColor = true;
            this.ewbuttonTipoRegulariInfo.Click += new EventHandler(this.ewbuttonTipoRegulariInfo_Click);
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new Point(12, 33);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new Size(142, 17);
            this.ewlabel9.TabIndex = 2;
            this.ewlabel9.Text = "Tipo de regularización:";
            // 
            // txtTipoRegulari1
            // 
            this.txtTipoRegulari1._Alto_Despleg_Combo = 106;
            this.txtTipoRegulari1._Ancho_Despleg_Combo = 197;
            this.txtTipoRegulari1._AnchoCombo = 0;
            this.txtTipoRegulari1._Autoload_Mante_FirstValue = false;
            this.txtTipoRegulari1._CaracterAncho = ' ';
            this.txtTipoRegulari1._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtTipoRegulari1._ColumnasMultiLine");
            this.txtTipoRegulari1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRegulari1._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRegulari1._DesactivarRespuestasAutomaticas = false;
            this.txtTipoRegulari1._DescripcionError = "";
            this.txtTipoRegulari1._DescripcionOpcional = null;
            this.txtTipoRegulari1._EditMode = false;
            this.txtTipoRegulari1._EsOpcionalConfigUser = false;
            this.txtTipoRegulari1._Font = new Font("Segoe UI", 9.5F);
            this.txtTipoRegulari1._ListaTodosCodigos = (List<string>)resources.GetObject("txtTipoRegulari1._ListaTodosCodigos");
            this.txtTipoRegulari1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRegulari1._Mostrar_Mensaje = true;
            this.txtTipoRegulari1._PermitirConfigUser = true;
            this.txtTipoRegulari1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRegulari1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRegulari1._UsuarioPermiteConfigUser = false;
            this.txtTipoRegulari1.Font = new Font("Segoe UI", 9.5F);
            this.txtTipoRegulari1.Location = new Point(189, 30);
            this.txtTipoRegulari1.Margin = new Padding(2);
            this.txtTipoRegulari1.Name = "txtTipoRegulari1";
            this.txtTipoRegulari1.Size = new Size(315, 25);
            this.txtTipoRegulari1.TabIndex = 3;
            // 
            // txtSerieDefecto
            // 
            this.txtSerieDefecto._Alto_Despleg_Combo = 106;
            this.txtSerieDefecto._Ancho_Despleg_Combo = 197;
            this.txtSerieDefecto._AnchoCombo = 0;
            this.txtSerieDefecto._Autoload_Mante_FirstValue = false;
            this.txtSerieDefecto._CaracterAncho = ' ';
            this.txtSerieDefecto._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtSerieDefecto._ColumnasMultiLine");
            this.txtSerieDefecto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieDefecto._CrearManteSiCodigoNoExiste = true;
            this.txtSerieDefecto._DesactivarRespuestasAutomaticas = false;
            this.txtSerieDefecto._DescripcionError = "";
            this.txtSerieDefecto._DescripcionOpcional = null;
            this.txtSerieDefecto._EditMode = false;
            this.txtSerieDefecto._EsOpcionalConfigUser = false;
            this.txtSerieDefecto._Font = new Font("Segoe UI", 9.5F);
            this.txtSerieDefecto._ListaTodosCodigos = (List<string>)resources.GetObject("txtSerieDefecto._ListaTodosCodigos");
            this.txtSerieDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieDefecto._Mostrar_Mensaje = true;
            this.txtSerieDefecto._PermitirConfigUser = true;
            this.txtSerieDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieDefecto._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieDefecto._UsuarioPermiteConfigUser = false;
            this.txtSerieDefecto.Font = new Font("Segoe UI", 9.5F);
            this.txtSerieDefecto.Location = new Point(189, 2);
            this.txtSerieDefecto.Margin = new Padding(2);
            this.txtSerieDefecto.Name = "txtSerieDefecto";
            this.txtSerieDefecto.Size = new Size(330, 25);
            this.txtSerieDefecto.TabIndex = 1;
            // 
            // ewlabelSerie
            // 
            this.ewlabelSerie._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabelSerie.AutoSize = true;
            this.ewlabelSerie.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelSerie.Location = new Point(12, 5);
            this.ewlabelSerie.Name = "ewlabelSerie";
            this.ewlabelSerie.Size = new Size(113, 17);
            this.ewlabelSerie.TabIndex = 0;
            this.ewlabelSerie.Text = "Serie por defecto:";
            // 
            // txtTipoIvaServicios
            // 
            this.txtTipoIvaServicios._Alto_Despleg_Combo = 106;
            this.txtTipoIvaServicios._Ancho_Despleg_Combo = 197;
            this.txtTipoIvaServicios._AnchoCombo = 0;
            this.txtTipoIvaServicios._Autoload_Mante_FirstValue = false;
            this.txtTipoIvaServicios._CaracterAncho = ' ';
            this.txtTipoIvaServicios._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtTipoIvaServicios._ColumnasMultiLine");
            this.txtTipoIvaServicios._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIvaServicios._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIvaServicios._DesactivarRespuestasAutomaticas = false;
            this.txtTipoIvaServicios._DescripcionError = "";
            this.txtTipoIvaServicios._DescripcionOpcional = null;
            this.txtTipoIvaServicios._EditMode = false;
            this.txtTipoIvaServicios._EsOpcionalConfigUser = false;
            this.txtTipoIvaServicios._Font = new Font("Segoe UI", 9.5F);
            this.txtTipoIvaServicios._ListaTodosCodigos = (List<string>)resources.GetObject("txtTipoIvaServicios._ListaTodosCodigos");
            this.txtTipoIvaServicios._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIvaServicios._Mostrar_Mensaje = true;
            this.txtTipoIvaServicios._MostrarBotonesAdicionales = true;
            this.txtTipoIvaServicios._PermitirConfigUser = true;
            this.txtTipoIvaServicios._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIvaServicios._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIvaServicios._TooltipParaTextBox = null;
            this.txtTipoIvaServicios._UsuarioPermiteConfigUser = false;
            this.txtTipoIvaServicios.Font = new Font("Segoe UI", 9.5F);
            this.txtTipoIvaServicios.Location = new Point(189, 2);
            this.txtTipoIvaServicios.Margin = new Padding(2);
            this.txtTipoIvaServicios.Name = "txtTipoIvaServicios";
            this.txtTipoIvaServicios.Size = new Size(268, 25);
            this.txtTipoIvaServicios.TabIndex = 1;
            this.txtTipoIvaServicios.Visible = false;
            // 
            // ewTipoIva
            // 
            this.ewTipoIva._Localizacion = LocalizacionOpcion.Traducir;
            this.ewTipoIva.AutoSize = true;
            this.ewTipoIva.Font = new Font("Segoe UI", 9.5F);
            this.ewTipoIva.Location = new Point(12, 6);
            this.ewTipoIva.Name = "ewTipoIva";
            this.ewTipoIva.Size = new Size(132, 17);
            this.ewTipoIva.TabIndex = 0;
            this.ewTipoIva.Text = "Tipo de IVA servicios:";
            this.ewTipoIva.Visible = false;
            // 
            // ewPanelTitulo4
            // 
            this.ewPanelTitulo4._Panel.AllowDrop = true;
            this.ewPanelTitulo4._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo4._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo4._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo4._Panel.Margin = new Padding(4);
            this.ewPanelTitulo4._Panel.Name = "_Panel";
            this.ewPanelTitulo4._Panel.Size = new Size(581, 26);
            this.ewPanelTitulo4._Panel.TabIndex = 1;
            this.ewPanelTitulo4._Titulo = "Estados";
            this.ewPanelTitulo4.AllowDrop = true;
            this.ewPanelTitulo4.BackColor = SystemColors.Control;
            this.ewPanelTitulo4.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo4.Location = new Point(0, 84);
            this.ewPanelTitulo4.Margin = new Padding(0);
            this.ewPanelTitulo4.Name = "ewPanelTitulo4";
            this.ewPanelTitulo4.Size = new Size(581, 26);
            this.ewPanelTitulo4.TabIndex = 1;
            this.ewPanelTitulo4.TabStop = false;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.txtEstadoCerrar);
            this.ewpanel4.Controls.Add(this.ewlabel5);
            this.ewpanel4.Controls.Add(this.txtEstadoDefecto);
            this.ewpanel4.Controls.Add(this.ewlabel4);
            this.ewpanel4.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new Point(0, 110);
            this.ewpanel4.Margin = new Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new Padding(0, 0, 0, 10);
            this.ewpanel4.Size = new Size(459, 58);
            this.ewpanel4.TabIndex = 2;
            // 
            // txtEstadoCerrar
            // 
            this.txtEstadoCerrar._Alto_Despleg_Combo = 106;
            this.txtEstadoCerrar._Ancho_Despleg_Combo = 197;
            this.txtEstadoCerrar._AnchoCombo = 0;
            this.txtEstadoCerrar._Autoload_Mante_FirstValue = false;
            this.txtEstadoCerrar._CaracterAncho = ' ';
            this.txtEstadoCerrar._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtEstadoCerrar._ColumnasMultiLine");
            this.txtEstadoCerrar._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEstadoCerrar._CrearManteSiCodigoNoExiste = true;
            this.txtEstadoCerrar._DesactivarRespuestasAutomaticas = false;
            this.txtEstadoCerrar._DescripcionError = "";
            this.txtEstadoCerrar._DescripcionOpcional = null;
            this.txtEstadoCerrar._EditMode = false;
            this.txtEstadoCerrar._EsOpcionalConfigUser = false;
            this.txtEstadoCerrar._Font = new Font("Segoe UI", 9.5F);
            this.txtEstadoCerrar._ListaTodosCodigos = (List<string>)resources.GetObject("txtEstadoCerrar._ListaTodosCodigos");
            this.txtEstadoCerrar._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEstadoCerrar._Mostrar_Mensaje = true;
            this.txtEstadoCerrar._PermitirConfigUser = true;
            this.txtEstadoCerrar._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEstadoCerrar._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEstadoCerrar._UsuarioPermiteConfigUser = false;
            this.txtEstadoCerrar.Font = new Font("Segoe UI", 9.5F);
            this.txtEstadoCerrar.Location = new Point(189, 30);
            this.txtEstadoCerrar.Margin = new Padding(2);
            this.txtEstadoCerrar.Name = "txtEstadoCerrar";
            this.txtEstadoCerrar.Size = new Size(268, 25);
            this.txtEstadoCerrar.TabIndex = 3;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new Point(12, 33);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new Size(170, 17);
            this.ewlabel5.TabIndex = 2;
            this.ewlabel5.Text = "Estado al cerrar un servicio:";
            // 
            // txtEstadoDefecto
            // 
            this.txtEstadoDefecto._Alto_Despleg_Combo = 106;
            this.txtEstadoDefecto._Ancho_Despleg_Combo = 197;
            this.txtEstadoDefecto._AnchoCombo = 0;
            this.txtEstadoDefecto._Autoload_Mante_FirstValue = false;
            this.txtEstadoDefecto._CaracterAncho = ' ';
            this.txtEstadoDefecto._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtEstadoDefecto._ColumnasMultiLine");
            this.txtEstadoDefecto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEstadoDefecto._CrearManteSiCodigoNoExiste = true;
            this.txtEstadoDefecto._DesactivarRespuestasAutomaticas = false;
            this.txtEstadoDefecto._DescripcionError = "";
            this.txtEstadoDefecto._DescripcionOpcional = null;
            this.txtEstadoDefecto._EditMode = false;
            this.txtEstadoDefecto._EsOpcionalConfigUser = false;
            this.txtEstadoDefecto._Font = new Font("Segoe UI", 9.5F);
            this.txtEstadoDefecto._ListaTodosCodigos = (List<string>)resources.GetObject("txtEstadoDefecto._ListaTodosCodigos");
            this.txtEstadoDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEstadoDefecto._Mostrar_Mensaje = true;
            this.txtEstadoDefecto._PermitirConfigUser = true;
            this.txtEstadoDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEstadoDefecto._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEstadoDefecto._UsuarioPermiteConfigUser = false;
            this.txtEstadoDefecto.Font = new Font("Segoe UI", 9.5F);
            this.txtEstadoDefecto.Location = new Point(189, 2);
            this.txtEstadoDefecto.Margin = new Padding(2);
            this.txtEstadoDefecto.Name = "txtEstadoDefecto";
            this.txtEstadoDefecto.Size = new Size(268, 25);
            this.txtEstadoDefecto.TabIndex = 1;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new Point(12, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new Size(124, 17);
            this.ewlabel4.TabIndex = 0;
            this.ewlabel4.Text = "Estado por defecto:";
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo3._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new Size(581, 26);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Opciones";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = SystemColors.Control;
            this.ewPanelTitulo3.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo3.Location = new Point(0, 168);
            this.ewPanelTitulo3.Margin = new Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new Size(581, 26);
            this.ewPanelTitulo3.TabIndex = 3;
            this.ewPanelTitulo3.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewtablelayoutpanel3);
            this.ewpanel3.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new Point(0, 194);
            this.ewpanel3.Margin = new Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new Size(581, 81);
            this.ewpanel3.TabIndex = 4;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 2;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 46.2766F));
            this.ewtablelayoutpanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 53.7234F));
            this.ewtablelayoutpanel3.Controls.Add(this.ckPermitirCosteTecnicos, 0, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ckPermitirAnulacion, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewcheckboxMensajeCliente, 1, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ckPermitirCosteMaterial, 0, 2);
            this.ewtablelayoutpanel3.Controls.Add(this.ewcheckboxColPreMat, 1, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewcheckboxDocumentoDefecto, 1, 2);
            this.ewtablelayoutpanel3.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new Point(14, 0);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 3;
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel3.Size = new Size(564, 81);
            this.ewtablelayoutpanel3.TabIndex = 1;
            // 
            // ckPermitirCosteTecnicos
            // 
            this.ckPermitirCosteTecnicos._DescripcionError = "";
            this.ckPermitirCosteTecnicos._DescripcionOpcional = null;
            this.ckPermitirCosteTecnicos._EditMode = false;
            this.ckPermitirCosteTecnicos._EsOpcionalConfigUser = false;
            this.ckPermitirCosteTecnicos._GuardarEnSettings = false;
            this.ckPermitirCosteTecnicos._OpcionConfiguracion = "";
            this.ckPermitirCosteTecnicos._PermitirConfigUser = true;
            this.ckPermitirCosteTecnicos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ckPermitirCosteTecnicos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ckPermitirCosteTecnicos._UsuarioPermiteConfigUser = false;
            this.ckPermitirCosteTecnicos.AutoSize = true;
            this.ckPermitirCosteTecnicos.Checked = true;
            this.ckPermitirCosteTecnicos.CheckState = CheckState.Checked;
            this.ckPermitirCosteTecnicos.Font = new Font("Segoe UI", 9.5F);
            this.ckPermitirCosteTecnicos.Location = new Point(3, 30);
            this.ckPermitirCosteTecnicos.Name = "ckPermitirCosteTecnicos";
            this.ckPermitirCosteTecnicos.Size = new Size(235, 21);
            this.ckPermitirCosteTecnicos.TabIndex = 1;
            this.ckPermitirCosteTecnicos.Text = "Permitir modificar coste en técnicos";
            this.ckPermitirCosteTecnicos.UseVisualStyleBackColor = true;
            // 
            // ckPermitirAnulacion
            // 
            this.ckPermitirAnulacion._DescripcionError = "";
            this.ckPermitirAnulacion._DescripcionOpcional = null;
            this.ckPermitirAnulacion._EditMode = false;
            this.ckPermitirAnulacion._EsOpcionalConfigUser = false;
            this.ckPermitirAnulacion._GuardarEnSettings = false;
            this.ckPermitirAnulacion._OpcionConfiguracion = "";
            this.ckPermitirAnulacion._PermitirConfigUser = true;
            this.ckPermitirAnulacion._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ckPermitirAnulacion._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ckPermitirAnulacion._UsuarioPermiteConfigUser = false;
            this.ckPermitirAnulacion.AutoSize = true;
            this.ckPermitirAnulacion.Font = new Font("Segoe UI", 9.5F);
            this.ckPermitirAnulacion.Location = new Point(3, 3);
            this.ckPermitirAnulacion.Name = "ckPermitirAnulacion";
            this.ckPermitirAnulacion.Size = new Size(204, 21);
            this.ckPermitirAnulacion.TabIndex = 0;
            this.ckPermitirAnulacion.Text = "Permitir anulación de servicios";
            this.ckPermitirAnulacion.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxMensajeCliente
            // 
            this.ewcheckboxMensajeCliente._DescripcionError = "";
            this.ewcheckboxMensajeCliente._DescripcionOpcional = null;
            this.ewcheckboxMensajeCliente._EditMode = false;
            this.ewcheckboxMensajeCliente._EsOpcionalConfigUser = false;
            this.ewcheckboxMensajeCliente._GuardarEnSettings = false;
            this.ewcheckboxMensajeCliente._OpcionConfiguracion = "";
            this.ewcheckboxMensajeCliente._PermitirConfigUser = true;
            this.ewcheckboxMensajeCliente._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxMensajeCliente._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxMensajeCliente._UsuarioPermiteConfigUser = false;
            this.ewcheckboxMensajeCliente.AutoSize = true;
            this.ewcheckboxMensajeCliente.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxMensajeCliente.Location = new Point(264, 30);
            this.ewcheckboxMensajeCliente.Name = "ewcheckboxMensajeCliente";
            this.ewcheckboxMensajeCliente.Size = new Size(272, 21);
            this.ewcheckboxMensajeCliente.TabIndex = 4;
            this.ewcheckboxMensajeCliente.Text = "Visualizar mensaje de clientes en servicios";
            this.ewcheckboxMensajeCliente.UseVisualStyleBackColor = true;
            // 
            // ckPermitirCosteMaterial
            // 
            this.ckPermitirCosteMaterial._DescripcionError = "";
            this.ckPermitirCosteMaterial._DescripcionOpcional = null;
            this.ckPermitirCosteMaterial._EditMode = false;
            this.ckPermitirCosteMaterial._EsOpcionalConfigUser = false;
            this.ckPermitirCosteMaterial._GuardarEnSettings = false;
            this.ckPermitirCosteMaterial._OpcionConfiguracion = "";
            this.ckPermitirCosteMaterial._PermitirConfigUser = true;
            this.ckPermitirCosteMaterial._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ckPermitirCosteMaterial._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ckPermitirCosteMaterial._UsuarioPermiteConfigUser = false;
            this.ckPermitirCosteMaterial.AutoSize = true;
            this.ckPermitirCosteMaterial.Checked = true;
            this.ckPermitirCosteMaterial.CheckState = CheckState.Checked;
            this.ckPermitirCosteMaterial.Font = new Font("Segoe UI", 9.5F);
            this.ckPermitirCosteMaterial.Location = new Point(3, 57);
            this.ckPermitirCosteMaterial.Name = "ckPermitirCosteMaterial";
            this.ckPermitirCosteMaterial.Size = new Size(239, 21);
            this.ckPermitirCosteMaterial.TabIndex = 2;
            this.ckPermitirCosteMaterial.Text = "Permitir modificar coste en material ";
            this.ckPermitirCosteMaterial.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxColPreMat
            // 
            this.ewcheckboxColPreMat._DescripcionError = "";
            this.ewcheckboxColPreMat._DescripcionOpcional = null;
            this.ewcheckboxColPreMat._EditMode = false;
            this.ewcheckboxColPreMat._EsOpcionalConfigUser = false;
            this.ewcheckboxColPreMat._GuardarEnSettings = false;
            this.ewcheckboxColPreMat._OpcionConfiguracion = "";
            this.ewcheckboxColPreMat._PermitirConfigUser = true;
            this.ewcheckboxColPreMat._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxColPreMat._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxColPreMat._UsuarioPermiteConfigUser = false;
            this.ewcheckboxColPreMat.AutoSize = true;
            this.ewcheckboxColPreMat.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxColPreMat.Location = new Point(264, 3);
            this.ewcheckboxColPreMat.Name = "ewcheckboxColPreMat";
            this.ewcheckboxColPreMat.Size = new Size(256, 21);
            this.ewcheckboxColPreMat.TabIndex = 3;
            this.ewcheckboxColPreMat.Text = "Mostrar columna de precio en material";
            this.ewcheckboxColPreMat.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxDocumentoDefecto
            // 
            this.ewcheckboxDocumentoDefecto._DescripcionError = "";
            this.ewcheckboxDocumentoDefecto._DescripcionOpcional = null;
            this.ewcheckboxDocumentoDefecto._EditMode = false;
            this.ewcheckboxDocumentoDefecto._EsOpcionalConfigUser = false;
            this.ewcheckboxDocumentoDefecto._GuardarEnSettings = false;
            this.ewcheckboxDocumentoDefecto._OpcionConfiguracion = "";
            this.ewcheckboxDocumentoDefecto._PermitirConfigUser = true;
            this.ewcheckboxDocumentoDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxDocumentoDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxDocumentoDefecto._UsuarioPermiteConfigUser = false;
            this.ewcheckboxDocumentoDefecto.AutoSize = true;
            this.ewcheckboxDocumentoDefecto.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxDocumentoDefecto.Location = new Point(264, 57);
            this.ewcheckboxDocumentoDefecto.Name = "ewcheckboxDocumentoDefecto";
            this.ewcheckboxDocumentoDefecto.Size = new Size(297, 21);
            this.ewcheckboxDocumentoDefecto.TabIndex = 5;
            this.ewcheckboxDocumentoDefecto.Text = "Visualizar documento por defecto en servicios";
            this.ewcheckboxDocumentoDefecto.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo6
            // 
            this.ewPanelTitulo6._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo6._Panel.Name = "_Panel";
            this.ewPanelTitulo6._Panel.Size = new Size(200, 100);
            this.ewPanelTitulo6._Panel.TabIndex = 1;
            this.ewPanelTitulo6._Titulo = "Generación albarán de venta/factura";
            this.ewPanelTitulo6.AllowDrop = true;
            this.ewPanelTitulo6.BackColor = SystemColors.Control;
            this.ewPanelTitulo6.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo6.Location = new Point(0, 275);
            this.ewPanelTitulo6.Margin = new Padding(0);
            this.ewPanelTitulo6.Name = "ewPanelTitulo6";
            this.ewPanelTitulo6.Size = new Size(581, 26);
            this.ewPanelTitulo6.TabIndex = 6;
            this.ewPanelTitulo6.TabStop = false;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewcheckboxNoIncluirInformacionCostesNoFacturables);
            this.ewpanel5.Controls.Add(this.ewlabelprecioalb);
            this.ewpanel5.Controls.Add(this.ewcomboboxprecioalb);
            this.ewpanel5.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new Point(0, 301);
            this.ewpanel5.Margin = new Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new Size(581, 68);
            this.ewpanel5.TabIndex = 7;
            // 
            // ewcheckboxNoIncluirInformacionCostesNoFacturables
            // 
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._DescripcionError = "";
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._DescripcionOpcional = null;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._EditMode = false;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._EsOpcionalConfigUser = false;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._GuardarEnSettings = false;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._OpcionConfiguracion = "";
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._PermitirConfigUser = true;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables._UsuarioPermiteConfigUser = false;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.AutoSize = true;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.Location = new Point(17, 30);
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.Name = "ewcheckboxNoIncluirInformacionCostesNoFacturables";
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.Size = new Size(491, 21);
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.TabIndex = 9;
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.Text = "No incluir información de costes no facturables al generar documento venta";
            this.ewcheckboxNoIncluirInformacionCostesNoFacturables.UseVisualStyleBackColor = true;
            // 
            // ewlabelprecioalb
            // 
            this.ewlabelprecioalb._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabelprecioalb.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelprecioalb.Location = new Point(12, 0);
            this.ewlabelprecioalb.Name = "ewlabelprecioalb";
            this.ewlabelprecioalb.Size = new Size(146, 23);
            this.ewlabelprecioalb.TabIndex = 5;
            this.ewlabelprecioalb.Text = "Precio de venta según:";
            this.ewlabelprecioalb.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ewcomboboxprecioalb
            // 
            this.ewcomboboxprecioalb._DescripcionError = "";
            this.ewcomboboxprecioalb._DescripcionOpcional = null;
            this.ewcomboboxprecioalb._EditMode = false;
            this.ewcomboboxprecioalb._ErrorValidation = false;
            this.ewcomboboxprecioalb._EsOpcionalConfigUser = false;
            this.ewcomboboxprecioalb._Localizacion = LocalizacionOpcion.Traducir;
            this.ewcomboboxprecioalb._PermitirConfigUser = true;
            this.ewcomboboxprecioalb._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcomboboxprecioalb._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcomboboxprecioalb._UsuarioPermiteConfigUser = false;
            this.ewcomboboxprecioalb.BackColor = SystemColors.Window;
            this.ewcomboboxprecioalb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcomboboxprecioalb.Font = new Font("Segoe UI", 9.5F);
            this.ewcomboboxprecioalb.ForeColor = SystemColors.ControlText;
            this.ewcomboboxprecioalb.FormattingEnabled = true;
            this.ewcomboboxprecioalb.Location = new Point(189, 1);
            this.ewcomboboxprecioalb.Name = "ewcomboboxprecioalb";
            this.ewcomboboxprecioalb.Size = new Size(156, 24);
            this.ewcomboboxprecioalb.TabIndex = 6;
            // 
            // tabPageContadores
            // 
            this.tabPageContadores.BackColor = SystemColors.Control;
            this.tabPageContadores.Controls.Add(this.ewgridContadores);
            this.tabPageContadores.Location = new Point(4, 25);
            this.tabPageContadores.Name = "tabPageContadores";
            this.tabPageContadores.Padding = new Padding(10);
            this.tabPageContadores.Size = new Size(586, 353);
            this.tabPageContadores.TabIndex = 1;
            this.tabPageContadores.Text = "Contadores";
            // 
            // ewgridContadores
            // 
            this.ewgridContadores._BackgroundColor = SystemColors.Window;
            this.ewgridContadores._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridContadores._DescripcionOpcional = null;
            this.ewgridContadores._EditMode = false;
            this.ewgridContadores._EsOpcionalConfigUser = false;
            this.ewgridContadores._PermitirConfigUser = false;
            this.ewgridContadores._UsuarioPermiteConfigUser = false;
            this.ewgridContadores.AllowUserToAddRows = false;
            this.ewgridContadores.AllowUserToDeleteRows = false;
            this.ewgridContadores.AllowUserToResizeRows = false;
            this.ewgridContadores.BackgroundColor = SystemColors.Window;
            this.ewgridContadores.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridContadores.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridContadores.EnableHeadersVisualStyles = false;
            this.ewgridContadores.Font = new Font("Segoe UI", 9.5F);
            this.ewgridContadores.Location = new Point(10, 10);
            this.ewgridContadores.Name = "ewgridContadores";
            this.ewgridContadores.RowHeadersVisible = false;
            this.ewgridContadores.Size = new Size(540, 250);
            this.ewgridContadores.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewtablelayoutpanel1);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(586, 353);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Impresión";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(3, 3);
            this.ewtablelayoutpanel1.Margin = new Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new Size(580, 347);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(580, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Informes";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Dock = DockStyle.Fill;
            this.ewPanelTitulo1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo1.Location = new Point(0, 0);
            this.ewPanelTitulo1.Margin = new Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(580, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.ewtextboxTextAdiServ);
            this.ewpanel1.Controls.Add(this.txtReportSelectorExterno);
            this.ewpanel1.Controls.Add(this.txtReportSelectorInterno);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = DockStyle.Fill;
            this.ewpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new Point(0, 28);
            this.ewpanel1.Margin = new Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new Size(580, 319);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new Point(11, 98);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(204, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Texto adicional para los servicios:";
            // 
            // ewtextboxTextAdiServ
            // 
            this.ewtextboxTextAdiServ._CanChangeStyle = false;
            this.ewtextboxTextAdiServ._DescripcionError = "";
            this.ewtextboxTextAdiServ._DescripcionOpcional = null;
            this.ewtextboxTextAdiServ._EditMode = false;
            this.ewtextboxTextAdiServ._ErrorValidation = false;
            this.ewtextboxTextAdiServ._EsOpcionalConfigUser = false;
            this.ewtextboxTextAdiServ._NoMostrarTecladoTactil = false;
            this.ewtextboxTextAdiServ._PasswordChar = '\0';
            this.ewtextboxTextAdiServ._PermitirConfigUser = true;
            this.ewtextboxTextAdiServ._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxTextAdiServ._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxTextAdiServ._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxTextAdiServ._SoloNumeros = false;
            this.ewtextboxTextAdiServ._Tactil_Teclat_Numeric = false;
            this.ewtextboxTextAdiServ._Tooltip = "";
            this.ewtextboxTextAdiServ._UsuarioPermiteConfigUser = false;
            this.ewtextboxTextAdiServ.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxTextAdiServ.Location = new Point(14, 118);
            this.ewtextboxTextAdiServ.Multiline = true;
            this.ewtextboxTextAdiServ.Name = "ewtextboxTextAdiServ";
            this.ewtextboxTextAdiServ.ScrollBars = ScrollBars.Vertical;
            this.ewtextboxTextAdiServ.Size = new Size(530, 111);
            this.ewtextboxTextAdiServ.TabIndex = 5;
            // 
            // txtReportSelectorExterno
            // 
            this.txtReportSelectorExterno._Codigo = "";
            this.txtReportSelectorExterno._MostrarMante = true;
            this.txtReportSelectorExterno._ReportTemplates = null;
            this.txtReportSelectorExterno._TipoReport = 2;
            this.txtReportSelectorExterno._ValorVacio = false;
            this.txtReportSelectorExterno.Font = new Font("Segoe UI", 9.5F);
            this.txtReportSelectorExterno.Location = new Point(94, 55);
            this.txtReportSelectorExterno.Margin = new Padding(0);
            this.txtReportSelectorExterno.Name = "txtReportSelectorExterno";
            this.txtReportSelectorExterno.Size = new Size(242, 27);
            this.txtReportSelectorExterno.TabIndex = 3;
            // 
            // txtReportSelectorInterno
            // 
            this.txtReportSelectorInterno._Codigo = "";
            this.txtReportSelectorInterno._MostrarMante = true;
            this.txtReportSelectorInterno._ReportTemplates = null;
            this.txtReportSelectorInterno._TipoReport = 1;
            this.txtReportSelectorInterno._ValorVacio = false;
            this.txtReportSelectorInterno.Font = new Font("Segoe UI", 9.5F);
            this.txtReportSelectorInterno.Location = new Point(94, 19);
            this.txtReportSelectorInterno.Margin = new Padding(0);
            this.txtReportSelectorInterno.Name = "txtReportSelectorInterno";
            this.txtReportSelectorInterno.Size = new Size(242, 27);
            this.txtReportSelectorInterno.TabIndex = 1;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new Point(11, 60);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new Size(55, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Externo:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(11, 24);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(52, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Interno:";
            // 
            // tabPageEmail
            // 
            this.tabPageEmail.BackColor = SystemColors.Control;
            this.tabPageEmail.Controls.Add(this.ewbuttonResetTextoMailTecnicoDestino);
            this.tabPageEmail.Controls.Add(this.ewtextboxNotifEmailTecnicoDestino);
            this.tabPageEmail.Controls.Add(this.ewlabel6);
            this.tabPageEmail.Controls.Add(this.ewlabel8);
            this.tabPageEmail.Controls.Add(this.ewtextboxNotifEmailCliente);
            this.tabPageEmail.Controls.Add(this.ewbuttonResetTextoMailTecnico);
            this.tabPageEmail.Controls.Add(this.ewlabel7);
            this.tabPageEmail.Controls.Add(this.ewbuttonResetTextoMailCliente);
            this.tabPageEmail.Controls.Add(this.ewtextboxNotifEmailTecnico);
            this.tabPageEmail.Location = new Point(4, 25);
            this.tabPageEmail.Name = "tabPageEmail";
            this.tabPageEmail.Size = new Size(586, 353);
            this.tabPageEmail.TabIndex = 3;
            this.tabPageEmail.Text = "Email";
            // 
            // ewbuttonResetTextoMailTecnicoDestino
            // 
            this.ewbuttonResetTextoMailTecnicoDestino._Localizacion = LocalizacionOpcion.Traducir;
            this.ewbuttonResetTextoMailTecnicoDestino._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonResetTextoMailTecnicoDestino._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonResetTextoMailTecnicoDestino._Tooltip = "";
            this.ewbuttonResetTextoMailTecnicoDestino.FlatStyle = FlatStyle.Flat;
            this.ewbuttonResetTextoMailTecnicoDestino.Font = new Font("Arial", 9.5F);
            this.ewbuttonResetTextoMailTecnicoDestino.Location = new Point(551, 68);
            this.ewbuttonResetTextoMailTecnicoDestino.Name = "ewbuttonResetTextoMailTecnicoDestino";
            this.ewbuttonResetTextoMailTecnicoDestino.Size = new Size(25, 23);
            this.ewbuttonResetTextoMailTecnicoDestino.TabIndex = 8;
            this.ewbuttonResetTextoMailTecnicoDestino.UseVisualStyleBackColor = true;
            this.ewbuttonResetTextoMailTecnicoDestino.Click += new EventHandler(this.ewbuttonResetTextoMailTecnicoDestino_Click);
            // 
            // ewtextboxNotifEmailTecnicoDestino
            // 
            this.ewtextboxNotifEmailTecnicoDestino._CanChangeStyle = false;
            this.ewtextboxNotifEmailTecnicoDestino._DescripcionError = "";
            this.ewtextboxNotifEmailTecnicoDestino._DescripcionOpcional = null;
            this.ewtextboxNotifEmailTecnicoDestino._EditMode = false;
            this.ewtextboxNotifEmailTecnicoDestino._ErrorValidation = false;
            this.ewtextboxNotifEmailTecnicoDestino._EsOpcionalConfigUser = false;
            this.ewtextboxNotifEmailTecnicoDestino._NoMostrarTecladoTactil = false;
            this.ewtextboxNotifEmailTecnicoDestino._PasswordChar = '\0';
            this.ewtextboxNotifEmailTecnicoDestino._PermitirConfigUser = true;
            this.ewtextboxNotifEmailTecnicoDestino._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNotifEmailTecnicoDestino._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNotifEmailTecnicoDestino._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxNotifEmailTecnicoDestino._SoloNumeros = false;
            this.ewtextboxNotifEmailTecnicoDestino._Tactil_Teclat_Numeric = false;
            this.ewtextboxNotifEmailTecnicoDestino._Tooltip = "";
            this.ewtextboxNotifEmailTecnicoDestino._UsuarioPermiteConfigUser = false;
            this.ewtextboxNotifEmailTecnicoDestino.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxNotifEmailTecnicoDestino.Location = new Point(254, 68);
            this.ewtextboxNotifEmailTecnicoDestino.Name = "ewtextboxNotifEmailTecnicoDestino";
            this.ewtextboxNotifEmailTecnicoDestino.Size = new Size(291, 24);
            this.ewtextboxNotifEmailTecnicoDestino.TabIndex = 7;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new Point(13, 14);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new Size(188, 17);
            this.ewlabel6.TabIndex = 0;
            this.ewlabel6.Text = "Texto notificación email cliente:";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new Point(13, 70);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new Size(239, 17);
            this.ewlabel8.TabIndex = 6;
            this.ewlabel8.Text = "Texto notificación email técnico destino:";
            // 
            // ewtextboxNotifEmailCliente
            // 
            this.ewtextboxNotifEmailCliente._CanChangeStyle = false;
            this.ewtextboxNotifEmailCliente._DescripcionError = "";
            this.ewtextboxNotifEmailCliente._DescripcionOpcional = null;
            this.ewtextboxNotifEmailCliente._EditMode = false;
            this.ewtextboxNotifEmailCliente._ErrorValidation = false;
            this.ewtextboxNotifEmailCliente._EsOpcionalConfigUser = false;
            this.ewtextboxNotifEmailCliente._NoMostrarTecladoTactil = false;
            this.ewtextboxNotifEmailCliente._PasswordChar = '\0';
            this.ewtextboxNotifEmailCliente._PermitirConfigUser = true;
            this.ewtextboxNotifEmailCliente._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNotifEmailCliente._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNotifEmailCliente._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxNotifEmailCliente._SoloNumeros = false;
            this.ewtextboxNotifEmailCliente._Tactil_Teclat_Numeric = false;
            this.ewtextboxNotifEmailCliente._Tooltip = "";
            this.ewtextboxNotifEmailCliente._UsuarioPermiteConfigUser = false;
            this.ewtextboxNotifEmailCliente.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxNotifEmailCliente.Location = new Point(254, 12);
            this.ewtextboxNotifEmailCliente.Name = "ewtextboxNotifEmailCliente";
            this.ewtextboxNotifEmailCliente.Size = new Size(291, 24);
            this.ewtextboxNotifEmailCliente.TabIndex = 1;
            // 
            // ewbuttonResetTextoMailTecnico
            // 
            this.ewbuttonResetTextoMailTecnico._Localizacion = LocalizacionOpcion.Traducir;
            this.ewbuttonResetTextoMailTecnico._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonResetTextoMailTecnico._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonResetTextoMailTecnico._Tooltip = "";
            this.ewbuttonResetTextoMailTecnico.FlatStyle = FlatStyle.Flat;
            this.ewbuttonResetTextoMailTecnico.Font = new Font("Arial", 9.5F);
            this.ewbuttonResetTextoMailTecnico.Location = new Point(551, 40);
            this.ewbuttonResetTextoMailTecnico.Name = "ewbuttonResetTextoMailTecnico";
            this.ewbuttonResetTextoMailTecnico.Size = new Size(25, 23);
            this.ewbuttonResetTextoMailTecnico.TabIndex = 5;
            this.ewbuttonResetTextoMailTecnico.UseVisualStyleBackColor = true;
            this.ewbuttonResetTextoMailTecnico.Click += new EventHandler(this.ewbuttonResetTextoMailTecnico_Click);
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new Point(13, 42);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new Size(226, 17);
            this.ewlabel7.TabIndex = 2;
            this.ewlabel7.Text = "Texto notificación email técnico aviso:";
            // 
            // ewbuttonResetTextoMailCliente
            // 
            this.ewbuttonResetTextoMailCliente._Localizacion = LocalizacionOpcion.Traducir;
            this.ewbuttonResetTextoMailCliente._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbuttonResetTextoMailCliente._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbuttonResetTextoMailCliente._Tooltip = "";
            this.ewbuttonResetTextoMailCliente.FlatStyle = FlatStyle.Flat;
            this.ewbuttonResetTextoMailCliente.Font = new Font("Arial", 9.5F);
            this.ewbuttonResetTextoMailCliente.Location = new Point(551, 13);
            this.ewbuttonResetTextoMailCliente.Name = "ewbuttonResetTextoMailCliente";
            this.ewbuttonResetTextoMailCliente.Size = new Size(25, 23);
            this.ewbuttonResetTextoMailCliente.TabIndex = 4;
            this.ewbuttonResetTextoMailCliente.UseVisualStyleBackColor = true;
            this.ewbuttonResetTextoMailCliente.Click += new EventHandler(this.ewBtExpressionOrig_Click);
            // 
            // ewtextboxNotifEmailTecnico
            // 
            this.ewtextboxNotifEmailTecnico._CanChangeStyle = false;
            this.ewtextboxNotifEmailTecnico._DescripcionError = "";
            this.ewtextboxNotifEmailTecnico._DescripcionOpcional = null;
            this.ewtextboxNotifEmailTecnico._EditMode = false;
            this.ewtextboxNotifEmailTecnico._ErrorValidation = false;
            this.ewtextboxNotifEmailTecnico._EsOpcionalConfigUser = false;
            this.ewtextboxNotifEmailTecnico._NoMostrarTecladoTactil = false;
            this.ewtextboxNotifEmailTecnico._PasswordChar = '\0';
            this.ewtextboxNotifEmailTecnico._PermitirConfigUser = true;
            this.ewtextboxNotifEmailTecnico._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNotifEmailTecnico._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNotifEmailTecnico._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxNotifEmailTecnico._SoloNumeros = false;
            this.ewtextboxNotifEmailTecnico._Tactil_Teclat_Numeric = false;
            this.ewtextboxNotifEmailTecnico._Tooltip = "";
            this.ewtextboxNotifEmailTecnico._UsuarioPermiteConfigUser = false;
            this.ewtextboxNotifEmailTecnico.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxNotifEmailTecnico.Location = new Point(254, 40);
            this.ewtextboxNotifEmailTecnico.Name = "ewtextboxNotifEmailTecnico";
            this.ewtextboxNotifEmailTecnico.Size = new Size(291, 24);
            this.ewtextboxNotifEmailTecnico.TabIndex = 3;
            // 
            // ServicesConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrolConfig);
            this.Name = "ServicesConfig";
            this.Size = new Size(594, 382);
            this.ewtabcontrolConfig.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTitulo4.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.PerformLayout();
            this.ewPanelTitulo6.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.tabPageContadores.ResumeLayout(false);
            ((ISupportInitialize)(this.ewgridContadores)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.tabPageEmail.ResumeLayout(false);
            this.tabPageEmail.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
