// Written from its callers (btInfo, the help buttons of the maintenance and configuration
// screens, the new-version notice of the year-change assistant): a window that shows a help page
// (_Web) or a title with paragraphs (_TextoInformacion), with a "more information" link. Opened
// as information only it has just Salir; otherwise Aceptar and Cancelar answer OK or Cancel.
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmInformativo : FormDialog
    {
        public delegate void Navigating_WebBrowser(object sender, WebBrowserNavigatingEventArgs e);

        /// <summary>
        /// Raised before the page goes to another address; a handler may cancel it.
        /// </summary>
        public event Navigating_WebBrowser NavigatingWebBrowser;

        private readonly bool _lSoloInformacion;
        private string _cWeb = "";
        private string _cMasInformacion = "";
        private TextoInformacion _oTextoInformacion;

        private talnoVanBrowser ewWebBrowser;
        private LinkLabel ewLinkMasInformacion;

        public frmInformativo(bool tlSoloInformacion)
        {
            _lSoloInformacion = tlSoloInformacion;
            InitializeComponent();
            ewWebBrowser.Navigating += ewWebBrowser_Navigating;
            ewLinkMasInformacion.LinkClicked += ewLinkMasInformacion_LinkClicked;
        }

        /// <summary>
        /// Address of the help page to show.
        /// </summary>
        public string _Web
        {
            get { return _cWeb; }
            set
            {
                _cWeb = value ?? "";
                if (!string.IsNullOrWhiteSpace(_cWeb))
                    ewWebBrowser.Navigate(_cWeb);
            }
        }

        /// <summary>
        /// Address the "more information" link opens in the system browser; blank hides the link.
        /// </summary>
        public string _MasInformacion
        {
            get { return _cMasInformacion; }
            set
            {
                _cMasInformacion = value ?? "";
                ewLinkMasInformacion.Visible = !string.IsNullOrWhiteSpace(_cMasInformacion);
            }
        }

        /// <summary>
        /// Title and paragraphs to show when there is no page.
        /// </summary>
        public TextoInformacion _TextoInformacion
        {
            get { return _oTextoInformacion; }
            set
            {
                _oTextoInformacion = value;
                if (_oTextoInformacion != null)
                {
                    if (!string.IsNullOrWhiteSpace(_oTextoInformacion._Titulo))
                        Text = _oTextoInformacion._Titulo;
                    ewWebBrowser.DocumentText = _HtmlTexto(_oTextoInformacion);
                }
            }
        }

        private static string _HtmlTexto(TextoInformacion toTexto)
        {
            StringBuilder lcHtml = new StringBuilder("<html><body style=\"font-family:Arial;font-size:10pt\">");
            if (!string.IsNullOrWhiteSpace(toTexto._Titulo))
                lcHtml.Append("<h3>").Append(WebUtility.HtmlEncode(toTexto._Titulo)).Append("</h3>");
            if (toTexto._TextoParrafos != null)
            {
                foreach (string lcParrafo in toTexto._TextoParrafos)
                    lcHtml.Append("<p>").Append(WebUtility.HtmlEncode(lcParrafo)).Append("</p>");
            }
            return lcHtml.Append("</body></html>").ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FormDialog chose the buttons by _ReadOnly on Load; this window chooses them by how it
            // was opened.
            btDocAceptar1.Visible = !_lSoloInformacion;
            btDocCancelar1.Visible = !_lSoloInformacion;
            btSalir1.Visible = _lSoloInformacion;
        }

        private void ewWebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The help page itself stays in the window; only the addresses it leads to are passed on.
            if (Uri.TryCreate(_cWeb, UriKind.Absolute, out Uri loWeb) && e.Url == loWeb)
                return;
            NavigatingWebBrowser?.Invoke(this, e);
        }

        private void ewLinkMasInformacion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(_cMasInformacion);
        }

        private void InitializeComponent()
        {
            this.ewWebBrowser = new brinoria.objetos.talnoVanBrowser();
            this.ewLinkMasInformacion = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ewWebBrowser
            // 
            this.ewWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewWebBrowser.Location = new System.Drawing.Point(12, 12);
            this.ewWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.ewWebBrowser.Name = "ewWebBrowser";
            this.ewWebBrowser.ScriptErrorsSuppressed = true;
            this.ewWebBrowser.Size = new System.Drawing.Size(576, 380);
            this.ewWebBrowser.TabIndex = 3;
            // 
            // ewLinkMasInformacion
            // 
            this.ewLinkMasInformacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewLinkMasInformacion.AutoSize = true;
            this.ewLinkMasInformacion.Font = new System.Drawing.Font("Arial", 9F);
            this.ewLinkMasInformacion.Location = new System.Drawing.Point(12, 412);
            this.ewLinkMasInformacion.Name = "ewLinkMasInformacion";
            this.ewLinkMasInformacion.TabIndex = 4;
            this.ewLinkMasInformacion.TabStop = true;
            this.ewLinkMasInformacion.Text = "Más información";
            this.ewLinkMasInformacion.Visible = false;
            // 
            // btDocAceptar1, btDocCancelar1, btSalir1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(342, 400);
            this.btDocCancelar1.Location = new System.Drawing.Point(468, 400);
            this.btSalir1.Location = new System.Drawing.Point(468, 400);
            // 
            // frmInformativo
            // 
            this.ClientSize = new System.Drawing.Size(600, 456);
            this.Controls.Add(this.ewWebBrowser);
            this.Controls.Add(this.ewLinkMasInformacion);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "frmInformativo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Información";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
