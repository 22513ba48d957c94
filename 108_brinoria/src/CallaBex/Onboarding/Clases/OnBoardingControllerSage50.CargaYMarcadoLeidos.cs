/*
 * Builds the onboarding help tree and the news lists for a screen from database rows, then lays
 * each user's saved state over them. LoadNodo turns node rows into a tree by recursion.
 * LoadUsrHelp reads the user's USRHELP rows for a screen and its news screen. It applies layout
 * and category filters through CargarPropiedades and marks seen nodes and read news through
 * MarcarLeidos, matching JSON entries by id. Three caches are shared: _dicNoticias per news
 * screen, _oNotCatUsr for the user, and _dicNotCatPant per screen. NoticiasCategoriasUsuario must
 * build _oNotCatUsr, and NoticiasPantalla must fill _dicNoticias, before news can be filtered or
 * marked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using CallaBex.Onboarding.Interfaces;
using System.Linq;
using System.Web.Script.Serialization;
using brinoria.global;
using System.Windows.Forms;
using System.Web;

namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {   

        /// <summary>
        /// Builds one node from a row, then its children from the same table by recursion, so a
        /// root row returns its whole subtree. The "version" column is also converted to int for
        /// LoadVersion, so it must hold a number.
        /// </summary>
        private CallaBex.Onboarding.Interfaces.INodo LoadNodo(DataRow tdrNodo, DataTable tdtInf)
        {
            var oNodo = new Nodo
            {
                _Id = Convert.ToInt32(tdrNodo["idnodo"]),
                _Version = Convert.ToString(tdrNodo["version"]),
                _Orden = Convert.ToInt32(tdrNodo["orden"]),
                _Descripcion = Convert.ToString(tdrNodo["descrip"]),
                _Icono = Convert.ToString(tdrNodo["icono"]),
                _Visible = Convert.ToBoolean(tdrNodo["visible"]),
                _Caducidad = Convert.ToInt32(tdrNodo["caducidad"]),
                _Categoria = Convert.ToInt32(tdrNodo["idcat"]),
                _IdKey = Convert.ToString(tdrNodo["idkey"]),
                _FechaUpdate = Convert.ToDateTime(tdrNodo["modified_node"]),
                _MaxNodos = Convert.ToInt32(tdrNodo["maxnodos"]),
                _Color = Convert.ToString(tdrNodo["color"]),
                _IdNodo = Convert.ToInt32(tdrNodo["idnodopadre"]),
                _Compilacion = Convert.ToString(tdrNodo["compilacio"]),
                _Accion = LoadAccion(tdrNodo),
                _oVersion = LoadVersion(Convert.ToInt32(tdrNodo["version"]))
            };

            // Without a "grupo" column every child row qualifies; with it, only rows whose grupo
            // is "F" become children.
            var llContieneGrupo = tdtInf.Columns.Contains("grupo");

            // i remembers the idnodo last added, so rows repeating one node back to back give a
            // single child: ordered ids 5, 5, 7 give children 5 and 7.
            var i = -1;
            // Children are the rows whose idnodopadre equals this node's idnodo, taken in
            // ascending orden, so _Nodos follows that order.
            foreach (DataRow drN in tdtInf.AsEnumerable().Where(row => row.Field<int>("idnodopadre") == Convert.ToInt32(tdrNodo["idnodo"]) && (llContieneGrupo ? row.Field<string>("grupo") == "F" : true)).OrderBy(row => row.Field<int>("orden")))
            {
                
                if (i != Convert.ToInt32(drN["idnodo"]))
                {
                    var chNodo = LoadNodo(drN, tdtInf);
                    oNodo._Nodos.Add(chNodo);
                    i = Convert.ToInt32(drN["idnodo"]);
                }

            }
            return oNodo;
        }

        /// <summary>
        /// Only the description and modification date of a label row are read.
        /// </summary>
        private CallaBex.Onboarding.Interfaces.IEtiqueta LoadEtiqueta(DataRow tdrEtiqueta)
        {
            var oEti = new Etiqueta
            {
                _Descripcion = Convert.ToString(tdrEtiqueta["descrip_eti"]),
                _FechaUpdate = Convert.ToDateTime(tdrEtiqueta["modified_eti"])
            };
            return oEti;
        }

        /// <summary>
        /// The action type comes from idaccion and its document from documento, both on the node's
        /// own row.
        /// </summary>
        private CallaBex.Onboarding.Interfaces.IAccion LoadAccion(DataRow tdrAccion)
        {
            var oAccion = new Accion
            {
                _Tipo = Convert.ToInt32(tdrAccion["idaccion"]),
                _Documento = Convert.ToString(tdrAccion["documento"])
            };
            return oAccion;
        }

        /// <summary>
        /// Returns the version cached in _dicVersiones for the number, or a new empty Version when
        /// the number is not cached, instead of failing on an unknown number.
        /// </summary>
        private CallaBex.Onboarding.Interfaces.IVersion LoadVersion(int tnVersion)
        {

            IVersion oReturn = new Version();
            if (_dicVersiones.ContainsKey(tnVersion))
                oReturn = _dicVersiones[tnVersion];
            return oReturn;
        }


        /// <summary>
        /// Gives the stored date of a variable, falling back to 1 January 1990 when the ONBORDVAR
        /// check fails or the variable has no value. A stored value that is not a date makes
        /// Convert.ToDateTime throw.
        /// </summary>
        private DateTime FechaMaximaUpdate(string tcVariable)
        {
            DateTime? ldFecha = new DateTime(1990, 1, 1);
            if (!TablaOnbordvar())
                return Convert.ToDateTime(ldFecha);

            var loF = ValorOnBoardingVar(tcVariable);
            if (loF != null)
                ldFecha = Convert.ToDateTime(loF);

            if (!ldFecha.HasValue)
                ldFecha = new DateTime(1990, 1, 1);

            return Convert.ToDateTime(ldFecha);
        }


        /// <summary>
        /// Reads the valor column for the current domain and the given variable through a
        /// parameterized query and returns the first row's raw value. A failed query, no row or a
        /// blank value all return null.
        /// </summary>
        private object ValorOnBoardingVar(string tcVariable)
        {
            object loFecha = null;
            DataTable ldtFecha = new DataTable();

            var loParams = new List<DB.QueryParams>();
            loParams.Add(new DB.QueryParams("@dominio", Convert.ToString(_lnDominio), SqlDbType.Int));
            loParams.Add(new DB.QueryParams("@variable", Convert.ToString(tcVariable), SqlDbType.Char));

            if (!DB.SQLExecParams(@"Select valor From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDVAR") + @" 
                              where dominio = @dominio and variable = @variable", ref ldtFecha, loParams, 0))
                return loFecha;


            if (ldtFecha.Rows.Count == 0)
                return loFecha;

            if (!string.IsNullOrWhiteSpace(ldtFecha.Rows[0]["valor"].ToString()))
                loFecha = ldtFecha.Rows[0]["valor"];
            return loFecha;
        }

        /// <summary>
        /// Loads a screen's news only the first time its key is seen; later calls return at once,
        /// so _dicNoticias acts as a per-screen cache.
        /// </summary>
        private void NoticiasPantalla(string tcPantallaNoticias)
        {
                       
            if (!_dicNoticias.ContainsKey(tcPantallaNoticias))
            {
                // The entry gets its own list and the loaded items are copied into it, so clearing
                // lNoticias afterwards leaves the cached list intact.
                _dicNoticias.Add(tcPantallaNoticias, new List<INoticia>());
                var lNoticias = LoadNoticias(tcPantallaNoticias);
                lNoticias.ForEach(n => {
                    _dicNoticias[tcPantallaNoticias].Add(n);

                });
                lNoticias.Clear();
            }

        }

        /// <summary>
        /// Checks whether a news item fits the user's topic filter by a lowercase substring search
        /// on its topic. For "Gestión Comercial", Todas and Gestion return true and Contabilidad
        /// returns false. Any other filter value leaves the result false.
        /// </summary>
        private bool AddSegunFormacionTematica(CallaBex.Onboarding.Interfaces.IAyudaContextual toAyudaContextual, CallaBex.Onboarding.Interfaces.INoticia toNoticia)
        {
            bool llOK = false;
            switch (toAyudaContextual._NoticiaCategoriasUsuario._TematicaNoticia)
            {
                // Todas also accepts "general" and items with a blank topic.
                case TematicaNoticias.Todas:
                    llOK = toNoticia._Tematica.ToLower().Contains("contabilidad")
                        || toNoticia._Tematica.ToLower().Contains("general")
                        || toNoticia._Tematica.ToLower().Contains("gestión")
                        || toNoticia._Tematica.ToLower().Contains("gestion")
                        || string.IsNullOrWhiteSpace(toNoticia._Tematica);
                    break;
                case TematicaNoticias.Gestion:
                    // Both spellings are tested because the match is a plain substring test with
                    // no accent folding.
                    llOK = toNoticia._Tematica.ToLower().Contains("gestion")
                        || toNoticia._Tematica.ToLower().Contains("gestión");
                    break;

                case TematicaNoticias.Contabilidad:
                    llOK = toNoticia._Tematica.ToLower().Contains("contabilidad");
                    break;

            }
            return llOK;
        }

        /// <summary>
        /// For the two dashboard widgets only, merges PANTALLA0 news that the user has read or
        /// pinned into the widget's cached list. The widget list must already be in _dicNoticias,
        /// which NoticiasPantalla fills.
        /// </summary>
        private void NoticiasPantalla0Leidas(CallaBex.Onboarding.Interfaces.IAyudaContextual toAyudaContextual)
        {
            if (toAyudaContextual._PantallaNoticias == NoticiasDashboard.WIDGET_CONT.ToString() || toAyudaContextual._PantallaNoticias == NoticiasDashboard.WIDGET_GEST.ToString())
            {
                if (_dicNoticias.ContainsKey(toAyudaContextual._PantallaNoticias))
                {                    
                    var lNoticiasPantalla0 = LoadNoticias("PANTALLA0");                   

                    if(lNoticiasPantalla0 != null && lNoticiasPantalla0.Count > 0)
                    {
                        DataTable ldtInf = new DataTable();
                        // The read state of PANTALLA0 news comes from the user's own USRHELP row
                        // for that key. If the query fails or returns nothing, no read dates are
                        // applied here.
                        if(DB.SQLExec(@"Select idkey, usuario, visible, propied, detalle, noticias  From " + DB.SQLDatabase("COMUNES", "USRHELP") + @"  Where (UPPER(idkey) = 'PANTALLA0')  and usuario = " +
                                    DB.SQLString(_Usuario), ref ldtInf) && ldtInf != null && ldtInf.Rows.Count > 0)
                        {
                            // The SQL matches without regard to case, but this filter keeps only a
                            // row whose trimmed idkey is exactly "PANTALLA0".
                            var drPantalla0 = ldtInf.AsEnumerable().Where(r => r.Field<string>("idkey").Trim() == "PANTALLA0").FirstOrDefault();
                            if (drPantalla0 != null)
                            {
                                MarcarLeidosNoticias(Convert.ToString(drPantalla0["noticias"]), toAyudaContextual._PantallaNoticias, lNoticiasPantalla0);
                            }
                            drPantalla0 = null;
                        }

                        // Only read items, dated by MarcarLeidosNoticias above, or pinned items
                        // with _Remember move to the widget.
                        var olNoticiasSistema = lNoticiasPantalla0.Where(p => p._FechaLeida != null || p._Remember == true).ToList();
                        

                        if(olNoticiasSistema.Count > 0)
                        {
                            foreach (var lonot in olNoticiasSistema)
                            {
                                if (lonot._Remember == false)
                                    lonot._Archivada = true; // las no ancladas quedan archivadas al terminar de verlas desde la pantalla 0
                                // A new item is added only if it fits the topic filter. An item
                                // already listed and not pinned is swapped for the PANTALLA0 copy
                                // and moved to the end of the list. A pinned one keeps its
                                // existing entry.
                                if (!_dicNoticias[toAyudaContextual._PantallaNoticias].Any(n => n._Id == lonot._Id))
                                {
                                    if(AddSegunFormacionTematica(toAyudaContextual, lonot))
                                        _dicNoticias[toAyudaContextual._PantallaNoticias].Add(lonot);
                                }
                                else
                                {
                                    if(lonot._Remember == false) // si esta anclada se muestra como tal ya una vez leidad seria la primera en mostrarse
                                    {
                                        _dicNoticias[toAyudaContextual._PantallaNoticias].RemoveAll(n => n._Id == lonot._Id);
                                        _dicNoticias[toAyudaContextual._PantallaNoticias].Add(lonot);
                                    }
                                }
                            }
                        }
                        olNoticiasSistema.Clear();
                        olNoticiasSistema = null;

                        ldtInf.Clear();
                        ldtInf = null;
                    }
                    lNoticiasPantalla0.Clear();
                    lNoticiasPantalla0 = null;
                }
            }
        }

        /// <summary>
        /// Builds the user-wide category configuration once: categories sorted by _Nombre, then
        /// LoadUsuario sets state, topic and visibility. NoticiasCategoriasPantalla and
        /// CargarPropiedades read _oNotCatUsr, so this must run before them.
        /// </summary>
        private void NoticiasCategoriasUsuario()
        {
            if (_oNotCatUsr == null)
            {
                _oNotCatUsr = new NoticiaCategoriasConfiguracion { _Categorias = _NoticiaCategorias() };
                _oNotCatUsr._Categorias = _oNotCatUsr._Categorias.OrderBy(n => n._Nombre).ToList();
                LoadUsuario();
            }
        }

        /// <summary>
        /// Creates a screen's category configuration the first time the screen is seen, starting
        /// from the user's state and topic. Its empty category list is filled by
        /// LoadCategoriasPantalla. A blank key, a null dictionary or an existing entry leaves
        /// everything as it is.
        /// </summary>
        private void NoticiasCategoriasPantalla(string tcPantallaNoticias)
        {
            if (string.IsNullOrWhiteSpace(tcPantallaNoticias))
                return;

            if (_dicNotCatPant != null && !_dicNotCatPant.ContainsKey(tcPantallaNoticias))
            {
                _dicNotCatPant.Add(tcPantallaNoticias, new NoticiaCategoriasConfiguracion());
                
                // The placeholder added just above is replaced here by the real configuration
                // under the same key.
                _dicNotCatPant[tcPantallaNoticias] = new NoticiaCategoriasConfiguracion {
                    _Categorias = new List<INoticiaCategoria>(),
                    _EstadoNoticia = _oNotCatUsr._EstadoNoticia,
                    _TematicaNoticia = _oNotCatUsr._TematicaNoticia
                };

                LoadCategoriasPantalla(_oNotCatUsr, tcPantallaNoticias, _dicNotCatPant[tcPantallaNoticias]);
            }
        }

        /// <summary>
        /// Returns true without reading anything when news are off. It returns false when the user
        /// is blank or the query fails, and true otherwise. With no user row the categories keep
        /// their current flags.
        /// </summary>
        private bool LoadUsuario()
        {
            if (_lNoticiasActivadas)
            {
                if (string.IsNullOrWhiteSpace(_Usuario))
                    return false;

                DataTable ldtInf = new DataTable();
                if (!DB.SQLExec(@"Select nombre, confnot  From " + DB.SQLDatabase("COMUNES", "USUARIOS") + @"  Where CODIGO = " + DB.SQLString(_Usuario), ref ldtInf))
                {
                    ldtInf.Clear();
                    ldtInf = null;
                    return false;
                }

                if (ldtInf.Rows.Count > 0)
                {
                    var lcPropiedadesUsr = Convert.ToString(ldtInf.Rows[0]["confnot"]);

                    if (!string.IsNullOrWhiteSpace(lcPropiedadesUsr))
                    {
                        // The confnot JSON always replaces the user-wide state and topic.
                        // Visibility then comes from the defaults, or, when _Configuracion is
                        // true, from the hidden id list: hidden [4] over categories 3 and 4 shows
                        // 3 and hides 4.
                        var _oPropUsr = new JavaScriptSerializer().Deserialize<PropiedadesUsuario>(lcPropiedadesUsr);
                        _oNotCatUsr._EstadoNoticia = _oPropUsr._NoticiaEstado;
                        _oNotCatUsr._TematicaNoticia = _oPropUsr._TematicaNoticia;

                        if (!_oPropUsr._Configuracion)
                        {
                            ConfigurarVisibilidadDefectoCategoriasUsuario();
                        }
                        else
                        {
                            _oNotCatUsr._Categorias.ForEach(c => {
                                c._Presentar = !_oPropUsr._IdNoticiasCategoriaNoPresentar.Contains(c._Id);
                            });
                        }
                    }
                    else
                    {
                        ConfigurarVisibilidadDefectoCategoriasUsuario();
                    }
                }

                ldtInf.Clear();
                ldtInf = null;
            }
            return true;
        }

        /// <summary>
        /// When the NOTIFICACIONES database variable equals 2, every category is shown; any other
        /// value shows only those marked _Obligatorio. lValor starts at 0, so if the call leaves it
        /// unchanged the obligatory-only case applies.
        /// </summary>
        private void ConfigurarVisibilidadDefectoCategoriasUsuario()
        {
            object lValor = 0;
            EW_GLOBAL._GetDbVariable("NOTIFICACIONES", ref lValor);
            var lTodas = Convert.ToInt32(lValor) == 2;
            _oNotCatUsr._Categorias.ForEach(c => {
                c._Presentar = lTodas ? true : c._Obligatorio;
            });
        }

        /// <summary>
        /// Reads the user's USRHELP rows for the help screen and its news screen in one query; a
        /// blank news key means the help screen itself. It returns false only for a blank screen or
        /// user, or a failed query.
        /// </summary>
        private bool LoadUsrHelp(string tcPantalla, string tcPantallaNoticias, CallaBex.Onboarding.Interfaces.IAyudaContextual toAyudaContextual, Dictionary<TipoInformacion, object> tdicInf)
        {
            if (string.IsNullOrWhiteSpace(tcPantalla) || string.IsNullOrWhiteSpace(_Usuario))
                return false;

            if (string.IsNullOrWhiteSpace(tcPantallaNoticias))
                tcPantallaNoticias = tcPantalla;

            DataTable ldtInf = new DataTable();
            if (!DB.SQLExec(@"Select idkey, usuario, visible, propied, detalle, noticias  From " + DB.SQLDatabase("COMUNES", "USRHELP") + @"  Where (UPPER(idkey) = " +
                DB.SQLString(tcPantalla.ToUpper()) + @"or UPPER(idkey) = " + DB.SQLString(tcPantallaNoticias.ToUpper()) + @") and usuario = " + 
                DB.SQLString(_Usuario), ref ldtInf))
            {
                ldtInf.Clear();
                ldtInf = null;
                return false;
            }

            // en toAyudaContextual._FechaNoVolverMostrar guardo la fecha que nos han pedido no volver a mostrar
            toAyudaContextual._Pantalla = tcPantalla;
            toAyudaContextual._PantallaNoticias = !string.IsNullOrWhiteSpace(tcPantallaNoticias) ? tcPantallaNoticias : tcPantalla;
            if (ldtInf.Rows.Count > 0)
            {
                
                // Rows are matched by trimmed idkey against the uppercased key, so the stored key
                // must itself be uppercase. When both keys are equal, both variables hold the same
                // row.
                var drPantalla = ldtInf.AsEnumerable().Where(r => r.Field<string>("idkey").Trim() == tcPantalla.ToUpper()).FirstOrDefault();
                var drPantallaNoticias = ldtInf.AsEnumerable().Where(r => r.Field<string>("idkey").Trim() == tcPantallaNoticias.ToUpper()).FirstOrDefault();

                // The panel shows when the screen row is visible, and is forced on when unread
                // news are pending, so the caller must set that count first: visible false with 3
                // unread items still gives Si.
                toAyudaContextual._PresentacionAyuda = drPantalla != null && Convert.ToBoolean(drPantalla["visible"]) ? Presentacion.Si : Presentacion.No;

                if(toAyudaContextual._PresentacionAyuda == Presentacion.No && toAyudaContextual._NoticiasNuevasPendientesLeer > 0)
                {
                    toAyudaContextual._PresentacionAyuda = Presentacion.Si;
                }

                // Layout and news filters come from each row's propied. Seen nodes come from the
                // screen row's detalle and read news from the news row's noticias. A missing row
                // passes an empty string, which both callees skip.
                CargarPropiedades(drPantalla != null ? Convert.ToString(drPantalla["propied"]) : "", drPantallaNoticias != null ? Convert.ToString(drPantallaNoticias["propied"]) : "", toAyudaContextual, tdicInf);
                MarcarLeidos(drPantalla != null ? Convert.ToString(drPantalla["detalle"]) : "", drPantallaNoticias != null ? Convert.ToString(drPantallaNoticias["noticias"]) : "", tdicInf, tcPantallaNoticias);
                

                drPantalla = null;
                drPantallaNoticias = null;
            }
            else
            {
                // este else no pasa nunca porque la clase base me marca visible a true cuando no haya propiedades
                toAyudaContextual._PresentacionAyuda = Presentacion.No;
                toAyudaContextual._Top = 0;
                toAyudaContextual._Left = 0;
            }
            ldtInf.Clear();
            ldtInf = null;
            return true;
        }

        /// <summary>
        /// Applies the saved position, height, do-not-show-again date and training flag from the
        /// screen properties. When those are blank, it returns before the news properties are
        /// looked at.
        /// </summary>
        private void CargarPropiedades(string tcPropiedades, string tcNoticias, CallaBex.Onboarding.Interfaces.IAyudaContextual toAyudaContextual, Dictionary<TipoInformacion, object> tdicInf)
        {
            if (string.IsNullOrWhiteSpace(tcPropiedades))
                return;

            var oPropUsrAyuda = new PropiedadesUsrHelp();
            var _javaScriptSerializer = JavaScriptSerializer_UsrHelp();
            oPropUsrAyuda = _javaScriptSerializer.Deserialize<PropiedadesUsrHelp>(tcPropiedades);
            toAyudaContextual._Top = oPropUsrAyuda._Top;
            toAyudaContextual._Left = oPropUsrAyuda._Left;
            toAyudaContextual._Height = oPropUsrAyuda._Height;
            toAyudaContextual._FechaNoVolverMostrar = oPropUsrAyuda._FechaNoVolverMostrar;
            toAyudaContextual._MostrarFormaciones = oPropUsrAyuda._MostrarFormaciones;

            // News properties apply only when news are on, the JSON is not blank and
            // NoticiasCategoriasPantalla has already created the screen's configuration.
            if (_lNoticiasActivadas && _dicNotCatPant.ContainsKey(toAyudaContextual._PantallaNoticias) && !string.IsNullOrWhiteSpace(tcNoticias)) // solo Entramos si es una pantalla con noticias
            {
                // The news JSON is read into the same properties type, reusing the serializer with
                // the date converter.
                oPropUsrAyuda = _javaScriptSerializer.Deserialize<PropiedadesUsrHelp>(tcNoticias);
                // A saved "NoLeido" state is not kept for the screen. The user-wide state
                // replaces it.
                if (oPropUsrAyuda._NoticiaEstado == EstadoNoticia.NoLeido)
                    oPropUsrAyuda._NoticiaEstado = _oNotCatUsr._EstadoNoticia;
                _dicNotCatPant[toAyudaContextual._PantallaNoticias]._EstadoNoticia = oPropUsrAyuda._NoticiaEstado;
                MarcarCategoriasNoticias(oPropUsrAyuda, _dicNotCatPant[toAyudaContextual._PantallaNoticias]);
            }
            
            oPropUsrAyuda = null;
        }

        /// <summary>
        /// Builds a serializer with the date converter registered. It parses the propied JSON,
        /// while the detalle and noticias lists use a plain serializer.
        /// </summary>
        private JavaScriptSerializer JavaScriptSerializer_UsrHelp()
        {
            var _JavaScriptSerializer = new JavaScriptSerializer();
            _JavaScriptSerializer.RegisterConverters(new JavaScriptConverter[] { new JavaScriptSerializer_DateTimeConverter() });
            return _JavaScriptSerializer;
        }

        /// <summary>
        /// Hides the categories whose ids are listed and shows all others. A null or empty list
        /// changes no flag at all, rather than showing every category.
        /// </summary>
        private void MarcarCategoriasNoticias(PropiedadesUsrHelp toProp, INoticiaCategoriasConfiguracion toNotCatPant)
        {
            if (toProp._IdNoticiasCategoriaNoPresentar != null && toProp._IdNoticiasCategoriaNoPresentar.Count() > 0)
            {
                toNotCatPant._Categorias.ForEach(c => {
                    c._Presentar = !toProp._IdNoticiasCategoriaNoPresentar.Contains(c._Id);
                });
            }
        }
        

        /// <summary>
        /// Marks nodes from the screen's detalle JSON across the top nodes of every category under
        /// TipoInformacion.Categoria, whose value must be a List&lt;ICategoria&gt; for the cast. It
        /// then marks the screen's cached news from the noticias JSON.
        /// </summary>
        private void MarcarLeidos(string tcDetalle, string tcNoticias, Dictionary<TipoInformacion, object> tdicInf, string tcPantallaNoticias)
        {

            if (!string.IsNullOrWhiteSpace(tcDetalle))
            {
                var _javaScriptSerializer = new JavaScriptSerializer();
                var lstDetallUsrHelp = new List<DetalleUsrHelp>();

                lstDetallUsrHelp = _javaScriptSerializer.Deserialize<List<DetalleUsrHelp>>(tcDetalle);
                if (lstDetallUsrHelp.Count > 0 && tdicInf.ContainsKey(TipoInformacion.Categoria))
                {
                    List<ICategoria> _Cats = (List<ICategoria>)tdicInf[TipoInformacion.Categoria];
                    foreach (var _idcat in _Cats)
                    {
                        foreach (var _nodo in _idcat._Nodos)
                        {                            
                            MarcarNodoVisto(_nodo, lstDetallUsrHelp);
                        }
                    }
                }
            }

            if (_dicNoticias.ContainsKey(tcPantallaNoticias) && _dicNoticias[tcPantallaNoticias] != null)
                MarcarLeidosNoticias(tcNoticias, tcPantallaNoticias, _dicNoticias[tcPantallaNoticias]);
        }

        /// <summary>
        /// Returns true only when the text contains both the quoted keys "a" and "b", each followed
        /// by a colon.
        /// </summary>
        private bool DetalleOfuscado(string tcDetalle)
        {
            return tcDetalle.Contains("\"a\":") && tcDetalle.Contains("\"b\":");
        }
        
        /// <summary>
        /// Does nothing when news are off or the JSON is blank; otherwise each news item in the
        /// list is matched against the parsed entries.
        /// </summary>
        private void MarcarLeidosNoticias(string tcNoticias, string tcPantalla, List<INoticia> tlsNoticias)
        {
            if (!string.IsNullOrWhiteSpace(tcNoticias) && _lNoticiasActivadas)
            {
                var _javaScriptSerializer = new JavaScriptSerializer();
                var lstNoticiasUsrHelp = new List<NoticiasUsrHelp>();

                lstNoticiasUsrHelp = _javaScriptSerializer.Deserialize<List<NoticiasUsrHelp>>(tcNoticias);                
                foreach (var lin in tlsNoticias)
                {
                    MarcarNoticiaVista(lin, lstNoticiasUsrHelp);
                }        
            }
        }

        /// <summary>
        /// Walks down to the leaf nodes and gives each the detalle of the first table row with its
        /// idnodo. Leaves without a row keep their state, and parent nodes are not marked.
        /// </summary>
        private void MarcarNodosFind(DataTable tdtInf, CallaBex.Onboarding.Interfaces.INodo toNodo)
        {
            if (toNodo._Nodos.Count > 0 && toNodo._Nodos != null)
            {
                foreach (var oChNodo in toNodo._Nodos)
                {
                    MarcarNodosFind(tdtInf, oChNodo);
                }
            }
            else
            {
                var pEnum = tdtInf.AsEnumerable().Where(r => r.Field<Int32>("idnodo") == toNodo._Id);
                if (pEnum.Count() > 0)
                {
                    MarcarUnicoNodo(Convert.ToString(pEnum.First().Field<string>("detalle")), toNodo);
                }
            }
        }

        /// <summary>
        /// Parses a node's detalle and stores the list in _lstFind under the node's _IdKey,
        /// replacing any earlier list for that key. It then sets the seen date from the first entry
        /// with the node's id.
        /// </summary>
        private void MarcarUnicoNodo(string tcDetalle, CallaBex.Onboarding.Interfaces.INodo toNodo)
        {
            var lstDetallUsrHelp = new List<DetalleUsrHelp>();
            // A blank detalle still stores an empty list under the key rather than skipping it.
            if (!string.IsNullOrWhiteSpace(tcDetalle))
            {
                var _javaScriptSerializer = new JavaScriptSerializer();
                lstDetallUsrHelp = _javaScriptSerializer.Deserialize<List<DetalleUsrHelp>>(tcDetalle);                
            }

            if (!_lstFind.ContainsKey(toNodo._IdKey))
            {
                _lstFind.Add(toNodo._IdKey, lstDetallUsrHelp);
            }
            else
            {
                _lstFind[toNodo._IdKey] = lstDetallUsrHelp;
            }

            if(lstDetallUsrHelp != null)
            {
                
                // With no entry for the node, _FechaVisto keeps its current value.
                var pEnum = lstDetallUsrHelp.Where(lin => lin._IdNodo == toNodo._Id);
                if (pEnum.Count() > 0)
                    toNodo._FechaVisto = pEnum.First()._FechaVisto;
            }
        }

        /// <summary>
        /// Only leaf nodes receive a seen date, from the first detail entry whose _IdNodo equals
        /// the node's _Id. A leaf with no entry keeps its current date.
        /// </summary>
        private void MarcarNodoVisto(INodo toNodo, List<DetalleUsrHelp> tlstDetallUsrHelp)
        {
            string lcIdKey = "";
            if (toNodo._Nodos.Count > 0)
            {
                foreach (var _chNodo in toNodo._Nodos)
                {
                    MarcarNodoVisto(_chNodo, tlstDetallUsrHelp);
                }
            }
            else
            {
                
                var pEnum = tlstDetallUsrHelp.Where(det => det._IdNodo == toNodo._Id);
                if (pEnum != null && pEnum.Count() > 0)
                    toNodo._FechaVisto = pEnum.First()._FechaVisto;

            }

        }

        /// <summary>
        /// Copies the read date, like and dislike from the first saved entry whose _IdNodo equals
        /// the news _Id; an item with no entry is left untouched.
        /// </summary>
        private void MarcarNoticiaVista(INoticia toNoticia, List<NoticiasUsrHelp> tlstNoticiasUsrHelp)
        {
            string lcIdKey = "";
            var pEnum = tlstNoticiasUsrHelp.Where(det => det._IdNodo == toNoticia._Id);
            if (pEnum != null && pEnum.Count() > 0)
            {
                var onotusr = pEnum.First();
                toNoticia._FechaLeida = onotusr._FechaVisto;
                toNoticia._Like = onotusr._Like;
                toNoticia._Dislike = onotusr._Dislike;
            }
        }

        /// <summary>
        /// Does the reverse of MarcarNodoVisto, adding one entry per dated leaf to the list. A
        /// parent whose leaves 10 and 11 have a date only on 10 yields a single entry, for 10.
        /// </summary>
        private void DetalleNodoVisto(INodo toNodo, ref List<DetalleUsrHelp> tlstDetallUsrHelp)
        {
            string lcIdKey = "";
            if (toNodo._Nodos.Count > 0)
            {
                foreach (var _chNodo in toNodo._Nodos)
                {
                    DetalleNodoVisto(_chNodo, ref tlstDetallUsrHelp);
                }
            }
            else if (toNodo._FechaVisto != null)
            {
                    var odetail = new DetalleUsrHelp(toNodo._Id, toNodo._FechaVisto);
                    tlstDetallUsrHelp.Add(odetail);
            }

        }
    }
}
