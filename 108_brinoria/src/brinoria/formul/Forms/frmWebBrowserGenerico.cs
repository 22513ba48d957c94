/*
 * Two matching forms each show a web page at a Uri given to the constructor. One builds a
 * talnoVanBrowser control over FormWebBrowser, and the other builds a WebView over FormWebView.
 * Each constructor stores the title and destination, applies a 1024 by 768 default size and sets a
 * 100 by 100 minimum. The overridden factory returns a control that fills the form, is named after
 * the title, suppresses script errors and has already started navigating. _GetDestino hands back
 * the stored Uri.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmWebBrowserGenerico : FormWebBrowser
    {
        private Uri _oDestino;
        private string _cTituloPantalla = "";
        /// <summary>
        /// Static because a `: base(...)` initializer cannot read instance fields; it supplies the
        /// fixed screen code for the parameterless constructor.
        /// </summary>
        private static string _cCodigoPantalla = "WEBBROWSER";
        private int _nAncho = 1024;
        private int _nAlto = 768;

        public int _Ancho
        {
            get { return _nAncho; }
            // Size is rebuilt from both stored values. For example, _Ancho = 800 with the default
            // height gives 800 by 768. The form's MinimumSize can still hold the real size above a
            // smaller stored value.
            set
            {
                _nAncho = value;
                this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            }
        }

        public int _Alto
        {
            get { return _nAlto; }
            set
            {
                _nAlto = value;
                this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            }
        }

        /// <summary>
        /// Private, so callers must pass a title and destination. This path leaves the title empty
        /// and the destination null.
        /// </summary>
        private frmWebBrowserGenerico()
            : base(_cCodigoPantalla)
        {
            InitializeComponent();
        }

        public frmWebBrowserGenerico(string tcPantalla, string tcTitulo, Uri toDestino)
            : base(tcPantalla)
        {
            InitializeComponent();
            // Set after InitializeComponent so the caller's title replaces the placeholder text
            // assigned there.
            this.Text = tcTitulo;
            _cTituloPantalla = tcTitulo;
            _oDestino = toDestino;
            // The property setters are not run during construction, so the default 1024 by 768 is
            // applied explicitly here.
            this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            this.MinimumSize = new System.Drawing.Size(100, 100);
        }

        protected override talnoVanBrowser _GetWebBorwser()
        {
            talnoVanBrowser oWebBrowser = new talnoVanBrowser();
            oWebBrowser.ScriptErrorsSuppressed = true;
            oWebBrowser.Dock = DockStyle.Fill;
            oWebBrowser.Location = new Point(0, 0);
            oWebBrowser.MinimumSize = new System.Drawing.Size(100, 100);
            oWebBrowser.Name = _cTituloPantalla;
            oWebBrowser.TabIndex = 0;
            // Navigation starts before the control is returned, and it uses the inherited _Destino
            // member rather than the field.
            oWebBrowser.Navigate(_Destino);
            return oWebBrowser;
        }

        /// <summary>
        /// Returns the Uri given to the public constructor, or null when the private constructor
        /// was used.
        /// </summary>
        protected override Uri _GetDestino()
        {
            return _oDestino;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released before the base form tears down its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            Text = "frmWebBrowserGenerico";
        }

        private IContainer components = null;
    }

    /// <summary>
    /// Mirrors frmWebBrowserGenerico on FormWebView; the only difference is that its factory builds
    /// a WebView.
    /// </summary>
    public class frmWebViewGenerico : FormWebView
    {
        private Uri _oDestino;
        private string _cTituloPantalla = "";
        private static string _cCodigoPantalla = "WEBBROWSER";
        private int _nAncho = 1024;
        private int _nAlto = 768;

        public int _Ancho
        {
            get { return _nAncho; }
            set
            {
                _nAncho = value;
                this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            }
        }

        public int _Alto
        {
            get { return _nAlto; }
            set
            {
                _nAlto = value;
                this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            }
        }

        private frmWebViewGenerico()
            : base(_cCodigoPantalla)
        {
            InitializeComponent();
        }

        public frmWebViewGenerico(string tcPantalla, string tcTitulo, Uri toDestino)
            : base(tcPantalla)
        {
            InitializeComponent();
            // Replaces the placeholder text set in InitializeComponent with the caller's title.
            this.Text = tcTitulo;
            _cTituloPantalla = tcTitulo;
            _oDestino = toDestino;
            this.Size = new System.Drawing.Size(_nAncho, _nAlto);
            this.MinimumSize = new System.Drawing.Size(100, 100);
        }

        protected override WebView _GetWebView()
        {
            WebView oWebView = new WebView();
            oWebView.ScriptErrorsSuppressed = true;
            oWebView.Dock = DockStyle.Fill;
            oWebView.Location = new Point(0, 0);
            oWebView.MinimumSize = new System.Drawing.Size(100, 100);
            oWebView.Name = _cTituloPantalla;
            oWebView.TabIndex = 0;
            // As in the browser form, the returned control has already begun loading the inherited
            // _Destino.
            oWebView.Navigate(_Destino);
            return oWebView;
        }

        protected override Uri _GetDestino()
        {
            return _oDestino;
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            Text = "frmWebBrowserGenerico";
        }

        private IContainer components = null;
    }
}
