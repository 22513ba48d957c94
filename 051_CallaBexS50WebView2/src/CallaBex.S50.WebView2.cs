/*
 * Wraps the WinForms WebView2 control so a host can show URLs, HTML strings or POST requests,
 * drive an embedded HTML editor through page-side JavaScript functions, and print or export pages.
 * Every navigation entry point first awaits InitializeWebView, which creates the browser core with
 * retries, attaches the CoreWebView2 handlers, applies the stored virtual host mappings and then
 * lets the initialization handler apply settings and register the page event script. That script
 * posts mouse and key events back as JSON, and WebView_WebMessageReceived turns them into the
 * control's own public events. When response tracking and auto refresh are on, the page body is
 * copied into a WinForms HtmlDocument that GetElementsByTagName reads. Progress and failures are
 * reported only through the _Log and _Error events, never by throwing from the handlers.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CallaBex.S50.WebView2
{
    /// <summary>
    /// Extends the WinForms WebView2 control; the browser core is created lazily by the first
    /// navigation call, so most settings stored in the fields below must be set before that call to
    /// take effect.
    /// </summary>
    public class WebView2 : Microsoft.Web.WebView2.WinForms.WebView2
    {
        private string _cDocumentText = string.Empty;
        private bool _lScriptErrorsSuppressed = true;
        /// <summary>
        /// When true, user-initiated navigations after the first completed load and unhandled
        /// new-window requests go to the system browser through OpenLinkInNewWindow;
        /// NavigateWithPost sets it to false for the rest of the control's life.
        /// </summary>
        private bool _lOpenLinkDefaultBrowser = true;       // Apertura del enlace en el navegador predeterminado.
        private bool _lOpenNewWindowDefaultBrowser = false; // Apertura del enlace en el navegador predeterminado.
        /// <summary>
        /// When true, every new-window request is marked handled so no popup opens, and the link
        /// goes to the system browser only if the last left mousedown was on a non-button element.
        /// </summary>
        private bool _lCancelNewWindowRequested = false;    // Cancela la petición de apertura.
        private bool _lContextMenuEnabled = true;           // Muestra el menu de contexto.
        private bool _lAreBrowserAcceleratorKeysEnabled = true; // Combinaciones de teclas aceleradas del explorador.
        /// <summary>
        /// Read when the handlers are attached, where it decides whether the response event is
        /// attached at all, and again inside the message and response handlers, which return at
        /// once while it is false.
        /// </summary>
        private bool _lResponseReceived = false;            // Realiza un acción con la respuesta de la petición.
        /// <summary>
        /// When true, each completed navigation and each response received after the first
        /// completed load re-reads the page body into Document.
        /// </summary>
        private bool _lAutoRefreshDocument = false;         // Actualiza el contenido.
        /// <summary>
        /// Base folder for the browser's user data; empty means the system temp path, and each
        /// initialization attempt uses a numbered subfolder beneath it.
        /// </summary>
        private string _cUserDataFolder = string.Empty;     // Carpeta temporal de usuario.
        /// <summary>
        /// Applied once, right after the core is created; entries added after initialization are
        /// not applied to the existing core.
        /// </summary>
        private Dictionary<string, string> _dicVirtualHostNameMappings = new Dictionary<string, string>(); // Alias y carpeta física.
        /// <summary>
        /// Raw JSON of the last handled web message, used to drop one identical message that
        /// follows it; it is cleared when that duplicate is dropped, so a third identical message
        /// is handled again.
        /// </summary>
        private string _cMessageReceived = string.Empty;    // Mensaje recibido de la aplicación web.
        /// <summary>
        /// JSON-encoded body outerHTML that Document was last built from; an identical result skips
        /// rebuilding.
        /// </summary>
        private string _cOuterHtml = string.Empty;
        /// <summary>
        /// Cleared when the event script is registered, so it is registered at most once; scripts
        /// added on document creation run again for every later page.
        /// </summary>
        private bool _lJavaMouseDown = true;
        /// <summary>
        /// Last absolute URL taken by Navigate(Uri), used to skip repeated navigations to the same
        /// address; NavigateToString clears it so the next Navigate always proceeds.
        /// </summary>
        string _cUrl = string.Empty;
        /// <summary>
        /// Set by the first completed navigation and not reset in this class, so link redirection
        /// and response-driven refresh start only after some page has loaded.
        /// </summary>
        private bool _lCompleted = false;
        /// <summary>
        /// Built from the page body by ExecuteScriptAsyncDocument; null until the first refresh and
        /// set back to null when a refresh fails.
        /// </summary>
        public HtmlDocument Document;
        /// <summary>
        /// True when the last URL given to Navigate(Uri) contains "autoplay"; while true at
        /// initialization, the mouse and key script is not registered.
        /// </summary>
        private bool _lVideoAutoplay;
        /// <summary>
        /// Editor content last given to NavigateToEditor, written into the editor again after each
        /// completed navigation.
        /// </summary>
        private string _cDataEditor = string.Empty;
        /// <summary>
        /// Set by a left mousedown message on anything other than a BUTTON, and consumed by the
        /// next new-window request when cancellation is on.
        /// </summary>
        private bool _lMouseDownHyperLink = false;
        /// <summary>
        /// Set by NavigateToEditor and never cleared here; it lets Navigate(string) accept the same
        /// URL again, reloads editor data after navigation, adds the mouseleave listener and routes
        /// printing through the page's _print function.
        /// </summary>
        private bool _lNavigateEditor;
        /// <summary>
        /// Wanted read-only state of the editor, remembered when the core does not exist yet and
        /// applied again after each SetHtml and each completed editor navigation.
        /// </summary>
        private bool _lReadOnlyEditor = false;
        /// <summary>
        /// Start times of NavigateWithPost calls in progress; while it has entries, new
        /// NavigateWithPost calls wait.
        /// </summary>
        private Dictionary<DateTime, string> _dictInitializeWebView = new Dictionary<DateTime, string>();
        private IContainer components = null;
        

        /// <summary>
        /// All events are raised with null-conditional calls, so having no subscriber is allowed;
        /// most come from the CoreWebView2 handlers or from page messages.
        /// </summary>
        public event _NavigationStarting_Handler _NavigationStarting;
        public event _NavigationCompleted_Handler _NavigationCompleted;
        public event _WebResourceResponseReceived_Handler _WebResourceResponseReceived;
        public event _MouseUp_Handler _MouseUp;
        public event _MouseDown_Handler _MouseDown;
        public event _MouseLeave_Handler _MouseLeave;
        public event _KeyPress_Handler _KeyPress;
        public event _Click_Handler _ContentClick;
        /// <summary>
        /// Receives Spanish text built from the failing method name and the exception message.
        /// </summary>
        public event _Error_Handler _Error;
        /// <summary>
        /// Receives Init/End trace lines around most operations, plus a few diagnostic lines.
        /// </summary>
        public event _Log_Handler _Log;
        public event _EndGetHTML_Handler _EndGetHTML;
        public event _PrintBefore_Handler _PrintBefore;
        public event _PrintAfter_Handler _PrintAfter;

        
        /// <summary>
        /// Only sets the designer name and size; the browser core is not created here.
        /// </summary>
        public WebView2()
        {
            InitializeComponent();
        }

        #region Propiedades accesibles desde cualquier lenguaje.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ScriptErrorsSuppressed
        {
            get => _lScriptErrorsSuppressed;
            set => _lScriptErrorsSuppressed = value;
        }

        /// <summary>
        /// NavigateWithPost forces this to false, overriding any value set here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OpenLinkDefaultBrowser
        {
            get => _lOpenLinkDefaultBrowser;
            set => _lOpenLinkDefaultBrowser = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OpenNewWindowDefaultBrowser
        {
            get => _lOpenNewWindowDefaultBrowser;
            set => _lOpenNewWindowDefaultBrowser = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _CancelNewWindowRequested
        {
            get => _lCancelNewWindowRequested;
            set => _lCancelNewWindowRequested = value;
        }

        /// <summary>
        /// Read only in the initialization handler, which can only turn context menus off, so set
        /// it before the first navigation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ContextMenuEnabled
        {
            get => _lContextMenuEnabled;
            set => _lContextMenuEnabled = value;
        }

        /// <summary>
        /// Read only in the initialization handler, which can only turn accelerator keys off, so
        /// set it before the first navigation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _AreBrowserAcceleratorKeysEnabled
        {
            get => _lAreBrowserAcceleratorKeysEnabled;
            set => _lAreBrowserAcceleratorKeysEnabled = value;
        }

        /// <summary>
        /// Must be true before the first navigation for the response event to be attached; turning
        /// it off later makes the handlers return early.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ResponseReceived
        {
            get => _lResponseReceived;
            set => _lResponseReceived = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _AutoRefreshDocument
        {
            get => _lAutoRefreshDocument;
            set => _lAutoRefreshDocument = value;
        }

        /// <summary>
        /// Read when the environment is created, so a change after initialization is not used.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _UserDataFolder
        {
            get => _cUserDataFolder;
            set => _cUserDataFolder = value;
        }

        #endregion

        #region Métodos accesibles desde cualquier lenguaje.

        /// <summary>
        /// Añade un alias virtual al control webView2 que pueda utilizarse para poder acceder a carpetas dentro del mismo control.
        /// </summary>
        /// <param name="alias">Alias virtual.</param>
        /// <param name="ruta">Ruta física.</param>
        public void AddVirtualHostNameMapping(string alias, string ruta)
        {
            // A blank alias or path is ignored without any log or error.
            if (string.IsNullOrWhiteSpace(alias) || string.IsNullOrWhiteSpace(ruta))
            {
                return;
            }

            // An existing alias is overwritten, so the last path given for it wins.
            if (_dicVirtualHostNameMappings.ContainsKey(alias))
            {
                _dicVirtualHostNameMappings[alias] = ruta;
            }
            else
            {
                _dicVirtualHostNameMappings.Add(alias, ruta);
            }
        }

        /// <summary>
        /// Método que visualiza la información html indicada.
        /// </summary>
        /// <param name="tcHtmlContent">Informacion Html que se desea visualizar.</param>
        public async Task NavigateToString(string tcHtmlContent)
        {
            // Shows an HTML string instead of a URL; no URL is remembered for it.
            _Log?.Invoke("Init: NavigateToString");
            // Clearing the remembered URL lets a later Navigate to the previous address go ahead
            // instead of being skipped.
            _cUrl = String.Empty;
            await InitializeWebView();
            // If every initialization attempt failed the core is still null and the content is not
            // shown; only the log records the failure.
            if (this != null && this.CoreWebView2 != null)
            {
                this.CoreWebView2.NavigateToString(tcHtmlContent);
            }
            _Log?.Invoke("End: NavigateToString");
        }

        /// <summary>
        /// Método que establece la dirección de URL para la operación de navegación, antes de la navegación, configura y usa una instancia
        /// </summary>
        /// <param name="tcUrl">La nueva dirección URL de la operación de navegación.</param>
        /// <param name="toPostData">Monitorea la secuenacia de bytes enviadas como parte de una petición POST.</param>
        /// <param name="tcHeaders">Indica los encabezados de solicitud HTTP de esta solicitud.</param>
        public async Task NavigateWithPost(string tcUrl, Stream toPostData, string tcHeaders)
        {
            // The call's start time is the key that marks it as in progress; two calls with the
            // same DateTime.Now value share one key, and the second is not added.
            DateTime ldHora = DateTime.Now;

            // Waits until no other NavigateWithPost is registered before registering this one, so
            // these calls run one after another.
            await ValidateInitializeWebViewNavigateWithPost();
            if (!_dictInitializeWebView.ContainsKey(ldHora))
            {
                _dictInitializeWebView.Add(ldHora, tcUrl);
            }

            // Clears the redirect flag for good, so later user-initiated navigations stay inside
            // the view.
            _lOpenLinkDefaultBrowser = false;
            _Log?.Invoke("Init: NavigateWithPost");
            try
            {
                await InitializeWebView();
                // Builds a POST request from the URL, body stream and raw header string, then
                // navigates with it instead of with a plain GET.
                var webResourceRequest = base.CoreWebView2.Environment.CreateWebResourceRequest(tcUrl, "POST", toPostData, tcHeaders);
                base.CoreWebView2.NavigateWithWebResourceRequest(webResourceRequest);
            }
            finally
            {
                // The finally removes the key even if initialization or the request throws, so
                // waiting calls are not blocked by a failed one.
                if (_dictInitializeWebView.ContainsKey(ldHora))
                {
                    _dictInitializeWebView.Remove(ldHora);
                }
            }
            _Log?.Invoke("End: NavigateWithPost");
        }

        /// <summary>
        /// Polls every 25 ms until no NavigateWithPost is registered; there is no timeout.
        /// </summary>
        private async Task ValidateInitializeWebViewNavigateWithPost()
        {
            while (_dictInitializeWebView.Count > 0)
            {
                await Task.Delay(25);
            }
        }

        /// <summary>
        /// Método que usa uri para navegar hasta el destino indicado.
        /// </summary>
        /// <param name="toUri">Dirección URL de destino.</param>
        public async Task Navigate(Uri toUri)
        {
            _Log?.Invoke("Init: Navigate URI");

            // AbsoluteUri throws for a relative Uri, so toUri must be absolute.
            string lcUrl = toUri.AbsoluteUri.Trim();

            // A URL equal to the last one requested is ignored, even if that navigation never
            // completed.
            if (_cUrl == lcUrl) { return; }

            // Remembered before the checks below, so an early return still blocks the same URL
            // next time.
            _cUrl = lcUrl;
            EnsureHttps(ref lcUrl);
            // Nothing more is done when the control already shows this exact URI.
            if (base.Source == toUri)
            {
                return;
            }
            if (lcUrl != toUri.AbsoluteUri.Trim())
            {
                toUri = new Uri(lcUrl);
            }

            // Must run before initialization, because the initialization handler reads the
            // autoplay flag to decide whether to register the event script.
            AutoPlay(lcUrl);
            // Stops any page still loading before the new navigation starts.
            StopProgressNavigation();

            await InitializeWebView();
            if (this != null && this.CoreWebView2 != null)
            {
                this.CoreWebView2.Navigate(lcUrl);
            }
            _Log?.Invoke("End: Navigate URI");
        }

        /// <summary>
        /// Método que, opcionalmente, valida si existe una URL previa igual a la que se indica. En caso de no existir ninguna igual,
        /// se establece la dirección de URL para la operación de navegación, antes de la navegación, configura y usa una instancia.
        /// </summary>
        /// <param name="tcUrl">URI de destino.</param>
        public async Task Navigate(string tcUrl)
        {
            // The same raw text is accepted again only in editor mode; the Uri overload then
            // applies its own check against the absolute form.
            if (_cUrl == tcUrl && !_lNavigateEditor) { return; }
            EnsureHttps(ref tcUrl);

            // new Uri throws UriFormatException when the text is not a valid absolute URI after
            // the prefix.
            var loUri = new Uri(tcUrl);

            await Navigate(loUri);
        }

        /// <summary>
        /// Loads the editor page and then its content; when the content differs from the previous
        /// call the editor is first emptied.
        /// </summary>
        public async Task NavigateToEditor(string tcUrl, string tcDataEditor)
        {
            // Compared before storing, so only changed content triggers the clearing step.
            bool llSetEmptyHtml = _cDataEditor != tcDataEditor;
            _cDataEditor = tcDataEditor;
            _lNavigateEditor = true;
            // Navigate may return before the page has loaded; NavigationCompletedTask writes the
            // stored content again when it has.
            await Navigate(tcUrl);
            if (this != null && this.CoreWebView2 != null)
            {
                if (llSetEmptyHtml)
                {
                    await SetHtml("");
                }
                await SetHtml(tcDataEditor);
            }
        }

        /// <summary>
        /// Se recupera la primera instancia de un objeto HtmlElement de la colección dentro del Document ya que puede ser el caso que exista varias instancias.
        /// </summary>
        /// <param name="tcTagName">Nombre de la etiqueda html.</param>
        /// <returns></returns>
        public HtmlElementCollection GetElementsByTagName(string tcTagName, bool tlRefreshDocument = false)
        {
            // Reads the WinForms snapshot in Document, not the live page, so results reflect the
            // last refresh.
            _Log?.Invoke("Init: GetElementsByTagName");

            // Returns null when no snapshot exists yet.
            if (Document == null) { return null; }
            if (tlRefreshDocument)
            {
                _RefreshDocument();
            }

            HtmlElementCollection loElements = null;
            // Any exception is reported through _Error and the method returns null.
            try
            {
                loElements = Document.GetElementsByTagName(tcTagName);
            }
            catch (Exception ex)
            {
                _Error?.Invoke("Se ha producido un error en el método GetElementsByTagName(" + tcTagName + ")." + Environment.NewLine + ex.Message);
            }

            _Log?.Invoke("End: GetElementsByTagName");
            return loElements;
        }

        public void DisableElementById(string tcId)
        {
            _Log?.Invoke("Init: DisableElementById");

            try
            {
                // ToJsString turns the id into a quoted JavaScript literal, e.g. a"b becomes
                // "a\"b"; the catch only sees exceptions thrown at once, such as a null core
                // before initialization.
                this.CoreWebView2.ExecuteScriptAsync("document.getElementById(" + ToJsString(tcId) + ").disabled = true");
            }
            catch (Exception ex)
            {
                _Error?.Invoke("Se ha producido un error en el método DisableElementById" + tcId + "." + Environment.NewLine + ex.Message);
            }
            _Log?.Invoke("End: DisableElementById");
        }

        #endregion

        #region Métodos habilitados para la DLL.
        /// <summary>
        /// Serializes the text as a JSON string literal, which JavaScript also accepts; null
        /// becomes "" so the generated script still parses.
        /// </summary>
        private static string ToJsString(string tcValue)
        {
            return new JavaScriptSerializer().Serialize(tcValue ?? string.Empty);
        }

        /// <summary>
        /// Called once after a successful initialization; handlers are attached with += only, so a
        /// second call would attach them twice.
        /// </summary>
        private void SubscripcionEventos()
        {
            if (this == null || this.CoreWebView2 == null) { return; }

            _Log?.Invoke("Init: SubscripcionEventos");
            this.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
            this.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;

            // Solo se subscribe a este evento en el caso de que sea necesario obtener la respuesta para no saturar el sistema en caso de no ser necesario.
            if (_lResponseReceived)
            {
                this.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
            }
            this.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
            this.CoreWebView2.WebMessageReceived += WebView_WebMessageReceived;
            this.CoreWebView2.ProcessFailed += CoreWebView2_ProcessFailed;

            _Log?.Invoke("End: SubscripcionEventos");
        }

        /// <summary>
        /// Runs during disposal: stops loading and detaches the handlers, swallowing any exception
        /// from a core that is already being torn down.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            if (this.CoreWebView2 == null) { return; }

            _Log?.Invoke("Init: CancelarSubscripcionEventos");
            try
            {
                CoreWebView2?.Stop();
                CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;
                this.CoreWebView2.NavigationStarting -= CoreWebView2_NavigationStarting;
                this.CoreWebView2.NavigationCompleted -= CoreWebView2_NavigationCompleted;
                this.CoreWebView2.WebResourceResponseReceived -= CoreWebView2_WebResourceResponseReceived;
                this.CoreWebView2.NewWindowRequested -= CoreWebView2_NewWindowRequested;
                this.CoreWebView2.WebMessageReceived -= WebView_WebMessageReceived;
            }
            catch (Exception)
            {
            }
            _Log?.Invoke("End: CancelarSubscripcionEventos");
        }

        private void EnsureHttps(ref string tcURL)
        {
            // El origen del equipo solo funciona con http y por esta razón se hace esta validación.
            if (tcURL.ToLower().StartsWith("file:"))
            {
                return;
            }

            if (!tcURL.ToLower().StartsWith("http"))
            {
                _Log?.Invoke("EnsureHttps. Revisada la URL.");
                tcURL = "https://" + tcURL;
            }
        }

        private void CoreWebView2_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            _Log?.Invoke("Init: CoreWebView2_NewWindowRequested");

            // With cancellation on the popup is suppressed, and the link opens externally only
            // when the last left mousedown was on a non-button element; the flag is reset so one
            // press opens one link.
            if (_lCancelNewWindowRequested)
            {
                e.Handled = true;
                if (_lMouseDownHyperLink)
                {
                    _lMouseDownHyperLink = false;
                    OpenLinkInNewWindow(e.Uri);
                }
            }

            // If either browser option is on and the request is not yet handled, it is handled
            // here and the URL goes to the system browser; if nothing handles it, WebView2 opens
            // its own popup window.
            if (_lOpenNewWindowDefaultBrowser || _lOpenLinkDefaultBrowser)
            {
                //WebMessageReceived no recibe mensaje si hay apertura de enlace en nueva ventana.
                if (!e.Handled)
                {
                    e.Handled = true;
                    OpenLinkInNewWindow(e.Uri);
                }
            }
            _Log?.Invoke("End: CoreWebView2_NewWindowRequested");
        }

        private void OpenLinkInNewWindow(string tcUrl)
        {
            try
            {
                _Log?.Invoke("Init: OpenLinkInNewWindow");
                Uri loUri;
                // Only absolute http and https URLs are handed to the shell; anything else, such
                // as file: or javascript:, is logged and ignored.
                if (!Uri.TryCreate(tcUrl, UriKind.Absolute, out loUri) ||
                    (loUri.Scheme != Uri.UriSchemeHttp && loUri.Scheme != Uri.UriSchemeHttps))
                {
                    _Log?.Invoke("OpenLinkInNewWindow. La URL no se abre en el navegador predeterminado: " + tcUrl);
                    return;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = loUri.AbsoluteUri;
                // UseShellExecute lets the operating system open the URL with its default handler
                // for http or https.
                startInfo.UseShellExecute = true;
                startInfo.Arguments = null;
                Process process = new Process();
                process.StartInfo = startInfo;
                process.Start();
                _Log?.Invoke("End: OpenLinkInNewWindow");
            }
            catch (Exception ex)
            {
                // The same text goes to both _Error and _Log.
                string lcError = "Se ha producido un error en el método OpenLinkInNewWindow al intentar abrir la URL en el navegador predeterminado." + Environment.NewLine + ex.Message;
                _Error?.Invoke(lcError);
                _Log?.Invoke(lcError);
            }
        }

        /// <summary>
        /// Returns the exception instead of throwing so InitializeWebView can retry; null means the
        /// core was created.
        /// </summary>
        private async Task<Exception> EnsureCoreWebView2EnvirontmentAsync(int tnCont = 0)
        {
            Exception loException = null;
            try
            {
                // The attempt number selects the user data subfolder for this try.
                CoreWebView2Environment environment = await ConfigureCoreWebViewEnvironment(tnCont);
                await base.EnsureCoreWebView2Async(environment);
                _Log?.Invoke("EnsureCoreWebView2EnvirontmentAsync UserDataFolder: " + environment.UserDataFolder);
            }
            catch (Exception ex)
            {
                loException = ex;
            }

            return loException;
        }

        /// <summary>
        /// Inicia el control de WebView.
        /// </summary>
        private async Task InitializeWebView()
        {
            // Once the core exists every later call returns here, so handlers and mappings are
            // applied only once.
            if (this != null && this.CoreWebView2 != null) { return; }

            _Log?.Invoke("Init: EnsureCoreWebView2Async");
            // Removing before adding keeps exactly one initialization handler attached even if an
            // earlier call already added it.
            this.CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;
            this.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;

            Exception loException = null;
            int tnCont = 0;

            // tnCont is checked after incrementing, so attempts 1 to 51 run, each with its own
            // subfolder; after attempt 51 fails, 51 <= 50 is false and the loop ends.
            do
            {
                tnCont += 1;
                loException = await this.EnsureCoreWebView2EnvirontmentAsync(tnCont);

            } while (loException != null && tnCont <= 50);

            // After all attempts fail only a log line is written; callers then find a null core.
            if (loException != null)
            {
                _Log?.Invoke("Se ha producido un error en el método InitializeWebView. " + loException.Message);
            }
            _Log?.Invoke("End: EnsureCoreWebView2Async");

            if (loException == null)
            {
                // The setup below runs only when the core was created.
                SubscripcionEventos();

                foreach (var item in _dicVirtualHostNameMappings)
                {
                    CoreWebView2.SetVirtualHostNameToFolderMapping(item.Key, item.Value, CoreWebView2HostResourceAccessKind.Allow);
                }

                // Pages that honor prefers-color-scheme are shown in their light variant.
                CoreWebView2.Profile.PreferredColorScheme = CoreWebView2PreferredColorScheme.Light;
            }
        }

        /// <summary>
        /// Se permite el acceso a virtual host con el fin de conseguir que este view pueda acceder a los recursos locales.
        /// </summary>
        /// <param name="alias">Cadena de virtual host. Ejemplo: example.
        /// La parte del host debe ser un FQDN válido y estable codificado,
        /// pero no tiene que resolverse mediante DNS para acceder a los contenidos de la carpeta asignada
        /// mediante esta llamada.</param>
        /// <param name="resourcePath">Carpeta con ruta.</param>
        /// <param name="tipo">Acceso que tiene la carpeta.</param>
        public void SetVirtualHostNameToFolderMapping(string alias, string resourcePath, CoreWebView2HostResourceAccessKind tipo)
        {
            // Applies the mapping straight to the existing core, so it needs initialization to
            // have happened first; blank arguments are ignored.
            if (string.IsNullOrEmpty(alias) || string.IsNullOrWhiteSpace(resourcePath))
            {
                return;
            }
            CoreWebView2.SetVirtualHostNameToFolderMapping(@"Sage50files", resourcePath, tipo);
        }

        private async Task<CoreWebView2Environment> ConfigureCoreWebViewEnvironment(int tnCont = 0)
        {
            _Log?.Invoke("Init: ConfigureCoreWebViewEnvironment");
            // The browser argument lets media start without a user gesture.
            var options = new CoreWebView2EnvironmentOptions("--autoplay-policy=no-user-gesture-required");
            string directorio = _cUserDataFolder;
            if (string.IsNullOrWhiteSpace(directorio)) 
            {
                directorio = Path.GetTempPath() ;
            }
            // Example: with no folder set and tnCont 3 the folder is the temp path combined with
            // "3".
            if (tnCont > 0)
            {
                directorio = Path.Combine(directorio, Convert.ToString(tnCont));
            }
            // A null browser folder means the installed WebView2 runtime is used.
            var webView2Environment = await CoreWebView2Environment.CreateAsync(null, directorio, options);
            _Log?.Invoke("End: ConfigureCoreWebViewEnvironment");
            return webView2Environment;
        }

        private void CoreWebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Raised for every navigation, including ones cancelled below.
            _NavigationStarting?.Invoke();

            // Only user-initiated navigations after the first completed load are redirected; the
            // first page and script-driven navigations stay inside the view.
            if (_lOpenLinkDefaultBrowser && _lCompleted && e.IsUserInitiated) 
                {
                    // Cancela la apertura en el webview y ejecuta el método click.
                    e.Cancel = true;
                    OpenLinkInNewWindow(e.Uri);
                }
        }

        private void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            _Log?.Invoke("Init: Fin de la carga de la página");
            // Set before the follow-up work so link redirection and response-driven refresh are
            // active from here on.
            _lCompleted = true;
            NavigationCompletedTask(e);
            _Log?.Invoke("End: Fin de la carga de la página");
        }

        private async Task NavigationCompletedTask(CoreWebView2NavigationCompletedEventArgs e)
        {
            _Log?.Invoke("Init: NavigationCompletedTask");

            // Passes false so the refresh itself raises no completion event, since
            // _NavigationCompleted is raised below with the real URL.
            if (_lAutoRefreshDocument) 
            { 
                await this.ExecuteScriptAsyncDocument(false, e.IsSuccess);
            }

            // In editor mode the stored content is written again after each load so a reloaded
            // editor page shows it.
            if (_lNavigateEditor)
            {
                if (!string.IsNullOrWhiteSpace(_cDataEditor))
                {
                    await SetHtml(_cDataEditor);
                }
                // Applies a read-only state requested before the core existed.
                if (_lReadOnlyEditor)
                {
                    _ReadOnlyEditor(_lReadOnlyEditor);
                }
            }

            // Convert.ToString gives an empty string when Source is null.
            _NavigationCompleted?.Invoke(Convert.ToString(this.Source), e.IsSuccess);
            _Log?.Invoke("End: NavigationCompletedTask");
        }

        /// <summary>
        /// Índica cuando el webview se ha inicializado correctamente y que se podria tomar cualquier acción.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // Runs after initialization, whether triggered by this class or by setting Source on
            // the base control.
            if (this.CoreWebView2 == null) { return; }
            _Log?.Invoke("Init: CoreWebView2InitializationCompleted");

            // Settings are only turned off here, never back on, so these flags must be set before
            // the first navigation.
            if (!_lContextMenuEnabled)
            {
                this.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            }

            if (!_lAreBrowserAcceleratorKeysEnabled)
            {
                this.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }

            // The event script is skipped when the first URL requested autoplay; since this
            // handler runs once per core, a skipped script is not registered later.
            if (!_lVideoAutoplay && _lJavaMouseDown)
            {
                _lJavaMouseDown = false;
                string lcScript = JavaMouseDown();
                await CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(lcScript);
            }
            _Log?.Invoke("End: CoreWebView2InitializationCompleted");
        }

        private void CoreWebView2_ProcessFailed(object sender, CoreWebView2ProcessFailedEventArgs e)
        {
            _Log?.Invoke("CoreWebView2_ProcessFailed. Se ha detectado el siguiente error. ");
        }

        /// <summary>
        /// Se recibe la información del cuerpo del documento html en una estructura JSON tipo objeto.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            if (!_lResponseReceived) { return; }  // No se necesita saber la respuesta para nada.
            _Log?.Invoke("Init: WebMessageReceived");

            try
            {
                // WebMessageAsJson holds the object posted by the injected scripts, e.g.
                // {"Key":"mouseup","Value":{...}}.
                string lcMensaje = Convert.ToString(e.WebMessageAsJson);
                // An identical message right after a handled one is dropped and the memory
                // cleared; e.g. two equal mouseup messages in a row raise the events only for the
                // first.
                if (!string.IsNullOrWhiteSpace(_cMessageReceived) && lcMensaje == _cMessageReceived)
                {
                    _cMessageReceived = string.Empty;
                    return;
                }

                // Malformed JSON throws here and is reported through _Error.
                JsonObjectMessage loMessage = new JavaScriptSerializer().Deserialize<JsonObjectMessage>(e.WebMessageAsJson);
                // Every message resets the hyperlink flag, so only a mousedown right before a
                // new-window request can open the link externally.
                _lMouseDownHyperLink = false;
                _cMessageReceived = lcMensaje;
                switch (loMessage.Key)
                {
                    case "mousedown":

                        // Only the primary button, which the DOM reports as 0, is handled.
                        if (loMessage.Value.Button == "0")
                        {
                            // A left press on a BUTTON raises _MouseDown; on any other element it
                            // marks a possible link for the next new-window request.
                            if (loMessage.Value.TagName == "BUTTON")
                            {
                                _MouseDown?.Invoke(loMessage.Value.TagName, loMessage.Value.InnerText);
                            }
                            else
                            {
                                _lMouseDownHyperLink = true;
                            }
                        }

                        // Raised for every mousedown, whatever the button, with null as the event
                        // data.
                        _ContentClick?.Invoke(this, null);
                        break;
                    case "mouseup":
                        if (loMessage.Value.Button == "0")
                        {
                            // Detecta los botones
                            if (!string.IsNullOrWhiteSpace(loMessage.Value.Id))
                            {
                                _MouseUp?.Invoke(loMessage.Value.TagName, loMessage.Value.InnerText, loMessage.Value.Id);
                            }
                            if (!string.IsNullOrWhiteSpace(loMessage.Value.Name))
                            {
                                _MouseUp?.Invoke(loMessage.Value.TagName, loMessage.Value.InnerText, loMessage.Value.Name);
                            }
                        }
                        break;
                    case "mouseleave":
                        // Sent only when the script was built in editor mode.
                        _MouseLeave?.Invoke();
                        break;
                    case "keydown":
                        // KeyCode 0 is skipped; other codes are cast to a char, e.g. 65 becomes
                        // 'A'.
                        if (loMessage.Value.KeyCode != 0)
                        {
                            System.Windows.Forms.KeyPressEventArgs loEvent = new System.Windows.Forms.KeyPressEventArgs((Char)loMessage.Value.KeyCode);
                            _KeyPress?.Invoke(loEvent);
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                _Error?.Invoke("Se ha producido un error en el método WebView_WebMessageReceived." + Environment.NewLine + ex.Message);
            }
            _Log?.Invoke("End: WebMessageReceived");
        }

        private void AutoPlay(string tcURL)
        {
            // Case-sensitive substring test on the whole URL, e.g. "...?autoplay=1" sets it but
            // "AutoPlay" does not.
            _lVideoAutoplay = tcURL.Trim().Contains("autoplay");
        }

        private void StopProgressNavigation()
        {
            _Log?.Invoke("Init: StopNavigation");
            this.Stop();
            _Log?.Invoke("End: StopNavigation");
        }

        /// <summary>
        /// Builds the script registered on document creation: document-wide listeners for
        /// mousedown, keydown and mouseup, plus mouseleave in editor mode, each posting a Key/Value
        /// object to WebView_WebMessageReceived.
        /// </summary>
        private string JavaMouseDown()
        {
            //  Solo para mouse presionado en cualquier lugar.
            StringBuilder loSb = new StringBuilder();
            loSb.Append(" document.addEventListener('mousedown', function(event)" + Environment.NewLine +
                        " {" + Environment.NewLine +
                        "     let elem = event.target;" + Environment.NewLine +
                        "     let jsonObject =" + Environment.NewLine +
                        "     {" + Environment.NewLine +
                        "       Key: 'mousedown'," + Environment.NewLine +
                        "       Value:" + Environment.NewLine +
                        "       {" + Environment.NewLine +
                        "           Button: event.button," + Environment.NewLine +
                        "           X: event.screenX," + Environment.NewLine +
                        "           Y: event.screenY," + Environment.NewLine +
                        "           Name: elem.name," + Environment.NewLine +
                        "           Id: elem.id," + Environment.NewLine +
                        "           TagName: elem.tagName," + Environment.NewLine +
                        "           Innertext: elem.innerText" + Environment.NewLine +
                        "       }" + Environment.NewLine +
                        "   };" + Environment.NewLine +
                        "   window.chrome.webview.postMessage(jsonObject);" + Environment.NewLine +
                        " });" + Environment.NewLine);

            //  Solo para escape y en cualquier lugar de la página.
            loSb.Append(" document.addEventListener('keydown', function(event)" + Environment.NewLine +
                        " {" + Environment.NewLine +
                        "     let elem = event.target;" + Environment.NewLine +
                        "     let jsonObject =" + Environment.NewLine +
                        "     {" + Environment.NewLine +
                        "       Key: 'keydown'," + Environment.NewLine +
                        "       Value:" + Environment.NewLine +
                        "       {" + Environment.NewLine +
                        "           X: event.screenX," + Environment.NewLine +
                        "           Y: event.screenY," + Environment.NewLine +
                        "           KeyCode: event.keyCode," + Environment.NewLine +
                        "           Name: elem.name," + Environment.NewLine +
                        "           Id: elem.id," + Environment.NewLine +
                        "           TagName: elem.tagName," + Environment.NewLine +
                        "           Innertext: elem.innerText " + Environment.NewLine +
                        "       }" + Environment.NewLine +
                        "   };" + Environment.NewLine +
                        "   window.chrome.webview.postMessage(jsonObject);" + Environment.NewLine +
                        " });");

            //  En cualquier lugar de la página se desactiva.
            loSb.Append(" " + JavaEvent("mouseup", true));
            // Read when the script is built during initialization, so mouseleave is only reported
            // if NavigateToEditor made the first navigation.
            if (_lNavigateEditor)
            {
                loSb.Append(" " + JavaEvent("mouseleave"));
            }

            return loSb.ToString();
        }

        /// <summary>
        /// Java a nivel de página.
        /// 
        /// Devuelve los 4 campos más importantes (button, tipo de campo, id y nombre del html) y utiliza la interfaz del visor WebMessageReceived.
        /// </summary>
        private string JavaEvent(string tcEvento, bool tlButton = false)
        {
            // tcEvento is inserted both as the event name and as the Key value, so it must be a
            // plain event name without quotes; tlButton adds the button field that the mouseup
            // handling checks.
            StringBuilder loSb = new StringBuilder();
            loSb.Append(" document.addEventListener('" + tcEvento  + "', function(event)" + Environment.NewLine +
            " {" + Environment.NewLine +
            "     let elem = event.target;" + Environment.NewLine +
            "     let jsonObject =" + Environment.NewLine +
            "     {" + Environment.NewLine +
            "       Key: '" + tcEvento + "'," + Environment.NewLine +
            "       Value:" + Environment.NewLine +
            "       {" + Environment.NewLine +
            (tlButton ? "           Button: event.button," + Environment.NewLine : "") +
            "           X: event.screenX," + Environment.NewLine +
            "           Y: event.screenY," + Environment.NewLine +
            "           Name: elem.name," + Environment.NewLine +
            "           Id: elem.id," + Environment.NewLine +
            "           TagName: elem.tagName," + Environment.NewLine +
            "           Innertext: elem.innerText" + Environment.NewLine +
            "       }" + Environment.NewLine +
            "   };" + Environment.NewLine +
            "   window.chrome.webview.postMessage(jsonObject);" + Environment.NewLine + 
            " });" + Environment.NewLine);

            return loSb.ToString();
        }

        /// <summary>
        ///  Response del webview en formato page source con HtmlDocument del System.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoreWebView2_WebResourceResponseReceived(object sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            if (!_lResponseReceived) { return; }  // No se necesita saber la respuesta para nada.
            _Log?.Invoke("Init: WebResourceResponseReceived");
            // Raised for every resource response of a page, not only the main document, so one
            // load usually fires it many times.
            _WebResourceResponseReceived?.Invoke(e.Response.StatusCode);

            // Es necesario analizar la actualización del documento.
            if (_lCompleted && _lAutoRefreshDocument) 
            {
                // Envía el documento al HtmlDocument con el contenido de los resultados.
                ExecuteScriptAsyncDocument(true);
            }
            _Log?.Invoke("End: WebResourceResponseReceived");
        }

        private HtmlDocument GetHtmlDocument(string tcHtml)
        {
            _Log?.Invoke("Init: GetHtmlDocument");
            HtmlDocument loDocument = null;
            // The hidden WebBrowser control parses the HTML so the rest of the class can use the
            // WinForms HtmlDocument API.
            using (WebBrowser wbGrabber = new WebBrowser())
            {
                wbGrabber.ScriptErrorsSuppressed = true;
                // Setting DocumentText loads asynchronously, so the document is then reopened and
                // written directly to make the content available at once.
                wbGrabber.DocumentText = tcHtml;
                wbGrabber.Document.OpenNew(true);
                wbGrabber.Document.Write(tcHtml);
                wbGrabber.Refresh();
                loDocument = wbGrabber.Document;
            }
            _Log?.Invoke("End: GetHtmlDocument");
            return loDocument;
        }

        /// <summary>
        /// Recupera el contenido html del editor summernote.
        /// </summary>
        public async Task<string> _GetHtml()
        {
            _Log?.Invoke("Init: _GetHtml");
            // Calls the page's _getData function; ExecuteScriptAsync returns JSON, so a string
            // comes back quoted and escaped, e.g. <p>a</p> arrives as "<p>a</p>" with quotes, and
            // an undefined result as the text null.
            string lcHtml = await this.CoreWebView2.ExecuteScriptAsync("_getData()");
            lcHtml = Convert.ToString(lcHtml);
            // Convert.ToString keeps a null string, so this check turns it into empty.
            if (lcHtml == null)
            {
                lcHtml = string.Empty;
            }
            // Subscribers receive the same JSON text that is returned to the caller.
            _EndGetHTML?.Invoke(lcHtml);
            _Log?.Invoke("End: _GetHtml");

            return lcHtml;
        }

        public async void _ReadOnlyEditor(bool tlReadOnly = false)
        {
            // Before initialization only the wanted state is stored; NavigationCompletedTask
            // applies it later.
            if (this.CoreWebView2 == null) 
            {
                _lReadOnlyEditor = tlReadOnly;
                return; 
            }

            _Log?.Invoke($"Init: _ReadOnlyEditor: ({tlReadOnly})");
            // The page is told to leave read-only only when it was read-only before, so false on
            // an editable editor runs no script.
            if (tlReadOnly)
            {
                await this.CoreWebView2.ExecuteScriptAsync("_readOnly(true)");
            }
            else if (_lReadOnlyEditor)
            {
                await this.CoreWebView2.ExecuteScriptAsync("_readOnly(false)");
            }
            _lReadOnlyEditor = tlReadOnly;
            _Log?.Invoke($"End: _ReadOnlyEditor: ({tlReadOnly})");
        }

        public async void _FocusEditor()
        {
            // Calls the page's _focus function; does nothing before initialization.
            if (this.CoreWebView2 == null) { return; }
            _Log?.Invoke("Init: _FocusEditor");
            await this.CoreWebView2.ExecuteScriptAsync("_focus()");
            _Log?.Invoke("End: _FocusEditor");
        }

        public async void _PutDataEditor(string tcData)
        {
            if (this.CoreWebView2 == null) { return; }

            _Log?.Invoke("Init: _PutDataEditor");

            // Passes the data through the page's _putData, then reads the editor back so
            // _EndGetHTML reports the resulting content.
            await this.CoreWebView2.ExecuteScriptAsync("_putData(" + ToJsString(tcData) + ")");
            await this._GetHtml();
            _Log?.Invoke("End: _PutDataEditor");
        }

        public async void _Print(string tcTitulo = "")
        {
            if (this.CoreWebView2 == null) { return; }

            _Log?.Invoke("Init: _Print");
            _PrintBefore?.Invoke();
            // Example: title "Report" gives document.title="Report"; window.print(), and a blank
            // title gives just window.print().
            string lcScript = (!string.IsNullOrWhiteSpace(tcTitulo)? "document.title=" + ToJsString(tcTitulo) + "; ":"") + "window.print()";
            // In editor mode the page's own _print function runs and the title is not applied.
            if (_lNavigateEditor)
            {
                await this.CoreWebView2.ExecuteScriptAsync("_print()");
            }
            else
            {
                await this.CoreWebView2.ExecuteScriptAsync(lcScript);
            }
            _Log?.Invoke("End: _Print");
            _PrintAfter?.Invoke();
        }

        public async void _GenerarPDF(string tcFile)
        {
            if (this.CoreWebView2 == null) { return; }

            _Log?.Invoke("Init: _GenerarPdf");
            // Backgrounds on, no header or footer, scale 1, portrait; only the boolean result is
            // logged and nothing is returned to the caller.
            CoreWebView2PrintSettings loSettings = this.CoreWebView2.Environment.CreatePrintSettings();

            loSettings.ShouldPrintBackgrounds = true;
            loSettings.ShouldPrintHeaderAndFooter = false;

            loSettings.ScaleFactor = 1;
            loSettings.Orientation = CoreWebView2PrintOrientation.Portrait;
            // Writes the PDF to tcFile and yields false when it could not.
            bool lcResultado = await this.CoreWebView2.PrintToPdfAsync(tcFile, loSettings);
            _Log?.Invoke("Resultado: " + lcResultado);
            _Log?.Invoke("End: _GenerarPdf");
        }

        public async Task<CoreWebView2PrintStatus?> _PrintAsync(string tcPrinterName, int tnCopies = 0, string tcTitulo = "")
        {
            // Stays null when the core is missing or printing threw; otherwise holds the status
            // reported by PrintAsync.
            CoreWebView2PrintStatus? printStatus = null;
            CoreWebView2PrintSettings printSettings = null;
            if (this.CoreWebView2 != null)
            {
                _Log?.Invoke("Init: _PrintAsync");

                _PrintBefore?.Invoke();
                if (!string.IsNullOrWhiteSpace(tcTitulo))
                {
                    // The title is set first so it can appear in the printed header, which is
                    // enabled below.
                    await CoreWebView2.ExecuteScriptAsync("document.title=" + ToJsString(tcTitulo) + ";");
                }

                // Print settings
                try
                {
                    printSettings = this.CoreWebView2.Environment.CreatePrintSettings();

                    printSettings.ShouldPrintBackgrounds = true;
                    printSettings.ShouldPrintHeaderAndFooter = true;

                    // An empty name keeps the default printer.
                    if (!string.IsNullOrEmpty(tcPrinterName))
                    {
                        printSettings.PrinterName = tcPrinterName;
                    }

                    // tnCopies is added to the value the new settings start with, e.g. a starting
                    // value of 1 and tnCopies 2 gives 3, and the default 0 keeps the starting
                    // value.
                    printSettings.Copies += tnCopies;
                    // PrintAsync prints without showing a dialog.
                    var r = await CoreWebView2.PrintAsync(printSettings);
                    printStatus = r;
                }
                catch (Exception ex)
                {
                    _Log?.Invoke("Error _PrintAsync " + ex.Message);
                }

                _Log?.Invoke("End: _PrintAsync");
                _PrintAfter?.Invoke();
            }
            
            return printStatus;
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
        }

        private async Task SetHtml(string tcHtml)
        {
            _Log?.Invoke("Init: _SetHtml");
            // Calls the page's _setData with the HTML as a JSON-encoded literal; the core must
            // exist, which callers check first.
            await this.CoreWebView2.ExecuteScriptAsync("_setData(" + ToJsString(tcHtml) + ")");
            // Read-only is applied again after every load while the flag is on.
            if (_lReadOnlyEditor)
            {
                _ReadOnlyEditor(true);
            }
            _Log?.Invoke("End: _SetHtml");
        }

        private async Task ExecuteScriptAsyncDocument(bool tlNavigationCompleted, bool tlIsSuccess = true)
        {
            _Log?.Invoke("Init: ExecuteScriptAsyncDocument");

            try
            {
                // The result is the body's outerHTML as a JSON string literal; when it equals the
                // last one nothing is rebuilt and no completion event is raised.
                string lcHTML = await this.CoreWebView2.ExecuteScriptAsync("document.body.outerHTML");
                if (_cOuterHtml == lcHTML) { return; }
                // Decodes the JSON literal into plain HTML, e.g. "<body>x</body>" with quotes
                // becomes <body>x</body>.
                string lcBody = new JavaScriptSerializer().Deserialize<string>(lcHTML);

                // Genera el documento con los nuevos resultados obtenidos
                HtmlDocument loDocument = GetHtmlDocument(lcBody);
                // Stored only after the document was built, so a failure keeps the old value and
                // the next call tries again.
                _cOuterHtml = lcHTML;
                Document = loDocument;
                // Only refreshes from response events or _RefreshDocument report completion, and
                // they pass an empty URL.
                if (tlNavigationCompleted)
                {
                    _NavigationCompleted?.Invoke(string.Empty, tlIsSuccess);
                }
            }
            catch (Exception ex)
            {
                _Error?.Invoke("Se ha producido un error en el método ExecuteScriptAsyncDocument." + Environment.NewLine + ex.Message);
                // Any failure, including a missing core, clears Document.
                Document = null;
            }
            _Log?.Invoke("End: ExecuteScriptAsyncDocument");
        }

        public async Task _RefreshDocument()
        {
            _Log?.Invoke("Init: _RefreshDocument");

            // Raises _NavigationCompleted with an empty URL when the body changed since the last
            // snapshot.
            await this.ExecuteScriptAsyncDocument(true);

            _Log?.Invoke("End: _RefreshDocument");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached before the base control tears down the core.
                CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the control name and default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WebView";
            this.Size = new System.Drawing.Size(343, 309);
            this.ResumeLayout(false);
        }

        #region Eventos, delegados de la DLL.
        /// <summary>
        /// Signatures of the public events; only _Click_Handler follows the sender and EventArgs
        /// pattern.
        /// </summary>
        public delegate void _NavigationCompleted_Handler(string tcUrl, bool tlIsSuccess);
        public delegate void _NavigationStarting_Handler();
        public delegate void _WebResourceResponseReceived_Handler(int tnHttpResponseStatusCode);
        public delegate void _Error_Handler(string tcError);
        public delegate void _Log_Handler(string tcLog);
        public delegate void _MouseUp_Handler(string tcTipo, string tcValue, string tcId);
        public delegate void _MouseDown_Handler(string tcTipo, string tcValue);
        public delegate void _MouseLeave_Handler();
        public delegate void _KeyPress_Handler(System.Windows.Forms.KeyPressEventArgs e);
        public delegate void _Click_Handler(object sender, System.EventArgs e);
        public delegate void _EndGetHTML_Handler(string tcHtml);
        public delegate void _PrintBefore_Handler();
        public delegate void _PrintAfter_Handler();
        #endregion

        /// <summary>
        /// Shape of the messages posted by the injected scripts: Key is the DOM event name and
        /// Value holds the element and pointer data.
        /// </summary>
        public sealed class JsonObjectMessage
        {
            public string Key { get; set; }
            public JsonObjectValueMessage Value { get; set; }
        }

        public class JsonObjectValueMessage 
        {
            /// <summary>
            /// Kept as text, so the handler compares it with "0".
            /// </summary>
            public string Button { get; set; }
            /// <summary>
            /// X and Y come from the event's screen coordinates and are not used by the handler.
            /// </summary>
            public int X { get; set; }
            public int Y { get; set; }
            public string Id { get; set; }
            public string Name { get; set; }
            public string TagName { get; set; }
            public string InnerText { get; set; }
            /// <summary>
            /// Filled only by keydown messages; 0 otherwise, which the handler skips.
            /// </summary>
            public int KeyCode { get; set; }
        }
    }
}
