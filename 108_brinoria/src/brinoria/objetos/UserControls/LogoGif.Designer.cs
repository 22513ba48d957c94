namespace brinoria.objetos.UserControls
{
	partial class LogoGif
	{
		private System.ComponentModel.IContainer components = null;
		private ewpicturebox ewpicturebox1;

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
			this.ewpicturebox1 = new ewpicturebox();
			((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
			this.SuspendLayout();
			// 
			// ewpicturebox1
			// 
			this.ewpicturebox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpicturebox1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpicturebox1.Location = new System.Drawing.Point(0, 0);
			this.ewpicturebox1.Name = "ewpicturebox1";
			this.ewpicturebox1.Size = new System.Drawing.Size(717, 489);
			this.ewpicturebox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ewpicturebox1.TabIndex = 0;
			this.ewpicturebox1.TabStop = false;
			// 
			// LogoGif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.ewpicturebox1);
			this.Name = "LogoGif";
			this.Size = new System.Drawing.Size(717, 489);
			((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
