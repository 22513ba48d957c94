/*
 * Base controller for onboarding help and news. Many public members are virtual stubs with fixed
 * default returns. Its working logic downloads JSON feeds from two server bases and turns them
 * into typed lists. _ObtenerInformacionJSON calls _DescargarJSON, which puts credentials on the
 * injected IHttpRequestOnboarding, checks which base URLs answer, and fetches the onboarding feeds
 * (categories, nodes, versions) and the news feeds (news, news categories, guides, guide steps)
 * through the private Descargar helpers. The JSON text, keyed by feed name, then flows through the
 * Deserializar helpers into a Dictionary keyed by TipoInformacion. Failures are not thrown; they
 * set _Mensaje_Error and show up as false or null returns.
 */
namespace CallaBex.Onboarding.Clases
{
    using Interfaces;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using UserControls;

    /// <summary>
    /// Clase que controla las peticiones de ayuda de los nodos onboarding
    /// </summary>
    public class OnBoardingController : IOnBoardingController, IDisposable
    {
        private int _nAplicacion;
        private string _cUsuario = string.Empty;
        private string _cMensajeError = string.Empty;
        private string _cEntorno = string.Empty;
        private string _cVersion = string.Empty;
        private string _cCompilacion = string.Empty;
        private string _cLicencia = string.Empty;
        private bool _lIsLoaded;
        /// <summary>
        /// News feeds are downloaded by default; setting this false makes DescargarJSONNoticias
        /// return at once with no failures.
        /// </summary>
        private bool _lDescargarNoticias = true;
        private bool _lPlayingVideo;
        private INPS _oNPS;

        #region Constructors

        public OnBoardingController()
        {
            // Only this constructor and the injecting one set an HTTP client.
            this._HttpRequest = new HttpRequestOnboarding();
        }

        /// <summary>
        /// This overload leaves _HttpRequest null, so a client must be assigned before
        /// _DescargarJSON, which writes to it without checking.
        /// </summary>
        public OnBoardingController(string tcUsuario)
        {
            this._Usuario = tcUsuario;
        }

        public OnBoardingController(IHttpRequestOnboarding httpRequestOnboarding)
        {
            this._HttpRequest = httpRequestOnboarding;
        }

        #endregion Constructors

        #region Publics methods

        /// <summary>
        /// Raised only through _LaunchEventRememberLaterResult.
        /// </summary>
        public event _RememberLaterResult_Handler _EventRememberLaterResult;

        public int _Aplicacion
        {
            get
            {
                return this._nAplicacion;
            }
            set
            {
                this._nAplicacion = value;
            }
        }

        public string _Usuario
        {
            get
            {
                return this._cUsuario;
            }
            set
            {
                this._cUsuario = value;
            }
        }

        public string _Licencia
        {
            get
            {
                return this._cLicencia;
            }
            set
            {
                this._cLicencia = value;
            }
        }

        public string _Mensaje_Error
        {
            get
            {
                return this._cMensajeError;
            }
            set
            {
                this._cMensajeError = value;
            }
        }

        public string _Entorno
        {
            get
            {
                return this._cEntorno;
            }
            set
            {
                this._cEntorno = value;
            }
        }

        public string _Version
        {
            get
            {
                return this._cVersion;
            }
            set
            {
                this._cVersion = value;
            }
        }

        public string _Compilacion
        {
            get
            {
                return this._cCompilacion;
            }
            set
            {
                this._cCompilacion = value;
            }
        }

        public bool _PlayingVideo
        {
            get { return this._lPlayingVideo; }
            set { this._lPlayingVideo = value; }
        }

        public INPS _NPS
        {
            get { return this._oNPS; }
            set { this._oNPS = value; }
        }

        public bool _IsLoaded
        {
            get { return this._lIsLoaded; }
            set { this._lIsLoaded = value; }
        }

        public bool _DescargarNoticias
        {
            get { return this._lDescargarNoticias; }
            set { this._lDescargarNoticias = value; }
        }

        /// <summary>
        /// _DescargarJSON overwrites _User and _Pass on this object on every call, so a shared
        /// instance carries the last credentials set.
        /// </summary>
        public IHttpRequestOnboarding _HttpRequest { get; set; }

        public virtual void _InicializarPropiedades(string tcUsuario = "")
        {
        }

        public virtual List<ICategoria> _LoadAyudaContextual(string tcPantalla, IAyudaContextual toonBoardingController)
        {
            return null;
        }

        public virtual bool _LoadAyudaContextual(string tcPantalla, IAyudaContextual toAyudaContextual, out Dictionary<TipoInformacion, object> tdicInf)
        {
            tdicInf = new Dictionary<TipoInformacion, object>();

            return true;
        }

        public virtual bool _LoadAyudaContextual(string tcPantalla, string tcPantallaNoticias, IAyudaContextual toAyudaContextual, out Dictionary<TipoInformacion, object> tdicInf)
        {
            tdicInf = new Dictionary<TipoInformacion, object>();

            return true;
        }

        public virtual void _SaveAyudaContextual(IAyudaContextual toAyudaContextual)
        {
        }

        public virtual bool _SaveNoticias(IAyudaContextual toAyudaContextual)
        {
            return false;
        }

        public virtual bool _SaveNoticiasConfiguracionUsuario(IAyudaContextual toAyudaContextual)
        {
            return false;
        }

        public virtual bool _SaveNoticiasConfiguracionPantalla(IAyudaContextual toAyudaContextual)
        {
            return false;
        }

        public virtual bool _PresentacionAyuda()
        {
            return true;
        }

        public virtual bool _OnClickAyudaContextualForm(INodo toNodo)
        {
            return false;
        }

        public virtual bool _OnClickAyudaContextualURL(INodo toNodo)
        {
            return false;
        }

        public virtual bool _OnClickAyudaContextualVideo(INodo toNodo, bool tlClose = false)
        {
            // Closing the player always succeeds and clears the playing flag without touching the
            // browser emulation setting.
            if (tlClose)
            {
                this._PlayingVideo = false;
                return true;
            }

            // Opening a video first makes sure the embedded browser emulation is registered;
            // _PlayingVideo is set only when that succeeds.
            bool llIsEmulated = _RevisarEmulacionWebBrowser();
            if (llIsEmulated)
            {
                this._PlayingVideo = true;
            }

            // On false, _PlayingVideo keeps its previous value and _Mensaje_Error holds the reason
            // from _RevisarEmulacionWebBrowser.
            return llIsEmulated;
        }

        public virtual bool _OnClickAyudaContextualColabora(string tcPantalla)
        {
            return false;
        }

        public virtual bool _OnClickAyudaContextualQuieresSaberMas()
        {
            return false;
        }

        public virtual bool _OnClickAyudaContextualVerAvisosYRecordatorios()
        {
            return false;
        }

        public virtual bool _OnClickNoticiasURL(INoticia toNoticia)
        {
            return false;
        }

        public virtual bool _OnClickNoticiasWalkthrough(INoticia toNoticia, IAyudaContextual toAyudaContextual)
        {
            return false;
        }

        public virtual bool _OnClickRateNoticias(INoticia toNoticia, AccionNoticia toAccionNoticia)
        {
            return false;
        }

        public virtual bool _OnClickRememberLater(INoticiaParam toNoticiaParam)
        {
            return false;
        }

        public virtual bool _EsNoticiaRememberLater(INoticia toNoticia)
        {
            return false;
        }


        public virtual bool _OpcionesServicioSoporte(ref List<ICategoria> tstCategorias, ref List<INodo> lstNodos)
        {
            return false;
        }

        public virtual List<INodo> _Find(string tcTitulo = "", List<string> tlstPosiblesEtiquetas = null)
        {
            return null;
        }

        public virtual List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, string tcTexto = "")
        {
            return null;
        }

        public virtual List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, int tnCategoria, bool tlFormaciones, string tcTexto = "")
        {
            return null;
        }

        public virtual List<INoticiaCategoria> _NoticiaCategorias()
        {
            return null;
        }

        public virtual bool _OnShowNoticiasWalkthrough(IAyudaContextual toAyudaContextual, int tnIdNoticia = 0, System.Drawing.Rectangle toRectangle = default(System.Drawing.Rectangle))
        {
            return false;
        }

        public virtual bool _Save(INodo toNodo)
        {
            return false;
        }

        public virtual string _UrlBase()
        {
            return "";
        }

        public virtual string _UrlBaseAyuda()
        {
            return "";
        }

        public virtual Dictionary<string, string> _DescargarJSON(DateTime tdFecha)
        {
            // The help base serves the onboarding feeds and the other base serves the news feeds;
            // both come from virtual methods that return empty strings here.
            string lcUrlBaseAyuda = this._UrlBaseAyuda();
            string lcUrlBase = this._UrlBase();

            IHttpRequestOnboarding httpReq = this._HttpRequest;
            // The user name is "S" followed by the trimmed application number, for example
            // application 12 gives "S12".
            httpReq._User = "S" + this._Aplicacion.ToString().Trim();
            // The password is the 40-character lowercase hex SHA-1 of the application number
            // wrapped in fixed text, computed by _SHA1.
            httpReq._Pass = this._SHA1("<PASSWORD_PREFIX>" + this._Aplicacion.ToString().Trim() + "<PASSWORD_SUFFIX>");

            bool llUrlBase = httpReq._CheckUrl(lcUrlBaseAyuda + "/check/");
            bool llUrlBaseDiscovery = llUrlBase;
            // When both bases are the same after trimming, the first check result is reused
            // instead of sending a second request.
            if (lcUrlBaseAyuda.Trim() != lcUrlBase.Trim())
            {
                llUrlBaseDiscovery = httpReq._CheckUrl(lcUrlBase + "/check/");
            }

            // Neither base answered: return null with a message. Callers treat null the same as an
            // empty result.
            if (!llUrlBase && !llUrlBaseDiscovery)
            {
                this._Mensaje_Error = "No se ha podido conectar a Internet para descargar la información.";
                return null;
            }

            // ldicJSON collects the successfully downloaded feeds through the ref parameter, while
            // ldicxx and ldicnot receive the feeds that failed, keyed by feed name.
            Dictionary<string, string> ldicJSON = new Dictionary<string, string>();
            Dictionary<string, string> ldicxx = new Dictionary<string, string>();
            Dictionary<string, string> ldicnot = new Dictionary<string, string>();

            #region Descarga JSON

            //Formateamos la fecha recibida
            string lcFecha = tdFecha.ToString("yyyy-MM-dd HH:mm:ss").Trim();

            // Onboarding feeds are requested only if the help base passed its check, and news
            // feeds only if the other base did, so one base can be down without blocking the
            // other.
            if (llUrlBase)
            {
                ldicxx = DescargarJSONOnboarding(lcFecha, httpReq, lcUrlBaseAyuda, ref ldicJSON);
                // The failure dictionary is passed to an overridable hook, which does nothing in
                // this class.
                _ValidacionDescargaFicheros("IncidenciaDescargaOnboarding", ldicxx);
            }

            if (llUrlBaseDiscovery)
            {
                ldicnot = DescargarJSONNoticias(lcFecha, httpReq, lcUrlBase, ref ldicJSON);
                _ValidacionDescargaFicheros("IncidenciaDescargaNoticias", ldicnot);
            }

            // Any failed feed in either group discards everything collected. For example, one
            // failed guide-steps download also drops categories that downloaded fine, and the
            // empty result makes _ObtenerInformacionJSON return false.
            if (ldicxx?.Count != 0 || ldicnot?.Count != 0)
            {
                ldicJSON.Clear();
            }
            #endregion Descarga JSON

            // The result can also be empty when every request succeeded but returned empty bodies,
            // because empty responses are never stored.
            return ldicJSON;
        }

        public virtual void _ValidacionDescargaFicheros(string tcTipoDescarga, Dictionary<string, string> tdicFicheros)
        {
        }

        /// <summary>
        /// This overload deserializes only the onboarding feeds; downloaded news JSON is ignored.
        /// </summary>
        public virtual bool _ObtenerInformacionJSON(DateTime tdFecha, ref List<ICategoria> tlstCategoria, ref List<INodo> tlstNodo, ref List<IVersion> tlstVersiones)
        {
            bool llRetorno = true;

            Dictionary<string, string> ldicJSON = new Dictionary<string, string>();
            ldicJSON = _DescargarJSON(tdFecha);
            // No data, either from a connection failure or a discarded partial download, counts as
            // failure.
            if(ldicJSON == null || ldicJSON.Count == 0)
            {
                return false;
            }

            Dictionary<TipoInformacion, object> ldic = new Dictionary<TipoInformacion, object>();

            llRetorno = _DeserializarInformacionJsonOnboarding(ldicJSON, ref ldic);

            if (llRetorno)
            {
                // The caller's lists are replaced only on success. A feed that was not downloaded
                // yields a new empty list, and on failure the caller's lists are left as they
                // were.
                tlstCategoria = (ldic.ContainsKey(TipoInformacion.Categoria)) ? (List<ICategoria>)ldic[TipoInformacion.Categoria] : new List<ICategoria>();
                tlstNodo = (ldic.ContainsKey(TipoInformacion.Nodo)) ? (List<INodo>)ldic[TipoInformacion.Nodo] : new List<INodo>();
                tlstVersiones = (ldic.ContainsKey(TipoInformacion.Version)) ? (List<IVersion>)ldic[TipoInformacion.Version] : new List<IVersion>();
            }

            return llRetorno;

        }

        public virtual bool _ObtenerInformacionJSON(DateTime tdFecha, out Dictionary<TipoInformacion, object> tdicInf)
        {
            // The dictionary starts empty, so the Add calls in the deserializers cannot collide
            // with earlier keys.
            tdicInf = new Dictionary<TipoInformacion, object>();

            Dictionary<string, string> ldicJSON = new Dictionary<string, string>();
            ldicJSON = _DescargarJSON(tdFecha);
            if (ldicJSON == null || ldicJSON.Count == 0)
            {
                return false;
            }

            // The && short-circuits, so news is not deserialized when onboarding fails; tdicInf is
            // still empty in that case because onboarding entries are added only on success.
            return _DeserializarInformacionJsonOnboarding(ldicJSON, ref tdicInf) && _DeserializarInformacionJsonNoticias(ldicJSON, ref tdicInf);
        }

        public virtual bool _ShowConfiguracionNotificaciones(IAyudaContextual toAyudaContextual)
        {
            return true;
        }

        public virtual INoticiaCategoriasConfiguracion _NoticiasCategoriasPantalla(IAyudaContextual toAyudaContextual)
        {
            return null;
        }

        public virtual INoticiaCategoriasConfiguracion _NoticiasCategoriasUsuario(IAyudaContextual toAyudaContextual)
        {
            return null;
        }
        public virtual List<INoticia> _Noticias(IAyudaContextual toAyudaContextual, bool tlConfigPant = true)
        {
            return new List<INoticia>();
        }

        public virtual int _NumeroTotalNoticias(IAyudaContextual toAyudaContextual)
        {
            return 0;
        }

        public virtual void _Log(string tcLog)
        {
        }
        public virtual string _UserDataFolder()
        {
            return "";
        }

        public void Dispose()
        {
        }

        public virtual bool _LoadNewsPopUp()
        {
            return false;
        }

        public virtual bool _DismissRememberLater(INoticia toNoticia)
        {
            return true;
        }

        public void _LaunchEventRememberLaterResult(INoticiaParam toParam)
        {
            // The null check lets the call run safely when nobody has subscribed.
            if (this._EventRememberLaterResult != null)
            {
                this._EventRememberLaterResult(toParam);
            }
        }

        #endregion Publics methods

        #region Publics methods extends

        public virtual void _RefreshNoticias()
        {
        }

        #endregion Publics methods extends

        #region Protected/Internal methods

        /// <summary>
        /// Returns true when browser emulation is already registered or was registered now; returns
        /// false, with _Mensaje_Error set, when registration fails or throws.
        /// </summary>
        protected internal bool _RevisarEmulacionWebBrowser()
        {
            bool llRetorno = true;
            try
            {
                using (WebBrowserEmulator _oWebBrowser = new WebBrowserEmulator())
                {
                    if (!_oWebBrowser._IsBrowserEmulation())
                    {
                        llRetorno = _oWebBrowser._SetBrowserEmulationVersion();

                        if (!llRetorno)
                        {
                            // The generic message is used only when the emulator gives no reason
                            // of its own.
                            if (string.IsNullOrWhiteSpace(_oWebBrowser._Mensaje_Error))
                            {
                                this._Mensaje_Error = "No se ha podido registrar el visor de vídeos de la ayuda contextual.";
                            }
                            else
                            {
                                this._Mensaje_Error = _oWebBrowser._Mensaje_Error;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception keeps the generic message and appends the exception text on a new
                // line.
                this._Mensaje_Error = "No se ha podido registrar el visor de vídeos de la ayuda contextual." + System.Environment.NewLine + ex.Message;
                llRetorno = false;
            }

            return llRetorno;
        }

        protected internal string _SHA1(string tcString)
        {
            var hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(tcString));
            // Each of the 20 hash bytes becomes two lowercase hex digits, for example 10 becomes
            // "0a" and 255 becomes "ff", giving a 40-character string.
            return string.Join("", hash.Select(b => b.ToString("x2")).ToArray());
        }

        public virtual bool _AddonActivo(string tcAddon)
        {
            return false;
        }

        public virtual IQuestionMessage _QuestionMessage(IQuestionMessage toQuestion)
        {
            return null;
        }
        #endregion Protected/Internal methods

        #region Private methods

        /// <summary>
        /// Returns the feeds that failed. Their response text is copied into tcDicFicheros only
        /// when all three requests succeeded.
        /// </summary>
        private Dictionary<string, string> DescargarJSONOnboarding(string tcFecha, IHttpRequestOnboarding toReq, string tcUrlBase, ref Dictionary<string, string> tcDicFicheros)
        {
            Dictionary<string, string> ldicJSON = new Dictionary<string, string>();

            // Se comprueba si hay alguna nueva categoria en el servidor
            string lcResponseJSONCategorias = string.Empty;
            // A false return from _Get marks a failed request; its response text is kept under the
            // feed name so the failure dictionary is non-empty.
            if (toReq._Get(tcUrlBase + "/categorias/" + tcFecha + "/", ref lcResponseJSONCategorias, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("categorias"))
                {
                    ldicJSON.Add("categorias", lcResponseJSONCategorias);
                }
            }


            // Se comprueba si hay algún nuevo nodo en el servidor
            string lcResponseJSONNodos = string.Empty;
            if (toReq._Get(tcUrlBase + "/nodos/" + tcFecha + "/", ref lcResponseJSONNodos, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("nodos"))
                {
                    ldicJSON.Add("nodos", lcResponseJSONNodos);
                }
            }

            // Se comprueba si hay alguna nueva versión en el servidor
            string lcResponseJSONVersiones = string.Empty;
            // The versions feed has no date segment, so it is requested in full on every download.
            if (toReq._Get(tcUrlBase + "/sabores/", ref lcResponseJSONVersiones, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("versiones"))
                {
                    ldicJSON.Add("sabores", lcResponseJSONVersiones);
                }
            }

            //Si no ha fallado ninguna descarga se añaden los ficheros al diccionario de descargados.
            if (ldicJSON.Count == 0)
            {
                // Only non-empty responses are added. The ContainsKey guard matters because
                // tcDicFicheros is the same dictionary later filled by DescargarJSONNoticias, and
                // Add would throw on a repeated key.
                if (!string.IsNullOrEmpty(lcResponseJSONCategorias) && !tcDicFicheros.ContainsKey("categorias"))
                {
                    tcDicFicheros.Add("categorias", lcResponseJSONCategorias);
                }

                if (!string.IsNullOrEmpty(lcResponseJSONNodos) && !tcDicFicheros.ContainsKey("nodos"))
                {
                    tcDicFicheros.Add("nodos", lcResponseJSONNodos);
                }

                if (!string.IsNullOrEmpty(lcResponseJSONVersiones) && !tcDicFicheros.ContainsKey("versiones"))
                {
                    tcDicFicheros.Add("versiones", lcResponseJSONVersiones);
                }
            }

            return ldicJSON;
        }

        private Dictionary<string, string> DescargarJSONNoticias(string tcFecha, IHttpRequestOnboarding toReq, string tcUrlBase, ref Dictionary<string, string> tcDicFicheros)
        {
            Dictionary<string, string> ldicJSON = new Dictionary<string, string>();
            // With news downloading switched off, an empty failure dictionary is returned, so the
            // onboarding data is not discarded.
            if (!this._DescargarNoticias)
            {
                return ldicJSON;
            }
            // Se comprueba si hay alguna noticia nueva en el servidor
            string lcResponseJSONNoticias = string.Empty;
            // The trimmed licence forms part of the news URL path, ahead of the date.
            if (toReq._Get(tcUrlBase + "/discovery/noticias/" + this._Licencia.Trim() + "/" + tcFecha + "/", ref lcResponseJSONNoticias, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("noticias"))
                {
                    ldicJSON.Add("noticias", lcResponseJSONNoticias);
                }
            }

            // Se comprueba si hay nuevas categorías de noticias
            string lcResponseJSONCategorias = string.Empty;
            if (toReq._Get(tcUrlBase + "/discovery/categorias/" + tcFecha + "/", ref lcResponseJSONCategorias, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("categorianoticia"))
                {
                    ldicJSON.Add("categorianoticia", lcResponseJSONCategorias);
                }
            }

            // Se comprueba si hay guias
            string lcResponseJSONGuias = string.Empty;
            if (toReq._Get(tcUrlBase + "/discovery/guia/" + tcFecha + "/", ref lcResponseJSONGuias, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("guia"))
                {
                    ldicJSON.Add("guia", lcResponseJSONGuias);
                }
            }

            // Se comprueba si hay pasos de las guias
            string lcResponseJSONGuiaPasos = string.Empty;
            if (toReq._Get(tcUrlBase + "/discovery/guiapasos/" + tcFecha + "/", ref lcResponseJSONGuiaPasos, "WebClient") == false)
            {
                if (!ldicJSON.ContainsKey("guiapasos"))
                {
                    ldicJSON.Add("guiapasos", lcResponseJSONGuiaPasos);
                }
            }

            //Si no ha fallado ninguna descarga se añaden los ficheros al diccionario de descargados.
            if (ldicJSON.Count == 0)
            {
                if (!string.IsNullOrEmpty(lcResponseJSONNoticias) && !tcDicFicheros.ContainsKey("noticias"))
                {
                    tcDicFicheros.Add("noticias", lcResponseJSONNoticias);
                }

                if (!string.IsNullOrEmpty(lcResponseJSONCategorias) && !tcDicFicheros.ContainsKey("catnot"))
                {
                    tcDicFicheros.Add("categorianoticia", lcResponseJSONCategorias);
                }
                if (!string.IsNullOrEmpty(lcResponseJSONGuias) && !tcDicFicheros.ContainsKey("guia"))
                {
                    tcDicFicheros.Add("guia", lcResponseJSONGuias);
                }
                if (!string.IsNullOrEmpty(lcResponseJSONGuiaPasos) && !tcDicFicheros.ContainsKey("guiapasos"))
                {
                    tcDicFicheros.Add("guiapasos", lcResponseJSONGuiaPasos);
                }
            }

            return ldicJSON;
        }

        /// <summary>
        /// The three deserializers run in order and stop at the first failure. Results are added to
        /// tdicInf only if all succeed, and Add throws if tdicInf already has these keys.
        /// </summary>
        private bool _DeserializarInformacionJsonOnboarding(Dictionary<string, string> tdicJson, ref Dictionary<TipoInformacion, object> tdicInf)
        {
            bool llRetorno = true;
            List<ICategoria> llstCategoria = new List<ICategoria>();
            List<INodo> llstNodo = new List<INodo>();
            List<IVersion> _lstVersiones = new List<IVersion>();

            llRetorno = DeserializarCategoria(tdicJson, ref llstCategoria) &&
                        DeserializarNodos(tdicJson, ref llstNodo) &&
                        DeserializarVersiones(tdicJson, ref _lstVersiones);

            if (llRetorno)
            {
                tdicInf.Add(TipoInformacion.Categoria, llstCategoria);
                tdicInf.Add(TipoInformacion.Nodo, llstNodo);
                tdicInf.Add(TipoInformacion.Version, _lstVersiones);
            }

            return llRetorno;
        }

        private bool DeserializarCategoria(Dictionary<string, string> tdicJson, ref List<ICategoria> tlstCategoria)
        {
            // A feed missing from the dictionary is not an error: the method returns true and
            // leaves the caller's list as it was, empty when called from
            // _DeserializarInformacionJsonOnboarding.
            bool llRetorno = true;
            // Se comprueba que JSON de categorías ha cambiado (se ha descargado)
            if (tdicJson.ContainsKey("categorias"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                // The Categoria converter lets Json.NET build concrete objects for the ICategoria
                // elements of the list.
                jsonSettings.Converters.Add(new Categoria());
                try
                {
                    tlstCategoria = JsonConvert.DeserializeObject<List<ICategoria>>(tdicJson["categorias"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    // Any parse error turns into false plus a message, which stops the && chain in
                    // the caller.
                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }

            return llRetorno;
        }

        private bool DeserializarNodos(Dictionary<string, string> tdicJson, ref List<INodo> tlstNodo)
        {
            bool llRetorno = true;
            // Se comprueba que los nodos han cambiado (se han descargado)
            if (tdicJson.ContainsKey("nodos"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                // Both converters are registered because the node JSON is deserialized with Nodo
                // and Accion instances as converters.
                jsonSettings.Converters.Add(new Nodo());
                jsonSettings.Converters.Add(new Accion());
                try
                {
                    tlstNodo = JsonConvert.DeserializeObject<List<INodo>>(tdicJson["nodos"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }
            return llRetorno;
        }

        private bool DeserializarVersiones(Dictionary<string, string> tdicJson, ref List<IVersion> tlstVersiones)
        {
            bool llRetorno = true;
            // Se comprueba que las versiones han cambiado (se han descargado) 
            if (tdicJson.ContainsKey("versiones"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.Converters.Add(new CallaBex.Onboarding.Clases.Version());
                try
                {
                    tlstVersiones = JsonConvert.DeserializeObject<List<IVersion>>(tdicJson["versiones"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }
           
            return llRetorno;
        }

        private bool _DeserializarInformacionJsonNoticias(Dictionary<string, string> tdicJson, ref Dictionary<TipoInformacion, object> tdicInf)
        {
            // Same pattern as the onboarding group: four deserializers stop at the first failure,
            // and the results are added only when all succeed.
            bool llRetorno = true;
            List<INoticiaCategoria> llstNoticiasCategoria = new List<INoticiaCategoria>();
            List<INoticia> llstNoticia = new List<INoticia>();
            List<INoticiaGuia> llstNoticiaGuia = new List<INoticiaGuia>();
            List<INoticiaGuiaPasos> llstNoticiaGuiaPasos = new List<INoticiaGuiaPasos>();

            llRetorno = DeserializarCategoriaNoticia(tdicJson, ref llstNoticiasCategoria) &&
                        DeserializarNoticia(tdicJson, ref llstNoticia) &&
                        DeserializarNoticiaGuia(tdicJson, ref llstNoticiaGuia) &&
                        DeserializarNoticiaGuiaPasos(tdicJson, ref llstNoticiaGuiaPasos);

            if (llRetorno)
            {
                tdicInf.Add(TipoInformacion.NoticiaCategoria, llstNoticiasCategoria);
                tdicInf.Add(TipoInformacion.Noticia, llstNoticia);
                tdicInf.Add(TipoInformacion.NoticiaGuia, llstNoticiaGuia);
                tdicInf.Add(TipoInformacion.NoticiaGuiaPasos, llstNoticiaGuiaPasos);
            }

            return llRetorno;
        }

        private bool DeserializarCategoriaNoticia(Dictionary<string, string> tdicJson, ref List<INoticiaCategoria> tlstNoticiasCategoria)
        {
            // The "categorianoticia" key matches the one the download helper stores on success.
            bool llRetorno = true;

            // Se comprueba que JSON de categorías ha cambiado (se ha descargado)
            if (tdicJson.ContainsKey("categorianoticia"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.Converters.Add(new NoticiaCategoria());

                try
                {
                    tlstNoticiasCategoria = JsonConvert.DeserializeObject<List<INoticiaCategoria>>(tdicJson["categorianoticia"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }
            return llRetorno;
        }

        private bool DeserializarNoticia(Dictionary<string, string> tdicJson, ref List<INoticia> tlstNoticias)
        {
            bool llRetorno = true;

            // Se comprueba que JSON de noticias ha cambiado (se ha descargado)
            if (tdicJson.ContainsKey("noticias"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.Converters.Add(new Noticia());

                try
                {
                    tlstNoticias = JsonConvert.DeserializeObject<List<INoticia>>(tdicJson["noticias"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }
            return llRetorno;
        }

        private bool DeserializarNoticiaGuia(Dictionary<string, string> tdicJson, ref List<INoticiaGuia> tlstGuias)
        {
            bool llRetorno = true;

            // Se comprueba que JSON de guías ha cambiado (se ha descargado)
            if (tdicJson.ContainsKey("guia"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.Converters.Add(new NoticiaGuia());

                try
                {
                    tlstGuias = JsonConvert.DeserializeObject<List<INoticiaGuia>>(tdicJson["guia"], jsonSettings);
                }
                catch (Exception Ex)
                {

                    llRetorno = false;
                    this._Mensaje_Error = Ex.Message;
                }
            }
            return llRetorno;
        }

        private bool DeserializarNoticiaGuiaPasos(Dictionary<string, string> tdicJson, ref List<INoticiaGuiaPasos> tlstGuiaPasos)
        {
            bool llRetorno = true;

            // Se comprueba que JSON de pasos de guías ha cambiado (se ha descargado)
            if (tdicJson.ContainsKey("guiapasos"))
            {
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                jsonSettings.Converters.Add(new NoticiaGuiaPasos());
                try
                {
                    // As in the other deserializers, a missing key leaves the list empty and still
                    // returns true.
                    tlstGuiaPasos = JsonConvert.DeserializeObject<List<INoticiaGuiaPasos>>(tdicJson["guiapasos"], jsonSettings);
                }
                catch (Exception Ex)
                {
                    llRetorno = false;
                    _Mensaje_Error = Ex.Message;
                }
            }
            return llRetorno;
        }
        #endregion Private methods
    }
}
