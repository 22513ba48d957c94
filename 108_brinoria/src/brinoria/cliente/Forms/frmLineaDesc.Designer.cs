namespace brinoria.cliente.Forms
{
    partial class frmLineaDesc
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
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
            this.txtNomLineaDescuento = new brinoria.objetos.ewtextbox();
            this.mantegrid = new brinoria.objetos.UserControls.Mantegrid();
            this.txtLineaDescuento = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(762, 420);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(360, 361);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(637, 420);
            // 
            // txtNomLineaDescuento
            // 
            this.txtNomLineaDescuento._CanChangeStyle = false;
            this.txtNomLineaDescuento._NoMostrarTecladoTactil = false;
            this.txtNomLineaDescuento._PasswordChar = '\0';
            this.txtNomLineaDescuento._SoloNumeros = false;
            this.txtNomLineaDescuento._Tactil_Teclat_Numeric = false;
            this.txtNomLineaDescuento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNomLineaDescuento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNomLineaDescuento.Location = new System.Drawing.Point(194, 16);
            this.txtNomLineaDescuento.Name = "txtNomLineaDescuento";
            this.txtNomLineaDescuento.ReadOnly = true;
            this.txtNomLineaDescuento.Size = new System.Drawing.Size(688, 22);
            this.txtNomLineaDescuento.TabIndex = 9;
            // 
            // mantegrid
            // 
            this.mantegrid._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mantegrid._Anadir_Text = "&Añadir";
            this.mantegrid._Anadir_Visible = true;
            this.mantegrid._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid._Borrar_Text = "&Borrar";
            this.mantegrid._Borrar_Visible = true;
            this.mantegrid._CurrentCel = null;
            this.mantegrid._ManteTRel = null;
            this.mantegrid._ReadOnly = false;
            this.mantegrid._RecuadroVisible = true;
            this.mantegrid._Tactil = false;
            this.mantegrid._Texto_Borrar_Registro = "";
            this.mantegrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid.Location = new System.Drawing.Point(12, 42);
            this.mantegrid.Name = "mantegrid";
            this.mantegrid.Size = new System.Drawing.Size(870, 370);
            this.mantegrid.TabIndex = 6;
            // 
            // txtLineaDescuento
            // 
            this.txtLineaDescuento._CanChangeStyle = false;
            this.txtLineaDescuento._NoMostrarTecladoTactil = false;
            this.txtLineaDescuento._PasswordChar = '\0';
            this.txtLineaDescuento._SoloNumeros = false;
            this.txtLineaDescuento._Tactil_Teclat_Numeric = false;
            this.txtLineaDescuento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtLineaDescuento.Location = new System.Drawing.Point(141, 16);
            this.txtLineaDescuento.Name = "txtLineaDescuento";
            this.txtLineaDescuento.ReadOnly = true;
            this.txtLineaDescuento.Size = new System.Drawing.Size(50, 22);
            this.txtLineaDescuento.TabIndex = 8;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 19);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(121, 16);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Línea de descuento";
            // 
            // frmLineaDesc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 472);
            this.Controls.Add(this.txtNomLineaDescuento);
            this.Controls.Add(this.mantegrid);
            this.Controls.Add(this.txtLineaDescuento);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLineaDesc";
            this.Text = "Líneas de descuento";
            this.Load += new System.EventHandler(this.frmLineaDesc_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.txtLineaDescuento, 0);
            this.Controls.SetChildIndex(this.mantegrid, 0);
            this.Controls.SetChildIndex(this.txtNomLineaDescuento, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewtextbox txtNomLineaDescuento;
        private brinoria.objetos.UserControls.Mantegrid mantegrid;
        private brinoria.objetos.ewtextbox txtLineaDescuento;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
