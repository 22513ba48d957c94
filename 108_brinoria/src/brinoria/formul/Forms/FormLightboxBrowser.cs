// Written from its callers (FormListadoResultados' help button, the listings' map pages): a
// browser window laid over its owner like a lightbox, which opens a page (sent by POST when
// _PostData is given) and can show an HTML legend below it. Escape closes it.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class FormLightboxBrowser : Form
    {
        private readonly string _cUrl;
        private readonly string _cLeyendaHtml;

        private talnoVanBrowser ewWebBrowser;
        private talnoVanBrowser ewWebBrowserLeyenda;

        public FormLightboxBrowser(string tcUrl, string tcLeyendaHtml)
        {
            _cUrl = tcUrl;
            _cLeyendaHtml = tcLeyendaHtml;
            InitializeComponent();
        }

        /// <summary>
        /// Width of the window; 0 takes the owner's width less a margin.
        /// </summary>
        public int _AnchoPantalla { get; set; }

        /// <summary>
        /// Form data sent with the page request; blank requests the page plainly.
        /// </summary>
        public string _PostData { get; set; } = "";

        /// <summary>
        /// True: the window covers its owner, leaving a margin. False: it opens centred on the screen.
        /// </summary>
        public bool _InsideOwner { get; set; } = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Form loOwner = Owner;
            if (_InsideOwner && loOwner != null)
            {
                int lnAncho = _AnchoPantalla > 0 ? Math.Min(_AnchoPantalla, loOwner.Width) : loOwner.Width - 80;
                int lnAlto = Math.Max(loOwner.Height - 80, 200);
                Bounds = new Rectangle(loOwner.Left + (loOwner.Width - lnAncho) / 2, loOwner.Top + (loOwner.Height - lnAlto) / 2, lnAncho, lnAlto);
            }
            else
            {
                Size = new Size(_AnchoPantalla > 0 ? _AnchoPantalla : 1024, 768);
                CenterToScreen();
            }

            ewWebBrowserLeyenda.Visible = !string.IsNullOrWhiteSpace(_cLeyendaHtml);
            if (ewWebBrowserLeyenda.Visible)
                ewWebBrowserLeyenda.DocumentText = _cLeyendaHtml;

            if (string.IsNullOrWhiteSpace(_PostData))
                ewWebBrowser.Navigate(_cUrl);
            else
                ewWebBrowser.Navigate(_cUrl, "", Encoding.UTF8.GetBytes(_PostData), "Content-Type: application/x-www-form-urlencoded\r\n");
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.ewWebBrowser = new brinoria.objetos.talnoVanBrowser();
            this.ewWebBrowserLeyenda = new brinoria.objetos.talnoVanBrowser();
            this.SuspendLayout();
            // 
            // ewWebBrowser
            // 
            this.ewWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewWebBrowser.Name = "ewWebBrowser";
            this.ewWebBrowser.ScriptErrorsSuppressed = true;
            // 
            // ewWebBrowserLeyenda
            // 
            this.ewWebBrowserLeyenda.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewWebBrowserLeyenda.Name = "ewWebBrowserLeyenda";
            this.ewWebBrowserLeyenda.ScriptErrorsSuppressed = true;
            this.ewWebBrowserLeyenda.Size = new System.Drawing.Size(800, 90);
            // 
            // FormLightboxBrowser
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.ewWebBrowser);
            this.Controls.Add(this.ewWebBrowserLeyenda);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormLightboxBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
