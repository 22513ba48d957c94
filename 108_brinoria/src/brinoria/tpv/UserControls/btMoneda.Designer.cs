namespace brinoria.tpv.UserControls
{
    partial class btMoneda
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imgEu = new brinoria.objetos.ewpicturebox();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEu)).BeginInit();
            this.panelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(139, 124);
            this.panel1.TabIndex = 30;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.imgEu, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewtextbox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(139, 124);
            this.tableLayoutPanel1.TabIndex = 26;
            // 
            // imgEu
            // 
            this.imgEu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgEu.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgEu.Location = new System.Drawing.Point(3, 3);
            this.imgEu.Name = "imgEu";
            this.imgEu.Size = new System.Drawing.Size(133, 78);
            this.imgEu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgEu.TabIndex = 25;
            this.imgEu.TabStop = false;
            this.imgEu.Click += new System.EventHandler(this.imgEu5_Click);
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = false;
            this.ewtextbox1._PasswordChar = '\0';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextbox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextbox1.Location = new System.Drawing.Point(5, 89);
            this.ewtextbox1.Margin = new System.Windows.Forms.Padding(5);
            this.ewtextbox1.Multiline = true;
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.ReadOnly = true;
            this.ewtextbox1.Size = new System.Drawing.Size(129, 30);
            this.ewtextbox1.TabIndex = 24;
            this.ewtextbox1.Text = "0";
            this.ewtextbox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextbox1.TextChanged += new System.EventHandler(this.ewtextbox1_TextChanged);
            // 
            // panelBorder
            // 
            this.panelBorder.BackColor = System.Drawing.Color.White;
            this.panelBorder.Controls.Add(this.panel1);
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBorder.Location = new System.Drawing.Point(0, 0);
            this.panelBorder.Margin = new System.Windows.Forms.Padding(0);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Padding = new System.Windows.Forms.Padding(3);
            this.panelBorder.Size = new System.Drawing.Size(145, 130);
            this.panelBorder.TabIndex = 31;
            // 
            // btMoneda
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelBorder);
            this.MaximumSize = new System.Drawing.Size(145, 130);
            this.Name = "btMoneda";
            this.Size = new System.Drawing.Size(145, 130);
            this.Load += new System.EventHandler(this.btMoneda_Load);
            this.Click += new System.EventHandler(this.imgEu5_Click);
            this.Enter += new System.EventHandler(this.btMoneda_Enter);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEu)).EndInit();
            this.panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private brinoria.objetos.ewtextbox ewtextbox1;
        private brinoria.objetos.ewpicturebox imgEu;
        private System.Windows.Forms.Panel panelBorder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
