namespace brinoria.articulo.UserControls
{
    partial class TipoIvaAsistenteResumenCriterioCaja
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipoIvaAsistenteResumenCriterioCaja));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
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
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(769, 526);
            this.ewtablelayoutpanel1.TabIndex = 1;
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
            this.ewNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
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
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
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
            this.ewLabelSopor.Size = new System.Drawing.Size(188, 17);
            this.ewLabelSopor.TabIndex = 2;
            this.ewLabelSopor.Text = "Cta. soportado pdte. devengo:";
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
            this.ewLabelReper.Size = new System.Drawing.Size(194, 17);
            this.ewLabelReper.TabIndex = 2;
            this.ewLabelReper.Text = "Cta. repercutido pdte. devengo:";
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
            this.ewlabel4.Size = new System.Drawing.Size(238, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Cta. recargo soportado pdte. devengo:";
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
            this.ewlabel9.Size = new System.Drawing.Size(244, 17);
            this.ewlabel9.TabIndex = 3;
            this.ewlabel9.Text = "Cta. recargo repercutido pdte. devengo:";
            // 
            // TipoIvaAsistenteResumenCriterioCaja
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TipoIvaAsistenteResumenCriterioCaja";
            this.Size = new System.Drawing.Size(769, 526);
            this.Load += new System.EventHandler(this.TipoIvaAsistenteResumenDatos_Load);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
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

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewPanelTipoOperacion;
        private brinoria.objetos.ewpanel ewPanelCuentaRecargoSopor;
        private brinoria.objetos.ewpanel ewPanelCuentaRecargoReper;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewNombre;
        private brinoria.objetos.ewtextbox ewCodigo;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewLabelReper;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewLabelSopor;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaReper;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaRecargoSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaRecargoReper;
    }
}
