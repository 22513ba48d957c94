namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadosPaginaObservaciones
    {

        #region

        private System.ComponentModel.IContainer components = null;

        #endregion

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
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewPanelTituloObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtObservaciones = new brinoria.objetos.ewtextbox();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTituloObservaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(1009, 454);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloObservaciones, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(989, 434);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtObservaciones);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 26);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel2.Size = new System.Drawing.Size(989, 408);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewPanelTituloObservaciones
            // 
            // 
            // ewPanelTituloObservaciones._Panel
            // 
            this.ewPanelTituloObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones._Panel.Name = "_Panel";
            this.ewPanelTituloObservaciones._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloObservaciones._Panel.TabIndex = 1;
            this.ewPanelTituloObservaciones._Titulo = "Observaciones";
            this.ewPanelTituloObservaciones.AllowDrop = true;
            this.ewPanelTituloObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloObservaciones.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloObservaciones.Name = "ewPanelTituloObservaciones";
            this.ewPanelTituloObservaciones.Size = new System.Drawing.Size(989, 26);
            this.ewPanelTituloObservaciones.TabIndex = 37;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones._CanChangeStyle = false;
            this.txtObservaciones._DescripcionError = "";
            this.txtObservaciones._DescripcionOpcional = null;
            this.txtObservaciones._EditMode = false;
            this.txtObservaciones._ErrorValidation = false;
            this.txtObservaciones._EsOpcionalConfigUser = false;
            this.txtObservaciones._NoMostrarTecladoTactil = false;
            this.txtObservaciones._PasswordChar = '\0';
            this.txtObservaciones._PermitirConfigUser = true;
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtObservaciones._SoloNumeros = false;
            this.txtObservaciones._Tactil_Teclat_Numeric = false;
            this.txtObservaciones._Tooltip = "";
            this.txtObservaciones._UsuarioPermiteConfigUser = false;
            this.txtObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObservaciones.Location = new System.Drawing.Point(10, 10);
            this.txtObservaciones.Multiline = true;
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtObservaciones.Size = new System.Drawing.Size(969, 388);
            this.txtObservaciones.TabIndex = 35;
            // 
            // ComunicadosPaginaObservaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ComunicadosPaginaObservaciones";
            this.Size = new System.Drawing.Size(1009, 454);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTituloObservaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservaciones;
        private brinoria.objetos.ewtextbox txtObservaciones;
    }
}
