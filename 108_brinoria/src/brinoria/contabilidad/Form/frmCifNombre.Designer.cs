namespace brinoria.contabilidad.Form
{
    partial class frmCifNombre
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlblNombreActual = new brinoria.objetos.ewlabel();
            this.ewlblCodigoActual = new brinoria.objetos.ewlabel();
            this.ewPanelTituloCliProActual = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtCodActual = new brinoria.objetos.ewtextbox();
            this.ewtxtNomActual = new brinoria.objetos.ewtextbox();
            this.ewtxtNomVarios = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloDatosCliProVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblNomVarios = new brinoria.objetos.ewlabel();
            this.ewlblCifVarios = new brinoria.objetos.ewlabel();
            this.ewtxtCifVarios = new brinoria.txtbox.Clases.ewTxtCIF();

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloCliProActual.SuspendLayout();
            this.ewPanelTituloDatosCliProVarios.SuspendLayout();
            this.SuspendLayout();

            // btDocCancelar1
            this.btDocCancelar1.Location = new System.Drawing.Point(441, 233);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);

            // btSalir1
            this.btSalir1.Location = new System.Drawing.Point(277, 347);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);

            // btDocAceptar1
            this.btDocAceptar1.Location = new System.Drawing.Point(316, 233);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);

            // ewlblNombreActual
            this.ewlblNombreActual.AutoSize = true;
            this.ewlblNombreActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNombreActual.Location = new System.Drawing.Point(12, 81);
            this.ewlblNombreActual.Name = "ewlblNombreActual";
            this.ewlblNombreActual.Size = new System.Drawing.Size(60, 17);
            this.ewlblNombreActual.TabIndex = 6;
            this.ewlblNombreActual.Text = "Nombre:";

            // ewlblCodigoActual
            this.ewlblCodigoActual.AutoSize = true;
            this.ewlblCodigoActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCodigoActual.ForeColor = System.Drawing.Color.Black;
            this.ewlblCodigoActual.Location = new System.Drawing.Point(12, 49);
            this.ewlblCodigoActual.Name = "ewlblCodigoActual";
            this.ewlblCodigoActual.Size = new System.Drawing.Size(54, 17);
            this.ewlblCodigoActual.TabIndex = 4;
            this.ewlblCodigoActual.Text = "Código:";

            // ewPanelTituloCliProActual
            this.ewPanelTituloCliProActual.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCliProActual.Location = new System.Drawing.Point(4, 4);
            this.ewPanelTituloCliProActual.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCliProActual.Name = "ewPanelTituloCliProActual";
            this.ewPanelTituloCliProActual.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTituloCliProActual.TabIndex = 8;
            this.ewPanelTituloCliProActual._Panel.AllowDrop = true;
            this.ewPanelTituloCliProActual._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCliProActual._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCliProActual._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCliProActual._Panel.Name = "_Panel";
            this.ewPanelTituloCliProActual._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTituloCliProActual._Panel.TabIndex = 1;
            this.ewPanelTituloCliProActual._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCliProActual._Titulo = "Datos proveedor actual";
            this.ewPanelTituloCliProActual.AllowDrop = true;
            this.ewPanelTituloCliProActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewtxtCodActual
            this.ewtxtCodActual._CanChangeStyle = false;
            this.ewtxtCodActual._NoMostrarTecladoTactil = false;
            this.ewtxtCodActual._PasswordChar = '\0';
            this.ewtxtCodActual._SoloNumeros = false;
            this.ewtxtCodActual._Tactil_Teclat_Numeric = false;
            this.ewtxtCodActual.Location = new System.Drawing.Point(81, 45);
            this.ewtxtCodActual.Name = "ewtxtCodActual";
            this.ewtxtCodActual.ReadOnly = true;
            this.ewtxtCodActual.Size = new System.Drawing.Size(143, 25);
            this.ewtxtCodActual.TabIndex = 9;
            this.ewtxtCodActual.TabStop = false;
            this.ewtxtCodActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewtxtNomActual
            this.ewtxtNomActual._CanChangeStyle = false;
            this.ewtxtNomActual._NoMostrarTecladoTactil = false;
            this.ewtxtNomActual._PasswordChar = '\0';
            this.ewtxtNomActual._SoloNumeros = false;
            this.ewtxtNomActual._Tactil_Teclat_Numeric = false;
            this.ewtxtNomActual.Location = new System.Drawing.Point(81, 77);
            this.ewtxtNomActual.Name = "ewtxtNomActual";
            this.ewtxtNomActual.ReadOnly = true;
            this.ewtxtNomActual.Size = new System.Drawing.Size(480, 25);
            this.ewtxtNomActual.TabIndex = 10;
            this.ewtxtNomActual.TabStop = false;
            this.ewtxtNomActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewtxtNomVarios
            this.ewtxtNomVarios._CanChangeStyle = false;
            this.ewtxtNomVarios._NoMostrarTecladoTactil = false;
            this.ewtxtNomVarios._PasswordChar = '\0';
            this.ewtxtNomVarios._SoloNumeros = false;
            this.ewtxtNomVarios._Tactil_Teclat_Numeric = false;
            this.ewtxtNomVarios.Location = new System.Drawing.Point(81, 195);
            this.ewtxtNomVarios.Name = "ewtxtNomVarios";
            this.ewtxtNomVarios.Size = new System.Drawing.Size(480, 25);
            this.ewtxtNomVarios.TabIndex = 1;
            this.ewtxtNomVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewPanelTituloDatosCliProVarios
            this.ewPanelTituloDatosCliProVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosCliProVarios.Location = new System.Drawing.Point(6, 122);
            this.ewPanelTituloDatosCliProVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosCliProVarios.Name = "ewPanelTituloDatosCliProVarios";
            this.ewPanelTituloDatosCliProVarios.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTituloDatosCliProVarios.TabIndex = 13;
            this.ewPanelTituloDatosCliProVarios._Panel.AllowDrop = true;
            this.ewPanelTituloDatosCliProVarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosCliProVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosCliProVarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosCliProVarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosCliProVarios._Panel.Size = new System.Drawing.Size(558, 30);
            this.ewPanelTituloDatosCliProVarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosCliProVarios._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosCliProVarios._Titulo = "Datos del proveedor varios";
            this.ewPanelTituloDatosCliProVarios.AllowDrop = true;
            this.ewPanelTituloDatosCliProVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewlblNomVarios
            this.ewlblNomVarios.Location = new System.Drawing.Point(14, 199);
            this.ewlblNomVarios.Name = "ewlblNomVarios";
            this.ewlblNomVarios.Size = new System.Drawing.Size(60, 17);
            this.ewlblNomVarios.TabIndex = 12;
            this.ewlblNomVarios.Text = "Nombre:";
            this.ewlblNomVarios.AutoSize = true;
            this.ewlblNomVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // ewlblCifVarios
            this.ewlblCifVarios.Location = new System.Drawing.Point(14, 167);
            this.ewlblCifVarios.Name = "ewlblCifVarios";
            this.ewlblCifVarios.Size = new System.Drawing.Size(28, 17);
            this.ewlblCifVarios.TabIndex = 11;
            this.ewlblCifVarios.Text = "CIF:";
            this.ewlblCifVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCifVarios.ForeColor = System.Drawing.Color.Black;
            this.ewlblCifVarios.AutoSize = true;

            // ewtxtCifVarios
            this.ewtxtCifVarios._CanChangeStyle = false;
            this.ewtxtCifVarios._NoMostrarTecladoTactil = false;
            this.ewtxtCifVarios._PasswordChar = '\0';
            this.ewtxtCifVarios._SoloNumeros = false;
            this.ewtxtCifVarios._Tactil_Teclat_Numeric = false;
            this.ewtxtCifVarios._Validacion = true;
            this.ewtxtCifVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtCifVarios.Location = new System.Drawing.Point(81, 165);
            this.ewtxtCifVarios.Name = "ewtxtCifVarios";
            this.ewtxtCifVarios.Size = new System.Drawing.Size(237, 25);
            this.ewtxtCifVarios.TabIndex = 0;

            // frmCifNombre
            this.Controls.Add(this.ewPanelTituloCliProActual);
            this.Controls.Add(this.ewlblCodigoActual);
            this.Controls.Add(this.ewtxtCodActual);
            this.Controls.Add(this.ewlblNombreActual);
            this.Controls.Add(this.ewtxtNomActual);
            this.Controls.Add(this.ewPanelTituloDatosCliProVarios);
            this.Controls.Add(this.ewlblCifVarios);
            this.Controls.Add(this.ewtxtCifVarios);
            this.Controls.Add(this.ewlblNomVarios);
            this.Controls.Add(this.ewtxtNomVarios);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(571, 285);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCifNombre";
            this.Text = "Modificar nombre y CIF de la factura";

            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtxtNomVarios, 0);
            this.Controls.SetChildIndex(this.ewlblNomVarios, 0);
            this.Controls.SetChildIndex(this.ewtxtCifVarios, 0);
            this.Controls.SetChildIndex(this.ewlblCifVarios, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosCliProVarios, 0);
            this.Controls.SetChildIndex(this.ewtxtNomActual, 0);
            this.Controls.SetChildIndex(this.ewlblNombreActual, 0);
            this.Controls.SetChildIndex(this.ewtxtCodActual, 0);
            this.Controls.SetChildIndex(this.ewlblCodigoActual, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloCliProActual, 0);

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloCliProActual.ResumeLayout(false);
            this.ewPanelTituloDatosCliProVarios.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewlblNombreActual;
        private brinoria.objetos.ewlabel ewlblCodigoActual;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCliProActual;
        private brinoria.objetos.ewtextbox ewtxtCodActual;
        private brinoria.objetos.ewtextbox ewtxtNomActual;
        private brinoria.objetos.ewtextbox ewtxtNomVarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosCliProVarios;
        private brinoria.objetos.ewlabel ewlblNomVarios;
        private brinoria.objetos.ewlabel ewlblCifVarios;
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtCifVarios;
        #endregion
    }
}
