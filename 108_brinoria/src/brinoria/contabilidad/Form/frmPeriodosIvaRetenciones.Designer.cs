namespace brinoria.contabilidad.Form
{
    partial class frmPeriodosIvaRetenciones
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPeriodosIvaRetenciones));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewTabPeriodos = new brinoria.objetos.ewtabcontrol();
            this.ewTabIva = new System.Windows.Forms.TabPage();
            this.mtgPeriodosIva = new brinoria.objetos.ewgrid();
            this.ewTabReten = new System.Windows.Forms.TabPage();
            this.mtgPeriodosRetenciones = new brinoria.objetos.ewgrid();
            this.ewPanelIva = new brinoria.objetos.ewpanel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewLabelEjerIva = new brinoria.objetos.ewlabel();
            this.ewCmbTipoPeriodosIva = new brinoria.objetos.ewcombobox();
            this.txtEjercicioIva = new brinoria.txtbox.UserControls.txtEjercicio();
            this.ewPanelReten = new brinoria.objetos.ewpanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewLabelEjerReten = new brinoria.objetos.ewlabel();
            this.ewCmbTipoPeriodosRetenciones = new brinoria.objetos.ewcombobox();
            this.txtEjercicioRetenciones = new brinoria.txtbox.UserControls.txtEjercicio();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloLiquidaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewTabPeriodos.SuspendLayout();
            this.ewTabIva.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mtgPeriodosIva)).BeginInit();
            this.ewTabReten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mtgPeriodosRetenciones)).BeginInit();
            this.ewPanelIva.SuspendLayout();
            this.ewPanelReten.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewPanelTituloLiquidaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(604, 411);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(114, 233);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(478, 411);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewTabPeriodos
            // 
            this.ewTabPeriodos._NavegacionTeclasEspeciales = false;
            this.ewTabPeriodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewTabPeriodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTabPeriodos.Controls.Add(this.ewTabIva);
            this.ewTabPeriodos.Controls.Add(this.ewTabReten);
            this.ewTabPeriodos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabPeriodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabPeriodos.Location = new System.Drawing.Point(3, 127);
            this.ewTabPeriodos.Name = "ewTabPeriodos";
            this.ewTabPeriodos.SelectedIndex = 0;
            this.ewTabPeriodos.Size = new System.Drawing.Size(726, 273);
            this.ewTabPeriodos.TabIndex = 6;
            this.ewTabPeriodos.SelectedIndexChanged += new System.EventHandler(this.ewtabcontrol1_SelectedIndexChanged);
            this.ewTabPeriodos.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.ewTabPeriodos_Selecting);
            // 
            // ewTabIva
            // 
            this.ewTabIva.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabIva.Controls.Add(this.mtgPeriodosIva);
            this.ewTabIva.Location = new System.Drawing.Point(4, 25);
            this.ewTabIva.Name = "ewTabIva";
            this.ewTabIva.Padding = new System.Windows.Forms.Padding(10);
            this.ewTabIva.Size = new System.Drawing.Size(718, 244);
            this.ewTabIva.TabIndex = 0;
            this.ewTabIva.Text = "IVA";
            // 
            // mtgPeriodosIva
            // 
            this.mtgPeriodosIva._BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPeriodosIva._FiltrarPorColumna = false;
            this.mtgPeriodosIva.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPeriodosIva.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mtgPeriodosIva.DefaultCellStyle = dataGridViewCellStyle1;
            this.mtgPeriodosIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgPeriodosIva.EnableHeadersVisualStyles = false;
            this.mtgPeriodosIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.mtgPeriodosIva.Location = new System.Drawing.Point(10, 10);
            this.mtgPeriodosIva.Name = "mtgPeriodosIva";
            this.mtgPeriodosIva.RowHeadersVisible = false;
            this.mtgPeriodosIva.Size = new System.Drawing.Size(698, 224);
            this.mtgPeriodosIva.TabIndex = 0;
            this.mtgPeriodosIva.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellContentClick);
            this.mtgPeriodosIva.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.mtgPeriodos_CellFormatting);
            this.mtgPeriodosIva.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellMouseEnter);
            this.mtgPeriodosIva.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellMouseLeave);
            // 
            // ewTabReten
            // 
            this.ewTabReten.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabReten.Controls.Add(this.mtgPeriodosRetenciones);
            this.ewTabReten.Location = new System.Drawing.Point(4, 25);
            this.ewTabReten.Name = "ewTabReten";
            this.ewTabReten.Padding = new System.Windows.Forms.Padding(10);
            this.ewTabReten.Size = new System.Drawing.Size(718, 242);
            this.ewTabReten.TabIndex = 1;
            this.ewTabReten.Text = "Retenciones";
            // 
            // mtgPeriodosRetenciones
            // 
            this.mtgPeriodosRetenciones._BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPeriodosRetenciones._FiltrarPorColumna = false;
            this.mtgPeriodosRetenciones.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mtgPeriodosRetenciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mtgPeriodosRetenciones.DefaultCellStyle = dataGridViewCellStyle2;
            this.mtgPeriodosRetenciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgPeriodosRetenciones.EnableHeadersVisualStyles = false;
            this.mtgPeriodosRetenciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.mtgPeriodosRetenciones.Location = new System.Drawing.Point(10, 10);
            this.mtgPeriodosRetenciones.Name = "mtgPeriodosRetenciones";
            this.mtgPeriodosRetenciones.RowHeadersVisible = false;
            this.mtgPeriodosRetenciones.Size = new System.Drawing.Size(698, 222);
            this.mtgPeriodosRetenciones.TabIndex = 1;
            this.mtgPeriodosRetenciones.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellContentClick);
            this.mtgPeriodosRetenciones.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.mtgPeriodos_CellFormatting);
            this.mtgPeriodosRetenciones.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellMouseEnter);
            this.mtgPeriodosRetenciones.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgPeriodos_CellMouseLeave);
            // 
            // ewPanelIva
            // 
            this.ewPanelIva.AutoSize = true;
            this.ewPanelIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelIva.Controls.Add(this.ewlabel6);
            this.ewPanelIva.Controls.Add(this.ewLabelEjerIva);
            this.ewPanelIva.Controls.Add(this.ewCmbTipoPeriodosIva);
            this.ewPanelIva.Controls.Add(this.txtEjercicioIva);
            this.ewPanelIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIva.Location = new System.Drawing.Point(0, 28);
            this.ewPanelIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIva.Name = "ewPanelIva";
            this.ewPanelIva.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelIva.Size = new System.Drawing.Size(726, 48);
            this.ewPanelIva.TabIndex = 0;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(12, 15);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(37, 17);
            this.ewlabel6.TabIndex = 18;
            this.ewlabel6.Text = "Tipo:";
            // 
            // ewLabelEjerIva
            // 
            this.ewLabelEjerIva.AutoSize = true;
            this.ewLabelEjerIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelEjerIva.Location = new System.Drawing.Point(519, 15);
            this.ewLabelEjerIva.Name = "ewLabelEjerIva";
            this.ewLabelEjerIva.Size = new System.Drawing.Size(59, 17);
            this.ewLabelEjerIva.TabIndex = 17;
            this.ewLabelEjerIva.Text = "Ejercicio:";
            // 
            // ewCmbTipoPeriodosIva
            // 
            this.ewCmbTipoPeriodosIva._ErrorValidation = false;
            this.ewCmbTipoPeriodosIva._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbTipoPeriodosIva._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoPeriodosIva.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbTipoPeriodosIva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbTipoPeriodosIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbTipoPeriodosIva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoPeriodosIva.FormattingEnabled = true;
            this.ewCmbTipoPeriodosIva.Location = new System.Drawing.Point(54, 11);
            this.ewCmbTipoPeriodosIva.Name = "ewCmbTipoPeriodosIva";
            this.ewCmbTipoPeriodosIva.Size = new System.Drawing.Size(153, 24);
            this.ewCmbTipoPeriodosIva.TabIndex = 14;
            // 
            // txtEjercicioIva
            // 
            this.txtEjercicioIva._Alto_Despleg_Combo = 106;
            this.txtEjercicioIva._Ancho_Despleg_Combo = 141;
            this.txtEjercicioIva._AnchoCombo = 0;
            this.txtEjercicioIva._Autoload_Mante_FirstValue = false;
            this.txtEjercicioIva._CaracterAncho = ' ';
            this.txtEjercicioIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEjercicioIva._CrearManteSiCodigoNoExiste = true;
            this.txtEjercicioIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjercicioIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjercicioIva._ListaTodosCodigos")));
            this.txtEjercicioIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEjercicioIva._Mostrar_Mante = false;
            this.txtEjercicioIva._Mostrar_Mensaje = true;
            this.txtEjercicioIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEjercicioIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEjercicioIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjercicioIva.Location = new System.Drawing.Point(583, 11);
            this.txtEjercicioIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtEjercicioIva.Name = "txtEjercicioIva";
            this.txtEjercicioIva.Size = new System.Drawing.Size(141, 25);
            this.txtEjercicioIva.TabIndex = 13;
            // 
            // ewPanelReten
            // 
            this.ewPanelReten.AutoSize = true;
            this.ewPanelReten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelReten.Controls.Add(this.ewlabel5);
            this.ewPanelReten.Controls.Add(this.ewLabelEjerReten);
            this.ewPanelReten.Controls.Add(this.ewCmbTipoPeriodosRetenciones);
            this.ewPanelReten.Controls.Add(this.txtEjercicioRetenciones);
            this.ewPanelReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelReten.Location = new System.Drawing.Point(0, 76);
            this.ewPanelReten.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelReten.Name = "ewPanelReten";
            this.ewPanelReten.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelReten.Size = new System.Drawing.Size(726, 48);
            this.ewPanelReten.TabIndex = 0;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(12, 15);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(37, 17);
            this.ewlabel5.TabIndex = 17;
            this.ewlabel5.Text = "Tipo:";
            // 
            // ewLabelEjerReten
            // 
            this.ewLabelEjerReten.AutoSize = true;
            this.ewLabelEjerReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelEjerReten.Location = new System.Drawing.Point(519, 15);
            this.ewLabelEjerReten.Name = "ewLabelEjerReten";
            this.ewLabelEjerReten.Size = new System.Drawing.Size(59, 17);
            this.ewLabelEjerReten.TabIndex = 16;
            this.ewLabelEjerReten.Text = "Ejercicio:";
            // 
            // ewCmbTipoPeriodosRetenciones
            // 
            this.ewCmbTipoPeriodosRetenciones._ErrorValidation = false;
            this.ewCmbTipoPeriodosRetenciones._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbTipoPeriodosRetenciones._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoPeriodosRetenciones.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbTipoPeriodosRetenciones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbTipoPeriodosRetenciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbTipoPeriodosRetenciones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoPeriodosRetenciones.FormattingEnabled = true;
            this.ewCmbTipoPeriodosRetenciones.Location = new System.Drawing.Point(54, 11);
            this.ewCmbTipoPeriodosRetenciones.Name = "ewCmbTipoPeriodosRetenciones";
            this.ewCmbTipoPeriodosRetenciones.Size = new System.Drawing.Size(153, 24);
            this.ewCmbTipoPeriodosRetenciones.TabIndex = 15;
            // 
            // txtEjercicioRetenciones
            // 
            this.txtEjercicioRetenciones._Alto_Despleg_Combo = 106;
            this.txtEjercicioRetenciones._Ancho_Despleg_Combo = 197;
            this.txtEjercicioRetenciones._AnchoCombo = 0;
            this.txtEjercicioRetenciones._Autoload_Mante_FirstValue = false;
            this.txtEjercicioRetenciones._CaracterAncho = ' ';
            this.txtEjercicioRetenciones._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEjercicioRetenciones._CrearManteSiCodigoNoExiste = true;
            this.txtEjercicioRetenciones._Esconder_Label = true;
            this.txtEjercicioRetenciones._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjercicioRetenciones._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjercicioRetenciones._ListaTodosCodigos")));
            this.txtEjercicioRetenciones._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEjercicioRetenciones._Mostrar_Mante = false;
            this.txtEjercicioRetenciones._Mostrar_Mensaje = true;
            this.txtEjercicioRetenciones._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEjercicioRetenciones._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEjercicioRetenciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEjercicioRetenciones.Location = new System.Drawing.Point(583, 11);
            this.txtEjercicioRetenciones.Margin = new System.Windows.Forms.Padding(2);
            this.txtEjercicioRetenciones.Name = "txtEjercicioRetenciones";
            this.txtEjercicioRetenciones.Size = new System.Drawing.Size(141, 25);
            this.txtEjercicioRetenciones.TabIndex = 14;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelReten, 0, 2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewTabPeriodos, 0, 3);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelIva, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTituloLiquidaciones, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 5;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(732, 463);
            this.ewtablelayoutpanel2.TabIndex = 7;
            // 
            // ewPanelTituloLiquidaciones
            // 
            this.ewPanelTituloLiquidaciones._Panel.AllowDrop = true;
            this.ewPanelTituloLiquidaciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLiquidaciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLiquidaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLiquidaciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLiquidaciones._Panel.Name = "_Panel";
            this.ewPanelTituloLiquidaciones._Panel.Size = new System.Drawing.Size(732, 28);
            this.ewPanelTituloLiquidaciones._Panel.TabIndex = 1;
            this.ewPanelTituloLiquidaciones._Titulo = "Períodos de liquidación";
            this.ewPanelTituloLiquidaciones.AllowDrop = true;
            this.ewPanelTituloLiquidaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloLiquidaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLiquidaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLiquidaciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLiquidaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloLiquidaciones.Name = "ewPanelTituloLiquidaciones";
            this.ewPanelTituloLiquidaciones.Size = new System.Drawing.Size(732, 28);
            this.ewPanelTituloLiquidaciones.TabIndex = 7;
            this.ewPanelTituloLiquidaciones.SizeChanged += new System.EventHandler(this.ewPanelTituloLiquidaciones_SizeChanged);
            // 
            // frmPeriodosIvaRetenciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 463);
            this.Controls.Add(this.ewtablelayoutpanel2);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(748, 501);
            this.Name = "frmPeriodosIvaRetenciones";
            this.Text = "Períodos de liquidaciones";
            this.Load += new System.EventHandler(this.frmPeriodosIvaRetenciones_Load);
            this.Shown += new System.EventHandler(this.frmPeriodosIvaRetenciones_Shown);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel2, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewTabPeriodos.ResumeLayout(false);
            this.ewTabIva.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mtgPeriodosIva)).EndInit();
            this.ewTabReten.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mtgPeriodosRetenciones)).EndInit();
            this.ewPanelIva.ResumeLayout(false);
            this.ewPanelIva.PerformLayout();
            this.ewPanelReten.ResumeLayout(false);
            this.ewPanelReten.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ewPanelTituloLiquidaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtabcontrol ewTabPeriodos;
        private System.Windows.Forms.TabPage ewTabIva;
        private brinoria.objetos.ewpanel ewPanelIva;
        private System.Windows.Forms.TabPage ewTabReten;
        private brinoria.objetos.ewpanel ewPanelReten;
        private brinoria.txtbox.UserControls.txtEjercicio txtEjercicioRetenciones;
        private brinoria.txtbox.UserControls.txtEjercicio txtEjercicioIva;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewcombobox ewCmbTipoPeriodosIva;
        private brinoria.objetos.ewcombobox ewCmbTipoPeriodosRetenciones;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewLabelEjerIva;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewLabelEjerReten;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloLiquidaciones;
        private brinoria.objetos.ewgrid mtgPeriodosIva;
        private brinoria.objetos.ewgrid mtgPeriodosRetenciones;
    }
}
