/*
 * Hosts an HTML editor page inside a WebView and keeps the edited HTML in a private field. Setting
 * _HtmlTexto writes the editor's HTML and script resources to a temp folder (at most once per
 * cached global URL) and navigates there with the text. Mouse and key events ask the page for its
 * current HTML unless the control is read-only, and the _EndGetHTML handler stores the unescaped
 * reply. The _HtmlTexto and _Html getters wait briefly for that reply before reading the field.
 * Events are wired only outside design mode and are unwired in Dispose.
 */
using CallaBex.S50.WebView;
using brinoria.functions;
using brinoria.global;
using brinoria.images;
using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class CKEditorHMTL : WebView
    {
        /// <summary>
        /// Last known editor content: set by _HtmlTexto and replaced whenever _EndGetHTML delivers
        /// the page's HTML.
        /// </summary>
        private string _cHtmlTexto = string.Empty;
        private bool _lReadOnly = false;
        private bool _lLoading = true;
        /// <summary>
        /// Read once per instance, when the field is initialised; the temp editor folder is built
        /// under this path.
        /// </summary>
        private string lcPathInicio = EW_GLOBAL._GetVariable("wc_PathInicio").ToString();
        /// <summary>
        /// Null means no navigation has started, false means navigation is in progress, and true
        /// means it has completed; VisibleChanged uses this to decide whether to show the working
        /// image.
        /// </summary>
        private bool? _lNavigatingComplete = null;

        public CKEditorHMTL()
        {
            this.InitializeComponent();
            // In design mode no handlers are attached, so the control stays a plain WebView inside
            // the designer.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _AutoRefreshDocument = true;
                _ResponseReceived = true;
                SuscripcionEventos();
            }
        }

        /// <summary>
        /// Wraps the stored text in a standalone page whose style block comes from _Styles, inside
        /// a div with the ck-content class.
        /// </summary>
        private string Html()
        {
            var html = new StringBuilder();

            html.Append(@"<!DOCTYPE html>
                <html>
                <head>
                <style>
                " + _Styles + @"
                </style>
                </head>
                <body>
                <div class='ck-content'>
                " + _cHtmlTexto + @"
                </div>
                </body>
                </html>");

            return html.ToString();
        }

        private void NavigateCKEditor()
        {
            // Newlines are removed and single quotes become &apos; so the text can travel as one
            // single-quoted value into the editor page.
            string valorHtml = this._cHtmlTexto.Replace(Environment.NewLine, "").Replace("'", "&apos;");
            // Reset before navigating; the NavigationCompleted handler sets it back to true.
            _lNavigatingComplete = false;

            var cDirectory = GenerarCKEditorLocal();

            NavigateToEditor($"{cDirectory}", $"{valorHtml}");
        }

        // En el caso de que el CKEditor está en local no funciona la carga del archivo .html, ya que añade varios protocolos delante de la url
        // Por ello se ha creado un subdirectorio en la ruta 
        private string GenerarCKEditorLocal()
        {
            // Comprobamos que en la variable ya exista informado, en ese caso devolvemos el acceso directamente
            if (EW_GLOBAL._ContainsKey("wc_URLCKEditor"))
            {
                // A cached URL skips regenerating the files, so all instances share the folder
                // written by the first call.
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_URLCKEditor"));
            }

            var ckEditor = sage._50.Properties.Resources.ckeditor;
            var ckEditorJs = sage._50.Properties.Resources.ckeditor_js;

            // Creamos un fichero en la carpeta temp de la aplicación del pbd definido
            var path = System.IO.Path.Combine(lcPathInicio, "temp");
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            var pathTempCKEditor = System.IO.Path.Combine(path, "ckeditor");
            if (!System.IO.Directory.Exists(pathTempCKEditor)) System.IO.Directory.CreateDirectory(pathTempCKEditor);

            var ckEditorHtmlFile = System.IO.Path.Combine(pathTempCKEditor, "ckeditor.html");
            // WriteAllText overwrites any existing file, so the copies on disk always match the
            // embedded resources at the moment the cache is built.
            System.IO.File.WriteAllText(ckEditorHtmlFile, ckEditor);

            var ckEditorJsFile = System.IO.Path.Combine(pathTempCKEditor, "ckeditor.js");
            System.IO.File.WriteAllText(ckEditorJsFile, ckEditorJs);

            // Formatted ruta para que la encuentre WebView2
            var cRuta = "file:///" + pathTempCKEditor.Replace(@"\", "/") + "/ckeditor.html";

            // Con esto hacemos que la próxima vez que accedamos al CKEditor no tengamos que recargarlo
            EW_GLOBAL.ValorEnClave_VarGlob("wc_URLCKEditor", cRuta);

            return cRuta;
        }

        #region SuscripcionEventos
        /// <summary>
        /// Each += here has a matching -= in CancelarSuscripcionEventos, which Dispose calls, so
        /// handlers added here must be removed there too.
        /// </summary>
        private void SuscripcionEventos()
        {
            _EndGetHTML += CKEditorHMTL__EndGetHTML;
            _KeyPress += CKEditorHMTL__KeyPress;
            _MouseDown += CKEditorHMTL__MouseDown;
            _MouseUp += CKEditorHMTL__MouseUp;
            _MouseLeave += CKEditorHMTL__MouseLeave;
            _NavigationCompleted += CKEditorHMTL__NavigationCompleted;
            this.VisibleChanged += CKEditorHMTL_VisibleChanged;
        }

        private void CKEditorHMTL_VisibleChanged(object sender, EventArgs e)
        {
            if(this.Visible && !this.IsDisposed && !this.Disposing)
            {
                // The working image is shown only before the first navigation; NavigationCompleted
                // removes it whether or not navigation succeeded.
                if (_lNavigatingComplete == null)
                {
                    FUNCTIONS._SetWorkingImage(this, brinoria.images.Properties.Resources.offline_process);
                }
            }
        }

        private void CKEditorHMTL__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            FUNCTIONS._RemoveWorkingImage(this);
            _lNavigatingComplete = true;
        }

        private void CancelarSuscripcionEventos()
        {
            _EndGetHTML -= CKEditorHMTL__EndGetHTML;
            _KeyPress -= CKEditorHMTL__KeyPress;
            _MouseDown -= CKEditorHMTL__MouseDown;
            _MouseUp -= CKEditorHMTL__MouseUp;
            _MouseLeave -= CKEditorHMTL__MouseLeave;
            _NavigationCompleted -= CKEditorHMTL__NavigationCompleted;
            this.VisibleChanged -= CKEditorHMTL_VisibleChanged;

        }
        #endregion
        #region Eventos HTMLEditor

        /// <summary>
        /// While read-only, no HTML is requested, so _cHtmlTexto keeps the value last set or
        /// received.
        /// </summary>
        private void GetHtml()
        {
            if (!this._lReadOnly)
            {
                base._GetHtml();
            }
        }

        private void CKEditorHMTL_Leave(object sender, EventArgs e)
        {
            GetHtml();
        }

        private void CKEditorHMTL__MouseDown(string tcTipo, string tcValue)
        {
            GetHtml();
        }

        private void CKEditorHMTL__MouseUp(string tcTipo, string tcValue, string tcId)
        {
            // Focus is moved into the editor only for clicks reported with type "HTML" on an
            // editable control.
            if(!_lReadOnly && tcTipo == "HTML")
            {
                this._Focus();
            }
            GetHtml();
        }

        private void CKEditorHMTL__MouseLeave()
        {
            GetHtml();
        }

        private void CKEditorHMTL__KeyPress(KeyPressEventArgs e)
        {
            GetHtml();
        }

        private void CKEditorHMTL__EndGetHTML(string tcHtml)
        {
            // Unescape turns escape sequences such as \n and \" into real characters. Example:
            // "\"<p>a\"" becomes "<p>a" after the surrounding quotes are removed below.
            _cHtmlTexto = Regex.Unescape(tcHtml);
            // Eliminar la primera y última comilla doble
            if (_cHtmlTexto.StartsWith("\"") && _cHtmlTexto.Length >= 2)
            {
                _cHtmlTexto = _cHtmlTexto.Substring(1, _cHtmlTexto.Length - 2);
            }
        }

        private string ConvertUnicodeToASCII(string value)
        {
            return Regex.Replace(value, @"\\u(?<Value>[a-zA-Z0-9]{4})", m => {
                return ((char)int.Parse(m.Groups["Value"].Value, System.Globalization.NumberStyles.HexNumber)).ToString();
            });
        }

        /// <summary>
        /// The page's reply arrives through _EndGetHTML rather than as a return value. The 300 ms
        /// sleep and DoEvents give that handler a chance to run on the UI thread before the caller
        /// reads the field.
        /// </summary>
        private void RefreshHtml()
        {
            GetHtml();
            System.Threading.Thread.Sleep(300);
            Application.DoEvents();
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Gives focus first to the WinForms control and then to the editor inside the page.
        /// </summary>
        public void _Focus()
        {
            base.Focus();
            base._FocusEditor();
        }

        /// <summary>
        /// Inserts data through the base editor, then requests the updated HTML so the field
        /// reflects the insertion.
        /// </summary>
        public void _PutData(string tcData)
        {
            base._PutDataEditor(tcData);
            GetHtml();
        }

        #endregion

        #region Propiedades

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _HtmlTexto
        {
            get
            {
                // Each read blocks for about 300 ms while the HTML is refreshed.
                RefreshHtml();
                return this._cHtmlTexto;
            }
            set
            {
                this._cHtmlTexto = value;
                // Every assignment triggers a new navigation, which reloads the editor with the
                // new text.
                NavigateCKEditor();
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ReadOnly
        {
            get
            {
                return this._lReadOnly;
            }
            set
            {
                this._lReadOnly = value;
                // The flag is stored locally before it is passed to the editor, because GetHtml
                // checks the local copy.
                base._ReadOnlyEditor(this._lReadOnly);
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Loading
        {
            get
            {
                return this._lLoading;
            }
            set
            {
                // Clearing the flag also removes the working image; setting it to true does not
                // show one.
                if(!value)
                {
                    FUNCTIONS._RemoveWorkingImage(this);
                }
                this._lLoading = value;
            }
        }

        public string _Styles
        {
            get
            {
                // Computed on every read; nothing is cached in this control.
                return FUNCTIONS._GetStylesCKEditor();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Html
        {
            get
            {
                // Refreshes the text first, so the page is built from the editor's latest content.
                RefreshHtml();
                return Html();
            }
        }

        #endregion
    }
}
