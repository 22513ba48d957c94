/*
 * Edits a proxy setting in a modal dialog: the constructor copies a ProxyConfig into the controls,
 * Accept writes the controls back into it, and Cancel closes without writing. Callers should read
 * the proxyConfig field after the dialog, since a null input is replaced by a new object only on
 * Accept.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class FrmProxyConfig : Form
    {
        public ProxyConfig proxyConfig;
        protected string serverName = String.Empty;
        
        public FrmProxyConfig(string serverName, ProxyConfig pc)
        {
            InitializeComponent();
            this.proxyConfig = pc;
            this.serverName = serverName;
            BindUi();
        }



        #region Métodos

        protected void BindUi()
        {
            if (this.proxyConfig != null)
            {
                this.chkProxyUse.Checked = this.proxyConfig.useProxy;
                this.txtAddress.Text = this.proxyConfig.proxyAddress;
                // Zero or negative ports show as an empty box, so a port never set, stored as 0,
                // does not appear as "0".
                if (this.proxyConfig.proxyPort <= 0)
                    this.txtPort.Text = String.Empty;
                else
                    this.txtPort.Text = this.proxyConfig.proxyPort.ToString();
                this.txtDomain.Text = this.proxyConfig.domain;
                this.txtUser.Text = this.proxyConfig.user;
                this.txtPassword.Text = this.proxyConfig.password;
            }
            else
            {
                this.chkProxyUse.Checked = false;
            }

            // Address and credential boxes follow the checkbox, matching what
            // chkProxyUse_CheckedChanged does on later changes.
            this.txtAddress.Enabled = this.chkProxyUse.Checked;
            this.txtPort.Enabled = this.chkProxyUse.Checked;
            this.txtDomain.Enabled = this.chkProxyUse.Checked;
            this.txtUser.Enabled = this.chkProxyUse.Checked;
            this.txtPassword.Enabled = this.chkProxyUse.Checked;

            // Called once from the constructor, so the server suffix is appended only once.
            if (!String.IsNullOrEmpty(this.serverName))
                this.Text = this.Text + " en: " + this.serverName;
        }

        protected void UnBindUi()
        {
            if (this.proxyConfig == null)
                this.proxyConfig = new ProxyConfig();

            this.proxyConfig.useProxy = this.chkProxyUse.Checked;
            this.proxyConfig.proxyAddress = this.txtAddress.Text.Trim();
            // An empty or unparsable port stays 0, for example a blank box gives proxyPort 0,
            // which BindUi shows again as empty.
            int port = 0; 
            Int32.TryParse(this.txtPort.Text.Trim(), out port); this.proxyConfig.proxyPort = port;
            this.proxyConfig.domain = this.txtDomain.Text.Trim();
            this.proxyConfig.user = this.txtUser.Text.Trim();
            this.proxyConfig.password = this.txtPassword.Text.Trim();
        }

        #endregion

        #region Eventos

        private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows the plain characters; unchecked masks them again.
            this.txtPassword.UseSystemPasswordChar = !this.chkShowPassword.Checked;
        }

        private void chkProxyUse_CheckedChanged(object sender, EventArgs e)
        {
            this.txtAddress.Enabled = this.chkProxyUse.Checked;
            this.txtPort.Enabled = this.chkProxyUse.Checked;
            this.txtDomain.Enabled = this.chkProxyUse.Checked;
            this.txtUser.Enabled = this.chkProxyUse.Checked;
            this.txtPassword.Enabled = this.chkProxyUse.Checked;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Writes back before closing; the button's DialogResult is OK, so the caller sees OK
            // with the updated proxyConfig.
            UnBindUi();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
