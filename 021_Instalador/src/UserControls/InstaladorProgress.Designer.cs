namespace Instalador.UserControls
{
    partial class InstaladorProgress
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.ewProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.lblVersionSql = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblProcesoLabel = new System.Windows.Forms.Label();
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
            this.lblProgreso.Location = new System.Drawing.Point(40, 499);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(679, 54);
            this.lblProgreso.TabIndex = 6;
            this.lblProgreso.Text = "Descargar la guía de instalación";
            this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewProgressBar.Location = new System.Drawing.Point(40, 556);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(676, 20);
            this.ewProgressBar.Step = 1;
            this.ewProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ewProgressBar.TabIndex = 7;
            // 
            // lblLabel1
            // 
            this.lblLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLabel1.Location = new System.Drawing.Point(40, 93);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(387, 18);
            this.lblLabel1.TabIndex = 27;
            this.lblLabel1.Text = "Pulsa el botón Empezar para iniciar la instalación";
            // 
            // lblVersionSql
            // 
            this.lblVersionSql.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionSql.Location = new System.Drawing.Point(41, 116);
            this.lblVersionSql.Name = "lblVersionSql";
            this.lblVersionSql.Size = new System.Drawing.Size(387, 18);
            this.lblVersionSql.TabIndex = 28;
            this.lblVersionSql.Text = "Se realizará la instalación de SQL Server Express";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(40, 162);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(676, 333);
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lblProcesoLabel
            // 
            this.lblProcesoLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcesoLabel.Location = new System.Drawing.Point(41, 139);
            this.lblProcesoLabel.Name = "lblProcesoLabel";
            this.lblProcesoLabel.Size = new System.Drawing.Size(387, 18);
            this.lblProcesoLabel.TabIndex = 30;
            this.lblProcesoLabel.Text = "El proceso puede durar varios minutos, espera por favor…";
            // 
            // InstaladorProgress
            // 
            this.Controls.Add(this.lblProcesoLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblVersionSql);
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.lblProgreso);
            this.Name = "InstaladorProgress";
            this.Size = new System.Drawing.Size(733, 577);
            this.Load += new System.EventHandler(this.InstaladorProgress_Load);
            this.Enter += new System.EventHandler(this.InstaladorProgress_Enter);
            this.Controls.SetChildIndex(this.lblProgreso, 0);
            this.Controls.SetChildIndex(this.ewProgressBar, 0);
            this.Controls.SetChildIndex(this.lblLabel1, 0);
            this.Controls.SetChildIndex(this.lblVersionSql, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lblProcesoLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label ewLabelTitulo;
        private System.Windows.Forms.Label lblProgreso;
        public System.Windows.Forms.ProgressBar ewProgressBar;
        private System.Windows.Forms.Label lblLabel1;
        private System.Windows.Forms.Label lblVersionSql;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblProcesoLabel;
    }
}
