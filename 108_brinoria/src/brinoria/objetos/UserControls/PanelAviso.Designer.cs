namespace brinoria.objetos.UserControls
{
    partial class PanelAviso
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel labelAviso;
        private ewpicturebox pictureBoxAviso;

        private void InitializeComponent()
        {
            this.pictureBoxAviso = new ewpicturebox();
            this.labelAviso = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAviso)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAviso
            // 
            this.pictureBoxAviso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.pictureBoxAviso.Location = new System.Drawing.Point(11, 35);
            this.pictureBoxAviso.Name = "pictureBoxAviso";
            this.pictureBoxAviso.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxAviso.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAviso.TabIndex = 0;
            this.pictureBoxAviso.TabStop = false;
            // 
            // labelAviso
            // 
            this.labelAviso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.labelAviso.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAviso.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAviso.Location = new System.Drawing.Point(50, 35);
            this.labelAviso.Name = "labelAviso";
            this.labelAviso.Size = new System.Drawing.Size(619, 440);
            this.labelAviso.TabIndex = 0;
            this.labelAviso.Text = "Mensaje de aviso";
            // 
            // PanelAviso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxAviso);
            this.Controls.Add(this.labelAviso);
            this.Name = "PanelAviso";
            this.Size = new System.Drawing.Size(687, 491);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAviso)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
