namespace gardenix.factucert.Visual.UserControls
{
    partial class ConfigModelo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelbase1 = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewtablelayoutpanelbase3 = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewTxtIAE = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFechaAlta = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewFechaAlta = new brinoria.objetos.ewdatetime();
            this.ewPanelFechaDatos = new brinoria.objetos.ewpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewFechaDatos = new brinoria.objetos.ewdatetime();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.mtgCodigosAutorizacion = new brinoria.objetos.UserControls.Mantegrid();
            this.ewCmbPlazo = new brinoria.objetos.ewcombobox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelbase2 = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewcmbModeloPresentar = new brinoria.objetos.ewcombobox();
            this.ewlblPresenModelos = new brinoria.objetos.ewlabel();
            this.ewFechaBaja = new brinoria.objetos.ewdatetime();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewCkBaja = new brinoria.objetos.ewcheckbox();
            this.ewCkEnvioAut = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo4 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo5 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.txtRuta = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewcomboCertificados = new brinoria.objetos.ewcomboCertificados();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanelbase1.SuspendLayout();
            this.ewtablelayoutpanelbase3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFechaAlta.SuspendLayout();
            this.ewPanelFechaDatos.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewtablelayoutpanelbase2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo4.SuspendLayout();
            this.ewPanelTitulo5.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanelbase1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(973, 429);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtablelayoutpanelbase1
            // 
            this.ewtablelayoutpanelbase1.ColumnCount = 2;
            this.ewtablelayoutpanelbase1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbase1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewtablelayoutpanelbase3, 1, 0);
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewtablelayoutpanelbase2, 0, 0);
            this.ewtablelayoutpanelbase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbase1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelbase1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelbase1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelbase1.Name = "ewtablelayoutpanelbase1";
            this.ewtablelayoutpanelbase1.RowCount = 1;
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 381F));
            this.ewtablelayoutpanelbase1.Size = new System.Drawing.Size(973, 429);
            this.ewtablelayoutpanelbase1.TabIndex = 0;
            // 
            // ewtablelayoutpanelbase3
            // 
            this.ewtablelayoutpanelbase3.ColumnCount = 1;
            this.ewtablelayoutpanelbase3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase3.Controls.Add(this.ewpanel4, 0, 1);
            this.ewtablelayoutpanelbase3.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanelbase3.Controls.Add(this.ewPanelTitulo3, 0, 2);
            this.ewtablelayoutpanelbase3.Controls.Add(this.ewpanel3, 0, 3);
            this.ewtablelayoutpanelbase3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbase3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelbase3.Location = new System.Drawing.Point(486, 0);
            this.ewtablelayoutpanelbase3.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelbase3.Name = "ewtablelayoutpanelbase3";
            this.ewtablelayoutpanelbase3.RowCount = 4;
            this.ewtablelayoutpanelbase3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelbase3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelbase3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelbase3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelbase3.Size = new System.Drawing.Size(487, 429);
            this.ewtablelayoutpanelbase3.TabIndex = 3;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.ewTxtIAE);
            this.ewpanel4.Controls.Add(this.ewlabel2);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 26);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ewpanel4.Size = new System.Drawing.Size(481, 40);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewTxtIAE
            // 
            this.ewTxtIAE._CanChangeStyle = false;
            this.ewTxtIAE._DescripcionError = "";
            this.ewTxtIAE._DescripcionOpcional = null;
            this.ewTxtIAE._EditMode = false;
            this.ewTxtIAE._ErrorValidation = false;
            this.ewTxtIAE._EsOpcionalConfigUser = false;
            this.ewTxtIAE._NoMostrarTecladoTactil = false;
            this.ewTxtIAE._PasswordChar = '\0';
            this.ewTxtIAE._PermitirConfigUser = true;
            this.ewTxtIAE._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtIAE._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtIAE._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtIAE._SoloNumeros = false;
            this.ewTxtIAE._Tactil_Teclat_Numeric = false;
            this.ewTxtIAE._Tooltip = "";
            this.ewTxtIAE._UsuarioPermiteConfigUser = false;
            this.ewTxtIAE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtIAE.Location = new System.Drawing.Point(292, 8);
            this.ewTxtIAE.MaxLength = 7;
            this.ewTxtIAE.Name = "ewTxtIAE";
            this.ewTxtIAE.Size = new System.Drawing.Size(176, 24);
            this.ewTxtIAE.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 12);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(72, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "IAE Bizkaia:";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones específicas para el modelo 140";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTitulo2.TabIndex = 0;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Opciones específicas para el modelo 240";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 66);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTitulo3.TabIndex = 2;
            this.ewPanelTitulo3.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel3.Controls.Add(this.ewCmbPlazo);
            this.ewpanel3.Controls.Add(this.ewlabel5);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 92);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ewpanel3.Size = new System.Drawing.Size(487, 310);
            this.ewpanel3.TabIndex = 3;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechaAlta);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechaDatos);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel9);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(10, 37);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(468, 265);
            this.ewFlowLayoutPanel1.TabIndex = 13;
            // 
            // ewPanelFechaAlta
            // 
            this.ewPanelFechaAlta.Controls.Add(this.ewlabel3);
            this.ewPanelFechaAlta.Controls.Add(this.ewFechaAlta);
            this.ewPanelFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFechaAlta.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFechaAlta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFechaAlta.Name = "ewPanelFechaAlta";
            this.ewPanelFechaAlta.Size = new System.Drawing.Size(471, 29);
            this.ewPanelFechaAlta.TabIndex = 0;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(2, 4);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(88, 17);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Fecha de alta:";
            // 
            // ewFechaAlta
            // 
            this.ewFechaAlta._ErrorValidation = false;
            this.ewFechaAlta.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaAlta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaAlta.Location = new System.Drawing.Point(357, 1);
            this.ewFechaAlta.Name = "ewFechaAlta";
            this.ewFechaAlta.Size = new System.Drawing.Size(103, 24);
            this.ewFechaAlta.TabIndex = 1;
            // 
            // ewPanelFechaDatos
            // 
            this.ewPanelFechaDatos.Controls.Add(this.ewlabel4);
            this.ewPanelFechaDatos.Controls.Add(this.ewFechaDatos);
            this.ewPanelFechaDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFechaDatos.Location = new System.Drawing.Point(0, 29);
            this.ewPanelFechaDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFechaDatos.Name = "ewPanelFechaDatos";
            this.ewPanelFechaDatos.Size = new System.Drawing.Size(471, 30);
            this.ewPanelFechaDatos.TabIndex = 1;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(3, 8);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(177, 17);
            this.ewlabel4.TabIndex = 0;
            this.ewlabel4.Text = "Fecha inicio obtención datos:";
            // 
            // ewFechaDatos
            // 
            this.ewFechaDatos._ErrorValidation = false;
            this.ewFechaDatos.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaDatos.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaDatos.Location = new System.Drawing.Point(358, 4);
            this.ewFechaDatos.Name = "ewFechaDatos";
            this.ewFechaDatos.Size = new System.Drawing.Size(103, 24);
            this.ewFechaDatos.TabIndex = 1;
            // 
            // ewpanel9
            // 
            this.ewpanel9.AutoSize = true;
            this.ewpanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel9.Controls.Add(this.ewtabcontrol1);
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 59);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(461, 204);
            this.ewpanel9.TabIndex = 2;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 7);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(458, 197);
            this.ewtabcontrol1.TabIndex = 0;
            this.ewtabcontrol1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.mtgCodigosAutorizacion);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(450, 168);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Códigos de autorización";
            // 
            // mtgCodigosAutorizacion
            // 
            this.mtgCodigosAutorizacion._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgCodigosAutorizacion._Anadir_Text = "Añadir";
            this.mtgCodigosAutorizacion._Anadir_Tooltip = "";
            this.mtgCodigosAutorizacion._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgCodigosAutorizacion._Borrar_Text = "Borrar";
            this.mtgCodigosAutorizacion._Borrar_Tooltip = "";
            this.mtgCodigosAutorizacion._CurrentCel = null;
            this.mtgCodigosAutorizacion._Insertar_Text = "Insertar";
            this.mtgCodigosAutorizacion._Insertar_Tooltip = "";
            this.mtgCodigosAutorizacion._InsertarConIntro = true;
            this.mtgCodigosAutorizacion._ManteTRel = null;
            this.mtgCodigosAutorizacion._MostrarBrowMante = false;
            this.mtgCodigosAutorizacion._PrintTitle = null;
            this.mtgCodigosAutorizacion._ReadOnly = false;
            this.mtgCodigosAutorizacion._RecuadroVisible = true;
            this.mtgCodigosAutorizacion._Tactil = false;
            this.mtgCodigosAutorizacion._Texto_Borrar_Registro = "";
            this.mtgCodigosAutorizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgCodigosAutorizacion.Location = new System.Drawing.Point(3, 3);
            this.mtgCodigosAutorizacion.Name = "mtgCodigosAutorizacion";
            this.mtgCodigosAutorizacion.Size = new System.Drawing.Size(444, 162);
            this.mtgCodigosAutorizacion.TabIndex = 0;
            // 
            // ewCmbPlazo
            // 
            this.ewCmbPlazo._DescripcionError = "";
            this.ewCmbPlazo._DescripcionOpcional = null;
            this.ewCmbPlazo._EditMode = false;
            this.ewCmbPlazo._ErrorValidation = false;
            this.ewCmbPlazo._EsOpcionalConfigUser = false;
            this.ewCmbPlazo._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewCmbPlazo._PermitirConfigUser = true;
            this.ewCmbPlazo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbPlazo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbPlazo._UsuarioPermiteConfigUser = false;
            this.ewCmbPlazo.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbPlazo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbPlazo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbPlazo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbPlazo.FormattingEnabled = true;
            this.ewCmbPlazo.Location = new System.Drawing.Point(292, 6);
            this.ewCmbPlazo.Name = "ewCmbPlazo";
            this.ewCmbPlazo.Size = new System.Drawing.Size(176, 24);
            this.ewCmbPlazo.TabIndex = 1;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(12, 10);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(159, 17);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Presentación modelo 240:";
            // 
            // ewtablelayoutpanelbase2
            // 
            this.ewtablelayoutpanelbase2.ColumnCount = 1;
            this.ewtablelayoutpanelbase2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewPanelTitulo4, 0, 2);
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewPanelTitulo5, 0, 4);
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewpanel5, 0, 3);
            this.ewtablelayoutpanelbase2.Controls.Add(this.ewpanel6, 0, 5);
            this.ewtablelayoutpanelbase2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbase2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelbase2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelbase2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelbase2.Name = "ewtablelayoutpanelbase2";
            this.ewtablelayoutpanelbase2.RowCount = 6;
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelbase2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelbase2.Size = new System.Drawing.Size(486, 429);
            this.ewtablelayoutpanelbase2.TabIndex = 2;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones generales";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewcmbModeloPresentar);
            this.ewpanel2.Controls.Add(this.ewlblPresenModelos);
            this.ewpanel2.Controls.Add(this.ewFechaBaja);
            this.ewpanel2.Controls.Add(this.ewlabel1);
            this.ewpanel2.Controls.Add(this.ewCkBaja);
            this.ewpanel2.Controls.Add(this.ewCkEnvioAut);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 26);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ewpanel2.Size = new System.Drawing.Size(371, 137);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewcmbModeloPresentar
            // 
            this.ewcmbModeloPresentar._DescripcionError = "";
            this.ewcmbModeloPresentar._DescripcionOpcional = null;
            this.ewcmbModeloPresentar._EditMode = false;
            this.ewcmbModeloPresentar._ErrorValidation = false;
            this.ewcmbModeloPresentar._EsOpcionalConfigUser = false;
            this.ewcmbModeloPresentar._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbModeloPresentar._PermitirConfigUser = true;
            this.ewcmbModeloPresentar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbModeloPresentar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbModeloPresentar._UsuarioPermiteConfigUser = false;
            this.ewcmbModeloPresentar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbModeloPresentar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbModeloPresentar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbModeloPresentar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbModeloPresentar.FormattingEnabled = true;
            this.ewcmbModeloPresentar.Location = new System.Drawing.Point(182, 10);
            this.ewcmbModeloPresentar.Name = "ewcmbModeloPresentar";
            this.ewcmbModeloPresentar.Size = new System.Drawing.Size(176, 24);
            this.ewcmbModeloPresentar.TabIndex = 14;
            // 
            // ewlblPresenModelos
            // 
            this.ewlblPresenModelos._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblPresenModelos.AutoSize = true;
            this.ewlblPresenModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPresenModelos.Location = new System.Drawing.Point(17, 12);
            this.ewlblPresenModelos.Name = "ewlblPresenModelos";
            this.ewlblPresenModelos.Size = new System.Drawing.Size(153, 17);
            this.ewlblPresenModelos.TabIndex = 4;
            this.ewlblPresenModelos.Text = "Presentación de modelo:";
            // 
            // ewFechaBaja
            // 
            this.ewFechaBaja._ErrorValidation = false;
            this.ewFechaBaja.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaBaja.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaBaja.Location = new System.Drawing.Point(151, 105);
            this.ewFechaBaja.Name = "ewFechaBaja";
            this.ewFechaBaja.Size = new System.Drawing.Size(103, 24);
            this.ewFechaBaja.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(54, 109);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(92, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Fecha de baja:";
            // 
            // ewCkBaja
            // 
            this.ewCkBaja._DescripcionError = "";
            this.ewCkBaja._DescripcionOpcional = null;
            this.ewCkBaja._EditMode = false;
            this.ewCkBaja._EsOpcionalConfigUser = false;
            this.ewCkBaja._GuardarEnSettings = false;
            this.ewCkBaja._OpcionConfiguracion = "";
            this.ewCkBaja._PermitirConfigUser = true;
            this.ewCkBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkBaja._UsuarioPermiteConfigUser = false;
            this.ewCkBaja.AutoSize = true;
            this.ewCkBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkBaja.Location = new System.Drawing.Point(19, 74);
            this.ewCkBaja.Name = "ewCkBaja";
            this.ewCkBaja.Size = new System.Drawing.Size(230, 21);
            this.ewCkBaja.TabIndex = 2;
            this.ewCkBaja.Text = "Baja presentación modelo 140/240";
            this.ewCkBaja.UseVisualStyleBackColor = true;
            // 
            // ewCkEnvioAut
            // 
            this.ewCkEnvioAut._DescripcionError = "";
            this.ewCkEnvioAut._DescripcionOpcional = null;
            this.ewCkEnvioAut._EditMode = false;
            this.ewCkEnvioAut._EsOpcionalConfigUser = false;
            this.ewCkEnvioAut._GuardarEnSettings = false;
            this.ewCkEnvioAut._OpcionConfiguracion = "";
            this.ewCkEnvioAut._PermitirConfigUser = true;
            this.ewCkEnvioAut._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkEnvioAut._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkEnvioAut._UsuarioPermiteConfigUser = false;
            this.ewCkEnvioAut.AutoSize = true;
            this.ewCkEnvioAut.Checked = true;
            this.ewCkEnvioAut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkEnvioAut.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkEnvioAut.Location = new System.Drawing.Point(19, 44);
            this.ewCkEnvioAut.Name = "ewCkEnvioAut";
            this.ewCkEnvioAut.Size = new System.Drawing.Size(284, 21);
            this.ewCkEnvioAut.TabIndex = 1;
            this.ewCkEnvioAut.Text = "Envío automático a administración tributaria";
            this.ewCkEnvioAut.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo4
            // 
            this.ewPanelTitulo4._Panel.AllowDrop = true;
            this.ewPanelTitulo4._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo4._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo4._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo4._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo4._Panel.Name = "_Panel";
            this.ewPanelTitulo4._Panel.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo4._Panel.TabIndex = 1;
            this.ewPanelTitulo4._Titulo = "Ruta para la generación de ficheros";
            this.ewPanelTitulo4.AllowDrop = true;
            this.ewPanelTitulo4.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo4.Location = new System.Drawing.Point(0, 163);
            this.ewPanelTitulo4.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo4.Name = "ewPanelTitulo4";
            this.ewPanelTitulo4.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo4.TabIndex = 2;
            this.ewPanelTitulo4.TabStop = false;
            // 
            // ewPanelTitulo5
            // 
            this.ewPanelTitulo5._Panel.AllowDrop = true;
            this.ewPanelTitulo5._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo5._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo5._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo5._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo5._Panel.Name = "_Panel";
            this.ewPanelTitulo5._Panel.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo5._Panel.TabIndex = 1;
            this.ewPanelTitulo5._Titulo = "Certificado personal para la presentación";
            this.ewPanelTitulo5.AllowDrop = true;
            this.ewPanelTitulo5.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo5.Location = new System.Drawing.Point(0, 234);
            this.ewPanelTitulo5.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo5.Name = "ewPanelTitulo5";
            this.ewPanelTitulo5.Size = new System.Drawing.Size(486, 26);
            this.ewPanelTitulo5.TabIndex = 4;
            this.ewPanelTitulo5.TabStop = false;
            // 
            // ewpanel5
            // 
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel5.Controls.Add(this.txtRuta);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 189);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ewpanel5.Size = new System.Drawing.Size(479, 45);
            this.ewpanel5.TabIndex = 3;
            // 
            // txtRuta
            // 
            this.txtRuta._Titulo = "Ruta ficheros SII";
            this.txtRuta.AutoSize = true;
            this.txtRuta.Location = new System.Drawing.Point(10, 10);
            this.txtRuta.Margin = new System.Windows.Forms.Padding(0);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.Padding = new System.Windows.Forms.Padding(2);
            this.txtRuta.Size = new System.Drawing.Size(459, 30);
            this.txtRuta.TabIndex = 0;
            // 
            // ewpanel6
            // 
            this.ewpanel6.AutoSize = true;
            this.ewpanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel6.Controls.Add(this.ewcomboCertificados);
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 260);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.ewpanel6.Size = new System.Drawing.Size(482, 42);
            this.ewpanel6.TabIndex = 5;
            // 
            // ewcomboCertificados
            // 
            this.ewcomboCertificados._DescripcionError = "";
            this.ewcomboCertificados._DescripcionOpcional = null;
            this.ewcomboCertificados._EditMode = false;
            this.ewcomboCertificados._ErrorValidation = false;
            this.ewcomboCertificados._EsOpcionalConfigUser = false;
            this.ewcomboCertificados._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcomboCertificados._PermitirConfigUser = true;
            this.ewcomboCertificados._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboCertificados._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboCertificados._UsuarioPermiteConfigUser = false;
            this.ewcomboCertificados.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboCertificados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboCertificados.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewcomboCertificados.FormattingEnabled = true;
            this.ewcomboCertificados.Location = new System.Drawing.Point(10, 10);
            this.ewcomboCertificados.Name = "ewcomboCertificados";
            this.ewcomboCertificados.Size = new System.Drawing.Size(459, 24);
            this.ewcomboCertificados.TabIndex = 0;
            this.ewcomboCertificados.SelectedIndexChanged += new System.EventHandler(this.ewcomboCertificados_SelectedIndexChanged);
            // 
            // ConfigModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ConfigModelo";
            this.Size = new System.Drawing.Size(973, 429);
            this.Load += new System.EventHandler(this.ConfigModelo_Load);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanelbase1.ResumeLayout(false);
            this.ewtablelayoutpanelbase3.ResumeLayout(false);
            this.ewtablelayoutpanelbase3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelFechaAlta.ResumeLayout(false);
            this.ewPanelFechaAlta.PerformLayout();
            this.ewPanelFechaDatos.ResumeLayout(false);
            this.ewPanelFechaDatos.PerformLayout();
            this.ewpanel9.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewtablelayoutpanelbase2.ResumeLayout(false);
            this.ewtablelayoutpanelbase2.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTitulo4.ResumeLayout(false);
            this.ewPanelTitulo5.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbase1;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbase2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbase3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewdatetime ewFechaBaja;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewCkBaja;
        private brinoria.objetos.ewcheckbox ewCkEnvioAut;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo5;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtRuta;
        private brinoria.objetos.ewcomboCertificados ewcomboCertificados;
        private brinoria.objetos.ewtextbox ewTxtIAE;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewdatetime ewFechaAlta;
        private brinoria.objetos.ewdatetime ewFechaDatos;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewCmbPlazo;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.UserControls.Mantegrid mtgCodigosAutorizacion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelFechaAlta;
        private brinoria.objetos.ewpanel ewPanelFechaDatos;
        private brinoria.objetos.ewpanel ewpanel9;
        private brinoria.objetos.ewcombobox ewcmbModeloPresentar;
        private brinoria.objetos.ewlabel ewlblPresenModelos;
    }
}
