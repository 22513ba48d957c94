/*
 * Shows an empty-news message: an image fills the top half and three stacked labels fill the
 * bottom, all built once in InitializeComponent.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CallaBex.Onboarding.UserControls
{
    public class UserNoNews : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private PictureBox pictureBox;
        private TableLayoutPanel tableLayoutPanelInformacion;
        private Panel panelInformacion3;
        private Label labelInformacion3;
        private Panel panelInformacion2;
        private Label labelInformacion2;
        private Panel panelInformacion1;
        private Label labelInformacion1;

        public UserNoNews()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Containers suspend layout until setup ends, so the 317-pixel height splits once: 158 for
        /// the picture and 159 below, where rows take 40, 60 and the remaining 59.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            pictureBox = new System.Windows.Forms.PictureBox();
            tableLayoutPanelInformacion = new TableLayoutPanel();
            panelInformacion3 = new Panel();
            labelInformacion3 = new Label();
            panelInformacion2 = new Panel();
            labelInformacion2 = new Label();
            panelInformacion1 = new Panel();
            labelInformacion1 = new Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            tableLayoutPanelInformacion.SuspendLayout();
            panelInformacion3.SuspendLayout();
            panelInformacion2.SuspendLayout();
            panelInformacion1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.pictureBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelInformacion, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(350, 317);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(350, 158);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // tableLayoutPanelInformacion
            // 
            tableLayoutPanelInformacion.ColumnCount = 1;
            tableLayoutPanelInformacion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelInformacion.Controls.Add(panelInformacion3, 0, 2);
            tableLayoutPanelInformacion.Controls.Add(panelInformacion2, 0, 1);
            tableLayoutPanelInformacion.Controls.Add(panelInformacion1, 0, 0);
            tableLayoutPanelInformacion.Dock = DockStyle.Fill;
            tableLayoutPanelInformacion.Location = new Point(0, 158);
            tableLayoutPanelInformacion.Margin = new Padding(0);
            tableLayoutPanelInformacion.Name = "tableLayoutPanelInformacion";
            tableLayoutPanelInformacion.RowCount = 3;
            tableLayoutPanelInformacion.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanelInformacion.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelInformacion.Size = new Size(350, 159);
            tableLayoutPanelInformacion.TabIndex = 1;
            // 
            // panelInformacion3
            // 
            panelInformacion3.Controls.Add(labelInformacion3);
            panelInformacion3.Dock = DockStyle.Fill;
            panelInformacion3.Location = new Point(0, 100);
            panelInformacion3.Margin = new Padding(0);
            panelInformacion3.Name = "panelInformacion3";
            panelInformacion3.Size = new Size(350, 59);
            panelInformacion3.TabIndex = 4;
            // 
            // labelInformacion3
            //
            labelInformacion3.Dock = DockStyle.Fill;
            labelInformacion3.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelInformacion3.Location = new Point(0, 0);
            labelInformacion3.Name = "labelInformacion3";
            labelInformacion3.Padding = new Padding(6, 0, 6, 0);
            labelInformacion3.Size = new Size(350, 59);
            labelInformacion3.TabIndex = 4;
            labelInformacion3.Text = "Puedes configurar tus preferencias para decidir qué tipo de noticias aparereran aquí.\r\n";
            labelInformacion3.TextAlign = ContentAlignment.TopCenter;
            // 
            // panelInformacion2
            // 
            panelInformacion2.Controls.Add(labelInformacion2);
            panelInformacion2.Dock = DockStyle.Fill;
            panelInformacion2.Location = new Point(0, 40);
            panelInformacion2.Margin = new Padding(0);
            panelInformacion2.Name = "panelInformacion2";
            panelInformacion2.Size = new Size(350, 60);
            panelInformacion2.TabIndex = 3;
            // 
            // labelInformacion2
            // 
            labelInformacion2.Dock = DockStyle.Fill;
            labelInformacion2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelInformacion2.Location = new Point(0, 0);
            labelInformacion2.Name = "labelInformacion2";
            labelInformacion2.Padding = new Padding(2, 0, 6, 0);
            labelInformacion2.Size = new Size(350, 60);
            labelInformacion2.TabIndex = 4;
            labelInformacion2.Text = "Te avisaremos cuando haya algo nuevo para ti.";
            labelInformacion2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelInformacion1
            // 
            panelInformacion1.Controls.Add(labelInformacion1);
            panelInformacion1.Dock = DockStyle.Fill;
            panelInformacion1.Location = new Point(0, 0);
            panelInformacion1.Margin = new Padding(0);
            panelInformacion1.Name = "panelInformacion1";
            panelInformacion1.Size = new Size(350, 40);
            panelInformacion1.TabIndex = 2;
            // 
            // labelInformacion1
            // 
            labelInformacion1.Dock = DockStyle.Fill;
            labelInformacion1.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelInformacion1.Location = new Point(0, 0);
            labelInformacion1.Name = "labelInformacion1";
            labelInformacion1.Padding = new Padding(6, 0, 6, 0);
            labelInformacion1.Size = new Size(350, 40);
            labelInformacion1.TabIndex = 4;
            labelInformacion1.Text = "!Estás al día!";
            labelInformacion1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // UserNoNews
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserNoNews";
            this.Size = new System.Drawing.Size(350, 317);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            tableLayoutPanelInformacion.ResumeLayout(false);
            panelInformacion3.ResumeLayout(false);
            panelInformacion2.ResumeLayout(false);
            panelInformacion1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
