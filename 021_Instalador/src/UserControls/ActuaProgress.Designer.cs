namespace Instalador.UserControls {
    partial class ActuaProgress {
        private System.Windows.Forms.Label ewLabelTitulo;
        private System.Windows.Forms.Label lblProgreso;
        public System.Windows.Forms.ProgressBar ewProgressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Component Designer generated code
        /// </summary>
        private void InitializeComponent() {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.ewProgressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // lblProgreso
            // 
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgreso.Location = new System.Drawing.Point(40, 485);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(679, 54);
            this.lblProgreso.TabIndex = 6;
            this.lblProgreso.Text = "Descargar la guía de instalación";
            this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.ForeColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.ewProgressBar.Location = new System.Drawing.Point(40, 545);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(676, 20);
            this.ewProgressBar.Step = 1;
            this.ewProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ewProgressBar.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(40, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(387, 18);
            this.label1.TabIndex = 28;
            this.label1.Text = "El proceso puede durar varios minutos, espera por favor…";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(40, 145);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(665, 337);
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // ActuaProgress
            // 
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.lblProgreso);
            this.Name = "ActuaProgress";
            this.Size = new System.Drawing.Size(733, 577);
            this.Load += new System.EventHandler(this.InstaladorProgress_Load);
            this.Enter += new System.EventHandler(this.InstaladorProgress_Enter);
            this.Controls.SetChildIndex(this.lblProgreso, 0);
            this.Controls.SetChildIndex(this.ewProgressBar, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
