namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    partial class UserManagementStep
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
            this.lblUserManagementIntroText = new System.Windows.Forms.RichTextBox();
            this.lblUserManagementExplanationText = new System.Windows.Forms.RichTextBox();
            this.gridUserManagement = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserManagement)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUserManagementIntroText
            // 
            this.lblUserManagementIntroText.BackColor = System.Drawing.SystemColors.Window;
            this.lblUserManagementIntroText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUserManagementIntroText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblUserManagementIntroText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblUserManagementIntroText.Location = new System.Drawing.Point(40, 87);
            this.lblUserManagementIntroText.Name = "lblUserManagementIntroText";
            this.lblUserManagementIntroText.ReadOnly = true;
            this.lblUserManagementIntroText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUserManagementIntroText.Size = new System.Drawing.Size(683, 118);
            this.lblUserManagementIntroText.TabIndex = 104;
            this.lblUserManagementIntroText.Text = "<Load by code>";
            // 
            // lblUserManagementExplanationText
            // 
            this.lblUserManagementExplanationText.BackColor = System.Drawing.SystemColors.Window;
            this.lblUserManagementExplanationText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUserManagementExplanationText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblUserManagementExplanationText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblUserManagementExplanationText.Location = new System.Drawing.Point(40, 478);
            this.lblUserManagementExplanationText.Name = "lblUserManagementExplanationText";
            this.lblUserManagementExplanationText.ReadOnly = true;
            this.lblUserManagementExplanationText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUserManagementExplanationText.Size = new System.Drawing.Size(683, 68);
            this.lblUserManagementExplanationText.TabIndex = 105;
            this.lblUserManagementExplanationText.Text = "<Load by code>";
            // 
            // gridUserManagement
            // 
            this.gridUserManagement.AllowUserToAddRows = false;
            this.gridUserManagement.AllowUserToDeleteRows = false;
            this.gridUserManagement.AllowUserToResizeRows = false;
            this.gridUserManagement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUserManagement.Location = new System.Drawing.Point(40, 233);
            this.gridUserManagement.MultiSelect = false;
            this.gridUserManagement.Name = "gridUserManagement";
            this.gridUserManagement.RowHeadersVisible = false;
            this.gridUserManagement.Size = new System.Drawing.Size(683, 224);
            this.gridUserManagement.TabIndex = 106;
            // 
            // UserManagementStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gridUserManagement);
            this.Controls.Add(this.lblUserManagementExplanationText);
            this.Controls.Add(this.lblUserManagementIntroText);
            this.Name = "UserManagementStep";
            this.Size = new System.Drawing.Size(898, 666);
            this.Load += new System.EventHandler(this.UserManagementStep_Load);
            this.Controls.SetChildIndex(this.lblUserManagementIntroText, 0);
            this.Controls.SetChildIndex(this.lblUserManagementExplanationText, 0);
            this.Controls.SetChildIndex(this.gridUserManagement, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridUserManagement)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox lblUserManagementIntroText;
        private System.Windows.Forms.RichTextBox lblUserManagementExplanationText;
        private System.Windows.Forms.DataGridView gridUserManagement;
    }
}
