/*
 * Specializes the onboarding controller for application 50. _InicializarPropiedades fills the
 * user, version, build, domain, licence and download flag from global variables, then contextual
 * help, news and search results are served per screen, and user choices are written to the USRHELP
 * and USUARIOS tables of the COMUNES database. Cached news and per-screen category settings belong
 * to one company group and user. Descargar empties those caches when either changes, so
 * _LoadAyudaContextual must run for a screen before _Noticias or _NoticiasCategoriasPantalla can
 * return anything for it. Each save tries an UPDATE, falls back to an INSERT when no row changed,
 * then hands a combined IF EXISTS statement to _GruposEmpFuncs._UpdateGrupos.
 */
using CallaBex.Onboarding;
using CallaBex.Onboarding.Interfaces;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        private const string OPCION_CENTROCONOCIMIENTO = "Centro de conocimiento";
        private const string OPCION_COMMUNITYHUB = "Community Hub";
        private const string OPCION_ASISTENCIAREMOTA = "Asistencia remota";
        private const string OPCION_SAGESUGERENCIAS = "Portal Sage 50 Ideas";
        private const string OPCION_AYUDANOSMEJORAR = "Ayúdanos a mejorar el producto";
        private INoticiaCategoriasConfiguracion _oNotCatUsr;
        private Rectangle _oRectangle;
        private List<ToolStripMenuItem> lstMenuItemsServicioSoporte;

        /// <summary>
        /// Takes four characters starting at index 4 of DB.DbComunes, for example "1234" from
        /// "ABCD1234XY". Substring throws if the string is shorter than eight characters. Descargar
        /// compares this value with _cGrupo to detect a change of company group.
        /// </summary>
        private string _cGrupoEmpresaActual
        {
            get
            {
                return DB.DbComunes.Substring(4, 4);
            }
        }

        /// <summary>
        /// Recomputed on every read from the wc_iniservidor variable plus the LOGS subfolder. Each
        /// read also creates the folder if it does not exist, so merely checking this property
        /// touches the file system.
        /// </summary>
        private string _cRutaLogs
        {
            get
            {
                string cRuta = Path.Combine(Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim(), "LOGS\\Sage50Onboarding\\");
                if (!Directory.Exists(cRuta))
                {
                    Directory.CreateDirectory(cRuta);
                }

                return cRuta;
            }
        }
        /// <summary>
        /// _lnDominio is 1 unless EsAsesorContable is true during initialization, in which case it
        /// becomes 2. _dicNoticias and _dicNotCatPant are keyed by news screen name. Both are
        /// emptied together by Descargar.
        /// </summary>
        private Dictionary<int, IVersion> _dicVersiones = new Dictionary<int, IVersion>();
        private bool _lReload;
        private int _lnDominio = 1;
        private Dictionary<string, List<DetalleUsrHelp>> _lstFind = new Dictionary<string, List<DetalleUsrHelp>>();
        private Dictionary<string, List<INoticia>> _dicNoticias = new Dictionary<string, List<INoticia>>();
        /// <summary>
        /// When false, LogsJSON returns without writing anything.
        /// </summary>
        private bool _lLog;
        private Dictionary<string, INoticiaCategoriasConfiguracion> _dicNotCatPant = new Dictionary<string, INoticiaCategoriasConfiguracion>();
        /// <summary>
        /// Gates news loading in _LoadAyudaContextual and _ObtenerInformacionJSON. When false,
        /// every news save method returns false without touching the database.
        /// </summary>
        private bool _lNoticiasActivadas = true;
        private List<string> loGrupos;
        private NewsRemember _oNewsRemember;
        private GruposEmpFuncs _oGruposFuncs;
        private Dictionary<string, string> _dictUrlsServicioSoporte = new Dictionary<string, string>();
        /// <summary>
        /// Group and user the news caches were last loaded for. Both start empty, which Descargar
        /// uses to tell the first load from a real change.
        /// </summary>
        private string _cGrupo = string.Empty;
        private string _cUsuario = string.Empty;

        /// <summary>
        /// Lazily loads the CODIGO column of every group that shares the current group's principal
        /// code. The list is then kept for the lifetime of the instance and is not reset by
        /// Descargar.
        /// </summary>
        private List<string> oGrupos
        {
            get
            {
                if (loGrupos == null)
                {
                    DataTable loDtGrupos = new DataTable();

                    GrupoEmpresa oGrupo = new GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual());

                    loDtGrupos = GrupoempTools.ObtenerTodosLosGrupos(oGrupo._CodPripal.Trim());

                    loGrupos = loDtGrupos.AsEnumerable().Select((loGrupo) => Convert.ToString(loGrupo["CODIGO"])).ToList();

                    FUNCTIONS._DisposeDatatable(ref loDtGrupos);
                }

                return loGrupos;
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards. _GruposEmpFuncs below follows the same
        /// pattern.
        /// </summary>
        public NewsRemember _NewsRemember
        {
            get
            {
                if (_oNewsRemember == null) _oNewsRemember = new NewsRemember();
                return _oNewsRemember;
            }
        }

        public GruposEmpFuncs _GruposEmpFuncs
        {
            get
            {
                if (_oGruposFuncs == null) _oGruposFuncs = new GruposEmpFuncs();
                return _oGruposFuncs;
            }
        }

        /// <summary>
        /// Uses the application-specific HTTP request implementation when no request object is
        /// supplied.
        /// </summary>
        public OnBoardingControllerSage50() : this(new HttpRequestOnboardingSage50())
        {
        }

        public OnBoardingControllerSage50(IHttpRequestOnboarding httpRequest) : base(httpRequest)
        {
        }

        public OnBoardingControllerSage50(string tcUsuario)
        {

        }

        /// <summary>
        /// If ComprobacionTablas fails, the method returns before any property is set, so every
        /// later call sees the base defaults.
        /// </summary>
        public override void _InicializarPropiedades(string tcUsuario = "")
        {
            if (!ComprobacionTablas()) return;
            _Aplicacion = 50;
            // An explicit user takes precedence. Otherwise the session user from wc_usuario is
            // used.
            _Usuario = !string.IsNullOrWhiteSpace(tcUsuario) ? tcUsuario : Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            _Version = Convert.ToString(EW_GLOBAL._GetVariable("wn_TipoProd"));
            _Compilacion = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
            _lnDominio = 1;
            if (EsAsesorContable())
            {
                _lnDominio = 2;
            }
            _Entorno = EntornoWS();
            _Licencia = FUNCTIONS._Codigo_Licencia();

            // News are downloaded only when all three hold: the installation is not a demo, the
            // licence has not expired, and the licence is not out of date.
            _DescargarNoticias = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) && !LICENCIAS._LicenciaCaducada && !LICENCIAS._LicenciaNoActualizada;

            // Created after the application, user and licence properties are set, because it
            // receives this controller.
            _NPS = new NPSSage50(this);

            // Runs last, once every property above has been assigned.
            SolicitarInformacionJSON();
            RevisarNoticiasAvisarSegunUsuario();
        }

        public override bool _LoadAyudaContextual(string tcPantalla, string tcPantallaNoticias,
            IAyudaContextual toAyudaContextual, out Dictionary<TipoInformacion, object> tdicInf)
        {
            // Assigned before validation, so the out dictionary is non-null even when the method
            // returns false.
            tdicInf = new Dictionary<TipoInformacion, object>();
            if (string.IsNullOrWhiteSpace(tcPantalla))
            {
                _Mensaje_Error = "Es necesario indicar el nombre de la pantalla.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_Usuario))
            {
                _Mensaje_Error = "Es necesario indicar el usuario.";
                return false;
            }

            // Runs before anything is read, so caches belonging to a previous group or user are
            // dropped first.
            Descargar();

            // When no separate news screen is given, news are looked up under the help screen name
            // itself.
            if (string.IsNullOrWhiteSpace(tcPantallaNoticias))
            {
                tcPantallaNoticias = tcPantalla;
            }

            // The Categoria entry is added only when categories were found. Callers must not
            // assume the key exists.
            List<ICategoria> loCategorias = LoadCategorias(tcPantalla);
            if (loCategorias != null) tdicInf.Add(TipoInformacion.Categoria, loCategorias);

            if (_lNoticiasActivadas)
            {
                NoticiasPantalla(tcPantallaNoticias);
                NoticiasCategoriasUsuario();
                NoticiasCategoriasPantalla(tcPantallaNoticias);
            }

            LoadUsrHelp(tcPantalla, tcPantallaNoticias, toAyudaContextual, tdicInf);

            // Returns true once validation passes, even if no categories, news or help were found.
            return true;
        }
        private void Descargar()
        {
            // Triggers on a group change, a user change, or a pending reload. Example: moving from
            // user A to user B in the same group clears both caches and records B.
            if (_cGrupo != _cGrupoEmpresaActual || _cUsuario != _Usuario || _lReload)
            {
                // On the very first call _cGrupo is still empty and nothing has been cached yet,
                // so clearing is skipped.
                if (!string.IsNullOrWhiteSpace(_cGrupo))
                {
                    _dicNoticias.Clear();
                    _dicNotCatPant.Clear();
                }
                _cGrupo = _cGrupoEmpresaActual;
                _cUsuario = _Usuario;
                _lReload = false;
            }
        }

        /// <summary>
        /// A user configuration already held by this controller wins. Otherwise the base
        /// implementation builds one.
        /// </summary>
        public override INoticiaCategoriasConfiguracion _NoticiasCategoriasUsuario(IAyudaContextual toAyudaContextual)
        {
            if (_oNotCatUsr != null)
                return _oNotCatUsr;

            return base._NoticiasCategoriasUsuario(toAyudaContextual);
        }

        /// <summary>
        /// Merges the user's category choices into the cached configuration for this news screen.
        /// If the screen has no cached configuration, an empty one is returned and not stored.
        /// </summary>
        public override INoticiaCategoriasConfiguracion _NoticiasCategoriasPantalla(IAyudaContextual toAyudaContextual)
        {
            if (_dicNotCatPant.ContainsKey(toAyudaContextual._PantallaNoticias))
            {
                foreach (INoticiaCategoria loCat in _dicNotCatPant[toAyudaContextual._PantallaNoticias]._Categorias)
                {
                    INoticiaCategoria loCatConf = toAyudaContextual._NoticiaCategoriasUsuario._Categorias.Where((c) =>
                        c._Id == loCat._Id).FirstOrDefault();
                    if (loCatConf != null)
                    {
                        // A category's user visibility mirrors the user's Presentar flag. When the
                        // user hides a category, the screen-level Presentar is forced to true, so
                        // only _VisiblePorUsuario carries the hiding.
                        loCat._VisiblePorUsuario = loCatConf._Presentar;
                        if (!loCatConf._Presentar)
                        {
                            loCat._Presentar = true;
                        }
                    }
                    else
                    {
                        // Categories missing from the user configuration are treated as hidden by
                        // the user.
                        loCat._VisiblePorUsuario = false;
                    }
                }

                // The sorted list replaces the cached one, so later calls see the categories
                // ordered by name as well.
                _dicNotCatPant[toAyudaContextual._PantallaNoticias]._Categorias = _dicNotCatPant[toAyudaContextual._PantallaNoticias]._Categorias.OrderBy((n) => n._Nombre).ToList();

                return _dicNotCatPant[toAyudaContextual._PantallaNoticias];
            }
            return new NoticiaCategoriasConfiguracion();
        }

        /// <summary>
        /// Filters the cached news of the current news screen and sorts the result. An empty or
        /// uncached screen name yields an empty sorted list.
        /// </summary>
        public override List<INoticia> _Noticias(IAyudaContextual toAyudaContextual, bool tlConfigPant = true)
        {
            List<INoticia> lstNoticias = new List<INoticia>();
            if (!string.IsNullOrWhiteSpace(toAyudaContextual._PantallaNoticias) &&
                _dicNoticias.ContainsKey(toAyudaContextual._PantallaNoticias))
            {
                // Runs before the filtering loop reads each item's read date.
                NoticiasPantalla0Leidas(toAyudaContextual);

                INoticiaCategoriasConfiguracion loNoticiaCats = null;
                // Screen mode uses the per-screen category configuration. Any other mode uses the
                // user's configuration.
                if (toAyudaContextual._ConfiguracionAyuda == eConfiguracionAyuda.Pantalla)
                {
                    loNoticiaCats = toAyudaContextual._NoticiaCategoriasPorPantalla;
                }
                else
                {
                    loNoticiaCats = toAyudaContextual._NoticiaCategoriasUsuario;
                }

                bool lladd = false;
                foreach (INoticia oNot in _dicNoticias[toAyudaContextual._PantallaNoticias])
                {
                    lladd = false;
                    // PANTALLA0 ignores the read-state filter and keeps only unread items not
                    // marked _Remember.
                    if (toAyudaContextual._PantallaNoticias == "PANTALLA0")
                    {
                        lladd = !oNot._FechaLeida.HasValue && !oNot._Remember;
                    }
                    else if (loNoticiaCats._EstadoNoticia == EstadoNoticia.Todas ||
                        (loNoticiaCats._EstadoNoticia == EstadoNoticia.Leido && oNot._FechaLeida.HasValue) ||
                        (loNoticiaCats._EstadoNoticia == EstadoNoticia.NoLeido && !oNot._FechaLeida.HasValue))
                    {
                        lladd = AddSegunFormacionTematica(toAyudaContextual, oNot);
                    }
                    else if (!tlConfigPant)
                    {
                        lladd = true;
                    }

                    // Every kept item needs a category with its id that is both visible to the
                    // user and presented. Otherwise it is dropped, whatever the earlier checks
                    // decided.
                    INoticiaCategoria loCatConfig = loNoticiaCats._Categorias.Where((c) =>
                        c._VisiblePorUsuario && c._Presentar && c._Id == oNot._IdCategoria).FirstOrDefault();

                    lladd = lladd && loCatConfig != null;

                    if (lladd)
                    {
                        lstNoticias.Add(oNot);
                    }
                }
            }

            OrdernarNoticias(ref lstNoticias);

            return lstNoticias;
        }

        /// <summary>
        /// Counts every cached item for the screen, without the read-state or category filters that
        /// _Noticias applies. Returns 0 when the screen is not cached.
        /// </summary>
        public override int _NumeroTotalNoticias(IAyudaContextual toAyudaContextual)
        {
            int lnNoticias = 0;
            if (!string.IsNullOrWhiteSpace(toAyudaContextual._PantallaNoticias) &&
                _dicNoticias.ContainsKey(toAyudaContextual._PantallaNoticias))
            {
                lnNoticias = _dicNoticias[toAyudaContextual._PantallaNoticias].Count();
            }

            return lnNoticias;
        }

        /// <summary>
        /// Blocks until the dialog closes and reports whether it changed the configuration.
        /// </summary>
        public override bool _ShowConfiguracionNotificaciones(IAyudaContextual toAyudaContextual)
        {
            frmConfiguracionNotificaciones frmNot = new frmConfiguracionNotificaciones(this, toAyudaContextual);
            frmNot.ShowDialog();
            return frmNot._Modificada;
        }

        /// <summary>
        /// If the base retrieval fails, the method returns false without recording any dates.
        /// </summary>
        public override bool _ObtenerInformacionJSON(DateTime tdFecha, out Dictionary<TipoInformacion, object> tdicInf)
        {
            //Info Onboarding
            //Info Noticias
            if (!base._ObtenerInformacionJSON(tdFecha, out tdicInf))
            {
                return false;
            }

            DateTime? ltFechaOnboarding = null;
            DateTime? ltFechaNoticias = null;

            InformacionOnboarding(ref tdicInf, ref ltFechaOnboarding);

            if (_lNoticiasActivadas)
                InformacionNoticias(ref tdicInf, ref ltFechaNoticias);

            // FECHAONBOARDING receives the later of the two dates, or the only one present.
            // Example: when the onboarding date is later than the news date, the onboarding date
            // is stored. If neither exists, the variable is not touched.
            if (ltFechaOnboarding != null || ltFechaNoticias != null)
            {
                DateTime? ltFechaMasCercana = null;
                if (ltFechaOnboarding != null && ltFechaNoticias != null)
                {
                    ltFechaMasCercana = ltFechaOnboarding > ltFechaNoticias ?
                        ltFechaOnboarding : ltFechaNoticias;
                }
                else if (ltFechaOnboarding != null && ltFechaNoticias == null)
                {
                    ltFechaMasCercana = ltFechaOnboarding;
                }
                else if (ltFechaOnboarding == null && ltFechaNoticias != null)
                {
                    ltFechaMasCercana = ltFechaNoticias;
                }

                InsertUpdateOnbordVar(Convert.ToDateTime(ltFechaMasCercana), "FECHAONBOARDING");
            }
            // The consultation time is recorded on every successful call, whether or not any dates
            // were found.
            InsertUpdateOnbordVar(DateTime.Now, "FECHACONSULTA");

            return true;
        }

        /// <summary>
        /// The downloaded files are returned unchanged after being optionally logged.
        /// </summary>
        public override Dictionary<string, string> _DescargarJSON(DateTime tdFecha)
        {
            Dictionary<string, string> ldicFicheros = base._DescargarJSON(tdFecha);

            LogsJSON(ldicFicheros);

            return ldicFicheros;
        }

        public override void _ValidacionDescargaFicheros(string tcTipoDescarga, Dictionary<string, string> tdicFicheros)
        {
            // Writes a log for a null dictionary or a non-empty one. Only an empty dictionary is
            // skipped. A null dictionary produces an empty file.
            if (tdicFicheros == null || (tdicFicheros != null && tdicFicheros.Count > 0))
            {
                if (string.IsNullOrWhiteSpace(_cRutaLogs))
                {
                    return;
                }

                DateTime ldFecha = DateTime.Now.Date;
                string lcFecha = ldFecha.ToString("yyyyMMdd");
                ldFecha = DateTime.Now;
                // Colons are removed from the time so it can be used in a file name. Example:
                // "14:05:09" becomes "140509". The format follows the current culture.
                string lcHora = ldFecha.ToLongTimeString().Replace(":", "");

                // File.CreateText overwrites an existing file, so two logs of the same type within
                // the same second keep only the last.
                using (StreamWriter sw = File.CreateText(Path.Combine(_cRutaLogs, tcTipoDescarga + "_" + lcFecha +
                    "_" + lcHora + ".txt")))
                {
                    foreach (KeyValuePair<string, string> ldic in tdicFicheros ?? new Dictionary<string, string>())
                    {
                        sw.WriteLine(ldic.Key.Trim() + ": " + ldic.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one text file per dictionary entry, named key_date_time.txt and containing that
        /// entry's JSON, into the logs folder.
        /// </summary>
        private void LogsJSON(Dictionary<string, string> tDictJSON)
        {
            string lcNomFichero;
            string json;

            if (!_lLog || string.IsNullOrWhiteSpace(_cRutaLogs))
            {
                return;
            }

            DateTime ldFecha = DateTime.Now.Date;
            string lcFecha = ldFecha.ToString("yyyyMMdd");
            ldFecha = DateTime.Now;
            string lcHora = ldFecha.ToLongTimeString().Replace(":", "");

            foreach (KeyValuePair<string, string> ldic in tDictJSON)
            {
                lcNomFichero = ldic.Key.Trim();
                json = ldic.Value;

                File.WriteAllText(Path.Combine(_cRutaLogs, lcNomFichero + "_" + lcFecha + "_" + lcHora +
                    ".txt"), json);
            }
        }

        public override void _SaveAyudaContextual(IAyudaContextual toAyudaContextual)
        {
            SaveUsrHelp(toAyudaContextual);
        }

        /// <summary>
        /// Defaults to true, so the start screen is shown when the query fails or the user has no
        /// WIDGET_GEST row.
        /// </summary>
        public override bool _PresentacionAyuda()
        {
            bool llMostrarPantIni = true;
            DataTable loDt = new DataTable();

            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

            if (DB.SQLExecParams($@"
                            Select  visible 
                            From {DB.SQLDatabase("COMUNES", "USRHELP")}
                            Where UPPER(idkey) = 'WIDGET_GEST' and usuario = @usuario",
                            ref loDt, loParams) && loDt != null && loDt.Rows.Count > 0)
            {
                llMostrarPantIni = Convert.ToBoolean(loDt.Rows[0]["visible"]);
            }

            FUNCTIONS._DisposeDatatable(ref loDt);

            return llMostrarPantIni;
        }

        public override bool _SaveNoticias(IAyudaContextual toAyudaContextual)
        {
            if (!_lNoticiasActivadas)
                return false;

            if (string.IsNullOrWhiteSpace(toAyudaContextual._PantallaNoticias))
            {
                _Mensaje_Error = "Es necesario un nombre de pantalla.";
                return false;
            }

            List<NoticiasUsrHelp> lstAux = new List<NoticiasUsrHelp>();
            List<INoticia> lstNoticiasPant0 = new List<INoticia>();
            // Builds the news JSON and fills lstNoticiasPant0 through the ref argument, which is
            // consumed by ActualizarNoticiasPantalla0 at the end.
            String jsonNoticias = ObtenerJSONNoticias(toAyudaContextual, ref lstAux, ref lstNoticiasPant0);
            String jsonPropied = ObtenerJSONPropiedades(toAyudaContextual);

            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@propied", jsonPropied, SqlDbType.NVarChar));
            loParams.Add(new DB.QueryParams("@noticias", jsonNoticias, SqlDbType.NVarChar));
            // The key is uppercased and matched against UPPER(IDKEY), so stored keys of any case
            // are found.
            loParams.Add(new DB.QueryParams("@idkey", toAyudaContextual._PantallaNoticias.ToUpper(), SqlDbType.Char));
            loParams.Add(new DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

            String lcSql = $@"UPDATE {DB.SQLDatabase("COMUNES", "USRHELP")}
                                SET VISIBLE = {(toAyudaContextual._PresentacionAyuda == Presentacion.No ? DB.SQLFalse() : DB.SQLTrue())}, 
                                    PROPIED = @propied, 
                                    NOTICIAS = @noticias,
                                    MODIFIED = GETDATE()    
                                WHERE UPPER(IDKEY) = @idkey 
                                   AND USUARIO = @usuario";

            bool llOk = DB.SQLExecParams(lcSql, out int iAfectados, loParams);

            String lcSqlIns = $@"Insert Into {DB.SQLDatabase("COMUNES", "USRHELP")}
                                    (idkey,usuario,visible,propied,noticias) 
                                    Values(
                                        @idkey,
                                        @usuario, 
                                        {(toAyudaContextual._PresentacionAyuda == Presentacion.No ? DB.SQLFalse() : DB.SQLTrue())},
                                        @propied,
                                        @noticias
                                        )";

            // Inserts only when the update succeeded but touched no row, meaning the user has no
            // row for this screen yet.
            if (llOk && iAfectados == 0)
            {
                llOk = DB.SQLExecParams(lcSqlIns, loParams);
            }

            if (llOk)
            {
                // Wraps both statements in a single IF EXISTS upsert so _UpdateGrupos can apply it
                // wherever the row may or may not exist. It is only sent after the local write
                // succeeded.
                lcSql = $@"IF EXISTS(
                             SELECT idkey FROM {DB.SQLDatabase("COMUNES", "USRHELP")}
                                   WHERE idkey = @idkey and usuario = @usuario)
                                  {lcSql}
                                   ELSE
                                  {lcSqlIns}
                                  ";

                _GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _Usuario);
            }

            // Short-circuits, so PANTALLA0 items are updated only when the USRHELP write
            // succeeded.
            llOk = llOk && ActualizarNoticiasPantalla0(lstNoticiasPant0);

            return llOk;
        }

        /// <summary>
        /// Stores the user's news configuration JSON in the USUARIOS row for the current user.
        /// Returns false with no message when news are disabled or there is no user.
        /// </summary>
        public override bool _SaveNoticiasConfiguracionUsuario(IAyudaContextual toAyudaContextual)
        {
            if (!_lNoticiasActivadas)
                return false;

            if (string.IsNullOrWhiteSpace(_Usuario))
            {
                return false;
            }

            String jsonConfNot = ObtenerJSONConfiguracionUsuario(toAyudaContextual);

            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@confnot", jsonConfNot, SqlDbType.NVarChar));
            loParams.Add(new DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

            String lcSql = $@"UPDATE {DB.SQLDatabase("COMUNES", "USUARIOS")}
                                SET CONFNOT = @confnot
                                WHERE CODIGO = @usuario";

            bool llOk = DB.SQLExecParams(lcSql, loParams);
            // Runs whether or not the local update succeeded. The returned result reflects only
            // the local update.
            _GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _Usuario);

            return llOk;
        }

        /// <summary>
        /// Same update-then-insert sequence as _SaveNoticias, but only VISIBLE and PROPIED are
        /// written. An existing NOTICIAS value is left as it is.
        /// </summary>
        public override bool _SaveNoticiasConfiguracionPantalla(IAyudaContextual toAyudaContextual)
        {
            if (!_lNoticiasActivadas)
                return false;

            if (string.IsNullOrWhiteSpace(toAyudaContextual._PantallaNoticias))
            {
                _Mensaje_Error = "Es necesario un nombre de pantalla.";
                return false;
            }

            String jsonPropied = ObtenerJSONPropiedades(toAyudaContextual);

            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@propied", jsonPropied, SqlDbType.NVarChar));
            loParams.Add(new DB.QueryParams("@idkey", toAyudaContextual._PantallaNoticias.ToUpper(), SqlDbType.Char));
            loParams.Add(new DB.QueryParams("@usuario", _Usuario, SqlDbType.Char));

            String lcSql = $@"UPDATE {DB.SQLDatabase("COMUNES", "USRHELP")}
                                    SET VISIBLE = {(toAyudaContextual._PresentacionAyuda == Presentacion.No ? DB.SQLFalse() : DB.SQLTrue())},
                                        PROPIED = @propied,
                                        MODIFIED = GETDATE()    
                                    WHERE UPPER(IDKEY) = @idkey
                                          AND USUARIO = @usuario";

            bool llOk = DB.SQLExecParams(lcSql, out int iAfectados, loParams);

            String lcSqlIns = $@"Insert Into {DB.SQLDatabase("COMUNES", "USRHELP")}
                                    (idkey,usuario,visible,propied) 
                                    Values(
                                        @idkey,
                                        @usuario,
                                        {(toAyudaContextual._PresentacionAyuda == Presentacion.No ? DB.SQLFalse() : DB.SQLTrue())},
                                        @propied
                                         )";

            if (llOk && iAfectados == 0)
            {
                llOk = DB.SQLExecParams(lcSqlIns, loParams);
            }

            if (llOk)
            {
                lcSql = $@"IF EXISTS(
                             SELECT idkey FROM {DB.SQLDatabase("COMUNES", "USRHELP")}
                                   WHERE idkey = @idkey and usuario = @usuario)
                                  {lcSql}
                                   ELSE
                                  {lcSqlIns}
                                  ";

                _GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _Usuario);
            }

            return llOk;
        }

        /// <summary>
        /// Returns null when there is no SQL, the query fails, or it returns no rows, rather than
        /// an empty list.
        /// </summary>
        public override List<INodo> _Find(string tcTitulo = "", List<string> tlstPosiblesEtiquetas = null)
        {
            String lcSql = ConsultaFind(tcTitulo, tlstPosiblesEtiquetas);

            // Called before the local query runs, with the same title and tags.
            WebServiceFind(tcTitulo, tlstPosiblesEtiquetas);

            DataTable ldtNodos = new DataTable();
            if (String.IsNullOrWhiteSpace(lcSql) || !DB.SQLExec(lcSql, ref ldtNodos) || ldtNodos.Rows.Count == 0)
            {
                return null;
            }

            int lnIdNodoLast = -1;
            List<INodo> lstNodosReturned = new List<INodo>();
            // Only rows whose grupo is "O" become result nodes. All rows stay in ldtNodos for
            // LoadNodo and MarcarNodosFind.
            foreach (DataRow dr in ldtNodos.AsEnumerable().Where((row) =>
                row.Field<string>("grupo") == "O"))
            {
                int lnMas = 0;
                if (lstNodosReturned.Count > 0)
                {
                    lnMas = lstNodosReturned
                        .Where((nodo) => nodo._Descripcion == Convert.ToString(dr["descrip"]) &&
                            nodo._Accion._Documento == Convert.ToString(dr["documento"]))
                        .Count();
                }
                // Skips a row when its idnodo matches the last loaded node, or when a node with
                // the same description and document is already in the results. Example: idnodo
                // rows 5, 5, 7 load node 5 once, then node 7.
                if (lnIdNodoLast != Convert.ToInt32(dr["idnodo"]) && lnMas == 0)
                {
                    INodo nodoObt = LoadNodo(dr, ldtNodos);
                    if (nodoObt != null)
                    {
                        lstNodosReturned.Add(nodoObt);
                    }
                    // Updated only when a row is processed, so a skipped duplicate does not change
                    // which idnodo counts as the previous one.
                    lnIdNodoLast = Convert.ToInt32(dr["idnodo"]);
                }
            }

            // Marking runs after every node is collected and receives the full result table.
            foreach (INodo nod in lstNodosReturned)
            {
                MarcarNodosFind(ldtNodos, nod);
            }

            return lstNodosReturned;
        }
    }
}
