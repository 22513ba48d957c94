using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Control para mostrar el portal desktop del cliente
    /// Incluye WebView y posibilidad de mostrar página de configuración del addon online (Mi Asesoría)
    /// </summary>
    public class DesktopPortal : brinoria.objetos.PlataformaWeb
    {
         //Tipo de operación realizar
        private eAccionRealizar _eAccionPortal;

        //Proceso en segundo plano
        private System.ComponentModel.BackgroundWorker _oBackgroundWorker;

        //Indica si hay un proceso en segundo plano en marcha
        private bool _lBackgroudWorkerIsRunning;

        private System.ComponentModel.IContainer components;

        //Url cargada
        private string _cUrl = string.Empty;

        //Propiedad que indica la url a cargar
        private string _cAddonUrl 
        {
            // Later sources override earlier ones. The order is the built-in _UrlAddon, then the
            // _Url from the addon configuration (when the addon is present and implements
            // IAddonConfig), then a non-blank [URL_PORTAL_MIASESORIA] setting from the ini file.
            get
            {
                string cUrl = this._UrlAddon;

                object oPortalCli = this.GetAddon;

                // Usamos la url que viene en tbadoconfig para el Addon
                if (oPortalCli != null && oPortalCli is IAddonConfig)
                {
                    cUrl = ((IAddonConfig)oPortalCli)._Url;
                }

                // Leemos url : La última posición sobreescribe
                String cUrlMiAsesoria = System.Convert.ToString(FUNCTIONS.LeerConfigIni("[URL_PORTAL_MIASESORIA]", "", "").Trim());
                // A blank or whitespace-only ini value is ignored, so it never clears the address
                // taken from the earlier sources.
                if (!String.IsNullOrWhiteSpace(cUrlMiAsesoria))
                {
                    cUrl = cUrlMiAsesoria;
                }

                return cUrl;
            }
        }

        #region Propiedades del Addon asociado

        /// <summary>
        /// Devuelve el addon actual
        /// </summary>
        private object GetAddon
        {
            get
            {
                // Looks up the addon by the code in _Addon. This returns null when the addon is
                // not registered, and callers check for that.
                return CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(this._Addon);
            }
        }

        /// <summary>
        /// Devuelve el addon actual
        /// </summary>
        public virtual string _Addon
        {
            get
            {
                return "PORTALCLI"; 
            }
        }
            
        /// <summary>
        /// Devuelve el nombre del addon
        /// </summary>
        public virtual string _NombreAddon
        {
            get
            {
               return "Mi Asesoría"; 
            }
        }

        /// <summary>
        /// Devuelve el artículo del addon actual
        /// </summary>
        public virtual string _ArticuloAddon
        {
            get
            {
                return "" ;
            }
        }

        /// <summary>
        /// Devuelve la página del addon (por si no está en el regTS)
        /// </summary>
        public virtual string _UrlAddon
        {
            get
            {
                return "https://www.portal-conector.example/inproduct-conector";
            }
        }

        #endregion

        #region Constructor

        public DesktopPortal()
        {
            InitializeComponent();
            ConfigureWebView();
        }

        #endregion

        #region PlataformaWeb

        /// <summary>
        /// Loading the page goes through the same single-worker path as the button actions.
        /// </summary>
        protected override void _NavigateURL() 
        {
            //Establecemos acción a realizar
            this._eAccionPortal = eAccionRealizar.LoadURL;

            DoWork();
        }

        /// <summary>
        /// ConfigureWebView
        /// </summary>
        private void ConfigureWebView()
        {
            // These settings are skipped in the designer and when no browser instance exists.
            if(!this.DesignMode && this._oBrowser != null)
            {
                // Evitamos que se abran los enlaces externos en el navegador predeterminado
                this._oBrowser._OpenLinkDefaultBrowser = false;

                //Permite interceptar la respuesta a la url
                this._oBrowser._ResponseReceived = true;

                //Evento onMouseUp en elemento html
                this._oBrowser._MouseUp += new CallaBex.S50.WebView.WebView._MouseUp_Handler(Browser__MouseUp);
            }
        }

        /// <summary>
        /// Suscripcion de eventos que necesitamos
        /// </summary>
        private void SuscripcionEventos()
        {
            if(!this.DesignMode && this._oBrowser != null )
            {
                //Evento onMouseUp en elemento html
                this._oBrowser._MouseUp += new global::CallaBex.S50.WebView.WebView._MouseUp_Handler(this.Browser__MouseUp);
            }
        }

        /// <summary>
        /// Cancelamos eventos
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if(!this.DesignMode && this._oBrowser != null )
            {
                //Evento onMouseUp en elemento html
                this._oBrowser._MouseUp -= new global::CallaBex.S50.WebView.WebView._MouseUp_Handler(this.Browser__MouseUp);
            }
        }

        /// <summary>
        /// Recibimos tipo de evento e Id de elemento html
        /// </summary>
        /// <param name="tcTipo"></param>
        /// <param name="tcValue"></param>
        /// <param name="tcId"></param>
        private void Browser__MouseUp(string tcTipo, string tcValue, string tcId)
        {
            if(string.IsNullOrWhiteSpace(tcId))
            {
                return;
            }

            // Element ids are compared in lower case, so "Instalar" and "INSTALAR" both match.
            // Clicks on elements with other ids, or with no id, are ignored.
            switch(tcId.ToLower()){
                case "instalar":
                    // Muestra el Portal del cliente pero el addon no está instalado
                    this._eAccionPortal = eAccionRealizar.Instalar;
                    DoWork();
                    break;
                case "asistente":
                    // Opción de config del addon del portal del cliente
                    this._eAccionPortal = eAccionRealizar.ShowConfig;
                    DoWork();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Muestra la config del addon
        /// </summary>
        private void ShowConfig()
        {
            object oPortalCli = this.GetAddon;

            if (oPortalCli != null && oPortalCli is IAddonConfig)
            {
                ((IAddonConfig)oPortalCli)._Config();
            }
        }

        #endregion

        #region Gestión de eventos para BackGroundWorker

        /// <summary>
        /// Only one worker runs at a time. A call made while one is running starts nothing. The
        /// caller sets _eAccionPortal before calling, because both the worker and the completion
        /// handler read it.
        /// </summary>
        private void DoWork()
        {
            // sólo si no hay ningún backgroumd work en marcha
            if (!this._lBackgroudWorkerIsRunning)
            {
                // The flag is set before the worker starts and is cleared only in
                // RunWorkerCompleted, so it covers the whole run, including the completion step.
                this._lBackgroudWorkerIsRunning = true;
                this._oBackgroundWorker = new System.ComponentModel.BackgroundWorker();

                // Set up the BackgroundWorker object by attaching event handlers. 
                this._oBackgroundWorker.WorkerSupportsCancellation = true;
                this._oBackgroundWorker.WorkerReportsProgress = false;
                this._oBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExecuteRunWorker);
                this._oBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.RunWorkerCompleted);

                this._oBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread. For LoadURL it resolves the address here rather than on the
        /// UI thread. The other actions do no work here and are carried out in RunWorkerCompleted.
        /// </summary>
        private void ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                String cUrl = string.Empty;   

                // Sólo si es acción LOAD_URL
                if(this._eAccionPortal == eAccionRealizar.LoadURL )
                {
                    // Obtiene la url a cargar
                    cUrl = this._cAddonUrl;
                    // Keeps the last address resolved for loading.
                    this._cUrl = cUrl; 
                }                
                
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
       
                //Preparamos resultado a procesar en el Completed
                WidgetResultadoBackgroundWorker oResult = default(WidgetResultadoBackgroundWorker); 
                // The dictionary always exists. The "url" key is added only for LoadURL, so the
                // completion handler checks for the key before reading it.
                oResult._Resultado = new Dictionary<string, object>();

                //Si es instalación..resultado no necesario
                if(this._eAccionPortal == eAccionRealizar.LoadURL)
                {
                   oResult._Resultado.Add("url", cUrl );
                }                

                // Assign the result of the computation
                // to the Result property of the DoWorkEventArgs
                // object. This is will be available to the 
                // RunWorkerCompleted eventhandler.
                e.Result = oResult;
            }
            catch(Exception ex)
            {
               DB.Escribir_En_Log_Error(DB.Modo_Registro.RECUPERAR_O_CREAR, ex);
            }
        }

        /// <summary>
        /// Because the worker is created on the UI thread, this handler runs back on that thread,
        /// which lets it touch the browser and show configuration screens.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Indicamos que el background ha terminado
            this._lBackgroudWorkerIsRunning = false;

            //Si ha ido bien..procesamos resultado
            if (!(e.Cancelled == true) && (e.Error == null) && e.Result != null && e.Result is WidgetResultadoBackgroundWorker )
            {
                //Casuística en función de acción a realizar..
                switch (this._eAccionPortal)
                {
                    //Mostramos configuración del addon
                    case eAccionRealizar.ShowConfig:
                        this.ShowConfig();
                        break;

                    //Activamos el addon
                    case eAccionRealizar.Instalar:
                        // _ArticuloAddon returns an empty string here. Derived controls can
                        // override it together with _Addon and _NombreAddon.
                        FUNCTIONS._ActivarAddon(this._NombreAddon, this._Addon, this._ArticuloAddon);
                        break;


                    case eAccionRealizar.LoadURL:

                        //Mostramos resultado de la ejecucion de la api
                        WidgetResultadoBackgroundWorker ox = (WidgetResultadoBackgroundWorker)e.Result;

                        // Nothing is navigated when the resolved address is empty or whitespace.
                        if(ox._Resultado.ContainsKey("url"))
                        {
                            string url = System.Convert.ToString(ox._Resultado["url"]);
                            if (!string.IsNullOrWhiteSpace(url))
                            {
                                Navigate(url);
                            }
                        }

                        break;
                }//Fin casuística acciones
            }

            //limpiamos acción portal
            this._eAccionPortal = eAccionRealizar.Ninguna;
 
        }

        private void Navigate(string tcUrl)
        {
            if(!String.IsNullOrWhiteSpace(tcUrl))
            {
                // Uri.TryCreate requires an absolute address; a relative or malformed string is
                // not navigated.
                Uri targetUri;
                if (Uri.TryCreate(tcUrl, UriKind.Absolute, out targetUri))
                {
                    _oBrowser.Navigate(targetUri);
                }
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The mouse-up handler is removed so that the browser no longer holds a reference back
            // to this control after disposal.
            if (disposing)
            {
                // Cancelamos eventos
                this.CancelarSuscripcionEventos();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DesktopPortal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DesktopPortal";
            this.Size = new System.Drawing.Size(185, 177);
            this.ResumeLayout(false);
        }
        #endregion

        #region Enumerados

        /// <summary>
        /// Control de acción a realizar
        /// </summary>
        private enum eAccionRealizar
        {
            /// <summary>
            /// Ninguna acción a realizar. Nada que mostrar
            /// </summary>
            Ninguna,

            /// <summary>
            /// Mostrar configuración de addon
            /// </summary>
            ShowConfig,

            /// <summary>
            /// Instalar / Registrar Addon
            /// </summary>
            Instalar,

            /// <summary>
            /// Carga una URL
            /// </summary>
            LoadURL
        }

        #endregion
    }
}
