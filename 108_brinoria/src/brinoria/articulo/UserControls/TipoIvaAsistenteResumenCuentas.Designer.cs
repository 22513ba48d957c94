namespace brinoria.articulo.UserControls
{
    partial class TipoIvaAsistenteResumenCuentas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipoIvaAsistenteResumenCuentas));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloISP = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelISP = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel12 = new brinoria.objetos.ewpanel();
            this.ewtextbox4 = new brinoria.objetos.ewtextbox();
            this.ewtextbox3 = new brinoria.objetos.ewtextbox();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewPanelTipoOperacionISP = new brinoria.objetos.ewpanel();
            this.txtCuenta5 = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelSoporISP = new brinoria.objetos.ewlabel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.txtCuenta6 = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelReperISP = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewNombre = new brinoria.objetos.ewtextbox();
            this.ewCodigo = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.txtCuentaSopor = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelSopor = new brinoria.objetos.ewlabel();
            this.ewPanelTipoOperacion = new brinoria.objetos.ewpanel();
            this.txtCuentaReper = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelReper = new brinoria.objetos.ewlabel();
            this.ewPanelCuentaRecargoSopor = new brinoria.objetos.ewpanel();
            this.txtCuentaRecargoSopor = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelCuentaRecargoReper = new brinoria.objetos.ewpanel();
            this.txtCuentaRecargoReper = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloISP.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanelISP.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewPanelTipoOperacionISP.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelTipoOperacion.SuspendLayout();
            this.ewPanelCuentaRecargoSopor.SuspendLayout();
            this.ewPanelCuentaRecargoReper.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloISP, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(769, 526);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewPanelTituloISP
            // 
            this.ewPanelTituloISP._Panel.AllowDrop = true;
            this.ewPanelTituloISP._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloISP._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloISP._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloISP._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloISP._Panel.Name = "_Panel";
            this.ewPanelTituloISP._Panel.Size = new System.Drawing.Size(769, 28);
            this.ewPanelTituloISP._Panel.TabIndex = 1;
            this.ewPanelTituloISP._Titulo = "Equivalente comunitario/ISP";
            this.ewPanelTituloISP.AllowDrop = true;
            this.ewPanelTituloISP.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloISP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloISP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloISP.Location = new System.Drawing.Point(0, 260);
            this.ewPanelTituloISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloISP.Name = "ewPanelTituloISP";
            this.ewPanelTituloISP.Size = new System.Drawing.Size(769, 28);
            this.ewPanelTituloISP.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewFlowLayoutPanelISP);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 288);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(769, 238);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewFlowLayoutPanelISP
            // 
            this.ewFlowLayoutPanelISP.AutoSize = true;
            this.ewFlowLayoutPanelISP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelISP.Controls.Add(this.ewpanel12);
            this.ewFlowLayoutPanelISP.Controls.Add(this.ewPanelTipoOperacionISP);
            this.ewFlowLayoutPanelISP.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanelISP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelISP.Location = new System.Drawing.Point(0, 5);
            this.ewFlowLayoutPanelISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelISP.Name = "ewFlowLayoutPanelISP";
            this.ewFlowLayoutPanelISP.Size = new System.Drawing.Size(740, 150);
            this.ewFlowLayoutPanelISP.TabIndex = 1;
            // 
            // ewpanel12
            // 
            this.ewpanel12.Controls.Add(this.ewtextbox4);
            this.ewpanel12.Controls.Add(this.ewtextbox3);
            this.ewpanel12.Controls.Add(this.ewlabel7);
            this.ewpanel12.Controls.Add(this.ewlabel5);
            this.ewpanel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel12.Location = new System.Drawing.Point(0, 0);
            this.ewpanel12.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel12.Name = "ewpanel12";
            this.ewpanel12.Size = new System.Drawing.Size(740, 50);
            this.ewpanel12.TabIndex = 1;
            // 
            // ewtextbox4
            // 
            this.ewtextbox4._CanChangeStyle = false;
            this.ewtextbox4._ErrorValidation = false;
            this.ewtextbox4._NoMostrarTecladoTactil = false;
            this.ewtextbox4._PasswordChar = '\0';
            this.ewtextbox4._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextbox4._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextbox4._SoloNumeros = false;
            this.ewtextbox4._Tactil_Teclat_Numeric = false;
            this.ewtextbox4._Tooltip = "";
            this.ewtextbox4.Enabled = false;
            this.ewtextbox4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox4.Location = new System.Drawing.Point(156, 13);
            this.ewtextbox4.Name = "ewtextbox4";
            this.ewtextbox4.Size = new System.Drawing.Size(60, 24);
            this.ewtextbox4.TabIndex = 7;
            // 
            // ewtextbox3
            // 
            this.ewtextbox3._CanChangeStyle = false;
            this.ewtextbox3._ErrorValidation = false;
            this.ewtextbox3._NoMostrarTecladoTactil = false;
            this.ewtextbox3._PasswordChar = '\0';
            this.ewtextbox3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextbox3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextbox3._SoloNumeros = false;
            this.ewtextbox3._Tactil_Teclat_Numeric = false;
            this.ewtextbox3._Tooltip = "";
            this.ewtextbox3.Enabled = false;
            this.ewtextbox3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox3.Location = new System.Drawing.Point(350, 13);
            this.ewtextbox3.Name = "ewtextbox3";
            this.ewtextbox3.Size = new System.Drawing.Size(336, 24);
            this.ewtextbox3.TabIndex = 6;
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(281, 17);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(60, 17);
            this.ewlabel7.TabIndex = 3;
            this.ewlabel7.Text = "Nombre:";
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(28, 17);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(54, 17);
            this.ewlabel5.TabIndex = 2;
            this.ewlabel5.Text = "Código:";
            // 
            // ewPanelTipoOperacionISP
            // 
            this.ewPanelTipoOperacionISP.Controls.Add(this.txtCuenta5);
            this.ewPanelTipoOperacionISP.Controls.Add(this.ewLabelSoporISP);
            this.ewPanelTipoOperacionISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoOperacionISP.Location = new System.Drawing.Point(0, 50);
            this.ewPanelTipoOperacionISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipoOperacionISP.Name = "ewPanelTipoOperacionISP";
            this.ewPanelTipoOperacionISP.Size = new System.Drawing.Size(740, 50);
            this.ewPanelTipoOperacionISP.TabIndex = 1;
            // 
            // txtCuenta5
            // 
            this.txtCuenta5._Alto_Despleg_Combo = 106;
            this.txtCuenta5._Ancho_Despleg_Combo = 197;
            this.txtCuenta5._AnchoCombo = 0;
            this.txtCuenta5._Autoload_Mante_FirstValue = false;
            this.txtCuenta5._CaracterAncho = ' ';
            this.txtCuenta5._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta5._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta5._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta5._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta5._ListaTodosCodigos")));
            this.txtCuenta5._Mostrar_Mensaje = true;
            this.txtCuenta5._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta5.Location = new System.Drawing.Point(281, 13);
            this.txtCuenta5.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta5.Name = "txtCuenta5";
            this.txtCuenta5.Size = new System.Drawing.Size(330, 25);
            this.txtCuenta5.TabIndex = 4;
            // 
            // ewLabelSoporISP
            // 
            this.ewLabelSoporISP.AutoSize = true;
            this.ewLabelSoporISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelSoporISP.Location = new System.Drawing.Point(28, 17);
            this.ewLabelSoporISP.Name = "ewLabelSoporISP";
            this.ewLabelSoporISP.Size = new System.Drawing.Size(118, 17);
            this.ewLabelSoporISP.TabIndex = 3;
            this.ewLabelSoporISP.Text = "Cta. {0} soportado:";
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.txtCuenta6);
            this.ewpanel5.Controls.Add(this.ewLabelReperISP);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 100);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(740, 50);
            this.ewpanel5.TabIndex = 2;
            // 
            // txtCuenta6
            // 
            this.txtCuenta6._Alto_Despleg_Combo = 106;
            this.txtCuenta6._Ancho_Despleg_Combo = 197;
            this.txtCuenta6._AnchoCombo = 0;
            this.txtCuenta6._Autoload_Mante_FirstValue = false;
            this.txtCuenta6._CaracterAncho = ' ';
            this.txtCuenta6._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta6._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta6._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta6._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta6._ListaTodosCodigos")));
            this.txtCuenta6._Mostrar_Mensaje = true;
            this.txtCuenta6._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta6.Location = new System.Drawing.Point(281, 13);
            this.txtCuenta6.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta6.Name = "txtCuenta6";
            this.txtCuenta6.Size = new System.Drawing.Size(330, 25);
            this.txtCuenta6.TabIndex = 4;
            // 
            // ewLabelReperISP
            // 
            this.ewLabelReperISP.AutoSize = true;
            this.ewLabelReperISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelReperISP.Location = new System.Drawing.Point(28, 17);
            this.ewLabelReperISP.Name = "ewLabelReperISP";
            this.ewLabelReperISP.Size = new System.Drawing.Size(124, 17);
            this.ewLabelReperISP.TabIndex = 3;
            this.ewLabelReperISP.Text = "Cta. {0} repercutido:";
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(740, 260);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTipoOperacion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCuentaRecargoSopor);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCuentaRecargoReper);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 10);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(740, 250);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewNombre);
            this.ewpanel3.Controls.Add(this.ewCodigo);
            this.ewpanel3.Controls.Add(this.ewlabel8);
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(740, 50);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewNombre
            // 
            this.ewNombre._CanChangeStyle = false;
            this.ewNombre._ErrorValidation = false;
            this.ewNombre._NoMostrarTecladoTactil = false;
            this.ewNombre._PasswordChar = '\0';
            this.ewNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewNombre._SoloNumeros = false;
            this.ewNombre._Tactil_Teclat_Numeric = false;
            this.ewNombre._Tooltip = "";
            this.ewNombre.Enabled = false;
            this.ewNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNombre.Location = new System.Drawing.Point(350, 13);
            this.ewNombre.Name = "ewNombre";
            this.ewNombre.Size = new System.Drawing.Size(336, 24);
            this.ewNombre.TabIndex = 6;
            // 
            // ewCodigo
            // 
            this.ewCodigo._CanChangeStyle = false;
            this.ewCodigo._ErrorValidation = false;
            this.ewCodigo._NoMostrarTecladoTactil = false;
            this.ewCodigo._PasswordChar = '\0';
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCodigo._SoloNumeros = false;
            this.ewCodigo._Tactil_Teclat_Numeric = false;
            this.ewCodigo._Tooltip = "";
            this.ewCodigo.Enabled = false;
            this.ewCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCodigo.Location = new System.Drawing.Point(156, 13);
            this.ewCodigo.Name = "ewCodigo";
            this.ewCodigo.Size = new System.Drawing.Size(60, 24);
            this.ewCodigo.TabIndex = 5;
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(281, 17);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(60, 17);
            this.ewlabel8.TabIndex = 4;
            this.ewlabel8.Text = "Nombre:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(28, 17);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(54, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Código:";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.txtCuentaSopor);
            this.ewpanel4.Controls.Add(this.ewLabelSopor);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 50);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(740, 50);
            this.ewpanel4.TabIndex = 0;
            // 
            // txtCuentaSopor
            // 
            this.txtCuentaSopor._Alto_Despleg_Combo = 106;
            this.txtCuentaSopor._Ancho_Despleg_Combo = 197;
            this.txtCuentaSopor._AnchoCombo = 0;
            this.txtCuentaSopor._Autoload_Mante_FirstValue = false;
            this.txtCuentaSopor._CaracterAncho = ' ';
            this.txtCuentaSopor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaSopor._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaSopor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSopor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaSopor._ListaTodosCodigos")));
            this.txtCuentaSopor._Mostrar_Mensaje = true;
            this.txtCuentaSopor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSopor.Location = new System.Drawing.Point(281, 17);
            this.txtCuentaSopor.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaSopor.Name = "txtCuentaSopor";
            this.txtCuentaSopor.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaSopor.TabIndex = 3;
            // 
            // ewLabelSopor
            // 
            this.ewLabelSopor.AutoSize = true;
            this.ewLabelSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelSopor.Location = new System.Drawing.Point(28, 17);
            this.ewLabelSopor.Name = "ewLabelSopor";
            this.ewLabelSopor.Size = new System.Drawing.Size(118, 17);
            this.ewLabelSopor.TabIndex = 2;
            this.ewLabelSopor.Text = "Cta. {0} soportado:";
            // 
            // ewPanelTipoOperacion
            // 
            this.ewPanelTipoOperacion.Controls.Add(this.txtCuentaReper);
            this.ewPanelTipoOperacion.Controls.Add(this.ewLabelReper);
            this.ewPanelTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoOperacion.Location = new System.Drawing.Point(0, 100);
            this.ewPanelTipoOperacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipoOperacion.Name = "ewPanelTipoOperacion";
            this.ewPanelTipoOperacion.Size = new System.Drawing.Size(740, 50);
            this.ewPanelTipoOperacion.TabIndex = 1;
            // 
            // txtCuentaReper
            // 
            this.txtCuentaReper._Alto_Despleg_Combo = 106;
            this.txtCuentaReper._Ancho_Despleg_Combo = 197;
            this.txtCuentaReper._AnchoCombo = 0;
            this.txtCuentaReper._Autoload_Mante_FirstValue = false;
            this.txtCuentaReper._CaracterAncho = ' ';
            this.txtCuentaReper._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaReper._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaReper._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaReper._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaReper._ListaTodosCodigos")));
            this.txtCuentaReper._Mostrar_Mensaje = true;
            this.txtCuentaReper._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaReper.Location = new System.Drawing.Point(281, 13);
            this.txtCuentaReper.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaReper.Name = "txtCuentaReper";
            this.txtCuentaReper.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaReper.TabIndex = 4;
            // 
            // ewLabelReper
            // 
            this.ewLabelReper.AutoSize = true;
            this.ewLabelReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelReper.Location = new System.Drawing.Point(28, 17);
            this.ewLabelReper.Name = "ewLabelReper";
            this.ewLabelReper.Size = new System.Drawing.Size(124, 17);
            this.ewLabelReper.TabIndex = 2;
            this.ewLabelReper.Text = "Cta. {0} repercutido:";
            // 
            // ewPanelCuentaRecargoSopor
            // 
            this.ewPanelCuentaRecargoSopor.Controls.Add(this.txtCuentaRecargoSopor);
            this.ewPanelCuentaRecargoSopor.Controls.Add(this.ewlabel4);
            this.ewPanelCuentaRecargoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCuentaRecargoSopor.Location = new System.Drawing.Point(0, 150);
            this.ewPanelCuentaRecargoSopor.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuentaRecargoSopor.Name = "ewPanelCuentaRecargoSopor";
            this.ewPanelCuentaRecargoSopor.Size = new System.Drawing.Size(740, 50);
            this.ewPanelCuentaRecargoSopor.TabIndex = 1;
            // 
            // txtCuentaRecargoSopor
            // 
            this.txtCuentaRecargoSopor._Alto_Despleg_Combo = 106;
            this.txtCuentaRecargoSopor._Ancho_Despleg_Combo = 197;
            this.txtCuentaRecargoSopor._AnchoCombo = 0;
            this.txtCuentaRecargoSopor._Autoload_Mante_FirstValue = false;
            this.txtCuentaRecargoSopor._CaracterAncho = ' ';
            this.txtCuentaRecargoSopor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaRecargoSopor._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaRecargoSopor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaRecargoSopor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaRecargoSopor._ListaTodosCodigos")));
            this.txtCuentaRecargoSopor._Mostrar_Mensaje = true;
            this.txtCuentaRecargoSopor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaRecargoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaRecargoSopor.Location = new System.Drawing.Point(281, 13);
            this.txtCuentaRecargoSopor.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaRecargoSopor.Name = "txtCuentaRecargoSopor";
            this.txtCuentaRecargoSopor.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaRecargoSopor.TabIndex = 4;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(28, 17);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(149, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Cta. recargo soportado:";
            // 
            // ewPanelCuentaRecargoReper
            // 
            this.ewPanelCuentaRecargoReper.Controls.Add(this.txtCuentaRecargoReper);
            this.ewPanelCuentaRecargoReper.Controls.Add(this.ewlabel9);
            this.ewPanelCuentaRecargoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCuentaRecargoReper.Location = new System.Drawing.Point(0, 200);
            this.ewPanelCuentaRecargoReper.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuentaRecargoReper.Name = "ewPanelCuentaRecargoReper";
            this.ewPanelCuentaRecargoReper.Size = new System.Drawing.Size(740, 50);
            this.ewPanelCuentaRecargoReper.TabIndex = 1;
            // 
            // txtCuentaRecargoReper
            // 
            this.txtCuentaRecargoReper._Alto_Despleg_Combo = 106;
            this.txtCuentaRecargoReper._Ancho_Despleg_Combo = 197;
            this.txtCuentaRecargoReper._AnchoCombo = 0;
            this.txtCuentaRecargoReper._Autoload_Mante_FirstValue = false;
            this.txtCuentaRecargoReper._CaracterAncho = ' ';
            this.txtCuentaRecargoReper._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaRecargoReper._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaRecargoReper._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaRecargoReper._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaRecargoReper._ListaTodosCodigos")));
            this.txtCuentaRecargoReper._Mostrar_Mensaje = true;
            this.txtCuentaRecargoReper._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaRecargoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaRecargoReper.Location = new System.Drawing.Point(281, 13);
            this.txtCuentaRecargoReper.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaRecargoReper.Name = "txtCuentaRecargoReper";
            this.txtCuentaRecargoReper.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaRecargoReper.TabIndex = 4;
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(28, 17);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(155, 17);
            this.ewlabel9.TabIndex = 3;
            this.ewlabel9.Text = "Cta. recargo repercutido:";
            // 
            // TipoIvaAsistenteResumenCuentas
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TipoIvaAsistenteResumenCuentas";
            this.Size = new System.Drawing.Size(769, 526);
            this.Load += new System.EventHandler(this.TipoIvaAsistenteResumenDatos_Load);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTituloISP.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowLayoutPanelISP.ResumeLayout(false);
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel12.PerformLayout();
            this.ewPanelTipoOperacionISP.ResumeLayout(false);
            this.ewPanelTipoOperacionISP.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewPanelTipoOperacion.ResumeLayout(false);
            this.ewPanelTipoOperacion.PerformLayout();
            this.ewPanelCuentaRecargoSopor.ResumeLayout(false);
            this.ewPanelCuentaRecargoSopor.PerformLayout();
            this.ewPanelCuentaRecargoReper.ResumeLayout(false);
            this.ewPanelCuentaRecargoReper.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloISP;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelISP;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewPanelTipoOperacion;
        private brinoria.objetos.ewpanel ewPanelCuentaRecargoSopor;
        private brinoria.objetos.ewpanel ewPanelCuentaRecargoReper;
        private brinoria.objetos.ewpanel ewpanel12;
        private brinoria.objetos.ewpanel ewPanelTipoOperacionISP;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewNombre;
        private brinoria.objetos.ewtextbox ewCodigo;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewLabelReper;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtextbox ewtextbox4;
        private brinoria.objetos.ewtextbox ewtextbox3;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewLabelSoporISP;
        private brinoria.objetos.ewlabel ewLabelReperISP;
        private brinoria.objetos.ewlabel ewLabelSopor;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.txtbox.UserControls.txtCuenta txtCuenta5;
        private brinoria.txtbox.UserControls.txtCuenta txtCuenta6;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaReper;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaRecargoSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaRecargoReper;
    }
}
