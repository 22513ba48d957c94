namespace brinoria.ewbase.UserControls
{
    partial class EmpresaPaginaModulosFabricacion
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
            this.ewPanelModulosTallas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelTransforma = new brinoria.objetos.ewlabel();
            this.spTrans = new brinoria.objetos.ewnumericupdown();
            this.ewlabelProduc = new brinoria.objetos.ewlabel();
            this.spProd = new brinoria.objetos.ewnumericupdown();
            this.spCostes = new brinoria.objetos.ewnumericupdown();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorAlbaProd = new txtReportSelector();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtReportSelectorPartesCostes = new txtReportSelector();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.spCosteEstruProd = new brinoria.objetos.ewnumericupdown();
            this.ewPanelModulosTallas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCostes)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCosteEstruProd)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelModulosTallas
            // 
            this.ewPanelModulosTallas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTallas._Panel.Name = "_Panel";
            this.ewPanelModulosTallas._Panel.Size = new System.Drawing.Size(200, 113);
            this.ewPanelModulosTallas._Panel.TabIndex = 1;
            this.ewPanelModulosTallas._Titulo = "Contadores empresa";
            this.ewPanelModulosTallas.AllowDrop = true;
            this.ewPanelModulosTallas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelModulosTallas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelModulosTallas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelModulosTallas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTallas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelModulosTallas.Name = "ewPanelModulosTallas";
            this.ewPanelModulosTallas.Size = new System.Drawing.Size(1089, 25);
            this.ewPanelModulosTallas.TabIndex = 1;
            this.ewPanelModulosTallas.TabStop = false;
            // 
            // ewlabelTransforma
            // 
            this.ewlabelTransforma.AutoSize = true;
            this.ewlabelTransforma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTransforma.Location = new System.Drawing.Point(357, 44);
            this.ewlabelTransforma.Name = "ewlabelTransforma";
            this.ewlabelTransforma.Size = new System.Drawing.Size(180, 17);
            this.ewlabelTransforma.TabIndex = 35;
            this.ewlabelTransforma.Text = "Albaranes de transformación:";
            // 
            // spTrans
            // 
            this.spTrans._ErrorValidation = false;
            this.spTrans._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spTrans._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spTrans._ReadOnly = false;
            this.spTrans._SelectOnEntry = false;
            this.spTrans._Tooltip = "";
            this.spTrans.BackColor = System.Drawing.SystemColors.Window;
            this.spTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spTrans.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spTrans.Location = new System.Drawing.Point(545, 41);
            this.spTrans.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spTrans.Name = "spTrans";
            this.spTrans.Size = new System.Drawing.Size(121, 24);
            this.spTrans.TabIndex = 5;
            this.spTrans.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spTrans.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelProduc
            // 
            this.ewlabelProduc.AutoSize = true;
            this.ewlabelProduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProduc.Location = new System.Drawing.Point(18, 44);
            this.ewlabelProduc.Name = "ewlabelProduc";
            this.ewlabelProduc.Size = new System.Drawing.Size(158, 17);
            this.ewlabelProduc.TabIndex = 30;
            this.ewlabelProduc.Text = "Albaranes de producción:";
            // 
            // spProd
            // 
            this.spProd._ErrorValidation = false;
            this.spProd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spProd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spProd._ReadOnly = false;
            this.spProd._SelectOnEntry = false;
            this.spProd._Tooltip = "";
            this.spProd.BackColor = System.Drawing.SystemColors.Window;
            this.spProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spProd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spProd.Location = new System.Drawing.Point(206, 41);
            this.spProd.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spProd.Name = "spProd";
            this.spProd.Size = new System.Drawing.Size(121, 24);
            this.spProd.TabIndex = 0;
            this.spProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spProd.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // spCostes
            // 
            this.spCostes._ErrorValidation = false;
            this.spCostes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spCostes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spCostes._ReadOnly = false;
            this.spCostes._SelectOnEntry = false;
            this.spCostes._Tooltip = "";
            this.spCostes.BackColor = System.Drawing.SystemColors.Window;
            this.spCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCostes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCostes.Location = new System.Drawing.Point(822, 41);
            this.spCostes.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spCostes.Name = "spCostes";
            this.spCostes.Size = new System.Drawing.Size(121, 24);
            this.spCostes.TabIndex = 10;
            this.spCostes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCostes.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(691, 44);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(107, 17);
            this.ewlabel1.TabIndex = 40;
            this.ewlabel1.Text = "Partes de costes:";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Informes";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 91);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1089, 25);
            this.ewPanelTitulo1.TabIndex = 1;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(18, 136);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(158, 17);
            this.ewlabel2.TabIndex = 45;
            this.ewlabel2.Text = "Albaranes de producción:";
            // 
            // txtReportSelectorAlbaProd
            // 
            this.txtReportSelectorAlbaProd._Codigo = "";
            this.txtReportSelectorAlbaProd._MostrarMante = true;
            this.txtReportSelectorAlbaProd._ReportTemplates = null;
            this.txtReportSelectorAlbaProd._TipoReport = 4;
            this.txtReportSelectorAlbaProd._ValorVacio = false;
            this.txtReportSelectorAlbaProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorAlbaProd.Location = new System.Drawing.Point(189, 133);
            this.txtReportSelectorAlbaProd.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorAlbaProd.Name = "txtReportSelectorAlbaProd";
            this.txtReportSelectorAlbaProd.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorAlbaProd.TabIndex = 15;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(421, 136);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(107, 17);
            this.ewlabel3.TabIndex = 50;
            this.ewlabel3.Text = "Partes de costes:";
            // 
            // txtReportSelectorPartesCostes
            // 
            this.txtReportSelectorPartesCostes._Codigo = "";
            this.txtReportSelectorPartesCostes._MostrarMante = true;
            this.txtReportSelectorPartesCostes._ReportTemplates = null;
            this.txtReportSelectorPartesCostes._TipoReport = 4;
            this.txtReportSelectorPartesCostes._ValorVacio = false;
            this.txtReportSelectorPartesCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelectorPartesCostes.Location = new System.Drawing.Point(592, 133);
            this.txtReportSelectorPartesCostes.Margin = new System.Windows.Forms.Padding(0);
            this.txtReportSelectorPartesCostes.Name = "txtReportSelectorPartesCostes";
            this.txtReportSelectorPartesCostes.Size = new System.Drawing.Size(218, 29);
            this.txtReportSelectorPartesCostes.TabIndex = 20;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(200, 128);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "% coste estructura";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 184);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(1089, 25);
            this.ewPanelTitulo2.TabIndex = 27;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(18, 230);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(189, 17);
            this.ewlabel4.TabIndex = 55;
            this.ewlabel4.Text = "% coste estructura producción:";
            // 
            // spCosteEstruProd
            // 
            this.spCosteEstruProd._ErrorValidation = false;
            this.spCosteEstruProd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spCosteEstruProd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spCosteEstruProd._ReadOnly = false;
            this.spCosteEstruProd._SelectOnEntry = false;
            this.spCosteEstruProd._Tooltip = "";
            this.spCosteEstruProd.BackColor = System.Drawing.SystemColors.Window;
            this.spCosteEstruProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCosteEstruProd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCosteEstruProd.Location = new System.Drawing.Point(225, 227);
            this.spCosteEstruProd.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spCosteEstruProd.Name = "spCosteEstruProd";
            this.spCosteEstruProd.Size = new System.Drawing.Size(121, 24);
            this.spCosteEstruProd.TabIndex = 25;
            this.spCosteEstruProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCosteEstruProd.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // EmpresaPaginaModulosFabricacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.spCosteEstruProd);
            this.Controls.Add(this.ewPanelTitulo2);
            this.Controls.Add(this.txtReportSelectorPartesCostes);
            this.Controls.Add(this.txtReportSelectorAlbaProd);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewlabelTransforma);
            this.Controls.Add(this.spCostes);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.spTrans);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabelProduc);
            this.Controls.Add(this.spProd);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewPanelModulosTallas);
            this.Name = "EmpresaPaginaModulosFabricacion";
            this.Size = new System.Drawing.Size(1089, 279);
            this.ewPanelModulosTallas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spProd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCostes)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spCosteEstruProd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelModulosTallas;
        private brinoria.objetos.ewlabel ewlabelTransforma;
        private brinoria.objetos.ewnumericupdown spTrans;
        private brinoria.objetos.ewlabel ewlabelProduc;
        private brinoria.objetos.ewnumericupdown spProd;
        private brinoria.objetos.ewnumericupdown spCostes;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel ewlabel2;
        private txtReportSelector txtReportSelectorAlbaProd;
        private brinoria.objetos.ewlabel ewlabel3;
        private txtReportSelector txtReportSelectorPartesCostes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewnumericupdown spCosteEstruProd;
    }
}
