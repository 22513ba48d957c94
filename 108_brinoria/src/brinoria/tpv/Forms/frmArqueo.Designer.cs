// The controls that frmArqueo.cs declares and the form's code uses (filter, amounts, grid columns,
// bottom buttons, parked-ticket notice, listings menu, add-on tabs) and the handlers of its pieces
// are written from those uses; the layout values of the controls laid out through
// ApplyResources stand in frmArqueo.resx.
namespace brinoria.tpv.Forms
{
    partial class frmArqueo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArqueo));
            this.txtFecha = new brinoria.objetos.ewdatetime();
            this.ewtblPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.btCalcular = new brinoria.objetos.ewbutton();
            this.ewImagen = new brinoria.objetos.ewImagen();
            this.gridCierreCaja = new brinoria.objetos.ewgrid();
            this.btObservaciones = new brinoria.objetos.ewbutton();
            this.btArqueoCaja = new brinoria.objetos.ewbutton();
            this.txtImporteRetirado = new brinoria.objetos.txtImporte();
            this.txtImporteTecleado = new brinoria.objetos.txtImporte();
            this.txtImporteReposicion = new brinoria.objetos.txtImporte();
            this.txtCaja = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ewCmbTipoArqueo = new brinoria.objetos.ewcombobox();
            this.ewPanelContainer = new brinoria.objetos.ewpanel();
            this.ewPanelFiltro = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.lblFechaFin = new brinoria.objetos.ewlabel();
            this.txtFechaFin = new brinoria.objetos.ewdatetime();
            this.lblCaja = new brinoria.objetos.ewlabel();
            this.lblCajaFin = new brinoria.objetos.ewlabel();
            this.txtCajaFin = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.ewlblTipoArqueo = new brinoria.objetos.ewlabel();
            this.ewchkTodas = new brinoria.objetos.ewcheckbox();
            this.btDesarquear = new brinoria.objetos.ewbutton();
            this.ewPanelImporte = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblRepCaja = new brinoria.objetos.ewlabel();
            this.ewLabelSimboloReposicion = new brinoria.objetos.ewlabel();
            this.lblImpRetirado = new brinoria.objetos.ewlabel();
            this.ewLabelSimboloRetirado = new brinoria.objetos.ewlabel();
            this.lblImpTecleado = new brinoria.objetos.ewlabel();
            this.ewLabelSimboloTecleado = new brinoria.objetos.ewlabel();
            this.ewAvisoAparcado = new brinoria.tpv.UserControls.ewAvisoAparcado();
            this.ewPanelGrid = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDescripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNav = new System.Windows.Forms.DataGridViewImageColumn();
            this.total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewPanelInferior = new brinoria.objetos.ewpanel();
            this.btIVATickets = new brinoria.objetos.ewbutton();
            this.btListados = new brinoria.objetos.ewbutton();
            this.btInformacion = new brinoria.objetos.ewbutton();
            this.btImprimir = new brinoria.objetos.btImprimir();
            this.btImprimirNet = new brinoria.botones.Clases.btImprimir();
            this.Menu_Listados = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ewTabUserControls = new brinoria.objetos.ewTabControlAddOnsManager();
            this.ewTabGeneral = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gridCierreCaja)).BeginInit();
            this.ewtblPrincipal.SuspendLayout();
            this.ewPanelContainer.SuspendLayout();
            this.ewPanelFiltro._Panel.SuspendLayout();
            this.ewPanelFiltro.SuspendLayout();
            this.ewPanelImporte._Panel.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            this.ewPanelGrid._Panel.SuspendLayout();
            this.ewPanelGrid.SuspendLayout();
            this.ewPanelInferior.SuspendLayout();
            this.ewTabUserControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFecha
            // 
            this.txtFecha.CalendarFont = new System.Drawing.Font("Segoe UI", 11F);
            resources.ApplyResources(this.txtFecha, "txtFecha");
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.ValueChanged += new System.EventHandler(this.txtFecha_ValueChanged);
            // 
            // ewtblPrincipal
            // 
            resources.ApplyResources(this.ewtblPrincipal, "ewtblPrincipal");
            this.ewtblPrincipal.ColumnCount = 1;
            this.ewtblPrincipal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtblPrincipal.Controls.Add(this.ewPanelContainer, 0, 0);
            this.ewtblPrincipal.Controls.Add(this.ewPanelImporte, 0, 1);
            this.ewtblPrincipal.Controls.Add(this.ewPanelGrid, 0, 2);
            this.ewtblPrincipal.Name = "ewtblPrincipal";
            this.ewtblPrincipal.RowCount = 3;
            this.ewtblPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtblPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtblPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // btCalcular
            // 
            this.btCalcular.BackColor = System.Drawing.SystemColors.Control;
            this.btCalcular.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCalcular, "btCalcular");
            this.btCalcular.Name = "btCalcular";
            this.btCalcular.UseVisualStyleBackColor = false;
            this.btCalcular.Click += new System.EventHandler(this.btCalcular_Click);
            // 
            // ewImagen
            // 
            resources.ApplyResources(this.ewImagen, "ewImagen");
            this.ewImagen.Image = global::brinoria.images.Properties.Resources.Casio_animado;
            this.ewImagen.Name = "ewImagen";
            this.ewImagen.TabStop = false;
            // 
            // gridCierreCaja
            // 
            this.gridCierreCaja.AllowUserToAddRows = false;
            this.gridCierreCaja.AllowUserToDeleteRows = false;
            this.gridCierreCaja.AllowUserToOrderColumns = false;
            this.gridCierreCaja.AllowUserToResizeRows = false;
            this.gridCierreCaja.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.gridCierreCaja.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.gridCierreCaja, "gridCierreCaja");
            this.gridCierreCaja.GridColor = System.Drawing.Color.LightGray;
            this.gridCierreCaja.MultiSelect = false;
            this.gridCierreCaja.Name = "gridCierreCaja";
            this.gridCierreCaja.ReadOnly = true;
            this.gridCierreCaja.RowHeadersVisible = false;
            this.gridCierreCaja.RowHeadersWidth = 20;
            this.gridCierreCaja.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.gridCierreCaja.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCierreCaja.RowTemplate.Height = 21;
            this.gridCierreCaja.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCierreCaja.AutoGenerateColumns = false;
            this.gridCierreCaja.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.cDescripcion,
            this.cNav,
            this.total});
            this.gridCierreCaja.ShowCellToolTips = false;
            this.gridCierreCaja.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCierreCaja_CellClick);
            this.gridCierreCaja.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridCierreCaja_DataBindingComplete);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ini";
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 30;
            // 
            // cDescripcion
            // 
            this.cDescripcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cDescripcion.DataPropertyName = "descripcion";
            this.cDescripcion.HeaderText = "Descripción";
            this.cDescripcion.Name = "cDescripcion";
            this.cDescripcion.ReadOnly = true;
            // 
            // cNav
            // 
            this.cNav.HeaderText = "";
            this.cNav.Name = "cNav";
            this.cNav.ReadOnly = true;
            this.cNav.Width = 30;
            // 
            // total
            // 
            this.total.DataPropertyName = "total";
            this.total.HeaderText = "Total";
            this.total.Name = "total";
            this.total.ReadOnly = true;
            // 
            // btObservaciones
            // 
            this.btObservaciones.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btObservaciones, "btObservaciones");
            this.btObservaciones.Name = "btObservaciones";
            this.btObservaciones.Click += new System.EventHandler(this.btObservaciones_Click);
            // 
            // btArqueoCaja
            // 
            this.btArqueoCaja.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btArqueoCaja, "btArqueoCaja");
            this.btArqueoCaja.Name = "btArqueoCaja";
            this.btArqueoCaja.UseVisualStyleBackColor = false;
            this.btArqueoCaja.Click += new System.EventHandler(this.btArqueoCaja_Click);
            // 
            // txtImporteRetirado
            // 
            this.txtImporteRetirado.AllowDrop = false;
            this.txtImporteRetirado.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtImporteRetirado.DecimalPlaces = 2;
            this.txtImporteRetirado.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteRetirado.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteRetirado, "txtImporteRetirado");
            this.txtImporteRetirado.Name = "txtImporteRetirado";
            this.txtImporteRetirado.ValueChanged += new System.EventHandler(this.txtImporte_ValueChanged);
            // 
            // txtImporteTecleado
            // 
            this.txtImporteTecleado.AllowDrop = false;
            this.txtImporteTecleado.DecimalPlaces = 2;
            this.txtImporteTecleado.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteTecleado.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteTecleado, "txtImporteTecleado");
            this.txtImporteTecleado.Name = "txtImporteTecleado";
            this.txtImporteTecleado.ValueChanged += new System.EventHandler(this.txtImporteTecleado_ValueChanged);
            // 
            // txtImporteReposicion
            // 
            this.txtImporteReposicion.AllowDrop = false;
            this.txtImporteReposicion.DecimalPlaces = 2;
            this.txtImporteReposicion.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteReposicion.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteReposicion, "txtImporteReposicion");
            this.txtImporteReposicion.Name = "txtImporteReposicion";
            this.txtImporteReposicion.ValueChanged += new System.EventHandler(this.txtImporte_ValueChanged);
            // 
            // txtCaja
            // 
            this.txtCaja._Codigo = "";
            this.txtCaja._ReadOnly = false;
            resources.ApplyResources(this.txtCaja, "txtCaja");
            this.txtCaja.Name = "txtCaja";
            this.txtCaja._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCaja__Codigo_Cambiado);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // ewCmbTipoArqueo
            // 
            this.ewCmbTipoArqueo.DisplayMember = "Text";
            this.ewCmbTipoArqueo.DropDownHeight = 20;
            this.ewCmbTipoArqueo.FormattingEnabled = true;
            this.ewCmbTipoArqueo.Items.AddRange(new object[] {
            resources.GetString("ewCmbTipoArqueo.Items"),
            resources.GetString("ewCmbTipoArqueo.Items1"),
            resources.GetString("ewCmbTipoArqueo.Items2")});
            resources.ApplyResources(this.ewCmbTipoArqueo, "ewCmbTipoArqueo");
            this.ewCmbTipoArqueo.Name = "ewCmbTipoArqueo";
            this.ewCmbTipoArqueo.SelectedIndexChanged += new System.EventHandler(this.ewCmbTipoArqueo_SelectedIndexChanged);
            // 
            // ewPanelContainer
            // 
            this.ewPanelContainer.Controls.Add(this.ewPanelFiltro);
            this.ewPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContainer.Name = "ewPanelContainer";
            this.ewPanelContainer.Size = new System.Drawing.Size(1080, 70);
            this.ewPanelContainer.TabIndex = 0;
            // 
            // ewPanelFiltro
            // 
            this.ewPanelFiltro._Panel.Controls.Add(this.lblFecha);
            this.ewPanelFiltro._Panel.Controls.Add(this.txtFecha);
            this.ewPanelFiltro._Panel.Controls.Add(this.lblFechaFin);
            this.ewPanelFiltro._Panel.Controls.Add(this.txtFechaFin);
            this.ewPanelFiltro._Panel.Controls.Add(this.lblCaja);
            this.ewPanelFiltro._Panel.Controls.Add(this.txtCaja);
            this.ewPanelFiltro._Panel.Controls.Add(this.lblCajaFin);
            this.ewPanelFiltro._Panel.Controls.Add(this.txtCajaFin);
            this.ewPanelFiltro._Panel.Controls.Add(this.ewlblTipoArqueo);
            this.ewPanelFiltro._Panel.Controls.Add(this.ewCmbTipoArqueo);
            this.ewPanelFiltro._Panel.Controls.Add(this.ewchkTodas);
            this.ewPanelFiltro._Panel.Controls.Add(this.btCalcular);
            this.ewPanelFiltro._Panel.Controls.Add(this.btDesarquear);
            this.ewPanelFiltro._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelFiltro._Panel.Name = "_Panel";
            this.ewPanelFiltro._Titulo = "Arqueo";
            this.ewPanelFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelFiltro.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFiltro.Name = "ewPanelFiltro";
            this.ewPanelFiltro.Size = new System.Drawing.Size(1080, 70);
            this.ewPanelFiltro.TabIndex = 0;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(10, 12);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.TabIndex = 0;
            this.lblFecha.Text = "Fecha:";
            // 
            // lblFechaFin
            // 
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Location = new System.Drawing.Point(180, 12);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.TabIndex = 2;
            this.lblFechaFin.Text = "Hasta:";
            this.lblFechaFin.Visible = false;
            // 
            // txtFechaFin
            // 
            this.txtFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaFin.Location = new System.Drawing.Point(225, 8);
            this.txtFechaFin.Name = "txtFechaFin";
            this.txtFechaFin.Size = new System.Drawing.Size(110, 24);
            this.txtFechaFin.TabIndex = 3;
            this.txtFechaFin.Visible = false;
            // 
            // lblCaja
            // 
            this.lblCaja.AutoSize = true;
            this.lblCaja.Location = new System.Drawing.Point(345, 12);
            this.lblCaja.Name = "lblCaja";
            this.lblCaja.TabIndex = 4;
            this.lblCaja.Text = "Caja:";
            // 
            // lblCajaFin
            // 
            this.lblCajaFin.AutoSize = true;
            this.lblCajaFin.Location = new System.Drawing.Point(615, 12);
            this.lblCajaFin.Name = "lblCajaFin";
            this.lblCajaFin.TabIndex = 6;
            this.lblCajaFin.Text = "Hasta:";
            this.lblCajaFin.Visible = false;
            // 
            // txtCajaFin
            // 
            this.txtCajaFin._Codigo = "";
            this.txtCajaFin._ReadOnly = false;
            this.txtCajaFin.Location = new System.Drawing.Point(660, 8);
            this.txtCajaFin.Name = "txtCajaFin";
            this.txtCajaFin.Size = new System.Drawing.Size(220, 25);
            this.txtCajaFin.TabIndex = 7;
            this.txtCajaFin.Visible = false;
            // 
            // ewlblTipoArqueo
            // 
            this.ewlblTipoArqueo.AutoSize = true;
            this.ewlblTipoArqueo.Location = new System.Drawing.Point(615, 12);
            this.ewlblTipoArqueo.Name = "ewlblTipoArqueo";
            this.ewlblTipoArqueo.TabIndex = 8;
            this.ewlblTipoArqueo.Text = "Tipo:";
            // 
            // ewchkTodas
            // 
            this.ewchkTodas.AutoSize = true;
            this.ewchkTodas.Location = new System.Drawing.Point(890, 10);
            this.ewchkTodas.Name = "ewchkTodas";
            this.ewchkTodas.TabIndex = 10;
            this.ewchkTodas.Text = "Todas";
            this.ewchkTodas.UseVisualStyleBackColor = true;
            this.ewchkTodas.Visible = false;
            this.ewchkTodas.CheckedChanged += new System.EventHandler(this.ewchkTodas_CheckedChanged);
            // 
            // btDesarquear
            // 
            this.btDesarquear.Location = new System.Drawing.Point(660, 6);
            this.btDesarquear.Name = "btDesarquear";
            this.btDesarquear.Size = new System.Drawing.Size(110, 28);
            this.btDesarquear.TabIndex = 13;
            this.btDesarquear.Text = "Desarquear";
            this.btDesarquear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDesarquear.Visible = false;
            this.btDesarquear.Click += new System.EventHandler(this.btDesarquear_Click);
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte._Panel.Controls.Add(this.lblRepCaja);
            this.ewPanelImporte._Panel.Controls.Add(this.txtImporteReposicion);
            this.ewPanelImporte._Panel.Controls.Add(this.ewLabelSimboloReposicion);
            this.ewPanelImporte._Panel.Controls.Add(this.lblImpRetirado);
            this.ewPanelImporte._Panel.Controls.Add(this.txtImporteRetirado);
            this.ewPanelImporte._Panel.Controls.Add(this.ewLabelSimboloRetirado);
            this.ewPanelImporte._Panel.Controls.Add(this.lblImpTecleado);
            this.ewPanelImporte._Panel.Controls.Add(this.txtImporteTecleado);
            this.ewPanelImporte._Panel.Controls.Add(this.ewLabelSimboloTecleado);
            this.ewPanelImporte._Panel.Controls.Add(this.btArqueoCaja);
            this.ewPanelImporte._Panel.Controls.Add(this.ewAvisoAparcado);
            this.ewPanelImporte._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImporte._Panel.Name = "_Panel";
            this.ewPanelImporte._Titulo = "Importes";
            this.ewPanelImporte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(1080, 70);
            this.ewPanelImporte.TabIndex = 1;
            // 
            // lblRepCaja
            // 
            this.lblRepCaja.AutoSize = true;
            this.lblRepCaja.Location = new System.Drawing.Point(10, 12);
            this.lblRepCaja.Name = "lblRepCaja";
            this.lblRepCaja.TabIndex = 0;
            this.lblRepCaja.Text = "Reposición en caja:";
            // 
            // ewLabelSimboloReposicion
            // 
            this.ewLabelSimboloReposicion.AutoSize = true;
            this.ewLabelSimboloReposicion.Location = new System.Drawing.Point(242, 12);
            this.ewLabelSimboloReposicion.Name = "ewLabelSimboloReposicion";
            this.ewLabelSimboloReposicion.TabIndex = 2;
            // 
            // lblImpRetirado
            // 
            this.lblImpRetirado.AutoSize = true;
            this.lblImpRetirado.Location = new System.Drawing.Point(270, 12);
            this.lblImpRetirado.Name = "lblImpRetirado";
            this.lblImpRetirado.TabIndex = 3;
            this.lblImpRetirado.Text = "Importe retirado:";
            // 
            // ewLabelSimboloRetirado
            // 
            this.ewLabelSimboloRetirado.AutoSize = true;
            this.ewLabelSimboloRetirado.Location = new System.Drawing.Point(492, 12);
            this.ewLabelSimboloRetirado.Name = "ewLabelSimboloRetirado";
            this.ewLabelSimboloRetirado.TabIndex = 5;
            // 
            // lblImpTecleado
            // 
            this.lblImpTecleado.AutoSize = true;
            this.lblImpTecleado.Location = new System.Drawing.Point(520, 12);
            this.lblImpTecleado.Name = "lblImpTecleado";
            this.lblImpTecleado.TabIndex = 6;
            this.lblImpTecleado.Text = "Importe tecleado:";
            // 
            // ewLabelSimboloTecleado
            // 
            this.ewLabelSimboloTecleado.AutoSize = true;
            this.ewLabelSimboloTecleado.Location = new System.Drawing.Point(742, 12);
            this.ewLabelSimboloTecleado.Name = "ewLabelSimboloTecleado";
            this.ewLabelSimboloTecleado.TabIndex = 8;
            // 
            // ewAvisoAparcado
            // 
            this.ewAvisoAparcado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewAvisoAparcado.Location = new System.Drawing.Point(925, 2);
            this.ewAvisoAparcado.Name = "ewAvisoAparcado";
            this.ewAvisoAparcado.Size = new System.Drawing.Size(142, 35);
            this.ewAvisoAparcado.TabIndex = 10;
            // 
            // ewPanelGrid
            // 
            this.ewPanelGrid._Panel.Controls.Add(this.ewImagen);
            this.ewPanelGrid._Panel.Controls.Add(this.gridCierreCaja);
            this.ewPanelGrid._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGrid._Panel.Name = "_Panel";
            this.ewPanelGrid._Titulo = "Cierre de caja";
            this.ewPanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new System.Drawing.Size(1080, 450);
            this.ewPanelGrid.TabIndex = 2;
            // 
            // ewPanelInferior
            // 
            this.ewPanelInferior.Controls.Add(this.btObservaciones);
            this.ewPanelInferior.Controls.Add(this.btIVATickets);
            this.ewPanelInferior.Controls.Add(this.btListados);
            this.ewPanelInferior.Controls.Add(this.btInformacion);
            this.ewPanelInferior.Controls.Add(this.btImprimir);
            this.ewPanelInferior.Controls.Add(this.btImprimirNet);
            this.ewPanelInferior.Controls.Add(this.btSalir1);
            this.ewPanelInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelInferior.Name = "ewPanelInferior";
            this.ewPanelInferior.Size = new System.Drawing.Size(1080, 50);
            this.ewPanelInferior.TabIndex = 1;
            // 
            // btIVATickets
            // 
            this.btIVATickets.Location = new System.Drawing.Point(125, 3);
            this.btIVATickets.Name = "btIVATickets";
            this.btIVATickets.Size = new System.Drawing.Size(110, 44);
            this.btIVATickets.TabIndex = 1;
            this.btIVATickets.Text = "Desglose IVA";
            this.btIVATickets.Click += new System.EventHandler(this.btIVATickets_Click);
            // 
            // btListados
            // 
            this.btListados.Location = new System.Drawing.Point(240, 3);
            this.btListados.Name = "btListados";
            this.btListados.Size = new System.Drawing.Size(110, 44);
            this.btListados.TabIndex = 2;
            this.btListados.Text = "Listados";
            this.btListados.Click += new System.EventHandler(this.btListados_Click);
            // 
            // btInformacion
            // 
            this.btInformacion.Location = new System.Drawing.Point(355, 3);
            this.btInformacion.Name = "btInformacion";
            this.btInformacion.Size = new System.Drawing.Size(110, 44);
            this.btInformacion.TabIndex = 3;
            this.btInformacion.Text = "Información";
            this.btInformacion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btInformacion.Visible = false;
            this.btInformacion.Click += new System.EventHandler(this.btInformacion_Click);
            // 
            // btImprimir
            // 
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir.Location = new System.Drawing.Point(880, 3);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(100, 44);
            this.btImprimir.TabIndex = 4;
            this.btImprimir.Click += new System.EventHandler(this.btImprimir_Click);
            // 
            // btImprimirNet
            // 
            this.btImprimirNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimirNet.Location = new System.Drawing.Point(880, 3);
            this.btImprimirNet.Name = "btImprimirNet";
            this.btImprimirNet.Size = new System.Drawing.Size(100, 44);
            this.btImprimirNet.TabIndex = 5;
            this.btImprimirNet._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Location = new System.Drawing.Point(985, 3);
            this.btSalir1.TabIndex = 6;
            // 
            // Menu_Listados
            // 
            this.Menu_Listados.Name = "Menu_Listados";
            // 
            // ewTabUserControls
            // 
            this.ewTabUserControls.Controls.Add(this.ewTabGeneral);
            this.ewTabUserControls.Name = "ewTabUserControls";
            this.ewTabUserControls.SelectedIndex = 0;
            // 
            // ewTabGeneral
            // 
            this.ewTabGeneral.Name = "ewTabGeneral";
            this.ewTabGeneral.Text = "General";
            this.ewTabGeneral.UseVisualStyleBackColor = true;
            // 
            // frmArqueo
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ewtblPrincipal);
            this.Controls.Add(this.ewPanelInferior);
            this.Name = "frmArqueo";
            this._Listados = false;
            this.Load += new System.EventHandler(this.frmArqueo_Load);
            this.Shown += new System.EventHandler(this.frmArqueo_Shown);
            this.Resize += new System.EventHandler(this.frmArqueo_Resize);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmArqueo_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridCierreCaja)).EndInit();
            this.ewtblPrincipal.ResumeLayout(false);
            this.ewPanelContainer.ResumeLayout(false);
            this.ewPanelFiltro._Panel.ResumeLayout(false);
            this.ewPanelFiltro._Panel.PerformLayout();
            this.ewPanelFiltro.ResumeLayout(false);
            this.ewPanelImporte._Panel.ResumeLayout(false);
            this.ewPanelImporte._Panel.PerformLayout();
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelGrid._Panel.ResumeLayout(false);
            this.ewPanelGrid.ResumeLayout(false);
            this.ewPanelInferior.ResumeLayout(false);
            this.ewTabUserControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewdatetime txtFecha;
        private brinoria.objetos.ewbutton btArqueoCaja;
        private brinoria.objetos.txtImporte txtImporteRetirado;
        private brinoria.objetos.txtImporte txtImporteTecleado;
        private brinoria.objetos.txtImporte txtImporteReposicion;
        private brinoria.objetos.ewgrid gridCierreCaja;
        private brinoria.objetos.ewImagen ewImagen;
        private brinoria.txtbox.UserControls.txtCajasTpv txtCaja;
        private brinoria.objetos.ewtablelayoutpanel ewtblPrincipal;
        private brinoria.objetos.ewbutton btObservaciones;
        private brinoria.objetos.ewbutton btCalcular;
        private brinoria.objetos.ewcombobox ewCmbTipoArqueo;





    }
}
