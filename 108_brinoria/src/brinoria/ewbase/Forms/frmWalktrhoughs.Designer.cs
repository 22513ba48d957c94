namespace brinoria.ewbase.Forms
{
    partial class frmWalktrhoughs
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
            if (disposing)
            {
                CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager oRecursos = new System.ComponentModel.ComponentResourceManager(typeof(frmWalktrhoughs));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelGeneral = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewTituloPaso = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelCentral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelCentralAnterior = new brinoria.objetos.ewpanel();
            this.ewImagenAnterior = new brinoria.objetos.ewImagen();
            this.ewPanelCentral = new brinoria.objetos.ewpanel();
            this.ewTabGeneral = new brinoria.objetos.ewtabcontrol();
            this.ewpanelCentralSiguiente = new brinoria.objetos.ewpanel();
            this.ewImagenSiguiente = new brinoria.objetos.ewImagen();
            this.ewPanelPie = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewButtonSiguiente = new brinoria.objetos.ewbutton();
            this.ewButtonAnterior = new brinoria.objetos.ewbutton();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewButtonSalir = new brinoria.objetos.ewbutton();
            this.ewPanelBolitas = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPasos = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanelCentral.SuspendLayout();
            this.ewpanelCentralAnterior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenAnterior)).BeginInit();
            this.ewPanelCentral.SuspendLayout();
            this.ewpanelCentralSiguiente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenSiguiente)).BeginInit();
            this.ewPanelPie.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewPanelBolitas.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.btSalir1.Image = ((System.Drawing.Image)(oRecursos.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(480, 271);
            this.btSalir1.Size = new System.Drawing.Size(120, 32);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelGeneral, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelPie, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(609, 314);
            this.ewtablelayoutpanel1.TabIndex = 3;
            // 
            // ewPanelGeneral
            // 
            this.ewPanelGeneral.BackColor = System.Drawing.Color.White;
            this.ewPanelGeneral.Controls.Add(this.ewtablelayoutpanel2);
            this.ewPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(609, 254);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.BackColor = System.Drawing.Color.White;
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewtablelayoutpanelCentral, 0, 1);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(609, 254);
            this.ewtablelayoutpanel2.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(67)))), ((int)(((byte)(78)))));
            this.ewpanel1.Controls.Add(this.ewTituloPaso);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(609, 1);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewTituloPaso
            // 
            this.ewTituloPaso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewTituloPaso.AutoSize = true;
            this.ewTituloPaso.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTituloPaso.ForeColor = System.Drawing.Color.White;
            this.ewTituloPaso.Location = new System.Drawing.Point(19, 17);
            this.ewTituloPaso.Name = "ewTituloPaso";
            this.ewTituloPaso.Size = new System.Drawing.Size(62, 17);
            this.ewTituloPaso.TabIndex = 0;
            this.ewTituloPaso.Text = "ewlabel1";
            // 
            // ewtablelayoutpanelCentral
            // 
            this.ewtablelayoutpanelCentral.ColumnCount = 3;
            this.ewtablelayoutpanelCentral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelCentral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelCentral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelCentral.Controls.Add(this.ewpanelCentralAnterior, 0, 0);
            this.ewtablelayoutpanelCentral.Controls.Add(this.ewPanelCentral, 1, 0);
            this.ewtablelayoutpanelCentral.Controls.Add(this.ewpanelCentralSiguiente, 2, 0);
            this.ewtablelayoutpanelCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelCentral.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelCentral.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelCentral.Name = "ewtablelayoutpanelCentral";
            this.ewtablelayoutpanelCentral.RowCount = 1;
            this.ewtablelayoutpanelCentral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelCentral.Size = new System.Drawing.Size(609, 254);
            this.ewtablelayoutpanelCentral.TabIndex = 2;
            // 
            // ewpanelCentralAnterior
            // 
            this.ewpanelCentralAnterior.Controls.Add(this.ewImagenAnterior);
            this.ewpanelCentralAnterior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCentralAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCentralAnterior.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCentralAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCentralAnterior.Name = "ewpanelCentralAnterior";
            this.ewpanelCentralAnterior.Size = new System.Drawing.Size(60, 254);
            this.ewpanelCentralAnterior.TabIndex = 4;
            // 
            // ewImagenAnterior
            // 
            this.ewImagenAnterior.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewImagenAnterior.Location = new System.Drawing.Point(11, 105);
            this.ewImagenAnterior.Margin = new System.Windows.Forms.Padding(0);
            this.ewImagenAnterior.Name = "ewImagenAnterior";
            this.ewImagenAnterior.Size = new System.Drawing.Size(40, 40);
            this.ewImagenAnterior.TabIndex = 2;
            this.ewImagenAnterior.TabStop = false;
            this.ewImagenAnterior.Visible = false;
            // 
            // ewPanelCentral
            // 
            this.ewPanelCentral.Controls.Add(this.ewTabGeneral);
            this.ewPanelCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCentral.Location = new System.Drawing.Point(60, 0);
            this.ewPanelCentral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCentral.Name = "ewPanelCentral";
            this.ewPanelCentral.Size = new System.Drawing.Size(489, 254);
            this.ewPanelCentral.TabIndex = 2;
            // 
            // ewTabGeneral
            // 
            this.ewTabGeneral._NavegacionTeclasEspeciales = false;
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewTabGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabGeneral.Name = "ewTabGeneral";
            this.ewTabGeneral.SelectedIndex = 0;
            this.ewTabGeneral.Size = new System.Drawing.Size(489, 254);
            this.ewTabGeneral.TabIndex = 0;
            this.ewTabGeneral.SelectedIndexChanged += new System.EventHandler(this.ewTabGeneral_SelectedIndexChanged);
            // 
            // ewpanelCentralSiguiente
            // 
            this.ewpanelCentralSiguiente.Controls.Add(this.ewImagenSiguiente);
            this.ewpanelCentralSiguiente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCentralSiguiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCentralSiguiente.Location = new System.Drawing.Point(549, 0);
            this.ewpanelCentralSiguiente.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCentralSiguiente.Name = "ewpanelCentralSiguiente";
            this.ewpanelCentralSiguiente.Size = new System.Drawing.Size(60, 254);
            this.ewpanelCentralSiguiente.TabIndex = 3;
            // 
            // ewImagenSiguiente
            // 
            this.ewImagenSiguiente.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewImagenSiguiente.Location = new System.Drawing.Point(11, 105);
            this.ewImagenSiguiente.Margin = new System.Windows.Forms.Padding(0);
            this.ewImagenSiguiente.Name = "ewImagenSiguiente";
            this.ewImagenSiguiente.Size = new System.Drawing.Size(40, 40);
            this.ewImagenSiguiente.TabIndex = 0;
            this.ewImagenSiguiente.TabStop = false;
            this.ewImagenSiguiente.Visible = false;
            // 
            // ewPanelPie
            // 
            this.ewPanelPie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
            this.ewPanelPie.Controls.Add(this.ewtablelayoutpanel3);
            this.ewPanelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPie.Location = new System.Drawing.Point(0, 254);
            this.ewPanelPie.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPie.Name = "ewPanelPie";
            this.ewPanelPie.Size = new System.Drawing.Size(609, 60);
            this.ewPanelPie.TabIndex = 1;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 3;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel7, 2, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelBolitas, 1, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 1;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(609, 60);
            this.ewtablelayoutpanel3.TabIndex = 8;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
            this.ewpanel2.Controls.Add(this.ewButtonSiguiente);
            this.ewpanel2.Controls.Add(this.ewButtonAnterior);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(257, 60);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewButtonSiguiente
            // 
            this.ewButtonSiguiente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(190)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(190)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(190)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(190)))), ((int)(((byte)(64)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewButtonSiguiente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewButtonSiguiente._Tooltip = "";
            this.ewButtonSiguiente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.ewButtonSiguiente.BackColor = System.Drawing.Color.White;
            this.ewButtonSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewButtonSiguiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewButtonSiguiente.Location = new System.Drawing.Point(134, 14);
            this.ewButtonSiguiente.Name = "ewButtonSiguiente";
            this.ewButtonSiguiente.Size = new System.Drawing.Size(120, 32);
            this.ewButtonSiguiente.TabIndex = 4;
            this.ewButtonSiguiente.Text = "Siguiente";
            this.ewButtonSiguiente.UseVisualStyleBackColor = false;
            this.ewButtonSiguiente.Visible = false;
            this.ewButtonSiguiente.Click += new System.EventHandler(this.ewButtonSiguiente_Click);
            // 
            // ewButtonAnterior
            // 
            this.ewButtonAnterior._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.LightGray;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Gainsboro;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.Gainsboro;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.LightGray;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Gainsboro;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.Gainsboro;
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewButtonAnterior._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewButtonAnterior._Tooltip = "";
            this.ewButtonAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.ewButtonAnterior.BackColor = System.Drawing.Color.White;
            this.ewButtonAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewButtonAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewButtonAnterior.Location = new System.Drawing.Point(7, 14);
            this.ewButtonAnterior.Name = "ewButtonAnterior";
            this.ewButtonAnterior.Size = new System.Drawing.Size(120, 32);
            this.ewButtonAnterior.TabIndex = 5;
            this.ewButtonAnterior.Text = "Anterior";
            this.ewButtonAnterior.UseVisualStyleBackColor = false;
            this.ewButtonAnterior.Visible = false;
            this.ewButtonAnterior.Click += new System.EventHandler(this.ewButtonAnterior_Click);
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewButtonSalir);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(479, 0);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel7.Size = new System.Drawing.Size(130, 60);
            this.ewpanel7.TabIndex = 5;
            // 
            // ewButtonSalir
            // 
            this.ewButtonSalir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.LightGray;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Gainsboro;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.Gainsboro;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.LightGray;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Gainsboro;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.Gainsboro;
            this.ewButtonSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewButtonSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewButtonSalir._Tooltip = "";
            this.ewButtonSalir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.ewButtonSalir.BackColor = System.Drawing.Color.White;
            this.ewButtonSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewButtonSalir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewButtonSalir.Location = new System.Drawing.Point(2, 14);
            this.ewButtonSalir.Name = "ewButtonSalir";
            this.ewButtonSalir.Size = new System.Drawing.Size(120, 32);
            this.ewButtonSalir.TabIndex = 6;
            this.ewButtonSalir.Text = "Salir";
            this.ewButtonSalir.UseVisualStyleBackColor = false;
            this.ewButtonSalir.Click += new System.EventHandler(this.ewButtonSalir_Click);
            // 
            // ewPanelBolitas
            // 
            this.ewPanelBolitas.Controls.Add(this.ewFlowLayoutPasos);
            this.ewPanelBolitas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBolitas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBolitas.Location = new System.Drawing.Point(257, 0);
            this.ewPanelBolitas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBolitas.Name = "ewPanelBolitas";
            this.ewPanelBolitas.Size = new System.Drawing.Size(222, 60);
            this.ewPanelBolitas.TabIndex = 2;
            // 
            // ewFlowLayoutPasos
            // 
            this.ewFlowLayoutPasos.Location = new System.Drawing.Point(21, 21);
            this.ewFlowLayoutPasos.Name = "ewFlowLayoutPasos";
            this.ewFlowLayoutPasos.Size = new System.Drawing.Size(21, 23);
            this.ewFlowLayoutPasos.TabIndex = 7;
            this.ewFlowLayoutPasos.Visible = false;
            // 
            // frmWalktrhoughs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 314);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MinimumSize = new System.Drawing.Size(625, 300);
            this.Name = "frmWalktrhoughs";
            this.Text = "Noticia";            
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.SizeChanged += new System.EventHandler(this.frmWalktrhoughs_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelGeneral.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewtablelayoutpanelCentral.ResumeLayout(false);
            this.ewpanelCentralAnterior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenAnterior)).EndInit();
            this.ewPanelCentral.ResumeLayout(false);
            this.ewpanelCentralSiguiente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenSiguiente)).EndInit();
            this.ewPanelPie.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewPanelBolitas.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelGeneral;
        private brinoria.objetos.ewtabcontrol ewTabGeneral;
        private brinoria.objetos.ewpanel ewPanelPie;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewbutton ewButtonAnterior;
        private brinoria.objetos.ewbutton ewButtonSiguiente;
        private brinoria.objetos.ewpanel ewPanelCentral;
        private brinoria.objetos.ewbutton ewButtonSalir;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewlabel ewTituloPaso;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelCentral;
        private brinoria.objetos.ewpanel ewpanelCentralSiguiente;
        private brinoria.objetos.ewImagen ewImagenSiguiente;
        private brinoria.objetos.ewpanel ewpanelCentralAnterior;
        private brinoria.objetos.ewImagen ewImagenAnterior;
        private brinoria.objetos.ewpanel ewPanelBolitas;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPasos;
    }
}
