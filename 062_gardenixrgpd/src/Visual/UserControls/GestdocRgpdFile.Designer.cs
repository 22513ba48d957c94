namespace gardenix.rgpd.Visual.UserControls
{
    partial class GestdocRgpdFile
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

        private void InitializeComponent()
        {
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.btUploadFile = new brinoria.objetos.ewbutton();
            this.btShowFile = new brinoria.objetos.ewbutton();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelDescripcion = new brinoria.objetos.ewpanel();
            this._oTablePpal.SuspendLayout();
            this._oPanelDescripcion.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(3, 5);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(142, 17);
            this.lblDescripcion.TabIndex = 0;
            this.lblDescripcion.Text = "Descripción del fichero";
            // 
            // btUploadFile
            // 
            this.btUploadFile._Tooltip = "";
            this.btUploadFile.AutoSize = true;
            this.btUploadFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btUploadFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btUploadFile.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btUploadFile.Location = new System.Drawing.Point(157, 3);
            this.btUploadFile.MaximumSize = new System.Drawing.Size(0, 26);
            this.btUploadFile.Name = "btUploadFile";
            this.btUploadFile.Size = new System.Drawing.Size(66, 26);
            this.btUploadFile.TabIndex = 1;
            this.btUploadFile.Text = "Adjuntar";
            this.btUploadFile.UseVisualStyleBackColor = true;
            this.btUploadFile.Click += new System.EventHandler(this.btUploadFile_Click);
            // 
            // btShowFile
            // 
            this.btShowFile._Tooltip = "";
            this.btShowFile.AutoSize = true;
            this.btShowFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btShowFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btShowFile.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btShowFile.Location = new System.Drawing.Point(229, 3);
            this.btShowFile.MaximumSize = new System.Drawing.Size(0, 26);
            this.btShowFile.MinimumSize = new System.Drawing.Size(66, 26);
            this.btShowFile.Name = "btShowFile";
            this.btShowFile.Size = new System.Drawing.Size(66, 26);
            this.btShowFile.TabIndex = 2;
            this.btShowFile.Text = "Ver";
            this.btShowFile.UseVisualStyleBackColor = true;
            this.btShowFile.Click += new System.EventHandler(this.btShowFile_Click);
            // 
            // _oTablePpal
            // 
            this._oTablePpal.AutoSize = true;
            this._oTablePpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.ColumnCount = 4;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oPanelDescripcion, 0, 0);
            this._oTablePpal.Controls.Add(this.btShowFile, 2, 0);
            this._oTablePpal.Controls.Add(this.btUploadFile, 1, 0);
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.MinimumSize = new System.Drawing.Size(200, 30);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 1;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(298, 32);
            this._oTablePpal.TabIndex = 3;
            // 
            // _oPanelDescripcion
            // 
            this._oPanelDescripcion.AutoSize = true;
            this._oPanelDescripcion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelDescripcion.Controls.Add(this.lblDescripcion);
            this._oPanelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelDescripcion.Location = new System.Drawing.Point(3, 3);
            this._oPanelDescripcion.Name = "_oPanelDescripcion";
            this._oPanelDescripcion.Size = new System.Drawing.Size(148, 22);
            this._oPanelDescripcion.TabIndex = 4;
            // 
            // GestdocRgpdFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._oTablePpal);
            this.Name = "GestdocRgpdFile";
            this.Size = new System.Drawing.Size(301, 35);
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this._oPanelDescripcion.ResumeLayout(false);
            this._oPanelDescripcion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel lblDescripcion;
        private brinoria.objetos.ewbutton btUploadFile;
        private brinoria.objetos.ewbutton btShowFile;
        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel _oPanelDescripcion;
    }
}
