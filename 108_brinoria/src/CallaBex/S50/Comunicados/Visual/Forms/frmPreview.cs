// Written from its callers: the communications' preview and print window.
// - ConfiguracionPlantillaComunicado's simulation shows the generated HTML and the tags that
//   could not be resolved (title, HTML, errors table).
// - ComunicadosGenerar prints a communication: either all recipients at once (title, recipients,
//   bodies), raising _BeforeAsyncPrint and _AfterAsyncPrint around each recipient's body, which
//   keep the history and counters; or one body printed straight away (_ImprimirComunicado) after
//   waiting _ImprimirTiempoEspera milliseconds for the page to render, with _ImprimirTitulo as the
//   document's title, on the communication's printer (_Printer) and copies (_Copias).
//   With _GenerarPDF the program's browser control (brinoria.objetos.WebView) also writes that
//   body as a PDF to _RutaPDF, the path frmComunicados asked for.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public class frmPreview : FormDialog
    {
        public delegate void BeforeAsyncPrintHandler(string tcCodigo, ref string tcCuerpo);
        public delegate void AfterAsyncPrintHandler(IDestinatario toDestinatario, ref string tcCuerpo, string tcMsgError, ref bool tbOk);

        /// <summary>
        /// Raised before each recipient's body is printed; the handler may change the body.
        /// </summary>
        public event BeforeAsyncPrintHandler _BeforeAsyncPrint;

        /// <summary>
        /// Raised after each recipient's body is printed, with the error message if it failed.
        /// </summary>
        public event AfterAsyncPrintHandler _AfterAsyncPrint;

        private readonly string _cHtml;
        private readonly DataTable _dtErrores;
        private readonly List<IDestinatario> _lstDestinatarios;
        private readonly List<string> _lstCuerpos;

        private WebBrowser webBrowserPreview;
        private DataGridView ewgridErrores;
        private brinoria.objetos.ewbutton btImprimir;

        public string _Printer { get; set; } = "";
        public int _Copias { get; set; } = -1;
        public bool _ImprimirComunicado { get; set; }
        public int _ImprimirTiempoEspera { get; set; }
        public string _ImprimirTitulo { get; set; } = "";
        public bool _GenerarPDF { get; set; }
        public string _RutaPDF { get; set; } = "";

        public frmPreview(string tcTitulo, string tcHtml, DataTable tdtErrores)
        {
            InitializeComponent();
            Text = tcTitulo;
            _cHtml = tcHtml ?? "";
            _dtErrores = tdtErrores;
            _ConstructorVarios();
        }

        public frmPreview(string tcTitulo, List<IDestinatario> toDestinatarios, List<string> toCuerpos)
        {
            InitializeComponent();
            Text = tcTitulo;
            _lstDestinatarios = toDestinatarios ?? new List<IDestinatario>();
            _lstCuerpos = toCuerpos ?? new List<string>();
            // The window shows every body one after the other.
            _cHtml = string.Join("<hr/>", _lstCuerpos);
            _ConstructorVarios();
        }

        private void _ConstructorVarios()
        {
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;

            ewgridErrores.Visible = _dtErrores != null && _dtErrores.Rows.Count > 0;
            if (ewgridErrores.Visible)
            {
                ewgridErrores.DataSource = _dtErrores;
            }
            btImprimir.Visible = _lstDestinatarios != null;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            webBrowserPreview.DocumentText = _cHtml;

            if (_ImprimirComunicado)
            {
                // The page is given time to render before it is sent to the printer.
                DateTime ldLimite = DateTime.Now.AddMilliseconds(Math.Max(0, _ImprimirTiempoEspera));
                while (DateTime.Now < ldLimite || webBrowserPreview.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                    if (DateTime.Now > ldLimite.AddSeconds(30))
                        break;
                }
                if (_GenerarPDF && !string.IsNullOrWhiteSpace(_RutaPDF))
                {
                    GenerarPDF();
                }
                // The print takes its title from the document's.
                if (!string.IsNullOrWhiteSpace(_ImprimirTitulo) && webBrowserPreview.Document != null)
                {
                    webBrowserPreview.Document.Title = _ImprimirTitulo;
                }
                Imprimir(webBrowserPreview);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The browser control prints the page to the PDF file once it has loaded it, and the window
        /// waits for it to end (at most 30 seconds); without its engine it does nothing.
        /// </summary>
        private void GenerarPDF()
        {
            using (brinoria.objetos.WebView loWebView = new brinoria.objetos.WebView())
            {
                bool llTerminado = !loWebView._WebViewOk;
                loWebView._NavigationCompleted += (tcUrl, tlIsSuccess) => loWebView.GenerarPDF(_RutaPDF);
                loWebView._Log += tcLog => llTerminado = llTerminado || tcLog == "End: _GenerarPdf";
                Controls.Add(loWebView);
                loWebView.NavigateToString(_cHtml);
                DateTime ldLimite = DateTime.Now.AddSeconds(30);
                while (!llTerminado && DateTime.Now < ldLimite)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Prints every recipient's body in turn, raising the events around each one.
        /// </summary>
        private void btImprimir_Click(object sender, EventArgs e)
        {
            for (int lnIndice = 0; lnIndice < _lstDestinatarios.Count; lnIndice++)
            {
                IDestinatario loDestinatario = _lstDestinatarios[lnIndice];
                string lcCuerpo = lnIndice < _lstCuerpos.Count ? _lstCuerpos[lnIndice] : "";
                string lcMsgError = "";
                bool lbOk = true;

                _BeforeAsyncPrint?.Invoke(loDestinatario?._Codigo, ref lcCuerpo);

                try
                {
                    using (WebBrowser loBrowser = new WebBrowser())
                    {
                        loBrowser.ScriptErrorsSuppressed = true;
                        loBrowser.DocumentText = lcCuerpo;
                        while (loBrowser.ReadyState != WebBrowserReadyState.Complete)
                        {
                            Application.DoEvents();
                        }
                        Imprimir(loBrowser);
                    }
                }
                catch (Exception loEx)
                {
                    lbOk = false;
                    lcMsgError = loEx.Message;
                }

                _AfterAsyncPrint?.Invoke(loDestinatario, ref lcCuerpo, lcMsgError, ref lbOk);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sends the page to the printer once for each copy asked (at least once); the callers set
        /// the communication's printer as the default printer before opening the window.
        /// </summary>
        private void Imprimir(WebBrowser toBrowser)
        {
            int lnCopias = Math.Max(1, _Copias);
            for (int lnCopia = 0; lnCopia < lnCopias; lnCopia++)
            {
                toBrowser.Print();
            }
        }

        private void InitializeComponent()
        {
            this.webBrowserPreview = new WebBrowser();
            this.ewgridErrores = new DataGridView();
            this.btImprimir = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridErrores)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Visible = false;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocCancelar1.Location = new Point(691, 560);
            // 
            // webBrowserPreview
            // 
            this.webBrowserPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.webBrowserPreview.Location = new Point(12, 12);
            this.webBrowserPreview.Name = "webBrowserPreview";
            this.webBrowserPreview.ScriptErrorsSuppressed = true;
            this.webBrowserPreview.Size = new Size(800, 420);
            // 
            // ewgridErrores
            // 
            this.ewgridErrores.AllowUserToAddRows = false;
            this.ewgridErrores.AllowUserToDeleteRows = false;
            this.ewgridErrores.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridErrores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridErrores.Location = new Point(12, 440);
            this.ewgridErrores.Name = "ewgridErrores";
            this.ewgridErrores.ReadOnly = true;
            this.ewgridErrores.Size = new Size(800, 110);
            // 
            // btImprimir
            // 
            this.btImprimir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btImprimir.Location = new Point(566, 560);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new Size(120, 44);
            this.btImprimir.Text = "Imprimir";
            this.btImprimir.Click += new EventHandler(this.btImprimir_Click);
            // 
            // frmPreview
            // 
            this.ClientSize = new Size(824, 612);
            this.Controls.Add(this.webBrowserPreview);
            this.Controls.Add(this.ewgridErrores);
            this.Controls.Add(this.btImprimir);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "frmPreview";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridErrores)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
