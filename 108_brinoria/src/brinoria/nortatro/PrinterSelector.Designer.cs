namespace brinoria.nortatro
{
    partial class PrinterSelector
    {
        /// <summary> 
        /// Variable del diseñador requerida.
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
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterSelector));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewcbImpresoras = new brinoria.objetos.ewcombobox();
            this.btPrintersConfiguration = new brinoria.botones.btPreferenciasImpresion();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewcbImpresoras, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(288, 26);
            this.ewtablelayoutpanel1.TabIndex = 17;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.btPrintersConfiguration);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(256, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ewpanel1.Size = new System.Drawing.Size(32, 26);
            this.ewpanel1.TabIndex = 18;
            // 
            // ewcbImpresoras
            // 
            this.ewcbImpresoras._DescripcionError = "";
            this.ewcbImpresoras._EditMode = false;
            this.ewcbImpresoras._ErrorValidation = false;
            this.ewcbImpresoras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcbImpresoras._PermitirConfigUser = true;
            this.ewcbImpresoras._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcbImpresoras._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcbImpresoras.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcbImpresoras.BackColor = System.Drawing.SystemColors.Window;
            this.ewcbImpresoras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbImpresoras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbImpresoras.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbImpresoras.FormattingEnabled = true;
            this.ewcbImpresoras.Location = new System.Drawing.Point(0, 0);
            this.ewcbImpresoras.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.ewcbImpresoras.Name = "ewcbImpresoras";
            this.ewcbImpresoras.Size = new System.Drawing.Size(254, 24);
            this.ewcbImpresoras.TabIndex = 15;
            // 
            // btPrintersConfiguration
            // 
            this.btPrintersConfiguration._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPrintersConfiguration._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPrintersConfiguration._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPrintersConfiguration._Tooltip = "Preferencias de impresión";
            this.btPrintersConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.btPrintersConfiguration.FlatAppearance.BorderSize = 0;
            this.btPrintersConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrintersConfiguration.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btPrintersConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btPrintersConfiguration.Image")));
            this.btPrintersConfiguration.Location = new System.Drawing.Point(0, 0);
            this.btPrintersConfiguration.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.btPrintersConfiguration.Name = "btPrintersConfiguration";
            this.btPrintersConfiguration.Size = new System.Drawing.Size(30, 24);
            this.btPrintersConfiguration.TabIndex = 0;
            this.btPrintersConfiguration.UseVisualStyleBackColor = false;
            // 
            // PrinterSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PrinterSelector";
            this.Size = new System.Drawing.Size(288, 26);
            this.Load += new System.EventHandler(this.PrinterSelector_Load);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.ewcombobox ewcbImpresoras;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel ewpanel1;
        private botones.btPreferenciasImpresion btPrintersConfiguration;
    }
}
