namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    partial class frmUltimosAlbaranesFabrica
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimosAlbaranesFabrica));
            this.btVerDocumento = new brinoria.objetos.ewbutton();
            this.btCapturar = new brinoria.objetos.ewbutton();
            this.lblEjercicios = new brinoria.objetos.ewlabel();
            this.cmbEjercicios = new brinoria.objetos.ewcombobox();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.cmbFiltroEstado = new brinoria.objetos.ewcombobox();
            this.lblFiltroEstado = new brinoria.objetos.ewlabel();
            this.panelFiltrosHorizontales = new brinoria.objetos.ewpanel();
            this.panelFiltrosVerticales = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFiltrosHorizontales.SuspendLayout();
            this.panelFiltrosVerticales.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente.Size = new System.Drawing.Size(311, 25);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btImprimir1
            // 
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(804, 510);
            // 
            // txtArticulo
            // 
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtArticulo.Size = new System.Drawing.Size(379, 25);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(906, 510);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.TabIndex = 1;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Tooltip = "";
            this.btVerDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerDocumento.Location = new System.Drawing.Point(3, 3);
            this.btVerDocumento.Name = "btVerDocumento";
            this.btVerDocumento.Size = new System.Drawing.Size(120, 40);
            this.btVerDocumento.TabIndex = 1;
            this.btVerDocumento.Text = "&Ver Documento";
            this.btVerDocumento.UseVisualStyleBackColor = true;
            this.btVerDocumento.Click += new System.EventHandler(this.BtVerDocumento_Click);
            // 
            // btCapturar
            // 
            this.btCapturar._Tooltip = "";
            this.btCapturar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturar.Location = new System.Drawing.Point(129, 3);
            this.btCapturar.Name = "btCapturar";
            this.btCapturar.Size = new System.Drawing.Size(90, 40);
            this.btCapturar.TabIndex = 1;
            this.btCapturar.Text = "&Capturar";
            this.btCapturar.UseVisualStyleBackColor = true;
            this.btCapturar.Click += new System.EventHandler(this.BtCapturar_Click);
            // 
            // lblEjercicios
            // 
            this.lblEjercicios.AutoSize = true;
            this.lblEjercicios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEjercicios.Location = new System.Drawing.Point(12, 41);
            this.lblEjercicios.Name = "lblEjercicios";
            this.lblEjercicios.Size = new System.Drawing.Size(69, 16);
            this.lblEjercicios.TabIndex = 9;
            this.lblEjercicios.Text = "Ejercicios:";
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEjercicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEjercicios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.FormattingEnabled = true;
            this.cmbEjercicios.Location = new System.Drawing.Point(206, 38);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(121, 24);
            this.cmbEjercicios.TabIndex = 10;
            // 
            // lblHasta
            // 
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(250, 6);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(44, 17);
            this.lblHasta.TabIndex = 5;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta.CustomFormat = "dd/MM/yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(330, 3);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 6;
            // 
            // lblDesde
            // 
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(10, 6);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(48, 17);
            this.lblDesde.TabIndex = 2;
            this.lblDesde.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde.CustomFormat = "dd/MM/yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(95, 3);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 4;
            // 
            // cmbFiltroEstado
            // 
            this.cmbFiltroEstado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFiltroEstado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFiltroEstado.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltroEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFiltroEstado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFiltroEstado.FormattingEnabled = true;
            this.cmbFiltroEstado.Location = new System.Drawing.Point(206, 3);
            this.cmbFiltroEstado.Name = "cmbFiltroEstado";
            this.cmbFiltroEstado.Size = new System.Drawing.Size(121, 24);
            this.cmbFiltroEstado.TabIndex = 8;
            // 
            // lblFiltroEstado
            // 
            this.lblFiltroEstado.AutoSize = true;
            this.lblFiltroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFiltroEstado.Location = new System.Drawing.Point(12, 6);
            this.lblFiltroEstado.Name = "lblFiltroEstado";
            this.lblFiltroEstado.Size = new System.Drawing.Size(189, 17);
            this.lblFiltroEstado.TabIndex = 7;
            this.lblFiltroEstado.Text = "Estado albarán:";
            // 
            // panelFiltrosHorizontales
            // 
            this.panelFiltrosHorizontales.AutoSize = true;
            this.panelFiltrosHorizontales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosHorizontales.Controls.Add(this.lblDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.lblHasta);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaHasta);
            this.panelFiltrosHorizontales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltrosHorizontales.Location = new System.Drawing.Point(626, 282);
            this.panelFiltrosHorizontales.Name = "panelFiltrosHorizontales";
            this.panelFiltrosHorizontales.Size = new System.Drawing.Size(423, 30);
            this.panelFiltrosHorizontales.TabIndex = 40;
            // 
            // panelFiltrosVerticales
            // 
            this.panelFiltrosVerticales.AutoSize = true;
            this.panelFiltrosVerticales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosVerticales.Controls.Add(this.lblFiltroEstado);
            this.panelFiltrosVerticales.Controls.Add(this.cmbFiltroEstado);
            this.panelFiltrosVerticales.Controls.Add(this.lblEjercicios);
            this.panelFiltrosVerticales.Controls.Add(this.cmbEjercicios);
            this.panelFiltrosVerticales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelFiltrosVerticales.Location = new System.Drawing.Point(626, 167);
            this.panelFiltrosVerticales.Name = "panelFiltrosVerticales";
            this.panelFiltrosVerticales.Size = new System.Drawing.Size(330, 65);
            this.panelFiltrosVerticales.TabIndex = 41;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.btVerDocumento);
            this.ewFlowLayoutPanel2.Controls.Add(this.btCapturar);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(7, 505);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(458, 47);
            this.ewFlowLayoutPanel2.TabIndex = 42;
            // 
            // frmUltimosAlbaranesFabrica
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.ewFlowLayoutPanel2);
            this.Controls.Add(this.panelFiltrosVerticales);
            this.Controls.Add(this.panelFiltrosHorizontales);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1008, 562);
            this.Name = "frmUltimosAlbaranesFabrica";
            this.ShowInTaskbar = false;
            this.Text = "Últimos albaranes de fabricación";
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFiltrosHorizontales, 0);
            this.Controls.SetChildIndex(this.panelFiltrosVerticales, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFiltrosHorizontales.ResumeLayout(false);
            this.panelFiltrosHorizontales.PerformLayout();
            this.panelFiltrosVerticales.ResumeLayout(false);
            this.panelFiltrosVerticales.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewdatetime dtFechaDesde;
        private brinoria.objetos.ewlabel lblDesde;
        private brinoria.objetos.ewlabel lblHasta;
        private brinoria.objetos.ewdatetime dtFechaHasta;
        private brinoria.objetos.ewcombobox cmbEjercicios;
        private brinoria.objetos.ewlabel lblEjercicios;
        private brinoria.objetos.ewbutton btCapturar;
        private brinoria.objetos.ewbutton btVerDocumento;
        private brinoria.objetos.ewlabel lblFiltroEstado;
        private brinoria.objetos.ewcombobox cmbFiltroEstado;
        private brinoria.objetos.ewpanel panelFiltrosHorizontales;
        private brinoria.objetos.ewpanel panelFiltrosVerticales;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
    }
}
