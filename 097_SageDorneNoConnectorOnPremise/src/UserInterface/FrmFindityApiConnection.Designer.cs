using System.Drawing;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.Properties;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    partial class FrmFindityApiConnection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblConnectingBusiness = new System.Windows.Forms.Label();
            lblBusinessNameLabel = new System.Windows.Forms.Label();
            lblBusinessName = new System.Windows.Forms.Label();
            lblClientID = new System.Windows.Forms.Label();
            lblClientSecret = new System.Windows.Forms.Label();
            btnContinue = new System.Windows.Forms.Button();
            lblContinueIntroText = new System.Windows.Forms.RichTextBox();
            txtClientID = new System.Windows.Forms.TextBox();
            txtClientSecret = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.Logo_LanteLix;
            pictureBox1.Location = new System.Drawing.Point(87, 91);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(200, 42);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // lblConnectingBusiness
            // 
            lblConnectingBusiness.AutoSize = true;
            lblConnectingBusiness.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblConnectingBusiness.Location = new System.Drawing.Point(81, 160);
            lblConnectingBusiness.Name = "lblConnectingBusiness";
            lblConnectingBusiness.Size = new System.Drawing.Size(212, 25);
            lblConnectingBusiness.TabIndex = 1;
            lblConnectingBusiness.Text = "lblConnectingBusiness";
            // 
            // lblBusinessNameLabel
            // 
            lblBusinessNameLabel.AutoSize = true;
            lblBusinessNameLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblBusinessNameLabel.Location = new System.Drawing.Point(84, 203);
            lblBusinessNameLabel.Name = "lblBusinessNameLabel";
            lblBusinessNameLabel.Size = new System.Drawing.Size(146, 17);
            lblBusinessNameLabel.TabIndex = 2;
            lblBusinessNameLabel.Text = "lblBusinessNameLabel";
            // 
            // lblBusinessName
            // 
            lblBusinessName.AutoSize = true;
            lblBusinessName.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblBusinessName.Location = new System.Drawing.Point(239, 203);
            lblBusinessName.Name = "lblBusinessName";
            lblBusinessName.Size = new System.Drawing.Size(106, 17);
            lblBusinessName.TabIndex = 3;
            lblBusinessName.Text = "lblBusinessName";
            // 
            // lblClientID
            // 
            lblClientID.AutoSize = true;
            lblClientID.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblClientID.Location = new System.Drawing.Point(84, 248);
            lblClientID.Name = "lblClientID";
            lblClientID.Size = new System.Drawing.Size(45, 17);
            lblClientID.TabIndex = 4;
            lblClientID.Text = "label1";
            // 
            // lblClientSecret
            // 
            lblClientSecret.AutoSize = true;
            lblClientSecret.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblClientSecret.Location = new System.Drawing.Point(84, 294);
            lblClientSecret.Name = "lblClientSecret";
            lblClientSecret.Size = new System.Drawing.Size(45, 17);
            lblClientSecret.TabIndex = 5;
            lblClientSecret.Text = "label2";
            // 
            // btnContinue
            // 
            btnContinue.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnContinue.Location = new System.Drawing.Point(87, 410);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new System.Drawing.Size(90, 32);
            btnContinue.TabIndex = 6;
            btnContinue.Text = "button1";
            btnContinue.UseVisualStyleBackColor = true;
            btnContinue.Click += btnContinue_Click;
            // 
            // lblContinueIntroText
            // 
            lblContinueIntroText.BackColor = SystemColors.Window;
            lblContinueIntroText.BorderStyle = BorderStyle.None;
            lblContinueIntroText.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblContinueIntroText.ForeColor = SystemColors.WindowText;
            lblContinueIntroText.Location = new System.Drawing.Point(87, 343);
            lblContinueIntroText.Name = "lblContinueIntroText";
            lblContinueIntroText.ReadOnly = true;
            lblContinueIntroText.RightToLeft = RightToLeft.No;
            lblContinueIntroText.Size = new System.Drawing.Size(490, 61);
            lblContinueIntroText.TabIndex = 101;
            lblContinueIntroText.Text = "<Load by code>";
            // 
            // txtClientID
            // 
            txtClientID.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtClientID.Location = new System.Drawing.Point(242, 241);
            txtClientID.Name = "txtClientID";
            txtClientID.Size = new System.Drawing.Size(335, 25);
            txtClientID.TabIndex = 102;
            // 
            // txtClientSecret
            // 
            txtClientSecret.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtClientSecret.Location = new System.Drawing.Point(242, 287);
            txtClientSecret.Name = "txtClientSecret";
            txtClientSecret.Size = new System.Drawing.Size(335, 25);
            txtClientSecret.TabIndex = 103;
            // 
            // FrmFindityApiConnection
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new System.Drawing.Size(626, 528);
            Controls.Add(txtClientSecret);
            Controls.Add(txtClientID);
            Controls.Add(lblContinueIntroText);
            Controls.Add(btnContinue);
            Controls.Add(lblClientSecret);
            Controls.Add(lblClientID);
            Controls.Add(lblBusinessName);
            Controls.Add(lblBusinessNameLabel);
            Controls.Add(lblConnectingBusiness);
            Controls.Add(pictureBox1);
            Name = "FrmFindityApiConnection";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FrmFindityApiConnection";
            Load += FrmApiConnection_Load;
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblConnectingBusiness;
        private System.Windows.Forms.Label lblBusinessNameLabel;
        private System.Windows.Forms.Label lblBusinessName;
        private System.Windows.Forms.Label lblClientID;
        private System.Windows.Forms.Label lblClientSecret;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.RichTextBox lblContinueIntroText;
        private System.Windows.Forms.TextBox txtClientID;
        private System.Windows.Forms.TextBox txtClientSecret;
    }
}
