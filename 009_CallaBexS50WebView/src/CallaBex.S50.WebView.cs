/*
 * Hosts a browser control whose type lives in a separate assembly loaded at run time, so this
 * project needs no compile-time reference to it. On creation it finds or loads
 * CallaBex.S50.WebView2.dll and asks that assembly's WebViewController whether the Edge WebView2
 * runtime is installed. It then creates the inner WebView2 control by reflection, docks it, pushes
 * the options and virtual host mappings stored here, and wires its events to local forwarding
 * methods. Public members forward to the inner control through dynamic binding, and most log
 * instead when it does not exist. Every log message goes through _LogWebView, and a runtime
 * installer can be run silently on a BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CallaBex.S50.WebView
{
    public partial class WebView : UserControl
    {
        /// <summary>
        /// Inserted into the install error message in InstallRuntime, to name the component the
        /// user should install by hand.
        /// </summary>
        private const string RUNTIMEWEBVIEW = @"Runtime del WebView2 de Microsoft Edge";
        /// <summary>
        /// Assembly found or loaded by LoadAssemblyWebView. While it is null, the next call
        /// searches again.
        /// </summary>
        private System.Reflection.Assembly _oAssemblyGetView2;
        /// <summary>
        /// Typed dynamic because its type is only known once the assembly is loaded, so member
        /// calls are bound at run time and throw if a member is missing. It stays null until
        /// InstanciarWebView succeeds and is null again after Dispose, which is why most members
        /// test it first.
        /// </summary>
        private dynamic _oWebView2 = null;
        private System.Type _oTypeWebView2 = null;
        /// <summary>
        /// Created by GetTypeWebViewController and used only to ask for the runtime version in
        /// IsRunTimeInstalled.
        /// </summary>
        private dynamic _oWebViewController = null;
        private System.Type _oTypeWebViewController = null;
        private bool _lScriptErrorsSuppressed = false;
        private bool _lOpenNewWindowDefaultBrowser = false;
        private bool _lCancelNewWindowRequested = false;
        private bool _lResponseReceived = false;
        private bool _lAutoRefreshDocument = false;
        private BackgroundWorker _oBackgroundWorker = null;
        /// <summary>
        /// Set by DoInstallRuntime and cleared in RunWorkerCompleted, so that only one install runs
        /// at a time.
        /// </summary>
        private bool _lBackgroudWorkerIsRunning = false;
        /// <summary>
        /// Set from the worker result when an install finishes.
        /// </summary>
        private bool _lRuntimeInstalled = false;
        /// <summary>
        /// Returns null while the inner control does not exist.
        /// </summary>
        public HtmlDocument Document => _oWebView2 != null ? _oWebView2.Document : null;
        /// <summary>
        /// Unlike the options below, this value is stored only while the inner control exists, and
        /// InstanciarWebView does not push it. Setting it before creation therefore leaves it
        /// false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ScriptErrorsSuppressed { get => _lScriptErrorsSuppressed; set { if (_oWebView2 != null) { _oWebView2.ScriptErrorsSuppressed = value; _lScriptErrorsSuppressed = value; } } }
        /// <summary>
        /// Each option with a backing field keeps its value before the inner control exists. The
        /// setter stores the value first and forwards it only when the control is present, and
        /// InstanciarWebView copies every stored value across at creation.
        /// </summary>
        private bool _lOpenLinkDefaultBrowser = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OpenLinkDefaultBrowser { get => _lOpenLinkDefaultBrowser; set { _lOpenLinkDefaultBrowser = value; if (_oWebView2 != null) _oWebView2._OpenLinkDefaultBrowser = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OpenNewWindowDefaultBrowser { get => _lOpenNewWindowDefaultBrowser; set { _lOpenNewWindowDefaultBrowser = value; if (_oWebView2 != null) _oWebView2._OpenNewWindowDefaultBrowser = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _CancelNewWindowRequested { get => _lCancelNewWindowRequested; set { _lCancelNewWindowRequested = value; if (_oWebView2 != null) _oWebView2._CancelNewWindowRequested = value; } }
        private bool _lContextMenuEnabled = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ContextMenuEnabled { get => _lContextMenuEnabled; set { _lContextMenuEnabled = value; if (_oWebView2 != null) _oWebView2._ContextMenuEnabled = value; } }

        private bool _lAreBrowserAcceleratorKeysEnabled = true;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _AreBrowserAcceleratorKeysEnabled { get => _lAreBrowserAcceleratorKeysEnabled; set { _lAreBrowserAcceleratorKeysEnabled = value; if (_oWebView2 != null) _oWebView2._AreBrowserAcceleratorKeysEnabled = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ResponseReceived { get => _lResponseReceived; set { _lResponseReceived = value; if (_oWebView2 != null) _oWebView2._ResponseReceived = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _AutoRefreshDocument { get => _lAutoRefreshDocument; set { _lAutoRefreshDocument = value; if (_oWebView2 != null) _oWebView2._AutoRefreshDocument = value; } }
        /// <summary>
        /// Pushed to the inner control before its events are wired. A change made after creation is
        /// forwarded directly by the setter.
        /// </summary>
        private string _cUserDataFolder = string.Empty;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _UserDataFolder { get => _cUserDataFolder; set { _cUserDataFolder = value; if (_oWebView2 != null) _oWebView2._UserDataFolder = value; } }
        /// <summary>
        /// Folder and file name of the runtime installer. They are set by _InstallRuntime and
        /// combined in InstallRuntime.
        /// </summary>
        private string _cPathRuntime = "";
        private string _cExecutableRuntime = "";

        /// <summary>
        /// Holds the latest text sent through _LogWebView, not only errors, because every log call
        /// overwrites it.
        /// </summary>
        public string _Mensaje_Error = string.Empty;

        /// <summary>
        /// Alias-to-folder pairs kept here until InstanciarWebView hands them to the inner control.
        /// </summary>
        private Dictionary<string, string> _dicVirtualHostNameMappings = new Dictionary<string, string>();
        /// <summary>
        /// These signatures must match the inner control's event handler types exactly.
        /// EventhandlerWebView builds delegates of those types from the local forwarding methods by
        /// reflection.
        /// </summary>
        public delegate void _Click_Handler(object sender, EventArgs e);
        public delegate void _EndGetHTML_Handler(string tcHtml);
        public delegate void _KeyPress_Handler(KeyPressEventArgs e);
        public delegate void _Log_Handler(string tcLog);
        public delegate void _MouseDown_Handler(string tcTipo, string tcValue);
        public delegate void _MouseLeave_Handler();
        public delegate void _MouseUp_Handler(string tcTipo, string tcValue, string tcId);
        public delegate void _NavigationCompleted_Handler(string tcUrl, bool tlIsSuccess);
        public delegate void _NavigationStarting_Handler();
        public delegate void _PrintAfter_Handler();
        public delegate void _PrintBefore_Handler();
        public delegate void _WebResourceResponseReceived_Handler(int tnHttpResponseStatusCode);
        /// <summary>
        /// Each event is raised by the matching forwarding method below, when the inner control
        /// raises its event of the same name.
        /// </summary>
        public event _NavigationStarting_Handler _NavigationStarting;
        public event _NavigationCompleted_Handler _NavigationCompleted;
        public event _MouseUp_Handler _MouseUp;
        public event _MouseDown_Handler _MouseDown;
        public event _MouseLeave_Handler _MouseLeave;
        public event _WebResourceResponseReceived_Handler _WebResourceResponseReceived;
        public event _KeyPress_Handler _KeyPress;
        public event _Click_Handler _ContentClick;
        public event _EndGetHTML_Handler _EndGetHTML;
        public event _Log_Handler _Log;
        public event _PrintBefore_Handler _PrintBefore;
        public event _PrintAfter_Handler _PrintAfter;
        /// <summary>
        /// Placed in DoWorkEventArgs.Result so that RunWorkerCompleted can check the value's type
        /// before reading it.
        /// </summary>
        public struct WebviewResultadoBackgroundWorker
        {
            public bool _Resultado;
        }
        /// <summary>
        /// Calls the overridable _Inicializar hook first, then creates the inner control unless
        /// DesignMode reports that the designer is hosting it.
        /// </summary>
        public WebView()
        {
            _Inicializar();
            if (!DesignMode)
            {
                InstanciarWebView();
            }
        }

        /// <summary>
        /// Only loads the assembly and checks the runtime. The inner control is not created, so
        /// _Initialize must run before navigation works.
        /// </summary>
        public WebView(bool tlValidateRuntime)
        {
            _Inicializar();
            IsRunTimeInstalled();
        }
        /// <summary>
        /// A blank alias or path is ignored, and a repeated alias replaces the old path. Mappings
        /// reach the inner control only inside InstanciarWebView, so one added after creation stays
        /// in the dictionary only.
        /// </summary>
        public void AddVirtualHostNameMapping(string alias, string ruta)
        {
            if (string.IsNullOrWhiteSpace(alias) || string.IsNullOrWhiteSpace(ruta))
            {
                return;
            }
            if (_dicVirtualHostNameMappings.ContainsKey(alias))
            {
                _dicVirtualHostNameMappings[alias] = ruta;
                return;
            }
            _dicVirtualHostNameMappings.Add(alias, ruta);
        }
        /// <summary>
        /// True once the inner control exists. It becomes false again after Dispose.
        /// </summary>
        public bool _WebViewOk => _oWebView2 != null;
        /// <summary>
        /// Returns at once when the inner control exists, so repeated calls create it only once. A
        /// failed attempt leaves it null, so a later call tries again.
        /// </summary>
        public void _Initialize()
        {
            if (_oWebView2 != null)
            {
                return;
            }
            InstanciarWebView();
        }
        public void _RefreshDocument()
        {
            if (_oWebView2 != null)
            {
                _oWebView2._RefreshDocument();
            }
        }
        public void DisableElementById(string tcId)
        {
            if (_oWebView2 != null)
            {
                _oWebView2.DisableElementById(tcId);
            }
        }
        public void _Print(string tcTitulo = "")
        {
            _oWebView2?._Print(tcTitulo);
        }

        public void GenerarPDF(string tcFile)
        {
            if (_oWebView2 != null)
            {
                _oWebView2._GenerarPDF(tcFile);
            }
        }
        /// <summary>
        /// Returns null when there is no inner control. Otherwise it returns the inner control's
        /// result, typed object because the call is bound dynamically.
        /// </summary>
        public object _PrintAsync(string tcPrinterName, int tnCopies = 0, string tcTitulo = "")
        {
            if (_oWebView2 == null)
            {
                return null;
            }
            return _oWebView2._PrintAsync(tcPrinterName, tnCopies, tcTitulo);
        }
        /// <summary>
        /// The type is looked up by full name. If it is absent, GetType gives null and
        /// CreateInstance throws; that exception is logged here and _oWebView2 stays null. An
        /// existing instance is kept rather than replaced.
        /// </summary>
        private void GetTypeWebView(System.Reflection.Assembly toAssembly)
        {
            try
            {
                _oTypeWebView2 = toAssembly.GetType("CallaBex.S50.WebView2.WebView2");
                if (_oWebView2 == null)
                {
                    _oWebView2 = Activator.CreateInstance(_oTypeWebView2);
                }
            }
            catch (System.Exception loError)
            {
                _LogWebView($"Se ha producido un error al instanciar el componente WebView2 {loError.Message}");
            }
        }
        /// <summary>
        /// Same pattern as GetTypeWebView. A failure is logged, which also fills _Mensaje_Error,
        /// and IsRunTimeInstalled later relies on that.
        /// </summary>
        private void GetTypeWebViewController(System.Reflection.Assembly toAssembly)
        {
            try
            {
                _oTypeWebViewController = toAssembly.GetType("CallaBex.S50.WebView2.WebViewController");
                if (_oWebViewController == null)
                {
                    _oWebViewController = Activator.CreateInstance(_oTypeWebViewController);
                }
            }
            catch (System.Exception loError)
            {
                _LogWebView($"Se ha producido un error al instanciar el WebViewController {loError.Message}");
            }
        }
        /// <summary>
        /// Returns the cached assembly when there is one. Otherwise it uses an assembly already
        /// loaded in the current AppDomain whose manifest module name equals the DLL file name, but
        /// only when exactly one matches. With none or several, it loads the file from the folder
        /// of the assembly that contains this class. The result is cached even when it is null, and
        /// a null cache causes a fresh search next time.
        /// </summary>
        private System.Reflection.Assembly LoadAssemblyWebView()
        {
            if (_oAssemblyGetView2 != null)
            {
                return _oAssemblyGetView2;
            }
            System.Reflection.Assembly loAssembleScalaNever = null;
            string lcDllWebView = "CallaBex.S50.WebView2.dll";
            System.Collections.Generic.List<Assembly> loAssemblies = System.AppDomain.CurrentDomain.GetAssemblies().Where(x => x.ManifestModule.ToString() == lcDllWebView).ToList();
            System.Collections.Generic.IEnumerable<System.Reflection.Assembly> laAssemblies = loAssemblies;
            laAssemblies = loAssemblies;
            // For example, if two copies are loaded, Count is 2 and the file next to this assembly
            // is loaded instead.
            if (laAssemblies != null && laAssemblies.Count() == 1)
            {
                loAssembleScalaNever = laAssemblies.First();
            }
            else
            {
                string lcRuta = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location), lcDllWebView);
                if (System.IO.File.Exists(lcRuta))
                {
                    loAssembleScalaNever = LoadAssembly(lcRuta);
                }
                else
                {
                    _LogWebView($"No se ha encontrado la librería para la carga del navegador WebView2.");
                }
            }
            _oAssemblyGetView2 = loAssembleScalaNever;
            return loAssembleScalaNever;
        }
        /// <summary>
        /// Tries three loaders in turn, each only if the previous one produced nothing. First
        /// Assembly.LoadFrom, then the raw bytes loaded through a new AppDomain named after the
        /// path, then Assembly.LoadFile. Exceptions are swallowed, so the caller sees only null
        /// when all three fail.
        /// </summary>
        private System.Reflection.Assembly LoadAssembly(string tcPathFileDll)
        {

            System.Reflection.Assembly loAssembly = null;
            try
            {
                loAssembly = Assembly.LoadFrom(tcPathFileDll);
            }
            catch (System.Exception)
            {
            }
            if (loAssembly == null)
            {
                try
                {
                    AppDomain loAppDomain = AppDomain.CreateDomain(tcPathFileDll);
                    loAssembly = loAppDomain.Load(System.IO.File.ReadAllBytes(tcPathFileDll));
                }
                catch
                {

                }
            }
            if (loAssembly == null)
            {
                try
                {
                    loAssembly = Assembly.LoadFile(tcPathFileDll);
                }
                catch (System.Exception)
                {
                }
            }
            return loAssembly;
        }
        public bool _IsRunTimeInstalled()
        {
            return IsRunTimeInstalled();
        }
        /// <summary>
        /// Loads the assembly, creates the controller and returns the _RuntimeInstalado flag of the
        /// object from _GetVersion. Each failure logs a message tagged with a step number: 1 means
        /// no assembly, 2 means no controller, 3 means the runtime was not reported, 4 means an
        /// exception. The method returns false on every failure.
        /// </summary>
        private bool IsRunTimeInstalled()
        {
            bool llResult = false;
            try
            {
                LoadAssemblyWebView();
                if (_oAssemblyGetView2 != null)
                {
                    GetTypeWebViewController(_oAssemblyGetView2);
                    if (_oTypeWebViewController != null && _oWebViewController != null)
                    {
                        var loVersion = _oWebViewController._GetVersion();
                        llResult = loVersion._RuntimeInstalado;
                        if (!llResult)
                        {
                            _LogWebView("No se ha podido instanciar el componente WebViewController. Revise si tiene instalado el Runtime del WebView2 de Microsoft Edge (3).");
                        }
                    }
                    else
                    {
                        // When controller creation threw, GetTypeWebViewController has already
                        // logged and filled _Mensaje_Error, so this generic text is added only
                        // when nothing was logged earlier.
                        if (string.IsNullOrWhiteSpace(_Mensaje_Error))
                            _LogWebView("No se ha podido instanciar el componente WebViewController. Revise si es necesario instalar el Runtime del WebView2 de Microsoft Edge (2).");
                    }
                }
                else
                {
                    _LogWebView("No se ha podido cargar el componente WebViewController. Revise si es necesario instalar Runtime del WebView2 de Microsoft Edge (1).");
                }
            }
            catch (System.Exception loError)
            {
                _LogWebView($"No se ha podido cargar el componente WebViewController. Revise si es necesario instalar Runtime del WebView2 de Microsoft Edge (4). {loError.Message}.");
            }
            return llResult;
        }
        /// <summary>
        /// The steps run in a fixed order: load the assembly, check the runtime, create the
        /// instance, add and dock it, push the stored settings, then wire the events. Any failed
        /// step is logged and returns false. On success, the result is the one from event wiring.
        /// </summary>
        private bool InstanciarWebView()
        {
            bool llResult = false;
            LoadAssemblyWebView();
            if (_oAssemblyGetView2 != null)
            {
                llResult = IsRunTimeInstalled();
                if (llResult)
                {
                    GetTypeWebView(_oAssemblyGetView2);
                    if (_oTypeWebView2 != null)
                    {
                        // Adding the control as a child puts it under this control's layout and
                        // child disposal. Dock Fill then makes it cover the whole client area.
                        Controls.Add(_oWebView2);

                        _oWebView2.Dock = DockStyle.Fill;
                        // Settings stored before creation are pushed now: the user data folder,
                        // the stored browser options and every virtual host mapping added through
                        // AddVirtualHostNameMapping.
                        _oWebView2._UserDataFolder = _cUserDataFolder;
                        _oWebView2._OpenLinkDefaultBrowser = _lOpenLinkDefaultBrowser;
                        _oWebView2._OpenNewWindowDefaultBrowser = _lOpenNewWindowDefaultBrowser;
                        _oWebView2._CancelNewWindowRequested = _lCancelNewWindowRequested;
                        _oWebView2._ContextMenuEnabled = _lContextMenuEnabled;
                        _oWebView2._AreBrowserAcceleratorKeysEnabled = _lAreBrowserAcceleratorKeysEnabled;
                        _oWebView2._ResponseReceived = _lResponseReceived;
                        _oWebView2._AutoRefreshDocument = _lAutoRefreshDocument;
                        foreach (var itemVirtual in _dicVirtualHostNameMappings)
                        {
                            _oWebView2.AddVirtualHostNameMapping(itemVirtual.Key, itemVirtual.Value);
                        }
                        // Handlers are removed first so that a repeated call never leaves
                        // duplicates; removing one that is not attached does nothing. The second
                        // call returns only its last subscription, so the result depends on
                        // whether _PrintAfter could be wired.
                        ExecuteWebViewEvents(true);
                        llResult = ExecuteWebViewEvents();
                    }
                    else
                    {
                        _LogWebView("No se ha podido instanciar el componente WebView2.");
                    }
                }
                else
                {
                    _LogWebView("No se encuentra la versión del Runtime necesaria para instanciar el componente WebView2.");
                }
            }
            else
            {
                _LogWebView("No se ha podido cargar el componente WebView2.");
            }
            return llResult;
        }
        /// <summary>
        /// Finds tcMetodo on this object's runtime type, whether public or not, and tcEvento on the
        /// inner control's type. It builds a delegate of the event's own handler type bound to this
        /// instance, then adds it to or removes it from toInstance. A missing name, or a signature
        /// that makes CreateDelegate throw, returns false. These failures are logged only when
        /// subscribing, so teardown stays quiet.
        /// </summary>
        private bool EventhandlerWebView(object toInstance, bool tlUnSubscribe = false, string tcMetodo = "", string tcEvento = "")
        {
            if (_oTypeWebView2 == null)
            {
                return false;
            }
            bool llResultado = false;
            MethodInfo loMethod = this.GetType().GetMethod(tcMetodo, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            EventInfo loEvent = _oTypeWebView2.GetEvent(tcEvento);
            if (loMethod != null && loEvent != null)
            {
                try
                {
                    // Delegates compare equal when their target and method match. The new delegate
                    // built for unsubscribing therefore still removes the one added earlier.
                    Delegate loHandler = Delegate.CreateDelegate(loEvent.EventHandlerType, this, loMethod);
                    if (loHandler != null)
                    {
                        if (tlUnSubscribe)
                        {
                            loEvent.RemoveEventHandler(toInstance, loHandler);
                        }
                        else
                        {
                            loEvent.AddEventHandler(toInstance, loHandler);
                        }
                        llResultado = true;
                    }
                }
                catch (System.Exception)
                {
                    llResultado = false;
                    if (!tlUnSubscribe)
                    {
                        _LogWebView($"No se ha podido subscribir al evento {tcEvento} del WebView2.");
                    }
                }
            }
            else
            {
                llResultado = false;
                if (!tlUnSubscribe)
                {
                    _LogWebView($"No se ha podido subscribir al evento {tcEvento} del WebView2.");
                }
            }
            return llResultado;
        }
        /// <summary>
        /// Wires or unwires twelve pairs of inner event name and local method. Each result
        /// overwrites the previous one, so only the final pair decides the return value. The inner
        /// _Log event maps to _LogWebView, so inner messages also reach the public _Log event,
        /// _Mensaje_Error and _Log_Analisis.
        /// </summary>
        private bool ExecuteWebViewEvents(bool tlUnSubscribe = false)
        {
            bool llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_NavigationStartingWebView", "_NavigationStarting");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_NavigationCompletedWebView", "_NavigationCompleted");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_WebResourceResponseReceivedWebView", "_WebResourceResponseReceived");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_MouseUpWebView", "_MouseUp");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_MouseDownWebView", "_MouseDown");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_MouseLeaveWebView", "_MouseLeave");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_KeyPressWebView", "_KeyPress");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_ContentClickWebView", "_ContentClick");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_EndGetHTMWebView", "_EndGetHTML");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_LogWebView", "_Log");
            llResult = EventhandlerWebView(_oWebView2, tlUnSubscribe, "_PrintBeforeWebView", "_PrintBefore");
            return EventhandlerWebView(_oWebView2, tlUnSubscribe, "_PrintAfterWebView", "_PrintAfter");
        }
        /// <summary>
        /// Used by the navigation methods when there is no inner control, so that this control is
        /// shown while the error is logged.
        /// </summary>
        private void Visibility()
        {
            if (!this.Visible)
                this.Visible = true;
        }
        private void MensajeError(string tcMensaje_Error)
        {
            _Mensaje_Error = tcMensaje_Error;
            _LogWebView(tcMensaje_Error);
        }
        /// <summary>
        /// Runs the installer in place from _cPathRuntime with /silent /install and a hidden
        /// window, using the temp folder as working directory, and blocks until it exits. The
        /// return value tells only whether the process started. An installer that exits with code 1
        /// logs the error and still returns true. A missing file, or an exception from Start,
        /// returns false.
        /// </summary>
        private bool InstallRuntime()
        {
            _LogWebView($"Inicio de la instalación del Runtime del WebView2");
            bool llInicio = false;
            Process loProcess = new Process();
            string lcFile = System.IO.Path.Combine(_cPathRuntime, _cExecutableRuntime);
            if (!File.Exists(lcFile))
            {
                _LogWebView($"No se ha encontrado en el servidor el fichero para la instalación del Runtime del WebView2 de Microsoft Edge.");
                return false;
            }
            string lcTempPath = Path.GetTempPath();
            string lcInstallerPath = System.IO.Path.Combine(lcTempPath, _cExecutableRuntime);
            // Any file with the installer's name in the temp folder is deleted beforehand. The
            // installer itself is not copied there.
            if (File.Exists(lcInstallerPath))
            {
                File.Delete(lcInstallerPath);
            }

            ProcessStartInfo loProcessStartInfo = new ProcessStartInfo(lcFile);
            loProcessStartInfo.WorkingDirectory = lcTempPath;
            loProcessStartInfo.Arguments = " /silent /install";
            loProcess.StartInfo = loProcessStartInfo;
            loProcess.StartInfo.CreateNoWindow = true;
            loProcess.EnableRaisingEvents = true;
            // loProcessStartInfo is the same object as loProcess.StartInfo, so setting it after
            // the assignment still takes effect.
            loProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                llInicio = loProcess.Start();
                // Blocks the calling thread. DoInstallRuntime runs this on a worker thread so the
                // UI thread is not held.
                loProcess.WaitForExit();
                if (loProcess.ExitCode == 0)
                {
                    _LogWebView($"Ha finalizado la instalación del Runtime del WebView2 de Microsoft Edge.");
                }
                else
                {
                    _LogWebView($"Se ha producido un error al instalar el Runtime del WebView2 de Microsoft Edge." + System.Environment.NewLine + $"Instale manualmente el {RUNTIMEWEBVIEW}. En el caso de dar error la instalación manual reinicie el ordenador antes de su instalación.");
                }
            }
            catch (System.Exception loError)
            {
                _LogWebView($"Se ha producido un error al instalar el Runtime del WebView2 de Microsoft Edge." + System.Environment.NewLine + $"{loError.Message}.");
                llInicio = false;
            }
            return llInicio;
        }
        /// <summary>
        /// The running flag blocks a second install while one is pending. A new worker is created
        /// for each install, and the flag is cleared in RunWorkerCompleted.
        /// </summary>
        private void DoInstallRuntime()
        {
            if (!_lBackgroudWorkerIsRunning)
            {
                _lBackgroudWorkerIsRunning = true;
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                _oBackgroundWorker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Runs on a worker thread, so logging during the install raises _Log and _Log_Analisis off
        /// the UI thread. Exceptions are caught here, which leaves e.Error null and e.Result unset
        /// after a failure.
        /// </summary>
        private void ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebviewResultadoBackgroundWorker loResultadoBackgroundWorker = new WebviewResultadoBackgroundWorker();
                loResultadoBackgroundWorker._Resultado = InstallRuntime();
                e.Result = loResultadoBackgroundWorker;
            }
            catch (System.Exception loError)
            {
                _LogWebView($"Se ha producido un error al instalar Runtime del WebView2 de Microsoft Edge." + System.Environment.NewLine + $"{loError.Message}.");
            }
        }
        /// <summary>
        /// The runtime flag is updated only when the worker was not cancelled, had no error and
        /// returned the struct. After a caught exception Result is null, so the flag keeps its
        /// previous value. The running flag is cleared in every case, so a later install can start.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    if (e.Result != null && e.Result is WebviewResultadoBackgroundWorker)
                    {
                        WebviewResultadoBackgroundWorker loRecibido = (WebviewResultadoBackgroundWorker)e.Result;

                        _lRuntimeInstalled = loRecibido._Resultado;
                    }
                }
            }
            _lBackgroudWorkerIsRunning = false;
        }
        /// <summary>
        /// The forwarding methods are bound by name in ExecuteWebViewEvents. Renaming one, or
        /// changing its parameters, breaks that wiring, and the failure only shows in the log.
        /// </summary>
        protected internal void _NavigationStartingWebView()
        {
            _NavigationStarting?.Invoke();
        }
        public virtual void _WebResourceResponseReceivedWebView(int tnHttpResponseStatusCode)
        {
            _WebResourceResponseReceived?.Invoke(tnHttpResponseStatusCode);
        }
        protected internal void _NavigationCompletedWebView(string tcUrl, bool tlIsSuccess)
        {
            _NavigationCompleted?.Invoke(tcUrl, tlIsSuccess);
        }
        /// <summary>
        /// Raises the public event first, then calls the overridable _MouseUpExecute hook with the
        /// same values.
        /// </summary>
        protected internal void _MouseUpWebView(string tcTipo, string tcValue, string tcId)
        {
            _MouseUp?.Invoke(tcTipo, tcValue, tcId);
            _MouseUpExecute(tcTipo, tcValue, tcId);
        }
        protected internal void _MouseDownWebView(string tcTipo, string tcValue)
        {
            _MouseDown?.Invoke(tcTipo, tcValue);
        }
        protected internal void _MouseLeaveWebView()
        {
            _MouseLeave?.Invoke();
        }
        /// <summary>
        /// Every log message passes through here, including those from the inner control. It raises
        /// _Log, overwrites _Mensaje_Error, then calls the _Log_Analisis hook.
        /// </summary>
        protected internal void _LogWebView(string tcLog)
        {
            _Log?.Invoke(tcLog);
            _Mensaje_Error = tcLog;
            _Log_Analisis(tcLog);
        }
        protected internal void _KeyPressWebView(KeyPressEventArgs e)
        {
            _KeyPress?.Invoke(e);
        }
        protected internal void _ContentClickWebView(object sender, EventArgs e)
        {
            _ContentClick?.Invoke(sender, e);
        }
        protected internal void _EndGetHTMWebView(string tcHtml)
        {
            _EndGetHTML?.Invoke(tcHtml);
        }
        protected internal void _PrintBeforeWebView()
        {
            _PrintBefore?.Invoke();
        }

        protected internal void _PrintAfterWebView()
        {
            _PrintAfter?.Invoke();
        }
        /// <summary>
        /// These editor helpers are protected, for subclasses, and each does nothing when the inner
        /// control is absent.
        /// </summary>
        protected void _GetHtml()
        {
            if (_oWebView2 != null)
                _oWebView2._GetHtml();
        }
        protected void _ReadOnlyEditor(bool tlReadOnly)
        {
            if (_oWebView2 != null)
                _oWebView2._ReadOnlyEditor(tlReadOnly);
        }
        protected void _FocusEditor()
        {
            if (_oWebView2 != null)
                _oWebView2._FocusEditor();
        }
        protected void _PutDataEditor(string tcData)
        {
            if (_oWebView2 != null)
                _oWebView2._PutDataEditor(tcData);
        }
        /// <summary>
        /// Stores the folder and file name, then starts the install on a background worker and
        /// returns without waiting, but only if the file exists. Otherwise it only logs. The inner
        /// control is not created here once the install finishes.
        /// </summary>
        public void _InstallRuntime(string tcPath, string tcExecutable = "MicrosoftEdgeWebview2Setup.exe")
        {
            _LogWebView("Se va a realizar la instalación del Runtime del WebView2 de Microsoft Edge. (_InstallRuntime)");
            _cPathRuntime = tcPath;
            _cExecutableRuntime = tcExecutable;
            if (File.Exists(System.IO.Path.Combine(_cPathRuntime, _cExecutableRuntime)))
            {
                _LogWebView($"Se va a realizara la instalación del  Runtime del WebView2 de Microsoft Edge. {_cPathRuntime}. (_InstallRuntime)");
                DoInstallRuntime();
            }
            else
            {
                _LogWebView($"No existe el fichero de instalación del Runtime del WebView2 de Microsoft Edge ({_cExecutableRuntime}) en la ruta {_cPathRuntime}.");
            }
        }
        /// <summary>
        /// When the inner control exists, the call is forwarded. Otherwise this control is shown
        /// and the URL is logged.
        /// </summary>
        public void Navigate(string tcUrl)
        {
            if (_oWebView2 != null)
            {
                _oWebView2.Navigate(tcUrl);
            }
            else
            {
                Visibility();
                _LogWebView($"Se ha producido un error al navegar a la URL {tcUrl}.");
            }
        }
        public void NavigateToEditor(string tcUrl, string tcDataEditor)
        {
            if (_oWebView2 != null)
            {
                _oWebView2.NavigateToEditor(tcUrl, tcDataEditor);
            }
            else
            {
                Visibility();
                _LogWebView($"Se ha producido un error al navegar al a URL {tcUrl}. (NavigateEditor)");
            }
        }
        public void Navigate(Uri toUri)
        {
            if (_oWebView2 != null)
            {
                _oWebView2.Navigate(toUri);
            }
            else
            {
                Visibility();
                _LogWebView($"Se ha producido un error al navegar a la URL {toUri.AbsoluteUri}. ");
            }
        }
        public void NavigateToString(string tcHtmlContent)
        {
            if (_oWebView2 != null)
            {
                _oWebView2.NavigateToString(tcHtmlContent);
            }
            else
            {
                Visibility();
                _LogWebView($"Se ha producido un error al cargar el HTML.");
            }
        }
        /// <summary>
        /// The default header declares form-encoded data. The stream and headers are passed to the
        /// inner control unchanged.
        /// </summary>
        public void NavigateWithPost(string tcUrl, Stream toPostData, string tcHeaders = "Content-Type: application/x-www-form-urlencoded")
        {
            if (_oWebView2 != null)
            {
                _oWebView2.NavigateWithPost(tcUrl, toPostData, tcHeaders);
            }
            else
            {
                Visibility();
                _LogWebView($"Se ha producido un error al cargar la URL {tcUrl} por POST.");
            }
        }
        /// <summary>
        /// Called at the start of both constructors, before any assembly loading. As a virtual call
        /// from a base constructor, a derived override runs before the derived constructor body.
        /// </summary>
        protected virtual void _Inicializar()
        {
        }
        /// <summary>
        /// Hook that lets subclasses inspect each log message. It is empty here.
        /// </summary>
        public virtual void _Log_Analisis(string tcLog)
        {
        }
        /// <summary>
        /// Called by _MouseUpWebView after the public _MouseUp event, with the element id or name
        /// as the last value.
        /// </summary>
        protected virtual bool _MouseUpExecute(string tcTipo, string tcValue, string tcIdOrName)
        {
            return true;
        }
        /// <summary>
        /// Runs its cleanup once, guarded by _disposed. It unwires the inner events, detaches and
        /// disposes the worker, disposes the inner control and clears the cached references.
        /// base.Dispose is called every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                ExecuteWebViewEvents(true);
                if (_oBackgroundWorker != null)
                {
                    _oBackgroundWorker.DoWork -= new DoWorkEventHandler(ExecuteRunWorker);
                    _oBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RunWorkerCompleted);
                    _oBackgroundWorker?.Dispose();
                    _oBackgroundWorker = null;
                }
                _oWebView2?.Dispose();
                _oWebView2 = null;
                _oTypeWebView2 = null;
                _oAssemblyGetView2 = null;
                components?.Dispose();

                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
