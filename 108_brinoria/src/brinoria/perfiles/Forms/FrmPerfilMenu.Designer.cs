namespace brinoria.perfiles.Forms
{
    partial class frmPerfilMenu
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btSubir = new System.Windows.Forms.Button();
            this.btBajar = new System.Windows.Forms.Button();
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.listBoxOrden = new System.Windows.Forms.ListBox();
            this.btBorrar = new System.Windows.Forms.Button();
            this.btLinea = new System.Windows.Forms.Button();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSubir
            // 
            this.btSubir.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSubir.Location = new System.Drawing.Point(363, 16);
            this.btSubir.Name = "btSubir";
            this.btSubir.Size = new System.Drawing.Size(24, 24);
            this.btSubir.TabIndex = 32;
            this.btSubir.UseVisualStyleBackColor = true;
            this.btSubir.Click += new System.EventHandler(this.btSubir_Click);
            // 
            // btBajar
            // 
            this.btBajar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBajar.Location = new System.Drawing.Point(363, 40);
            this.btBajar.Name = "btBajar";
            this.btBajar.Size = new System.Drawing.Size(24, 24);
            this.btBajar.TabIndex = 33;
            this.btBajar.UseVisualStyleBackColor = true;
            this.btBajar.Click += new System.EventHandler(this.btBajar_Click);
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(320, 383);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 31;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Location = new System.Drawing.Point(244, 383);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 30;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // listBoxOrden
            // 
            this.listBoxOrden.FormattingEnabled = true;
            this.listBoxOrden.Location = new System.Drawing.Point(13, 16);
            this.listBoxOrden.Name = "listBoxOrden";
            this.listBoxOrden.Size = new System.Drawing.Size(346, 355);
            this.listBoxOrden.TabIndex = 29;
            // 
            // btBorrar
            // 
            this.btBorrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBorrar.Location = new System.Drawing.Point(363, 88);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(24, 24);
            this.btBorrar.TabIndex = 34;
            this.btBorrar.UseVisualStyleBackColor = true;
            this.btBorrar.Click += new System.EventHandler(this.btBorrar_Click);
            // 
            // btLinea
            // 
            this.btLinea.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btLinea.Location = new System.Drawing.Point(363, 64);
            this.btLinea.Name = "btLinea";
            this.btLinea.Size = new System.Drawing.Size(24, 24);
            this.btLinea.TabIndex = 35;
            this.btLinea.UseVisualStyleBackColor = true;
            this.btLinea.Click += new System.EventHandler(this.btLinea_Click);
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(4, 2);
            this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Size = new System.Drawing.Size(390, 377);
            this.ewRecuadro2.TabIndex = 43;
            this.ewRecuadro2.TabStop = false;
            // 
            // frmPerfilMenu
            // 
            this._AplicarEstilos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancelar;
            this.ClientSize = new System.Drawing.Size(400, 407);
            this.Controls.Add(this.btLinea);
            this.Controls.Add(this.btBorrar);
            this.Controls.Add(this.btSubir);
            this.Controls.Add(this.btBajar);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.listBoxOrden);
            this.Controls.Add(this.ewRecuadro2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfilMenu";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Propiedades de los menus de opciones";
            this.Load += new System.EventHandler(this.frmPerfilMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button btSubir;
        internal System.Windows.Forms.Button btBajar;
        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        internal System.Windows.Forms.ListBox listBoxOrden;
        internal System.Windows.Forms.Button btBorrar;
        internal System.Windows.Forms.Button btLinea;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
    }
}
