namespace brinoria.docscompra.Forms
{
    partial class frmUltimasComprasProveedor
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimasComprasProveedor));
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.cmbEjercicios = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            this.btDevolucion = new brinoria.objetos.ewbutton();
            this.btCapturar = new brinoria.objetos.ewbutton();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelCompras = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.panelFiltroFechas = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelCompras.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.panelFiltroFechas.SuspendLayout();
            this.SuspendLayout();
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_ultimas_compras_proveedor.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(804, 513);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(906, 513);
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(411, 7);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(69, 16);
            this.ewlabel3.TabIndex = 25;
            this.ewlabel3.Text = "Ejercicios:";
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbEjercicios.FormattingEnabled = true;
            this.cmbEjercicios.Location = new System.Drawing.Point(482, 3);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(87, 24);
            this.cmbEjercicios.TabIndex = 24;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(220, 7);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(46, 16);
            this.ewlabel2.TabIndex = 22;
            this.ewlabel2.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta.CustomFormat = "dd/MM/yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(274, 4);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 22);
            this.dtFechaHasta.TabIndex = 23;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(49, 16);
            this.ewlabel1.TabIndex = 20;
            this.ewlabel1.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde.CustomFormat = "dd/MM/yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Arial", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(95, 4);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 22);
            this.dtFechaDesde.TabIndex = 21;
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(5, 11);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(122, 24);
            this.txtImporte.TabIndex = 35;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btDevolucion
            // 
            this.btDevolucion._Tooltip = "";
            this.btDevolucion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDevolucion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDevolucion.Location = new System.Drawing.Point(3, 3);
            this.btDevolucion.Name = "btDevolucion";
            this.btDevolucion.Size = new System.Drawing.Size(90, 44);
            this.btDevolucion.TabIndex = 33;
            this.btDevolucion.Text = "&Devolución";
            this.btDevolucion.UseVisualStyleBackColor = true;
            this.btDevolucion.Click += new System.EventHandler(this.btDevolucion_Click);
            // 
            // btCapturar
            // 
            this.btCapturar._Tooltip = "";
            this.btCapturar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturar.Location = new System.Drawing.Point(99, 3);
            this.btCapturar.Name = "btCapturar";
            this.btCapturar.Size = new System.Drawing.Size(90, 44);
            this.btCapturar.TabIndex = 32;
            this.btCapturar.Text = "&Capturar";
            this.btCapturar.UseVisualStyleBackColor = true;
            this.btCapturar.Click += new System.EventHandler(this.btCapturar_Click);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(20, 15);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(90, 17);
            this.ewlabel4.TabIndex = 34;
            this.ewlabel4.Text = "Importe Total:";
            // 
            // ewtablelayoutpanelCompras
            // 
            this.ewtablelayoutpanelCompras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtablelayoutpanelCompras.ColumnCount = 4;
            this.ewtablelayoutpanelCompras.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelCompras.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelCompras.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.ewtablelayoutpanelCompras.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelCompras.Controls.Add(this.btDevolucion, 0, 0);
            this.ewtablelayoutpanelCompras.Controls.Add(this.btCapturar, 1, 0);
            this.ewtablelayoutpanelCompras.Controls.Add(this.ewpanel1, 2, 0);
            this.ewtablelayoutpanelCompras.Controls.Add(this.ewpanel2, 3, 0);
            this.ewtablelayoutpanelCompras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelCompras.Location = new System.Drawing.Point(7, 504);
            this.ewtablelayoutpanelCompras.Name = "ewtablelayoutpanelCompras";
            this.ewtablelayoutpanelCompras.RowCount = 1;
            this.ewtablelayoutpanelCompras.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelCompras.Size = new System.Drawing.Size(463, 50);
            this.ewtablelayoutpanelCompras.TabIndex = 36;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel4);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(195, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(123, 44);
            this.ewpanel1.TabIndex = 36;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtImporte);
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(325, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(133, 44);
            this.ewpanel2.TabIndex = 37;
            // 
            // panelFiltroFechas
            // 
            this.panelFiltroFechas.AutoSize = true;
            this.panelFiltroFechas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltroFechas.Controls.Add(this.ewlabel3);
            this.panelFiltroFechas.Controls.Add(this.ewlabel1);
            this.panelFiltroFechas.Controls.Add(this.cmbEjercicios);
            this.panelFiltroFechas.Controls.Add(this.dtFechaDesde);
            this.panelFiltroFechas.Controls.Add(this.ewlabel2);
            this.panelFiltroFechas.Controls.Add(this.dtFechaHasta);
            this.panelFiltroFechas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltroFechas.Location = new System.Drawing.Point(7, 451);
            this.panelFiltroFechas.Name = "panelFiltroFechas";
            this.panelFiltroFechas.Size = new System.Drawing.Size(572, 30);
            this.panelFiltroFechas.TabIndex = 37;
            // 
            // frmUltimasComprasProveedor
            // 
            this._FiltrarArticulo = true;
            this._FiltrarProveedor = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.panelFiltroFechas);
            this.Controls.Add(this.ewtablelayoutpanelCompras);
            this.MinimumSize = new System.Drawing.Size(1024, 601);
            this.Name = "frmUltimasComprasProveedor";
            this.Text = "Últimas compras del proveedor";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanelCompras, 0);
            this.Controls.SetChildIndex(this.panelFiltroFechas, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelCompras.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.panelFiltroFechas.ResumeLayout(false);
            this.panelFiltroFechas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox cmbEjercicios;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewdatetime dtFechaHasta;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewdatetime dtFechaDesde;
        private brinoria.objetos.ewtextbox txtImporte;
        private brinoria.objetos.ewbutton btDevolucion;
        private brinoria.objetos.ewbutton btCapturar;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelCompras;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel panelFiltroFechas;
    }
}
