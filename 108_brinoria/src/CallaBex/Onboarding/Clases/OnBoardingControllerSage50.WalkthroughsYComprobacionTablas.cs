/*
 * Shows contextual help notices in a walkthrough dialog, posts usage statistics to the onboarding
 * web service, and prepares the database tables and stored values that onboarding relies on.
 * ShowWalkthroughs filters a help context's notices and wraps each in a walkthrough control. It
 * hands them to ShowfrmWalkthroughs, which checks connectivity, opens the modal form and then
 * refreshes the home-screen news. Positioning near a screen rectangle works through the shared
 * _oRectangle field, which the VisibleChanged handler reads once the form appears. Statistics go
 * through _WebService to WebService, which builds the URL from the environment and authenticates
 * with credentials derived from the application code. The table checks run category, node and
 * label tables first, and the news tables only when news are enabled.
 */
using CallaBex.Onboarding.Interfaces;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.ewbase.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using brinoria.nortatro.UserControls;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Gestión de toda la información necesaria para Sage50
    /// </summary>
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        #region métodos públicos

        /// <summary>
        /// Enviar información de estadísticas al servicio web
        /// </summary>
        /// <param name="tcKey">Código de la estadística</param>
        /// <param name="tcPantalla">código de la pantalla</param>
        /// <param name="tcInformacion">datos informacion de la llamada</param>
        public void _WebService(string tcKey, string tcPantalla = "", string tcInformacion = "")
        {
            // A blank or whitespace key sends nothing, so callers can pass optional keys without
            // checking them first.
            if (string.IsNullOrWhiteSpace(tcKey)) return;

            OnBoardingObjectWebService loDatos = new OnBoardingObjectWebService(tcKey, tcPantalla, tcInformacion);
            WebService(loDatos);
        }

        /// <summary>
        /// Recargar la información
        /// </summary>
        public void _Reload(bool tlLog = false)
        {
            // The log flag holds only while SolicitarInformacionJSON runs and is reset at the end,
            // so later calls do not log.
            _lLog = tlLog;
            // Stored onboarding variables are cleared before the reload, so the fetch that follows
            // does not read stale values.
            DeleteOnbordVar();
            _lReload = true;
            // _IsLoaded stays false until SolicitarInformacionJSON finishes and sets it to true.
            _IsLoaded = false;

            SolicitarInformacionJSON();

            _lLog = false;
        }

        public void _ReloadChangeGrupos()
        {
            // Dropping the cached groups object makes the next access build it again from current
            // data.
            _oGruposFuncs = null;
        }
                        
        private bool ShowfrmWalkthroughs(List<IUserControlWalktrhoughs> tlstIUserControlWalkthroughs, string tcPantallaNoticias, Rectangle toRectangle = new Rectangle())
        {
            // Returns false when no network is available; ValidateInternet leaves the message in
            // _Mensaje_Error.
            if (!ValidateInternet()) return false;

            if (!FUNCTIONS._CanUseWebView(true)) return false;

            using (frmWalktrhoughs loWalktrhoughs = new frmWalktrhoughs(tlstIUserControlWalkthroughs, tcPantallaNoticias))
            {
                // A rectangle whose Left is 0 counts as no rectangle, so a target at X = 0 is
                // shown without custom placement.
                if(toRectangle.Left != 0)
                {
                    _oRectangle = toRectangle;
                    // The form starts fully transparent, so it does not flash at its default spot
                    // before the VisibleChanged handler moves it and sets the opacity back to 1.
                    loWalktrhoughs.Opacity = 0;
                    loWalktrhoughs.VisibleChanged += frmWalktrhoughts_VisibleChanged;
                }
                // Modal call; the code below runs only after the user closes the walkthrough.
                loWalktrhoughs._ShowDialog();

                if (toRectangle.Left != 0)
                {
                    // The handler is detached before the form is disposed, so the controller keeps
                    // no reference to it.
                    loWalktrhoughs.VisibleChanged -= frmWalktrhoughts_VisibleChanged;
                }
            }
            if (tlstIUserControlWalkthroughs != null && tcPantallaNoticias.ToUpper() == "PANTALLA0")
            {
               // Each item is cast to the notice control, which matches how ShowWalkthroughs
               // builds the list. News are refreshed when at least one notice was read or marked
               // to remember.
               if(tlstIUserControlWalkthroughs.AsEnumerable().Where(use => NoticiaLeidaORemember((UserControlWalktrhoughsNoticia)use)).Count() > 0)
                {
                    _RefreshNoticias();
                }
            }

            if (tcPantallaNoticias.ToUpper() == "PANTALLA0")
            {
                // For the home screen, pending pop-up news are loaded after the dialog closes,
                // whether or not a refresh happened.
                _LoadNewsPopUp();
            }

            return true;
        }

        private bool NoticiaLeidaORemember(UserControlWalktrhoughsNoticia toUserControlWalktrhoughsNoticia)
        {
            return toUserControlWalktrhoughsNoticia._Leida || toUserControlWalktrhoughsNoticia._Remember;
        }

        /// <summary>
        /// Abrir la noticia en web con título personalizado
        /// </summary>
        private void frmWebBrowser(INoticia toNoticia)
        {
            // Trailing whitespace is trimmed so the Uri constructor gets a clean address.
            string lcDestination = toNoticia._Url.TrimEnd();
            int lnPantallaAncho = Screen.PrimaryScreen.WorkingArea.Width; // coge el ancho de la pantalla principal
            int lnPantallaAlto = Screen.PrimaryScreen.WorkingArea.Height; // coge el alto de la pantalla principal

            using (frmWebViewGenerico loTest = new frmWebViewGenerico("ONBOARDING", toNoticia._Titulo, new Uri(lcDestination)))
            {
                loTest.StartPosition = FormStartPosition.CenterScreen;
                // Size is capped to the primary screen's working area. For example, a notice 1600
                // wide on a 1366-wide area opens 1366 wide.
                loTest._Ancho = Math.Min(toNoticia._Ancho, lnPantallaAncho);
                loTest._Alto = Math.Min(toNoticia._Alto, lnPantallaAlto);
                loTest._MenuOpcionesBoton = false;

                loTest._ShowDialog();
            }
        }



        #region métodos de formulario tipo guia
        /// <summary>
        /// Método que se ejecuta cuando se cambia el estado de la ventana. Visible o escondida.
        /// Úlizada para mover la ventana a la posición correcta
        /// </summary>
        private void frmWalktrhoughts_VisibleChanged(object sender, EventArgs e)
        {
            // Placement applies only when a target rectangle was stored and the sender is a
            // FormBase. Hiding the form leaves it untouched.
            if (_oRectangle.Left != 0 && sender is FormBase loForm)
            {
                if (loForm.Visible)
                {    
                    // Location is set before opacity returns to 1, so the user sees the form only
                    // in its final spot.
                    CalculateLocation(loForm, _oRectangle);
                    loForm.Opacity = 1;
                }
            }
        }
        /// <summary>
        /// Calculo de la posición del control para que se ajuste correctamente en la pantalla y de cerca del recuadro
        /// </summary>
        /// <param name="toForm">Formulario a mover</param>
        private void CalculateLocation(FormBase toForm, Rectangle toRectangle)
        {

            Point loPosicionCalculada = new Point(0, 0);
            // Recuperar el width de la pantalla  
            Rectangle loMonitorActual = Screen.PrimaryScreen.WorkingArea;
            int lnMargenDerecha = 10;
            int lnMargenAnchoPantalla = 10;

            // The form goes 10 pixels to the right of the rectangle. Its vertical centre lines up
            // with the rectangle's centre and is then raised by 10.
            loPosicionCalculada.X = toRectangle.X + toRectangle.Width + lnMargenDerecha;
            // Example: a rectangle with Y = 100 and Height = 40, and a form 200 high, gives 100 +
            // 20 - 100 - 10 = 10.
            loPosicionCalculada.Y = ((toRectangle.Y + (toRectangle.Height / 2)) - (toForm.Size.Height / 2)) - lnMargenAnchoPantalla;

            // Si la posición X + el ancho del formulario se sale de la pantalla lo pego al borde derecho
            // hago que siempre esté a 10 de margen
            if (loPosicionCalculada.X + toForm.Size.Width > loMonitorActual.Width)
            {
                // Example: a rectangle with X = 500 and Width = 60 gives X = 570. A form 400 wide
                // on an 800-wide area would end at 970, so X becomes 800 - 10 - 400 = 390.
                loPosicionCalculada.X = (loMonitorActual.Width - lnMargenDerecha) - (toForm.Size.Width);
            }

            toForm.Location = loPosicionCalculada;
        }
        #endregion

        /// <summary>
        /// Método que se llama desde la ayuda contextual para mostrar las noticias correspondientes a la web
        /// </summary>
        /// <param name="toAyudaContextual"></param>
        /// <returns></returns>
        public bool _ShowWalkthroughs(IAyudaContextual toAyudaContextual)
        {
            return ShowWalkthroughs(toAyudaContextual);
        }

        /// <summary>
        /// Same as _ShowWalkthroughs, but limited to the notice with the given id.
        /// </summary>
        public bool _ShowWalkthrough(IAyudaContextual toAyudaContextual, int tnIdNoticia)
        {
            return ShowWalkthroughs(toAyudaContextual, tnIdNoticia);
        }

        /// <summary>
        /// Entorno en el que debe acceder a la url
        /// </summary>
        protected internal string _EntornoURL()
        {
            // Only QA and PRE (after trimming) add a path segment, for example "QA " gives "/QA".
            // Any other value, production included, gives an empty segment.
            if (_Entorno.Trim() == "QA" || _Entorno.Trim() == "PRE")
            {
                return $"/{_Entorno.Trim()}";
            }
            else
            {
                return "";
            }
        }

        #endregion
        #region métodos privados

        /// <summary>
        /// Mostrar Walkthroughs
        /// </summary>
        /// <param name="toAyudaContextual"></param>
        /// <returns></returns>
        private bool ShowWalkthroughs(IAyudaContextual toAyudaContextual, int tnIdNoticia = 0, Rectangle toRectangle = new Rectangle())
        {
            // A notice is kept when it has a guide or a non-blank URL. When tnIdNoticia is above
            // 0, only the notice with that id is kept; 0 keeps them all.
            List<INoticia> llstNoticiasConGuiaoConUrl = (from INoticia not in toAyudaContextual._Noticias
                          where (tnIdNoticia > 0 ? not._Id == tnIdNoticia : true)
                          && (not._Guia != null || !string.IsNullOrWhiteSpace(not._Url))
                          select not).ToList();

            int lnNumeroNoticiasConGuiao = llstNoticiasConGuiaoConUrl.Count;

            if (lnNumeroNoticiasConGuiao > 0)
            {
                // lista usada para pasar noticias al formulario walkthrough
                List<IUserControlWalktrhoughs> llstWalkthroughsNoticiasConGuiao = new List<IUserControlWalktrhoughs>();

                foreach(INoticia lno in llstNoticiasConGuiaoConUrl)
                {
                    // Each control gets the total count, so every one knows how many notices the
                    // dialog holds.
                    UserControlWalktrhoughsNoticia lWalktrhoughNoticia = new UserControlWalktrhoughsNoticia(this, toAyudaContextual, lno, lnNumeroNoticiasConGuiao);
                    llstWalkthroughsNoticiasConGuiao.Add(lWalktrhoughNoticia);
                }

                // The result of ShowfrmWalkthroughs is ignored. The method still returns true and
                // reports usage even when the dialog could not open for lack of internet or web
                // view.
                ShowfrmWalkthroughs(llstWalkthroughsNoticiasConGuiao, toAyudaContextual._PantallaNoticias, toRectangle);

                // dispose de la lista
                llstWalkthroughsNoticiasConGuiao.Clear();
                llstWalkthroughsNoticiasConGuiao = null;

                // Usage is reported for the first selected notice only.
                _WebService(llstNoticiasConGuiaoConUrl[0], false);
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool WebService(OnBoardingObjectWebService toObject, string tcUrl = "estadisticas/")
        {
            string lcEntorno = string.Empty;

            // The environment segment sits between the endpoint and "/WS/", for example endpoint +
            // "/QA" + "/WS/estadisticas/".
            lcEntorno = _EntornoURL();

            // The user name is "S" followed by the trimmed application code.
            string lcUsuario = $"S{_Aplicacion.ToString().Trim()}";
            // The password is a SHA1 hash of a fixed text built around the same application code,
            // so the server can derive it too.
            string lcPass = FUNCTIONS._SHA1($"<ONBOARDING_SECRET>S{_Aplicacion.ToString().Trim()}onboarding");
            // The statistics object is sent as the JSON body of the POST.
            string lcInformacion = JsonConvert.SerializeObject(toObject);

            HttpRequestOnboardingSage50 loHttpRequest = new HttpRequestOnboardingSage50();            
            HttpWebResponse log_statusResponse = null;
            loHttpRequest._User = lcUsuario;
            loHttpRequest._Pass = lcPass;

            // Returns the result of the POST. The response object passed by reference is not used
            // afterwards.
            return loHttpRequest._Post($@"{EndPointOnboarding()}{lcEntorno}/WS/{tcUrl}", lcInformacion, ref log_statusResponse);
        }

        /// <summary>
        /// Mandar información al onboarding de la consulta inicial al texto
        /// </summary>
        /// <param name="tcTitulo"></param>
        /// <param name="tlstPosiblesEtiquetas"></param>
        private void WebServiceFind(string tcTitulo = "", List<string> tlstPosiblesEtiquetas = null)
        {
            // The title is sent as one "buscar_titulo" statistic. Each non-blank candidate label
            // is sent as its own "buscar_palabras" call, so N labels make up to N requests.
            if (!string.IsNullOrWhiteSpace(tcTitulo))
            {
                _WebService("buscar_titulo", "", tcTitulo);
            }
            
            if(tlstPosiblesEtiquetas != null && tlstPosiblesEtiquetas.Count > 0)
            {
                foreach (string lcPalabraBuscada in tlstPosiblesEtiquetas)
                {
                    if(!string.IsNullOrWhiteSpace(lcPalabraBuscada))
                    {
                        _WebService("buscar_palabras", "", lcPalabraBuscada);
                    }
                }
            }           
        }

        /// <summary>
        /// Convertir los campos de formato para el campo colabora
        /// </summary>
        /// <param name="tcCadena"></param>
        /// <returns></returns>
        private string ReplaceInvalidCharsColabora(string tcCadena)
        {
            // Maps the three characters that Base64 output uses besides letters and digits: '/'
            // becomes '_', '+' becomes '-' and '=' becomes '.'.
            return tcCadena.Replace('/', '_').Replace('+', '-').Replace('=', '.');
        }

        private bool ValidateInternet()
        {
            // Only checks that some network interface is up; it does not test whether the service
            // can be reached.
            if(!NetworkInterface.GetIsNetworkAvailable())
            {
                _Mensaje_Error = "En estos momentos no es posible abrir el contenido de la ayuda debido a que no hay conexión a internet.";
                return false;
            }

            return true;
        }

        private bool EsAsesorContable()
        {
            // A missing or non-numeric global value makes Convert.ToInt32 throw, because this code
            // does not catch it.
            int lnDespacho = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            // Both conditions must hold: the product type is the advisor product and the advisor
            // office value is positive.
            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == (int)NetPyme_eTipoProd.AsesorContable
                    && lnDespacho > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void ConsultarVersiones()
        {
            string lcVersiones = Convert.ToString(ValorOnBoardingVar("VERSIONES"));
            JsonSerializerSettings loSettings = new JsonSerializerSettings();
            // The Version converter lets the JSON turn into IVersion objects, which cannot be
            // created directly because IVersion is an interface.
            loSettings.Converters.Add(new Version());

            if (!string.IsNullOrWhiteSpace(lcVersiones))
            {
                List<IVersion> llistaVersiones = new List<IVersion>();

                try
                {
                    llistaVersiones = JsonConvert.DeserializeObject<List<IVersion>>(lcVersiones, loSettings);

                    foreach (IVersion versio in llistaVersiones)
                    {
                        // Ids are compared as integers, and the first entry wins. Versions already
                        // in _dicVersiones from an earlier call are kept.
                        if (!_dicVersiones.ContainsKey(Convert.ToInt32(versio._Id)))
                            _dicVersiones.Add(Convert.ToInt32(versio._Id), versio); //cogemos la primera versión del json en caso que haya algún registro repetido
                    }
                }
                catch (Exception ex)
                {
                    // A parse error only records its message. Versions added before the failure
                    // stay in the dictionary.
                    _Mensaje_Error = ex.Message;
                }
            }
        }

        private string EntornoWS()
        {
            // "PRO" is the result when the variables table is missing, the row is absent or its
            // value is blank.
            string lcEntornoWS = "PRO";

            if (!TablaOnbordvar()) return lcEntornoWS;

            DataTable ldtEntorno = new DataTable();
            if (!DB.SQLExec($"Select valor From {DB.SQLDatabase("ZALLAVIASYS", "ONBORDVAR")}" +
                                  $" where DOMINIO = { DB.SQLString(_lnDominio)} AND VARIABLE = 'ENTORNOONBOARDING' ", ref ldtEntorno)
                                    || ldtEntorno.Rows.Count == 0)
            {
                // When the query fails or returns no rows, the row is written with "PRO" so later
                // reads find a value.
                if(ldtEntorno.Rows.Count == 0)
                    InsertUpdateOnbordVar(lcEntornoWS, "ENTORNOONBOARDING");
            }
            else
            {
                lcEntornoWS = Convert.ToString(ldtEntorno.Rows[0]["valor"]);
                // A stored blank value is also replaced with "PRO" in the database.
                if (string.IsNullOrWhiteSpace(lcEntornoWS))
                {
                    lcEntornoWS = "PRO";
                    InsertUpdateOnbordVar(lcEntornoWS, "ENTORNOONBOARDING");
                }
            }
            ldtEntorno.Clear();
            ldtEntorno = null;

            return lcEntornoWS;
        }

        private bool ActualizarNoticiasPantalla0(List<INoticia> tlstRememberPant0)
        {
            bool lbNoticiasActualizadas = true;
            // A null or empty list returns true without touching the database.
            if (tlstRememberPant0 != null && tlstRememberPant0.Count > 0)
            {
                string lcPantallaHome = "PANTALLA0";
                AyudaContextual loAyudaContextual = new AyudaContextual(this);
                // A help context loaded for PANTALLA0 is what _SaveNoticias persists after the
                // cached notices are updated.
                loAyudaContextual._Load(lcPantallaHome);
                loAyudaContextual._PantallaNoticias = lcPantallaHome;

                if (_dicNoticias.ContainsKey(lcPantallaHome))
                {
                    foreach (var loNot in tlstRememberPant0)
                    {
                        // Read date, archived and remember flags are copied onto the cached
                        // home-screen notice with the same id. Ids not found are skipped.
                        INoticia loNotPant0 = _dicNoticias[lcPantallaHome].Where(n => n._Id == loNot._Id).FirstOrDefault();

                        if (loNotPant0 != null)
                        {
                            loNotPant0._FechaLeida = loNot._FechaLeida;
                            loNotPant0._Archivada = loNot._Archivada;
                            loNotPant0._Remember = loNot._Remember;
                        }
                    }
                }
                // _SaveNoticias runs even when the cache has no PANTALLA0 entry, and its result
                // becomes the return value.
                lbNoticiasActualizadas = _SaveNoticias(loAyudaContextual);
            }

            return lbNoticiasActualizadas;
        }

        private bool ComprobacionTablas()
        {
            // Checks stop at the first failure, so a failed onboarding table skips the news
            // tables.
            if (!ComprobacionTablasOnboarding()) return false;
            if (!ComprobacionTablasNoticias()) return false;

            return true;
        }

        private bool ComprobacionTablasOnboarding()
        {
            if (!TablaOnbordcat()) return false;
            if (!TablaOnbordnod()) return false;
            if (!TablaOnbordeti()) return false;

            return true;
        }

        private bool ComprobacionTablasNoticias()
        {
            // When news are disabled, the news tables are neither checked nor created, and the
            // result is true.
            if(_lNoticiasActivadas)
            {
                if (!TablaOnbordnot()) return false;
                if (!TablaOnbordcan()) return false;
                if (!TablaOnbordguia()) return false;
            }

            return true;
        }

        private void LoadCategoriasPantalla(INoticiaCategoriasConfiguracion toConfUsuario, string tcPantalla, INoticiaCategoriasConfiguracion toNotCatPant)
        {
            // Categories are appended in the user's order to the screen configuration's list,
            // without clearing it first.
            foreach (INoticiaCategoria loNotCatUsuario in toConfUsuario._Categorias)
            {
                INoticiaCategoria loNotCatPant = CopiarNoticiaCategoria(loNotCatUsuario);
                toNotCatPant._Categorias.Add(loNotCatPant);
            }
        }

        private void SolicitarInformacionJSON()
        {
            DateTime ldtFechaActualizacion = FechaMaximaUpdate("FECHACONSULTA");
            // Reads the [WL_ONBOARDING] setting from the INI file, upper-cased and trimmed.
            string lcPruebas = Convert.ToString(FUNCTIONS.LeerConfigIni("[WL_ONBOARDING]", "", "")).ToUpper().Trim();

            // A fetch runs when the stored check date is not today. It also runs in a QA
            // environment with a debugger attached, or when the INI value is "SI". Otherwise a
            // same-day check skips it.
            if ( !( ( _Entorno.Trim() != "QA" || !Debugger.IsAttached) && lcPruebas != "SI") || (ldtFechaActualizacion.Date != DateTime.Now.Date))
            {
                DateTime ldtFechaMaximaUpdate = FechaMaximaUpdate("FECHAONBOARDING");
                // The fetch starts from the last stored update date. The dictionary it returns is
                // not used here.
                _ObtenerInformacionJSON(ldtFechaMaximaUpdate, out Dictionary<TipoInformacion, object> ldicDesactualizar);
                
            }
            
            // The controller counts as loaded even when no fetch was needed.
            _IsLoaded = true;
        }
        /// <summary>
        /// Avisar de las noticias al usuario
        /// </summary>
        private void RevisarNoticiasAvisarSegunUsuario()
        {
            DataTable ldtNoticias = new DataTable();
            // This only adds a line break and spaces before the generated query text.
            var lsSelectNotificationByUser = "\r\n                          ";
            if (DB.SQLExec($@"{lsSelectNotificationByUser}{SelectConsultaNoticias()}
                            and UPPER(noti.idkey) != 'PANTALLA0'
                            and {DB.SQLString(DB.SQLGetDate())}>= Cast({DB.SQLNvl("noti.fecha_min", DB.SQLString(DB.SQLGetDate()))} as Date) 
                            and {DB.SQLString(DB.SQLGetDate())}<= Cast({DB.SQLNvl("noti.fecha_max", DB.SQLString(DB.SQLGetDate()))} as Date)                            
                            ", ref ldtNoticias) && ldtNoticias.Rows.Count > 0)
            {
                // The query can return several rows per notice, so rows are grouped by noti_id.
                // Each notice is then built once from the whole table.
                var lnoticias = ldtNoticias.AsEnumerable().GroupBy((noticias) => noticias.Field<int>("noti_id")).Select(g => new { idnoticia = g.Key });

                foreach(var idnoticia in lnoticias)
                {                    
                    INoticia loNoticia = LoadNoticia(idnoticia.idnoticia, ldtNoticias);
                    if (loNoticia != null)
                    {                        
                        NoticiasAvisar(loNoticia);
                    }
                }                
            }
            FUNCTIONS._DisposeDatatable(ref ldtNoticias);
        }

        private void NoticiasAvisar(INoticia toNoticia)
        {
            // Only new notices that are unread and not archived qualify. They must also be pop-ups
            // in a category the user can see.
            if(toNoticia._Nueva && !toNoticia._FechaLeida.HasValue && !toNoticia._Archivada)
            {
                if (toNoticia._Popup && toNoticia._Categoria._VisiblePorUsuario)
                {
                    //Guardamos el recordatorio a nivel de BBDD.
                    List<DB.QueryParams> qparams = new List<DB.QueryParams>();
                    string lsInsertFechaLeida = string.Empty;
                    // Current time, notice id and user are passed as parameters, not concatenated
                    // into the SQL.
                    qparams.Add(new DB.QueryParams("@time", Convert.ToString(DateTime.Now), SqlDbType.DateTime));
                    qparams.Add(new DB.QueryParams("@idnoticia", Convert.ToString(toNoticia._Id), SqlDbType.Int));
                    qparams.Add(new DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

                    // The existence check makes this insert idempotent: a reminder row is written
                    // once per user and notice, and later calls change nothing.
                    lsInsertFechaLeida = @"
                                  If Not Exists(
                                     Select * From " + DB.SQLDatabase("COMUNES", "USRNOTREM") + @" 
                                      Where usuario = @usuario and idnoticia = @idnoticia) 
                                        Insert into " + DB.SQLDatabase("COMUNES", "USRNOTREM") + @"   
                                        (usuario, idnoticia, recordar)
                                        values
                                        (@usuario, @idnoticia, @time)";
                    // The same statement and parameters are replayed through the groups helper
                    // only when the local insert succeeded.
                    if (DB.SQLExecParams(lsInsertFechaLeida, qparams))
                        _GruposEmpFuncs._UpdateGrupos(lsInsertFechaLeida, qparams, _Usuario);
                }
            }
        }
        #endregion

        #region métodos SQL BBDD
        private bool TablaOnbordcat()
        {
            string lcCrearOnbord = string.Empty;
            bool lbCreado = true;

            bool lbExiste = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDCAT");

            // A table without the DOMINIO column is dropped and rebuilt, so existing category rows
            // are lost.
            if (lbExiste && !DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDCAT", "DOMINIO"))
            {
                lcCrearOnbord = "DROP TABLE " + DB.SQLDatabase("ZALLAVIASYS", "[ONBORDCAT]");
                if (!DB.SQLExec(lcCrearOnbord))
                {
                    return false;
                }
                // The existence flag is read again after the drop, so a successful drop leads to
                // the create branch.
                lbExiste = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDCAT");
            }
            // An existing table that already has DOMINIO is left unchanged, and the result is
            // true.
            if (!lbExiste)
            {
                // The create statement and every default constraint run inside one transaction, so
                // a partial table is rolled back.
                DB.SQLBegin();
                lcCrearOnbord = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordcat](" +
                   "[DOMINIO] [int] NOT NULL, " +
                   "[ID] [int] NOT NULL, " +
                   "[DESCRIP] [char](100) COLLate Modern_Spanish_CS_AI NOT NULL, " +
                   "[MAXNODOS] [int] NOT NULL, " +
                   "[ORDEN] [int] NOT NULL, " +
                   "[VISIBLE] [bit] NOT NULL, " +
                   "[GUID_ID][char](50) COLLate Modern_Spanish_CS_AI NOT NULL, " +
                   "[CREATED] [datetime] NOT NULL, " +
                   "[MODIFIED] [datetime] NOT NULL, " +
               "CONSTRAINT[pk__zallaviasys__onbordcat__id] PRIMARY KEY CLUSTERED " +
              "( " +
                   "[DOMINIO] ASC, [ID] ASC " +
              ") WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[zallaviad]" +
              ") ON[zallaviad]";
                // The primary key is (DOMINIO, ID), so each domain keeps its own set of category
                // ids.
                lbCreado = DB.SQLExec(lcCrearOnbord);


                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__dominio]  DEFAULT ((0)) FOR [DOMINIO]";
                // Each step is chained with &&, so once one statement fails the remaining
                // statements are skipped and lbCreado stays false.
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__id]  DEFAULT ((0)) FOR [ID]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__descrip]  DEFAULT ('') FOR [DESCRIP]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__maxnodos]  DEFAULT ((0)) FOR [MAXNODOS]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__orden]  DEFAULT ((0))  FOR [ORDEN]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                // GUID_ID gets a new id for each row, and CREATED and MODIFIED default to the
                // server time.
                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                lcCrearOnbord = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcat] ADD  CONSTRAINT [df__zallaviasys__onbordcat__created] DEFAULT (getdate()) FOR [CREATED]";
                lbCreado = lbCreado && DB.SQLExec(lcCrearOnbord);

                if (lbCreado)
                {
                    DB.SQLCommit();
                    // The cached schema entry for this table is removed and the table registered
                    // again, so later existence checks see the new table.
                    if (DB._dicCacheSchema.ContainsKey("ZALLAVIASYSONBORDCAT"))
                        DB._dicCacheSchema.Remove("ZALLAVIASYSONBORDCAT");
                    DB._DBsInformationSchema("ZALLAVIASYS")._AgregarTabla("ONBORDCAT");
                }
                else
                {
                    DB.SQLRollback();
                }
            }

            // Returns false when the drop or any create statement failed.
            return lbCreado;
        }
        #endregion

    }
}
