namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaAddonsSeries
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelAddonsSeries = new brinoria.objetos.ewpanel();
            this.ewtabcontrol3 = new brinoria.objetos.ewtabcontrol();
            this.tabAddOnSeriesContadores = new System.Windows.Forms.TabPage();
            this.ewTableLayoutAddOnSeriesContadores = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloAddOnSeriesContadores = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelSeries = new brinoria.objetos.ewpanel();
            this.txtContadorModelo = new brinoria.objetos.ewtextbox();
            this.txtContadorSeries = new brinoria.objetos.ewtextbox();
            this.ewlabel166 = new brinoria.objetos.ewlabel();
            this.ewlabel165 = new brinoria.objetos.ewlabel();
            this.ewpanelAddonsSeries.SuspendLayout();
            this.ewtabcontrol3.SuspendLayout();
            this.tabAddOnSeriesContadores.SuspendLayout();
            this.ewTableLayoutAddOnSeriesContadores.SuspendLayout();
            this.ewPanelTituloAddOnSeriesContadores.SuspendLayout();
            this.ewpanelSeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelAddonsSeries
            // 
            this.ewpanelAddonsSeries.Controls.Add(this.ewtabcontrol3);
            this.ewpanelAddonsSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAddonsSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAddonsSeries.Location = new System.Drawing.Point(3, 3);
            this.ewpanelAddonsSeries.Name = "ewpanelAddonsSeries";
            this.ewpanelAddonsSeries.Size = new System.Drawing.Size(688, 158);
            this.ewpanelAddonsSeries.TabIndex = 0;
            // 
            // ewtabcontrol3
            // 
            this.ewtabcontrol3._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol3.Controls.Add(this.tabAddOnSeriesContadores);
            this.ewtabcontrol3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol3.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol3.Name = "ewtabcontrol3";
            this.ewtabcontrol3.SelectedIndex = 0;
            this.ewtabcontrol3.Size = new System.Drawing.Size(688, 158);
            this.ewtabcontrol3.TabIndex = 16;
            this.ewtabcontrol3.TabStop = false;
            // 
            // tabAddOnSeriesContadores
            // 
            this.tabAddOnSeriesContadores.BackColor = System.Drawing.SystemColors.Control;
            this.tabAddOnSeriesContadores.Controls.Add(this.ewTableLayoutAddOnSeriesContadores);
            this.tabAddOnSeriesContadores.Location = new System.Drawing.Point(4, 25);
            this.tabAddOnSeriesContadores.Name = "tabAddOnSeriesContadores";
            this.tabAddOnSeriesContadores.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddOnSeriesContadores.Size = new System.Drawing.Size(680, 129);
            this.tabAddOnSeriesContadores.TabIndex = 0;
            this.tabAddOnSeriesContadores.Text = "Contadores";
            // 
            // ewTableLayoutAddOnSeriesContadores
            // 
            this.ewTableLayoutAddOnSeriesContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTableLayoutAddOnSeriesContadores.ColumnCount = 1;
            this.ewTableLayoutAddOnSeriesContadores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutAddOnSeriesContadores.Controls.Add(this.ewPanelTituloAddOnSeriesContadores, 0, 0);
            this.ewTableLayoutAddOnSeriesContadores.Controls.Add(this.ewpanelSeries, 0, 1);
            this.ewTableLayoutAddOnSeriesContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutAddOnSeriesContadores.Location = new System.Drawing.Point(19, 0);
            this.ewTableLayoutAddOnSeriesContadores.Name = "ewTableLayoutAddOnSeriesContadores";
            this.ewTableLayoutAddOnSeriesContadores.RowCount = 2;
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTableLayoutAddOnSeriesContadores.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTableLayoutAddOnSeriesContadores.Size = new System.Drawing.Size(653, 115);
            this.ewTableLayoutAddOnSeriesContadores.TabIndex = 0;
            // 
            // ewPanelTituloAddOnSeriesContadores
            // 
            // 
            // ewPanelTituloAddOnSeriesContadores.Panel
            // 
            this.ewPanelTituloAddOnSeriesContadores._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAddOnSeriesContadores._Panel.Name = "_Panel";
            this.ewPanelTituloAddOnSeriesContadores._Panel.Size = new System.Drawing.Size(653, 24);
            this.ewPanelTituloAddOnSeriesContadores._Panel.TabIndex = 1;
            this.ewPanelTituloAddOnSeriesContadores._Titulo = "Contadores empresa";
            // 
            // ewPanelTituloAddOnSeriesContadores
            // 
            this.ewPanelTituloAddOnSeriesContadores.AllowDrop = true;
            this.ewPanelTituloAddOnSeriesContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloAddOnSeriesContadores.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAddOnSeriesContadores.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAddOnSeriesContadores.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAddOnSeriesContadores.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAddOnSeriesContadores.Name = "ewPanelTituloAddOnSeriesContadores";
            this.ewPanelTituloAddOnSeriesContadores.Size = new System.Drawing.Size(653, 26);
            this.ewPanelTituloAddOnSeriesContadores.TabIndex = 0;
            // 
            // ewpanelSeries
            // 
            this.ewpanelSeries.Controls.Add(this.txtContadorModelo);
            this.ewpanelSeries.Controls.Add(this.txtContadorSeries);
            this.ewpanelSeries.Controls.Add(this.ewlabel166);
            this.ewpanelSeries.Controls.Add(this.ewlabel165);
            this.ewpanelSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSeries.Location = new System.Drawing.Point(3, 29);
            this.ewpanelSeries.Name = "ewpanelSeries";
            this.ewpanelSeries.Size = new System.Drawing.Size(647, 77);
            this.ewpanelSeries.TabIndex = 23;
            // 
            // txtContadorModelo
            // 
            this.txtContadorModelo._CanChangeStyle = false;
            this.txtContadorModelo._NoMostrarTecladoTactil = false;
            this.txtContadorModelo._PasswordChar = '\0';
            this.txtContadorModelo._SoloNumeros = false;
            this.txtContadorModelo._Tactil_Teclat_Numeric = false;
            this.txtContadorModelo._Tooltip = "";
            this.txtContadorModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContadorModelo.Location = new System.Drawing.Point(148, 36);
            this.txtContadorModelo.Name = "txtContadorModelo";
            this.txtContadorModelo.Size = new System.Drawing.Size(189, 24);
            this.txtContadorModelo.TabIndex = 26;
            // 
            // txtContadorSeries
            // 
            this.txtContadorSeries._CanChangeStyle = false;
            this.txtContadorSeries._NoMostrarTecladoTactil = false;
            this.txtContadorSeries._PasswordChar = '\0';
            this.txtContadorSeries._SoloNumeros = false;
            this.txtContadorSeries._Tactil_Teclat_Numeric = false;
            this.txtContadorSeries._Tooltip = "";
            this.txtContadorSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContadorSeries.Location = new System.Drawing.Point(148, 5);
            this.txtContadorSeries.Name = "txtContadorSeries";
            this.txtContadorSeries.Size = new System.Drawing.Size(189, 24);
            this.txtContadorSeries.TabIndex = 25;
            // 
            // ewlabel166
            // 
            this.ewlabel166.AutoSize = true;
            this.ewlabel166.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel166.Location = new System.Drawing.Point(18, 40);
            this.ewlabel166.Name = "ewlabel166";
            this.ewlabel166.Size = new System.Drawing.Size(57, 17);
            this.ewlabel166.TabIndex = 24;
            this.ewlabel166.Text = "Modelo:";
            // 
            // ewlabel165
            // 
            this.ewlabel165.AutoSize = true;
            this.ewlabel165.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel165.Location = new System.Drawing.Point(18, 9);
            this.ewlabel165.Name = "ewlabel165";
            this.ewlabel165.Size = new System.Drawing.Size(110, 17);
            this.ewlabel165.TabIndex = 23;
            this.ewlabel165.Text = "Número de serie:";
            // 
            // EmpresaPaginaAddonsSeries
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelAddonsSeries);
            this.Name = "EmpresaPaginaAddonsSeries";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(694, 164);
            this.ewpanelAddonsSeries.ResumeLayout(false);
            this.ewtabcontrol3.ResumeLayout(false);
            this.tabAddOnSeriesContadores.ResumeLayout(false);
            this.ewTableLayoutAddOnSeriesContadores.ResumeLayout(false);
            this.ewPanelTituloAddOnSeriesContadores.ResumeLayout(false);
            this.ewpanelSeries.ResumeLayout(false);
            this.ewpanelSeries.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelAddonsSeries;
        private brinoria.objetos.ewtabcontrol ewtabcontrol3;
        private System.Windows.Forms.TabPage tabAddOnSeriesContadores;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutAddOnSeriesContadores;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAddOnSeriesContadores;
        private brinoria.objetos.ewpanel ewpanelSeries;
        private brinoria.objetos.ewtextbox txtContadorModelo;
        private brinoria.objetos.ewtextbox txtContadorSeries;
        private brinoria.objetos.ewlabel ewlabel166;
        private brinoria.objetos.ewlabel ewlabel165;
    }
}
