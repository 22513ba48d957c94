namespace CallaBex.Onboarding.UserControls
{
	partial class UserNPSPoll
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserNPSPoll));
			this.labelRateAspects = new System.Windows.Forms.Label();
			this.pictureBoxTitulo = new System.Windows.Forms.PictureBox();
			this.panelBackColorTitulo = new System.Windows.Forms.Panel();
			this.labelTitulo = new System.Windows.Forms.Label();
			this.tableLayoutPanelFirstrateGroup = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelContacto = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxTelefonoContacto = new System.Windows.Forms.TextBox();
			this.textBoxEmailContacto = new System.Windows.Forms.TextBox();
			this.labelTelefonoContacto = new System.Windows.Forms.Label();
			this.labelEmailContacto = new System.Windows.Forms.Label();
			this.labelPersonaContacto = new System.Windows.Forms.Label();
			this.textBoxPersonaContacto = new System.Windows.Forms.TextBox();
			this.panelPoliticaUso = new System.Windows.Forms.Panel();
			this.labelPoliticaUso = new System.Windows.Forms.Label();
			this.tableLayoutPanelPieContacto = new System.Windows.Forms.TableLayoutPanel();
			this.labelContacto = new System.Windows.Forms.Label();
			this.panelLabelContacto = new System.Windows.Forms.Panel();
			this.linkLabelContacto = new System.Windows.Forms.LinkLabel();
			this.panelRateAspects = new System.Windows.Forms.Panel();
			this.tableLayoutPanelRateAspects = new System.Windows.Forms.TableLayoutPanel();
			this.panelTellUsMore = new System.Windows.Forms.Panel();
			this.labelTellUsMore = new System.Windows.Forms.Label();
			this.textBoxTellUsMore = new System.Windows.Forms.TextBox();
			this.tableLayoutPanelPoll = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelPie = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelTratamientoDatos = new System.Windows.Forms.TableLayoutPanel();
			this.panelCheckBoxTratamientoDatos = new System.Windows.Forms.Panel();
			this.checkBoxTratamientoDatos = new System.Windows.Forms.CheckBox();
			this.panelLinkLabelConsultaTratamientoDatos = new System.Windows.Forms.Panel();
			this.linkLabelConsultaTratamientoDatos = new System.Windows.Forms.LinkLabel();
			this.userNPSFirstRateGroupNPS = new UserNPSRateGroup();
			this.labelFirstRateGroup = new LabelRate();
			this.panelContacto = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitulo)).BeginInit();
			this.panelBackColorTitulo.SuspendLayout();
			this.tableLayoutPanelFirstrateGroup.SuspendLayout();
			this.tableLayoutPanelContacto.SuspendLayout();
			this.panelPoliticaUso.SuspendLayout();
			this.tableLayoutPanelPieContacto.SuspendLayout();
			this.panelLabelContacto.SuspendLayout();
			this.panelRateAspects.SuspendLayout();
			this.panelTellUsMore.SuspendLayout();
			this.tableLayoutPanelPoll.SuspendLayout();
			this.tableLayoutPanelPie.SuspendLayout();
			this.tableLayoutPanelTratamientoDatos.SuspendLayout();
			this.panelCheckBoxTratamientoDatos.SuspendLayout();
			this.panelLinkLabelConsultaTratamientoDatos.SuspendLayout();
			this.panelContacto.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelRateAspects
			// 
			this.labelRateAspects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelRateAspects.AutoSize = true;
			this.labelRateAspects.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.labelRateAspects.ForeColor = System.Drawing.Color.Black;
			this.labelRateAspects.Location = new System.Drawing.Point(18, 127);
			this.labelRateAspects.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.labelRateAspects.Name = "labelRateAspects";
			this.labelRateAspects.Size = new System.Drawing.Size(195, 17);
			this.labelRateAspects.TabIndex = 3;
			this.labelRateAspects.Text = "¿Cómo calificas estos aspectos?";
			this.labelRateAspects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxTitulo
			// 
			this.pictureBoxTitulo.Location = new System.Drawing.Point(15, 7);
			this.pictureBoxTitulo.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxTitulo.Name = "pictureBoxTitulo";
			this.pictureBoxTitulo.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxTitulo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxTitulo.TabIndex = 8;
			this.pictureBoxTitulo.TabStop = false;
			// 
			// panelBackColorTitulo
			// 
			this.panelBackColorTitulo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelBackColorTitulo.BackColor = System.Drawing.Color.FromArgb(51, 132, 60);
			this.panelBackColorTitulo.Controls.Add(this.pictureBoxTitulo);
			this.panelBackColorTitulo.Controls.Add(this.labelTitulo);
			this.panelBackColorTitulo.Location = new System.Drawing.Point(0, 0);
			this.panelBackColorTitulo.Margin = new System.Windows.Forms.Padding(0);
			this.panelBackColorTitulo.Name = "panelBackColorTitulo";
			this.panelBackColorTitulo.Size = new System.Drawing.Size(483, 62);
			this.panelBackColorTitulo.TabIndex = 9;
			// 
			// labelTitulo
			// 
			this.labelTitulo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelTitulo.AutoSize = true;
			this.labelTitulo.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelTitulo.ForeColor = System.Drawing.Color.White;
			this.labelTitulo.Location = new System.Drawing.Point(67, 7);
			this.labelTitulo.Name = "labelTitulo";
			this.labelTitulo.Size = new System.Drawing.Size(268, 45);
			this.labelTitulo.TabIndex = 0;
			this.labelTitulo.Text = "Encuesta de Sage";
			// 
			// tableLayoutPanelFirstrateGroup
			// 
			this.tableLayoutPanelFirstrateGroup.ColumnCount = 2;
			this.tableLayoutPanelFirstrateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFirstrateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
			this.tableLayoutPanelFirstrateGroup.Controls.Add(this.userNPSFirstRateGroupNPS, 1, 0);
			this.tableLayoutPanelFirstrateGroup.Controls.Add(this.labelFirstRateGroup, 0, 0);
			this.tableLayoutPanelFirstrateGroup.Location = new System.Drawing.Point(18, 79);
			this.tableLayoutPanelFirstrateGroup.Name = "tableLayoutPanelFirstrateGroup";
			this.tableLayoutPanelFirstrateGroup.RowCount = 1;
			this.tableLayoutPanelFirstrateGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFirstrateGroup.Size = new System.Drawing.Size(454, 30);
			this.tableLayoutPanelFirstrateGroup.TabIndex = 10;
			// 
			// tableLayoutPanelContacto
			// 
			this.tableLayoutPanelContacto.ColumnCount = 3;
			this.tableLayoutPanelContacto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelContacto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanelContacto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
			this.tableLayoutPanelContacto.Controls.Add(this.textBoxTelefonoContacto, 2, 1);
			this.tableLayoutPanelContacto.Controls.Add(this.textBoxEmailContacto, 1, 1);
			this.tableLayoutPanelContacto.Controls.Add(this.labelTelefonoContacto, 2, 0);
			this.tableLayoutPanelContacto.Controls.Add(this.labelEmailContacto, 1, 0);
			this.tableLayoutPanelContacto.Controls.Add(this.labelPersonaContacto, 0, 0);
			this.tableLayoutPanelContacto.Controls.Add(this.textBoxPersonaContacto, 0, 1);
			this.tableLayoutPanelContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelContacto.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanelContacto.Name = "tableLayoutPanelContacto";
			this.tableLayoutPanelContacto.Padding = new System.Windows.Forms.Padding(12, 0, 10, 0);
			this.tableLayoutPanelContacto.RowCount = 2;
			this.tableLayoutPanelContacto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
			this.tableLayoutPanelContacto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelContacto.Size = new System.Drawing.Size(477, 50);
			this.tableLayoutPanelContacto.TabIndex = 7;
			// 
			// textBoxTelefonoContacto
			// 
			this.textBoxTelefonoContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTelefonoContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.textBoxTelefonoContacto.Location = new System.Drawing.Point(315, 22);
			this.textBoxTelefonoContacto.MaxLength = 15;
			this.textBoxTelefonoContacto.Name = "textBoxTelefonoContacto";
			this.textBoxTelefonoContacto.Size = new System.Drawing.Size(149, 25);
			this.textBoxTelefonoContacto.TabIndex = 11;
			// 
			// textBoxEmailContacto
			// 
			this.textBoxEmailContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxEmailContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.textBoxEmailContacto.Location = new System.Drawing.Point(105, 22);
			this.textBoxEmailContacto.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.textBoxEmailContacto.MaxLength = 150;
			this.textBoxEmailContacto.Name = "textBoxEmailContacto";
			this.textBoxEmailContacto.Size = new System.Drawing.Size(202, 25);
			this.textBoxEmailContacto.TabIndex = 10;
			// 
			// labelTelefonoContacto
			// 
			this.labelTelefonoContacto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelTelefonoContacto.AutoSize = true;
			this.labelTelefonoContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelTelefonoContacto.Location = new System.Drawing.Point(315, 0);
			this.labelTelefonoContacto.Name = "labelTelefonoContacto";
			this.labelTelefonoContacto.Size = new System.Drawing.Size(149, 17);
			this.labelTelefonoContacto.TabIndex = 8;
			this.labelTelefonoContacto.Text = "Teléfono:";
			this.labelTelefonoContacto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEmailContacto
			// 
			this.labelEmailContacto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelEmailContacto.AutoSize = true;
			this.labelEmailContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelEmailContacto.Location = new System.Drawing.Point(105, 0);
			this.labelEmailContacto.Name = "labelEmailContacto";
			this.labelEmailContacto.Size = new System.Drawing.Size(204, 17);
			this.labelEmailContacto.TabIndex = 7;
			this.labelEmailContacto.Text = "Dirección de correo electrónico:";
			this.labelEmailContacto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPersonaContacto
			// 
			this.labelPersonaContacto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelPersonaContacto.AutoSize = true;
			this.labelPersonaContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelPersonaContacto.Location = new System.Drawing.Point(15, 0);
			this.labelPersonaContacto.Name = "labelPersonaContacto";
			this.labelPersonaContacto.Size = new System.Drawing.Size(84, 17);
			this.labelPersonaContacto.TabIndex = 6;
			this.labelPersonaContacto.Text = "Nombre:";
			this.labelPersonaContacto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPersonaContacto
			// 
			this.textBoxPersonaContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxPersonaContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.textBoxPersonaContacto.Location = new System.Drawing.Point(15, 22);
			this.textBoxPersonaContacto.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
			this.textBoxPersonaContacto.MaxLength = 30;
			this.textBoxPersonaContacto.Name = "textBoxPersonaContacto";
			this.textBoxPersonaContacto.Size = new System.Drawing.Size(82, 25);
			this.textBoxPersonaContacto.TabIndex = 9;
			// 
			// panelPoliticaUso
			// 
			this.panelPoliticaUso.Controls.Add(this.labelPoliticaUso);
			this.panelPoliticaUso.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPoliticaUso.Location = new System.Drawing.Point(0, 209);
			this.panelPoliticaUso.Margin = new System.Windows.Forms.Padding(0);
			this.panelPoliticaUso.Name = "panelPoliticaUso";
			this.panelPoliticaUso.Size = new System.Drawing.Size(483, 48);
			this.panelPoliticaUso.TabIndex = 6;
			// 
			// labelPoliticaUso
			// 
			this.labelPoliticaUso.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelPoliticaUso.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic);
			this.labelPoliticaUso.ForeColor = System.Drawing.Color.Black;
			this.labelPoliticaUso.Location = new System.Drawing.Point(18, 3);
			this.labelPoliticaUso.Name = "labelPoliticaUso";
			this.labelPoliticaUso.Size = new System.Drawing.Size(452, 41);
			this.labelPoliticaUso.TabIndex = 5;
			this.labelPoliticaUso.Text = resources.GetString("labelPoliticaUso.Text");
			this.labelPoliticaUso.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanelPieContacto
			// 
			this.tableLayoutPanelPieContacto.ColumnCount = 2;
			this.tableLayoutPanelPieContacto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
			this.tableLayoutPanelPieContacto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPieContacto.Controls.Add(this.panelContacto, 0, 0);
			this.tableLayoutPanelPieContacto.Controls.Add(this.panelLabelContacto, 1, 0);
			this.tableLayoutPanelPieContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelPieContacto.Location = new System.Drawing.Point(0, 257);
			this.tableLayoutPanelPieContacto.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelPieContacto.Name = "tableLayoutPanelPieContacto";
			this.tableLayoutPanelPieContacto.RowCount = 1;
			this.tableLayoutPanelPieContacto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPieContacto.Size = new System.Drawing.Size(483, 32);
			this.tableLayoutPanelPieContacto.TabIndex = 0;
			// 
			// labelContacto
			// 
			this.labelContacto.AutoSize = true;
			this.labelContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelContacto.Location = new System.Drawing.Point(18, 8);
			this.labelContacto.Margin = new System.Windows.Forms.Padding(0);
			this.labelContacto.Name = "labelContacto";
			this.labelContacto.Size = new System.Drawing.Size(489, 17);
			this.labelContacto.TabIndex = 5;
			this.labelContacto.TabStop = true;
			this.labelContacto.Text = "Si quieres que nos pongamos en contacto contigo para aclarar esta opinión pulsa";
			// 
			// panelLabelContacto
			// 
			this.panelLabelContacto.Controls.Add(this.linkLabelContacto);
			this.panelLabelContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLabelContacto.Location = new System.Drawing.Point(390, 0);
			this.panelLabelContacto.Margin = new System.Windows.Forms.Padding(0);
			this.panelLabelContacto.Name = "panelLabelContacto";
			this.panelLabelContacto.Size = new System.Drawing.Size(93, 32);
			this.panelLabelContacto.TabIndex = 6;
			// 
			// linkLabelContacto
			// 
			this.linkLabelContacto.AutoSize = true;
			this.linkLabelContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkLabelContacto.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelContacto.Location = new System.Drawing.Point(0, 8);
			this.linkLabelContacto.Margin = new System.Windows.Forms.Padding(0);
			this.linkLabelContacto.Name = "linkLabelContacto";
			this.linkLabelContacto.Size = new System.Drawing.Size(33, 17);
			this.linkLabelContacto.TabIndex = 5;
			this.linkLabelContacto.TabStop = true;
			this.linkLabelContacto.Text = "aquí";
			// 
			// panelRateAspects
			// 
			this.panelRateAspects.Controls.Add(this.tableLayoutPanelRateAspects);
			this.panelRateAspects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRateAspects.Location = new System.Drawing.Point(0, 0);
			this.panelRateAspects.Margin = new System.Windows.Forms.Padding(0);
			this.panelRateAspects.Name = "panelRateAspects";
			this.panelRateAspects.Size = new System.Drawing.Size(483, 109);
			this.panelRateAspects.TabIndex = 0;
			// 
			// tableLayoutPanelRateAspects
			// 
			this.tableLayoutPanelRateAspects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanelRateAspects.ColumnCount = 2;
			this.tableLayoutPanelRateAspects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRateAspects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
			this.tableLayoutPanelRateAspects.Location = new System.Drawing.Point(34, 0);
			this.tableLayoutPanelRateAspects.Name = "tableLayoutPanelRateAspects";
			this.tableLayoutPanelRateAspects.RowCount = 15;
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelRateAspects.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRateAspects.Size = new System.Drawing.Size(436, 101);
			this.tableLayoutPanelRateAspects.TabIndex = 4;
			// 
			// panelTellUsMore
			// 
			this.panelTellUsMore.Controls.Add(this.labelTellUsMore);
			this.panelTellUsMore.Controls.Add(this.textBoxTellUsMore);
			this.panelTellUsMore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTellUsMore.Location = new System.Drawing.Point(0, 109);
			this.panelTellUsMore.Margin = new System.Windows.Forms.Padding(0);
			this.panelTellUsMore.Name = "panelTellUsMore";
			this.panelTellUsMore.Size = new System.Drawing.Size(483, 100);
			this.panelTellUsMore.TabIndex = 5;
			// 
			// labelTellUsMore
			// 
			this.labelTellUsMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelTellUsMore.AutoSize = true;
			this.labelTellUsMore.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.labelTellUsMore.ForeColor = System.Drawing.Color.Black;
			this.labelTellUsMore.Location = new System.Drawing.Point(18, 12);
			this.labelTellUsMore.Name = "labelTellUsMore";
			this.labelTellUsMore.Size = new System.Drawing.Size(585, 17);
			this.labelTellUsMore.TabIndex = 5;
			this.labelTellUsMore.Text = "A parte de los temas anteriores, ¿qué otros aspectos de la contabilización de asientos mejorarías?";
			this.labelTellUsMore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxTellUsMore
			// 
			this.textBoxTellUsMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxTellUsMore.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.textBoxTellUsMore.Location = new System.Drawing.Point(18, 38);
			this.textBoxTellUsMore.Multiline = true;
			this.textBoxTellUsMore.Name = "textBoxTellUsMore";
			this.textBoxTellUsMore.Size = new System.Drawing.Size(450, 60);
			this.textBoxTellUsMore.TabIndex = 6;
			// 
			// tableLayoutPanelPoll
			// 
			this.tableLayoutPanelPoll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.tableLayoutPanelPoll.ColumnCount = 1;
			this.tableLayoutPanelPoll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPoll.Controls.Add(this.tableLayoutPanelPieContacto, 0, 3);
			this.tableLayoutPanelPoll.Controls.Add(this.panelTellUsMore, 0, 1);
			this.tableLayoutPanelPoll.Controls.Add(this.panelRateAspects, 0, 0);
			this.tableLayoutPanelPoll.Controls.Add(this.panelPoliticaUso, 0, 2);
			this.tableLayoutPanelPoll.Controls.Add(this.tableLayoutPanelPie, 0, 4);
			this.tableLayoutPanelPoll.Location = new System.Drawing.Point(0, 155);
			this.tableLayoutPanelPoll.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelPoll.Name = "tableLayoutPanelPoll";
			this.tableLayoutPanelPoll.RowCount = 5;
			this.tableLayoutPanelPoll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPoll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanelPoll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanelPoll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanelPoll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanelPoll.Size = new System.Drawing.Size(483, 373);
			this.tableLayoutPanelPoll.TabIndex = 6;
			// 
			// tableLayoutPanelPie
			// 
			this.tableLayoutPanelPie.ColumnCount = 1;
			this.tableLayoutPanelPie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPie.Controls.Add(this.tableLayoutPanelContacto, 0, 0);
			this.tableLayoutPanelPie.Controls.Add(this.tableLayoutPanelTratamientoDatos, 0, 1);
			this.tableLayoutPanelPie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelPie.Location = new System.Drawing.Point(0, 289);
			this.tableLayoutPanelPie.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelPie.Name = "tableLayoutPanelPie";
			this.tableLayoutPanelPie.RowCount = 2;
			this.tableLayoutPanelPie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLayoutPanelPie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPie.Size = new System.Drawing.Size(483, 84);
			this.tableLayoutPanelPie.TabIndex = 7;
			// 
			// tableLayoutPanelTratamientoDatos
			// 
			this.tableLayoutPanelTratamientoDatos.ColumnCount = 2;
			this.tableLayoutPanelTratamientoDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 380F));
			this.tableLayoutPanelTratamientoDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTratamientoDatos.Controls.Add(this.panelCheckBoxTratamientoDatos, 0, 0);
			this.tableLayoutPanelTratamientoDatos.Controls.Add(this.panelLinkLabelConsultaTratamientoDatos, 1, 0);
			this.tableLayoutPanelTratamientoDatos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTratamientoDatos.Location = new System.Drawing.Point(0, 56);
			this.tableLayoutPanelTratamientoDatos.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelTratamientoDatos.Name = "tableLayoutPanelTratamientoDatos";
			this.tableLayoutPanelTratamientoDatos.RowCount = 1;
			this.tableLayoutPanelTratamientoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTratamientoDatos.Size = new System.Drawing.Size(483, 28);
			this.tableLayoutPanelTratamientoDatos.TabIndex = 8;
			// 
			// panelCheckBoxTratamientoDatos
			// 
			this.panelCheckBoxTratamientoDatos.Controls.Add(this.checkBoxTratamientoDatos);
			this.panelCheckBoxTratamientoDatos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCheckBoxTratamientoDatos.Location = new System.Drawing.Point(0, 0);
			this.panelCheckBoxTratamientoDatos.Margin = new System.Windows.Forms.Padding(0);
			this.panelCheckBoxTratamientoDatos.Name = "panelCheckBoxTratamientoDatos";
			this.panelCheckBoxTratamientoDatos.Size = new System.Drawing.Size(380, 28);
			this.panelCheckBoxTratamientoDatos.TabIndex = 11;
			// 
			// checkBoxTratamientoDatos
			// 
			this.checkBoxTratamientoDatos.AutoSize = true;
			this.checkBoxTratamientoDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.checkBoxTratamientoDatos.Location = new System.Drawing.Point(18, 1);
			this.checkBoxTratamientoDatos.Margin = new System.Windows.Forms.Padding(0);
			this.checkBoxTratamientoDatos.Name = "checkBoxTratamientoDatos";
			this.checkBoxTratamientoDatos.Size = new System.Drawing.Size(381, 21);
			this.checkBoxTratamientoDatos.TabIndex = 1;
			this.checkBoxTratamientoDatos.Text = "He leído y acepto el tratamiento de mis datos según nuestra";
			this.checkBoxTratamientoDatos.UseVisualStyleBackColor = true;
			// 
			// panelLinkLabelConsultaTratamientoDatos
			// 
			this.panelLinkLabelConsultaTratamientoDatos.Controls.Add(this.linkLabelConsultaTratamientoDatos);
			this.panelLinkLabelConsultaTratamientoDatos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLinkLabelConsultaTratamientoDatos.Location = new System.Drawing.Point(383, 3);
			this.panelLinkLabelConsultaTratamientoDatos.Name = "panelLinkLabelConsultaTratamientoDatos";
			this.panelLinkLabelConsultaTratamientoDatos.Size = new System.Drawing.Size(97, 22);
			this.panelLinkLabelConsultaTratamientoDatos.TabIndex = 11;
			// 
			// linkLabelConsultaTratamientoDatos
			// 
			this.linkLabelConsultaTratamientoDatos.AutoSize = true;
			this.linkLabelConsultaTratamientoDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkLabelConsultaTratamientoDatos.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelConsultaTratamientoDatos.Location = new System.Drawing.Point(0, -1);
			this.linkLabelConsultaTratamientoDatos.Margin = new System.Windows.Forms.Padding(0, 8, 3, 0);
			this.linkLabelConsultaTratamientoDatos.Name = "linkLabelConsultaTratamientoDatos";
			this.linkLabelConsultaTratamientoDatos.Size = new System.Drawing.Size(159, 17);
			this.linkLabelConsultaTratamientoDatos.TabIndex = 6;
			this.linkLabelConsultaTratamientoDatos.TabStop = true;
			this.linkLabelConsultaTratamientoDatos.Text = "Declaración de Privacidad";
			// 
			// userNPSFirstRateGroupNPS
			// 
			this.userNPSFirstRateGroupNPS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userNPSFirstRateGroupNPS.Location = new System.Drawing.Point(244, 0);
			this.userNPSFirstRateGroupNPS.Margin = new System.Windows.Forms.Padding(0);
			this.userNPSFirstRateGroupNPS.Name = "userNPSFirstRateGroupNPS";
			this.userNPSFirstRateGroupNPS.Size = new System.Drawing.Size(210, 30);
			this.userNPSFirstRateGroupNPS.TabIndex = 0;
			this.userNPSFirstRateGroupNPS.TabStop = false;
			// 
			// labelFirstRateGroup
			// 
			this.labelFirstRateGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFirstRateGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelFirstRateGroup.Location = new System.Drawing.Point(0, 0);
			this.labelFirstRateGroup.Margin = new System.Windows.Forms.Padding(0);
			this.labelFirstRateGroup.Name = "labelFirstRateGroup";
			this.labelFirstRateGroup.Size = new System.Drawing.Size(244, 30);
			this.labelFirstRateGroup.TabIndex = 1;
			// 
			// panelContacto
			// 
			this.panelContacto.Controls.Add(this.labelContacto);
			this.panelContacto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContacto.Location = new System.Drawing.Point(0, 0);
			this.panelContacto.Margin = new System.Windows.Forms.Padding(0);
			this.panelContacto.Name = "panelContacto";
			this.panelContacto.Size = new System.Drawing.Size(390, 32);
			this.panelContacto.TabIndex = 7;
			// 
			// UserNPSPoll
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.Controls.Add(this.labelRateAspects);
			this.Controls.Add(this.tableLayoutPanelFirstrateGroup);
			this.Controls.Add(this.panelBackColorTitulo);
			this.Controls.Add(this.tableLayoutPanelPoll);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "UserNPSPoll";
			this.Size = new System.Drawing.Size(483, 528);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitulo)).EndInit();
			this.panelBackColorTitulo.ResumeLayout(false);
			this.panelBackColorTitulo.PerformLayout();
			this.tableLayoutPanelFirstrateGroup.ResumeLayout(false);
			this.tableLayoutPanelContacto.ResumeLayout(false);
			this.tableLayoutPanelContacto.PerformLayout();
			this.panelPoliticaUso.ResumeLayout(false);
			this.tableLayoutPanelPieContacto.ResumeLayout(false);
			this.panelLabelContacto.ResumeLayout(false);
			this.panelLabelContacto.PerformLayout();
			this.panelRateAspects.ResumeLayout(false);
			this.panelTellUsMore.ResumeLayout(false);
			this.panelTellUsMore.PerformLayout();
			this.tableLayoutPanelPoll.ResumeLayout(false);
			this.tableLayoutPanelPie.ResumeLayout(false);
			this.tableLayoutPanelTratamientoDatos.ResumeLayout(false);
			this.panelCheckBoxTratamientoDatos.ResumeLayout(false);
			this.panelCheckBoxTratamientoDatos.PerformLayout();
			this.panelLinkLabelConsultaTratamientoDatos.ResumeLayout(false);
			this.panelLinkLabelConsultaTratamientoDatos.PerformLayout();
			this.panelContacto.ResumeLayout(false);
			this.panelContacto.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private UserNPSRateGroup userNPSFirstRateGroupNPS;
		private LabelRate labelFirstRateGroup;
		private System.Windows.Forms.Label labelRateAspects;
		private System.Windows.Forms.PictureBox pictureBoxTitulo;
		private System.Windows.Forms.Panel panelBackColorTitulo;
		private System.Windows.Forms.Label labelTitulo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFirstrateGroup;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContacto;
		private System.Windows.Forms.TextBox textBoxTelefonoContacto;
		private System.Windows.Forms.TextBox textBoxEmailContacto;
		private System.Windows.Forms.Label labelTelefonoContacto;
		private System.Windows.Forms.Label labelEmailContacto;
		private System.Windows.Forms.Label labelPersonaContacto;
		private System.Windows.Forms.TextBox textBoxPersonaContacto;
		private System.Windows.Forms.Panel panelPoliticaUso;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPieContacto;
		private System.Windows.Forms.Panel panelLabelContacto;
		private System.Windows.Forms.LinkLabel linkLabelContacto;
		private System.Windows.Forms.Panel panelRateAspects;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRateAspects;
		private System.Windows.Forms.Panel panelTellUsMore;
		private System.Windows.Forms.Label labelTellUsMore;
		private System.Windows.Forms.TextBox textBoxTellUsMore;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPoll;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPie;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTratamientoDatos;
		private System.Windows.Forms.LinkLabel linkLabelConsultaTratamientoDatos;
		private System.Windows.Forms.CheckBox checkBoxTratamientoDatos;
		private System.Windows.Forms.Label labelPoliticaUso;
		private System.Windows.Forms.Panel panelLinkLabelConsultaTratamientoDatos;
		private System.Windows.Forms.Panel panelCheckBoxTratamientoDatos;
		private System.Windows.Forms.Label labelContacto;
		private System.Windows.Forms.Panel panelContacto;
	}
}
