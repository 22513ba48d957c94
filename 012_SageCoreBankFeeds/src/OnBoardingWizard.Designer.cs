namespace Sage.Core.BankFeeds
{
    partial class OnBoardingWizard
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnBoardingWizard));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.onBoardingTitle = new System.Windows.Forms.Label();
            this.welcomePanel = new System.Windows.Forms.Panel();
            this.onBoardingText12 = new System.Windows.Forms.Label();
            this.onBoardingText2 = new System.Windows.Forms.Label();
            this.linkLearnMore = new System.Windows.Forms.LinkLabel();
            this.onBoardingWarningConfirmEmail = new System.Windows.Forms.Label();
            this.onBoardingWarningEmail = new System.Windows.Forms.Label();
            this.linkPolicy = new System.Windows.Forms.LinkLabel();
            this.onBoardingText11 = new System.Windows.Forms.Label();
            this.linkTerms = new System.Windows.Forms.LinkLabel();
            this.onBoardingText10 = new System.Windows.Forms.Label();
            this.checkTerms = new System.Windows.Forms.CheckBox();
            this.onBoardingText9 = new System.Windows.Forms.Label();
            this.onBoardingText3 = new System.Windows.Forms.Label();
            this.txtConfirmEmail = new System.Windows.Forms.TextBox();
            this.onBoardingText8 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.onBoardingText7 = new System.Windows.Forms.Label();
            this.onBoardingText6 = new System.Windows.Forms.Label();
            this.onBoardingText5 = new System.Windows.Forms.Label();
            this.onBoardingText4 = new System.Windows.Forms.Label();
            this.onBoardingText1 = new System.Windows.Forms.Label();
            this.onBoardingSubTitle = new System.Windows.Forms.Label();
            this.onBoardingText14 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.btNext = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.capchaPanel = new System.Windows.Forms.Panel();
            this.ErrorPanel = new System.Windows.Forms.Panel();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.onBoardingText13 = new System.Windows.Forms.Label();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.welcomePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.ErrorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.Black;
            this.headerPanel.Controls.Add(this.pictureBox2);
            this.headerPanel.Controls.Add(this.onBoardingTitle);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(868, 50);
            this.headerPanel.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(24, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(82, 44);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // onBoardingTitle
            // 
            this.onBoardingTitle.AutoSize = true;
            this.onBoardingTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingTitle.ForeColor = System.Drawing.Color.White;
            this.onBoardingTitle.Location = new System.Drawing.Point(112, 12);
            this.onBoardingTitle.Name = "onBoardingTitle";
            this.onBoardingTitle.Size = new System.Drawing.Size(106, 25);
            this.onBoardingTitle.TabIndex = 0;
            this.onBoardingTitle.Text = "Bank Feeds";
            // 
            // welcomePanel
            // 
            this.welcomePanel.BackColor = System.Drawing.Color.White;
            this.welcomePanel.Controls.Add(this.onBoardingText12);
            this.welcomePanel.Controls.Add(this.onBoardingText2);
            this.welcomePanel.Controls.Add(this.linkLearnMore);
            this.welcomePanel.Controls.Add(this.onBoardingWarningConfirmEmail);
            this.welcomePanel.Controls.Add(this.onBoardingWarningEmail);
            this.welcomePanel.Controls.Add(this.linkPolicy);
            this.welcomePanel.Controls.Add(this.onBoardingText11);
            this.welcomePanel.Controls.Add(this.linkTerms);
            this.welcomePanel.Controls.Add(this.onBoardingText10);
            this.welcomePanel.Controls.Add(this.checkTerms);
            this.welcomePanel.Controls.Add(this.onBoardingText9);
            this.welcomePanel.Controls.Add(this.onBoardingText3);
            this.welcomePanel.Controls.Add(this.txtConfirmEmail);
            this.welcomePanel.Controls.Add(this.onBoardingText8);
            this.welcomePanel.Controls.Add(this.txtEmail);
            this.welcomePanel.Controls.Add(this.onBoardingText7);
            this.welcomePanel.Controls.Add(this.onBoardingText6);
            this.welcomePanel.Controls.Add(this.onBoardingText5);
            this.welcomePanel.Controls.Add(this.onBoardingText4);
            this.welcomePanel.Controls.Add(this.onBoardingText1);
            this.welcomePanel.Controls.Add(this.onBoardingSubTitle);
            this.welcomePanel.Controls.Add(this.onBoardingText14);
            this.welcomePanel.Controls.Add(this.pictureBox1);
            this.welcomePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomePanel.Location = new System.Drawing.Point(0, 0);
            this.welcomePanel.Name = "welcomePanel";
            this.welcomePanel.Size = new System.Drawing.Size(868, 646);
            this.welcomePanel.TabIndex = 1;
            // 
            // onBoardingText12
            // 
            this.onBoardingText12.AutoSize = true;
            this.onBoardingText12.Location = new System.Drawing.Point(24, 530);
            this.onBoardingText12.Name = "onBoardingText12";
            this.onBoardingText12.Size = new System.Drawing.Size(95, 15);
            this.onBoardingText12.TabIndex = 22;
            this.onBoardingText12.Text = "Sabia mais sobre";
            // 
            // onBoardingText2
            // 
            this.onBoardingText2.Location = new System.Drawing.Point(24, 111);
            this.onBoardingText2.Name = "onBoardingText2";
            this.onBoardingText2.Size = new System.Drawing.Size(822, 32);
            this.onBoardingText2.TabIndex = 21;
            this.onBoardingText2.Text = "Garanta a atualização das suas contas bancárias e abrevie o tempo necessário para efetuar a reconciliação bancária das suas empresas.";
            // 
            // linkLearnMore
            // 
            this.linkLearnMore.AutoSize = true;
            this.linkLearnMore.Location = new System.Drawing.Point(119, 530);
            this.linkLearnMore.Name = "linkLearnMore";
            this.linkLearnMore.Size = new System.Drawing.Size(94, 15);
            this.linkLearnMore.TabIndex = 20;
            this.linkLearnMore.TabStop = true;
            this.linkLearnMore.Text = "Sage Bank Feeds";
            this.linkLearnMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLearnMore_LinkClicked);
            // 
            // onBoardingWarningConfirmEmail
            // 
            this.onBoardingWarningConfirmEmail.AutoSize = true;
            this.onBoardingWarningConfirmEmail.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingWarningConfirmEmail.ForeColor = System.Drawing.Color.Red;
            this.onBoardingWarningConfirmEmail.Location = new System.Drawing.Point(315, 420);
            this.onBoardingWarningConfirmEmail.Name = "onBoardingWarningConfirmEmail";
            this.onBoardingWarningConfirmEmail.Size = new System.Drawing.Size(140, 13);
            this.onBoardingWarningConfirmEmail.TabIndex = 19;
            this.onBoardingWarningConfirmEmail.Text = "Introduza um email válido";
            // 
            // onBoardingWarningEmail
            // 
            this.onBoardingWarningEmail.AutoSize = true;
            this.onBoardingWarningEmail.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingWarningEmail.ForeColor = System.Drawing.Color.Red;
            this.onBoardingWarningEmail.Location = new System.Drawing.Point(24, 420);
            this.onBoardingWarningEmail.Name = "onBoardingWarningEmail";
            this.onBoardingWarningEmail.Size = new System.Drawing.Size(140, 13);
            this.onBoardingWarningEmail.TabIndex = 18;
            this.onBoardingWarningEmail.Text = "Introduza um email válido";
            // 
            // linkPolicy
            // 
            this.linkPolicy.AutoSize = true;
            this.linkPolicy.Location = new System.Drawing.Point(207, 482);
            this.linkPolicy.Name = "linkPolicy";
            this.linkPolicy.Size = new System.Drawing.Size(170, 15);
            this.linkPolicy.TabIndex = 17;
            this.linkPolicy.TabStop = true;
            this.linkPolicy.Text = "política de privacidade da Sage";
            this.linkPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // onBoardingText11
            // 
            this.onBoardingText11.AutoSize = true;
            this.onBoardingText11.Location = new System.Drawing.Point(40, 482);
            this.onBoardingText11.Name = "onBoardingText11";
            this.onBoardingText11.Size = new System.Drawing.Size(169, 15);
            this.onBoardingText11.TabIndex = 16;
            this.onBoardingText11.Text = "e uso de dados de acordo com";
            // 
            // linkTerms
            // 
            this.linkTerms.AutoSize = true;
            this.linkTerms.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkTerms.Location = new System.Drawing.Point(390, 465);
            this.linkTerms.Name = "linkTerms";
            this.linkTerms.Size = new System.Drawing.Size(200, 15);
            this.linkTerms.TabIndex = 15;
            this.linkTerms.TabStop = true;
            this.linkTerms.Text = "Sage Bank Feeds termos e condições";
            this.linkTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTerms_LinkClicked);
            // 
            // onBoardingText10
            // 
            this.onBoardingText10.AutoSize = true;
            this.onBoardingText10.Location = new System.Drawing.Point(40, 465);
            this.onBoardingText10.Name = "onBoardingText10";
            this.onBoardingText10.Size = new System.Drawing.Size(350, 15);
            this.onBoardingText10.TabIndex = 14;
            this.onBoardingText10.Text = "Por e em nome da Empresa que representa, li e concordo com os";
            // 
            // checkTerms
            // 
            this.checkTerms.AutoSize = true;
            this.checkTerms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkTerms.Location = new System.Drawing.Point(24, 469);
            this.checkTerms.Name = "checkTerms";
            this.checkTerms.Size = new System.Drawing.Size(12, 11);
            this.checkTerms.TabIndex = 13;
            this.checkTerms.UseVisualStyleBackColor = true;
            this.checkTerms.CheckedChanged += new System.EventHandler(this.checkTerms_CheckedChanged);
            // 
            // onBoardingText9
            // 
            this.onBoardingText9.AutoSize = true;
            this.onBoardingText9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingText9.Location = new System.Drawing.Point(24, 442);
            this.onBoardingText9.Name = "onBoardingText9";
            this.onBoardingText9.Size = new System.Drawing.Size(127, 17);
            this.onBoardingText9.TabIndex = 12;
            this.onBoardingText9.Text = "Termos e Condições";
            // 
            // onBoardingText3
            // 
            this.onBoardingText3.Location = new System.Drawing.Point(24, 143);
            this.onBoardingText3.Name = "onBoardingText3";
            this.onBoardingText3.Size = new System.Drawing.Size(823, 70);
            this.onBoardingText3.TabIndex = 11;
            this.onBoardingText3.Text = resources.GetString("onBoardingText3.Text");
            // 
            // txtConfirmEmail
            // 
            this.txtConfirmEmail.Location = new System.Drawing.Point(318, 397);
            this.txtConfirmEmail.Name = "txtConfirmEmail";
            this.txtConfirmEmail.Size = new System.Drawing.Size(240, 23);
            this.txtConfirmEmail.TabIndex = 10;
            this.txtConfirmEmail.TextChanged += new System.EventHandler(this.txtConfirmEmail_TextChanged);
            // 
            // onBoardingText8
            // 
            this.onBoardingText8.AutoSize = true;
            this.onBoardingText8.Location = new System.Drawing.Point(314, 379);
            this.onBoardingText8.Name = "onBoardingText8";
            this.onBoardingText8.Size = new System.Drawing.Size(138, 15);
            this.onBoardingText8.TabIndex = 9;
            this.onBoardingText8.Text = "Confirmação do E-mail *";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(24, 397);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(240, 23);
            this.txtEmail.TabIndex = 8;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // onBoardingText7
            // 
            this.onBoardingText7.AutoSize = true;
            this.onBoardingText7.Location = new System.Drawing.Point(24, 379);
            this.onBoardingText7.Name = "onBoardingText7";
            this.onBoardingText7.Size = new System.Drawing.Size(49, 15);
            this.onBoardingText7.TabIndex = 7;
            this.onBoardingText7.Text = "E-mail *";
            // 
            // onBoardingText6
            // 
            this.onBoardingText6.Location = new System.Drawing.Point(24, 314);
            this.onBoardingText6.Name = "onBoardingText6";
            this.onBoardingText6.Size = new System.Drawing.Size(823, 65);
            this.onBoardingText6.TabIndex = 6;
            this.onBoardingText6.Text = resources.GetString("onBoardingText6.Text");
            // 
            // onBoardingText5
            // 
            this.onBoardingText5.AutoSize = true;
            this.onBoardingText5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingText5.Location = new System.Drawing.Point(24, 292);
            this.onBoardingText5.Name = "onBoardingText5";
            this.onBoardingText5.Size = new System.Drawing.Size(122, 17);
            this.onBoardingText5.TabIndex = 5;
            this.onBoardingText5.Text = "Endereço de E-mail";
            // 
            // onBoardingText4
            // 
            this.onBoardingText4.Location = new System.Drawing.Point(24, 220);
            this.onBoardingText4.Name = "onBoardingText4";
            this.onBoardingText4.Size = new System.Drawing.Size(823, 59);
            this.onBoardingText4.TabIndex = 4;
            this.onBoardingText4.Text = resources.GetString("onBoardingText4.Text");
            // 
            // onBoardingText1
            // 
            this.onBoardingText1.AutoSize = true;
            this.onBoardingText1.Location = new System.Drawing.Point(24, 96);
            this.onBoardingText1.Name = "onBoardingText1";
            this.onBoardingText1.Size = new System.Drawing.Size(444, 15);
            this.onBoardingText1.TabIndex = 3;
            this.onBoardingText1.Text = "Importe extratos do seu banco de forma fácil e segura através do Sage Bank Feeds. ";
            // 
            // onBoardingSubTitle
            // 
            this.onBoardingSubTitle.AutoSize = true;
            this.onBoardingSubTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingSubTitle.Location = new System.Drawing.Point(24, 58);
            this.onBoardingSubTitle.Name = "onBoardingSubTitle";
            this.onBoardingSubTitle.Size = new System.Drawing.Size(90, 21);
            this.onBoardingSubTitle.TabIndex = 2;
            this.onBoardingSubTitle.Text = "Bem-vindo";
            // 
            // onBoardingText14
            // 
            this.onBoardingText14.AutoSize = true;
            this.onBoardingText14.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingText14.Location = new System.Drawing.Point(51, 24);
            this.onBoardingText14.Name = "onBoardingText14";
            this.onBoardingText14.Size = new System.Drawing.Size(91, 15);
            this.onBoardingText14.TabIndex = 1;
            this.onBoardingText14.Text = "Conexão segura";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(24, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.btNext);
            this.footerPanel.Controls.Add(this.btCancel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 595);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(868, 51);
            this.footerPanel.TabIndex = 2;
            // 
            // btNext
            // 
            this.btNext.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.btNext.Enabled = false;
            this.btNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNext.ForeColor = System.Drawing.Color.White;
            this.btNext.Location = new System.Drawing.Point(642, 14);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(99, 27);
            this.btNext.TabIndex = 1;
            this.btNext.Text = "Seguinte >>";
            this.btNext.UseVisualStyleBackColor = false;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btCancel
            // 
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCancel.Location = new System.Drawing.Point(747, 14);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(99, 27);
            this.btCancel.TabIndex = 0;
            this.btCancel.Text = "Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // capchaPanel
            // 
            this.capchaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capchaPanel.Location = new System.Drawing.Point(0, 0);
            this.capchaPanel.Name = "capchaPanel";
            this.capchaPanel.Size = new System.Drawing.Size(868, 646);
            this.capchaPanel.TabIndex = 3;
            // 
            // ErrorPanel
            // 
            this.ErrorPanel.BackColor = System.Drawing.Color.White;
            this.ErrorPanel.Controls.Add(this.lblErrorMessage);
            this.ErrorPanel.Controls.Add(this.onBoardingText13);
            this.ErrorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorPanel.Location = new System.Drawing.Point(0, 0);
            this.ErrorPanel.Name = "ErrorPanel";
            this.ErrorPanel.Size = new System.Drawing.Size(868, 646);
            this.ErrorPanel.TabIndex = 4;
            this.ErrorPanel.Visible = false;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(54, 117);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(792, 325);
            this.lblErrorMessage.TabIndex = 1;
            this.lblErrorMessage.Text = "label15";
            // 
            // onBoardingText13
            // 
            this.onBoardingText13.AutoSize = true;
            this.onBoardingText13.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onBoardingText13.Location = new System.Drawing.Point(53, 74);
            this.onBoardingText13.Name = "onBoardingText13";
            this.onBoardingText13.Size = new System.Drawing.Size(136, 21);
            this.onBoardingText13.TabIndex = 0;
            this.onBoardingText13.Text = "Ocorreu um erro:";
            // 
            // OnBoardingWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 646);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.welcomePanel);
            this.Controls.Add(this.capchaPanel);
            this.Controls.Add(this.ErrorPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnBoardingWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sage Bank Feeds";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.welcomePanel.ResumeLayout(false);
            this.welcomePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.ErrorPanel.ResumeLayout(false);
            this.ErrorPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel welcomePanel;
        private System.Windows.Forms.Label onBoardingText14;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Label onBoardingTitle;
        private System.Windows.Forms.Label onBoardingText6;
        private System.Windows.Forms.Label onBoardingText5;
        private System.Windows.Forms.Label onBoardingText4;
        private System.Windows.Forms.Label onBoardingText1;
        private System.Windows.Forms.Label onBoardingSubTitle;
        private System.Windows.Forms.CheckBox checkTerms;
        private System.Windows.Forms.Label onBoardingText9;
        private System.Windows.Forms.Label onBoardingText3;
        private System.Windows.Forms.TextBox txtConfirmEmail;
        private System.Windows.Forms.Label onBoardingText8;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label onBoardingText7;
        private System.Windows.Forms.LinkLabel linkLearnMore;
        private System.Windows.Forms.Label onBoardingWarningConfirmEmail;
        private System.Windows.Forms.Label onBoardingWarningEmail;
        private System.Windows.Forms.LinkLabel linkPolicy;
        private System.Windows.Forms.Label onBoardingText11;
        private System.Windows.Forms.LinkLabel linkTerms;
        private System.Windows.Forms.Label onBoardingText10;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel capchaPanel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel ErrorPanel;
        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Label onBoardingText13;
        private System.Windows.Forms.Label onBoardingText12;
        private System.Windows.Forms.Label onBoardingText2;
    }
}
