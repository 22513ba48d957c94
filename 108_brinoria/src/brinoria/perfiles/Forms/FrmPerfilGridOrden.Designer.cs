namespace brinoria.perfiles.Forms
{
    partial class frmPerfilGridOrden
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
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.listBoxOrden = new System.Windows.Forms.ListBox();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.btBajar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSubir
            // 
            this.btSubir.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSubir.Location = new System.Drawing.Point(363, 18);
            this.btSubir.Name = "btSubir";
            this.btSubir.Size = new System.Drawing.Size(24, 24);
            this.btSubir.TabIndex = 47;
            this.btSubir.UseVisualStyleBackColor = true;
            this.btSubir.Click += new System.EventHandler(this.btSubir_Click);
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(320, 385);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 46;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Location = new System.Drawing.Point(244, 385);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 45;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // listBoxOrden
            // 
            this.listBoxOrden.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.listBoxOrden.FormattingEnabled = true;
            this.listBoxOrden.Location = new System.Drawing.Point(8, 18);
            this.listBoxOrden.Name = "listBoxOrden";
            this.listBoxOrden.Size = new System.Drawing.Size(346, 329);
            this.listBoxOrden.TabIndex = 44;
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.btBajar);
            this.ewRecuadro2.Controls.Add(this.listBoxOrden);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(4, 4);
            this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Size = new System.Drawing.Size(390, 377);
            this.ewRecuadro2.TabIndex = 50;
            this.ewRecuadro2.TabStop = false;
            // 
            // btBajar
            // 
            this.btBajar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBajar.Location = new System.Drawing.Point(359, 38);
            this.btBajar.Name = "btBajar";
            this.btBajar.Size = new System.Drawing.Size(24, 24);
            this.btBajar.TabIndex = 34;
            this.btBajar.UseVisualStyleBackColor = true;
            this.btBajar.Click += new System.EventHandler(this.btBajar_Click);
            // 
            // frmPerfilGridOrden
            // 
            this._AplicarEstilos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 411);
            this.Controls.Add(this.btSubir);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.ewRecuadro2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPerfilGridOrden";
            this.ShowIcon = false;
            this.Text = "Configurar orden de las columnas  del documento";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
