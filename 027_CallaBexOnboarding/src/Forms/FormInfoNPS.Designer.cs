namespace CallaBex.Onboarding.Forms
{
  partial class FormInfoNPS
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.ColumnStyle columnStyle1 = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F);
            System.Windows.Forms.ColumnStyle columnStyle3 = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F);
            System.Windows.Forms.RowStyle rowStyle1 = new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F);
            System.Windows.Forms.RowStyle rowStyle2 = new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F);
            System.Windows.Forms.RowStyle rowStyle3 = new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F);
            this.tableLayoutPanelOnBoarding = new System.Windows.Forms.TableLayoutPanel();
            this.panelCabecera = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxReturn = new System.Windows.Forms.PictureBox();
            this.panelResizeTop = new System.Windows.Forms.Panel();
            this.panelResizeCornerTopLeft = new System.Windows.Forms.Panel();
            this.panelResizeCornerTopRight = new System.Windows.Forms.Panel();
            this.panelResizeCabeceraLeft = new System.Windows.Forms.Panel();
            this.panelResizeCabeceraRight = new System.Windows.Forms.Panel();
            this.panelDetalle = new System.Windows.Forms.Panel();
            this.tableLayoutPanelOnBoarding.SuspendLayout();
            this.panelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReturn)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOnBoarding
            // 
            this.tableLayoutPanelOnBoarding.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tableLayoutPanelOnBoarding.ColumnCount = 3;
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(columnStyle1);
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(columnStyle3);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelCabecera, 1, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeTop, 1, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopLeft, 0, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopRight, 2, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraLeft, 0, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraRight, 2, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelDetalle, 1, 2);
            this.tableLayoutPanelOnBoarding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOnBoarding.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelOnBoarding.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelOnBoarding.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOnBoarding.Name = "tableLayoutPanelOnBoarding";
            this.tableLayoutPanelOnBoarding.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanelOnBoarding.RowCount = 3;
            this.tableLayoutPanelOnBoarding.RowStyles.Add(rowStyle1);
            this.tableLayoutPanelOnBoarding.RowStyles.Add(rowStyle2);
            this.tableLayoutPanelOnBoarding.RowStyles.Add(rowStyle3);
            this.tableLayoutPanelOnBoarding.Size = new System.Drawing.Size(400, 320);
            this.tableLayoutPanelOnBoarding.TabIndex = 2;
            // 
            // panelCabecera
            // 
            this.panelCabecera.BackColor = System.Drawing.SystemColors.Control;
            this.panelCabecera.Controls.Add(this.labelCaption);
            this.panelCabecera.Controls.Add(this.pictureBoxClose);
            this.panelCabecera.Controls.Add(this.pictureBoxReturn);
            this.panelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCabecera.Location = new System.Drawing.Point(4, 3);
            this.panelCabecera.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelCabecera.Name = "panelCabecera";
            this.panelCabecera.Size = new System.Drawing.Size(392, 19);
            this.panelCabecera.TabIndex = 29;
            // 
            // labelCaption
            // 
            this.labelCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(7, 0);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(362, 19);
            this.labelCaption.TabIndex = 30;
            this.labelCaption.Text = "Más información";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxClose.Location = new System.Drawing.Point(369, 2);
            this.pictureBoxClose.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Padding = new System.Windows.Forms.Padding(2);
            this.pictureBoxClose.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxClose.TabIndex = 28;
            this.pictureBoxClose.TabStop = false;
            // 
            // pictureBoxReturn
            // 
            this.pictureBoxReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxReturn.Location = new System.Drawing.Point(369, 6);
            this.pictureBoxReturn.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxReturn.Name = "pictureBoxReturn";
            this.pictureBoxReturn.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxReturn.TabIndex = 30;
            this.pictureBoxReturn.TabStop = false;
            this.pictureBoxReturn.Visible = false;
            // 
            // panelResizeTop
            // 
            this.panelResizeTop.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelResizeTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeTop.Location = new System.Drawing.Point(4, 2);
            this.panelResizeTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeTop.Name = "panelResizeTop";
            this.panelResizeTop.Size = new System.Drawing.Size(392, 1);
            this.panelResizeTop.TabIndex = 31;
            this.panelResizeTop.Visible = false;
            // 
            // panelResizeCornerTopLeft
            // 
            this.panelResizeCornerTopLeft.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelResizeCornerTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerTopLeft.Location = new System.Drawing.Point(2, 2);
            this.panelResizeCornerTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerTopLeft.Name = "panelResizeCornerTopLeft";
            this.panelResizeCornerTopLeft.Size = new System.Drawing.Size(2, 1);
            this.panelResizeCornerTopLeft.TabIndex = 34;
            this.panelResizeCornerTopLeft.Visible = false;
            // 
            // panelResizeCornerTopRight
            // 
            this.panelResizeCornerTopRight.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelResizeCornerTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerTopRight.Location = new System.Drawing.Point(396, 2);
            this.panelResizeCornerTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerTopRight.Name = "panelResizeCornerTopRight";
            this.panelResizeCornerTopRight.Size = new System.Drawing.Size(2, 1);
            this.panelResizeCornerTopRight.TabIndex = 35;
            this.panelResizeCornerTopRight.Visible = false;
            // 
            // panelResizeCabeceraLeft
            // 
            this.panelResizeCabeceraLeft.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelResizeCabeceraLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCabeceraLeft.Location = new System.Drawing.Point(2, 2);
            this.panelResizeCabeceraLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCabeceraLeft.Name = "panelResizeCabeceraLeft";
            this.panelResizeCabeceraLeft.Size = new System.Drawing.Size(2, 20);
            this.panelResizeCabeceraLeft.TabIndex = 38;
            this.panelResizeCabeceraLeft.Visible = false;
            // 
            // panelResizeCabeceraRight
            // 
            this.panelResizeCabeceraRight.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panelResizeCabeceraRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCabeceraRight.Location = new System.Drawing.Point(396, 2);
            this.panelResizeCabeceraRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCabeceraRight.Name = "panelResizeCabeceraRight";
            this.panelResizeCabeceraRight.Size = new System.Drawing.Size(2, 20);
            this.panelResizeCabeceraRight.TabIndex = 39;
            this.panelResizeCabeceraRight.Visible = false;
            // 
            // panelDetalle
            // 
            this.panelDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.panelDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetalle.Location = new System.Drawing.Point(4, 22);
            this.panelDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalle.Name = "panelDetalle";
            this.panelDetalle.Size = new System.Drawing.Size(392, 296);
            this.panelDetalle.TabIndex = 41;
            // 
            // FormInfoNPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.tableLayoutPanelOnBoarding);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormInfoNPS";
            this.ShowInTaskbar = false;
            this.Text = "Más información";
            this.tableLayoutPanelOnBoarding.ResumeLayout(false);
            this.panelCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReturn)).EndInit();
            this.ResumeLayout(false);

    }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOnBoarding;
        private System.Windows.Forms.Panel panelCabecera;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.PictureBox pictureBoxReturn;
        private System.Windows.Forms.Panel panelResizeTop;
        private System.Windows.Forms.Panel panelResizeCornerTopLeft;
        private System.Windows.Forms.Panel panelResizeCornerTopRight;
        private System.Windows.Forms.Panel panelResizeCabeceraLeft;
        private System.Windows.Forms.Panel panelResizeCabeceraRight;
        private System.Windows.Forms.Panel panelDetalle;
    }
}
