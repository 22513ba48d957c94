/*
 * Handles the contextual help and news actions of the onboarding controller. It records which help
 * nodes a user has seen and opens screens, web pages, videos and walkthroughs for help nodes and
 * news items. It also builds the support-service menu and filters and orders news. Several click
 * handlers check internet access with ValidateInternet, run the action and then report a usage
 * statistic through a _WebService overload. Each overload wraps the node or news item in an
 * OnBoardingObjectWebService and posts it to a relative path of its own. When a handler returns
 * false, the text for the user is left in base._Mensaje_Error. The support-menu helpers share
 * state: OpcionesServicioSoporte fills lstMenuItemsServicioSoporte and _dictUrlsServicioSoporte,
 * and OpcionServicioSoporte and UrlServicioSoporte read them, so it has to run before either.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CallaBex.Onboarding;
using CallaBex.Onboarding.Interfaces;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using CallaBex.S50.Addons;
using QueryParams = brinoria.db.DB.QueryParams;
using brinoria.nortatro.UserControls;

namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        /// <summary>
        /// Persists the seen date of a help node. It merges the date into the cached detail list
        /// for the node's _IdKey and serialises that list to JSON. It then writes the row for the
        /// key and current user, updating first and inserting only when no row was updated. On
        /// success it passes an equivalent update-or-insert script to the group replication.
        /// </summary>
        public override bool _Save(INodo toNodo)
        {
            // If _IdKey is not in _lstFind, lcDetalle stays empty and the row is written with an
            // empty DETALLE.
            string lcDetalle = string.Empty;
            List<DetalleUsrHelp> lstDetalle = new List<DetalleUsrHelp>();
            if (this._lstFind.ContainsKey(toNodo._IdKey))
	        {
                // lstDetalle is the same list object held in _lstFind, so updating or adding a
                // line here also changes the cached entry.
                lstDetalle = this._lstFind[toNodo._IdKey];
                // Lines are matched by node _Id; if more than one matches, only the first gets the
                // new date.
                IEnumerable<DetalleUsrHelp> llstLine = lstDetalle.Where(lin => lin._IdNodo == toNodo._Id);
                if (llstLine.Count() > 0)
                    llstLine.First()._FechaVisto = toNodo._FechaVisto;
                else
                {
                    DetalleUsrHelp ldLine = new DetalleUsrHelp(toNodo._Id, toNodo._FechaVisto);
                    lstDetalle.Add(ldLine);
                }
	            // Serialises the whole list for this key as a JSON array, so DETALLE always holds
	            // every seen line of the key and not just the current node.
	            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                lcDetalle = serializer.Serialize(lstDetalle);
            }

            List<QueryParams> deParams = new List<QueryParams>();

            deParams.Add(new QueryParams("@detalle", lcDetalle, System.Data.SqlDbType.NVarChar));
            deParams.Add(new QueryParams("@idkey", toNodo._IdKey, System.Data.SqlDbType.Char));
            deParams.Add(new QueryParams("@usuario", base._Usuario, System.Data.SqlDbType.Char));

            // The stored key is upper-cased before the comparison, while @idkey is compared
            // exactly as it was passed in.
            string lcQuery = @"UPDATE " + DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                        SET DETALLE = @detalle,
                                            MODIFIED = GETDATE()    
                                    WHERE UPPER(IDKEY) = @idkey 
                                       AND USUARIO = @usuario";

            int lnRegAfectados;

            // lnRegAfectados receives the number of rows the update changed, which decides whether
            // an insert is needed.
            bool lbResult = DB.SQLExecParams(lcQuery, out lnRegAfectados, deParams);

            string lcQuery1 = @"Insert Into " + DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                    (idkey,usuario,visible,detalle) 
                                    Values(
                                        @idkey,
                                        @usuario, 
                                        " + DB.SQLTrue() + @",
                                        @detalle
                                        )";
            // Inserts only when the update itself succeeded but changed nothing, meaning the key
            // and user had no row yet; new rows are created visible.
            if (lbResult && (lnRegAfectados == 0))
                lbResult = DB.SQLExecParams(lcQuery1, deParams);

            if (lbResult)
            {
                // Builds a single IF EXISTS update-else-insert statement from the two queries so
                // the group routine can apply it with the same parameters; it runs only after the
                // local write succeeded.
                lcQuery = @"IF EXISTS(
                             SELECT idkey FROM " + DB.SQLDatabase("COMUNES", "USRHELP") + @"
                                   WHERE idkey = @idkey and usuario = @usuario)
                                  " + lcQuery + @"
                                   ELSE
                                  " + lcQuery1 + @"
                                  ";
                _GruposEmpFuncs._UpdateGrupos(lcQuery, deParams, base._Usuario);
            }

            return lbResult;
        }

        /// <summary>
        /// Opens the application screen named in the node's action document. It reports the
        /// statistic only when navigation succeeded.
        /// </summary>
        public override bool _OnClickAyudaContextualForm(INodo toNodo)
        {
            bool lbResult = true;
            try
            {
                string lcPantalla = toNodo._Accion._Documento.TrimEnd();
                WidgetsNavigateClass o = new WidgetsNavigateClass();


                lbResult = o._Navigate(lcPantalla);

                if (!lbResult)
                    base._Mensaje_Error = "No se ha podido abrir la pantalla '" + lcPantalla + "'.";
            }
            catch (Exception loE)
            {
                base._Mensaje_Error = "Se ha producido un error al abrir la pantalla.";
                // The exception text is added to the user message only when the global wl_prueva
                // flag is true or a debugger is attached.
                if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached)
                    base._Mensaje_Error = base._Mensaje_Error + Environment.NewLine + loE.Message;

                lbResult = false;
            }

            if (lbResult)
                this._WebService(toNodo);

            return lbResult;
        }

        /// <summary>
        /// Opens the action document with Process.Start, so the operating system's default handler
        /// for the address is used. The statistic is sent right after the launch.
        /// </summary>
        public override bool _OnClickAyudaContextualURL(INodo toNodo)
        {
            if (!ValidateInternet())
                return false;

            bool lbResult = true;
            try
            {

                System.Diagnostics.Process.Start(toNodo._Accion._Documento.TrimEnd());

                this._WebService(toNodo);
                //-- 11/01/2018 - Grabamos el estadistica --//
            }
            catch (Exception loE)
            {
                base._Mensaje_Error = "Se ha producido un error al abrir la WEB." + Environment.NewLine + loE.Message;
                lbResult = false;
            }

            return lbResult;
        }

        /// <summary>
        /// Plays or closes the node's video through the base implementation.
        /// </summary>
        public override bool _OnClickAyudaContextualVideo(INodo toNodo, bool tlClose = false)
        {
            if (!ValidateInternet())
                return false;

            if (!tlClose && base._PlayingVideo)
                base._Mensaje_Error = "Actualmente existe un vídeo en reproducción.";

            // The && short-circuits: when WebView cannot be used, the base handler is not called
            // and the result is false.
            bool lbResult = FUNCTIONS._CanUseWebView(true) && base._OnClickAyudaContextualVideo(toNodo, tlClose);

            // Statistics are sent only when opening a video, not when tlClose asks to close it.
            if (lbResult && !tlClose)
                this._WebService(toNodo);

            return lbResult;
        }


        /// <summary>
        /// Opens the fixed community forum page and sends the "colabora" statistic; once internet
        /// is available it always returns true.
        /// </summary>
        public override bool _OnClickAyudaContextualColabora(string tcPantalla)
        {
            if (!ValidateInternet())
                return false;

            System.Diagnostics.Process.Start("https://forum.vendor.example/es/");
            _WebService("colabora", "", "");
            return true;
        }

        /// <summary>
        /// Runs the manager's "Exclusivo Clientes" entry and records the "mas_ayuda" statistic;
        /// once internet is available it always returns true.
        /// </summary>
        public override bool _OnClickAyudaContextualQuieresSaberMas()
        {
            if (!ValidateInternet())
                return false;

            ((Social365UrlManager)Social365UrlManager._GetManager()).Execute("Exclusivo Clientes");

            _WebService("mas_ayuda", "", "");
            return true;
        }

        public override bool _OnClickAyudaContextualVerAvisosYRecordatorios()
        {
            // Both arguments are true here, whereas _LoadNewsPopUp passes false, false for the
            // same loader.
            if (!this._NewsRemember._LoadNews(true, true))
            {
                base._Mensaje_Error = "No hay avisos ni recordatorios a mostrar.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the same address as _UrlBase: onboarding endpoint, then the environment code from
        /// _EntornoURL, then "/WS".
        /// </summary>
        public override string _UrlBaseAyuda()
        {
            string codigoLicencia = this._EntornoURL();
            return this.EndPointOnboarding() + codigoLicencia + "/WS";
        }

        public override string _UrlBase()
        {
            string codigoLicencia = this._EntornoURL();
            return this.EndPointOnboarding() + codigoLicencia + "/WS";
        }

        /// <summary>
        /// Chooses the onboarding host. A blank EntornoWS value, or one of the named environments
        /// PRO, QA or PRE, maps to the default host. Any other value is taken verbatim as the
        /// endpoint; for example "PRE" gives the default, while a full address is returned
        /// unchanged.
        /// </summary>
        private string EndPointOnboarding()
        {
            string config = EntornoWS();
            string defaultUrl = "https://onboarding.vendor.example/S50";

            if (string.IsNullOrWhiteSpace(config) || config == "PRO" || config == "QA" || config == "PRE")
                return defaultUrl;

            return config;
        }

        /// <summary>
        /// Opens a news item's link. When either stored dimension is zero, the default external
        /// handler is used; otherwise the in-app browser form sized by the item is shown. In both
        /// cases the statistic is sent with tlPantalla0 false.
        /// </summary>
        public override bool _OnClickNoticiasURL(INoticia toNoticia)
        {
            if (!this.ValidateInternet())
                return false;

            bool lbResult = true;
            try
            {
                string lcUrl = toNoticia._Url.TrimEnd();

                if (toNoticia._Alto == 0 || toNoticia._Ancho == 0)
                    System.Diagnostics.Process.Start(lcUrl);
                else
                    this.frmWebBrowser(toNoticia);

                this._WebService(toNoticia, false);
            }
            catch (Exception loE)
            {
                base._Mensaje_Error = "Se ha producido un error al abrir la WEB." + Environment.NewLine + loE.Message;
                lbResult = false;
            }

            return lbResult;
        }

        public override bool _OnClickNoticiasWalkthrough(INoticia toNoticia, IAyudaContextual toAyudaContextual)
        {
            // A link that is not http and contains IDNOTIFICA= refers to a stored notification,
            // which is shown in a message box instead of a walkthrough.
            if (!toNoticia._EsUrlHttp() && toNoticia._Url.Contains("IDNOTIFICA="))
            {
                // Everything after the marker is the id. For example, "DBX;IDNOTIFICA=42" gives
                // lcId "42".
                string lcId = toNoticia._Url.Substring(toNoticia._Url.IndexOf("IDNOTIFICA=") + "IDNOTIFICA=".Length).Trim();
                // The text before the first ';' names the database, "DBX" in the example; without
                // ';' the common database is used.
                string lcDb = toNoticia._Url.Contains(";") ? toNoticia._Url.Substring(0, toNoticia._Url.IndexOf(";")) : DB.DbComunes;
                string lcDescrip = string.Empty;
                DataTable dt = new DataTable();

                List<QueryParams> p = new List<QueryParams>();
                p.Add(new QueryParams("@id", lcId, SqlDbType.NVarChar));
                if (DB.SQLExecParams("SELECT DESCRIP FROM " + DB.SQLDatabaseReal(lcDb, "NOTIFICA") + " WHERE ID = @id", ref dt, p))
                {
                    // If the query fails or finds no row, lcDescrip stays empty and an empty
                    // message is still shown.
                    if (dt.Rows.Count > 0)
                        lcDescrip = Convert.ToString(dt.Rows[0]["DESCRIP"]);
                }
                FUNCTIONS._DisposeDatatable(ref dt);

                // The file tags are removed and the remaining text is shown as a file location
                // under an explanatory sentence.
                if (lcDescrip.Contains("<file>"))
                {
                    lcDescrip = lcDescrip.Replace("<file>", "").Replace("</file>", "");
                    lcDescrip = "El contenido de la creación del nuevo ejercicio es un fichero que se ha guardado en la siguiente ubicación:" + Environment.NewLine + Environment.NewLine + lcDescrip;
                }

                MessageBox.Show(lcDescrip, "Notificaciones", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return true;
            }

            // For any other link, one walkthrough control is built for the item's guide and shown
            // on the help's news screen with an empty rectangle, then the statistic is sent.
            List<IUserControlWalktrhoughs> lstUserControl = new List<IUserControlWalktrhoughs>();
            lstUserControl.Add(new UserControlWalktrhoughsNoticia(this, toAyudaContextual, toNoticia, toNoticia._Guia, 1));
            bool lbResult = ShowfrmWalkthroughs(lstUserControl, toAyudaContextual._PantallaNoticias, default(Rectangle));
            lstUserControl.Clear();
            lstUserControl = null;

            _WebService(toNoticia, false);

            return lbResult;
        }

        /// <summary>
        /// Sends the rating statistic for every action. For notification-backed items it also
        /// updates the stored VISTO flag. The result is always true.
        /// </summary>
        public override bool _OnClickRateNoticias(INoticia toNoticia, AccionNoticia toAccionNoticia)
        {
            bool lbResult = true;


            this._WebService(toNoticia, toAccionNoticia);


            if (toAccionNoticia == AccionNoticia.Like || toAccionNoticia == AccionNoticia.Dislike || toAccionNoticia == AccionNoticia.Read || toAccionNoticia == AccionNoticia.NotRead)
            {
                if (!toNoticia._EsUrlHttp() && toNoticia._Url.Contains("IDNOTIFICA="))
                {
                    string lcId = toNoticia._Url.Substring(toNoticia._Url.IndexOf("IDNOTIFICA=") + "IDNOTIFICA=".Length).Trim();
                    string lcDb = toNoticia._Url.Contains(";") ? toNoticia._Url.Substring(0, toNoticia._Url.IndexOf(";")) : DB.DbComunes;
                    // Like and Read mark the notification as seen; Dislike and NotRead mark it as
                    // unseen. Other actions only send the statistic.
                    bool lbVisto = toAccionNoticia == AccionNoticia.Like || toAccionNoticia == AccionNoticia.Read;

                    List<QueryParams> loParams = new List<QueryParams>();
                    loParams.Add(new QueryParams("@id", lcId, SqlDbType.NVarChar));
                    DB.SQLExecParams("UPDATE " + DB.SQLDatabaseReal(lcDb, "NOTIFICA") + " SET VISTO = " + DB.SQLString(lbVisto) + " WHERE id = @id", loParams);

                }
            }

            return lbResult;
        }

        /// <summary>
        /// Records the remember-later statistic, then hands the parameter to _NewsRemember before
        /// showing its menu, which relies on it; always returns true.
        /// </summary>
        public override bool _OnClickRememberLater(INoticiaParam toNoticiaParam)
        {
            bool lbResult = true;

            this._WebService(toNoticiaParam._Noticia, AccionNoticia.RememberLater);

            _NewsRemember._NoticiaParam = toNoticiaParam;
            _NewsRemember._ShowMenu();

            return lbResult;
        }

        public override bool _LoadNewsPopUp()
        {
            return _NewsRemember._LoadNews(false, false);
        }

        public override bool _DismissRememberLater(INoticia toNoticia)
        {
            return _NewsRemember._DeleteNotify(toNoticia);
        }

        /// <summary>
        /// Refreshes the news in every onboarding widget on the desktop; nothing happens when no
        /// desktop controller is stored in the globals.
        /// </summary>
        public override void _RefreshNoticias()
        {
            ControladorDesktop loControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (loControlador != null)
            {
                // The exact type comparison selects only WidgetOnBoarding instances and leaves out
                // any subclass.
                List<Control> llist = loControlador._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(WidgetOnBoarding)).ToList();
                if (llist != null && llist.Count > 0)
                {
                    foreach (WidgetOnBoarding c in llist)
                    {
                        c._OnRefreshNoticias();
                    }
                }

            }
        }

        /// <summary>
        /// No news item is treated as remember-later here; this always returns false.
        /// </summary>
        public override bool _EsNoticiaRememberLater(INoticia toNoticia)
        {
            return false;
        }

        /// <summary>
        /// Blank names are never active. "solofactu" is matched after trimming and lower-casing,
        /// and is read from a global flag instead of the addon manager.
        /// </summary>
        public override bool _AddonActivo(string tcAddon)
        {
            if (string.IsNullOrWhiteSpace(tcAddon))
                return false;

            if (tcAddon.ToLower().Trim() == "solofactu")
                return System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
            
            return AddonsController.Instance.AddonsManager.IsLoaded(tcAddon);
        }

        /// <summary>
        /// Both steps take the question by reference, so the object returned may be the one they
        /// set rather than the one passed in.
        /// </summary>
        public override IQuestionMessage _QuestionMessage(IQuestionMessage toQuestion)
        {
            ShowMessageboxPrepare(ref toQuestion);

            ShowMessagebox(ref toQuestion);

            return toQuestion;
        }

        /// <summary>
        /// Fills the support-service categories and nodes. It returns false, adding nothing, when
        /// no menu items are available. Category 10 always gets the assistant, recordings and
        /// training nodes, plus the knowledge-centre and community nodes when those menu options
        /// exist. Category 20 is added only with remote assistance, and category 30 comes last.
        /// </summary>
        public override bool _OpcionesServicioSoporte(ref List<ICategoria> tstCategorias, ref List<INodo> lstNodos)
        {
            if (!OpcionesServicioSoporte())
                return false;
            
            bool addCozcYomag = OpcionServicioSoporte(OPCION_CENTROCONOCIMIENTO);
            bool addCommnunityHub = OpcionServicioSoporte(OPCION_COMMUNITYHUB);
            ICategoria c = AddCategoria(ref tstCategorias, "Resuelve tus dudas", 10);
            lstNodos.Add(NodoServicioSoporte(c, "Sage Assistant", "Pregunta tus dudas a Sage Assistant", Resources.SageAssitant_Icon_Main_60x60, "https://chat.vendor.example/es-es/?country=ES&language=ES&redesign=true"));                       
            if (addCozcYomag)
                lstNodos.Add(NodoServicioSoporte(c, OPCION_CENTROCONOCIMIENTO, "Contenidos que dan respuesta a tus dudas", Resources.centro_conocimiento30x30, UrlServicioSoporte(OPCION_CENTROCONOCIMIENTO)));

            if (addCommnunityHub)
                lstNodos.Add(NodoServicioSoporte(c, OPCION_COMMUNITYHUB, "Accede a la comunidad online", Resources.sage_city30x30, UrlServicioSoporte(OPCION_COMMUNITYHUB)));

            lstNodos.Add(NodoServicioSoporte(c, "Grabaciones sesiones online", "Consulta las últimas grabaciones de las sesiones online", Resources.grabaciones, "https://kb.vendor.example/portal/app/portlets/results/viewsolution.jsp?solutionid=231127145506250"));
            lstNodos.Add(NodoServicioSoporte(c, "Sage University", "Accede al portal de formación", Resources.grad_cap, "https://training.vendor.example/es-es/"));

            if (OpcionServicioSoporte(OPCION_ASISTENCIAREMOTA))
            {
                ICategoria c1 = AddCategoria(ref tstCategorias, "Contacta con tu servicio de soporte", 20);
                lstNodos.Add(NodoServicioSoporte(c1, OPCION_ASISTENCIAREMOTA, "Inicia una sesión de asistencia remota", Resources.asistencia_remota30x30, UrlServicioSoporte(OPCION_ASISTENCIAREMOTA)));
            }

            AddOpcionesAyudanos(ref tstCategorias, ref lstNodos);

            return true;
        }

        /// <summary>
        /// Category 30 is added even when the suggestions option is missing, because the lab node
        /// is always added to it.
        /// </summary>
        private void AddOpcionesAyudanos(ref List<ICategoria> tstCategorias, ref List<INodo> lstNodos)
        {
            ICategoria c = AddCategoria(ref tstCategorias, OPCION_AYUDANOSMEJORAR, 30);
            if (OpcionServicioSoporte(OPCION_SAGESUGERENCIAS))
                lstNodos.Add(NodoServicioSoporte(c, OPCION_SAGESUGERENCIAS, "Envíanos tus sugerencias para mejorar " + System.Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")), Resources.sage_sugerencias30x30, UrlServicioSoporte(OPCION_SAGESUGERENCIAS)));
            
            lstNodos.Add(NodoServicioSoporte(c, "CX Lab", "Apúntate, colabora y crea con nosotros", Resources.chemical_black_on_transparent_icon30x30, this.AddLicenciaUrl("https://forms.office.com/Pages/ShareFormPage.aspx?id=FORM_ID_PLACEHOLDER&sharetoken=SHARE_TOKEN_PLACEHOLDER")));
        }

        /// <summary>
        /// Appends the licence code as a query parameter, using '&amp;' when the address already
        /// has a query. For example, "page" becomes "page?licencia=" plus the code, while
        /// "page?x=1" becomes "page?x=1&amp;licencia=" plus the code.
        /// </summary>
        private string AddLicenciaUrl(string tcUrl)
        {
            var licIndex = tcUrl.Contains("?") ? "&" : "?";
            return tcUrl + licIndex + "licencia=" + FUNCTIONS._Codigo_Licencia();
        }

        /// <summary>
        /// Loads the menu items and their address dictionary from the manager into the shared
        /// fields used by OpcionServicioSoporte and UrlServicioSoporte.
        /// </summary>
        private bool OpcionesServicioSoporte()
        {
            //--Obtenemos las opciones del menú de Sage Connected de la ayuda//--
            Social365UrlManager lo365Manager = (Social365UrlManager)Social365UrlManager._GetManager();
            this.lstMenuItemsServicioSoporte = lo365Manager.GetAllMenuItems().ToList();
            if (this.lstMenuItemsServicioSoporte == null || this.lstMenuItemsServicioSoporte.Count == 0)
                return false;

            this._dictUrlsServicioSoporte = lo365Manager._GetURLS();

            return true;
        }
        /// <summary>
        /// Returns an empty string for an unknown option, which leaves the node with an empty
        /// action document.
        /// </summary>
        private string UrlServicioSoporte(string tcOpcion)
        {
            string turl = string.Empty;
            if (this._dictUrlsServicioSoporte.ContainsKey(tcOpcion))
                turl = this._dictUrlsServicioSoporte[tcOpcion];

            return turl;
        }
        private ICategoria AddCategoria(ref List<ICategoria> tstCategorias, string tcDescripcion, int tnId)
        {
            ICategoria toCategoria = new Categoria();
            toCategoria._Descripcion = tcDescripcion;
            toCategoria._Id = tnId;

            tstCategorias.Add(toCategoria);

            return toCategoria;
        }        
        /// <summary>
        /// Builds a node whose action is of type Web and opens tcUrl. The node belongs to the
        /// category's id and carries the bitmap as Base64 text.
        /// </summary>
        private INodo NodoServicioSoporte(ICategoria toCategoria, string tcDescripcion, string tcToolTipText, Bitmap toBitmap, string tcUrl)
        {
            IAccion toAccion = new Accion();
            toAccion._Tipo = (int)eAccion.Web;
            toAccion._Documento = tcUrl;

            Nodo tonodo = new Nodo();
            tonodo._Descripcion = tcDescripcion;
            tonodo._Accion = toAccion;
            tonodo._Categoria = toCategoria._Id;
            tonodo._Icono = ConvertImageToBase64(toBitmap);
            tonodo._ToolTipText = tcToolTipText;

            return tonodo;
        }

        /// <summary>
        /// Encodes the bitmap in its own raw format. Any failure is swallowed and yields an empty
        /// string, so the node simply has no icon.
        /// </summary>
        private string ConvertImageToBase64(Bitmap toBitmap)
        {
            string text = string.Empty;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    toBitmap.Save(memoryStream, toBitmap.RawFormat);
                    text = Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            catch (Exception)
            {
            }
            return text;
        }

        private bool OpcionServicioSoporte(string tcTexto)
        {
            // Menu items are matched by exact, case-sensitive text.
            List<ToolStripMenuItem> llstmenuitd = lstMenuItemsServicioSoporte.AsEnumerable().Where(t => t.Text == tcTexto).ToList();
            return (llstmenuitd != null && llstmenuitd.Count > 0);
        }

        public override bool _OnShowNoticiasWalkthrough(IAyudaContextual toAyudaContextual, int tnIdNoticia, Rectangle toRectangle)
        {                  
            return ShowWalkthroughs(toAyudaContextual, tnIdNoticia, toRectangle);
        }
       

        /// <summary>
        /// Loads the visible news categories, converting each row with LoadNoticiaCategoria. It
        /// returns an empty list when the query fails or finds no rows.
        /// </summary>
        public override List<INoticiaCategoria> _NoticiaCategorias()
        {
            List<INoticiaCategoria> llstCategorias = new List<INoticiaCategoria>();

            DataTable lo_SQLRs = new DataTable();

            if (DB.SQLExec("Select can.id as idcat, can.nombre as nombre_cat, can.descrip as descrip_cat, can.icono as icono_cat, can.obligatorio as obligatorio_cat, can.visible as visible_cat, can.modified as modified_cat " +
                               "From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAN") + " can " +
                             "Where can.visible = 1 ", ref lo_SQLRs) && lo_SQLRs.Rows.Count != 0)
            {

                lo_SQLRs.AsEnumerable().ToList().ForEach(c =>
                {
                    llstCategorias.Add(LoadNoticiaCategoria(c));
                });
            }

            lo_SQLRs.Clear();
            lo_SQLRs = null;

            return llstCategorias;
        }

        /// <summary>
        /// Searches every news item in the title, description, category name and description, and
        /// the date in its default string form, case-insensitively; then it sorts the results.
        /// </summary>
        public override List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, string tcTexto = "")
        {
            string lcTexto = tcTexto.ToLower().Trim();

            // A blank search text matches every item, because Contains with an empty string is
            // always true.
            var llstNoticias = toAyudaContextual._Noticias.AsEnumerable().Where(n => n._Titulo.ToLower().Contains(lcTexto) || n._Descripcion.ToLower().Contains(lcTexto) || n._Categoria._Nombre.ToLower().Contains(lcTexto) || n._Categoria._Descripcion.ToLower().Contains(lcTexto) || (n._Fecha.HasValue ? Convert.ToString(n._Fecha).Contains(lcTexto) : false)).ToList();

            OrdernarNoticias(ref llstNoticias);

            return llstNoticias;
        }


        /// <summary>
        /// First narrows the news either to one category id or, when tlFormaciones is true, to
        /// training items, ignoring tnCategoria. The text filter is applied only when the text is
        /// not blank.
        /// </summary>
        public override List<INoticia> _FindNoticia(IAyudaContextual toAyudaContextual, int tnCategoria, bool tlFormaciones, string tcTexto = "")
        {
            List<INoticia> llstNoticias_filter = null;
            List<INoticia> llstNoticias_search = null;

            string lcTexto = tcTexto.ToLower().Trim();

            if (!tlFormaciones)
                llstNoticias_search = toAyudaContextual._Noticias.AsEnumerable().Where(x => x._Categoria._Id == tnCategoria).ToList();
            else
                llstNoticias_search = toAyudaContextual._Noticias.AsEnumerable().Where(x => x._Formacion).ToList();

            if (!string.IsNullOrWhiteSpace(lcTexto))
                llstNoticias_filter = llstNoticias_search.AsEnumerable().Where(n => n._Titulo.ToLower().Contains(lcTexto) || n._Descripcion.ToLower().Contains(lcTexto) || n._Categoria._Nombre.ToLower().Contains(lcTexto) || n._Categoria._Descripcion.ToLower().Contains(lcTexto) || (n._Fecha.HasValue ? Convert.ToString(n._Fecha).Contains(lcTexto) : false)).ToList();
            else
                llstNoticias_filter = llstNoticias_search;

            OrdernarNoticias(ref llstNoticias_filter);

            return llstNoticias_filter;
        }

        public override void _Log(string tcLog)
        {
            // Writing to the analysis log happens only when the global wc_sql_log, trimmed and
            // upper-cased, equals "SI".
            string lcSql_Log = Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper();

            if (lcSql_Log == "SI")
                DB.Escribir_En_Log_Analisis(tcLog);
        }

        /// <summary>
        /// The WebView2 data folder lies under the startup path.
        /// </summary>
        public override string _UserDataFolder()
        {
            return Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), @"librerias\WebView2");
        }

        /// <summary>
        /// Fetches a node's video data. The node id is encrypted with AES and made safe for a URL
        /// path by turning '/', '+' and '=' into '_', '-' and '.'. The result is requested under
        /// "/WS/id/" of the onboarding endpoint. It returns the trimmed response, or an empty
        /// string without internet or when the request fails.
        /// </summary>
        public string _ObtenerVideo(int tnNodo)
        {
            if (!ValidateInternet())
                return "";

            string llave = "ONBOARDING_AES_KEY_PLACEHOLDER";
            string tex = tnNodo.ToString().Trim(); 


            Criptografia cryp = new Criptografia();
            String encryptedText = cryp.EncriptaSimetricaAES(tex, llave, "", true).Replace('/', '_').Replace('+', '-').Replace('=', '.');

            encryptedText = this.EndPointOnboarding() + "/WS/id/" + encryptedText;
            var result = string.Empty;
            var httpRq = new HttpRequestOnboardingSage50();
            // The user name is "S" followed by the application code, and the password is the SHA1
            // hash of that code between fixed texts.
            httpRq._User = "S" + this._Aplicacion.ToString().Trim();
            httpRq._Pass = FUNCTIONS._SHA1("PASSWORD_PREFIX_PLACEHOLDER" + this._Aplicacion.ToString().Trim() + "PASSWORD_SUFFIX_PLACEHOLDER");
            if (!httpRq._Get(encryptedText, ref result, "WebClient"))
                result = string.Empty;

            return result.Trim();
        }

        /// <summary>
        /// Sends a help-node statistic to "estadisticas/"; a null node is ignored.
        /// </summary>
        public void _WebService(INodo toNodo)
        {
            if (toNodo is null)
                return;

            OnBoardingObjectWebService objWS = new OnBoardingObjectWebService(toNodo);

            WebService(objWS, "estadisticas/");
        }

        /// <summary>
        /// Sends a news statistic to "discovery/estadisticas/"; a null item is ignored.
        /// </summary>
        public void _WebService(INoticia toNoticia, bool tlPantalla0 = false)
        {
            if (toNoticia is null)
                return;

            OnBoardingObjectWebService objWS = new OnBoardingObjectWebService(toNoticia, tlPantalla0);

            WebService(objWS, "discovery/estadisticas/");
        }

        /// <summary>
        /// Sends a news rating action to "discovery/estadisticas/valoracion/"; a null item is
        /// ignored.
        /// </summary>
        public void _WebService(INoticia toNoticia, AccionNoticia toAccionNoticia)
        {
            if (toNoticia is null)
                return;

            OnBoardingObjectWebService objWS = new OnBoardingObjectWebService(toNoticia, toAccionNoticia);

            WebService(objWS, "discovery/estadisticas/valoracion/");
        }
    }
}
