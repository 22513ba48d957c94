/*
 * Holds the shared, static state of the wizard that either opens the year after the newest one or
 * moves data from one year into another, and the routines that fill it. CargarDatos reads the
 * group code from the common database name, then the companies and years tables, builds the
 * _oNuevo and _oTraspaso descriptors and points _oDatos at one of them through _Tipo, and finally
 * loads the equivalence tables from embedded XML. Documents to be moved are cached per eTipoDato
 * in _dicDocumentos: _CargarDocumentos fills it through the GetClaseDatos factory, and
 * _RevisarDocumentos and _RefrescarDocumentos later replace its lists. Most members read
 * _GrupoEmpConfig or _oDatos, so CargarDatos has to run before them; _GetMenuApertura and
 * _ObtenerContadorValor call it themselves.
 */
using CallaBex.S50.NuevoEjercicio.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio
{

    /// <summary>
    /// Configuración y datos del nuevo ejercicio o traspaso de datos.
    /// </summary>
    public static class Config
    {
        /// <summary>
        ///  Tipos de proceso.
        /// </summary>
        public enum eModo
        {
            /// <summary>
            /// Nuevo builds the year after the newest row of EJERCICI; Traspaso works between the
            /// default year and the year linked to it. Assigning _Tipo also switches _oDatos to the
            /// matching descriptor.
            /// </summary>
            Nuevo = 1,
            Traspaso = 2
        }

        /// <summary>
        ///  Tipos de modo en el que está configurado el asistente.
        /// </summary>
        public enum eModoAsistente
        {
            /// <summary>
            /// Nada is the starting value. CargarDatosTraspaso only makes the transfer descriptor
            /// active when the wizard mode is Traspaso.
            /// </summary>
            Nada = 0,
            Nuevo = 1,
            Traspaso = 2
        }

        /// <summary>
        /// GetTipoDato matches configuration keys to these members by name, not by number, so
        /// renaming a member stops its key from matching. Every member has a case in GetClaseDatos.
        /// </summary>
        public enum eTipoDato
        {
            AlbaranVenta = 1,
            PedidoVenta = 2,
            DepositoVenta = 3,
            PresupuestoVenta = 4,
            CertificObra = 5,
            PedidoCompra = 6,
            AlbaranCompra = 7,
            DepositoCompra = 8,
            PropuestaCompra = 9,
            Asiento = 10,
            RemesaCobro = 11,
            RemesaPago = 12,
            PagareCobro = 13,
            PagarePago = 14,
            Tickets = 15,
            Produc = 16,
            FacturaVenta = 17,
            FacturaCompra = 18,
            Transform = 19,
            PartesCoste = 20,
            EntregasCliente = 21,
            EntregasProveedor = 22

        }


        public enum eTipoDoc
        {
            Albaran = 1,
            Ticket = 2,
            Factura = 3

        }

        /// <summary>
        /// Written from its callers (NuevoEjercicio's counter steps): the start modes held in
        /// Contador._Contador (GrupoEmpConfig.Contadores.TiposInicioContador) whose new value is
        /// written into the new year's counters. eInterno is "start from 0": for "albacom", which
        /// only accepts 0 or "continue from last year", it resets CONTPROV. The other two are the
        /// modes that give a fresh number, start of period and custom value; "continue from last
        /// year" keeps the counter as it is and has no name here.
        /// </summary>
        public enum eContador
        {
            eInterno = GrupoEmpConfig.Contadores.TiposInicioContador.Comenzar0,
            eFacturacion = GrupoEmpConfig.Contadores.TiposInicioContador.InicioPeriodo,
            eFacturacionExterno = GrupoEmpConfig.Contadores.TiposInicioContador.Manual
        }

        /// <summary>
        ///  Datos de configuración comunes al asistente.
        /// </summary>
        public static GrupoEmpConfig _GrupoEmpConfig;

        /// <summary>
        /// Cache behind _GrupoEmpresa. The _GrupoEmpAct setter reuses it while its _Codigo matches,
        /// and _Inicializar clears it so the next assignment builds it again.
        /// </summary>
        private static brinoria.ewbase.GrupoEmpresa grupoEmpresa;

        /// <summary>
        /// Writing this field directly, instead of going through _Tipo, leaves _oDatos pointing at
        /// the previous descriptor.
        /// </summary>
        private static eModo _eTipo = eModo.Nuevo;

        private static eModoAsistente _eTipoAsistente = eModoAsistente.Nada;

        private static string _cSufijoEjercicio = "";

        /// <summary>
        /// CargarDatos replaces this table with a new instance, so a caller that kept the old
        /// reference does not see the reload.
        /// </summary>
        private static DataTable _ldtEmpresas = new DataTable();

        /// <summary>
        /// CargarTabla replaces this table with a new instance on every load, even when the load
        /// fails.
        /// </summary>
        private static DataTable _ltdTablas = new DataTable();

        private static DataTable _ltdMaestros = new DataTable();

        private static string _cGrupoEmpPpal = "";

        /// <summary>
        ///  Tipo en el que está configurado el asistente.
        /// </summary>
        public static eModo _Tipo
        {
            get
            {
                return _eTipo;
            }

            set
            {
                _eTipo = value;
                // _oDatos becomes an alias of _oNuevo or _oTraspaso, so edits made through _oDatos
                // change that descriptor. CargarDatosNuevo and CargarDatosTraspaso create new
                // descriptors, which is why they set _Tipo again after building them.
                _oDatos = _eTipo == eModo.Nuevo ? _oNuevo : _oTraspaso;
            }
        }

        /// <summary>
        ///  Tipo en el que está configurado el asistente.
        /// </summary>
        public static eModoAsistente _TipoAsistente
        {
            get
            {
                return _eTipoAsistente;
            }

            set
            {
                _eTipoAsistente = value;
            }
        }

        /// <summary>
        /// sufijo bd ejercicio.
        /// </summary>
        public static string _SufijoEjercicio
        {
            get
            {
                return _cSufijoEjercicio;
            }

            set
            {
                _cSufijoEjercicio = value;
            }
        }

        /// <summary>
        /// Relación de empresas de la planiControl.
        /// </summary>
        public static DataTable _dtEmpresas
        {
            get
            {
                return _ldtEmpresas;
            }

            set
            {
                _ldtEmpresas = value;
            }
        }

        /// <summary>
        /// Relación de tablas de equivalencias tipos de documentos.
        /// </summary>
        public static DataTable _dtTablas
        {
            get
            {
                return _ltdTablas;
            }

            set
            {
                _ltdTablas = value;
            }
        }

        /// <summary>
        /// Relación de tablas de equivalencias maestros.
        /// </summary>
        public static DataTable _dtMaestros
        {
            get
            {
                return _ltdMaestros;
            }

            set
            {
                _ltdMaestros = value;
            }
        }
        /// <summary>
        /// Codigo del Grupo de Empresa Principal
        /// </summary>
        public static string _GrupoEmpPpal
        {
            get
            {
                return _cGrupoEmpPpal;
            }

            set
            {
                _cGrupoEmpPpal = value;
            }
        }

        /// <summary>
        /// Variable del Modo del Grupo de Empresas según si estás Visualizando un Grupo o una Empresa
        /// </summary>
        public static GrupoEmpConfig.VisualizarEn _VisualizandoEn = GrupoEmpConfig.VisualizarEn.GrupoEmpresa;
        /// <summary>
        ///  Código de grupo de empresa del asistente.
        /// </summary>
        private static string _cGrupoEmpAct = "";

        /// <summary>
        ///  Código de grupo de empresa del asistente.
        /// </summary>
        public static string _GrupoEmpAct
        {
            get
            {
                return _cGrupoEmpAct;
            }

            set
            {
                _cGrupoEmpAct = value;
                // A blank code keeps the cached group and configuration. A new GrupoEmpresa is
                // only built when none is cached or its code differs, and _GrupoEmpConfig is then
                // taken from its _NuevoEjercicio.
                if (!string.IsNullOrWhiteSpace(_cGrupoEmpAct))
                {
                    if (_GrupoEmpresa == null || _GrupoEmpresa._Codigo != _cGrupoEmpAct)
                    {
                        _GrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(_GrupoEmpAct);
                        _GrupoEmpConfig = _GrupoEmpresa._NuevoEjercicio;
                    }
                }

                // Changing _VisualizandoEn on its own does nothing. It only reaches the
                // configuration, and the counter and transfer restrictions are only checked again,
                // the next time this setter runs with a different mode.
                if (_GrupoEmpConfig._VisualizandoEn != _VisualizandoEn)
                {
                    _GrupoEmpConfig._VisualizandoEn = _VisualizandoEn;
                    _GrupoEmpConfig._Contadores.ComprobarRestricciones();
                    _GrupoEmpConfig._TraspasoDatos.ComprobarRestricciones();
                }
            }
        }

        /// <summary>
        ///  Grupo de empresa del asistente.
        /// </summary>
        public static brinoria.ewbase.GrupoEmpresa _GrupoEmpresa
        {
            get
            {
                return grupoEmpresa;
            }

            set
            {
                grupoEmpresa = value;
            }
        }

        /// <summary>
        ///  Nombre de grupo de empresa del asistente.
        /// </summary>
        private static string _cGrupoEmpNombre = "";

        /// <summary>
        ///  Nombre de grupo de empresa del asistente.
        /// </summary>
        public static string _GrupoEmpNombre
        {
            get
            {
                return _cGrupoEmpNombre;
            }

            set
            {
                _cGrupoEmpNombre = value;
            }
        }

        /// <summary>
        ///  Proceso automático.
        /// </summary>
        private static bool _bAutomatico = false;

        /// <summary>
        ///  Proceso automático.
        /// </summary>
        public static bool _Automatico
        {
            get
            {
                return _bAutomatico;
            }

            set
            {
                _bAutomatico = value;
            }
        }

        /// <summary>
        ///  Plataforma del asistente.
        /// </summary>
        public static _Ejercicio _oNuevo = new _Ejercicio();

        /// <summary>
        ///  Plataforma del asistente.
        /// </summary>
        public static _Ejercicio _oTraspaso = new _Ejercicio();

        /// <summary>
        ///  Plataforma del asistente.
        /// </summary>
        public static _Ejercicio _oDatos = new _Ejercicio();

        /// <summary>
        ///  Datos antiguo ejercicio.
        /// </summary>
        public static _Resul _oResul = new _Resul();

        /// <summary>
        /// Ejercicio actual.
        /// </summary>
        public static string _EjerActual = "";

        /// <summary>
        /// Password del usuario actual.
        /// </summary>
        private static string _cPasswordUsuario = "";

        /// <summary>
        /// Password del usuario actual.
        /// </summary>
        public static string _PasswordUsuario
        {
            get
            {
                return _cPasswordUsuario;
            }

            set
            {
                _cPasswordUsuario = value;
            }
        }

        public static List<string> _listEmpSerFac = new List<string>();


        /// <summary>
        /// Indica si en la ejecución del asistente se mantiene el tipo seleccionado.
        /// </summary>
        public static bool _ConservarTipo = false;

        /// <summary>
        /// datos para la validación del Apertura de Ejercicios rápido.
        /// </summary>
        private static CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicioValida _oNuevoEjercicioValida = null;
        /// <summary>
        /// datos para la validación del Apertura de Ejercicios rápido.
        /// </summary>
        public static CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicioValida _NuevoEjercicioValida
        {
            get
            {
                if (_oNuevoEjercicioValida == null)
                {
                    // Created lazily on first read. _Inicializar does not reset it, so it lives as
                    // long as the process.
                    _oNuevoEjercicioValida = new CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicioValida();
                }

                return _oNuevoEjercicioValida;
            }
        }

        /// <summary>
        /// Indica si el proceso se está ejecutando con Asistente o no
        /// </summary>
        public static bool _EjecutandoAsistente = false;

        /// <summary>
        ///  Carga de datos comunes para NuevoEjercicio y TraspasoDatos.
        /// </summary>
        public static void CargarDatos()
        {
            // The type is saved before loading because CargarDatosNuevo forces Nuevo and
            // CargarDatosTraspaso may switch to Traspaso. It is put back only when both
            // _ConservarTipo and _EjecutandoAsistente are true.
            eModo oTipo = _Tipo;
            // Characters 4 to 7 of the common database name are taken as the group code, so that
            // name must be at least eight characters long or Substring throws.
            _GrupoEmpPpal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(brinoria.db.DB.DbComunes.Trim().Substring(4, 4));
            // This assignment runs the _GrupoEmpAct setter, which loads the group and
            // _GrupoEmpConfig. Everything after this point that reads the configuration depends on
            // it.
            _GrupoEmpAct = brinoria.db.DB.DbComunes.Substring(4, 4);
            // The display name is the code, a dash and the name read from gruposemp, whose lookup
            // key is the current code followed by the main group code.
            _GrupoEmpNombre = Convert.ToString(string.Concat(_GrupoEmpAct, " - ", brinoria.db.DB.SQLValor("gruposemp", "codigo+codpripal", _GrupoEmpAct + _GrupoEmpPpal, "nombre", "zallaviasys")).Trim());
            _GrupoEmpNombre = string.IsNullOrEmpty(_GrupoEmpNombre.Trim()) ? "GRUPO PRINCIPAL" : _GrupoEmpNombre;

            //Obtenemos la relación de empresas con series de facturación definidas.
            DataTable dtSer = new DataTable();
            // Only OPCEMP rows of that option type with estado 1 are read. Their company codes
            // feed _EmpresaSeriesFactura.
            brinoria.db.DB.SQLExec("Select empresa From " + brinoria.db.DB.SQLDatabase("COMUNES", "OPCEMP") + " where tipo_opc = '9020' and estado = 1", ref dtSer);
            // The list is reset before the query, so a failed query leaves it empty instead of
            // keeping the previous load.
            _listEmpSerFac = new List<string>();
            if (dtSer != null)
            {
                _listEmpSerFac = dtSer.AsEnumerable().Select(x => x.Field<string>("empresa")).ToList();
            }

            // Cargamos los datos de empresas.
            _ldtEmpresas = new DataTable();
            // All company columns, ordered by code, are kept in _dtEmpresas.
            brinoria.db.DB.SQLExec("Select * From " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") + " Order By codigo ", ref _ldtEmpresas);

            // Cargamos los datos de ejercicios.
            DataTable dtEjer = new DataTable();
            // Years are read newest first. CargarDatosNuevo takes row 0 as the newest year and
            // needs at least one row.
            brinoria.db.DB.SQLExec("Select * From " + brinoria.db.DB.SQLDatabase("COMUNES", "EJERCICI") + " Order By [any] Desc ", ref dtEjer);
            // The current year comes from the global wc_any variable. CargarDatosTraspaso fills it
            // with the default year if it is still blank.
            _EjerActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Cargamos los datos del Nuevo.
            CargarDatosNuevo(dtEjer);

            // Cargamos los datos del Traspaso
            CargarDatosTraspaso(dtEjer);

            // Conservamos el valor de tipo en cargas automáticas
            if (_ConservarTipo && _EjecutandoAsistente)
            {
                _Tipo = oTipo;
            }

            // Busco el ejercicio que incluye la fecha actuel.
            DateTime ldtFecha = DateTime.Now;
            // This looks for the year whose period contains today. The result is written to
            // whichever descriptor _oDatos points at after the type restore, so the other
            // descriptor does not get it.
            DataRow ldr = dtEjer.Select("periodoini <= " + brinoria.db.DB.SQLString(ldtFecha) + " and periodofin >= " + brinoria.db.DB.SQLString(ldtFecha)).FirstOrDefault();
            if (ldr != null)
                _oDatos._EjerFecha = Convert.ToString(ldr["any"]).Trim();

            // Cargamos las tablas de equivalencias.
            CargarTablas();
        }

        public static void _Inicializar()
        {
            // Clearing the cached group forces the next _GrupoEmpAct assignment to build it again.
            // Clearing the dictionary drops every loaded document list; _GrupoEmpConfig itself is
            // left as it is.
            _GrupoEmpresa = null;
            _dicDocumentos.Clear();
        }

        public static ToolStripMenuItem _ToolStripMenuApertura { get; set; }

        public static ToolStripMenuItem _ToolStripMenuEjercicios { get; set; }

        public static Menu50 _Menu50 { get; set; }

        public static bool _GetMenuApertura()
        {
            bool bShow = false;
            // Every call reloads all the shared data, with all the side effects of CargarDatos,
            // including resetting _Tipo.
            CargarDatos();
            // Only process type 0 can show the entry. Any other type returns false without
            // touching the menu item.
            if (_GrupoEmpConfig._General._Tipoproceso == 0)//Proceso manual.
            {
                // This default is only a placeholder. When the years table is empty, bShow stays
                // false and the value is never shown.
                int iAnyIntro = DateTime.Today.Year + 1;
                DataTable ldt = new DataTable();
                if (brinoria.db.DB.SQLExec("Select * From " + brinoria.db.DB.SQLDatabase("COMUNES", "EJERCICI") + " Order By [ANY] Desc", ref ldt))
                {
                    if (ldt.Rows.Count > 0)
                    {
                        // The offered year is the newest year plus one, and only when the newest
                        // year is not after the current calendar year. For example, with newest
                        // year N and today in N, it offers N+1.
                        short iAny = Convert.ToInt16(ldt.Rows[0]["ANY"]);
                        iAnyIntro = iAny + 1;
                        if (iAny <= DateTime.Today.Year)
                        {

                            DateTime ldtDia = _GrupoEmpConfig._General._Dianotificacion;
                            // The notification day and month are moved into the current year. A 29
                            // February setting would throw in a year that is not a leap year.
                            ldtDia = new DateTime(DateTime.Today.Year, ldtDia.Month, ldtDia.Day);
                            DateTime ldtFinEj = Convert.ToDateTime(ldt.Rows[0]["PERIODOINI"]);
                            // The deadline is the start of the newest year's period one year
                            // later, that is the start of the year about to be opened, not that
                            // year's periodofin.
                            ldtFinEj = new DateTime(ldtFinEj.Year + 1, ldtFinEj.Month, ldtFinEj.Day);
                            double dias = (ldtFinEj - DateTime.Today).TotalDays;
                            // At most one icon is picked, because the ranges do not overlap. Take
                            // a deadline 10 days away: with the notification day passed it gets
                            // the info icon. At 3 days away it gets the warning icon whatever the
                            // notification day. On or after the deadline it gets the red icon.
                            // Before the notification day with 7 or more days left, nothing is
                            // created.
                            if (ldtDia <= DateTime.Today && dias >= 7)
                            {
                                _ToolStripMenuApertura = new ToolStripMenuItem();
                                _ToolStripMenuApertura.Image = brinoria.images.Properties.Resources.info_16;
                            }
                            if (dias < 7 && dias > 0)
                            {
                                _ToolStripMenuApertura = new ToolStripMenuItem();
                                _ToolStripMenuApertura.Image = brinoria.images.Properties.Resources.warning_16;
                            }
                            if (dias <= 0)
                            {
                                _ToolStripMenuApertura = new ToolStripMenuItem();
                                _ToolStripMenuApertura.Image = brinoria.images.Properties.Resources.error_warning_red_16;
                            }
                            // This tests the static field, which only _ConfigurarMenuEjercicios
                            // sets back to null, so an item created by an earlier call also
                            // passes.
                            if (_ToolStripMenuApertura != null)
                            {
                                _ToolStripMenuApertura.Name = "mnuCrearNuevoEjercicio";
                                // The caption is the offered year number followed by the fixed
                                // label, and the item gets a fixed name under which the host menu
                                // can find it.
                                _ToolStripMenuApertura.Text = iAnyIntro.ToString() + " (Abrir nuevo ejercicio)";
                                bShow = true;
                            }
                        }
                    }
                }
            }
            return bShow;
        }

        public static void _ConfigurarMenuEjercicios()
        {
            // Without an argument the years menu is rebuilt with tlRecargar set to false.
            _ConfigurarMenuEjercicios(false);
        }

        public static void _ConfigurarMenuEjercicios(bool tlRecargar)
        {
            // The opening item is dropped first. When no Menu50 has been registered, the method
            // does nothing more.
            _ToolStripMenuApertura = null;
            if (_Menu50 != null)
            {
                _Menu50._CargarEjercicosMenuEjercicios(_ToolStripMenuEjercicios, tlRecargar);
            }
        }

        /// <summary>
        ///  Devuelve en formato SQL la tabla de la base de datos a la que pertenece.
        /// </summary>
        public static string BaseDatos(string tcBd, string tcTabla)
        {
            string cDatos = string.Empty;

            // The comparison ignores case, so any spelling of "gestion" goes through SQLDatabase.
            // Every other name is written as a bracketed database with the dbo schema, for example
            // ("X", "T") gives "[X].dbo.[T]". Only the database name is trimmed, and a null tcBd
            // throws.
            if (tcBd.ToLower() == "gestion")
            {
                cDatos = brinoria.db.DB.SQLDatabase(tcBd, tcTabla);
            }
            else
            {
                cDatos = "[" + tcBd.Trim() + "].dbo.[" + tcTabla + "]";
            }

            return cDatos;
        }

        /// <summary>
        /// Devuelve la clase (DLL o Addon) correspondiente al tipo de datos.
        /// </summary>
        /// <param name="toTipoDato"></param>
        /// <returns></returns>
        public static IDatos GetClaseDatos(eTipoDato toTipoDato)
        {
            // Null only comes back for a value outside the declared members.
            // _CargarDocumentosClave and _RevisarDocumentos check for it.
            IDatos loIDatos = null;
            switch (toTipoDato)
            {
                case eTipoDato.AlbaranVenta:
                    loIDatos = new TipoVentasAlbaven();
                    break;
                case eTipoDato.PedidoVenta:
                    loIDatos = new TipoVentasPedido();
                    break;
                case eTipoDato.PresupuestoVenta:
                    loIDatos = new TipoVentasPresupuesto();
                    break;
                case eTipoDato.DepositoVenta:
                    loIDatos = new TipoVentasDeposito();
                    break;
                case eTipoDato.CertificObra:
                    loIDatos = new TipoVentasCertificObra();
                    break;
                case eTipoDato.FacturaVenta:
                    loIDatos = new TipoVentasFactura();
                    break;
                case eTipoDato.EntregasCliente:
                    loIDatos = new TipoVentasEntregaCliente();
                    break;
                case eTipoDato.AlbaranCompra:
                    loIDatos = new TipoComprasAlbaran();
                    break;
                case eTipoDato.PedidoCompra:
                    loIDatos = new TipoComprasPedido();
                    break;
                case eTipoDato.PropuestaCompra:
                    loIDatos = new TipoComprasPropuesta();
                    break;
                case eTipoDato.DepositoCompra:
                    loIDatos = new TipoComprasDeposito();
                    break;
                case eTipoDato.FacturaCompra:
                    loIDatos = new TipoComprasFactura();
                    break;
                case eTipoDato.EntregasProveedor:
                    loIDatos = new TipoComprasEntregaProveedor();
                    break;
                case eTipoDato.Produc:
                    loIDatos = new TipoProduccion();
                    break;
                case eTipoDato.PartesCoste:
                    loIDatos = new TipoPartesCoste();
                    break;
                case eTipoDato.Transform:
                    loIDatos = new TipoTransformacion();
                    break;
                case eTipoDato.Asiento:
                    loIDatos = new TipoContaAsientos();
                    break;
                case eTipoDato.PagareCobro:
                    loIDatos = new TipoContaPagareCobro();
                    break;
                case eTipoDato.PagarePago:
                    loIDatos = new TipoContaPagarePago();
                    break;
                case eTipoDato.RemesaCobro:
                    loIDatos = new TipoContaRemesaCobro();
                    break;
                case eTipoDato.RemesaPago:
                    loIDatos = new TipoContaRemesaPago();
                    break;
                case eTipoDato.Tickets:
                    loIDatos = new TipoTpvTickets();
                    break;
                default:
                    break;
            }

            return loIDatos;
        }

        public static eTipoDato GetTipoDato(string tcTipoDato)
        {
            // The match is by enum name and is case-sensitive, so the key "AlbaranVenta" returns
            // AlbaranVenta but "albaranventa" does not.
            foreach (eTipoDato loValor in Enum.GetValues(typeof(eTipoDato)))
            {
                if (Convert.ToString(loValor) == tcTipoDato)
                {
                    return loValor;
                }
            }

            // INFO - No existe.
            if (Debugger.IsAttached)
            {
                Functions._MessageBox("No existe " + tcTipoDato, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            // INFO - Devolve un valor por defecto.
            return eTipoDato.AlbaranCompra;
        }

        /// <summary>
        /// One document list per data type. _CargarDocumentos fills it, _RevisarDocumentos and
        /// _RefrescarDocumentosClave replace its entries, and _ObtenerDocumentosDetalle hands out
        /// the stored lists themselves, so edits made by callers change the cache.
        /// </summary>
        public static Dictionary<eTipoDato, List<IDocDetalle>> _dicDocumentos = new Dictionary<eTipoDato, List<IDocDetalle>>();

        /// <summary>
        /// A single listing instance is shared by every navigation call.
        /// </summary>
        private static brinoria.listados.Clases.Listados oListados = new brinoria.listados.Clases.Listados();
        public static void _NavegarDocumentoEjer(brinoria.listados.Clases.Listados.Pantalla tPantalla, List<string> tlistParams)
        {
            //INFO - Si estamos en proceso de traspaso que abre doc tiene que ser del ejercicio anterior.
            if (_Tipo == eModo.Traspaso && _EjerActual != _oDatos._EjerOrigen)
            {
                // During a transfer whose origin year is not the current year, the origin year is
                // appended to the caller's own list, so the listing opens the document from that
                // earlier year.
                tlistParams.Add(_oDatos._EjerOrigen);
            }

            try
            {
                // Any failure is shown to the user and written to the local error log. It is not
                // rethrown, so callers carry on as if the navigation had happened.
                oListados._Navegar(tPantalla, tlistParams, null);
            }
            catch (Exception ex)
            {
                Functions._MessageBox("Se han detectado incidencias en la carga del documento, por favor utilice la opción de menú correspondiente para abrir el documento.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                brinoria.db.DB.Escribir_En_Log_Error(brinoria.db.DB.Modo_Registro.EnFicheroLocal, ex, "Error al navegar a " + tPantalla.ToString());
            }
        }

        public static bool _EmpresaSeriesFactura(string tcEmpresa)
        {
            // The match is exact and case-sensitive against the codes loaded by CargarDatos.
            // Before the first load the list is empty, so the answer is false.
            return _listEmpSerFac != null && _listEmpSerFac.Contains(tcEmpresa);
        }

        public static void _CargarDocumentos()
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();
            eTipoDato loTipo = eTipoDato.AlbaranCompra;
            // The cache is emptied first, so types no longer configured disappear. _GrupoEmpConfig
            // must already be loaded.
            _dicDocumentos.Clear();
            foreach (GrupoEmpConfig.TraspasoDatos.Dato loDato in _GrupoEmpConfig._TraspasoDatos._Items)
            {
                string lcDstino = Convert.ToString(loDato._Clave);
                if (!string.IsNullOrWhiteSpace(lcDstino))
                {
                    // Two configuration items whose keys resolve to the same type both load, and
                    // the later one overwrites the earlier one in the dictionary.
                    loTipo = GetTipoDato(lcDstino);
                    // _CargarDocumentosClave assigns a new list through ref each time, so every
                    // stored entry gets its own list even though the local variable is reused.
                    if (_CargarDocumentosClave(loTipo, ref loListDetalle))
                    {
                        _GuardarDocumentosClave(loTipo, loListDetalle);
                    }
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public static void _RevisarDocumentos()
        {
            // The loop runs over a copy of the entries because _GuardarDocumentosClave writes into
            // the dictionary inside it.
            foreach (KeyValuePair<eTipoDato, List<IDocDetalle>> loDet in _dicDocumentos.ToList())
            {
                eTipoDato loTipo = loDet.Key;
                List<IDocDetalle> loListDetalle = loDet.Value;
                IDatos loIDatos = GetClaseDatos(loTipo);
                if (loIDatos != null)
                {
                    // The data class may change or replace the list through ref, and whatever
                    // comes back is stored under the same type.
                    loIDatos._RevisarDocumentos(ref loListDetalle);
                    _GuardarDocumentosClave(loTipo, loListDetalle);
                }
            }
        }

        public static void _RefrescarDocumentos()
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();

            // Each configured type is refreshed. _RefrescarDocumentosClave reads the dictionary
            // with its indexer, so _CargarDocumentos has to have stored every configured type
            // first or a KeyNotFoundException is thrown.
            foreach (GrupoEmpConfig.TraspasoDatos.Dato loDato in _GrupoEmpConfig._TraspasoDatos._Items)
            {
                string lcDstino = Convert.ToString(loDato._Clave);
                if (!string.IsNullOrWhiteSpace(lcDstino))
                {
                    _RefrescarDocumentosClave(GetTipoDato(lcDstino));
                }
            }
        }

        private static void _GuardarDocumentosClave(eTipoDato toTipoDato, List<IDocDetalle> tListDetalle)
        {
            // Adds the entry or replaces it, so saving the same type twice keeps only the last
            // list.
            if (_dicDocumentos.ContainsKey(toTipoDato))
            {
                _dicDocumentos[toTipoDato] = tListDetalle;
            }
            else
            {
                _dicDocumentos.Add(toTipoDato, tListDetalle);
            }
        }

        public static bool _CargarDocumentosClave(eTipoDato toTipoDato, ref List<IDocDetalle> tListDetalle)
        {
            // The list is reset first, so a false result always leaves the caller with an empty
            // list.
            tListDetalle = new List<IDocDetalle>();

            IDatos loIDatos = GetClaseDatos(toTipoDato);
            if (loIDatos == null)
            {
                return false;
            }

            if (loIDatos != null)
            {
                DataTable loDt = new DataTable();
                tListDetalle = new List<IDocDetalle>();

                //INFO - Carga de datos de documentos a traspasar.
                loIDatos._ObtenerDatos(ref loDt, ref tListDetalle);
                return true;
            }

            return false;
        }

        public static bool _RefrescarDocumentosClave(eTipoDato toTipoDato)
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();

            // INFO - Cargo por primera vez el docuemnto seleccionado.
            _CargarDocumentosClave(toTipoDato, ref loListDetalle);

            List<IDocDetalle> loListAntDetalle = new List<IDocDetalle>();
            // The indexer throws if the type was never stored. This is the list that holds the
            // user's earlier selections.
            loListAntDetalle = _dicDocumentos[toTipoDato];

            // INFO - Creamos una nueva lista con el original mergiado con lo que está seleccionado.
            loListDetalle = loListDetalle.GroupJoin(loListAntDetalle, a => a._clavedoc, d => d._clavedoc,
                (a, empDept) => new { a, empDept })
                .SelectMany(
                    a => a.empDept.DefaultIfEmpty(),
                    (a, ed) => new DocDetalle
                    {
                        _clave = a.a._clave,
                        _sel = ed != null && !a.a._enuso && ed._sel,
                        _empresa = a.a._empresa,
                        _serie = a.a._serie,
                        _documento = a.a._documento,
                        _fecha = a.a._fecha,
                        _cliente = a.a._cliente,
                        _nombre = a.a._nombre,
                        _divisa = a.a._divisa,
                        _importe = a.a._importe,
                        _proveedor = a.a._proveedor,
                        _pagare = a.a._pagare,
                        _facturable = a.a._facturable,
                        _documento_ant = a.a._documento_ant,
                        _factura = a.a._factura,
                        _seriefac = a.a._seriefac,
                        _tiposepa = a.a._tiposepa,
                        _banco = a.a._banco,
                        _debe = a.a._debe,
                        _haber = a.a._haber,
                        _referencia = a.a._referencia,
                        _clavedoc = a.a._clavedoc,
                        _articulo = a.a._articulo,
                        _descripcion = a.a._descripcion,
                        _unidades = a.a._unidades,
                        _obra = a.a._obra,
                        _tipocoste = a.a._tipocoste,
                        _enuso = a.a._enuso,
                        _guid_id = a.a._guid_id,
                        _certifica_num = a.a._certifica_num
                    }).ToList<IDocDetalle>();

            // INFO - Guardamos lo actualizado en el diccionario.
            _GuardarDocumentosClave(toTipoDato, loListDetalle);
            return true;
        }

        public static int _ObtenerContadorValor(GrupoEmpConfig.Contadores.Contador toContador)
        {
            string lcValor = string.Empty;
            string lcEjerOrig = string.Empty;

            // INFO - Oj es necesario porque puede ser llamado desde distintos sitios por lo que el ejercicio siempre debe estar cargado.
            if (string.IsNullOrWhiteSpace(_oDatos._EjerDestino))
            {
                // The descriptor may still be empty when this is called outside the wizard, so the
                // shared data is loaded first, with all the side effects of CargarDatos.
                CargarDatos();
            }

            // Characters 2 and 3 of the destination year are used, which for a four-digit year are
            // its last two digits (1234 gives "34"). The year string must be at least four
            // characters long.
            lcEjerOrig = _oDatos._EjerDestino.Substring(2, 2);

            // When the table or field is blank, the value stays empty and the parse below turns it
            // into -1.
            if (!string.IsNullOrWhiteSpace(toContador._Tabla) && !string.IsNullOrWhiteSpace(toContador._Campo))
            {
                lcValor = "";
                if (toContador._Contador == 0)
                {
                    lcValor = "0";
                }
                else if (toContador._Contador == 1)
                {
                    // Mode 1 gives the two year digits followed by _Longitud zeros. For example,
                    // year digits "34" with length 4 give "340000", which parses to 340000.
                    lcValor = lcEjerOrig + new string('0', toContador._Longitud);
                }
                else if (toContador._Contador == 3)
                {
                    // Mode 3 uses the stored number, with negative values turned into "0".
                    lcValor = toContador._Numero < 0 ? "0" : Convert.ToString(toContador._Numero);
                }
                else if (string.IsNullOrWhiteSpace(toContador._Addon))
                {
                    //INFO - Obtenemos el valor.
                    lcValor = Convert.ToString(brinoria.db.DB.SQLValor(toContador._Tabla, "", "", toContador._Campo, "GESTION"));
                }
                else
                {
                    // AddOn, por defecto ponemos la dirección para que inicie el proceso.
                    lcValor = "0";
                }
            }

            int liValorInt = 0;
            try
            {
                // Empty or non-numeric text gives -1. A number beyond the int range, for example a
                // long _Longitud that produces more than ten digits, raises OverflowException,
                // which is not caught here.
                liValorInt = int.Parse(lcValor);
            }

            // INFO - Puede pasar que el dato no exista o no sea un número, con lo que mostramos error.
            catch (System.FormatException)
            {
                liValorInt = -1;
            }

            return liValorInt;
        }

        /// <summary>
        /// Devuelve el número de documentos detalle para una clave.
        /// </summary>
        /// <param name="tcClave"></param>
        /// <returns></returns>
        public static int _ObtenerNumeroDocumentosDetalle(string tcClave)
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();
            loListDetalle = _ObtenerDocumentosDetalle(tcClave);
            // The count is 0 when no list is stored for the key, because the lookup gives an empty
            // list.
            if (loListDetalle == null)
            {
                return 0;
            }

            return loListDetalle.Count();
        }

        public static int _ObtenerNumeroDocumentosDetalle(eTipoDato toTipoDato)
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();
            loListDetalle = _ObtenerDocumentosDetalle(toTipoDato);
            if (loListDetalle == null)
            {
                return 0;
            }

            return loListDetalle.Count();
        }

        /// <summary>
        /// Devuelve la lista de documentos detalle para una clave.
        /// </summary>
        /// <param name="tcClave"></param>
        /// <returns></returns>
        public static List<IDocDetalle> _ObtenerDocumentosDetalle(string tcClave)
        {
            // A blank key gives an empty list without calling GetTipoDato. Any other key goes
            // through it, so an unknown key returns the AlbaranCompra list.
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();
            if (string.IsNullOrWhiteSpace(tcClave))
            {
                return loListDetalle;
            }

            loListDetalle = _ObtenerDocumentosDetalle(GetTipoDato(tcClave));
            return loListDetalle;
        }

        public static List<IDocDetalle> _ObtenerDocumentosDetalle(eTipoDato toTipoDato)
        {
            List<IDocDetalle> loListDetalle = new List<IDocDetalle>();
            if (_dicDocumentos.ContainsKey(toTipoDato))
            {
                // The stored list itself is returned, not a copy. A type that is missing gets a
                // new empty list, which is not added to the dictionary.
                loListDetalle = _dicDocumentos[toTipoDato];
            }

            return loListDetalle;
        }

        public static void _ModificarConfiguracion(string tcGrupo, string tcTipo, string tcClave, string tcPropiedad, object toValor)
        {
            // A separate group is loaded and saved here. The cached _GrupoEmpresa and
            // _GrupoEmpConfig are not updated, so the wizard keeps its old values until the group
            // is built again.
            brinoria.ewbase.GrupoEmpresa loGrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(tcGrupo);
            loGrupoEmpresa._Load();
            bool lbModificado = false;

            // tcTipo has to match "General", "Contador" or "Dato" exactly. Anything else changes
            // nothing and saves nothing.
            switch (tcTipo)
            {
                case "General":
                    lbModificado = _ModificarConfiguracionClave(loGrupoEmpresa._NuevoEjercicio._General, tcPropiedad, toValor);
                    break;

                case "Contador":
                    foreach (GrupoEmpConfig.Contadores.Contador lConador in loGrupoEmpresa._NuevoEjercicio._Contadores)
                    {
                        // Names are compared trimmed and without case. Each match overwrites
                        // lbModificado, so the save depends on the last matching item, and no
                        // match means no save.
                        if (lConador._Nombre.ToLower().Trim() == tcClave.ToLower().Trim())
                        {
                            lbModificado = _ModificarConfiguracionClave(lConador, tcPropiedad, toValor);
                        }
                    }

                    break;

                case "Dato":
                    foreach (GrupoEmpConfig.TraspasoDatos.Dato loDato in loGrupoEmpresa._NuevoEjercicio._TraspasoDatos)
                    {
                        if (loDato._Clave.ToLower().Trim() == tcClave.ToLower().Trim())
                        {
                            lbModificado = _ModificarConfiguracionClave(loDato, tcPropiedad, toValor);
                        }
                    }

                    break;
            }

            if (lbModificado)
            {
                // The save only runs when something reported success. That includes setting a
                // property that does not exist, because the helper returns true in that case.
                loGrupoEmpresa._Save();
            }
        }

        private static bool _ModificarConfiguracionClave(object loControl, string tcPropiedad, object toValor)
        {
            bool lbResul = true;
            try
            {
                // The lookup uses the exact public property name. A name that is not found sets
                // nothing and still counts as success.
                System.Reflection.PropertyInfo piPropiedad = loControl.GetType().GetProperty(tcPropiedad);

                if (piPropiedad != null)
                {
                    piPropiedad.SetValue(loControl, toValor, null);
                }
            }
            catch (Exception)
            {
                // A value that does not fit the property type makes SetValue throw. The exception
                // is caught here and reported as false.
                lbResul = false;
            }

            return lbResul;
        }

        /// <summary>
        /// Carga los datos del nuevo ejercicio.
        /// </summary>
        /// <param name="dtEjer"></param>
        private static void CargarDatosNuevo(DataTable dtEjer)
        {
            _oNuevo = new _Ejercicio();

            // INFO - Ejercicio origen.
            _oNuevo._EjerOrigen = Convert.ToString(dtEjer.Rows[0]["any"]).Trim();
            // The newest year, from row 0, becomes the origin. Its connection string must be at
            // least six characters long for the suffix below.
            _oNuevo._BdOrigen = Convert.ToString(dtEjer.Rows[0]["conexion"]).Trim();
            _oNuevo._FechaIniOrigen = Convert.ToDateTime(dtEjer.Rows[0]["periodoini"]);
            _oNuevo._FechaFinOrigen = Convert.ToDateTime(dtEjer.Rows[0]["periodofin"]);
            // Characters 4 and 5 of the origin's database name are kept as the suffix that the
            // destination database name reuses.
            _SufijoEjercicio = _oNuevo._BdOrigen.Substring(4, 2);

            // INFO - Ejercicio destino.
            _oNuevo._EjerDestino = Convert.ToString((Convert.ToInt16(_oNuevo._EjerOrigen) + 1)).Trim();
            _oNuevo._BdDestino = _oNuevo._EjerDestino + _SufijoEjercicio;
            _oNuevo._FechaIniDestino = new DateTime(_oNuevo._FechaIniOrigen.Year + 1, _oNuevo._FechaIniOrigen.Month, _oNuevo._FechaIniOrigen.Day);
            // The new period starts one year after the origin start and ends the day before the
            // following anniversary, so it is always twelve months whatever the origin's end date.
            // A 29 February start would throw.
            _oNuevo._FechaFinDestino = new DateTime(_oNuevo._FechaIniDestino.Year + 1, _oNuevo._FechaIniDestino.Month, _oNuevo._FechaIniDestino.Day).AddDays(-1);

            _oDatos = _oNuevo;
            // The new descriptor is made active. CargarDatos may later restore the saved type or
            // CargarDatosTraspaso may switch to Traspaso.
            _Tipo = eModo.Nuevo;
        }

        /// <summary>
        /// Carga los datos del traspaso.
        /// </summary>
        /// <param name="dtEjer"></param>
        private static void CargarDatosTraspaso(DataTable dtEjer)
        {
            DataRow ldrAnt = null;
            DataRow ldrAct = null;
            string lcAct = "";
            bool lbCargar = false;

            _oTraspaso = new _Ejercicio();
            // Without a default year the error is logged and the method stops. _oTraspaso stays
            // empty and _EjerActual is not filled.
            DataRow ldrPredet = dtEjer.Select("predet = 1").FirstOrDefault();
            if (ldrPredet == null)
            {
                brinoria.db.DB.Registrar_Error(new Exception("No existe ejercicio predeterminado."));
                return;
            }

            lcAct = Convert.ToString(ldrPredet["any"]).Trim();

            // Primero buscamos que exista uno cuyo anterior coincida con el predeterminado.
            ldrAnt = dtEjer.Select("anterior = '" + lcAct + "'").FirstOrDefault();
            if (ldrAnt != null)
            {
                ldrAct = ldrPredet;
            }

            lbCargar = true;
            if (ldrAnt == null && _TipoAsistente != eModoAsistente.Traspaso)
            {
                // Si no está informada el ejercicio anterior, instintamos por dónde va a ir.
                DateTime ldtFini = Convert.ToDateTime(ldrPredet["periodofin"]);
                if (ldtFini.AddDays(-30) < DateTime.Now)
                {
                    lbCargar = false;
                }
            }

            // With only one year there is nothing to transfer between, so the wizard never
            // switches to the transfer descriptor.
            lbCargar = dtEjer.Rows.Count == 1 ? false : lbCargar;

            // Fallback when no later year points at the default: the default year becomes the
            // destination, and the origin is found through its anterior value or, if that is
            // blank, through dates.
            if (ldrAct == null || ldrAnt == null)
            {
                string lcAnterior = Convert.ToString(ldrPredet["anterior"]).Trim();
                DateTime ldtFini = Convert.ToDateTime(ldrPredet["periodoini"]);

                if (!string.IsNullOrWhiteSpace(lcAnterior))
                {
                    // The year named in the default's anterior field becomes the origin, and the
                    // default becomes the destination.
                    ldrAct = dtEjer.Select("any = '" + lcAnterior + "'").FirstOrDefault();
                    if (ldrAct != null)
                    {
                        ldrAnt = ldrPredet;
                    }
                }
                else if (ldtFini > DateTime.MinValue)
                {
                    // The origin is the year whose period ends the day before the default year
                    // begins.
                    ldrAct = dtEjer.Select("periodofin = '" + ldtFini.AddDays(-1).ToString() + "'").FirstOrDefault();
                    if (ldrAct != null)
                    {
                        ldrAnt = ldrPredet;

                        // The link that was found is written back to EJERCICI, so later loads find
                        // it through the anterior path.
                        brinoria.db.DB.SQLExec("update " + brinoria.db.DB.SQLDatabase("COMUNES", "EJERCICI") + " SET ANTERIOR =" + brinoria.db.DB.SQLString(Convert.ToString(ldrAct["any"]).Trim()) + " where [ANY] = " + brinoria.db.DB.SQLString(lcAct));
                    }
                }
            }

            // When a side is not found, its fields keep the new _Ejercicio defaults.
            if (ldrAct != null)
            {
                _oTraspaso._EjerOrigen = Convert.ToString(ldrAct["any"]).Trim();
                _oTraspaso._BdOrigen = Convert.ToString(ldrAct["conexion"]).Trim();
                _oTraspaso._FechaIniOrigen = Convert.ToDateTime(ldrAct["periodoini"]);
                _oTraspaso._FechaFinOrigen = Convert.ToDateTime(ldrAct["periodofin"]);
            }

            if (ldrAnt != null)
            {
                _oTraspaso._EjerDestino = Convert.ToString(ldrAnt["any"]).Trim();
                _oTraspaso._BdDestino = Convert.ToString(ldrAnt["conexion"]).Trim();
                _oTraspaso._FechaIniDestino = Convert.ToDateTime(ldrAnt["periodoini"]);
                _oTraspaso._FechaFinDestino = Convert.ToDateTime(ldrAnt["periodofin"]);
            }

            // The transfer descriptor only becomes active when the wizard is in Traspaso mode and
            // more than one year exists.
            if (lbCargar && _TipoAsistente == eModoAsistente.Traspaso)
            {
                _oDatos = _oTraspaso;
                _Tipo = eModo.Traspaso;
            }

            // INFO - Por si queda vacía el ejercicio actual.
            _EjerActual = string.IsNullOrWhiteSpace(_EjerActual) && !string.IsNullOrWhiteSpace(lcAct) ? lcAct : _EjerActual;
        }

        /// <summary>
        /// Carga las tablas de equivalencias.
        /// </summary>
        private static void CargarTablas()
        {
            CargarTablaTablas();
            CargarTablaMaestros();
        }

        private static void CargarTablaTablas()
        {
            List<string> campos = new List<string>();

            // The field list is empty, so no column has its type changed. The same holds for the
            // masters table below.
            CargarTabla("Tablas", Properties.Resources.tabla_tablas, campos, ref _ltdTablas);
        }

        private static void CargarTablaMaestros()
        {
            List<string> campos = new List<string>();

            CargarTabla("Maestros", Properties.Resources.tabla_maestros, campos, ref _ltdMaestros);
        }

        private static bool CargarTabla(string tcTabla, string tcXml, List<string> tstCampos, ref DataTable _tdtTabla)
        {
            DataTable ldt = new DataTable();

            // The target is replaced before the check, so a failed load leaves an empty table, not
            // the previous one. Callers ignore the return value.
            _tdtTabla = new DataTable();
            ldt = FUNCTIONS.Convertir_Xml_Datatable(tcXml);
            if (ldt == null || ldt.Rows.Count == 0)
            {
                MessageBox.Show("No se podido cargar la tabla " + tcTabla);
                return false;
            }

            // Only the schema is cloned, and column types are changed before any row is imported,
            // because a DataColumn's DataType cannot be changed once the table holds data.
            _tdtTabla = ldt.Clone();
            foreach (string lcCampo in tstCampos)
            {
                if (_tdtTabla.Columns.Contains(lcCampo))
                {
                    _tdtTabla.Columns[lcCampo].DataType = typeof(int);
                }
            }

            foreach (DataRow ldr in ldt.Rows)
            {
                _tdtTabla.ImportRow(ldr);
            }

            return true;
        }

        public static List<string> _listMsgLogDocumentos = new List<string>();
    }
}
