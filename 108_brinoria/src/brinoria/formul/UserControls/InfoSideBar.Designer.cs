namespace brinoria.formul.UserControls
{
    partial class InfoSideBar
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayout2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewVerticalLabel ewVerticalLabel1;
        private brinoria.objetos.ewpanel ewPanelContainerButtons;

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
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayout2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewVerticalLabel1 = new brinoria.objetos.ewVerticalLabel();
            this.ewPanelContainerButtons = new brinoria.objetos.ewpanel();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayout2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ewpanel1.Controls.Add(this.ewtablelayout2);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(2, 2);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(36, 551);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewtablelayout2
            // 
            this.ewtablelayout2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ewtablelayout2.ColumnCount = 1;
            this.ewtablelayout2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayout2.Controls.Add(this.ewpanel4, 0, 1);
            this.ewtablelayout2.Controls.Add(this.ewPanelContainerButtons, 0, 0);
            this.ewtablelayout2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewtablelayout2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayout2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayout2.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayout2.Name = "ewtablelayout2";
            this.ewtablelayout2.RowCount = 3;
            this.ewtablelayout2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayout2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.ewtablelayout2.Size = new System.Drawing.Size(36, 551);
            this.ewtablelayout2.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewpanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.ewpanel4.Controls.Add(this.ewVerticalLabel1);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 120);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(36, 421);
            this.ewpanel4.TabIndex = 2;
            // 
            // ewVerticalLabel1
            // 
            this.ewVerticalLabel1._Angle = 180F;
            this.ewVerticalLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewVerticalLabel1.Location = new System.Drawing.Point(11, 0);
            this.ewVerticalLabel1.Name = "ewVerticalLabel1";
            this.ewVerticalLabel1.Size = new System.Drawing.Size(15, 421);
            this.ewVerticalLabel1.TabIndex = 0;
            this.ewVerticalLabel1._ShowComplete = true;
            this.ewVerticalLabel1.Text = "ewVerticalLabel1";
            // 
            // ewPanelContainerButtons
            // 
            this.ewPanelContainerButtons.AutoSize = true;
            this.ewPanelContainerButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelContainerButtons.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContainerButtons.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContainerButtons.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContainerButtons.MinimumSize = new System.Drawing.Size(36, 120);
            this.ewPanelContainerButtons.Name = "ewPanelContainerButtons";
            this.ewPanelContainerButtons.Size = new System.Drawing.Size(36, 120);
            this.ewPanelContainerButtons.TabIndex = 0;
            this.ewPanelContainerButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            // 
            // InfoSideBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoSideBar";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(40, 555);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayout2.ResumeLayout(false);
            this.ewtablelayout2.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
