namespace brinoria.articulo.UserControls
{
    partial class TipoIvaAsistenteResumenProrrata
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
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
            this.ewPanelCuentaSoportadoPteDev = new brinoria.objetos.ewpanel();
            this.txtCuentaSoportadoPteDev = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelSoporPte = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelCuentaSoportadoPteDev.SuspendLayout();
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
            this.ewpanel2.Size = new System.Drawing.Size(740, 180);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCuentaSoportadoPteDev);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 10);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(740, 170);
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
            this.txtCuentaSopor._ListaTodosCodigos = new System.Collections.Generic.List<string>();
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
            this.ewLabelSopor.Size = new System.Drawing.Size(198, 17);
            this.ewLabelSopor.TabIndex = 2;
            this.ewLabelSopor.Text = "Cta. {0} soportado no deducible:";
            // 
            // ewPanelCuentaSoportadoPteDev
            // 
            this.ewPanelCuentaSoportadoPteDev.Controls.Add(this.txtCuentaSoportadoPteDev);
            this.ewPanelCuentaSoportadoPteDev.Controls.Add(this.ewLabelSoporPte);
            this.ewPanelCuentaSoportadoPteDev.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCuentaSoportadoPteDev.Location = new System.Drawing.Point(0, 100);
            this.ewPanelCuentaSoportadoPteDev.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuentaSoportadoPteDev.Name = "ewPanelCuentaSoportadoPteDev";
            this.ewPanelCuentaSoportadoPteDev.Size = new System.Drawing.Size(740, 70);
            this.ewPanelCuentaSoportadoPteDev.TabIndex = 1;
            // 
            // txtCuentaSoportadoPteDev
            // 
            this.txtCuentaSoportadoPteDev._Alto_Despleg_Combo = 106;
            this.txtCuentaSoportadoPteDev._Ancho_Despleg_Combo = 197;
            this.txtCuentaSoportadoPteDev._AnchoCombo = 0;
            this.txtCuentaSoportadoPteDev._Autoload_Mante_FirstValue = false;
            this.txtCuentaSoportadoPteDev._CaracterAncho = ' ';
            this.txtCuentaSoportadoPteDev._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaSoportadoPteDev._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaSoportadoPteDev._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSoportadoPteDev._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.txtCuentaSoportadoPteDev._Mostrar_Mensaje = true;
            this.txtCuentaSoportadoPteDev._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaSoportadoPteDev.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaSoportadoPteDev.Location = new System.Drawing.Point(281, 13);
            this.txtCuentaSoportadoPteDev.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaSoportadoPteDev.Name = "txtCuentaSoportadoPteDev";
            this.txtCuentaSoportadoPteDev.Size = new System.Drawing.Size(330, 25);
            this.txtCuentaSoportadoPteDev.TabIndex = 4;
            // 
            // ewLabelSoporPte
            // 
            this.ewLabelSoporPte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelSoporPte.Location = new System.Drawing.Point(28, 17);
            this.ewLabelSoporPte.Name = "ewLabelSoporPte";
            this.ewLabelSoporPte.Size = new System.Drawing.Size(238, 40);
            this.ewLabelSoporPte.TabIndex = 2;
            this.ewLabelSoporPte.Text = "Cta. {0} soportado no deducible pdte. devengo:";
            // 
            // TipoIvaAsistenteResumenProrrata
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TipoIvaAsistenteResumenProrrata";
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
            this.ewPanelCuentaSoportadoPteDev.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewPanelCuentaSoportadoPteDev;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewNombre;
        private brinoria.objetos.ewtextbox ewCodigo;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewLabelSoporPte;
        private brinoria.objetos.ewlabel ewLabelSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaSopor;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaSoportadoPteDev;
    }
}
