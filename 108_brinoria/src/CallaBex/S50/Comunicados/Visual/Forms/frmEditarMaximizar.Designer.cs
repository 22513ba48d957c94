namespace CallaBex.S50.Comunicados.Visual.Forms
{
    partial class frmEditarMaximizar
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarMaximizar));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelContainer = new brinoria.objetos.ewpanel();
            this.ewTextBox = new brinoria.objetos.ewtextbox();
            this.ewConfiguracionPlantillaComunicado = new CallaBex.S50.Comunicados.Visual.UserControls.ConfiguracionPlantillaComunicado();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(670, 394);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(545, 394);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelContainer, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(800, 450);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewPanelContainer
            // 
            this.ewPanelContainer.Controls.Add(this.ewConfiguracionPlantillaComunicado);
            this.ewPanelContainer.Controls.Add(this.ewTextBox);
            this.ewPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelContainer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContainer.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContainer.Name = "ewPanelContainer";
            this.ewPanelContainer.Padding = new System.Windows.Forms.Padding(10);
            this.ewPanelContainer.Size = new System.Drawing.Size(800, 380);
            this.ewPanelContainer.TabIndex = 1;
            // 
            // ewTextBox
            // 
            this.ewTextBox._CanChangeStyle = false;
            this.ewTextBox._DescripcionError = "";
            this.ewTextBox._DescripcionOpcional = null;
            this.ewTextBox._EditMode = false;
            this.ewTextBox._ErrorValidation = false;
            this.ewTextBox._EsOpcionalConfigUser = false;
            this.ewTextBox._NoMostrarTecladoTactil = false;
            this.ewTextBox._PasswordChar = '\0';
            this.ewTextBox._PermitirConfigUser = true;
            this.ewTextBox._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTextBox._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTextBox._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTextBox._SoloNumeros = false;
            this.ewTextBox._Tactil_Teclat_Numeric = false;
            this.ewTextBox._Tooltip = "";
            this.ewTextBox._UsuarioPermiteConfigUser = false;
            this.ewTextBox.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextBox.Location = new System.Drawing.Point(670, 12);
            this.ewTextBox.Multiline = true;
            this.ewTextBox.Name = "ewTextBox";
            this.ewTextBox.Size = new System.Drawing.Size(100, 20);
            this.ewTextBox.TabIndex = 1;
            // 
            // ewConfiguracionPlantillaComunicado
            // 
            this.ewConfiguracionPlantillaComunicado._DesdeListado = false;
            this.ewConfiguracionPlantillaComunicado._GrupoDestinatarios = null;
            this.ewConfiguracionPlantillaComunicado._Mante = null;
            this.ewConfiguracionPlantillaComunicado._ReadOnly = false;
            this.ewConfiguracionPlantillaComunicado.Location = new System.Drawing.Point(14, 12);
            this.ewConfiguracionPlantillaComunicado.Name = "ewConfiguracionPlantillaComunicado";
            this.ewConfiguracionPlantillaComunicado.Size = new System.Drawing.Size(651, 335);
            this.ewConfiguracionPlantillaComunicado.TabIndex = 2;
            // 
            // frmEditarMaximizar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "frmEditarMaximizar";
            this.Text = "frmMaximizar";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelContainer.ResumeLayout(false);
            this.ewPanelContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelContainer;
        private brinoria.objetos.ewtextbox ewTextBox;
        private CallaBex.S50.Comunicados.Visual.UserControls.ConfiguracionPlantillaComunicado ewConfiguracionPlantillaComunicado;
    }
}
