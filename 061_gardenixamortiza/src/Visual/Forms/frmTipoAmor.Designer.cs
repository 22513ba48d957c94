namespace gardenix.amortiza.Visual.Forms
{
    partial class frmTipoAmor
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
            this.ewlabelAnys = new brinoria.objetos.ewlabel();
            this.ewnumericupdownAnys = new brinoria.objetos.ewnumericupdown();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewnumericupdownMeses = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewnumericupdownPorcentaje = new brinoria.objetos.ewnumericupdown();
            this.ewnumericupdownFiscal = new brinoria.objetos.ewnumericupdown();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownAnys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownMeses)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPorcentaje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownFiscal)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(656, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(648, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(656, 207);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.ewlabel3);
            this.tpGeneral.Controls.Add(this.ewPanelTitulo1);
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Controls.Add(this.ewnumericupdownFiscal);
            this.tpGeneral.Controls.Add(this.ewnumericupdownMeses);
            this.tpGeneral.Controls.Add(this.ewlabelAnys);
            this.tpGeneral.Controls.Add(this.ewnumericupdownPorcentaje);
            this.tpGeneral.Controls.Add(this.ewnumericupdownAnys);
            this.tpGeneral.Size = new System.Drawing.Size(648, 175);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(656, 330);
            this._oToolStripContainer.Size = new System.Drawing.Size(656, 330);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(1362, 24);
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 67);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(1362, 24);
            this.ewPanelTituloLineaDetalles.Visible = false;
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1325, 1);
            // 
            // ewlabelAnys
            // 
            this.ewlabelAnys.AutoSize = true;
            this.ewlabelAnys.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAnys.Location = new System.Drawing.Point(22, 14);
            this.ewlabelAnys.Name = "ewlabelAnys";
            this.ewlabelAnys.Size = new System.Drawing.Size(40, 17);
            this.ewlabelAnys.TabIndex = 1;
            this.ewlabelAnys.Text = "Años:";
            // 
            // ewnumericupdownAnys
            // 
            this.ewnumericupdownAnys._ErrorValidation = false;
            this.ewnumericupdownAnys._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownAnys._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdownAnys._ReadOnly = false;
            this.ewnumericupdownAnys._SelectOnEntry = true;
            this.ewnumericupdownAnys._Tooltip = "";
            this.ewnumericupdownAnys.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownAnys.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownAnys.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownAnys.Location = new System.Drawing.Point(99, 8);
            this.ewnumericupdownAnys.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnumericupdownAnys.Name = "ewnumericupdownAnys";
            this.ewnumericupdownAnys.Size = new System.Drawing.Size(100, 24);
            this.ewnumericupdownAnys.TabIndex = 3;
            this.ewnumericupdownAnys.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownAnys.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(285, 14);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(49, 17);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Meses:";
            // 
            // ewnumericupdownMeses
            // 
            this.ewnumericupdownMeses._ErrorValidation = false;
            this.ewnumericupdownMeses._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownMeses._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdownMeses._ReadOnly = false;
            this.ewnumericupdownMeses._SelectOnEntry = true;
            this.ewnumericupdownMeses._Tooltip = "";
            this.ewnumericupdownMeses.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownMeses.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownMeses.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownMeses.Location = new System.Drawing.Point(385, 8);
            this.ewnumericupdownMeses.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.ewnumericupdownMeses.Name = "ewnumericupdownMeses";
            this.ewnumericupdownMeses.Size = new System.Drawing.Size(100, 24);
            this.ewnumericupdownMeses.TabIndex = 4;
            this.ewnumericupdownMeses.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownMeses.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(645, 25);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Porcentaje de amortización";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(2, 44);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(645, 25);
            this.ewPanelTitulo1.TabIndex = 17;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(285, 88);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(42, 17);
            this.ewlabel2.TabIndex = 20;
            this.ewlabel2.Text = "Fiscal:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(22, 85);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(63, 17);
            this.ewlabel3.TabIndex = 18;
            this.ewlabel3.Text = "Contable:";
            // 
            // ewnumericupdownPorcentaje
            // 
            this.ewnumericupdownPorcentaje._ErrorValidation = false;
            this.ewnumericupdownPorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownPorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdownPorcentaje._ReadOnly = false;
            this.ewnumericupdownPorcentaje._SelectOnEntry = true;
            this.ewnumericupdownPorcentaje._Tooltip = "";
            this.ewnumericupdownPorcentaje.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownPorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownPorcentaje.Location = new System.Drawing.Point(99, 83);
            this.ewnumericupdownPorcentaje.Name = "ewnumericupdownPorcentaje";
            this.ewnumericupdownPorcentaje.Size = new System.Drawing.Size(100, 24);
            this.ewnumericupdownPorcentaje.TabIndex = 5;
            this.ewnumericupdownPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownPorcentaje.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnumericupdownFiscal
            // 
            this.ewnumericupdownFiscal._ErrorValidation = false;
            this.ewnumericupdownFiscal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownFiscal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdownFiscal._ReadOnly = false;
            this.ewnumericupdownFiscal._SelectOnEntry = true;
            this.ewnumericupdownFiscal._Tooltip = "";
            this.ewnumericupdownFiscal.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownFiscal.Location = new System.Drawing.Point(385, 86);
            this.ewnumericupdownFiscal.Name = "ewnumericupdownFiscal";
            this.ewnumericupdownFiscal.Size = new System.Drawing.Size(100, 24);
            this.ewnumericupdownFiscal.TabIndex = 6;
            this.ewnumericupdownFiscal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownFiscal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmTipoAmor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(656, 363);
            this.Name = "frmtipoamor";
            this.Text = "Mantenimiento de tipos de amortizaciones2";
            this.Load += new System.EventHandler(this.frmtipoamor_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownAnys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownMeses)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPorcentaje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownFiscal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelAnys;
        private brinoria.objetos.ewnumericupdown ewnumericupdownAnys;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewnumericupdown ewnumericupdownMeses;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewnumericupdown ewnumericupdownFiscal;
        private brinoria.objetos.ewnumericupdown ewnumericupdownPorcentaje;
    }
}
