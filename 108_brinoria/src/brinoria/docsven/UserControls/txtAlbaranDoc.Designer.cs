namespace brinoria.docsven.UserControls
{
    partial class txtAlbaranDoc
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.cmbAlbaranDocSerie = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this.txtAlbaranDocNum = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.cmbAlbaranDocSerie, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.txtAlbaranDocNum, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // cmbAlbaranDocSerie
            // 
            this.cmbAlbaranDocSerie._Alto_Despleg_Combo = 106;
            this.cmbAlbaranDocSerie._Alto_Filas = 4;
            this.cmbAlbaranDocSerie._Ancho_Despleg_Combo = 49;
            this.cmbAlbaranDocSerie._Expandir = false;
            this.cmbAlbaranDocSerie._Font = new System.Drawing.Font("Arial", 9.75F);
            this.cmbAlbaranDocSerie._Mostrar_Mante = false;
            this.cmbAlbaranDocSerie._Mostrar_Mensaje = true;
            this.cmbAlbaranDocSerie._Relleno = ' ';
            this.cmbAlbaranDocSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbAlbaranDocSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAlbaranDocSerie.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAlbaranDocSerie.Location = new System.Drawing.Point(3, 2);
            this.cmbAlbaranDocSerie.Margin = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.cmbAlbaranDocSerie.Name = "cmbAlbaranDocSerie";
            this.cmbAlbaranDocSerie.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbAlbaranDocSerie.Size = new System.Drawing.Size(51, 25);
            this.cmbAlbaranDocSerie.TabIndex = 2;
            this.cmbAlbaranDocSerie.TabStop = false;
            // 
            // txtAlbaranDocNum
            // 
            this.txtAlbaranDocNum._CanChangeStyle = false;
            this.txtAlbaranDocNum._NoMostrarTecladoTactil = false;
            this.txtAlbaranDocNum._PasswordChar = '\0';
            this.txtAlbaranDocNum._SoloNumeros = false;
            this.txtAlbaranDocNum._Tactil_Teclat_Numeric = false;
            this.txtAlbaranDocNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAlbaranDocNum.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAlbaranDocNum.Location = new System.Drawing.Point(56, 2);
            this.txtAlbaranDocNum.Margin = new System.Windows.Forms.Padding(1, 2, 5, 2);
            this.txtAlbaranDocNum.MaxLength = 10;
            this.txtAlbaranDocNum.Name = "txtAlbaranDocNum";
            this.txtAlbaranDocNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAlbaranDocNum.Size = new System.Drawing.Size(149, 22);
            this.txtAlbaranDocNum.TabIndex = 3;
            this.txtAlbaranDocNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAlbaranDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "txtFacturaDoc";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        public brinoria.objetos.ewtextbox txtAlbaranDocNum;
        public brinoria.txtbox.UserControls.ewtxtcodlabel cmbAlbaranDocSerie;
    }
}
