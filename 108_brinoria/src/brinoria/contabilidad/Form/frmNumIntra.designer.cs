namespace brinoria.contabilidad.Form
{
    partial class frmNumIntra
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtConcepto = new brinoria.objetos.ewtextbox();
            this.ewlblConcepto = new brinoria.objetos.ewlabel();
            this.ewlbNumFactura = new brinoria.objetos.ewlabel();
            this.ewlblFechaFactura = new brinoria.objetos.ewlabel();
            this.ewFechaFactura = new brinoria.objetos.ewdate();
            this.ewtxtFactura = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(441, 218);
            this.btDocCancelar1.TabIndex = 4;
            this.btDocCancelar1.TabStop = false;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(277, 332);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabStop = false;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(316, 218);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTitulo
            // 
            // 
            // ewPanelTitulo._Panel
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Datos factura autorepercutida";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(4, 10);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTitulo.TabIndex = 8;
            // 
            // ewtxtConcepto
            // 
            this.ewtxtConcepto._CanChangeStyle = false;
            this.ewtxtConcepto._NoMostrarTecladoTactil = false;
            this.ewtxtConcepto._PasswordChar = '\0';
            this.ewtxtConcepto._SoloNumeros = false;
            this.ewtxtConcepto._Tactil_Teclat_Numeric = false;
            this.ewtxtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtConcepto.Location = new System.Drawing.Point(123, 84);
            this.ewtxtConcepto.Multiline = true;
            this.ewtxtConcepto.Name = "ewtxtConcepto";
            this.ewtxtConcepto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtConcepto.Size = new System.Drawing.Size(439, 80);
            this.ewtxtConcepto.TabIndex = 1;
            // 
            // ewlblConcepto
            // 
            this.ewlblConcepto.AutoSize = true;
            this.ewlblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblConcepto.Location = new System.Drawing.Point(14, 84);
            this.ewlblConcepto.Name = "ewlblConcepto";
            this.ewlblConcepto.Size = new System.Drawing.Size(67, 17);
            this.ewlblConcepto.TabIndex = 12;
            this.ewlblConcepto.Text = "Concepto:";
            // 
            // ewlbNumFactura
            // 
            this.ewlbNumFactura.AutoSize = true;
            this.ewlbNumFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlbNumFactura.ForeColor = System.Drawing.Color.Black;
            this.ewlbNumFactura.Location = new System.Drawing.Point(14, 49);
            this.ewlbNumFactura.Name = "ewlbNumFactura";
            this.ewlbNumFactura.Size = new System.Drawing.Size(103, 17);
            this.ewlbNumFactura.TabIndex = 11;
            this.ewlbNumFactura.Text = "Número factura:";
            // 
            // ewlblFechaFactura
            // 
            this.ewlblFechaFactura.AutoSize = true;
            this.ewlblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaFactura.Location = new System.Drawing.Point(14, 176);
            this.ewlblFechaFactura.Name = "ewlblFechaFactura";
            this.ewlblFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.ewlblFechaFactura.TabIndex = 13;
            this.ewlblFechaFactura.Text = "Fecha factura:";
            // 
            // ewFechaFactura
            // 
            this.ewFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFactura._Intervalo_Ejercicio = false;
            this.ewFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewFechaFactura.Location = new System.Drawing.Point(123, 174);
            this.ewFechaFactura.Name = "ewFechaFactura";
            this.ewFechaFactura.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFactura.TabIndex = 2;
            // 
            // ewtxtFactura
            // 
            this.ewtxtFactura._CanChangeStyle = false;
            this.ewtxtFactura._NoMostrarTecladoTactil = false;
            this.ewtxtFactura._PasswordChar = '\0';
            this.ewtxtFactura._SoloNumeros = false;
            this.ewtxtFactura._Tactil_Teclat_Numeric = false;
            this.ewtxtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFactura.Location = new System.Drawing.Point(123, 48);
            this.ewtxtFactura.MaxLength = 10;
            this.ewtxtFactura.Name = "ewtxtFactura";
            this.ewtxtFactura.Size = new System.Drawing.Size(107, 25);
            this.ewtxtFactura.TabIndex = 0;
            this.ewtxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmNumIntra
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 270);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.ewlbNumFactura);
            this.Controls.Add(this.ewtxtFactura);
            this.Controls.Add(this.ewlblConcepto);
            this.Controls.Add(this.ewtxtConcepto);
            this.Controls.Add(this.ewlblFechaFactura);
            this.Controls.Add(this.ewFechaFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmNumIntra";
            this.Text = "Entrada número de factura interna autorepercutida";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewlblFechaFactura, 0);
            this.Controls.SetChildIndex(this.ewtxtConcepto, 0);
            this.Controls.SetChildIndex(this.ewlblConcepto, 0);
            this.Controls.SetChildIndex(this.ewtxtFactura, 0);
            this.Controls.SetChildIndex(this.ewlbNumFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewtextbox ewtxtConcepto;
        private brinoria.objetos.ewlabel ewlblConcepto;
        private brinoria.objetos.ewlabel ewlbNumFactura;
        private brinoria.objetos.ewlabel ewlblFechaFactura;
        private brinoria.objetos.ewdate ewFechaFactura;
        private brinoria.objetos.ewtextbox ewtxtFactura;
    }
}
