namespace CallaBex.Onboarding.UserControls
{
    partial class UserOnBoarding
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelContenido = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelNodosContenido = new System.Windows.Forms.TableLayoutPanel();
            this.panelContenidoBottom = new System.Windows.Forms.Panel();
            this.linkLabelMore = new System.Windows.Forms.LinkLabel();
            this.linkLabelMostrar = new System.Windows.Forms.LinkLabel();
            this.pictureBoxMore = new System.Windows.Forms.PictureBox();
            this.tabControlOnBoarding = new System.Windows.Forms.TabControl();
            this.tabPageContenido = new System.Windows.Forms.TabPage();
            this.tabPageIndice = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelIndice = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelNodosIndice = new System.Windows.Forms.TableLayoutPanel();
            this.panelCabeceraIndice = new System.Windows.Forms.Panel();
            this.tableLayoutPanelCabeceraIndice = new System.Windows.Forms.TableLayoutPanel();
            this.panelTipo = new System.Windows.Forms.Panel();
            this.labelTipo = new System.Windows.Forms.Label();
            this.panelFiltroTipo = new System.Windows.Forms.Panel();
            this.comboBoxTipo = new System.Windows.Forms.ComboBox();
            this.panelFiltro = new System.Windows.Forms.Panel();
            this.labelVisto = new System.Windows.Forms.Label();
            this.panelVisto = new System.Windows.Forms.Panel();
            this.comboBoxVisto = new System.Windows.Forms.ComboBox();
            this.tabPageBuscar = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelBuscar = new System.Windows.Forms.TableLayoutPanel();
            this.panelCabeceraBuscar = new System.Windows.Forms.Panel();
            this.textBoxEtiquetas = new TextBoxPlaceHolder();
            this.textBoxTitulo = new TextBoxPlaceHolder();
            this.buttonBuscar = new ButtonOnBoarding();
            this.tableLayoutPanelNodosBuscar = new System.Windows.Forms.TableLayoutPanel();
            this.panelBuscarBottom = new System.Windows.Forms.Panel();
            this.panelSeparador = new System.Windows.Forms.Panel();
            this.linkLabelContenido = new System.Windows.Forms.LinkLabel();
            this.pictureBoxContenido = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelOnBoarding = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCabecera = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonBuscar = new RadioButtonOnBoarding();
            this.radioButtonIndice = new RadioButtonOnBoarding();
            this.radioButtonContenido = new RadioButtonOnBoarding();
            this.panelOnBoarding = new System.Windows.Forms.Panel();
            this.toolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelContenido.SuspendLayout();
            this.panelContenidoBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMore)).BeginInit();
            this.tabControlOnBoarding.SuspendLayout();
            this.tabPageContenido.SuspendLayout();
            this.tabPageIndice.SuspendLayout();
            this.tableLayoutPanelIndice.SuspendLayout();
            this.panelCabeceraIndice.SuspendLayout();
            this.tableLayoutPanelCabeceraIndice.SuspendLayout();
            this.panelTipo.SuspendLayout();
            this.panelFiltroTipo.SuspendLayout();
            this.panelFiltro.SuspendLayout();
            this.panelVisto.SuspendLayout();
            this.tabPageBuscar.SuspendLayout();
            this.tableLayoutPanelBuscar.SuspendLayout();
            this.panelCabeceraBuscar.SuspendLayout();
            this.panelBuscarBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContenido)).BeginInit();
            this.tableLayoutPanelOnBoarding.SuspendLayout();
            this.tableLayoutPanelCabecera.SuspendLayout();
            this.panelOnBoarding.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelContenido
            // 
            this.tableLayoutPanelContenido.ColumnCount = 1;
            this.tableLayoutPanelContenido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContenido.Controls.Add(this.tableLayoutPanelNodosContenido, 0, 0);
            this.tableLayoutPanelContenido.Controls.Add(this.panelContenidoBottom, 0, 1);
            this.tableLayoutPanelContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContenido.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelContenido.Name = "tableLayoutPanelContenido";
            this.tableLayoutPanelContenido.RowCount = 2;
            this.tableLayoutPanelContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelContenido.Size = new System.Drawing.Size(420, 551);
            this.tableLayoutPanelContenido.TabIndex = 0;
            // 
            // tableLayoutPanelNodosContenido
            // 
            this.tableLayoutPanelNodosContenido.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelNodosContenido.ColumnCount = 1;
            this.tableLayoutPanelNodosContenido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNodosContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNodosContenido.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelNodosContenido.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNodosContenido.Name = "tableLayoutPanelNodosContenido";
            this.tableLayoutPanelNodosContenido.RowCount = 1;
            this.tableLayoutPanelNodosContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 511F));
            this.tableLayoutPanelNodosContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 511F));
            this.tableLayoutPanelNodosContenido.Size = new System.Drawing.Size(420, 511);
            this.tableLayoutPanelNodosContenido.TabIndex = 1;
            // 
            // panelContenidoBottom
            // 
            this.panelContenidoBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContenidoBottom.BackColor = System.Drawing.Color.White;
            this.panelContenidoBottom.Controls.Add(this.linkLabelMore);
            this.panelContenidoBottom.Controls.Add(this.linkLabelMostrar);
            this.panelContenidoBottom.Controls.Add(this.pictureBoxMore);
            this.panelContenidoBottom.Location = new System.Drawing.Point(0, 511);
            this.panelContenidoBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelContenidoBottom.Name = "panelContenidoBottom";
            this.panelContenidoBottom.Size = new System.Drawing.Size(420, 40);
            this.panelContenidoBottom.TabIndex = 2;
            // 
            // linkLabelMore
            // 
            this.linkLabelMore.ActiveLinkColor = System.Drawing.Color.DimGray;
            this.linkLabelMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelMore.AutoSize = true;
            this.linkLabelMore.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelMore.LinkColor = System.Drawing.Color.DimGray;
            this.linkLabelMore.Location = new System.Drawing.Point(266, 13);
            this.linkLabelMore.Name = "linkLabelMore";
            this.linkLabelMore.Size = new System.Drawing.Size(117, 15);
            this.linkLabelMore.TabIndex = 4;
            this.linkLabelMore.TabStop = true;
            this.linkLabelMore.Text = "Necesitas más ayuda";
            this.linkLabelMore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkLabelMostrar
            // 
            this.linkLabelMostrar.ActiveLinkColor = System.Drawing.Color.DimGray;
            this.linkLabelMostrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelMostrar.AutoSize = true;
            this.linkLabelMostrar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMostrar.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelMostrar.LinkColor = System.Drawing.Color.DimGray;
            this.linkLabelMostrar.Location = new System.Drawing.Point(10, 13);
            this.linkLabelMostrar.Name = "linkLabelMostrar";
            this.linkLabelMostrar.Size = new System.Drawing.Size(111, 15);
            this.linkLabelMostrar.TabIndex = 3;
            this.linkLabelMostrar.TabStop = true;
            this.linkLabelMostrar.Text = "No volver a mostrar";
            this.linkLabelMostrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxMore
            // 
            this.pictureBoxMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxMore.Location = new System.Drawing.Point(389, 8);
            this.pictureBoxMore.Name = "pictureBoxMore";
            this.pictureBoxMore.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxMore.TabIndex = 2;
            this.pictureBoxMore.TabStop = false;
            // 
            // tabControlOnBoarding
            // 
            this.tabControlOnBoarding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlOnBoarding.Controls.Add(this.tabPageContenido);
            this.tabControlOnBoarding.Controls.Add(this.tabPageIndice);
            this.tabControlOnBoarding.Controls.Add(this.tabPageBuscar);
            this.tabControlOnBoarding.Location = new System.Drawing.Point(-5, -5);
            this.tabControlOnBoarding.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlOnBoarding.Name = "tabControlOnBoarding";
            this.tabControlOnBoarding.Padding = new System.Drawing.Point(0, 0);
            this.tabControlOnBoarding.SelectedIndex = 0;
            this.tabControlOnBoarding.Size = new System.Drawing.Size(428, 577);
            this.tabControlOnBoarding.TabIndex = 1;
            // 
            // tabPageContenido
            // 
            this.tabPageContenido.Controls.Add(this.tableLayoutPanelContenido);
            this.tabPageContenido.Location = new System.Drawing.Point(4, 22);
            this.tabPageContenido.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageContenido.Name = "tabPageContenido";
            this.tabPageContenido.Size = new System.Drawing.Size(420, 551);
            this.tabPageContenido.TabIndex = 0;
            this.tabPageContenido.Text = "Contenido";
            // 
            // tabPageIndice
            // 
            this.tabPageIndice.Controls.Add(this.tableLayoutPanelIndice);
            this.tabPageIndice.Location = new System.Drawing.Point(4, 22);
            this.tabPageIndice.Name = "tabPageIndice";
            this.tabPageIndice.Size = new System.Drawing.Size(420, 551);
            this.tabPageIndice.TabIndex = 1;
            this.tabPageIndice.Text = "Índice";
            this.tabPageIndice.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelIndice
            // 
            this.tableLayoutPanelIndice.ColumnCount = 1;
            this.tableLayoutPanelIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIndice.Controls.Add(this.tableLayoutPanelNodosIndice, 0, 1);
            this.tableLayoutPanelIndice.Controls.Add(this.panelCabeceraIndice, 0, 0);
            this.tableLayoutPanelIndice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelIndice.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelIndice.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelIndice.Name = "tableLayoutPanelIndice";
            this.tableLayoutPanelIndice.RowCount = 2;
            this.tableLayoutPanelIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelIndice.Size = new System.Drawing.Size(420, 551);
            this.tableLayoutPanelIndice.TabIndex = 2;
            // 
            // tableLayoutPanelNodosIndice
            // 
            this.tableLayoutPanelNodosIndice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelNodosIndice.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelNodosIndice.ColumnCount = 1;
            this.tableLayoutPanelNodosIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNodosIndice.Location = new System.Drawing.Point(0, 50);
            this.tableLayoutPanelNodosIndice.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNodosIndice.Name = "tableLayoutPanelNodosIndice";
            this.tableLayoutPanelNodosIndice.RowCount = 1;
            this.tableLayoutPanelNodosIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 536F));
            this.tableLayoutPanelNodosIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 536F));
            this.tableLayoutPanelNodosIndice.Size = new System.Drawing.Size(420, 501);
            this.tableLayoutPanelNodosIndice.TabIndex = 2;
            // 
            // panelCabeceraIndice
            // 
            this.panelCabeceraIndice.BackColor = System.Drawing.Color.White;
            this.panelCabeceraIndice.Controls.Add(this.tableLayoutPanelCabeceraIndice);
            this.panelCabeceraIndice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCabeceraIndice.Location = new System.Drawing.Point(0, 0);
            this.panelCabeceraIndice.Margin = new System.Windows.Forms.Padding(0);
            this.panelCabeceraIndice.Name = "panelCabeceraIndice";
            this.panelCabeceraIndice.Size = new System.Drawing.Size(420, 50);
            this.panelCabeceraIndice.TabIndex = 0;
            // 
            // tableLayoutPanelCabeceraIndice
            // 
            this.tableLayoutPanelCabeceraIndice.ColumnCount = 4;
            this.tableLayoutPanelCabeceraIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanelCabeceraIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanelCabeceraIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelCabeceraIndice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanelCabeceraIndice.Controls.Add(this.panelTipo, 0, 0);
            this.tableLayoutPanelCabeceraIndice.Controls.Add(this.panelFiltroTipo, 1, 0);
            this.tableLayoutPanelCabeceraIndice.Controls.Add(this.panelFiltro, 2, 0);
            this.tableLayoutPanelCabeceraIndice.Controls.Add(this.panelVisto, 3, 0);
            this.tableLayoutPanelCabeceraIndice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCabeceraIndice.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCabeceraIndice.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCabeceraIndice.Name = "tableLayoutPanelCabeceraIndice";
            this.tableLayoutPanelCabeceraIndice.RowCount = 1;
            this.tableLayoutPanelCabeceraIndice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCabeceraIndice.Size = new System.Drawing.Size(420, 50);
            this.tableLayoutPanelCabeceraIndice.TabIndex = 6;
            // 
            // panelTipo
            // 
            this.panelTipo.Controls.Add(this.labelTipo);
            this.panelTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTipo.Location = new System.Drawing.Point(0, 0);
            this.panelTipo.Margin = new System.Windows.Forms.Padding(0);
            this.panelTipo.Name = "panelTipo";
            this.panelTipo.Size = new System.Drawing.Size(42, 50);
            this.panelTipo.TabIndex = 0;
            // 
            // labelTipo
            // 
            this.labelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.labelTipo.Location = new System.Drawing.Point(3, 9);
            this.labelTipo.Name = "labelTipo";
            this.labelTipo.Size = new System.Drawing.Size(38, 30);
            this.labelTipo.TabIndex = 0;
            this.labelTipo.Text = "Tipo:";
            this.labelTipo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFiltroTipo
            // 
            this.panelFiltroTipo.Controls.Add(this.comboBoxTipo);
            this.panelFiltroTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFiltroTipo.Location = new System.Drawing.Point(42, 0);
            this.panelFiltroTipo.Margin = new System.Windows.Forms.Padding(0);
            this.panelFiltroTipo.Name = "panelFiltroTipo";
            this.panelFiltroTipo.Size = new System.Drawing.Size(181, 50);
            this.panelFiltroTipo.TabIndex = 1;
            // 
            // comboBoxTipo
            // 
            this.comboBoxTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.comboBoxTipo.FormattingEnabled = true;
            this.comboBoxTipo.Location = new System.Drawing.Point(2, 14);
            this.comboBoxTipo.Name = "comboBoxTipo";
            this.comboBoxTipo.Size = new System.Drawing.Size(173, 25);
            this.comboBoxTipo.TabIndex = 3;
            // 
            // panelFiltro
            // 
            this.panelFiltro.Controls.Add(this.labelVisto);
            this.panelFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFiltro.Location = new System.Drawing.Point(223, 0);
            this.panelFiltro.Margin = new System.Windows.Forms.Padding(0);
            this.panelFiltro.Name = "panelFiltro";
            this.panelFiltro.Size = new System.Drawing.Size(48, 50);
            this.panelFiltro.TabIndex = 2;
            // 
            // labelVisto
            // 
            this.labelVisto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.labelVisto.Location = new System.Drawing.Point(5, 9);
            this.labelVisto.Name = "labelVisto";
            this.labelVisto.Size = new System.Drawing.Size(40, 30);
            this.labelVisto.TabIndex = 4;
            this.labelVisto.Text = "Filtro:";
            this.labelVisto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelVisto
            // 
            this.panelVisto.Controls.Add(this.comboBoxVisto);
            this.panelVisto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVisto.Location = new System.Drawing.Point(271, 0);
            this.panelVisto.Margin = new System.Windows.Forms.Padding(0);
            this.panelVisto.Name = "panelVisto";
            this.panelVisto.Size = new System.Drawing.Size(149, 50);
            this.panelVisto.TabIndex = 3;
            // 
            // comboBoxVisto
            // 
            this.comboBoxVisto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVisto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVisto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.comboBoxVisto.FormattingEnabled = true;
            this.comboBoxVisto.Location = new System.Drawing.Point(7, 14);
            this.comboBoxVisto.Name = "comboBoxVisto";
            this.comboBoxVisto.Size = new System.Drawing.Size(137, 25);
            this.comboBoxVisto.TabIndex = 5;
            // 
            // tabPageBuscar
            // 
            this.tabPageBuscar.Controls.Add(this.tableLayoutPanelBuscar);
            this.tabPageBuscar.Location = new System.Drawing.Point(4, 22);
            this.tabPageBuscar.Name = "tabPageBuscar";
            this.tabPageBuscar.Size = new System.Drawing.Size(420, 551);
            this.tabPageBuscar.TabIndex = 2;
            this.tabPageBuscar.Text = "Buscar";
            this.tabPageBuscar.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelBuscar
            // 
            this.tableLayoutPanelBuscar.ColumnCount = 1;
            this.tableLayoutPanelBuscar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBuscar.Controls.Add(this.panelCabeceraBuscar, 0, 0);
            this.tableLayoutPanelBuscar.Controls.Add(this.tableLayoutPanelNodosBuscar, 0, 1);
            this.tableLayoutPanelBuscar.Controls.Add(this.panelBuscarBottom, 0, 2);
            this.tableLayoutPanelBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBuscar.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBuscar.Name = "tableLayoutPanelBuscar";
            this.tableLayoutPanelBuscar.RowCount = 3;
            this.tableLayoutPanelBuscar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelBuscar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBuscar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelBuscar.Size = new System.Drawing.Size(420, 551);
            this.tableLayoutPanelBuscar.TabIndex = 1;
            // 
            // panelCabeceraBuscar
            // 
            this.panelCabeceraBuscar.BackColor = System.Drawing.Color.White;
            this.panelCabeceraBuscar.Controls.Add(this.textBoxEtiquetas);
            this.panelCabeceraBuscar.Controls.Add(this.textBoxTitulo);
            this.panelCabeceraBuscar.Controls.Add(this.buttonBuscar);
            this.panelCabeceraBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCabeceraBuscar.Location = new System.Drawing.Point(0, 0);
            this.panelCabeceraBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.panelCabeceraBuscar.Name = "panelCabeceraBuscar";
            this.panelCabeceraBuscar.Size = new System.Drawing.Size(420, 90);
            this.panelCabeceraBuscar.TabIndex = 0;
            // 
            // textBoxEtiquetas
            // 
            this.textBoxEtiquetas._PlaceHolder = "Para buscar varias etiquetas escriba: Contabilizar, factura";
            this.textBoxEtiquetas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEtiquetas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEtiquetas.ForeColor = System.Drawing.Color.FromArgb(0, 127, 127, 127);
            this.textBoxEtiquetas.Location = new System.Drawing.Point(6, 40);
            this.textBoxEtiquetas.Multiline = true;
            this.textBoxEtiquetas.Name = "textBoxEtiquetas";
            this.textBoxEtiquetas.Size = new System.Drawing.Size(330, 41);
            this.textBoxEtiquetas.TabIndex = 4;
            this.textBoxEtiquetas.Text = "Para buscar varias etiquetas escriba: Contabilizar, factura";
            // 
            // textBoxTitulo
            // 
            this.textBoxTitulo._PlaceHolder = "Título";
            this.textBoxTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTitulo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTitulo.ForeColor = System.Drawing.Color.FromArgb(0, 127, 127, 127);
            this.textBoxTitulo.Location = new System.Drawing.Point(6, 11);
            this.textBoxTitulo.Name = "textBoxTitulo";
            this.textBoxTitulo.Size = new System.Drawing.Size(330, 23);
            this.textBoxTitulo.TabIndex = 3;
            this.textBoxTitulo.Text = "Título";
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBuscar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonBuscar.ForeColor = System.Drawing.Color.FromArgb(0, 0, 126, 69);
            this.buttonBuscar.Location = new System.Drawing.Point(342, 10);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(72, 72);
            this.buttonBuscar.TabIndex = 5;
            this.buttonBuscar.Text = "Buscar";
            this.buttonBuscar.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelNodosBuscar
            // 
            this.tableLayoutPanelNodosBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelNodosBuscar.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelNodosBuscar.ColumnCount = 1;
            this.tableLayoutPanelNodosBuscar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNodosBuscar.Location = new System.Drawing.Point(0, 90);
            this.tableLayoutPanelNodosBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNodosBuscar.Name = "tableLayoutPanelNodosBuscar";
            this.tableLayoutPanelNodosBuscar.RowCount = 1;
            this.tableLayoutPanelNodosBuscar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 542F));
            this.tableLayoutPanelNodosBuscar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 542F));
            this.tableLayoutPanelNodosBuscar.Size = new System.Drawing.Size(420, 421);
            this.tableLayoutPanelNodosBuscar.TabIndex = 1;
            // 
            // panelBuscarBottom
            // 
            this.panelBuscarBottom.Controls.Add(this.panelSeparador);
            this.panelBuscarBottom.Controls.Add(this.linkLabelContenido);
            this.panelBuscarBottom.Controls.Add(this.pictureBoxContenido);
            this.panelBuscarBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBuscarBottom.Location = new System.Drawing.Point(0, 511);
            this.panelBuscarBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBuscarBottom.Name = "panelBuscarBottom";
            this.panelBuscarBottom.Size = new System.Drawing.Size(420, 40);
            this.panelBuscarBottom.TabIndex = 2;
            // 
            // panelSeparador
            // 
            this.panelSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSeparador.BackColor = System.Drawing.SystemColors.Control;
            this.panelSeparador.Location = new System.Drawing.Point(0, 1);
            this.panelSeparador.Name = "panelSeparador";
            this.panelSeparador.Size = new System.Drawing.Size(422, 1);
            this.panelSeparador.TabIndex = 9;
            // 
            // linkLabelContenido
            // 
            this.linkLabelContenido.ActiveLinkColor = System.Drawing.Color.DimGray;
            this.linkLabelContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelContenido.AutoSize = true;
            this.linkLabelContenido.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelContenido.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelContenido.LinkColor = System.Drawing.Color.DimGray;
            this.linkLabelContenido.Location = new System.Drawing.Point(264, 14);
            this.linkLabelContenido.Name = "linkLabelContenido";
            this.linkLabelContenido.Size = new System.Drawing.Size(120, 15);
            this.linkLabelContenido.TabIndex = 8;
            this.linkLabelContenido.TabStop = true;
            this.linkLabelContenido.Text = "Sugiere un contenido";
            this.linkLabelContenido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxContenido
            // 
            this.pictureBoxContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxContenido.Location = new System.Drawing.Point(389, 9);
            this.pictureBoxContenido.Name = "pictureBoxContenido";
            this.pictureBoxContenido.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxContenido.TabIndex = 7;
            this.pictureBoxContenido.TabStop = false;
            // 
            // tableLayoutPanelOnBoarding
            // 
            this.tableLayoutPanelOnBoarding.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelOnBoarding.ColumnCount = 1;
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.Controls.Add(this.tableLayoutPanelCabecera, 0, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelOnBoarding, 0, 1);
            this.tableLayoutPanelOnBoarding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOnBoarding.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelOnBoarding.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOnBoarding.Name = "tableLayoutPanelOnBoarding";
            this.tableLayoutPanelOnBoarding.RowCount = 2;
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.Size = new System.Drawing.Size(420, 600);
            this.tableLayoutPanelOnBoarding.TabIndex = 2;
            // 
            // tableLayoutPanelCabecera
            // 
            this.tableLayoutPanelCabecera.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelCabecera.ColumnCount = 4;
            this.tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.80225F));
            this.tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.99063F));
            this.tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.11622F));
            this.tableLayoutPanelCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanelCabecera.Controls.Add(this.radioButtonBuscar, 2, 0);
            this.tableLayoutPanelCabecera.Controls.Add(this.radioButtonIndice, 1, 0);
            this.tableLayoutPanelCabecera.Controls.Add(this.radioButtonContenido, 0, 0);
            this.tableLayoutPanelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCabecera.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCabecera.Name = "tableLayoutPanelCabecera";
            this.tableLayoutPanelCabecera.RowCount = 1;
            this.tableLayoutPanelCabecera.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCabecera.Size = new System.Drawing.Size(420, 30);
            this.tableLayoutPanelCabecera.TabIndex = 2;
            // 
            // radioButtonBuscar
            // 
            this.radioButtonBuscar.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonBuscar.AutoSize = true;
            this.radioButtonBuscar.BackColor = System.Drawing.Color.White;
            this.radioButtonBuscar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonBuscar.FlatAppearance.BorderSize = 0;
            this.radioButtonBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonBuscar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonBuscar.Location = new System.Drawing.Point(262, 0);
            this.radioButtonBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonBuscar.Name = "radioButtonBuscar";
            this.radioButtonBuscar.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonBuscar.Size = new System.Drawing.Size(118, 30);
            this.radioButtonBuscar.TabIndex = 5;
            this.radioButtonBuscar.Text = "Buscar";
            this.radioButtonBuscar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonBuscar.UseVisualStyleBackColor = false;
            // 
            // radioButtonIndice
            // 
            this.radioButtonIndice.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonIndice.AutoSize = true;
            this.radioButtonIndice.BackColor = System.Drawing.Color.White;
            this.radioButtonIndice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonIndice.FlatAppearance.BorderSize = 0;
            this.radioButtonIndice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonIndice.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonIndice.Location = new System.Drawing.Point(137, 0);
            this.radioButtonIndice.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonIndice.Name = "radioButtonIndice";
            this.radioButtonIndice.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonIndice.Size = new System.Drawing.Size(125, 30);
            this.radioButtonIndice.TabIndex = 4;
            this.radioButtonIndice.Text = "Índice";
            this.radioButtonIndice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonIndice.UseVisualStyleBackColor = false;
            // 
            // radioButtonContenido
            // 
            this.radioButtonContenido.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonContenido.AutoSize = true;
            this.radioButtonContenido.BackColor = System.Drawing.Color.White;
            this.radioButtonContenido.Checked = true;
            this.radioButtonContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonContenido.FlatAppearance.BorderSize = 0;
            this.radioButtonContenido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonContenido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonContenido.Location = new System.Drawing.Point(0, 0);
            this.radioButtonContenido.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonContenido.Name = "radioButtonContenido";
            this.radioButtonContenido.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonContenido.Size = new System.Drawing.Size(137, 30);
            this.radioButtonContenido.TabIndex = 3;
            this.radioButtonContenido.TabStop = true;
            this.radioButtonContenido.Text = "Guía";
            this.radioButtonContenido.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonContenido.UseVisualStyleBackColor = false;
            // 
            // panelOnBoarding
            // 
            this.panelOnBoarding.Controls.Add(this.tabControlOnBoarding);
            this.panelOnBoarding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOnBoarding.Location = new System.Drawing.Point(0, 30);
            this.panelOnBoarding.Margin = new System.Windows.Forms.Padding(0);
            this.panelOnBoarding.Name = "panelOnBoarding";
            this.panelOnBoarding.Size = new System.Drawing.Size(420, 570);
            this.panelOnBoarding.TabIndex = 6;
            // 
            // toolTipAyuda
            // 
            this.toolTipAyuda.ShowAlways = true;
            // 
            // UserOnBoarding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelOnBoarding);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserOnBoarding";
            this.Size = new System.Drawing.Size(420, 600);
            this.tableLayoutPanelContenido.ResumeLayout(false);
            this.panelContenidoBottom.ResumeLayout(false);
            this.panelContenidoBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMore)).EndInit();
            this.tabControlOnBoarding.ResumeLayout(false);
            this.tabPageContenido.ResumeLayout(false);
            this.tabPageIndice.ResumeLayout(false);
            this.tableLayoutPanelIndice.ResumeLayout(false);
            this.panelCabeceraIndice.ResumeLayout(false);
            this.tableLayoutPanelCabeceraIndice.ResumeLayout(false);
            this.panelTipo.ResumeLayout(false);
            this.panelFiltroTipo.ResumeLayout(false);
            this.panelFiltro.ResumeLayout(false);
            this.panelVisto.ResumeLayout(false);
            this.tabPageBuscar.ResumeLayout(false);
            this.tableLayoutPanelBuscar.ResumeLayout(false);
            this.panelCabeceraBuscar.ResumeLayout(false);
            this.panelCabeceraBuscar.PerformLayout();
            this.panelBuscarBottom.ResumeLayout(false);
            this.panelBuscarBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContenido)).EndInit();
            this.tableLayoutPanelOnBoarding.ResumeLayout(false);
            this.tableLayoutPanelCabecera.ResumeLayout(false);
            this.tableLayoutPanelCabecera.PerformLayout();
            this.panelOnBoarding.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContenido;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNodosContenido;
        private System.Windows.Forms.Panel panelContenidoBottom;
        private System.Windows.Forms.PictureBox pictureBoxMore;
        private System.Windows.Forms.TabControl tabControlOnBoarding;
        private System.Windows.Forms.TabPage tabPageContenido;
        private System.Windows.Forms.TabPage tabPageIndice;
        private System.Windows.Forms.TabPage tabPageBuscar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBuscar;
        private System.Windows.Forms.Panel panelCabeceraBuscar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNodosBuscar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIndice;
        private System.Windows.Forms.Panel panelCabeceraIndice;
        private System.Windows.Forms.Label labelTipo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNodosIndice;
        private System.Windows.Forms.ComboBox comboBoxTipo;
        private System.Windows.Forms.ComboBox comboBoxVisto;
        private System.Windows.Forms.Label labelVisto;
        private ButtonOnBoarding buttonBuscar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOnBoarding;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCabecera;
        private RadioButtonOnBoarding radioButtonBuscar;
        private RadioButtonOnBoarding radioButtonIndice;
        private RadioButtonOnBoarding radioButtonContenido;
        private System.Windows.Forms.Panel panelOnBoarding;
        private TextBoxPlaceHolder textBoxTitulo;
        private TextBoxPlaceHolder textBoxEtiquetas;
        private System.Windows.Forms.LinkLabel linkLabelMostrar;
        private System.Windows.Forms.ToolTip toolTipAyuda;
        private System.Windows.Forms.Panel panelBuscarBottom;
        private System.Windows.Forms.PictureBox pictureBoxContenido;
        private System.Windows.Forms.LinkLabel linkLabelMore;
        private System.Windows.Forms.LinkLabel linkLabelContenido;
        private System.Windows.Forms.Panel panelSeparador;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCabeceraIndice;
        private System.Windows.Forms.Panel panelTipo;
        private System.Windows.Forms.Panel panelFiltroTipo;
        private System.Windows.Forms.Panel panelFiltro;
        private System.Windows.Forms.Panel panelVisto;
    }
}
