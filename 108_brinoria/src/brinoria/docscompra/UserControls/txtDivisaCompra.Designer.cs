namespace brinoria.docscompra.UserControls
{
    partial class txtDivisaCompra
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtDivisaCompra));
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oCmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.btCotiza = new brinoria.objetos.ewbutton();
            this._oNudCotiza = new brinoria.objetos.ewnumericupdown();
            this._oImporteDivisa = new brinoria.objetos.txtImporte();
            this._oSimbolo = new brinoria.objetos.ewlabel();
            this._oTablePpal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oNudCotiza)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oImporteDivisa)).BeginInit();
            this.SuspendLayout();
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 5;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this._oTablePpal.Controls.Add(this._oCmbDivisa, 0, 0);
            this._oTablePpal.Controls.Add(this.btCotiza, 2, 0);
            this._oTablePpal.Controls.Add(this._oNudCotiza, 1, 0);
            this._oTablePpal.Controls.Add(this._oImporteDivisa, 3, 0);
            this._oTablePpal.Controls.Add(this._oSimbolo, 4, 0);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 1;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(417, 31);
            this._oTablePpal.TabIndex = 0;
            // 
            // _oCmbDivisa
            // 
            this._oCmbDivisa._Alto_Despleg_Combo = 106;
            this._oCmbDivisa._Ancho_Despleg_Combo = 152;
            this._oCmbDivisa._Autoload_Mante_FirstValue = false;
            this._oCmbDivisa._CaracterAncho = ' ';
            this._oCmbDivisa._Codigo = "000";
            this._oCmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this._oCmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oCmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_oCmbDivisa._ListaTodosCodigos")));
            this._oCmbDivisa._Mostrar_Mensaje = true;
            this._oCmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this._oCmbDivisa._Valor_Vacio = true;
            this._oCmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oCmbDivisa.Location = new System.Drawing.Point(2, 2);
            this._oCmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this._oCmbDivisa.Name = "_oCmbDivisa";
            this._oCmbDivisa.Size = new System.Drawing.Size(141, 26);
            this._oCmbDivisa.TabIndex = 0;
            // 
            // btCotiza
            // 
            this.btCotiza._Tooltip = "";
            this.btCotiza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCotiza.Location = new System.Drawing.Point(241, 3);
            this.btCotiza.MinimumSize = new System.Drawing.Size(28, 23);
            this.btCotiza.Name = "btCotiza";
            this.btCotiza.Size = new System.Drawing.Size(28, 23);
            this.btCotiza.TabIndex = 2;
            this.btCotiza.Text = "...";
            this.btCotiza.UseVisualStyleBackColor = true;
            this.btCotiza.Click += new System.EventHandler(this.btCotiza_Click);
            // 
            // _oNudCotiza
            // 
            this._oNudCotiza._ReadOnly = false;
            this._oNudCotiza._SelectOnEntry = false;
            this._oNudCotiza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oNudCotiza.DecimalPlaces = 6;
            this._oNudCotiza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oNudCotiza.Location = new System.Drawing.Point(148, 3);
            this._oNudCotiza.Maximum = new decimal(new int[] { 150, 0, 0, 0 });
            this._oNudCotiza.MinimumSize = new System.Drawing.Size(50, 0);
            this._oNudCotiza.Name = "_oNudCotiza";
            this._oNudCotiza.Size = new System.Drawing.Size(87, 24);
            this._oNudCotiza.TabIndex = 1;
            this._oNudCotiza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._oNudCotiza.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // _oImporteDivisa
            // 
            this._oImporteDivisa._Divisa = "";
            this._oImporteDivisa._ReadOnly = false;
            this._oImporteDivisa._SelectOnEntry = false;
            this._oImporteDivisa.DecimalPlaces = 6;
            this._oImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oImporteDivisa.Location = new System.Drawing.Point(275, 3);
            this._oImporteDivisa.Name = "_oImporteDivisa";
            this._oImporteDivisa.Size = new System.Drawing.Size(110, 24);
            this._oImporteDivisa.TabIndex = 3;
            this._oImporteDivisa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._oImporteDivisa.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // _oSimbolo
            // 
            this._oSimbolo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this._oSimbolo.Location = new System.Drawing.Point(391, 0);
            this._oSimbolo.Name = "_oSimbolo";
            this._oSimbolo.Size = new System.Drawing.Size(23, 28);
            this._oSimbolo.TabIndex = 4;
            this._oSimbolo.Text = "€";
            this._oSimbolo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDivisaCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oTablePpal);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "txtDivisaCompra";
            this.Size = new System.Drawing.Size(417, 31);
            this._oTablePpal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oNudCotiza)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oImporteDivisa)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.txtbox.UserControls.cmbDivisa _oCmbDivisa;
        private brinoria.objetos.ewbutton btCotiza;
        private brinoria.objetos.ewnumericupdown _oNudCotiza;
        private brinoria.objetos.txtImporte _oImporteDivisa;
        private brinoria.objetos.ewlabel _oSimbolo;
    }
}
