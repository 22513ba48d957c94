namespace Instalador.Forms
{
	partial class FormWizard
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

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWizard));
			this.ewtlpWizard = new System.Windows.Forms.TableLayoutPanel();
			this.ewPanelTitulo = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureLogo = new System.Windows.Forms.PictureBox();
			this.ewLabelTitulo = new System.Windows.Forms.Label();
			this.ewPictureTitulo = new System.Windows.Forms.PictureBox();
			this.ewPanelPie = new System.Windows.Forms.Panel();
			this.ewPanelTelefonoAyuda = new System.Windows.Forms.Panel();
			this.lblTelefono = new System.Windows.Forms.Label();
			this.imgTelefono = new System.Windows.Forms.PictureBox();
			this.ewProgressBar = new System.Windows.Forms.ProgressBar();
			this.ewBtCancelar = new System.Windows.Forms.Button();
			this.ewBtAnterior = new System.Windows.Forms.Button();
			this.ewBtSiguiente = new System.Windows.Forms.Button();
			this.ewPanelCuerpo = new System.Windows.Forms.Panel();
			this.ewSplitCuerpo = new System.Windows.Forms.SplitContainer();
			this.ewPanelMarketing = new System.Windows.Forms.Panel();
			this.pictureBoxMarketing = new System.Windows.Forms.PictureBox();
			this.webBrowserMarketing = new System.Windows.Forms.WebBrowser();
			this.ewPanelGuia = new System.Windows.Forms.Panel();
			this.lblGuia = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.ewPanelRequisitos = new System.Windows.Forms.Panel();
			this.lblRequisitos = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.ewPanelTelLlamar = new System.Windows.Forms.Panel();
			this.lblLlamar = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ewPanelDescripcion = new System.Windows.Forms.Panel();
			this.ewLabelDescripcionTitulo = new System.Windows.Forms.Label();
			this.ewLabelDescripcionPaso = new System.Windows.Forms.Label();
			this.ewLiniaSeparadora = new System.Windows.Forms.Panel();
			this.ewtlpPasos = new System.Windows.Forms.TableLayoutPanel();
			this.ewTabWizard = new Instalador.Clases.ewtabcontrolNoBorder();
			this.ewToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ewtlpWizard.SuspendLayout();
			this.ewPanelTitulo.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewPictureTitulo)).BeginInit();
			this.ewPanelPie.SuspendLayout();
			this.ewPanelTelefonoAyuda.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgTelefono)).BeginInit();
			this.ewPanelCuerpo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewSplitCuerpo)).BeginInit();
			this.ewSplitCuerpo.Panel1.SuspendLayout();
			this.ewSplitCuerpo.Panel2.SuspendLayout();
			this.ewSplitCuerpo.SuspendLayout();
			this.ewPanelMarketing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarketing)).BeginInit();
			this.ewPanelGuia.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.ewPanelRequisitos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.ewPanelTelLlamar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.ewPanelDescripcion.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewtlpWizard
			// 
			this.ewtlpWizard.AutoSize = true;
			this.ewtlpWizard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewtlpWizard.ColumnCount = 1;
			this.ewtlpWizard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ewtlpWizard.Controls.Add(this.ewPanelTitulo, 0, 0);
			this.ewtlpWizard.Controls.Add(this.ewPanelPie, 0, 2);
			this.ewtlpWizard.Controls.Add(this.ewPanelCuerpo, 0, 1);
			this.ewtlpWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtlpWizard.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtlpWizard.Location = new System.Drawing.Point(0, 0);
			this.ewtlpWizard.Name = "ewtlpWizard";
			this.ewtlpWizard.RowCount = 3;
			this.ewtlpWizard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.ewtlpWizard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtlpWizard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.ewtlpWizard.Size = new System.Drawing.Size(1008, 701);
			this.ewtlpWizard.TabIndex = 1;
			// 
			// ewPanelTitulo
			// 
			this.ewPanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelTitulo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(67)))), ((int)(((byte)(78)))));
			this.ewPanelTitulo.Controls.Add(this.panel1);
			this.ewPanelTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo.Name = "ewPanelTitulo";
			this.ewPanelTitulo.Size = new System.Drawing.Size(1008, 70);
			this.ewPanelTitulo.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Controls.Add(this.ewLabelTitulo);
			this.panel1.Controls.Add(this.pictureLogo);
			this.panel1.Controls.Add(this.ewPictureTitulo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1008, 70);
			this.panel1.TabIndex = 2;
			// 
			// pictureLogo
			// 
			this.pictureLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureLogo.Image = global::Instalador.Properties.Resources.logo_verde_asistentes_32;
			this.pictureLogo.InitialImage = global::Instalador.Properties.Resources.logo_verde_asistentes_32;
			this.pictureLogo.Location = new System.Drawing.Point(932, 20);
			this.pictureLogo.Name = "pictureLogo";
			this.pictureLogo.Size = new System.Drawing.Size(57, 32);
			this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureLogo.TabIndex = 3;
			this.pictureLogo.TabStop = false;
			// 
			// ewLabelTitulo
			// 
			this.ewLabelTitulo.AutoSize = true;
			this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLabelTitulo.ForeColor = System.Drawing.Color.White;
			this.ewLabelTitulo.Location = new System.Drawing.Point(12, 15);
			this.ewLabelTitulo.Name = "ewLabelTitulo";
			this.ewLabelTitulo.Size = new System.Drawing.Size(136, 37);
			this.ewLabelTitulo.TabIndex = 1;
			this.ewLabelTitulo.Text = "Asistente";
			this.ewLabelTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ewPictureTitulo
			// 
			this.ewPictureTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPictureTitulo.Location = new System.Drawing.Point(15, 12);
			this.ewPictureTitulo.Name = "ewPictureTitulo";
			this.ewPictureTitulo.Size = new System.Drawing.Size(192, 48);
			this.ewPictureTitulo.TabIndex = 0;
			this.ewPictureTitulo.TabStop = false;
			// 
			// ewPanelPie
			// 
			this.ewPanelPie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelPie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
			this.ewPanelPie.Controls.Add(this.ewPanelTelefonoAyuda);
			this.ewPanelPie.Controls.Add(this.ewProgressBar);
			this.ewPanelPie.Controls.Add(this.ewBtCancelar);
			this.ewPanelPie.Controls.Add(this.ewBtAnterior);
			this.ewPanelPie.Controls.Add(this.ewBtSiguiente);
			this.ewPanelPie.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelPie.Location = new System.Drawing.Point(0, 641);
			this.ewPanelPie.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelPie.Name = "ewPanelPie";
			this.ewPanelPie.Size = new System.Drawing.Size(1008, 60);
			this.ewPanelPie.TabIndex = 1;
			// 
			// ewPanelTelefonoAyuda
			// 
			this.ewPanelTelefonoAyuda.Controls.Add(this.lblTelefono);
			this.ewPanelTelefonoAyuda.Controls.Add(this.imgTelefono);
			this.ewPanelTelefonoAyuda.Location = new System.Drawing.Point(3, 8);
			this.ewPanelTelefonoAyuda.Name = "ewPanelTelefonoAyuda";
			this.ewPanelTelefonoAyuda.Size = new System.Drawing.Size(250, 43);
			this.ewPanelTelefonoAyuda.TabIndex = 4;
			this.ewPanelTelefonoAyuda.Visible = false;
			// 
			// lblTelefono
			// 
			this.lblTelefono.AutoSize = true;
			this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblTelefono.ForeColor = System.Drawing.Color.Black;
			this.lblTelefono.Location = new System.Drawing.Point(35, 10);
			this.lblTelefono.Name = "lblTelefono";
			this.lblTelefono.Size = new System.Drawing.Size(191, 17);
			this.lblTelefono.TabIndex = 3;
			this.lblTelefono.Text = "Teléfono de ayuda 900 000 000";
			// 
			// imgTelefono
			// 
			this.imgTelefono.Font = new System.Drawing.Font("Arial", 9.5F);
			this.imgTelefono.Image = global::Instalador.Properties.Resources.Phone_16x16black;
			this.imgTelefono.Location = new System.Drawing.Point(8, 10);
			this.imgTelefono.Name = "imgTelefono";
			this.imgTelefono.Size = new System.Drawing.Size(27, 23);
			this.imgTelefono.TabIndex = 2;
			this.imgTelefono.TabStop = false;
			// 
			// ewProgressBar
			// 
			this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewProgressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
			this.ewProgressBar.Location = new System.Drawing.Point(505, 19);
			this.ewProgressBar.Name = "ewProgressBar";
			this.ewProgressBar.Size = new System.Drawing.Size(209, 20);
			this.ewProgressBar.Step = 1;
			this.ewProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.ewProgressBar.TabIndex = 3;
			this.ewProgressBar.Visible = false;
			// 
			// ewBtCancelar
			// 
			this.ewBtCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ewBtCancelar.BackColor = System.Drawing.Color.White;
			this.ewBtCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewBtCancelar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewBtCancelar.Location = new System.Drawing.Point(875, 15);
			this.ewBtCancelar.Name = "ewBtCancelar";
			this.ewBtCancelar.Size = new System.Drawing.Size(120, 32);
			this.ewBtCancelar.TabIndex = 2;
			this.ewBtCancelar.Text = "&Cancelar";
			this.ewBtCancelar.UseVisualStyleBackColor = false;
			this.ewBtCancelar.Click += new System.EventHandler(this.ewBtCancelar_Click);
			// 
			// ewBtAnterior
			// 
			this.ewBtAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ewBtAnterior.BackColor = System.Drawing.Color.White;
			this.ewBtAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewBtAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewBtAnterior.Location = new System.Drawing.Point(245, 15);
			this.ewBtAnterior.Name = "ewBtAnterior";
			this.ewBtAnterior.Size = new System.Drawing.Size(120, 32);
			this.ewBtAnterior.TabIndex = 1;
			this.ewBtAnterior.Text = "&Anterior";
			this.ewBtAnterior.UseVisualStyleBackColor = false;
			this.ewBtAnterior.Click += new System.EventHandler(this.ewBtAnterior_Click);
			// 
			// ewBtSiguiente
			// 
			this.ewBtSiguiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ewBtSiguiente.BackColor = System.Drawing.Color.White;
			this.ewBtSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewBtSiguiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewBtSiguiente.Location = new System.Drawing.Point(749, 15);
			this.ewBtSiguiente.Name = "ewBtSiguiente";
			this.ewBtSiguiente.Size = new System.Drawing.Size(120, 32);
			this.ewBtSiguiente.TabIndex = 0;
			this.ewBtSiguiente.Text = "&Siguiente";
			this.ewBtSiguiente.UseVisualStyleBackColor = false;
			this.ewBtSiguiente.Click += new System.EventHandler(this.ewBtSiguiente_Click);
			// 
			// ewPanelCuerpo
			// 
			this.ewPanelCuerpo.AutoSize = true;
			this.ewPanelCuerpo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewPanelCuerpo.BackColor = System.Drawing.Color.White;
			this.ewPanelCuerpo.Controls.Add(this.ewSplitCuerpo);
			this.ewPanelCuerpo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelCuerpo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelCuerpo.Location = new System.Drawing.Point(0, 70);
			this.ewPanelCuerpo.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelCuerpo.Name = "ewPanelCuerpo";
			this.ewPanelCuerpo.Size = new System.Drawing.Size(1008, 571);
			this.ewPanelCuerpo.TabIndex = 2;
			// 
			// ewSplitCuerpo
			// 
			this.ewSplitCuerpo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewSplitCuerpo.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.ewSplitCuerpo.IsSplitterFixed = true;
			this.ewSplitCuerpo.Location = new System.Drawing.Point(0, 0);
			this.ewSplitCuerpo.Margin = new System.Windows.Forms.Padding(0);
			this.ewSplitCuerpo.Name = "ewSplitCuerpo";
			// 
			// ewSplitCuerpo.Panel1
			// 
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelMarketing);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelGuia);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelRequisitos);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelTelLlamar);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelDescripcion);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewLiniaSeparadora);
			this.ewSplitCuerpo.Panel1.Controls.Add(this.ewtlpPasos);
			this.ewSplitCuerpo.Panel1.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
			// 
			// ewSplitCuerpo.Panel2
			// 
			this.ewSplitCuerpo.Panel2.Controls.Add(this.ewTabWizard);
			this.ewSplitCuerpo.Size = new System.Drawing.Size(1008, 571);
			this.ewSplitCuerpo.SplitterDistance = 244;
			this.ewSplitCuerpo.SplitterWidth = 1;
			this.ewSplitCuerpo.TabIndex = 0;
			// 
			// ewPanelMarketing
			// 
			this.ewPanelMarketing.Controls.Add(this.pictureBoxMarketing);
			this.ewPanelMarketing.Controls.Add(this.webBrowserMarketing);
			this.ewPanelMarketing.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelMarketing.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelMarketing.Location = new System.Drawing.Point(0, 64);
			this.ewPanelMarketing.Name = "ewPanelMarketing";
			this.ewPanelMarketing.Size = new System.Drawing.Size(242, 242);
			this.ewPanelMarketing.TabIndex = 5;
			// 
			// pictureBoxMarketing
			// 
			this.pictureBoxMarketing.Location = new System.Drawing.Point(70, 95);
			this.pictureBoxMarketing.Name = "pictureBoxMarketing";
			this.pictureBoxMarketing.Size = new System.Drawing.Size(100, 50);
			this.pictureBoxMarketing.TabIndex = 30;
			this.pictureBoxMarketing.TabStop = false;
			this.pictureBoxMarketing.Visible = false;
			// 
			// webBrowserMarketing
			// 
			this.webBrowserMarketing.Location = new System.Drawing.Point(1, 1);
			this.webBrowserMarketing.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserMarketing.Name = "webBrowserMarketing";
			this.webBrowserMarketing.ScriptErrorsSuppressed = true;
			this.webBrowserMarketing.ScrollBarsEnabled = false;
			this.webBrowserMarketing.Size = new System.Drawing.Size(238, 240);
			this.webBrowserMarketing.TabIndex = 2;
			this.webBrowserMarketing.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// ewPanelGuia
			// 
			this.ewPanelGuia.BackColor = System.Drawing.Color.White;
			this.ewPanelGuia.Controls.Add(this.lblGuia);
			this.ewPanelGuia.Controls.Add(this.pictureBox4);
			this.ewPanelGuia.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelGuia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelGuia.Location = new System.Drawing.Point(0, 306);
			this.ewPanelGuia.Name = "ewPanelGuia";
			this.ewPanelGuia.Size = new System.Drawing.Size(242, 41);
			this.ewPanelGuia.TabIndex = 5;
			// 
			// lblGuia
			// 
			this.lblGuia.BackColor = System.Drawing.Color.White;
			this.lblGuia.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGuia.ForeColor = System.Drawing.Color.Black;
			this.lblGuia.Location = new System.Drawing.Point(51, 16);
			this.lblGuia.Name = "lblGuia";
			this.lblGuia.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.lblGuia.Size = new System.Drawing.Size(199, 32);
			this.lblGuia.TabIndex = 0;
			this.lblGuia.Text = "Visualizar video de ayuda";
			this.lblGuia.Click += new System.EventHandler(this.lblGuia_Click);
			this.lblGuia.MouseLeave += new System.EventHandler(this.lblGuia_MouseLeave);
			this.lblGuia.MouseHover += new System.EventHandler(this.lblGuia_MouseHover);
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(20, 14);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(18, 22);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 1;
			this.pictureBox4.TabStop = false;
			// 
			// ewPanelRequisitos
			// 
			this.ewPanelRequisitos.BackColor = System.Drawing.Color.White;
			this.ewPanelRequisitos.Controls.Add(this.lblRequisitos);
			this.ewPanelRequisitos.Controls.Add(this.pictureBox3);
			this.ewPanelRequisitos.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelRequisitos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelRequisitos.Location = new System.Drawing.Point(0, 347);
			this.ewPanelRequisitos.Name = "ewPanelRequisitos";
			this.ewPanelRequisitos.Size = new System.Drawing.Size(242, 68);
			this.ewPanelRequisitos.TabIndex = 4;
			// 
			// lblRequisitos
			// 
			this.lblRequisitos.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRequisitos.ForeColor = System.Drawing.Color.Black;
			this.lblRequisitos.Location = new System.Drawing.Point(51, 8);
			this.lblRequisitos.Name = "lblRequisitos";
			this.lblRequisitos.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.lblRequisitos.Size = new System.Drawing.Size(195, 32);
			this.lblRequisitos.TabIndex = 0;
			this.lblRequisitos.Text = "Guía del asistente";
			this.lblRequisitos.Click += new System.EventHandler(this.lblRequisitos_Click);
			this.lblRequisitos.MouseLeave += new System.EventHandler(this.lblRequisitos_MouseLeave);
			this.lblRequisitos.MouseHover += new System.EventHandler(this.lblRequisitos_MouseHover);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(17, 8);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(22, 22);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 1;
			this.pictureBox3.TabStop = false;
			// 
			// ewPanelTelLlamar
			// 
			this.ewPanelTelLlamar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(67)))), ((int)(((byte)(78)))));
			this.ewPanelTelLlamar.Controls.Add(this.lblLlamar);
			this.ewPanelTelLlamar.Controls.Add(this.pictureBox1);
			this.ewPanelTelLlamar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelTelLlamar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTelLlamar.Location = new System.Drawing.Point(0, 415);
			this.ewPanelTelLlamar.Name = "ewPanelTelLlamar";
			this.ewPanelTelLlamar.Size = new System.Drawing.Size(242, 46);
			this.ewPanelTelLlamar.TabIndex = 3;
			// 
			// lblLlamar
			// 
			this.lblLlamar.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLlamar.ForeColor = System.Drawing.Color.White;
			this.lblLlamar.Location = new System.Drawing.Point(51, 4);
			this.lblLlamar.Name = "lblLlamar";
			this.lblLlamar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.lblLlamar.Size = new System.Drawing.Size(178, 44);
			this.lblLlamar.TabIndex = 0;
			this.lblLlamar.Text = "¿Dudas en la instalación? Te llamamos";
			this.lblLlamar.Click += new System.EventHandler(this.lblLlamar_Click);
			this.lblLlamar.MouseLeave += new System.EventHandler(this.lblLlamar_MouseLeave);
			this.lblLlamar.MouseHover += new System.EventHandler(this.lblLlamar_MouseHover);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Instalador.Properties.Resources.Phone_32x32white;
			this.pictureBox1.Location = new System.Drawing.Point(16, 11);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(25, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// ewPanelDescripcion
			// 
			this.ewPanelDescripcion.Controls.Add(this.ewLabelDescripcionTitulo);
			this.ewPanelDescripcion.Controls.Add(this.ewLabelDescripcionPaso);
			this.ewPanelDescripcion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelDescripcion.Location = new System.Drawing.Point(0, 461);
			this.ewPanelDescripcion.Name = "ewPanelDescripcion";
			this.ewPanelDescripcion.Size = new System.Drawing.Size(242, 110);
			this.ewPanelDescripcion.TabIndex = 2;
			this.ewPanelDescripcion.Visible = false;
			// 
			// ewLabelDescripcionTitulo
			// 
			this.ewLabelDescripcionTitulo.AutoSize = true;
			this.ewLabelDescripcionTitulo.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewLabelDescripcionTitulo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLabelDescripcionTitulo.Location = new System.Drawing.Point(0, 0);
			this.ewLabelDescripcionTitulo.Name = "ewLabelDescripcionTitulo";
			this.ewLabelDescripcionTitulo.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.ewLabelDescripcionTitulo.Size = new System.Drawing.Size(75, 13);
			this.ewLabelDescripcionTitulo.TabIndex = 1;
			this.ewLabelDescripcionTitulo.Text = "Descripción:";
			// 
			// ewLabelDescripcionPaso
			// 
			this.ewLabelDescripcionPaso.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewLabelDescripcionPaso.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLabelDescripcionPaso.Location = new System.Drawing.Point(0, 16);
			this.ewLabelDescripcionPaso.Name = "ewLabelDescripcionPaso";
			this.ewLabelDescripcionPaso.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.ewLabelDescripcionPaso.Size = new System.Drawing.Size(242, 94);
			this.ewLabelDescripcionPaso.TabIndex = 0;
			this.ewLabelDescripcionPaso.Text = "Descripción larga del paso\r\n\r\n\r\n";
			// 
			// ewLiniaSeparadora
			// 
			this.ewLiniaSeparadora.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
			this.ewLiniaSeparadora.Dock = System.Windows.Forms.DockStyle.Right;
			this.ewLiniaSeparadora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewLiniaSeparadora.Location = new System.Drawing.Point(242, 40);
			this.ewLiniaSeparadora.Name = "ewLiniaSeparadora";
			this.ewLiniaSeparadora.Size = new System.Drawing.Size(2, 531);
			this.ewLiniaSeparadora.TabIndex = 1;
			// 
			// ewtlpPasos
			// 
			this.ewtlpPasos.AutoSize = true;
			this.ewtlpPasos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewtlpPasos.ColumnCount = 1;
			this.ewtlpPasos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ewtlpPasos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtlpPasos.Location = new System.Drawing.Point(0, 40);
			this.ewtlpPasos.Margin = new System.Windows.Forms.Padding(0);
			this.ewtlpPasos.Name = "ewtlpPasos";
			this.ewtlpPasos.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.ewtlpPasos.RowCount = 1;
			this.ewtlpPasos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 594F));
			this.ewtlpPasos.Size = new System.Drawing.Size(0, 599);
			this.ewtlpPasos.TabIndex = 0;
			// 
			// ewTabWizard
			// 
			this.ewTabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.ewTabWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewTabWizard.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewTabWizard.ItemSize = new System.Drawing.Size(0, 1);
			this.ewTabWizard.Location = new System.Drawing.Point(0, 0);
			this.ewTabWizard.Margin = new System.Windows.Forms.Padding(0);
			this.ewTabWizard.Multiline = true;
			this.ewTabWizard.Name = "ewTabWizard";
			this.ewTabWizard.SelectedIndex = 0;
			this.ewTabWizard.Size = new System.Drawing.Size(763, 571);
			this.ewTabWizard.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.ewTabWizard.TabIndex = 0;
			// 
			// FormWizard
			// 
			this.ClientSize = new System.Drawing.Size(1008, 701);
			this.Controls.Add(this.ewtlpWizard);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWizard";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FormWizard_Load);
			this.Shown += new System.EventHandler(this.FormWizard_Shown);
			this.ewtlpWizard.ResumeLayout(false);
			this.ewtlpWizard.PerformLayout();
			this.ewPanelTitulo.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewPictureTitulo)).EndInit();
			this.ewPanelPie.ResumeLayout(false);
			this.ewPanelTelefonoAyuda.ResumeLayout(false);
			this.ewPanelTelefonoAyuda.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgTelefono)).EndInit();
			this.ewPanelCuerpo.ResumeLayout(false);
			this.ewSplitCuerpo.Panel1.ResumeLayout(false);
			this.ewSplitCuerpo.Panel1.PerformLayout();
			this.ewSplitCuerpo.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewSplitCuerpo)).EndInit();
			this.ewSplitCuerpo.ResumeLayout(false);
			this.ewPanelMarketing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarketing)).EndInit();
			this.ewPanelGuia.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.ewPanelRequisitos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ewPanelTelLlamar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ewPanelDescripcion.ResumeLayout(false);
			this.ewPanelDescripcion.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel ewtlpWizard;
		private System.Windows.Forms.Panel ewPanelTitulo;
		private System.Windows.Forms.Panel ewPanelPie;
		private System.Windows.Forms.Panel ewPanelCuerpo;
		private System.Windows.Forms.SplitContainer ewSplitCuerpo;
		private System.Windows.Forms.PictureBox ewPictureTitulo;
		private System.Windows.Forms.Button ewBtCancelar;
		private System.Windows.Forms.Button ewBtAnterior;
		private System.Windows.Forms.Button ewBtSiguiente;
		private Instalador.Clases.ewtabcontrolNoBorder ewTabWizard;
		private System.Windows.Forms.TableLayoutPanel ewtlpPasos;
		private System.Windows.Forms.Panel ewLiniaSeparadora;
		private System.Windows.Forms.Label ewLabelTitulo;
		public System.Windows.Forms.ToolTip ewToolTip;
		public System.Windows.Forms.ProgressBar ewProgressBar;
		private System.Windows.Forms.Panel ewPanelDescripcion;
		private System.Windows.Forms.Label ewLabelDescripcionPaso;
		private System.Windows.Forms.Label ewLabelDescripcionTitulo;
		private System.Windows.Forms.PictureBox imgTelefono;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTelefono;
		private System.Windows.Forms.Panel ewPanelTelefonoAyuda;
		private System.Windows.Forms.Panel ewPanelTelLlamar;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblLlamar;
		private System.Windows.Forms.Panel ewPanelGuia;
		private System.Windows.Forms.Label lblGuia;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel ewPanelRequisitos;
		private System.Windows.Forms.Label lblRequisitos;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel ewPanelMarketing;
		private System.Windows.Forms.WebBrowser webBrowserMarketing;
		private System.Windows.Forms.PictureBox pictureBoxMarketing;
		private System.Windows.Forms.PictureBox pictureLogo;
	}
}
