namespace brinoria.docscompra.UserControls
{
    partial class txtNumDocCompra
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Controls.Add(this.txtNumero, 0, 0);
            this.ewtablelayoutpanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanel1.Location = new global::System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new global::System.Drawing.Size(140, 29);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.txtNumero.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumero.Location = new global::System.Drawing.Point(1, 3);
            this.txtNumero.Margin = new global::System.Windows.Forms.Padding(1, 3, 5, 3);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.txtNumero.Size = new global::System.Drawing.Size(134, 22);
            this.txtNumero.TabIndex = 3;
            this.txtNumero.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumero.Click += new global::System.EventHandler(this.txtNumero_Click);
            this.txtNumero.Enter += new global::System.EventHandler(this.txtNumero_Enter);
            this.txtNumero.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtNumero_Keypress);
            this.txtNumero.Validating += new global::System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            this.txtNumero.Validated += new global::System.EventHandler(this.txtNumero_Validated);
            // 
            // txtNumDocCompra
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MinimumSize = new global::System.Drawing.Size(0, 28);
            this.Name = "txtNumDocCompra";
            this.Size = new global::System.Drawing.Size(140, 29);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private global::brinoria.objetos.ewtextbox txtNumero;
        private global::brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
    }
}
