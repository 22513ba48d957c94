namespace brinoria.contabilidad
{
    partial class frmRenumeracionIvaSoportado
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRenumeracionIvaSoportado));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.panelTitulo = new brinoria.objetos.ewpanel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this._oPictureBox = new brinoria.objetos.ewpicturebox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.chkRenumIvaComunitario = new brinoria.objetos.ewcheckbox();
            this.chkOrdenAnterior = new brinoria.objetos.ewcheckbox();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(502, 220);
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(219, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(376, 220);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(12, 12);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(610, 193);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // panelTitulo
            // 
            this.panelTitulo.AutoSize = true;
            this.panelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTitulo.Controls.Add(this.lblTitulo);
            this.panelTitulo.Controls.Add(this._oPictureBox);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTitulo.Location = new System.Drawing.Point(3, 3);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(604, 41);
            this.panelTitulo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.Location = new System.Drawing.Point(48, 8);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(204, 17);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Renumeración de iva soportado";
            // 
            // _oPictureBox
            // 
            this._oPictureBox.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPictureBox.Location = new System.Drawing.Point(3, 3);
            this._oPictureBox.Name = "_oPictureBox";
            this._oPictureBox.Size = new System.Drawing.Size(35, 35);
            this._oPictureBox.TabIndex = 0;
            this._oPictureBox.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.chkRenumIvaComunitario);
            this.ewpanel1.Controls.Add(this.chkOrdenAnterior);
            this.ewpanel1.Controls.Add(this.TituloDetalle);
            this.ewpanel1.Controls.Add(this.lblDescripcion);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 50);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(604, 140);
            this.ewpanel1.TabIndex = 1;
            // 
            // chkRenumIvaComunitario
            // 
            this.chkRenumIvaComunitario._GuardarEnSettings = false;
            this.chkRenumIvaComunitario._OpcionConfiguracion = "";
            this.chkRenumIvaComunitario.AutoSize = true;
            this.chkRenumIvaComunitario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkRenumIvaComunitario.Location = new System.Drawing.Point(7, 97);
            this.chkRenumIvaComunitario.Name = "chkRenumIvaComunitario";
            this.chkRenumIvaComunitario.Size = new System.Drawing.Size(189, 21);
            this.chkRenumIvaComunitario.TabIndex = 3;
            this.chkRenumIvaComunitario.Text = "Renumerar IVA Comunitario";
            this.chkRenumIvaComunitario.UseVisualStyleBackColor = true;
            // 
            // chkOrdenAnterior
            // 
            this.chkOrdenAnterior._GuardarEnSettings = false;
            this.chkOrdenAnterior._OpcionConfiguracion = "";
            this.chkOrdenAnterior.AutoSize = true;
            this.chkOrdenAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkOrdenAnterior.Location = new System.Drawing.Point(7, 70);
            this.chkOrdenAnterior.Name = "chkOrdenAnterior";
            this.chkOrdenAnterior.Size = new System.Drawing.Size(363, 21);
            this.chkOrdenAnterior.TabIndex = 2;
            this.chkOrdenAnterior.Text = "Renumerar a partir del último orden del ejercicio anterior";
            this.chkOrdenAnterior.UseVisualStyleBackColor = true;
            // 
            // TituloDetalle
            // 
            this.TituloDetalle._Panel.AllowDrop = true;
            this.TituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloDetalle._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(604, 30);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Descripción";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDetalle.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(604, 30);
            this.TituloDetalle.TabIndex = 1;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(4, 32);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(84, 17);
            this.lblDescripcion.TabIndex = 0;
            this.lblDescripcion.Text = "Lorem ipsum";
            // 
            // frmRenumeracionIvaSoportado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 278);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "frmRenumeracionIvaSoportado";
            this.Text = "Proceso de renumeración de iva soportado";
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.panelTitulo.ResumeLayout(false);
            this.panelTitulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel panelTitulo;
        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewpicturebox _oPictureBox;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel lblDescripcion;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.ewcheckbox chkRenumIvaComunitario;
        private brinoria.objetos.ewcheckbox chkOrdenAnterior;
    }
}
