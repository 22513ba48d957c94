using CallaBex.S50.Modelos.UserControls;

namespace CallaBex.S50.Modelos
{
    partial class FormModelo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModelo));
            this.ewtabcontrolModelo = new brinoria.objetos.ewtabcontrol();
            this.tabPageGenerar = new System.Windows.Forms.TabPage();
            this.userDeclaracion = new CallaBex.S50.Modelos.UserControls.UserDeclaracion();
            this.tabPageHistorico = new System.Windows.Forms.TabPage();
            this.ewpanelHistorico = new brinoria.objetos.ewpanel();
            this.userPresentaciones = new UserPresentaciones();
            this.ewtablelayoutpanelGenerar = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelVer = new brinoria.objetos.ewpanel();
            this.ewbuttonGenerar = new brinoria.objetos.ewbutton();
            this.ewPanelTituloModelo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewprogressbar = new brinoria.objetos.ewprogressbar();
            this.ewErrorProvider1 = new brinoria.objetos.ewErrorProvider();
            this.ewlabelWorkingMode = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabcontrolModelo.SuspendLayout();
            this.tabPageGenerar.SuspendLayout();
            this.tabPageHistorico.SuspendLayout();
            this.ewpanelHistorico.SuspendLayout();
            this.ewPanelTituloModelo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(694, 348);
            // 
            // ewtabcontrolModelo
            // 
            this.ewtabcontrolModelo._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolModelo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolModelo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolModelo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolModelo.Controls.Add(this.tabPageGenerar);
            this.ewtabcontrolModelo.Controls.Add(this.tabPageHistorico);
            this.ewtabcontrolModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolModelo.Location = new System.Drawing.Point(3, 40);
            this.ewtabcontrolModelo.Name = "ewtabcontrolModelo";
            this.ewtabcontrolModelo.SelectedIndex = 0;
            this.ewtabcontrolModelo.Size = new System.Drawing.Size(784, 302);
            this.ewtabcontrolModelo.TabIndex = 2;
            // 
            // tabPageGenerar
            // 
            this.tabPageGenerar.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGenerar.Controls.Add(this.userDeclaracion);
            this.tabPageGenerar.Location = new System.Drawing.Point(4, 25);
            this.tabPageGenerar.Name = "tabPageGenerar";
            this.tabPageGenerar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGenerar.Size = new System.Drawing.Size(776, 273);
            this.tabPageGenerar.TabIndex = 0;
            this.tabPageGenerar.Text = "Generar nueva declaración";
            // 
            // userDeclaracion
            // 
            this.userDeclaracion._DeclaracionComplementaria = false;
            this.userDeclaracion._DeclaracionSustitutiva = false;
            this.userDeclaracion._NumeroDeclaracionAnterior = "";
            this.userDeclaracion._NumeroJustificante = "";
            this.userDeclaracion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userDeclaracion.Location = new System.Drawing.Point(3, 3);
            this.userDeclaracion.Margin = new System.Windows.Forms.Padding(0);
            this.userDeclaracion.Name = "userDeclaracion";
            this.userDeclaracion.Size = new System.Drawing.Size(772, 272);
            this.userDeclaracion.TabIndex = 1;
            // 
            // tabPageHistorico
            // 
            this.tabPageHistorico.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHistorico.Controls.Add(this.ewpanelHistorico);
            this.tabPageHistorico.Location = new System.Drawing.Point(4, 25);
            this.tabPageHistorico.Name = "tabPageHistorico";
            this.tabPageHistorico.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHistorico.Size = new System.Drawing.Size(776, 273);
            this.tabPageHistorico.TabIndex = 1;
            this.tabPageHistorico.Text = "Histórico de declaraciones";
            // 
            // ewpanelHistorico
            // 
            this.ewpanelHistorico.Controls.Add(this.userPresentaciones);
            this.ewpanelHistorico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelHistorico.Location = new System.Drawing.Point(3, 3);
            this.ewpanelHistorico.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelHistorico.Name = "ewpanelHistorico";
            this.ewpanelHistorico.Size = new System.Drawing.Size(770, 267);
            this.ewpanelHistorico.TabIndex = 0;
            // 
            // userPresentaciones
            // 
            this.userPresentaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userPresentaciones.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userPresentaciones.Location = new System.Drawing.Point(0, 0);
            this.userPresentaciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.userPresentaciones.Name = "userPresentaciones";
            this.userPresentaciones.Size = new System.Drawing.Size(770, 267);
            this.userPresentaciones.TabIndex = 0;
            // 
            // ewtablelayoutpanelGenerar
            // 
            this.ewtablelayoutpanelGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelGenerar.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelGenerar.Name = "ewtablelayoutpanelGenerar";
            this.ewtablelayoutpanelGenerar.Size = new System.Drawing.Size(200, 100);
            this.ewtablelayoutpanelGenerar.TabIndex = 0;
            // 
            // ewpanelVer
            // 
            this.ewpanelVer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelVer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVer.Location = new System.Drawing.Point(0, 0);
            this.ewpanelVer.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelVer.Name = "ewpanelVer";
            this.ewpanelVer.Size = new System.Drawing.Size(105, 25);
            this.ewpanelVer.TabIndex = 4;
            // 
            // ewbuttonGenerar
            // 
            this.ewbuttonGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonGenerar._Tooltip = "";
            this.ewbuttonGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonGenerar.Location = new System.Drawing.Point(591, 348);
            this.ewbuttonGenerar.Name = "ewbuttonGenerar";
            this.ewbuttonGenerar.Size = new System.Drawing.Size(101, 44);
            this.ewbuttonGenerar.TabIndex = 0;
            this.ewbuttonGenerar.Text = "Generar";
            this.ewbuttonGenerar.UseVisualStyleBackColor = true;
            this.ewbuttonGenerar.Click += new System.EventHandler(this.ewbuttonGenerar_Click);
            // 
            // ewPanelTituloModelo
            // 
            this.ewPanelTituloModelo._Panel.AllowDrop = true;
            this.ewPanelTituloModelo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloModelo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloModelo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloModelo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloModelo._Panel.Name = "_Panel";
            this.ewPanelTituloModelo._Panel.Size = new System.Drawing.Size(776, 30);
            this.ewPanelTituloModelo._Panel.TabIndex = 1;
            this.ewPanelTituloModelo._Titulo = "Modelo";
            this.ewPanelTituloModelo.AllowDrop = true;
            this.ewPanelTituloModelo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloModelo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloModelo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloModelo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.ewPanelTituloModelo.Location = new System.Drawing.Point(7, 5);
            this.ewPanelTituloModelo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloModelo.Name = "ewPanelTituloModelo";
            this.ewPanelTituloModelo.Size = new System.Drawing.Size(776, 30);
            this.ewPanelTituloModelo.TabIndex = 3;
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewprogressbar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressbar.Location = new System.Drawing.Point(7, 358);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(100, 23);
            this.ewprogressbar.TabIndex = 5;
            this.ewprogressbar.Visible = false;
            // 
            // ewErrorProvider1
            // 
            this.ewErrorProvider1._ErrorToolTipActive = true;
            this.ewErrorProvider1.ContainerControl = this;
            this.ewErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ewErrorProvider1.Icon")));
            // 
            // ewlabelWorkingMode
            // 
            this.ewlabelWorkingMode.AutoSize = true;
            this.ewlabelWorkingMode.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelWorkingMode.Location = new System.Drawing.Point(245, 353);
            this.ewlabelWorkingMode.Name = "ewlabelWorkingMode";
            this.ewlabelWorkingMode.Size = new System.Drawing.Size(168, 32);
            this.ewlabelWorkingMode.TabIndex = 6;
            this.ewlabelWorkingMode.Text = "WorkingMode";
            this.ewlabelWorkingMode.Visible = false;
            // 
            // FormModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 398);
            this.Controls.Add(this.ewlabelWorkingMode);
            this.Controls.Add(this.ewprogressbar);
            this.Controls.Add(this.ewPanelTituloModelo);
            this.Controls.Add(this.ewbuttonGenerar);
            this.Controls.Add(this.ewtabcontrolModelo);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormModelo";
            this.Text = "Generación de modelos";
            this.Controls.SetChildIndex(this.ewtabcontrolModelo, 0);
            this.Controls.SetChildIndex(this.ewbuttonGenerar, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloModelo, 0);
            this.Controls.SetChildIndex(this.ewprogressbar, 0);
            this.Controls.SetChildIndex(this.ewlabelWorkingMode, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabcontrolModelo.ResumeLayout(false);
            this.tabPageGenerar.ResumeLayout(false);
            this.tabPageHistorico.ResumeLayout(false);
            this.ewpanelHistorico.ResumeLayout(false);
            this.ewPanelTituloModelo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewtabcontrol ewtabcontrolModelo;
        private System.Windows.Forms.TabPage tabPageGenerar;
        private System.Windows.Forms.TabPage tabPageHistorico;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelGenerar;
        private brinoria.objetos.ewpanel ewpanelHistorico;
        private brinoria.objetos.ewbutton ewbuttonGenerar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloModelo;
        private brinoria.objetos.ewpanel ewpanelVer;
        private UserPresentaciones userPresentaciones;
        private brinoria.objetos.ewprogressbar ewprogressbar;
        private brinoria.objetos.ewErrorProvider ewErrorProvider1;
        private brinoria.objetos.ewlabel ewlabelWorkingMode;
        private CallaBex.S50.Modelos.UserControls.UserDeclaracion userDeclaracion;
    }
}
