namespace CallaBex.Onboarding.UserControls
{
    partial class UserConfiguracionNoticias
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                CancelarSubscripcionEventos();
                _oAyudaContextual = null;
                _oOnBoardingController = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserConfiguracionNoticias));
            this.tableLayoutPanelConfiguracionNoticias = new System.Windows.Forms.TableLayoutPanel();
            this.panelTituloOnBoarding1 = new Instalador.UserControls.PanelTituloOnBoarding();
            this.panel4 = new System.Windows.Forms.Panel();
            this.FlowLayoutPanelCategoriasOpcionales = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FlowLayoutPanelCategoriasRequeridas = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTituloCategoriasRequeridas = new Instalador.UserControls.PanelTituloOnBoarding();
            this.panelEstado = new System.Windows.Forms.Panel();
            this.checkBoxPresentarNoticiasLeidas = new System.Windows.Forms.CheckBox();
            this.panelTituloEstado = new Instalador.UserControls.PanelTituloOnBoarding();
            this.panelTituloCategoriasOpcionales = new Instalador.UserControls.PanelTituloOnBoarding();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cmbRol = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanelConfiguracionNoticias.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelEstado.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelConfiguracionNoticias
            // 
            this.tableLayoutPanelConfiguracionNoticias.ColumnCount = 1;
            this.tableLayoutPanelConfiguracionNoticias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panelTituloOnBoarding1, 0, 4);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panelTituloCategoriasRequeridas, 0, 0);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panelEstado, 0, 7);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panelTituloEstado, 0, 6);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panelTituloCategoriasOpcionales, 0, 2);
            this.tableLayoutPanelConfiguracionNoticias.Controls.Add(this.panel5, 0, 5);
            this.tableLayoutPanelConfiguracionNoticias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfiguracionNoticias.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelConfiguracionNoticias.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelConfiguracionNoticias.Name = "tableLayoutPanelConfiguracionNoticias";
            this.tableLayoutPanelConfiguracionNoticias.RowCount = 8;
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelConfiguracionNoticias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfiguracionNoticias.Size = new System.Drawing.Size(850, 620);
            this.tableLayoutPanelConfiguracionNoticias.TabIndex = 0;
            // 
            // panelTituloOnBoarding1
            // 
            this.panelTituloOnBoarding1._Titulo = "Noticias según función del usuario";
            this.panelTituloOnBoarding1.AllowDrop = true;
            this.panelTituloOnBoarding1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTituloOnBoarding1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloOnBoarding1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloOnBoarding1.Location = new System.Drawing.Point(0, 492);
            this.panelTituloOnBoarding1.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloOnBoarding1.Name = "panelTituloOnBoarding1";
            this.panelTituloOnBoarding1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelTituloOnBoarding1.Size = new System.Drawing.Size(850, 26);
            this.panelTituloOnBoarding1.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.FlowLayoutPanelCategoriasOpcionales);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 272);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(850, 220);
            this.panel4.TabIndex = 10;
            // 
            // FlowLayoutPanelCategoriasOpcionales
            // 
            this.FlowLayoutPanelCategoriasOpcionales.AutoScroll = true;
            this.FlowLayoutPanelCategoriasOpcionales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelCategoriasOpcionales.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelCategoriasOpcionales.MinimumSize = new System.Drawing.Size(810, 160);
            this.FlowLayoutPanelCategoriasOpcionales.Name = "FlowLayoutPanelCategoriasOpcionales";
            this.FlowLayoutPanelCategoriasOpcionales.Size = new System.Drawing.Size(850, 220);
            this.FlowLayoutPanelCategoriasOpcionales.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.FlowLayoutPanelCategoriasRequeridas);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(850, 220);
            this.panel2.TabIndex = 8;
            // 
            // FlowLayoutPanelCategoriasRequeridas
            // 
            this.FlowLayoutPanelCategoriasRequeridas.AutoScroll = true;
            this.FlowLayoutPanelCategoriasRequeridas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelCategoriasRequeridas.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelCategoriasRequeridas.Name = "FlowLayoutPanelCategoriasRequeridas";
            this.FlowLayoutPanelCategoriasRequeridas.Size = new System.Drawing.Size(850, 220);
            this.FlowLayoutPanelCategoriasRequeridas.TabIndex = 0;
            // 
            // panelTituloCategoriasRequeridas
            // 
            this.panelTituloCategoriasRequeridas._Titulo = "Categorías de noticias Requeridas";
            this.panelTituloCategoriasRequeridas.AllowDrop = true;
            this.panelTituloCategoriasRequeridas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTituloCategoriasRequeridas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloCategoriasRequeridas.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloCategoriasRequeridas.Location = new System.Drawing.Point(0, 0);
            this.panelTituloCategoriasRequeridas.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloCategoriasRequeridas.Name = "panelTituloCategoriasRequeridas";
            this.panelTituloCategoriasRequeridas.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelTituloCategoriasRequeridas.Size = new System.Drawing.Size(850, 26);
            this.panelTituloCategoriasRequeridas.TabIndex = 4;
            // 
            // panelEstado
            // 
            this.panelEstado.Controls.Add(this.checkBoxPresentarNoticiasLeidas);
            this.panelEstado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEstado.Location = new System.Drawing.Point(0, 590);
            this.panelEstado.Margin = new System.Windows.Forms.Padding(0);
            this.panelEstado.Name = "panelEstado";
            this.panelEstado.Size = new System.Drawing.Size(850, 30);
            this.panelEstado.TabIndex = 3;
            // 
            // checkBoxPresentarNoticiasLeidas
            // 
            this.checkBoxPresentarNoticiasLeidas.AutoSize = true;
            this.checkBoxPresentarNoticiasLeidas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPresentarNoticiasLeidas.Location = new System.Drawing.Point(16, 5);
            this.checkBoxPresentarNoticiasLeidas.Name = "checkBoxPresentarNoticiasLeidas";
            this.checkBoxPresentarNoticiasLeidas.Size = new System.Drawing.Size(168, 21);
            this.checkBoxPresentarNoticiasLeidas.TabIndex = 0;
            this.checkBoxPresentarNoticiasLeidas.Text = "Presentar noticias leídas";
            this.checkBoxPresentarNoticiasLeidas.UseVisualStyleBackColor = true;
            // 
            // panelTituloEstado
            // 
            this.panelTituloEstado._Titulo = "Preferencias generales de las noticias";
            this.panelTituloEstado.AllowDrop = true;
            this.panelTituloEstado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTituloEstado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloEstado.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloEstado.Location = new System.Drawing.Point(0, 564);
            this.panelTituloEstado.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloEstado.Name = "panelTituloEstado";
            this.panelTituloEstado.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelTituloEstado.Size = new System.Drawing.Size(850, 26);
            this.panelTituloEstado.TabIndex = 5;
            // 
            // panelTituloCategoriasOpcionales
            // 
            this.panelTituloCategoriasOpcionales._Titulo = "Categorías de noticias Opcionales";
            this.panelTituloCategoriasOpcionales.AllowDrop = true;
            this.panelTituloCategoriasOpcionales.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTituloCategoriasOpcionales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloCategoriasOpcionales.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloCategoriasOpcionales.Location = new System.Drawing.Point(0, 246);
            this.panelTituloCategoriasOpcionales.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloCategoriasOpcionales.Name = "panelTituloCategoriasOpcionales";
            this.panelTituloCategoriasOpcionales.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelTituloCategoriasOpcionales.Size = new System.Drawing.Size(850, 26);
            this.panelTituloCategoriasOpcionales.TabIndex = 6;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cmbRol);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 518);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(850, 46);
            this.panel5.TabIndex = 12;
            // 
            // cmbRol
            // 
            this.cmbRol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRol.FormattingEnabled = true;
            this.cmbRol.Location = new System.Drawing.Point(650, 15);
            this.cmbRol.Name = "cmbRol";
            this.cmbRol.Size = new System.Drawing.Size(185, 21);
            this.cmbRol.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label1.Location = new System.Drawing.Point(16, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(634, 39);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // UserConfiguracionNoticias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelConfiguracionNoticias);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserConfiguracionNoticias";
            this.Size = new System.Drawing.Size(850, 620);
            this.tableLayoutPanelConfiguracionNoticias.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelEstado.ResumeLayout(false);
            this.panelEstado.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfiguracionNoticias;
        private System.Windows.Forms.Panel panelEstado;
        private System.Windows.Forms.CheckBox checkBoxPresentarNoticiasLeidas;
        private Instalador.UserControls.PanelTituloOnBoarding panelTituloEstado;
        private Instalador.UserControls.PanelTituloOnBoarding panelTituloCategoriasRequeridas;
        private Instalador.UserControls.PanelTituloOnBoarding panelTituloCategoriasOpcionales;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private Instalador.UserControls.PanelTituloOnBoarding panelTituloOnBoarding1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelCategoriasOpcionales;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelCategoriasRequeridas;
        private System.Windows.Forms.ComboBox cmbRol;
        private System.Windows.Forms.Label label1;
    }
}
