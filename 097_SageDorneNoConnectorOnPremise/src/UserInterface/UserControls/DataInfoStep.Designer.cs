namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    partial class DataInfoStep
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
            this.lblName = new System.Windows.Forms.Label();
            this.lblTaxNumber = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtTaxNumber = new System.Windows.Forms.TextBox();
            this.pnlLineAddressHeader = new System.Windows.Forms.Panel();
            this.lblAddressHeader = new System.Windows.Forms.Label();
            this.txtPostCode = new System.Windows.Forms.TextBox();
            this.txtCounty = new System.Windows.Forms.TextBox();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.pnlLineContactHeader = new System.Windows.Forms.Panel();
            this.lblContactHeader = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.lblPostCode = new System.Windows.Forms.Label();
            this.lblCounty = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.lblDataInfo = new System.Windows.Forms.RichTextBox();
            this.lblFeet2 = new System.Windows.Forms.Label();
            this.lblFeet1Rtf = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblName.Location = new System.Drawing.Point(39, 160);
            this.lblName.Name = "lblName";
            this.lblName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblName.Size = new System.Drawing.Size(145, 18);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Nombre:";
            // 
            // lblTaxNumber
            // 
            this.lblTaxNumber.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTaxNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTaxNumber.Location = new System.Drawing.Point(39, 186);
            this.lblTaxNumber.Name = "lblTaxNumber";
            this.lblTaxNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTaxNumber.Size = new System.Drawing.Size(145, 18);
            this.lblTaxNumber.TabIndex = 5;
            this.lblTaxNumber.Text = "CIF:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(208, 160);
            this.txtName.MaxLength = 60;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(531, 20);
            this.txtName.TabIndex = 4;
            // 
            // txtTaxNumber
            // 
            this.txtTaxNumber.Location = new System.Drawing.Point(208, 186);
            this.txtTaxNumber.MaxLength = 50;
            this.txtTaxNumber.Name = "txtTaxNumber";
            this.txtTaxNumber.Size = new System.Drawing.Size(107, 20);
            this.txtTaxNumber.TabIndex = 6;
            // 
            // pnlLineAddressHeader
            // 
            this.pnlLineAddressHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLineAddressHeader.Location = new System.Drawing.Point(243, 225);
            this.pnlLineAddressHeader.Name = "pnlLineAddressHeader";
            this.pnlLineAddressHeader.Size = new System.Drawing.Size(488, 1);
            this.pnlLineAddressHeader.TabIndex = 8;
            // 
            // lblAddressHeader
            // 
            this.lblAddressHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddressHeader.Location = new System.Drawing.Point(37, 216);
            this.lblAddressHeader.Name = "lblAddressHeader";
            this.lblAddressHeader.Size = new System.Drawing.Size(194, 18);
            this.lblAddressHeader.TabIndex = 7;
            this.lblAddressHeader.Text = "Dirección comercial";
            // 
            // txtPostCode
            // 
            this.txtPostCode.Location = new System.Drawing.Point(208, 267);
            this.txtPostCode.MaxLength = 20;
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Size = new System.Drawing.Size(82, 20);
            this.txtPostCode.TabIndex = 14;
            // 
            // txtCounty
            // 
            this.txtCounty.Location = new System.Drawing.Point(208, 293);
            this.txtCounty.MaxLength = 255;
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(531, 20);
            this.txtCounty.TabIndex = 18;
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(208, 319);
            this.txtCountry.MaxLength = 50;
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(39, 20);
            this.txtCountry.TabIndex = 20;
            // 
            // pnlLineContactHeader
            // 
            this.pnlLineContactHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLineContactHeader.Location = new System.Drawing.Point(243, 361);
            this.pnlLineContactHeader.Name = "pnlLineContactHeader";
            this.pnlLineContactHeader.Size = new System.Drawing.Size(488, 1);
            this.pnlLineContactHeader.TabIndex = 22;
            // 
            // lblContactHeader
            // 
            this.lblContactHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactHeader.Location = new System.Drawing.Point(37, 352);
            this.lblContactHeader.Name = "lblContactHeader";
            this.lblContactHeader.Size = new System.Drawing.Size(194, 18);
            this.lblContactHeader.TabIndex = 21;
            this.lblContactHeader.Text = "Contacto";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(208, 379);
            this.txtTelephone.MaxLength = 50;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(124, 20);
            this.txtTelephone.TabIndex = 24;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(208, 405);
            this.txtEmail.MaxLength = 255;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(531, 20);
            this.txtEmail.TabIndex = 28;
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(208, 431);
            this.txtWebsite.MaxLength = 50;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(531, 20);
            this.txtWebsite.TabIndex = 30;
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(424, 379);
            this.txtMobile.MaxLength = 50;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(124, 20);
            this.txtMobile.TabIndex = 26;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(424, 267);
            this.txtCity.MaxLength = 255;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(315, 20);
            this.txtCity.TabIndex = 16;
            // 
            // txtLine
            // 
            this.txtLine.Location = new System.Drawing.Point(208, 241);
            this.txtLine.MaxLength = 610;
            this.txtLine.Name = "txtLine";
            this.txtLine.Size = new System.Drawing.Size(531, 20);
            this.txtLine.TabIndex = 12;
            // 
            // lblPostCode
            // 
            this.lblPostCode.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblPostCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPostCode.Location = new System.Drawing.Point(48, 267);
            this.lblPostCode.Name = "lblPostCode";
            this.lblPostCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPostCode.Size = new System.Drawing.Size(145, 18);
            this.lblPostCode.TabIndex = 13;
            this.lblPostCode.Text = "Código postal:";
            // 
            // lblCounty
            // 
            this.lblCounty.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblCounty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCounty.Location = new System.Drawing.Point(48, 293);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCounty.Size = new System.Drawing.Size(145, 18);
            this.lblCounty.TabIndex = 17;
            this.lblCounty.Text = "Provincia:";
            // 
            // lblCountry
            // 
            this.lblCountry.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblCountry.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCountry.Location = new System.Drawing.Point(48, 319);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCountry.Size = new System.Drawing.Size(145, 18);
            this.lblCountry.TabIndex = 19;
            this.lblCountry.Text = "País:";
            // 
            // lblLine
            // 
            this.lblLine.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblLine.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblLine.Location = new System.Drawing.Point(48, 241);
            this.lblLine.Name = "lblLine";
            this.lblLine.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLine.Size = new System.Drawing.Size(96, 18);
            this.lblLine.TabIndex = 11;
            this.lblLine.Text = "Dirección:";
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblCity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCity.Location = new System.Drawing.Point(322, 267);
            this.lblCity.Name = "lblCity";
            this.lblCity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCity.Size = new System.Drawing.Size(94, 18);
            this.lblCity.TabIndex = 15;
            this.lblCity.Text = "Población:";
            // 
            // lblTelephone
            // 
            this.lblTelephone.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTelephone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTelephone.Location = new System.Drawing.Point(48, 379);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTelephone.Size = new System.Drawing.Size(145, 18);
            this.lblTelephone.TabIndex = 23;
            this.lblTelephone.Text = "Teléfono:";
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblEmail.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblEmail.Location = new System.Drawing.Point(48, 405);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEmail.Size = new System.Drawing.Size(145, 18);
            this.lblEmail.TabIndex = 27;
            this.lblEmail.Text = "Email:";
            // 
            // lblWebsite
            // 
            this.lblWebsite.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblWebsite.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblWebsite.Location = new System.Drawing.Point(48, 431);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblWebsite.Size = new System.Drawing.Size(145, 18);
            this.lblWebsite.TabIndex = 29;
            this.lblWebsite.Text = "Página Web:";
            // 
            // lblMobile
            // 
            this.lblMobile.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblMobile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblMobile.Location = new System.Drawing.Point(342, 379);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMobile.Size = new System.Drawing.Size(76, 18);
            this.lblMobile.TabIndex = 25;
            this.lblMobile.Text = "Móvil:";
            // 
            // lblDataInfo
            // 
            this.lblDataInfo.BackColor = System.Drawing.SystemColors.Window;
            this.lblDataInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDataInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblDataInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDataInfo.Location = new System.Drawing.Point(40, 84);
            this.lblDataInfo.Name = "lblDataInfo";
            this.lblDataInfo.ReadOnly = true;
            this.lblDataInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDataInfo.Size = new System.Drawing.Size(710, 70);
            this.lblDataInfo.TabIndex = 101;
            this.lblDataInfo.Text = "<Load by code>";
            // 
            // lblFeet2
            // 
            this.lblFeet2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblFeet2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFeet2.Location = new System.Drawing.Point(35, 562);
            this.lblFeet2.Name = "lblFeet2";
            this.lblFeet2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFeet2.Size = new System.Drawing.Size(704, 87);
            this.lblFeet2.TabIndex = 103;
            this.lblFeet2.Text = "Al continuar, reconoce que tiene autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";
            // 
            // lblFeet1Rtf
            // 
            this.lblFeet1Rtf.BackColor = System.Drawing.SystemColors.Window;
            this.lblFeet1Rtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFeet1Rtf.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblFeet1Rtf.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblFeet1Rtf.Location = new System.Drawing.Point(40, 475);
            this.lblFeet1Rtf.Name = "lblFeet1Rtf";
            this.lblFeet1Rtf.ReadOnly = true;
            this.lblFeet1Rtf.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFeet1Rtf.Size = new System.Drawing.Size(710, 70);
            this.lblFeet1Rtf.TabIndex = 104;
            this.lblFeet1Rtf.Text = "<Load by code>";
            // 
            // DataInfoStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblFeet1Rtf);
            this.Controls.Add(this.lblFeet2);
            this.Controls.Add(this.lblDataInfo);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.lblWebsite);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.lblCounty);
            this.Controls.Add(this.lblPostCode);
            this.Controls.Add(this.txtLine);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.txtWebsite);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.pnlLineContactHeader);
            this.Controls.Add(this.lblContactHeader);
            this.Controls.Add(this.txtCountry);
            this.Controls.Add(this.txtCounty);
            this.Controls.Add(this.txtPostCode);
            this.Controls.Add(this.pnlLineAddressHeader);
            this.Controls.Add(this.lblAddressHeader);
            this.Controls.Add(this.txtTaxNumber);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblTaxNumber);
            this.Controls.Add(this.lblName);
            this.Name = "DataInfoStep";
            this.Size = new System.Drawing.Size(898, 666);
            this.Load += new System.EventHandler(this.WelcomeStep_Load);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblTaxNumber, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.txtTaxNumber, 0);
            this.Controls.SetChildIndex(this.lblAddressHeader, 0);
            this.Controls.SetChildIndex(this.pnlLineAddressHeader, 0);
            this.Controls.SetChildIndex(this.txtPostCode, 0);
            this.Controls.SetChildIndex(this.txtCounty, 0);
            this.Controls.SetChildIndex(this.txtCountry, 0);
            this.Controls.SetChildIndex(this.lblContactHeader, 0);
            this.Controls.SetChildIndex(this.pnlLineContactHeader, 0);
            this.Controls.SetChildIndex(this.txtTelephone, 0);
            this.Controls.SetChildIndex(this.txtEmail, 0);
            this.Controls.SetChildIndex(this.txtWebsite, 0);
            this.Controls.SetChildIndex(this.txtMobile, 0);
            this.Controls.SetChildIndex(this.txtCity, 0);
            this.Controls.SetChildIndex(this.txtLine, 0);
            this.Controls.SetChildIndex(this.lblPostCode, 0);
            this.Controls.SetChildIndex(this.lblCounty, 0);
            this.Controls.SetChildIndex(this.lblCountry, 0);
            this.Controls.SetChildIndex(this.lblLine, 0);
            this.Controls.SetChildIndex(this.lblCity, 0);
            this.Controls.SetChildIndex(this.lblTelephone, 0);
            this.Controls.SetChildIndex(this.lblEmail, 0);
            this.Controls.SetChildIndex(this.lblWebsite, 0);
            this.Controls.SetChildIndex(this.lblMobile, 0);
            this.Controls.SetChildIndex(this.lblDataInfo, 0);
            this.Controls.SetChildIndex(this.lblFeet2, 0);
            this.Controls.SetChildIndex(this.lblFeet1Rtf, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTaxNumber;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtTaxNumber;
        private System.Windows.Forms.Panel pnlLineAddressHeader;
        private System.Windows.Forms.Label lblAddressHeader;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.TextBox txtCounty;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Panel pnlLineContactHeader;
        private System.Windows.Forms.Label lblContactHeader;
        private System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Label lblPostCode;
        private System.Windows.Forms.Label lblCounty;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.RichTextBox lblDataInfo;
        private System.Windows.Forms.Label lblFeet2;
        private System.Windows.Forms.RichTextBox lblFeet1Rtf;
    }
}
