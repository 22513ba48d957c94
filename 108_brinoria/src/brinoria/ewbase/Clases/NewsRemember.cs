/*
 * Manages per-user news reminders: it reads the user's reminder rows from the usrnotrem table
 * joined to ONBORDNOT, turns each row into an INoticia through contextual-help objects cached by
 * screen key, and shows the unread ones in a UserControlNewsPopUP added to the main form. A
 * context menu lets the user postpone the current news by 1, 2 or 24 hours, pick a date, or email
 * it. Each action ends by raising the controller's remember-later result event through
 * RefreshNoticiaRecordar. Reminder writes go to the local database and are also handed to the
 * controller's _GruposEmpFuncs._UpdateGrupos. The main form and the controller are fetched lazily
 * and cached, and while a popup is shown the form's Resize handler rebuilds it.
 */
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using sage._50.Forms;
using brinoria.db;
using brinoria.ewbase.Forms;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// IDisposable is implemented only to detach the main form's Resize handler; the finalizer
    /// calls the same Dispose.
    /// </summary>
    public class NewsRemember: IDisposable
    {
        private INoticiaParam _oNoticiaParam;
        private INoticia _oNoticia;
        private string _cMsgError;
        /// <summary>
        /// The setter also copies _Noticia from the new param; assigning null leaves the previous
        /// _Noticia in place.
        /// </summary>
        public INoticiaParam _NoticiaParam
        {
            get { return _oNoticiaParam; }
            set
            {
                _oNoticiaParam = value;
                if (_oNoticiaParam != null)
                {
                    _Noticia = _oNoticiaParam._Noticia;
                }
            }
        }
        public INoticia _Noticia 
        {
            get { return _oNoticia; }
            set { _oNoticia = value; }
        }
        public string _MsgError 
        { 
            get { return _cMsgError; }
            set { _cMsgError = value; }
        }
        /// <summary>
        /// Replaced by a new OpenFileDialog each time ObtenerPlantilla runs.
        /// </summary>
        public FileDialog _OpenFileDialog;
        private Form loFormPrincipal;        
        /// <summary>
        /// Cached after the first successful lookup by the name "frmPrincipal" in
        /// Application.OpenForms; while no such form is open it stays null and every access repeats
        /// the lookup.
        /// </summary>
        private Form _oFormPrincipal
        {
            get
            {
                if (loFormPrincipal == null)
                {
                    loFormPrincipal = Application.OpenForms["frmPrincipal"];
                }

                return loFormPrincipal;
            }
        }        
        /// <summary>
        /// These three values are read from the global variables once, when the instance is
        /// created; later changes to those globals are not seen by this instance.
        /// </summary>
        private string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        private bool _lEnvioDirectoEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
        /// <summary>
        /// Maps a screen key to its loaded AyudaContextual so several rows for the same screen load
        /// help only once; LoadNewsLista replaces it, and it is handed to the popup with the list.
        /// </summary>
        private Dictionary<string, AyudaContextual> _dicAyuda = new Dictionary<string, AyudaContextual>();
        private DataTable _dtNoticias;
        private bool _LogTimer;

        /// <summary>
        /// Last action chosen in the menu; it is stored before any check so that the result sent by
        /// RefreshNoticiaRecordar carries it, including on errors.
        /// </summary>
        private eRememberAccion _Accion;
        /// <summary>
        /// One entry per news shown in the popup; _Posicion is the zero-based order assigned in
        /// LoadNewsLista, and both flags default to false.
        /// </summary>
        public class _NewPopUp
        {
            public int _Posicion { get; set; }
            public INoticia _Noticia { get; set; }
            public bool _Leida { get; set; }
            public bool _Actual { get; set; }

            public _NewPopUp(int tnPosicion, INoticia toNoticia, bool tlLeida = false, bool tlActual = false)
            {
                _Posicion = tnPosicion;
                _Noticia = toNoticia;
                _Leida = tlLeida;
                _Actual = tlActual;
            }
        }
        /// <summary>
        /// Rebuilt by every LoadNewsLista; whether it has entries decides if Presentar shows
        /// anything.
        /// </summary>
        private List<_NewPopUp> _listaNews = new List<_NewPopUp>();
        /// <summary>
        /// When true, NewsUsuario drops the reminder-time filter and returns every reminder row of
        /// the user.
        /// </summary>
        private bool _AllNews;
        private IOnBoardingController oOnBoardingControllerSage50;
        private string _cEmail = string.Empty;
        private int _lnDominio;
        /// <summary>
        /// Created once through FUNCTIONS._OnBoardingController; the database methods cast it to
        /// its concrete controller class to reach _GruposEmpFuncs.
        /// </summary>
        private IOnBoardingController _oOnBoardingControllerSage50 
        {
            get
            {
                if (oOnBoardingControllerSage50 == null)
                {
                    oOnBoardingControllerSage50 = FUNCTIONS._OnBoardingController();
                }

                return oOnBoardingControllerSage50;
            }
        }
        /// <summary>
        /// Zero means not computed yet; the first read stores 1, or 2 when EsAsesorContable holds,
        /// and later reads return the cached value.
        /// </summary>
        private int _Dominio
        {
            get
            {
                if (_lnDominio == 0)
                {
                    _lnDominio = 1;

                    if (EsAsesorContable())
                    {
                        _lnDominio = 2;
                    }
                }

                return _lnDominio;
            }
        }
        private ewcontextmenustrip _oMenu;
        /// <summary>
        /// Built on first use with five items in a fixed order; each Click handler forwards its
        /// action to NewsRemember_Click, and the Items[0..4] indexes rely on that Add order.
        /// </summary>
        private ewcontextmenustrip _Menu
        {
            get
            {
                if (_oMenu == null)
                {
                    _oMenu = new ewcontextmenustrip();

                    _oMenu.Items.Add("Enviar por mail");
                    _oMenu.Items[0].Name = "btEnviarMail";
                    _oMenu.Items[0].Click += delegate (object sender, EventArgs e) { NewsRemember_Click(sender, e, eRememberAccion.EnviarPorMail); };

                    _oMenu.Items.Add("Recordar en 1 hora");
                    _oMenu.Items[1].Name = "btRecordarUnaHora";
                    _oMenu.Items[1].Click += delegate (object sender, EventArgs e) { NewsRemember_Click(sender, e, eRememberAccion.RecordarUnaHora); };

                    _oMenu.Items.Add("Recordar en 2 horas");
                    _oMenu.Items[2].Name = "btRecordarDosHora";
                    _oMenu.Items[2].Click += delegate (object sender, EventArgs e) { NewsRemember_Click(sender, e, eRememberAccion.RecordarDosHoras); };

                    _oMenu.Items.Add("Recordar mañana");
                    _oMenu.Items[3].Name = "btRecordarMañana";
                    _oMenu.Items[3].Click += delegate (object sender, EventArgs e) { NewsRemember_Click(sender, e, eRememberAccion.RecordarMañana); };

                    _oMenu.Items.Add("Configuración manual");
                    _oMenu.Items[4].Name = "btConfigManual";
                    _oMenu.Items[4].Click += delegate (object sender, EventArgs e) { NewsRemember_Click(sender, e, eRememberAccion.ConfigManual); };
                }

                return _oMenu;
            }
        }
        public NewsRemember()
        {
            CargarVariables();
        }

        /// <summary>
        /// Every action except email is refused for a news already read; EsNoticiaLeida raises the
        /// error result itself, so this method just returns.
        /// </summary>
        private void NewsRemember_Click(object sender, EventArgs e, eRememberAccion toAccion)
        {
            _Accion = toAccion;

            if (toAccion != eRememberAccion.EnviarPorMail)
            {
                if (EsNoticiaLeida())
                {
                    return;
                }
            }

            switch (toAccion)
            {
                case eRememberAccion.ConfigManual:
                    OpenConfigManual();
                    break;
                case eRememberAccion.EnviarPorMail:
                    PresentarMail();
                    break;
                case eRememberAccion.RecordarUnaHora:
                    SaveNotify(1);
                    break;
                case eRememberAccion.RecordarDosHoras:
                    SaveNotify(2);
                    break;
                // Tomorrow is taken as now plus 24 hours, not as a calendar day.
                case eRememberAccion.RecordarMañana:
                    SaveNotify(24);
                    break;
                default:
                    break;
            }
        }
        public void _ShowMenu()
        {
            // Opens the menu at the current screen position of the mouse cursor.
            _Menu.Show(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
        }
        /// <summary>
        /// Upserts the user's reminder time for _Noticia: it updates the existing row and inserts
        /// one only when no row was updated. A failure in either statement is logged and returns
        /// false before the group update is attempted.
        /// </summary>
        public bool _NewNotify(DateTime tnTime)
        {
            List<brinoria.db.DB.QueryParams> loParams = new List<brinoria.db.DB.QueryParams>();
            loParams.Add(new brinoria.db.DB.QueryParams("@time", Convert.ToString(tnTime), SqlDbType.DateTime));
            loParams.Add(new brinoria.db.DB.QueryParams("@idnoticia", Convert.ToString(_Noticia._Id), SqlDbType.Int));
            loParams.Add(new brinoria.db.DB.QueryParams("@usuario", _cUsuario, SqlDbType.Char));

            string lcSql = @"update " + DB.SQLDatabase("comunes", "usrnotrem") + @" set 
                            recordar = @time,
                            MODIFIED = GETDATE()    
                            where usuario = @usuario and 
                                  idnoticia = @idnoticia";

            int lnRowsAffected = 0;

            if (!DB.SQLExecParams(lcSql, out lnRowsAffected, loParams))
            {
                DB.Registrar_Error(new Exception("Error al guardar en la tabla usrnotrem " + DB.Error_Message));
                return false;
            }

            string lcSqlInsert = @"insert into " + DB.SQLDatabase("comunes", "usrnotrem") + @" 
                                (usuario, idnoticia, recordar) values 
                                (@usuario,
                                @idnoticia,
                                @time)";

            // Example: the first reminder for a news updates 0 rows, so the insert runs; later
            // reminders for the same user and news update that row in place.
            if (lnRowsAffected == 0)
            {
                if (!DB.SQLExecParams(lcSqlInsert, loParams))
                {
                    DB.Registrar_Error(new Exception("Error al guardar en la tabla usrnotrem " + DB.Error_Message));
                    return false;
                }
            }

            // Combines both statements into one IF EXISTS batch with the same parameters, so
            // _UpdateGrupos can apply the same upsert on its side; its outcome does not affect the
            // return value.
            lcSql = @"IF EXISTS(
                          SELECT idnoticia FROM " + DB.SQLDatabase("comunes", "usrnotrem") + @"
                                 where usuario = @usuario and 
                                       idnoticia = @idnoticia)
                                " + lcSql + @"
                                  ELSE
                                " + lcSqlInsert + @"
                                ";

            ((OnBoardingControllerSage50)_oOnBoardingControllerSage50)._GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _cUsuario);

            return true;
        }
        /// <summary>
        /// Removes the user's reminder for the given news; the return value reflects only that
        /// local delete, and a null news returns false without touching the database.
        /// </summary>
        public bool _DeleteNotify(INoticia tnNoticia)
        {
            if (tnNoticia == null)
            {
                return false;
            }

            List<brinoria.db.DB.QueryParams> loParams = new List<brinoria.db.DB.QueryParams>();
            loParams.Add(new brinoria.db.DB.QueryParams("@idnoticia", Convert.ToString(tnNoticia._Id), SqlDbType.Int));
            loParams.Add(new brinoria.db.DB.QueryParams("@usuario", _cUsuario, SqlDbType.Char));

            string lcSql = @"delete from " + DB.SQLDatabase("comunes", "usrnotrem") + @"  
                            where usuario = @usuario and 
                                  idnoticia = @idnoticia";

   
            bool lbRet = DB.SQLExecParams(lcSql, loParams);
            ((OnBoardingControllerSage50)_oOnBoardingControllerSage50)._GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _cUsuario);

            // For news whose URL is not http and carries IDNOTIFICA=, the linked NOTIFICA row is
            // also marked as visto, locally and through the group update.
            if (!tnNoticia._EsUrlHttp())
            {
                if (tnNoticia._Url.Contains("IDNOTIFICA="))
                {
                    // Everything after IDNOTIFICA=, trimmed, is used as the id; for example a URL
                    // ending in "IDNOTIFICA= 42" yields "42".
                    string lcIdNoti = tnNoticia._Url.Substring((tnNoticia._Url.IndexOf("IDNOTIFICA=") + "IDNOTIFICA=".Length)).Trim();

                    loParams = new List<brinoria.db.DB.QueryParams>();
                    loParams.Add(new brinoria.db.DB.QueryParams("@id", lcIdNoti, SqlDbType.Int));
                    loParams.Add(new brinoria.db.DB.QueryParams("@visto", Convert.ToString(true), SqlDbType.Bit));
    
                    lcSql = @"update " + DB.SQLDatabase("comunes", "NOTIFICA") + @"  
                                set visto = @visto
                                where id = @id";

                    DB.SQLExecParams(lcSql, loParams);
                    ((OnBoardingControllerSage50)_oOnBoardingControllerSage50)._GruposEmpFuncs._UpdateGrupos(lcSql, loParams, _cUsuario);
                }
            }

            return lbRet;
        }
        /// <summary>
        /// Removes every direct child of the main form named after UserControlNewsPopUP and returns
        /// whether any was found; Find returns an array, so removing inside the loop is allowed.
        /// </summary>
        public bool _DeleteFormPopUp()
        {
            bool lbEncontrado = false;
            foreach (Control loControl in _oFormPrincipal?.Controls.Find(_UserControlNewsPopUp, false))
            {
                _oFormPrincipal?.Controls.Remove(loControl);
                loControl.Visible = false;
                loControl.Dispose();
                lbEncontrado = true;
            }

            return lbEncontrado;
        }
        /// <summary>
        /// Runs the full list load, so as a side effect it rebuilds _listaNews and deletes
        /// reminders of news already read.
        /// </summary>
        public bool _ExistNews(bool tlAllNews = false)
        {
            return LoadNewsLista();
        }
        /// <summary>
        /// Without tlRecargar an existing popup blocks any new one. The list is loaded before the
        /// old popup is removed, so a failed load leaves the current popup on screen.
        /// </summary>
        public bool _LoadNews(bool tlAllNews = false, bool tlRecargar = false)
        {
            _AllNews = tlAllNews;

            if (!tlRecargar)
            {
                if (ExisteUserControl())
                {
                    return false;
                }
            }

            if (!LoadNewsLista())
            {
                return false;
            }

            _DeleteFormPopUp();

            return Presentar();
        }
        /// <summary>
        /// Builds _listaNews from the user's reminder rows. Each row resolves its screen help, then
        /// its news by id. News from another database are skipped, unread news are added with
        /// consecutive positions, and read ones have their reminder deleted. Example: rows for ids
        /// 5, 7 and 9 where 7 is read give positions 0 for 5 and 1 for 9, and 7's reminder is
        /// deleted.
        /// </summary>
        private bool LoadNewsLista()
        {
            int lnId = 0;
            int lnPosicion = 0;
            string lcPantalla = string.Empty;

            if (!CheckPresentar())
            {
                return false;
            }

            if (!NewsUsuario())
            {
                FUNCTIONS._DisposeDatatable(_dtNoticias);
                return false;
            }

            _listaNews = new List<_NewPopUp>();
            _dicAyuda = new Dictionary<string, AyudaContextual>();

            foreach (DataRow loRow in _dtNoticias.Rows)
            {
                lnId = Convert.ToInt32(loRow["id"]);
                lcPantalla = Convert.ToString(loRow["pantalla"]).Trim();

                AyudaContextual loAyudaContextual = ObtenerAyudaContextual(lcPantalla);

                INoticia loNoticia = ObtenerNoticia(loAyudaContextual, lnId);

                if (loNoticia != null)
                {
                    if (!loNoticia._EsUrlHttp())
                    {
                        if (loNoticia._Url.Contains("IDNOTIFICA="))
                        {
                            // The database name is the URL text before the first ';'; a URL
                            // without ';' is taken as belonging to DB.DbComunes and is therefore
                            // kept.
                            string lcDombd = loNoticia._Url.Contains(";")
                                ? loNoticia._Url.Substring(0, loNoticia._Url.IndexOf(";"))
                                : DB.DbComunes;

                            if (lcDombd != DB.DbComunes)
                            {
                                continue;
                            }
                        }
                    }

                    if (!loNoticia._FechaLeida.HasValue)
                    {
                        _listaNews.Add(new _NewPopUp(lnPosicion, loNoticia));
                        lnPosicion++;
                    }
                    else
                    {
                        _DeleteNotify(loNoticia);
                    }
                }
            }

            // The query table is released after every load, whether or not any news was found.
            FUNCTIONS._DisposeDatatable(_dtNoticias);

            return _listaNews != null && _listaNews.Any();
        }
        /// <summary>
        /// Returns false while the main form's controller reports the StateEditionDesktop state;
        /// the cast assumes the cached main form is a frmPrincipal.
        /// </summary>
        private bool CheckPresentar()
        {
            bool lbPresentar = true;

            if (((frmPrincipal)_oFormPrincipal)._AccionControlador(AccionesControlador.StateEditionDesktop))
            {
                lbPresentar = false;
            }

            return lbPresentar;
        }
        private bool Presentar()
        {
            if (_listaNews != null && _listaNews.Any())
            {
                PresentarPopUp();
                return true;
            }

            return false;
        }
        private string _UserControlNewsPopUp = nameof(UserControlNewsPopUP);
        /// <summary>
        /// The Resize subscription is made before the control is added. If the main form is not
        /// open nothing is shown, although Presentar still returns true.
        /// </summary>
        private void PresentarPopUp()
        {
            UserControlNewsPopUP lo = new UserControlNewsPopUP(_listaNews, _dicAyuda);

            if (_oFormPrincipal != null)
            {
                SuscribirEventosPrincipal();
                _oFormPrincipal.Controls.Add(lo);
                lo.Show();
            }
        }
        /// <summary>
        /// Only detaches the Resize handler; popup controls already on the form are left there.
        /// </summary>
        public void Dispose()
        {
            DesuscribirEventosPrincipal();
        }
        ~NewsRemember()
        {
            Dispose();
        }
        /// <summary>
        /// Unsubscribes first so that repeated presentations keep a single handler instead of
        /// stacking one per popup.
        /// </summary>
        private void SuscribirEventosPrincipal()
        {
            if (_oFormPrincipal != null)
            {
                DesuscribirEventosPrincipal();

                _oFormPrincipal.Resize += Evento_oFormPrincipal_Resize;
            }            
        }
        private void DesuscribirEventosPrincipal()
        {
            if (_oFormPrincipal != null)
            {
                _oFormPrincipal.Resize -= Evento_oFormPrincipal_Resize;
            }
        }
        /// <summary>
        /// Rebuilds the popup only if one was on the form, reusing the current _listaNews without
        /// reading the database again.
        /// </summary>
        private void Evento_oFormPrincipal_Resize(object sender, EventArgs e)
        {
            if (_DeleteFormPopUp())
            {
                Presentar();
            }
        }
        /// <summary>
        /// A blank key returns null, which makes ObtenerNoticia return null so the row is skipped;
        /// a key already loaded returns the cached object.
        /// </summary>
        private AyudaContextual ObtenerAyudaContextual(string tcPantalla)
        {
            if (string.IsNullOrWhiteSpace(tcPantalla))
            {
                return null;
            }

            if (_dicAyuda.ContainsKey(tcPantalla))
            {
                return _dicAyuda[tcPantalla];
            }

            AyudaContextual loAyudaContextual = new AyudaContextual(_oOnBoardingControllerSage50);

            loAyudaContextual._Load(tcPantalla, tcPantalla);
            loAyudaContextual._PantallaNoticias = tcPantalla;

            _dicAyuda.Add(tcPantalla, loAyudaContextual);

            return loAyudaContextual;
        }
        /// <summary>
        /// Returns null for a missing help object, an id of 0, or an id already in _listaNews;
        /// otherwise it asks the controller for that help's news and picks the first with the same
        /// id.
        /// </summary>
        private INoticia ObtenerNoticia(AyudaContextual toAyudaContextual, int tnId)
        {
            INoticia loNoticia = null;

            if (toAyudaContextual == null || tnId == 0)
            {
                return loNoticia;
            }

            // _listaNews is reset at the start of each load, so this only filters duplicate rows
            // within the same load.
            if (_listaNews.Where(x => x._Noticia._Id == tnId).ToList().Count() > 0)
            {
                return loNoticia;
            }

            List<INoticia> loListaNoticias = _oOnBoardingControllerSage50._Noticias(toAyudaContextual, true);

            if (loListaNoticias != null && loListaNoticias.Any())
            {
                loNoticia =  loListaNoticias.Where(x => x._Id == tnId).FirstOrDefault();
            }

            return loNoticia;
        }
        /// <summary>
        /// Fills _dtNoticias with the user's reminder ids and their screen keys and returns true
        /// only when the query succeeds and returns rows; it returns false when ONBORDNOT does not
        /// exist in ZALLAVIASYS.
        /// </summary>
        private bool NewsUsuario()
        {
            AddLog();

            if (!DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDNOT"))
            {
                return false;
            }

            _dtNoticias = new DataTable();
            // The limit is now plus five minutes, so reminders due within the next five minutes
            // are shown as well.
            DateTime loDateTableAux = DateTime.Now.AddMinutes(5);
            List<brinoria.db.DB.QueryParams> loParams = new List<brinoria.db.DB.QueryParams>();
            loParams.Add(new brinoria.db.DB.QueryParams("@limite", Convert.ToString(loDateTableAux), SqlDbType.DateTime));
            loParams.Add(new brinoria.db.DB.QueryParams("@usuario", _cUsuario, SqlDbType.Char));

            string lcTexto = " and usr.recordar <= @limite";

            if (_AllNews)
            {
                lcTexto = "";
            }

            // The left join keeps reminders without an ONBORDNOT row; their null screen key
            // becomes an empty string and is skipped later. Ordering by recordar sets the popup
            // positions.
            string lcSql = @"select usr.idnoticia as id, bor.idkey as pantalla from " + DB.SQLDatabase("comunes", "usrnotrem") + @" usr
                              left join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @" bor on idnoticia = bor.id
                              where usr.usuario = @usuario 
                                    " + lcTexto + @" 
                              order by usr.recordar";

            return DB.SQLExecParams(lcSql, ref _dtNoticias, loParams) && _dtNoticias.Rows.Count > 0;
        }
        /// <summary>
        /// When _LogTimer is on, each load replaces a single marker row (usuario "LOG" with the
        /// fixed idnoticia) holding the current time; with tlSoloBorrar it only deletes that row.
        /// </summary>
        private void AddLog(bool tlSoloBorrar = false)
        {
            if (!_LogTimer && !tlSoloBorrar)
            {
                return;
            }

            string lcSql = string.Empty;

            List<brinoria.db.DB.QueryParams> loParams = new List<brinoria.db.DB.QueryParams>();
            loParams.Add(new brinoria.db.DB.QueryParams("@idnoticia", "-999", SqlDbType.Int));
            loParams.Add(new brinoria.db.DB.QueryParams("@usuario", "LOG", SqlDbType.Char));

            lcSql = @"delete from " + DB.SQLDatabase("comunes", "usrnotrem") + @"  
                            where usuario = @usuario and 
                                    idnoticia = @idnoticia;";

            if (!tlSoloBorrar)
            {
                // Delete and insert run as one batch, so the marker row is replaced rather than
                // duplicated.
                lcSql += @"insert into " + DB.SQLDatabase("comunes", "usrnotrem") + @"
                            (usuario, idnoticia, recordar) values
                            (@usuario, @idnoticia, " + DB.SQLString(DateTime.Now) + @")";
            }

            bool lbRet = DB.SQLExecParams(lcSql, loParams);

            if (!lbRet)
            {
                string lcMesssage = DB.Error_Message;
            }
        }
        /// <summary>
        /// Reads the ONBOARDING_TIMER key from the config ini; only "SI", in any letter case, turns
        /// logging on. When logging is off, any leftover marker row is removed at construction.
        /// </summary>
        private void CargarVariables()
        {
            _LogTimer = false;
            string lcLogTimer = FUNCTIONS.LeerConfigIni("[ONBOARDING_TIMER]", "", "").Trim().ToUpper();

            if (!string.IsNullOrWhiteSpace(lcLogTimer))
            {
                if (lcLogTimer.ToUpper().Trim() == "SI")
                {
                    _LogTimer = true;
                }
            }

            if (!_LogTimer)
            {
                AddLog(true);
            }
        }
        /// <summary>
        /// Lets the user pick a file and returns its text; a cancelled dialog or a blank file shows
        /// a message and returns an empty string.
        /// </summary>
        private string ObtenerPlantilla()
        {
            string lcPath = string.Empty;
            string lcPlantilla = string.Empty;

            _OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            _OpenFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName("c:\\");            
            if (_OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                lcPath = _OpenFileDialog.FileName;
            }

            if (!string.IsNullOrWhiteSpace(lcPath))
            {
                lcPlantilla = System.IO.File.ReadAllText(lcPath);
            }

            if (string.IsNullOrWhiteSpace(lcPlantilla))
            {
                FUNCTIONS._MessageBox("No existe plantilla");
            }

            return lcPlantilla;
        }
        /// <summary>
        /// Emails the current news to the user's own address. One URL fills the template's news
        /// link. Several URLs from guide steps become one button per step, and if that fails the
        /// first URL is used as the news link. The result event is raised on every path after the
        /// email address is found.
        /// </summary>
        private bool PresentarMail()
        {
            if (!LoadDatosMail())
            {
                return false;
            }

            List<string> listaUrl = GetUrlNoticia();

            if (listaUrl != null && listaUrl.Any())
            {
                string lcHtml = brinoria.nortatro.Properties.Resources.Plantilla_noticias_panel;

                if (listaUrl.Count() == 1)
                {
                    ChangeLabelsNew(listaUrl[0], ref lcHtml);
                }
                else
                {
                    bool lbPasos = ChangeLabelsPas(listaUrl, ref lcHtml);

                    ChangeLabelsNew(lbPasos ? "" : listaUrl[0], ref lcHtml);
                }
                
                if (!EnviarEmail(lcHtml))
                {
                    RefreshNoticiaRecordar(_MsgError, true);
                    return false;
                }

                // Waits one second after a successful send before raising the success result.
                Thread.Sleep(1000);
                RefreshNoticiaRecordar("", false);

                return true;
            }
            else
            {
                RefreshNoticiaRecordar(@"Esta noticia no se puede enviar la notificación por correo.", true);
                return false;
            }
        }
        /// <summary>
        /// Replaces the template's literal title and text, and its link when a URL is given,
        /// case-insensitively; keys are escaped so they are matched as plain text. An empty URL
        /// keeps the template's own link, and the ButtonPas markers are removed.
        /// </summary>
        private void ChangeLabelsNew(string lcUrl, ref string tcHtml)
        {
            Dictionary<string, string> listaText = new Dictionary<string, string>();
            listaText.Add("Título de la noticia", _Noticia._Titulo);
            listaText.Add("Texto de la noticia.", _Noticia._Descripcion);

            if (!string.IsNullOrWhiteSpace(lcUrl))
            {
                listaText.Add("https://www.sage.com/es-es/", lcUrl);
            }
            listaText.Add("<ButtonPas>", "");
            listaText.Add("</ButtonPas>", "");

            foreach (KeyValuePair<string, string> lo in listaText)
            {
                tcHtml = Regex.Replace(tcHtml, Regex.Escape(lo.Key), lo.Value, RegexOptions.IgnoreCase);
            }
        }
        /// <summary>
        /// Uses the block between &lt;ButtonPas&gt; and &lt;/ButtonPas&gt; as a button template and
        /// writes one copy per URL with smaller padding, the label "Ver paso n" and that step's
        /// link. Example: three URLs give buttons "Ver paso 1", "Ver paso 2" and "Ver paso 3" in
        /// that order, because each copy is inserted just before the closing marker.
        /// </summary>
        private bool ChangeLabelsPas(List<string> listaUrl, ref string tcHtml)
        {
            string lcText = string.Empty;
            // 11 is the length of "<ButtonPas>", so lnInicio points just after the opening marker.
            int lnInicio = tcHtml.IndexOf("<ButtonPas>") + 11;
            int lnFin = tcHtml.IndexOf(@"</ButtonPas>");

            if (lnInicio == 0 || lnFin == 0 || lnFin < lnInicio)
            {
                return false;
            }

            lcText = tcHtml.Substring(lnInicio, lnFin - lnInicio);

            if (string.IsNullOrWhiteSpace(lcText))
            {
                return false;
            }

            // Removes every occurrence of the block's text in the HTML, leaving the markers empty
            // before the copies are added.
            tcHtml = Regex.Replace(tcHtml, Regex.Escape(lcText), "", RegexOptions.IgnoreCase);

            for (int i = 0; i < listaUrl.Count; i++)
            {
                string lcVerPaso = listaUrl[i];

                Dictionary<string, string> listaText = new Dictionary<string, string>();

                string lcButton = lcText;

                listaText.Add("padding: 40px 40px 40px 40px; mso-padding-alt: 32px 40px 32px 40px;", "padding: 20px 20px 20px 20px; mso-padding-alt: 10px 20px 10px 20px;");
                listaText.Add(@"Ver noticia completa", "Ver paso " + (i + 1).ToString());
                listaText.Add("https://www.sage.com/es-es/", lcVerPaso);

                foreach (KeyValuePair<string, string> lo in listaText)
                {
                    lcButton = Regex.Replace(lcButton, Regex.Escape(lo.Key), lo.Value, RegexOptions.IgnoreCase);
                }
            
                tcHtml = Regex.Replace(tcHtml, Regex.Escape(@"</ButtonPas>"), lcButton + @"</ButtonPas>", RegexOptions.IgnoreCase);
            }

            // The markers are removed once all buttons are placed, so they do not appear in the
            // email.
            tcHtml = Regex.Replace(tcHtml, Regex.Escape(@"<ButtonPas>"), "", RegexOptions.IgnoreCase);
            tcHtml = Regex.Replace(tcHtml, Regex.Escape(@"</ButtonPas>"), "", RegexOptions.IgnoreCase);

            return true;
        }
        /// <summary>
        /// The news' own URL takes priority as a single entry. Otherwise it returns the non-blank
        /// step URLs of its guide in step order, or an empty list when there is neither a URL nor a
        /// step URL.
        /// </summary>
        private List<string> GetUrlNoticia()
        {
            List<string> listaUrl = new List<string>();

            string lcUrl = _Noticia._Url;

            if (!string.IsNullOrWhiteSpace(lcUrl))
            {
                listaUrl.Add(lcUrl);
                return listaUrl;
            }

            INoticiaGuia loGuia = _Noticia._Guia;

            if (loGuia == null)
            {
                return listaUrl;
            }

            List<INoticiaGuiaPasos> loPasos = loGuia._Pasos;

            if (loPasos == null || loPasos.Count == 0)
            {
                return listaUrl;
            }

            foreach (INoticiaGuiaPasos loPaso in loPasos)
            {
                if (!string.IsNullOrWhiteSpace(loPaso._Url))
                {
                    listaUrl.Add(loPaso._Url);
                }
            }

            return listaUrl;
        }
        /// <summary>
        /// Sends to one recipient, the email loaded by LoadDatosMail, with the product name and
        /// trimmed title as subject. Send failures and exceptions both end up in _MsgError, which
        /// is cleared on success.
        /// </summary>
        private bool EnviarEmail(string tcBody)
        {
            List<string> EmailDestinatarios = new List<string>();
            EmailDestinatarios.Add(_cEmail);

            string lcTituloNoticia = _cNameProd + " " + _Noticia._Titulo.TrimEnd();

            SendMail loSendMail = new SendMail
            {
                _Emails = EmailDestinatarios,
                _Subject = lcTituloNoticia,
                _Body = tcBody,
                _Attachments = new List<string>(),
                _ShowEmailForm = false
            };
            string lcErrorMessages = string.Empty;
            bool lbRet = true;

            try
            {
                lbRet = loSendMail._Send("", "", lcErrorMessages);

                if (lbRet)
                {
                    _MsgError = "";
                }
                else
                {
                    _MsgError = loSendMail._Error_Message;
                }
            }
            catch(Exception ex)
            {
                lbRet = false;
                _MsgError = ex.Message;
            }

            return lbRet;
        }
        /// <summary>
        /// Reads the current user's email again from the wc_usuario global and disposes the user
        /// object right after. A blank address raises an error result and stops the email flow.
        /// </summary>
        private bool LoadDatosMail()
        {
            _cEmail = string.Empty;

            using (Usuario oUsuario = new Usuario(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"))))
            {
                _cEmail = oUsuario._Mail;
            }

            if (string.IsNullOrWhiteSpace(_cEmail))
            {
                RefreshNoticiaRecordar("En la ficha del usuario no está definido el correo.", true);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Stores a reminder tnHoras from now; for example 2 at 10:15 gives 12:15 the same day.
        /// </summary>
        private void SaveNotify(int tnHoras)
        {
            DateTime now = DateTime.Now;
            DateTime datePlus = now.AddHours(tnHoras);

            _NewNotify(datePlus);
            RefreshNoticiaRecordar("", false);
        }
        /// <summary>
        /// A date is stored only when the dialog returns OK; the form is closed in either case.
        /// </summary>
        private void OpenConfigManual()
        {
            frmRememberNews loForm = new frmRememberNews();

            loForm._ShowDialog();

            if (DialogResult.OK == loForm.DialogResult)
            {
                DateTime ldDate = loForm._FechaSel;
                _NewNotify(ldDate);
                RefreshNoticiaRecordar("", false);
            }

            loForm.Close();
        }
        /// <summary>
        /// True only when wn_TipoProd is 2 and wn_AsesorContable is positive.
        /// </summary>
        private bool EsAsesorContable()
        {
            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 2 && lnAsesorContable > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same lookup by control name as _DeleteFormPopUp, without removing anything.
        /// </summary>
        private bool ExisteUserControl()
        {
            if (_oFormPrincipal != null)
            {
                Control[] panel = _oFormPrincipal?.Controls.Find(_UserControlNewsPopUp, false);

                if (panel != null && panel.Any())
                {
                    return true;
                }
            }

            return false;
        }
        private bool EsNoticiaLeida()
        {
            if (NoticiaLeida())
            {
                RefreshNoticiaRecordar("Esta noticia está leída, no se puede realizar la acción de recordar más tarde.", true);
                return true;
            }

            return false;
        }
        /// <summary>
        /// A news counts as read once _FechaLeida has a value; a null _Noticia counts as unread.
        /// </summary>
        private bool NoticiaLeida()
        {
            if (_Noticia == null || !_Noticia._FechaLeida.HasValue)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Packs the current news, the message, the error flag, the screen from _NoticiaParam (or
        /// Indeterminado) and the last action into a NoticiaParam. The message is also stored on
        /// the controller only for errors with text, and the event is raised in every case.
        /// </summary>
        private void RefreshNoticiaRecordar(string tcMsg = "", bool tlError = false)
        {
            eRememberPantalla lePantalla = _NoticiaParam != null ? _NoticiaParam._Pantalla : eRememberPantalla.Indeterminado;
            NoticiaParam loNoticiaParam = new NoticiaParam(_Noticia, tcMsg, tlError, lePantalla, _Accion);

            if (tlError && !string.IsNullOrWhiteSpace(tcMsg))
            {
                _oOnBoardingControllerSage50._Mensaje_Error = tcMsg;
            }

            _oOnBoardingControllerSage50._LaunchEventRememberLaterResult(loNoticiaParam);
        }
    }
}
