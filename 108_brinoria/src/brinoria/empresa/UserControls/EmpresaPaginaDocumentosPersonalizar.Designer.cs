namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaDocumentosPersonalizar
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
            this.ewpanelPersonalizar = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel8 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo10 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelMascaras = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelMascarasUnidades = new brinoria.objetos.ewpanel();
            this.lblMascara = new brinoria.objetos.ewlabel();
            this.txtPicUni = new brinoria.objetos.ewtextbox();
            this.ewPanelMascarasUnidadesGrandes = new brinoria.objetos.ewpanel();
            this.lblMascaraGran = new brinoria.objetos.ewlabel();
            this.txtPicGranUni = new brinoria.objetos.ewtextbox();
            this.ewPanelMascarasPeso = new brinoria.objetos.ewpanel();
            this.lblMascaraPeso = new brinoria.objetos.ewlabel();
            this.txtPicPeso = new brinoria.objetos.ewtextbox();
            this.ewPanelMascarasPercent = new brinoria.objetos.ewpanel();
            this.ewlabel54 = new brinoria.objetos.ewlabel();
            this.txtPicPorcent = new brinoria.objetos.ewtextbox();
            this.ewPanelTitulo34 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelTitulos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel41 = new brinoria.objetos.ewpanel();
            this.ewlabel60 = new brinoria.objetos.ewlabel();
            this.txtTitUnid = new brinoria.objetos.ewtextbox();
            this.ewpanel42 = new brinoria.objetos.ewpanel();
            this.ewlabel100 = new brinoria.objetos.ewlabel();
            this.txtTitCajas = new brinoria.objetos.ewtextbox();
            this.ewpanel43 = new brinoria.objetos.ewpanel();
            this.ewlabel101 = new brinoria.objetos.ewlabel();
            this.txtTitCentro = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloImpuestoArticulo = new brinoria.objetos.ewpanel();
            this.ewlabel102 = new brinoria.objetos.ewlabel();
            this.txtTitPVerde = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloLotes = new brinoria.objetos.ewpanel();
            this.ewlabel103 = new brinoria.objetos.ewlabel();
            this.txtLote = new brinoria.objetos.ewtextbox();
            this.ewpanelPersonalizar.SuspendLayout();
            this.ewtablelayoutpanel8.SuspendLayout();
            this.ewPanelTitulo10.SuspendLayout();
            this.ewFlowPanelMascaras.SuspendLayout();
            this.ewPanelMascarasUnidades.SuspendLayout();
            this.ewPanelMascarasUnidadesGrandes.SuspendLayout();
            this.ewPanelMascarasPeso.SuspendLayout();
            this.ewPanelMascarasPercent.SuspendLayout();
            this.ewPanelTitulo34.SuspendLayout();
            this.ewFlowPanelTitulos.SuspendLayout();
            this.ewpanel41.SuspendLayout();
            this.ewpanel42.SuspendLayout();
            this.ewpanel43.SuspendLayout();
            this.ewPanelTituloImpuestoArticulo.SuspendLayout();
            this.ewPanelTituloLotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelPersonalizar
            // 
            this.ewpanelPersonalizar.Controls.Add(this.ewtablelayoutpanel8);
            this.ewpanelPersonalizar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPersonalizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPersonalizar.Location = new System.Drawing.Point(3, 3);
            this.ewpanelPersonalizar.Name = "ewpanelPersonalizar";
            this.ewpanelPersonalizar.Size = new System.Drawing.Size(699, 437);
            this.ewpanelPersonalizar.TabIndex = 0;
            // 
            // ewtablelayoutpanel8
            // 
            this.ewtablelayoutpanel8.ColumnCount = 1;
            this.ewtablelayoutpanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel8.Controls.Add(this.ewPanelTitulo10, 0, 0);
            this.ewtablelayoutpanel8.Controls.Add(this.ewFlowPanelMascaras, 0, 1);
            this.ewtablelayoutpanel8.Controls.Add(this.ewPanelTitulo34, 0, 2);
            this.ewtablelayoutpanel8.Controls.Add(this.ewFlowPanelTitulos, 0, 3);
            this.ewtablelayoutpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel8.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel8.Name = "ewtablelayoutpanel8";
            this.ewtablelayoutpanel8.Padding = new System.Windows.Forms.Padding(19, 0, 19, 0);
            this.ewtablelayoutpanel8.RowCount = 4;
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel8.Size = new System.Drawing.Size(699, 437);
            this.ewtablelayoutpanel8.TabIndex = 47;
            // 
            // ewPanelTitulo10
            // 
            this.ewPanelTitulo10._Panel.AllowDrop = true;
            this.ewPanelTitulo10._Panel.AutoSize = true;
            this.ewPanelTitulo10._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo10._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo10._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo10._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo10._Panel.Name = "_Panel";
            this.ewPanelTitulo10._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelTitulo10._Panel.Size = new System.Drawing.Size(661, 29);
            this.ewPanelTitulo10._Panel.TabIndex = 1;
            this.ewPanelTitulo10._Titulo = "Máscaras ";
            this.ewPanelTitulo10.AllowDrop = true;
            this.ewPanelTitulo10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo10.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo10.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTitulo10.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo10.Name = "ewPanelTitulo10";
            this.ewPanelTitulo10.Size = new System.Drawing.Size(661, 29);
            this.ewPanelTitulo10.TabIndex = 0;
            // 
            // ewFlowPanelMascaras
            // 
            this.ewFlowPanelMascaras.AutoSize = true;
            this.ewFlowPanelMascaras.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelMascaras.Controls.Add(this.ewPanelMascarasUnidades);
            this.ewFlowPanelMascaras.Controls.Add(this.ewPanelMascarasUnidadesGrandes);
            this.ewFlowPanelMascaras.Controls.Add(this.ewPanelMascarasPeso);
            this.ewFlowPanelMascaras.Controls.Add(this.ewPanelMascarasPercent);
            this.ewFlowPanelMascaras.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelMascaras.Location = new System.Drawing.Point(19, 29);
            this.ewFlowPanelMascaras.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelMascaras.Name = "ewFlowPanelMascaras";
            this.ewFlowPanelMascaras.Size = new System.Drawing.Size(454, 120);
            this.ewFlowPanelMascaras.TabIndex = 44;
            // 
            // ewPanelMascarasUnidades
            // 
            this.ewPanelMascarasUnidades.Controls.Add(this.lblMascara);
            this.ewPanelMascarasUnidades.Controls.Add(this.txtPicUni);
            this.ewPanelMascarasUnidades.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMascarasUnidades.Location = new System.Drawing.Point(0, 0);
            this.ewPanelMascarasUnidades.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMascarasUnidades.Name = "ewPanelMascarasUnidades";
            this.ewPanelMascarasUnidades.Size = new System.Drawing.Size(454, 30);
            this.ewPanelMascarasUnidades.TabIndex = 44;
            // 
            // lblMascara
            // 
            this.lblMascara._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMascara.AutoSize = true;
            this.lblMascara.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMascara.Location = new System.Drawing.Point(9, 7);
            this.lblMascara.Name = "lblMascara";
            this.lblMascara.Size = new System.Drawing.Size(111, 17);
            this.lblMascara.TabIndex = 39;
            this.lblMascara.Text = "Máscara para {0}:";
            // 
            // txtPicUni
            // 
            this.txtPicUni._CanChangeStyle = false;
            this.txtPicUni._DescripcionError = "";
            this.txtPicUni._DescripcionOpcional = null;
            this.txtPicUni._EditMode = false;
            this.txtPicUni._ErrorValidation = false;
            this.txtPicUni._EsOpcionalConfigUser = false;
            this.txtPicUni._NoMostrarTecladoTactil = false;
            this.txtPicUni._PasswordChar = '\0';
            this.txtPicUni._PermitirConfigUser = true;
            this.txtPicUni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPicUni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPicUni._SoloNumeros = false;
            this.txtPicUni._Tactil_Teclat_Numeric = false;
            this.txtPicUni._Tooltip = "";
            this.txtPicUni._UsuarioPermiteConfigUser = false;
            this.txtPicUni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPicUni.Location = new System.Drawing.Point(229, 4);
            this.txtPicUni.Name = "txtPicUni";
            this.txtPicUni.Size = new System.Drawing.Size(208, 24);
            this.txtPicUni.TabIndex = 1;
            // 
            // ewPanelMascarasUnidadesGrandes
            // 
            this.ewPanelMascarasUnidadesGrandes.Controls.Add(this.lblMascaraGran);
            this.ewPanelMascarasUnidadesGrandes.Controls.Add(this.txtPicGranUni);
            this.ewPanelMascarasUnidadesGrandes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMascarasUnidadesGrandes.Location = new System.Drawing.Point(0, 30);
            this.ewPanelMascarasUnidadesGrandes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMascarasUnidadesGrandes.Name = "ewPanelMascarasUnidadesGrandes";
            this.ewPanelMascarasUnidadesGrandes.Size = new System.Drawing.Size(454, 30);
            this.ewPanelMascarasUnidadesGrandes.TabIndex = 44;
            // 
            // lblMascaraGran
            // 
            this.lblMascaraGran._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMascaraGran.AutoSize = true;
            this.lblMascaraGran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMascaraGran.Location = new System.Drawing.Point(9, 7);
            this.lblMascaraGran.Name = "lblMascaraGran";
            this.lblMascaraGran.Size = new System.Drawing.Size(163, 17);
            this.lblMascaraGran.TabIndex = 42;
            this.lblMascaraGran.Text = "Máscara para grandes {0}:";
            // 
            // txtPicGranUni
            // 
            this.txtPicGranUni._CanChangeStyle = false;
            this.txtPicGranUni._DescripcionError = "";
            this.txtPicGranUni._DescripcionOpcional = null;
            this.txtPicGranUni._EditMode = false;
            this.txtPicGranUni._ErrorValidation = false;
            this.txtPicGranUni._EsOpcionalConfigUser = false;
            this.txtPicGranUni._NoMostrarTecladoTactil = false;
            this.txtPicGranUni._PasswordChar = '\0';
            this.txtPicGranUni._PermitirConfigUser = true;
            this.txtPicGranUni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPicGranUni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPicGranUni._SoloNumeros = false;
            this.txtPicGranUni._Tactil_Teclat_Numeric = false;
            this.txtPicGranUni._Tooltip = "";
            this.txtPicGranUni._UsuarioPermiteConfigUser = false;
            this.txtPicGranUni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPicGranUni.Location = new System.Drawing.Point(229, 4);
            this.txtPicGranUni.Name = "txtPicGranUni";
            this.txtPicGranUni.Size = new System.Drawing.Size(208, 24);
            this.txtPicGranUni.TabIndex = 2;
            // 
            // ewPanelMascarasPeso
            // 
            this.ewPanelMascarasPeso.Controls.Add(this.lblMascaraPeso);
            this.ewPanelMascarasPeso.Controls.Add(this.txtPicPeso);
            this.ewPanelMascarasPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMascarasPeso.Location = new System.Drawing.Point(0, 60);
            this.ewPanelMascarasPeso.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMascarasPeso.Name = "ewPanelMascarasPeso";
            this.ewPanelMascarasPeso.Size = new System.Drawing.Size(454, 30);
            this.ewPanelMascarasPeso.TabIndex = 44;
            // 
            // lblMascaraPeso
            // 
            this.lblMascaraPeso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMascaraPeso.AutoSize = true;
            this.lblMascaraPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMascaraPeso.Location = new System.Drawing.Point(9, 7);
            this.lblMascaraPeso.Name = "lblMascaraPeso";
            this.lblMascaraPeso.Size = new System.Drawing.Size(125, 17);
            this.lblMascaraPeso.TabIndex = 40;
            this.lblMascaraPeso.Text = "Máscara para peso:";
            // 
            // txtPicPeso
            // 
            this.txtPicPeso._CanChangeStyle = false;
            this.txtPicPeso._DescripcionError = "";
            this.txtPicPeso._DescripcionOpcional = null;
            this.txtPicPeso._EditMode = false;
            this.txtPicPeso._ErrorValidation = false;
            this.txtPicPeso._EsOpcionalConfigUser = false;
            this.txtPicPeso._NoMostrarTecladoTactil = false;
            this.txtPicPeso._PasswordChar = '\0';
            this.txtPicPeso._PermitirConfigUser = true;
            this.txtPicPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPicPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPicPeso._SoloNumeros = false;
            this.txtPicPeso._Tactil_Teclat_Numeric = false;
            this.txtPicPeso._Tooltip = "";
            this.txtPicPeso._UsuarioPermiteConfigUser = false;
            this.txtPicPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPicPeso.Location = new System.Drawing.Point(229, 4);
            this.txtPicPeso.Name = "txtPicPeso";
            this.txtPicPeso.Size = new System.Drawing.Size(208, 24);
            this.txtPicPeso.TabIndex = 3;
            // 
            // ewPanelMascarasPercent
            // 
            this.ewPanelMascarasPercent.Controls.Add(this.ewlabel54);
            this.ewPanelMascarasPercent.Controls.Add(this.txtPicPorcent);
            this.ewPanelMascarasPercent.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMascarasPercent.Location = new System.Drawing.Point(0, 90);
            this.ewPanelMascarasPercent.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMascarasPercent.Name = "ewPanelMascarasPercent";
            this.ewPanelMascarasPercent.Size = new System.Drawing.Size(454, 30);
            this.ewPanelMascarasPercent.TabIndex = 44;
            // 
            // ewlabel54
            // 
            this.ewlabel54._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel54.AutoSize = true;
            this.ewlabel54.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel54.Location = new System.Drawing.Point(9, 7);
            this.ewlabel54.Name = "ewlabel54";
            this.ewlabel54.Size = new System.Drawing.Size(107, 17);
            this.ewlabel54.TabIndex = 41;
            this.ewlabel54.Text = "Máscara para %:";
            // 
            // txtPicPorcent
            // 
            this.txtPicPorcent._CanChangeStyle = false;
            this.txtPicPorcent._DescripcionError = "";
            this.txtPicPorcent._DescripcionOpcional = null;
            this.txtPicPorcent._EditMode = false;
            this.txtPicPorcent._ErrorValidation = false;
            this.txtPicPorcent._EsOpcionalConfigUser = false;
            this.txtPicPorcent._NoMostrarTecladoTactil = false;
            this.txtPicPorcent._PasswordChar = '\0';
            this.txtPicPorcent._PermitirConfigUser = true;
            this.txtPicPorcent._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPicPorcent._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPicPorcent._SoloNumeros = false;
            this.txtPicPorcent._Tactil_Teclat_Numeric = false;
            this.txtPicPorcent._Tooltip = "";
            this.txtPicPorcent._UsuarioPermiteConfigUser = false;
            this.txtPicPorcent.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPicPorcent.Location = new System.Drawing.Point(229, 4);
            this.txtPicPorcent.Name = "txtPicPorcent";
            this.txtPicPorcent.Size = new System.Drawing.Size(208, 24);
            this.txtPicPorcent.TabIndex = 4;
            this.txtPicPorcent.Validating += new System.ComponentModel.CancelEventHandler(this.txtPicPorcent_Validating);
            // 
            // ewPanelTitulo34
            // 
            this.ewPanelTitulo34._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo34._Panel.Name = "_Panel";
            this.ewPanelTitulo34._Panel.Size = new System.Drawing.Size(660, 23);
            this.ewPanelTitulo34._Panel.TabIndex = 1;
            this.ewPanelTitulo34._Titulo = "Títulos";
            this.ewPanelTitulo34.AllowDrop = true;
            this.ewPanelTitulo34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo34.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo34.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo34.Location = new System.Drawing.Point(19, 149);
            this.ewPanelTitulo34.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo34.Name = "ewPanelTitulo34";
            this.ewPanelTitulo34.Size = new System.Drawing.Size(661, 27);
            this.ewPanelTitulo34.TabIndex = 1;
            // 
            // ewFlowPanelTitulos
            // 
            this.ewFlowPanelTitulos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTitulos.Controls.Add(this.ewpanel41);
            this.ewFlowPanelTitulos.Controls.Add(this.ewpanel42);
            this.ewFlowPanelTitulos.Controls.Add(this.ewpanel43);
            this.ewFlowPanelTitulos.Controls.Add(this.ewPanelTituloImpuestoArticulo);
            this.ewFlowPanelTitulos.Controls.Add(this.ewPanelTituloLotes);
            this.ewFlowPanelTitulos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTitulos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFlowPanelTitulos.Location = new System.Drawing.Point(19, 176);
            this.ewFlowPanelTitulos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTitulos.Name = "ewFlowPanelTitulos";
            this.ewFlowPanelTitulos.Size = new System.Drawing.Size(454, 170);
            this.ewFlowPanelTitulos.TabIndex = 50;
            // 
            // ewpanel41
            // 
            this.ewpanel41.Controls.Add(this.ewlabel60);
            this.ewpanel41.Controls.Add(this.txtTitUnid);
            this.ewpanel41.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel41.Location = new System.Drawing.Point(0, 0);
            this.ewpanel41.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel41.Name = "ewpanel41";
            this.ewpanel41.Size = new System.Drawing.Size(454, 29);
            this.ewpanel41.TabIndex = 105;
            // 
            // ewlabel60
            // 
            this.ewlabel60._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel60.AutoSize = true;
            this.ewlabel60.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel60.Location = new System.Drawing.Point(9, 7);
            this.ewlabel60.Name = "ewlabel60";
            this.ewlabel60.Size = new System.Drawing.Size(66, 17);
            this.ewlabel60.TabIndex = 37;
            this.ewlabel60.Text = "Unidades:";
            // 
            // txtTitUnid
            // 
            this.txtTitUnid._CanChangeStyle = false;
            this.txtTitUnid._DescripcionError = "";
            this.txtTitUnid._DescripcionOpcional = null;
            this.txtTitUnid._EditMode = false;
            this.txtTitUnid._ErrorValidation = false;
            this.txtTitUnid._EsOpcionalConfigUser = false;
            this.txtTitUnid._NoMostrarTecladoTactil = false;
            this.txtTitUnid._PasswordChar = '\0';
            this.txtTitUnid._PermitirConfigUser = true;
            this.txtTitUnid._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTitUnid._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTitUnid._SoloNumeros = false;
            this.txtTitUnid._Tactil_Teclat_Numeric = false;
            this.txtTitUnid._Tooltip = "";
            this.txtTitUnid._UsuarioPermiteConfigUser = false;
            this.txtTitUnid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitUnid.Location = new System.Drawing.Point(229, 2);
            this.txtTitUnid.MaxLength = 15;
            this.txtTitUnid.Name = "txtTitUnid";
            this.txtTitUnid.Size = new System.Drawing.Size(208, 24);
            this.txtTitUnid.TabIndex = 5;
            // 
            // ewpanel42
            // 
            this.ewpanel42.Controls.Add(this.ewlabel100);
            this.ewpanel42.Controls.Add(this.txtTitCajas);
            this.ewpanel42.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel42.Location = new System.Drawing.Point(0, 29);
            this.ewpanel42.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel42.Name = "ewpanel42";
            this.ewpanel42.Size = new System.Drawing.Size(454, 29);
            this.ewpanel42.TabIndex = 106;
            // 
            // ewlabel100
            // 
            this.ewlabel100._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel100.AutoSize = true;
            this.ewlabel100.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel100.Location = new System.Drawing.Point(9, 7);
            this.ewlabel100.Name = "ewlabel100";
            this.ewlabel100.Size = new System.Drawing.Size(42, 17);
            this.ewlabel100.TabIndex = 37;
            this.ewlabel100.Text = "Cajas:";
            // 
            // txtTitCajas
            // 
            this.txtTitCajas._CanChangeStyle = false;
            this.txtTitCajas._DescripcionError = "";
            this.txtTitCajas._DescripcionOpcional = null;
            this.txtTitCajas._EditMode = false;
            this.txtTitCajas._ErrorValidation = false;
            this.txtTitCajas._EsOpcionalConfigUser = false;
            this.txtTitCajas._NoMostrarTecladoTactil = false;
            this.txtTitCajas._PasswordChar = '\0';
            this.txtTitCajas._PermitirConfigUser = true;
            this.txtTitCajas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTitCajas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTitCajas._SoloNumeros = false;
            this.txtTitCajas._Tactil_Teclat_Numeric = false;
            this.txtTitCajas._Tooltip = "";
            this.txtTitCajas._UsuarioPermiteConfigUser = false;
            this.txtTitCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitCajas.Location = new System.Drawing.Point(229, 2);
            this.txtTitCajas.MaxLength = 15;
            this.txtTitCajas.Name = "txtTitCajas";
            this.txtTitCajas.Size = new System.Drawing.Size(208, 24);
            this.txtTitCajas.TabIndex = 6;
            // 
            // ewpanel43
            // 
            this.ewpanel43.Controls.Add(this.ewlabel101);
            this.ewpanel43.Controls.Add(this.txtTitCentro);
            this.ewpanel43.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel43.Location = new System.Drawing.Point(0, 58);
            this.ewpanel43.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel43.Name = "ewpanel43";
            this.ewpanel43.Size = new System.Drawing.Size(454, 29);
            this.ewpanel43.TabIndex = 106;
            // 
            // ewlabel101
            // 
            this.ewlabel101._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel101.AutoSize = true;
            this.ewlabel101.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel101.Location = new System.Drawing.Point(9, 7);
            this.ewlabel101.Name = "ewlabel101";
            this.ewlabel101.Size = new System.Drawing.Size(41, 17);
            this.ewlabel101.TabIndex = 37;
            this.ewlabel101.Text = "Obra:";
            // 
            // txtTitCentro
            // 
            this.txtTitCentro._CanChangeStyle = false;
            this.txtTitCentro._DescripcionError = "";
            this.txtTitCentro._DescripcionOpcional = null;
            this.txtTitCentro._EditMode = false;
            this.txtTitCentro._ErrorValidation = false;
            this.txtTitCentro._EsOpcionalConfigUser = false;
            this.txtTitCentro._NoMostrarTecladoTactil = false;
            this.txtTitCentro._PasswordChar = '\0';
            this.txtTitCentro._PermitirConfigUser = true;
            this.txtTitCentro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTitCentro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTitCentro._SoloNumeros = false;
            this.txtTitCentro._Tactil_Teclat_Numeric = false;
            this.txtTitCentro._Tooltip = "";
            this.txtTitCentro._UsuarioPermiteConfigUser = false;
            this.txtTitCentro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitCentro.Location = new System.Drawing.Point(229, 2);
            this.txtTitCentro.MaxLength = 15;
            this.txtTitCentro.Name = "txtTitCentro";
            this.txtTitCentro.Size = new System.Drawing.Size(208, 24);
            this.txtTitCentro.TabIndex = 7;
            // 
            // ewPanelTituloImpuestoArticulo
            // 
            this.ewPanelTituloImpuestoArticulo.Controls.Add(this.ewlabel102);
            this.ewPanelTituloImpuestoArticulo.Controls.Add(this.txtTitPVerde);
            this.ewPanelTituloImpuestoArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloImpuestoArticulo.Location = new System.Drawing.Point(0, 87);
            this.ewPanelTituloImpuestoArticulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloImpuestoArticulo.Name = "ewPanelTituloImpuestoArticulo";
            this.ewPanelTituloImpuestoArticulo.Size = new System.Drawing.Size(454, 29);
            this.ewPanelTituloImpuestoArticulo.TabIndex = 107;
            // 
            // ewlabel102
            // 
            this.ewlabel102._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel102.AutoSize = true;
            this.ewlabel102.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel102.Location = new System.Drawing.Point(9, 7);
            this.ewlabel102.Name = "ewlabel102";
            this.ewlabel102.Size = new System.Drawing.Size(112, 17);
            this.ewlabel102.TabIndex = 37;
            this.ewlabel102.Text = "Impuesto artículo:";
            // 
            // txtTitPVerde
            // 
            this.txtTitPVerde._CanChangeStyle = false;
            this.txtTitPVerde._DescripcionError = "";
            this.txtTitPVerde._DescripcionOpcional = null;
            this.txtTitPVerde._EditMode = false;
            this.txtTitPVerde._ErrorValidation = false;
            this.txtTitPVerde._EsOpcionalConfigUser = false;
            this.txtTitPVerde._NoMostrarTecladoTactil = false;
            this.txtTitPVerde._PasswordChar = '\0';
            this.txtTitPVerde._PermitirConfigUser = true;
            this.txtTitPVerde._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTitPVerde._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTitPVerde._SoloNumeros = false;
            this.txtTitPVerde._Tactil_Teclat_Numeric = false;
            this.txtTitPVerde._Tooltip = "";
            this.txtTitPVerde._UsuarioPermiteConfigUser = false;
            this.txtTitPVerde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitPVerde.Location = new System.Drawing.Point(229, 2);
            this.txtTitPVerde.MaxLength = 15;
            this.txtTitPVerde.Name = "txtTitPVerde";
            this.txtTitPVerde.Size = new System.Drawing.Size(208, 24);
            this.txtTitPVerde.TabIndex = 8;
            // 
            // ewPanelTituloLotes
            // 
            this.ewPanelTituloLotes.Controls.Add(this.ewlabel103);
            this.ewPanelTituloLotes.Controls.Add(this.txtLote);
            this.ewPanelTituloLotes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloLotes.Location = new System.Drawing.Point(0, 116);
            this.ewPanelTituloLotes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloLotes.Name = "ewPanelTituloLotes";
            this.ewPanelTituloLotes.Size = new System.Drawing.Size(454, 29);
            this.ewPanelTituloLotes.TabIndex = 108;
            // 
            // ewlabel103
            // 
            this.ewlabel103._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel103.AutoSize = true;
            this.ewlabel103.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel103.Location = new System.Drawing.Point(9, 7);
            this.ewlabel103.Name = "ewlabel103";
            this.ewlabel103.Size = new System.Drawing.Size(36, 17);
            this.ewlabel103.TabIndex = 37;
            this.ewlabel103.Text = "Lote:";
            // 
            // txtLote
            // 
            this.txtLote._CanChangeStyle = false;
            this.txtLote._DescripcionError = "";
            this.txtLote._DescripcionOpcional = null;
            this.txtLote._EditMode = false;
            this.txtLote._ErrorValidation = false;
            this.txtLote._EsOpcionalConfigUser = false;
            this.txtLote._NoMostrarTecladoTactil = false;
            this.txtLote._PasswordChar = '\0';
            this.txtLote._PermitirConfigUser = true;
            this.txtLote._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtLote._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtLote._SoloNumeros = false;
            this.txtLote._Tactil_Teclat_Numeric = false;
            this.txtLote._Tooltip = "";
            this.txtLote._UsuarioPermiteConfigUser = false;
            this.txtLote.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLote.Location = new System.Drawing.Point(229, 2);
            this.txtLote.MaxLength = 15;
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new System.Drawing.Size(208, 24);
            this.txtLote.TabIndex = 9;
            // 
            // EmpresaPaginaDocumentosPersonalizar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelPersonalizar);
            this.Name = "EmpresaPaginaDocumentosPersonalizar";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(705, 443);
            this.ewpanelPersonalizar.ResumeLayout(false);
            this.ewtablelayoutpanel8.ResumeLayout(false);
            this.ewtablelayoutpanel8.PerformLayout();
            this.ewPanelTitulo10.ResumeLayout(false);
            this.ewPanelTitulo10.PerformLayout();
            this.ewFlowPanelMascaras.ResumeLayout(false);
            this.ewPanelMascarasUnidades.ResumeLayout(false);
            this.ewPanelMascarasUnidades.PerformLayout();
            this.ewPanelMascarasUnidadesGrandes.ResumeLayout(false);
            this.ewPanelMascarasUnidadesGrandes.PerformLayout();
            this.ewPanelMascarasPeso.ResumeLayout(false);
            this.ewPanelMascarasPeso.PerformLayout();
            this.ewPanelMascarasPercent.ResumeLayout(false);
            this.ewPanelMascarasPercent.PerformLayout();
            this.ewPanelTitulo34.ResumeLayout(false);
            this.ewFlowPanelTitulos.ResumeLayout(false);
            this.ewpanel41.ResumeLayout(false);
            this.ewpanel41.PerformLayout();
            this.ewpanel42.ResumeLayout(false);
            this.ewpanel42.PerformLayout();
            this.ewpanel43.ResumeLayout(false);
            this.ewpanel43.PerformLayout();
            this.ewPanelTituloImpuestoArticulo.ResumeLayout(false);
            this.ewPanelTituloImpuestoArticulo.PerformLayout();
            this.ewPanelTituloLotes.ResumeLayout(false);
            this.ewPanelTituloLotes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelPersonalizar;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel8;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo10;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo34;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelMascaras;
        private brinoria.objetos.ewpanel ewPanelMascarasUnidades;
        private brinoria.objetos.ewlabel lblMascara;
        private brinoria.objetos.ewtextbox txtPicUni;
        private brinoria.objetos.ewpanel ewPanelMascarasUnidadesGrandes;
        private brinoria.objetos.ewlabel lblMascaraGran;
        private brinoria.objetos.ewtextbox txtPicGranUni;
        private brinoria.objetos.ewpanel ewPanelMascarasPeso;
        private brinoria.objetos.ewlabel lblMascaraPeso;
        private brinoria.objetos.ewtextbox txtPicPeso;
        private brinoria.objetos.ewpanel ewPanelMascarasPercent;
        private brinoria.objetos.ewlabel ewlabel54;
        private brinoria.objetos.ewtextbox txtPicPorcent;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTitulos;
        private brinoria.objetos.ewpanel ewpanel41;
        private brinoria.objetos.ewlabel ewlabel60;
        private brinoria.objetos.ewtextbox txtTitUnid;
        private brinoria.objetos.ewpanel ewpanel42;
        private brinoria.objetos.ewlabel ewlabel100;
        private brinoria.objetos.ewtextbox txtTitCajas;
        private brinoria.objetos.ewpanel ewpanel43;
        private brinoria.objetos.ewlabel ewlabel101;
        private brinoria.objetos.ewtextbox txtTitCentro;
        private brinoria.objetos.ewpanel ewPanelTituloImpuestoArticulo;
        private brinoria.objetos.ewlabel ewlabel102;
        private brinoria.objetos.ewtextbox txtTitPVerde;
        private brinoria.objetos.ewpanel ewPanelTituloLotes;
        private brinoria.objetos.ewlabel ewlabel103;
        private brinoria.objetos.ewtextbox txtLote;
    }
}
