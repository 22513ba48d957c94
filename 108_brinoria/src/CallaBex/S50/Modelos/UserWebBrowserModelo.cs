/*
 * Hosts a fiscal-model web page inside a browser control, keeps the page's inputs locked and
 * reacts to the user's clicks. The constructor subscribes to the base control's mouse, navigation
 * and response events and then navigates at once. Each completed navigation that has a loaded body
 * does the following: it raises _LoadedModelo, stops everything if an HTTP 429 was seen, and
 * otherwise starts a short timer that disables the inputs the model's _EditableObjects marks as
 * locked. Button clicks are matched by their label. Download actions poll the page every 1.5
 * seconds until its spinner is gone, an error span appears or the session expires, and then ask
 * the model to fetch the file. Page moves re-run the locking. In certificate-upload mode, Guardar
 * captures the certificate file name that _Save later hands to the model. The model assigned
 * through _ModeloFiscal is shared by almost every path and is cast to ModeloFiscal wherever its
 * concrete members are needed.
 */
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using CallaBex.S50.WebView;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    public class UserWebBrowserModelo : brinoria.objetos.WebView
    {

        private Interficies.IModeloFiscal _oModeloFiscal;
        private Timer _oTimerDonwloadFiles;
        private Timer _oTimerDisableControls;

        /// <summary>
        /// Set only by the Obtener PDF action and passed to the model's download call, then cleared
        /// by each download tick that finishes.
        /// </summary>
        private bool _lJustificante;
        /// <summary>
        /// Countdown of timer ticks to wait for a new page after Siguiente or Atrás; it starts at
        /// 10 and drops by one on each tick that still sees the old input count.
        /// </summary>
        private int _nCambioPagina;
        /// <summary>
        /// Input count seen on the last locking pass, compared during page changes to tell whether
        /// the new page has replaced the old one.
        /// </summary>
        private int _nHtmlElementsCollection;
        private bool _lCambioPagina;
        private bool _lUploadCertificate;
        private bool _lSaveCertificate;
        private string _cUrlModelo = string.Empty;
        private string _cMensajeError = string.Empty;
        private string _cExtension = string.Empty;
        /// <summary>
        /// Latched to true by the first 429 response and never reset, so every later navigation
        /// closes the form.
        /// </summary>
        private bool _lError429;
        private string _cJustificante = string.Empty;
        /// <summary>
        /// Label of the last download or save action; a non-empty value lets _ResultadosDeclaracion
        /// read the page even when the model's action is not Generate.
        /// </summary>
        private string _cAccion = string.Empty;
        private string _cCertificate = string.Empty;
        /// <summary>
        /// True until the first navigation that yields a document body, so the F5 hook and the form
        /// resize happen only once.
        /// </summary>
        private bool _lFirstDocumentCompleted = true;

        public string _Mensaje_Error { get => _cMensajeError; set => _cMensajeError = value; }

        public delegate void _LoadedModelo_Handler();
        public event _LoadedModelo_Handler _LoadedModelo;
        private void LoadedModelo()
        {
            if (_LoadedModelo != null)
            {
                _LoadedModelo();
            }
        }

        /// <summary>
        /// Setting a non-null model casts it to ModeloFiscal, so any other IModeloFiscal
        /// implementation throws InvalidCastException here; a null value leaves the
        /// certificate-upload flag as it was.
        /// </summary>
        public IModeloFiscal _ModeloFiscal
        {
            get
            {
                return _oModeloFiscal;
            }
            set
            {
                _oModeloFiscal = value;
                if (_oModeloFiscal != null)
                {
                    _lUploadCertificate = ((ModeloFiscal)_oModeloFiscal)._AccionModelo == eComplianceAcciones.UploadCertificate;
                }
            }
        }

        public UserWebBrowserModelo(string tcUrlModelo)
        {
            _cUrlModelo = tcUrlModelo;
            SubscripcionEventos();
            _ContextMenuEnabled = false;
            _ResponseReceived = true;
            _AutoRefreshDocument = true;
            _OpenLinkDefaultBrowser = false;
            _CancelNewWindowRequested = true;
            _AreBrowserAcceleratorKeysEnabled = false;
            // Navigation starts before any model can be assigned, yet the handlers it triggers
            // dereference _oModeloFiscal once a 429 arrives or the page has more than ten inputs,
            // so the model needs to be set through _ModeloFiscal by then.
            Navigate(_cUrlModelo);
        }
        
        private void SubscripcionEventos()
        {
            _MouseDown += new _MouseDown_Handler(UserWebBrowserModelo__MouseDown);
            _NavigationCompleted += new _NavigationCompleted_Handler(UserWebBrowserModelo__NavigationCompleted);
            _WebResourceResponseReceived += new _WebResourceResponseReceived_Handler(UserWebBrowserModelo__WebResourceResponseReceived);
        }

        /// <summary>
        /// Removing with fresh delegate instances works because delegate equality compares target
        /// and method, so these undo the subscriptions made in SubscripcionEventos.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            _MouseDown -= new _MouseDown_Handler(UserWebBrowserModelo__MouseDown);
            _NavigationCompleted -= new _NavigationCompleted_Handler(UserWebBrowserModelo__NavigationCompleted);
            _WebResourceResponseReceived -= new _WebResourceResponseReceived_Handler(UserWebBrowserModelo__WebResourceResponseReceived);
        }

        /// <summary>
        /// Returns the latched 429 flag; when it is set, the host form is made fully transparent
        /// before the model is told and the form is closed.
        /// </summary>
        private bool TooManyRequests()
        {
            bool llReturn = _lError429;
            if (llReturn)
            {
                Form loForm = this.FindForm();
                if (loForm != null)
                {
                    if (loForm is FormBase)
                    {
                        ((FormBase)loForm).Opacity = 0;
                    }
                }
                ((ModeloFiscal)_oModeloFiscal)._TooManyRequests();
                Close(true);
            }
            return llReturn;
        }

        private void ChangeSizeCertificate()
        {
            if (_lUploadCertificate)
            {
                // Uses the page body's size so the form fits the upload page, falling back to 800
                // by 660 for any dimension that is zero; for example, a 0 by 500 body gives 800 by
                // 500.
                var loSize = this.Document.Body.ClientRectangle.Size;
                loSize.Width = loSize.Width > 0 ? loSize.Width : 800;
                loSize.Height = loSize.Height > 0 ? loSize.Height : 660;
                Form loForm = this.FindForm();
                if (loForm != null)
                {
                    if (loForm.ClientSize != loSize)
                    {
                        loForm.ClientSize = loSize;
                    }
                }
            }
        }
        private void UserWebBrowserModelo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

            // Marking F5 as an input key makes the control receive it as ordinary key input.
            if (e.KeyCode == Keys.F5)
            {
                e.IsInputKey = true;
            }
        }
        
        private void TimerDesactivarControles()
        {
            if (_oTimerDisableControls == null)
            {
                _oTimerDisableControls = new Timer();
                // The interval is fixed only when the timer is created: 100 ms when a page change
                // is pending, so ten waiting ticks last about a second, otherwise 1 ms.
                _oTimerDisableControls.Interval = _nCambioPagina > 0 ? 100 : 1;
                _oTimerDisableControls.Tick += new EventHandler(TimerDesactivarControles_Tick);
            }
            if (_oTimerDisableControls != null && !_oTimerDisableControls.Enabled)
            {
                _oTimerDisableControls.Start();
            }
        }

        private void TimerDesactivarControles_Tick(Object sender, EventArgs e)
        {
            // Stops once a locking pass has run on a form with more than ten inputs, or once the
            // page-change countdown reaches zero; otherwise the timer keeps ticking, including
            // while the page has ten inputs or fewer.
            if (DesactivarControles() || (_lCambioPagina && _nCambioPagina == 0))
            {
                if (_lCambioPagina)
                {
                    _lCambioPagina = false;
                    _nCambioPagina = 0;
                }
                // Disposing and nulling the timer lets the next call build a new one whose
                // interval matches the state at that moment.
                TimerDisableControlsDispose();
            }
        }

        private void TimerDisableControlsDispose()
        {
            if (_oTimerDisableControls != null)
            {
                _oTimerDisableControls.Stop();
                _oTimerDisableControls.Dispose();
                _oTimerDisableControls = null;    
            }
        }
        
        private void TimerDownloadFiles()
        {
            if (_oTimerDonwloadFiles == null)
            {
                _oTimerDonwloadFiles = new Timer();
                // Each tick checks the page state, so the download fires on the first tick where
                // the page no longer reports work, at least 1.5 seconds after the click.
                _oTimerDonwloadFiles.Interval = 1500;
                _oTimerDonwloadFiles.Tick += new EventHandler(TimerDonwloadFiles_Tick);
            }
            if (!_oTimerDonwloadFiles.Enabled)
            {
                _oTimerDonwloadFiles.Start();
            }
        }

        /// <summary>
        /// Always returns true; the inputs are read only with a loaded body and a live session, and
        /// only when an action is pending or the model's action is Generate.
        /// </summary>
        public bool _ResultadosDeclaracion()
        {
            bool llReturn = true;
            if (this.Document != null && this.Document.Body != null && !SesionExpirada())
            {
                if (!string.IsNullOrWhiteSpace(_cAccion) || ((ModeloFiscal)_oModeloFiscal)._AccionModelo == eComplianceAcciones.Generate)
                {
                    var loResultadoDeclaracion = new Dictionary<string, object>();
                    var loElements = this.Document.GetElementsByTagName("input");
                    if (loElements != null && loElements.Count > 0)
                    {
                        foreach (HtmlElement loHtmlElement in loElements)
                        {
                            if (!string.IsNullOrWhiteSpace(loHtmlElement.Id))
                            {
                                // Each input with an id becomes one entry mapping the id to its
                                // value attribute; two inputs sharing an id make Dictionary.Add
                                // throw ArgumentException.
                                loResultadoDeclaracion.Add(loHtmlElement.Id, loHtmlElement.GetAttribute("value"));
                            }
                        }
                    }
                    // Replaces the model's result with the fresh dictionary, which is empty when
                    // the page has no identified inputs.
                    _oModeloFiscal._ResultadoDeclaracion = loResultadoDeclaracion;
                }
            }
            return llReturn;
        }

        private void TimerDonwloadFiles_Tick(object sender, EventArgs e)
        {
            // llWorking holds whether the session expired; the tick proceeds when it has expired
            // or when Working reports the page idle.
            bool llWorking = SesionExpirada();
            if (llWorking || !Working())
            {
                _cAccion = string.Empty;
                // The timer is stopped before the model call, so no later tick repeats the
                // download.
                TimerDispose();
                if (llWorking)
                {
                    ComunicarSesionExpirada();
                }
                else
                {
                    ((ModeloFiscal)_oModeloFiscal)._DownloadFile(_cExtension, _lJustificante);
                }
                _lJustificante = false;
            }
        }

        private void ComunicarSesionExpirada()
        {
            ((ModeloFiscal)_oModeloFiscal)._ComunicacionCompliance(eComplianceStates.ExpiratedSession, new List<string> { "Sesión expirada" });
        }

        private void TimerDispose()
        {
            if (_oTimerDonwloadFiles != null)
            {
                _oTimerDonwloadFiles.Stop();
                _oTimerDonwloadFiles.Dispose();
            }
        }

        /// <summary>
        /// Refreshes the document first, then counts the page as busy only while the session is
        /// alive, the carbon spinner element is present and no 'revise los errores' span shows, so
        /// a validation error also ends the wait.
        /// </summary>
        private bool Working()
        {
            _RefreshDocument();
            return !SesionExpirada() && WorkingCarbonSpinner() && !FindElementByTagName("SPAN", "revise los errores");
        }

        private bool WorkingCarbonSpinner()
        {
            return FindElementByTagName("DIV", "carbon-spinner");
        }

        private bool SesionExpirada()
        {
            return FindElementByTagName("DIV", "La sesión ha expirado");
        }

        private void FindJustificante()
        {
            HtmlElement loHtmlElement = this.Document.GetElementById("complementary_substitute_number");
            _cJustificante = string.Empty;
            if (loHtmlElement != null)
            {
                string[] laArrayHtml = loHtmlElement.OuterHtml.Split(' ');
                if (laArrayHtml.Contains("value"))
                {
                    var lcValue = laArrayHtml.FirstOrDefault(valor => valor.Contains("value"));
                    if (lcValue != null)
                    {
                        var laValue = lcValue.Split('=');
                        if (laValue != null && laValue.Count() > 1)
                        {
                            _cJustificante = lcValue.Replace("\\", "");
                        }
                    }
                }
            }
        }

        private bool DesactivarControles()
        {
            bool llExistController = false;

            if (this.Document != null && this.Document.Body != null)
            {
                var loElements = this.Document.GetElementsByTagName("input");
                // Pages with ten inputs or fewer are left untouched and the pass reports false, so
                // the timer keeps trying.
                if (this.Document.GetElementsByTagName("input").Count > 10 && loElements != null && loElements.Count > 0)
                {
                    // During a page change, an unchanged input count means the old page is still
                    // shown, so the countdown drops by one and the pass reports false; ten such
                    // ticks take it from 10 to 0, after which the tick handler stops.
                    if (_lCambioPagina && _nHtmlElementsCollection == loElements.Count)
                    {
                        _nCambioPagina = _nCambioPagina > 0 ? _nCambioPagina - 1 : _nCambioPagina;
                        return false;
                    }
                    llExistController = loElements.Count > 0;
                    var loEditableObjects = _oModeloFiscal._EditableObjects;
                    // When the model marks any entry TextBoxsEditables, only ids marked
                    // Id_NoEditable are locked and every other input stays editable.
                    if (loEditableObjects.ContainsValue("TextBoxsEditables"))
                    {
                        DesactivarControlesByID();
                    }
                    else
                    {
                        foreach (HtmlElement loHtmlElement in loElements)
                        {
                            // Otherwise, every enabled text input not listed by id is locked,
                            // provided it is not a dropdown or is a dropdown named by a
                            // Dropdown_NoEditable key; everything else falls to
                            // DesactivarElemento.
                            if (loHtmlElement.GetAttribute("type") == "text" && !loEditableObjects.ContainsKey(loHtmlElement.Id) && ControlarElementoDropDown(loHtmlElement) && loHtmlElement.Enabled)
                            {
                                DisableElementById(loHtmlElement.Id);
                            } 
                            else
                            {
                                DesactivarElemento(loHtmlElement);
                            }
                        }
                    }
                    // Stored for the next page-change comparison.
                    _nHtmlElementsCollection = loElements.Count;
                }
            }
            return llExistController;
        }

        private bool DesactivarControlesByID()
        {
            // ToDictionary snapshots the filter before the loop; keys not found on the page are
            // skipped by DesactivarControlByID.
            foreach (var kvp in _oModeloFiscal._EditableObjects.Where(kvp => kvp.Value == "Id_NoEditable").ToDictionary(kvp => kvp.Key, kvp => kvp.Value))
            {
                DesactivarControlByID(kvp.Key);
            }
            return true;
        }

        /// <summary>
        /// Returns true for non-dropdown elements; a dropdown counts only when its outer HTML
        /// contains the key of some Dropdown_NoEditable entry.
        /// </summary>
        private bool ControlarElementoDropDown(HtmlElement toElement)
        {
            if (toElement.OuterHtml.Contains("dropdown"))
            {
                foreach (var kvp in _oModeloFiscal._EditableObjects.Where(kvp => kvp.Value == "Dropdown_NoEditable").ToDictionary(kvp => kvp.Key, kvp => kvp.Value))
                {
                    if (toElement.OuterHtml.Contains(kvp.Key))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        private void DesactivarElemento(HtmlElement toElement)
        {
            if (!toElement.Enabled) { return; }

            var loEditableObjects = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(toElement.Id))
            {
                loEditableObjects = _oModeloFiscal._EditableObjects.Where(kvp => (kvp.Value == "Id_NoEditable" && kvp.Key == toElement.Id)).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
            if (loEditableObjects.Count == 0 && toElement.OuterHtml.Contains("dropdown"))
            {
                loEditableObjects = _oModeloFiscal._EditableObjects.Where(kvp => (kvp.Value == "Dropdown_NoEditable" && kvp.Key == "todos")).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
            if (loEditableObjects.Count > 0)
            {
                DisableElementById(toElement.Id);
            }
        }

        private bool DesactivarControlByID(string tcId)
        {
            bool llActivateDesactivate = false;
            HtmlElement loElement = this.Document.GetElementById(tcId);
            if (loElement != null)
            {
                DisableElementById(loElement.Id);
                llActivateDesactivate = true;
            }

            return llActivateDesactivate;
        }

        private bool FindElementByTagName(string tcTagName, string tcOuterHtml)
        {
            var lcInnerText = string.Empty;
            return FindElementByTagName(tcTagName, tcOuterHtml, ref lcInnerText);
        }

        /// <summary>
        /// Stops at the first element of the tag whose outer HTML contains the text as a
        /// case-sensitive substring and copies its inner text to the ref argument; with no document
        /// or no match, the ref value is left unchanged and false is returned.
        /// </summary>
        private bool FindElementByTagName(string tcTagName, string tcOuterHtml, ref string tcInnerText)
        {
            var llFound = false;
            if (this.Document != null)
            {
                var loElements = this.Document.GetElementsByTagName(tcTagName);
                if (loElements != null && loElements.Count > 0)
                {
                    foreach (HtmlElement loHtmlElement in loElements)
                    {
                        if (loHtmlElement.OuterHtml != null && loHtmlElement.OuterHtml.Contains(tcOuterHtml))
                        {
                            tcInnerText = loHtmlElement.InnerText;
                            llFound = true;
                            break;
                        }
                    }
                }
            }
            return llFound;
        }

        /// <summary>
        /// Arms the countdown at 10 before starting the timer, so a newly created timer picks the
        /// 100 ms interval.
        /// </summary>
        private void CambioPagina()
        {
            _lCambioPagina = true;
            _nCambioPagina = 10;
            TimerDesactivarControles();
        }

        private void MouseDownButton(string lcAccion)
        {
            _lJustificante = false;

            // In certificate-upload mode, any label containing 'terminar' or 'volver' in any case
            // is handled as Terminar y volver, and the certificate is marked to be saved without
            // the error check in _Save.
            if (_lUploadCertificate && lcAccion != null && TerminarYVolver(lcAccion))
            {
                _lSaveCertificate = true;
                lcAccion = "Terminar y volver";
            }
            switch (lcAccion)
            {
                // Only the PDF action flags the download as a justificante.
                case "Obtener PDF":
                    _cExtension = "pdf";
                    _cAccion = lcAccion;
                    _lJustificante = true;
                    TimerDownloadFiles();
                    break;
                case "Generar presentación":
                    // The extension comes from the model's generation setting rather than a fixed
                    // value.
                    _cExtension = ((ModeloFiscal)_oModeloFiscal)._cExtensionGeneracion;
                    _cAccion = lcAccion;
                    TimerDownloadFiles();
                    break;
                case "Generar borrador":
                    _cExtension = "pdf";
                    _cAccion = lcAccion;
                    TimerDownloadFiles();
                    break;
                // Both close actions close the host form only in certificate-upload mode; see
                // Close.
                case "Cerrar":
                    Close();
                    break;
                case "Terminar y volver":
                    Close();
                    break;
                case "Siguiente":
                case "Atrás":
                    CambioPagina();
                    break;
                case "Guardar":
                    // Captures the certificate name before recording the action; outside upload
                    // mode nothing is captured.
                    HtmlElementGuardar();
                    _cAccion = lcAccion;
                    break;
                case "Elegir fichero":
                    if (_lUploadCertificate)
                    {
                        _cAccion = lcAccion;
                    }
                    break;
            }
        }

        /// <summary>
        /// An exact match returns at once; otherwise the label is lowered and searched, so 'Volver
        /// al inicio' becomes 'volver al inicio' and matches on 'volver'.
        /// </summary>
        private bool TerminarYVolver(string tcAccion)
        {
            bool llReturn = tcAccion == "Terminar y volver";
            if (llReturn)
            {
                return llReturn;
            }
            var lcAccion = tcAccion.ToLower();
            llReturn = llReturn || lcAccion.Contains("terminar");
            llReturn = llReturn || lcAccion.Contains("volver");
            return llReturn;
        }

        /// <summary>
        /// Hands the captured certificate name to the model only in upload mode and only when a
        /// name was captured; after Terminar y volver it is stored directly, otherwise only when
        /// the page shows none of four error markers.
        /// </summary>
        protected internal void _Save()
        {
            if (_lUploadCertificate)
            {
                if (!String.IsNullOrWhiteSpace(_cCertificate))
                {
                    if (_lSaveCertificate)
                    {
                        ((ModeloFiscal)_oModeloFiscal)._Certificate = _cCertificate;
                    }
                    else if (!FindElementByTagName("DIV", "Existen errores") && !FindElementByTagName("DIV", "Error") && !FindElementByTagName("SPAN", "revise los errores") && !FindElementByTagName("SPAN", "error encontrado"))
                    {
                        ((ModeloFiscal)_oModeloFiscal)._Certificate = _cCertificate;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the host form only when it is a FormBase, and only in upload mode or after a 429.
        /// </summary>
        private void Close(bool tlTooManyRequests = false)
        {
            if (_lUploadCertificate || tlTooManyRequests)
            {
                Form loForm = this.FindForm();
                if (loForm != null)
                {
                    if (loForm is FormBase)
                    {
                        ((FormBase)loForm).Close();
                    }
                }
            }
        }

        private void HtmlElementGuardar()
        {
            if (_lUploadCertificate)
            {
                var lcBodyText = "";
                _RefreshDocument();
                // The span whose outer HTML mentions .p12, or failing that .pfx, supplies its
                // inner text as the certificate name; with neither, _cCertificate becomes empty
                // and _Save stores nothing.
                FindElementByTagName("SPAN", ".p12", ref lcBodyText);
                if (string.IsNullOrWhiteSpace(lcBodyText))
                {
                    FindElementByTagName("SPAN", ".pfx", ref lcBodyText);
                }
                _cCertificate = lcBodyText;
            }
        }

        private void StateDocumentCompleted()
        {
            LoadedModelo();
        }

        private void ShowPDFPresentacion(HtmlElement toHtmElement)
        {
            string lcUrl = string.Empty;
            if (toHtmElement != null)
            {
                if (toHtmElement.TagName == "A")
                {
                    lcUrl = toHtmElement.GetAttribute("href");
                }
            } 
            if (!string.IsNullOrWhiteSpace(lcUrl))
            {
                Process.Start(lcUrl);
            }
        }

        private void Body_Drag(object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = false;
        }

        private bool Working(bool tlMensaje = true)
        {
            if (SesionExpirada())
            { 
                ComunicarSesionExpirada();
                return false;
            }
            bool llWorking = WorkingCarbonSpinner();
            if (llWorking && tlMensaje)
            {
                var lcMensaje = "";
                switch (_cAccion)
                {
                    case "Generar borrador":
                        lcMensaje = "la generación del borrador";
                        break;
                    case "Generar presentación":
                        lcMensaje = "la generación del fichero de la presentación";
                        break;
                    case "Guardar":
                        lcMensaje = "la actualización del modelo";
                        break;
                }
                FUNCTIONS._MessageBox("Espere un momento, no ha finalizado " + lcMensaje + ".", _oModeloFiscal._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return llWorking;
        }

        #region EVENTOS
        private void UserWebBrowserModelo__WebResourceResponseReceived(int tnHttpResponseStatusCode)
        {
            // Once a 429 is seen, later statuses are ignored, so a following success cannot clear
            // the flag.
            if (_lError429)
            {
                return;
            }
            _lError429 = tnHttpResponseStatusCode == 429;
        }

        private void UserWebBrowserModelo__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            // _LoadedModelo fires on every completed navigation, even one that failed or has no
            // body; tlIsSuccess is not checked.
            StateDocumentCompleted();
            if (this.Document != null && this.Document.Body != null)
            {
                // The 429 check comes first, so a throttled page is neither hooked nor locked.
                if (TooManyRequests())
                {
                    return;
                }
                if (_lFirstDocumentCompleted)
                {
                    this.PreviewKeyDown += new PreviewKeyDownEventHandler(UserWebBrowserModelo_PreviewKeyDown);
                }
                // Every loaded page gets a locking pass, not just the first.
                TimerDesactivarControles();
                if (_lFirstDocumentCompleted)
                {
                    this.ChangeSizeCertificate();
                }
                _lFirstDocumentCompleted = false;
            }
        }

        private void UserWebBrowserModelo__MouseDown(string tcTipo, string tcValue)
        {
            // Only buttons and links dispatch actions; tcValue carries their label, which is
            // matched against the texts in MouseDownButton.
            if (tcTipo == "BUTTON" || tcTipo == "A")
            {
                MouseDownButton(tcValue);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The guard keeps the cleanup from running twice; failures in it are swallowed, so
            // base disposal still runs.
            if (!IsDisposed && !Disposing)
            {
                try
                {
                    TimerDispose();
                    TimerDisableControlsDispose();
                    CancelarSubscripcionEventos();
                    // Navigating to about:blank unloads the fiscal page before the control goes
                    // away.
                    Navigate("about:blank");
                }
                catch (Exception){}
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Exposes the parameterless Working check, which shows no message.
        /// </summary>
        public bool _Working()
        {
            return Working();
        }
    }
}
