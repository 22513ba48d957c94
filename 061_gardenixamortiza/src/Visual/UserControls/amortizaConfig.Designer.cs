namespace gardenix.amortiza.Visual.UserControls
{
    partial class amortizaConfig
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
            this.ewtabcontrolAmortiza = new brinoria.objetos.ewtabcontrol();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.ewtxtContador = new brinoria.objetos.ewnumericupdown();
            this.btnInfo = new brinoria.botones.UserControls.btInfo();
            this.ewtxtPrefijo = new brinoria.objetos.ewtextbox();
            this.ewlabelPrefijo = new brinoria.objetos.ewlabel();
            this.ewlabelContador = new brinoria.objetos.ewlabel();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtabcontrolAmortiza.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtContador)).BeginInit();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtabcontrolAmortiza
            // 
            this.ewtabcontrolAmortiza._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolAmortiza._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolAmortiza._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolAmortiza.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrolAmortiza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolAmortiza.Location = new System.Drawing.Point(3, 3);
            this.ewtabcontrolAmortiza.Name = "ewtabcontrolAmortiza";
            this.ewtabcontrolAmortiza.SelectedIndex = 0;
            this.ewtabcontrolAmortiza.Size = new System.Drawing.Size(1067, 116);
            this.ewtabcontrolAmortiza.TabIndex = 4;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewtxtContador);
            this.tabPageGeneral.Controls.Add(this.btnInfo);
            this.tabPageGeneral.Controls.Add(this.ewtxtPrefijo);
            this.tabPageGeneral.Controls.Add(this.ewlabelPrefijo);
            this.tabPageGeneral.Controls.Add(this.ewlabelContador);
            this.tabPageGeneral.Controls.Add(this.ewPanelTituloGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(1059, 87);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // ewtxtContador
            // 
            this.ewtxtContador._DescripcionError = "";
            this.ewtxtContador._DescripcionOpcional = null;
            this.ewtxtContador._EditMode = false;
            this.ewtxtContador._ErrorValidation = false;
            this.ewtxtContador._EsOpcionalConfigUser = false;
            this.ewtxtContador._PermitirConfigUser = true;
            this.ewtxtContador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtContador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtContador._ReadOnly = false;
            this.ewtxtContador._SelectOnEntry = false;
            this.ewtxtContador._Tooltip = "";
            this.ewtxtContador._UsuarioPermiteConfigUser = false;
            this.ewtxtContador.BackColor = System.Drawing.SystemColors.Window;
            this.ewtxtContador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtContador.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewtxtContador.Location = new System.Drawing.Point(344, 40);
            this.ewtxtContador.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.ewtxtContador.Name = "ewtxtContador";
            this.ewtxtContador.Size = new System.Drawing.Size(109, 24);
            this.ewtxtContador.TabIndex = 6;
            this.ewtxtContador.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtxtContador.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // btnInfo
            // 
            this.btnInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnInfo.Location = new System.Drawing.Point(188, 41);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(30, 26);
            this.btnInfo.TabIndex = 4;
            // 
            // ewtxtPrefijo
            // 
            this.ewtxtPrefijo._CanChangeStyle = false;
            this.ewtxtPrefijo._DescripcionError = "";
            this.ewtxtPrefijo._DescripcionOpcional = null;
            this.ewtxtPrefijo._EditMode = false;
            this.ewtxtPrefijo._ErrorValidation = false;
            this.ewtxtPrefijo._EsOpcionalConfigUser = false;
            this.ewtxtPrefijo._NoMostrarTecladoTactil = false;
            this.ewtxtPrefijo._PasswordChar = '\0';
            this.ewtxtPrefijo._PermitirConfigUser = true;
            this.ewtxtPrefijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPrefijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPrefijo._SoloNumeros = false;
            this.ewtxtPrefijo._Tactil_Teclat_Numeric = false;
            this.ewtxtPrefijo._Tooltip = "";
            this.ewtxtPrefijo._UsuarioPermiteConfigUser = false;
            this.ewtxtPrefijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPrefijo.Location = new System.Drawing.Point(96, 42);
            this.ewtxtPrefijo.MaxLength = 3;
            this.ewtxtPrefijo.Name = "ewtxtPrefijo";
            this.ewtxtPrefijo.Size = new System.Drawing.Size(86, 24);
            this.ewtxtPrefijo.TabIndex = 3;
            this.ewtxtPrefijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelPrefijo
            // 
            this.ewlabelPrefijo._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelPrefijo.AutoSize = true;
            this.ewlabelPrefijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPrefijo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelPrefijo.Location = new System.Drawing.Point(31, 45);
            this.ewlabelPrefijo.Name = "ewlabelPrefijo";
            this.ewlabelPrefijo.Size = new System.Drawing.Size(48, 17);
            this.ewlabelPrefijo.TabIndex = 2;
            this.ewlabelPrefijo.Text = "Prefijo:";
            // 
            // ewlabelContador
            // 
            this.ewlabelContador._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelContador.AutoSize = true;
            this.ewlabelContador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelContador.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelContador.Location = new System.Drawing.Point(272, 45);
            this.ewlabelContador.Name = "ewlabelContador";
            this.ewlabelContador.Size = new System.Drawing.Size(66, 17);
            this.ewlabelContador.TabIndex = 5;
            this.ewlabelContador.Text = "Contador:";
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral._Panel.AllowDrop = true;
            this.ewPanelTituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(1053, 30);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "Configuración de clave identificación bien automática";
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(1053, 30);
            this.ewPanelTituloGeneral.TabIndex = 7;
            // 
            // amortizaConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrolAmortiza);
            this.Name = "amortizaConfig";
            this.Size = new System.Drawing.Size(1085, 405);
            this.ewtabcontrolAmortiza.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtContador)).EndInit();
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewtabcontrol ewtabcontrolAmortiza;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private brinoria.objetos.ewnumericupdown ewtxtContador;
        private brinoria.botones.UserControls.btInfo btnInfo;
        private brinoria.objetos.ewtextbox ewtxtPrefijo;
        private brinoria.objetos.ewlabel ewlabelPrefijo;
        private brinoria.objetos.ewlabel ewlabelContador;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
    }
}
