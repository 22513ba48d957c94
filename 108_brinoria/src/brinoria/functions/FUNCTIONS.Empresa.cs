using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones de empresa, grupo, ejercicio, contadores y cuentas contables.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region Consultas con parámetros

        /// <summary>
        /// Ejecuta una consulta con parámetros (pares nombre, valor) y devuelve sus filas; una
        /// consulta que falla devuelve una tabla vacía.
        /// </summary>
        private static DataTable _Consulta(string tcSql, params object[] taParametros)
        {
            DataTable ldtDatos = new DataTable();
            DB.SQLExecParams(tcSql, ref ldtDatos, _Parametros(taParametros));
            return ldtDatos ?? new DataTable();
        }

        /// <summary>
        /// Ejecuta una orden con parámetros (pares nombre, valor) y devuelve las filas afectadas, o
        /// -1 si falla.
        /// </summary>
        private static int _Ejecuta(string tcSql, params object[] taParametros)
        {
            int lnFilas;
            return DB.SQLExecParams(tcSql, out lnFilas, _Parametros(taParametros)) ? lnFilas : -1;
        }

        private static List<DB.QueryParams> _Parametros(object[] taParametros)
        {
            List<DB.QueryParams> loLista = new List<DB.QueryParams>();
            for (int i = 0; i + 1 < taParametros.Length; i += 2)
            {
                object loValor = taParametros[i + 1];
                SqlDbType leTipo = loValor is DateTime ? SqlDbType.DateTime
                                 : loValor is int || loValor is long ? SqlDbType.Int
                                 : loValor is decimal ? SqlDbType.Decimal
                                 : loValor is bool ? SqlDbType.Bit
                                 : SqlDbType.NVarChar;
                string lcValor = loValor is DateTime ? ((DateTime)loValor).ToString("yyyy-MM-dd HH:mm:ss")
                               : loValor is bool ? ((bool)loValor ? "1" : "0")
                               : loValor is decimal ? ((decimal)loValor).ToString(System.Globalization.CultureInfo.InvariantCulture)
                               : Convert.ToString(loValor);
                loLista.Add(new DB.QueryParams(Convert.ToString(taParametros[i]), lcValor, leTipo));
            }
            return loLista;
        }

        /// <summary>Primer valor de la primera fila, o null.</summary>
        private static object _Valor(string tcSql, params object[] taParametros)
        {
            DataTable ldt = _Consulta(tcSql, taParametros);
            object loValor = ldt.Rows.Count > 0 && ldt.Columns.Count > 0 ? ldt.Rows[0][0] : null;
            _DisposeDatatable(ldt);
            return loValor == DBNull.Value ? null : loValor;
        }

        private static string _Var(string tcVariable)
        {
            try
            {
                return Convert.ToString(EW_GLOBAL._GetVariable(tcVariable)).Trim();
            }
            catch
            {
                return "";
            }
        }

        private static bool _VarBool(string tcVariable)
        {
            try
            {
                object loValor = EW_GLOBAL._GetVariable(tcVariable);
                return loValor != null && Convert.ToBoolean(loValor);
            }
            catch
            {
                return false;
            }
        }

        #endregion Consultas con parámetros

        #region Grupo, empresa y licencia

        /// <summary>Código del grupo de empresas activo.</summary>
        public static string _Grupo_Actual()
        {
            return Convert.ToString(brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual()).Trim();
        }

        /// <summary>Código de la licencia instalada (vacío si no hay).</summary>
        public static string _Codigo_Licencia()
        {
            return Convert.ToString(LICENCIAS._Licencia ?? "").Trim();
        }

        /// <summary>
        /// Devuelve el código de la empresa si existe en el grupo activo; si no, el de la primera
        /// empresa que haya, o "" si no hay ninguna.
        /// </summary>
        public static string _ExisteEmpresa(string tcEmpresa)
        {
            object loEmpresa = _Valor("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo = @empresa", "@empresa", tcEmpresa);
            if (loEmpresa == null)
                loEmpresa = _Valor("SELECT TOP 1 codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ORDER BY codigo");
            return Convert.ToString(loEmpresa).Trim();
        }

        /// <summary>
        /// True si el registro existe: tabla de la base indicada, campo clave y valor, y
        /// opcionalmente un segundo campo y valor.
        /// </summary>
        public static bool _Existe_Codigo(string tcBaseDatos, string tcTabla, string tcCampo, string tcValor, string tcCampo2 = "", string tcValor2 = "")
        {
            string lcSql = "SELECT COUNT(*) FROM " + DB.SQLDatabase(tcBaseDatos, tcTabla) + " WHERE " + tcCampo + " = @valor";
            if (!string.IsNullOrWhiteSpace(tcCampo2))
                lcSql += " AND " + tcCampo2 + " = @valor2";
            return Convert.ToInt32(_Valor(lcSql, "@valor", tcValor ?? "", "@valor2", tcValor2 ?? "") ?? 0) > 0;
        }

        /// <summary>True si la empresa tiene activa la conexión con el servicio de contactos (EMPRESA.CONTACT).</summary>
        public static bool _EmpresaContact(string tcEmpresa)
        {
            return Convert.ToBoolean(_Valor("SELECT contact FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo = @empresa", "@empresa", (tcEmpresa ?? "").Trim()) ?? false);
        }

        /// <summary>
        /// True si la empresa está en Navarra: su provincia (código 31) o, con datos sueltos, el
        /// código postal que empieza por 31.
        /// </summary>
        public static bool EmpresaUbicadaNavarra(brinoria.empresa.Empresa toEmpresa)
        {
            if (toEmpresa == null)
                return false;
            return EmpresaUbicadaNavarra(toEmpresa._CodigoPostalTC, toEmpresa._Codpos, toEmpresa._ProvinciaTC, toEmpresa._Provincia);
        }

        /// <summary>
        /// True si alguno de los códigos postales o de las provincias (los de MODCONFI, TC, y los de
        /// EMPRESA) es de Navarra.
        /// </summary>
        public static bool EmpresaUbicadaNavarra(string tcCodigoPostalTC, string tcCodigoPostal, string tcProvinciaTC, string tcProvincia)
        {
            return new[] { tcCodigoPostalTC, tcCodigoPostal }.Any(c => (c ?? "").Trim().StartsWith("31")) ||
                   new[] { tcProvinciaTC, tcProvincia }.Select(p => (p ?? "").Trim().ToUpper()).Any(p => p == "31" || p == "NAVARRA" || p.Contains("NAFARROA"));
        }

        /// <summary>Usuarios visibles (true: USUARIOS.VISIBLE, los que se pueden elegir) o todos en una tabla con código y nombre.</summary>
        public static DataTable _Usuarios(bool tlSoloActivos)
        {
            return _Consulta("SELECT codigo, nombre FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") +
                             (tlSoloActivos ? " WHERE visible = 1" : "") + " ORDER BY codigo");
        }

        /// <summary>True si hay otros usuarios conectados a la aplicación (los del grupo, contando esta sesión, son más de uno).</summary>
        public static bool _UsuariosConectados()
        {
            return brinoria.usuario.Usuario._This._UsuariosConectados(DB.DbComunes.Trim()) > 1;
        }

        /// <summary>
        /// True si este equipo es el servidor de la instalación: la carpeta del servidor es local o
        /// su ruta de red apunta a este mismo equipo.
        /// </summary>
        public static bool _EsTerminalDelServidor()
        {
            string lcServidor = _Var("wc_iniservidor");
            if (string.IsNullOrWhiteSpace(lcServidor))
                lcServidor = LeerConfigIni("[SERVIDOR]");
            if (!lcServidor.StartsWith(@"\\") && !lcServidor.StartsWith("//"))
                return true;
            string lcHost = lcServidor.TrimStart('\\', '/').Split('\\', '/')[0];
            return string.Equals(lcHost, Environment.MachineName, StringComparison.OrdinalIgnoreCase) ||
                   lcHost == "127.0.0.1" || string.Equals(lcHost, "localhost", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True si la facturación certificada está activada: el módulo está activo, su add-on
        /// cargado y este la tiene activada (su FactucertActivo).
        /// </summary>
        public static bool _FactucertActivo()
        {
            return EW_GLOBAL._ModuloActivo("FACTUCERT") && CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded(CallaBex.S50.Addons.AppConstants.EnumParaApps.FACTUCERT.ToString()) &&
                   ((dynamic)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT")).FactucertActivo();
        }

        /// <summary>True si la empresa activa utiliza el criterio de caja en el IVA (RECC, wl_recc).</summary>
        public static bool _UtilizaCriterioCaja()
        {
            return _VarBool("wl_recc");
        }

        /// <summary>True si algún proveedor de la empresa activa está acogido al criterio de caja (PROVEED.RECC o RECC2, Proveedor._RECC).</summary>
        public static bool _ProveedoresCriterioCaja()
        {
            return Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " WHERE recc = 1 OR recc2 = 1") ?? 0) > 0;
        }

        /// <summary>
        /// Grupos de empresa (código y nombre). Con tlSoloPrincipal sólo el grupo activo y los que
        /// dependen de él.
        /// </summary>
        public static Dictionary<string, string> _ObtenerGruposEmpresaFiltradoPorPrincipal(bool tlSoloPrincipal, brinoria.enumerations.eUsarExtensionesBrowser teExtensiones = default(brinoria.enumerations.eUsarExtensionesBrowser))
        {
            Dictionary<string, string> loGrupos = new Dictionary<string, string>();
            DataTable ldt = _Consulta("SELECT codigo, nombre FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " ORDER BY codigo");
            string lcActual = _Grupo_Actual();
            foreach (DataRow loRow in ldt.Rows)
            {
                string lcCodigo = Convert.ToString(loRow["codigo"]).Trim();
                if (tlSoloPrincipal && lcCodigo != lcActual)
                    continue;
                loGrupos[lcCodigo] = Convert.ToString(loRow["nombre"]).Trim();
            }
            _DisposeDatatable(ldt);
            return loGrupos;
        }

        /// <summary>
        /// Grupos de empresa de la instalación (ZALLAVIASYS.GRUPOSEMP), con su grupo principal
        /// (codpripal) y la marca de grupo principal (pripal). True si hay alguno.
        /// </summary>
        public static bool _Obtener_Grupos_Multiempresa(out DataTable tdtGrupos)
        {
            tdtGrupos = _Consulta("SELECT codigo, nombre, codpripal, pripal FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " ORDER BY codigo");
            return tdtGrupos.Rows.Count > 0;
        }

        #endregion Grupo, empresa y licencia

        #region Ejercicios y fechas

        /// <summary>Ejercicios dados de alta, del más reciente al más antiguo.</summary>
        public static List<string> _GetEjercicios()
        {
            DataTable ldt = _Consulta("SELECT [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " ORDER BY [any] DESC");
            List<string> loLista = ldt.AsEnumerable().Select(r => Convert.ToString(r[0]).Trim()).ToList();
            _DisposeDatatable(ldt);
            return loLista;
        }

        /// <summary>Los últimos ejercicios dados de alta (como mucho el número indicado).</summary>
        public static string[] _ObtenerUltimosEjercicios(int tnNumero)
        {
            return _GetEjercicios().Take(Math.Max(0, tnNumero)).ToArray();
        }

        /// <summary>Deja en la lista sólo los ejercicios que existen.</summary>
        public static List<string> _ValidarEjercicios(List<string> toEjercicios)
        {
            List<string> loExistentes = _GetEjercicios();
            return (toEjercicios ?? new List<string>()).Where(e => loExistentes.Contains((e ?? "").Trim())).ToList();
        }

        /// <summary>
        /// Cambia el ejercicio de trabajo: base de datos, variable wc_any y diccionarios.
        /// </summary>
        public static void CambiarEjercicio(string tcEjercicioActual, string tcEjercicioNuevo)
        {
            if (string.IsNullOrWhiteSpace(tcEjercicioNuevo) || tcEjercicioNuevo == tcEjercicioActual)
                return;
            new brinoria.functions.Clases.CambioEjercicio()._Cambiar(tcEjercicioNuevo);
        }

        /// <summary>
        /// Ejercicio (año del periodo) al que pertenece una fecha según los ejercicios dados de
        /// alta; si no cae en ninguno, el año de la fecha. Un documento del ejercicio anterior
        /// cuenta en el ejercicio previo al de su fecha cuando éste no está dado de alta.
        /// </summary>
        public static int _PeriodoPrevision(DateTime? tdFecha, bool tlEjercicioAnterior = false)
        {
            DateTime ldFecha = tdFecha ?? DateTime.Today;
            object loAny = _Valor("SELECT TOP 1 [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                                  " WHERE periodoini <= @fecha AND periodofin >= @fecha ORDER BY [any] DESC", "@fecha", ldFecha.Date);
            int lnAny;
            if (loAny != null && int.TryParse(Convert.ToString(loAny).Trim(), out lnAny))
                return lnAny;
            return tlEjercicioAnterior ? ldFecha.Year - 1 : ldFecha.Year;
        }

        /// <summary>
        /// True si el mes de la fecha está cerrado en la empresa activa (lo comprueba
        /// MesesCerrados, que guarda los meses por su número de mes, NUMMES).
        /// </summary>
        public static bool _Comprovar_Mes_Cerrado(DateTime tdFecha)
        {
            return brinoria.contabilidad.MesesCerrados._ComprobarMesCerrado(tdFecha);
        }

        /// <summary>
        /// True si la fecha está dentro del ejercicio activo (wd_periodoini a wd_periodofin), lo que
        /// piden sus llamadores con tlEjercicioActivo; sin él también vale una fecha de otro
        /// ejercicio dado de alta. Con tlMostrarMensaje avisa al usuario cuando no lo está.
        /// </summary>
        public static bool _Fecha_Ejercicio(DateTime tdFecha, bool tlEjercicioActivo = true, bool tlMostrarMensaje = false)
        {
            DateTime ldIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            bool llOk = tdFecha.Date >= ldIni.Date && tdFecha.Date <= ldFin.Date;
            if (!llOk && !tlEjercicioActivo)
                llOk = _Valor("SELECT TOP 1 [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE periodoini <= @fecha AND periodofin >= @fecha", "@fecha", tdFecha.Date) != null;
            if (!llOk && tlMostrarMensaje)
                _MessageBox("La fecha " + tdFecha.ToShortDateString() + " no está dentro del ejercicio (" + ldIni.ToShortDateString() + " - " + ldFin.ToShortDateString() + ").", "Fecha fuera de ejercicio", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return llOk;
        }

        /// <summary>
        /// True si la fecha queda fuera del ejercicio activo, con el motivo en tcMensaje. tnTipo 1
        /// es una fecha de factura (también se rechaza un mes cerrado). Con tlMostrarMensaje se
        /// avisa al usuario.
        /// </summary>
        public static bool _Fecha_FueraEjercicio(DateTime tdFecha, bool tlMostrarMensaje, bool tlOtrosEjercicios, int tnTipo, out string tcMensaje)
        {
            tcMensaje = "";
            if (!_Fecha_Ejercicio(tdFecha, !tlOtrosEjercicios))
                tcMensaje = "La fecha " + tdFecha.ToShortDateString() + " está fuera del ejercicio.";
            else if (tnTipo == 1 && _Comprovar_Mes_Cerrado(tdFecha))
                tcMensaje = "La fecha " + tdFecha.ToShortDateString() + " pertenece a un mes cerrado.";

            if (tcMensaje.Length > 0 && tlMostrarMensaje)
                _MessageBox(tcMensaje, "Fecha fuera de ejercicio", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return tcMensaje.Length > 0;
        }

        /// <summary>
        /// True si el IVA del periodo de la fecha ya está liquidado en la empresa activa: en
        /// ejercicio partido la marca está en COMUNES.DATA_IV2; si no, en GESTION.LLIS_PER, con las
        /// fechas del periodo en DATA_IVA (como LiquidacionIva). tcFactura es la factura que se
        /// repite (la pasa la facturación de albaranes de venta).
        /// </summary>
        public static bool _Liquidado(DateTime tdFecha, string tcFactura = "")
        {
            string lcEmpresa = _Var("wc_empresa");
            bool llParti = _VarBool("wl_Parti");
            string lcPeriodos = llParti ? DB.SQLDatabase("COMUNES", "DATA_IV2") + " d"
                : DB.SQLDatabase("GESTION", "DATA_IVA") + " d INNER JOIN " + DB.SQLDatabase("GESTION", "LLIS_PER") + " p ON p.empresa = d.empresa AND p.periodo = d.periodo";
            return Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + lcPeriodos +
                                          " WHERE d.empresa = @empresa AND " + (llParti ? "d" : "p") + ".liquidado = 1 AND d.reper >= @fecha AND YEAR(d.reper) = @any",
                                          "@empresa", lcEmpresa, "@fecha", tdFecha.Date, "@any", tdFecha.Year) ?? 0) > 0;
        }

        /// <summary>
        /// Fecha que se propone a un documento nuevo: la de hoy si está en el ejercicio; si no, el
        /// último día del ejercicio si ya pasó o el primero si aún no ha empezado.
        /// </summary>
        public static DateTime _ValidFechaDocumentoNuevo(brinoria.formul.FormBase toForm)
        {
            DateTime ldIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            DateTime ldHoy = DateTime.Today;
            if (ldHoy < ldIni) return ldIni.Date;
            if (ldHoy > ldFin) return ldFin.Date;
            return ldHoy;
        }

        /// <summary>
        /// Al cambiar la fecha de un documento traspasado desde el ejercicio anterior, avisa si la
        /// nueva fecha lo saca de su ejercicio.
        /// </summary>
        public static void _ControlModiFechaDocTraspEjerAnter(object toDocumento, DateTime tdFechaAnterior, DateTime tdFechaNueva)
        {
            if (tdFechaAnterior.Date == tdFechaNueva.Date || tdFechaAnterior == DateTime.MinValue)
                return;
            if (_PeriodoPrevision(tdFechaAnterior) != _PeriodoPrevision(tdFechaNueva))
                _MessageBox("La nueva fecha del documento (" + tdFechaNueva.ToShortDateString() + ") pertenece a otro ejercicio que la anterior (" +
                            tdFechaAnterior.ToShortDateString() + ").", "Cambio de fecha", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        #endregion Ejercicios y fechas

        #region Contadores

        /// <summary>
        /// Suma uno al contador de la tabla (campo del registro cuya clave es la empresa) y devuelve
        /// el nuevo valor. Lo hace <see cref="brinoria.functions.DataAccess.Clases.FunctionsDA.SumaNumero"/>.
        /// </summary>
        public static string _SumaNumero(string tcEmpresa, string tcCampo, string tcTabla, string tcBaseDatos, string tcCampoClave = "empresa")
        {
            return new brinoria.functions.DataAccess.Clases.FunctionsDA().SumaNumero(tcEmpresa, tcCampo, tcTabla, tcBaseDatos, tcCampoClave);
        }

        /// <summary>
        /// Devuelve el contador a su valor anterior cuando el número que se borra es el último que
        /// dio. True si el contador se ha cambiado. Sin campo clave, la tabla EMPRESA se busca por
        /// su CODIGO y las demás tablas de contadores por su campo empresa, como las suma
        /// <see cref="_SumaNumero"/>.
        /// </summary>
        public static bool _RestaNumero(string tcEmpresa, int tnNumero, string tcCampo, string tcTabla = "EMPRESA", string tcBaseDatos = "GESTION", string tcCampoClave = "")
        {
            if (string.IsNullOrWhiteSpace(tcCampoClave))
                tcCampoClave = tcTabla.Trim().ToUpper() == "EMPRESA" ? "CODIGO" : "empresa";
            string lcTabla = DB.SQLDatabase(tcBaseDatos, tcTabla);
            object loActual = _Valor("SELECT " + tcCampo + " FROM " + lcTabla + " WHERE " + tcCampoClave + " = @empresa", "@empresa", tcEmpresa);
            long lnActual;
            if (!long.TryParse(Convert.ToString(loActual).Trim(), out lnActual) || lnActual != tnNumero || tnNumero <= 0)
                return false;
            return _Ejecuta("UPDATE " + lcTabla + " SET " + tcCampo + " = @valor WHERE " + tcCampoClave + " = @empresa", "@valor", (lnActual - 1).ToString(), "@empresa", tcEmpresa) > 0;
        }

        /// <summary>
        /// Valores mínimo y máximo de un campo de una tabla, con un filtro y una unión (alias de la
        /// tabla y JOIN, que van tras ella) opcionales.
        /// </summary>
        public static void _MaxMin(string tcCampo, string tcTabla, ref string tcMin, ref string tcMax, string tcBaseDatos = "GESTION", string tcFiltro = "", string tcJoin = "")
        {
            string lcSql = "SELECT MIN(" + tcCampo + "), MAX(" + tcCampo + ") FROM " + DB.SQLDatabase(tcBaseDatos, tcTabla) + (tcJoin ?? "") + " WHERE 1 = 1";
            if (!string.IsNullOrWhiteSpace(tcFiltro))
                lcSql += " AND (" + tcFiltro + ")";
            DataTable ldt = _Consulta(lcSql);
            if (ldt.Rows.Count > 0)
            {
                tcMin = Convert.ToString(ldt.Rows[0][0]).Trim();
                tcMax = Convert.ToString(ldt.Rows[0][1]).Trim();
            }
            _DisposeDatatable(ldt);
        }

        /// <summary>Suma uno a una variable numérica guardada en la base de datos.</summary>
        public static void _IncrementVariable(string tcVariable)
        {
            string lcValor = "";
            EW_GLOBAL._GetDbVariableString(tcVariable, ref lcValor);
            long lnValor;
            long.TryParse(lcValor, out lnValor);
            EW_GLOBAL._SaveDbVariable(tcVariable, (lnValor + 1).ToString(), "N");
        }

        #endregion Contadores

        #region Cuentas contables

        private static string _PrefijoCuenta(string tcVariable, int tnLongitud)
        {
            string lcCuenta = _Var(tcVariable);
            return lcCuenta.Length >= tnLongitud ? lcCuenta.Substring(0, tnLongitud) : lcCuenta;
        }

        /// <summary>True si la cuenta es de cliente o deudor (grupos de wc_cliente y wc_deudor).</summary>
        public static bool _Es_Cliente(string tcCuenta)
        {
            string lcCuenta = (tcCuenta ?? "").Trim();
            if (lcCuenta.Length == 0)
                return false;
            string lcCliente = _PrefijoCuenta("wc_cliente", 2);
            string lcDeudor = _PrefijoCuenta("wc_deudor", 2);
            return (lcCliente.Length > 0 && lcCuenta.StartsWith(lcCliente)) || (lcDeudor.Length > 0 && lcCuenta.StartsWith(lcDeudor));
        }

        /// <summary>True si la cuenta es de proveedor o acreedor (grupos de wc_proveed y wc_acreed).</summary>
        public static bool _Es_Proveedor(string tcCuenta)
        {
            string lcCuenta = (tcCuenta ?? "").Trim();
            if (lcCuenta.Length == 0)
                return false;
            string lcProveedor = _PrefijoCuenta("wc_proveed", 2);
            string lcAcreedor = _PrefijoCuenta("wc_acreed", 2);
            return (lcProveedor.Length > 0 && lcCuenta.StartsWith(lcProveedor)) || (lcAcreedor.Length > 0 && lcCuenta.StartsWith(lcAcreedor));
        }

        /// <summary>True si el código es de un cliente potencial (GESTION!PRCLIENT, la tabla de FuturoCliente).</summary>
        public static bool Es_ClientePotencial(string tcCodigo)
        {
            return !string.IsNullOrWhiteSpace(tcCodigo) &&
                   Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "PRCLIENT") + " WHERE codigo = @codigo", "@codigo", tcCodigo.Trim()) ?? 0) > 0;
        }

        /// <summary>
        /// Condición SQL que filtra las cuentas bancarias (grupo de wc_banco) sobre el campo dado.
        /// </summary>
        public static string _Obtener_Cuentas_Bancarias(string tcCampo = "codigo")
        {
            string lcBanco = _PrefijoCuenta("wc_banco", 3);
            if (lcBanco.Length == 0)
                return "";
            return tcCampo + " LIKE " + DB.SQLString(lcBanco + "%");
        }

        /// <summary>Nombre de una cuenta analítica ("secundaria" o "secundaria.nivel2").</summary>
        public static string _AnalitNombre(string tcCodigo)
        {
            string lcCodigo = (tcCodigo ?? "").Trim().Trim('.');
            if (lcCodigo.Length == 0)
                return "";
            string[] laPartes = lcCodigo.Split('.');
            object loNombre = _Valor("SELECT nombre FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE codigo = @codigo", "@codigo", laPartes[laPartes.Length - 1].Trim());
            return Convert.ToString(loNombre).Trim();
        }

        /// <summary>
        /// Detalle de los niveles del plan analítico indicado (consulta SQL): sus líneas de PLAN_D
        /// con el código analítico "nivel1" o "nivel1.nivel2" y el nombre de su último nivel.
        /// </summary>
        public static string _ConsultaDetalleNivelesPlanAnaliticoCompleto(string tcPlan)
        {
            return "SELECT RTRIM(d.secnivel1) + CASE WHEN COALESCE(RTRIM(d.secnivel2), '') != '' THEN '.' + RTRIM(d.secnivel2) ELSE '' END AS codigo, COALESCE(s2.nombre, s1.nombre) AS nombre" +
                   " FROM " + DB.SQLDatabase("GESTION", "PLAN_D") + " d LEFT JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " s1 ON s1.codigo = d.secnivel1" +
                   " LEFT JOIN " + DB.SQLDatabase("GESTION", "SECUNDAR") + " s2 ON s2.codigo = d.secnivel2 WHERE d.plancont = " + DB.SQLString((tcPlan ?? "").Trim());
        }

        /// <summary>Número de asiento de un identificador de asiento (0 si no existe).</summary>
        public static int _Numero_Asiento(string tcAsi)
        {
            if (string.IsNullOrWhiteSpace(tcAsi))
                return 0;
            return Convert.ToInt32(_Valor("SELECT TOP 1 numero FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE asi = @asi", "@asi", tcAsi) ?? 0);
        }

        /// <summary>True si el asiento se puede modificar: existe y no pertenece a un mes cerrado.</summary>
        public static bool _ValidarAsientoSolo_Lectura(string tcAsi)
        {
            object loFecha = _Valor("SELECT TOP 1 fecha FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE asi = @asi", "@asi", tcAsi ?? "");
            return loFecha == null || !_Comprovar_Mes_Cerrado(Convert.ToDateTime(loFecha));
        }

        /// <summary>Forma de imputación analítica de la empresa (CONTACNF.IMPUTAR_AN; 0 plan analítico completo).</summary>
        public static int _ValorImputarpor(string tcEmpresa)
        {
            return Convert.ToInt32(_Valor("SELECT imputar_an FROM " + DB.SQLDatabase("GESTION", "CONTACNF") + " WHERE empresa = @empresa", "@empresa", tcEmpresa) ?? 0);
        }

        /// <summary>Cuenta contable del banco dado (BANCOS.CUENTA) y su divisa (la de esa cuenta en CUENTAS).</summary>
        public static void _ObtenerCtaContableDivisaBanco(string tcBanco, out string tcCuenta, out string tcDivisa)
        {
            DataTable ldt = _Consulta("SELECT b.cuenta, c.divisa FROM " + DB.SQLDatabase("GESTION", "BANCOS") + " b LEFT JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON c.codigo = b.cuenta WHERE b.codigo = @banco", "@banco", tcBanco ?? "");
            tcCuenta = ldt.Rows.Count > 0 ? Convert.ToString(ldt.Rows[0]["cuenta"]).Trim() : "";
            tcDivisa = ldt.Rows.Count > 0 ? Convert.ToString(ldt.Rows[0]["divisa"]).Trim() : "";
            _DisposeDatatable(ldt);
        }

        /// <summary>Tipos de IVA e IGIC: código del tipo y su impuesto (TIPO: 0 IVA, 1 IGIC, 2 IPSI).</summary>
        public static Dictionary<string, int> _TiposIVA_IGIC()
        {
            Dictionary<string, int> loTipos = new Dictionary<string, int>();
            DataTable ldt = _Consulta("SELECT codigo, tipo FROM " + DB.SQLDatabase("GESTION", new _TipoIVA()._Table));
            foreach (DataRow loRow in ldt.Rows)
                loTipos[Convert.ToString(loRow["codigo"]).Trim()] = Convert.ToInt32(loRow["tipo"]);
            _DisposeDatatable(ldt);
            return loTipos;
        }

        /// <summary>
        /// Convierte un importe entre monedas con la clase de divisas dada (normalmente
        /// <see cref="brinoria.ewbase.Divisa"/>).
        /// </summary>
        public static decimal _Convertir_Importe_Moneda(Type toTipoDivisa, decimal tnImporte, string tcEnMoneda, string tcAMoneda, decimal tnCambio)
        {
            return brinoria.ewbase.Divisa._Convertir_Importe_Moneda(tnImporte, tcEnMoneda, tcAMoneda, tnCambio);
        }

        /// <summary>Código de divisa de un valor leído (vacío pasa a la moneda de la empresa).</summary>
        public static string Divisa(object toValor)
        {
            string lcDivisa = toValor == null || toValor == DBNull.Value ? "" : Convert.ToString(toValor).Trim();
            return lcDivisa.Length > 0 ? lcDivisa : Convert.ToString((EW_GLOBAL._Moneda as brinoria.ewbase.Divisa)?._Codigo).Trim();
        }

        /// <summary>Moneda de la empresa activa.</summary>
        public static brinoria.ewbase.Divisa _InicializarMoneda()
        {
            string lcMoneda = _Var("wc_moneda");
            return string.IsNullOrWhiteSpace(lcMoneda) ? new brinoria.ewbase.Divisa() : new brinoria.ewbase.Divisa(lcMoneda);
        }

        #endregion Cuentas contables

        #region Cuentas bancarias y NIF

        /// <summary>
        /// Texto de la cuenta bancaria para imprimir: el IBAN agrupado de cuatro en cuatro o, si
        /// no es IBAN, la cuenta tal cual. tlImprimirIBAN pone delante "IBAN"; tlOcultar tapa los
        /// dígitos centrales.
        /// </summary>
        public static string _Formatear_Cuenta_Bancaria(string tcTipoCuenta, string tcIban, string tcCuenta, bool tlImprimirIBAN = true, bool tlOcultar = false)
        {
            string lcCuenta = ((tcIban ?? "").Trim() + (tcCuenta ?? "").Trim()).Replace(" ", "").Replace("-", "");
            if (lcCuenta.Length == 0)
                return "";
            if (tlOcultar && lcCuenta.Length > 8)
                lcCuenta = lcCuenta.Substring(0, 4) + new string('*', lcCuenta.Length - 8) + lcCuenta.Substring(lcCuenta.Length - 4);

            bool llIban = !string.IsNullOrWhiteSpace(tcIban) || (lcCuenta.Length > 2 && char.IsLetter(lcCuenta[0]) && char.IsLetter(lcCuenta[1]));
            if (!llIban)
                return lcCuenta;

            string lcAgrupada = string.Join(" ", Enumerable.Range(0, (lcCuenta.Length + 3) / 4).Select(i => lcCuenta.Substring(i * 4, Math.Min(4, lcCuenta.Length - i * 4))));
            return (tlImprimirIBAN ? "IBAN " : "") + lcAgrupada;
        }

        /// <summary>
        /// Los dos dígitos de control del IBAN (los que siguen al código de país) de la cuenta.
        /// </summary>
        public static string _Digito_Control_Iban(string tcPais, string tcEntidad, string tcSucursal, string tcDigitoControl, string tcCuenta)
        {
            string lcPais = string.IsNullOrWhiteSpace(tcPais) ? "ES" : tcPais.Trim().ToUpper();
            string lcBban = (tcEntidad ?? "").Trim() + (tcSucursal ?? "").Trim() + (tcDigitoControl ?? "").Trim() + (tcCuenta ?? "").Trim();
            string lcNumerico = string.Concat((lcBban + lcPais + "00").Select(c => char.IsLetter(c) ? (char.ToUpper(c) - 'A' + 10).ToString() : c.ToString()));
            int lnResto = 0;
            foreach (char lcChar in lcNumerico)
            {
                if (!char.IsDigit(lcChar)) return "";
                lnResto = (lnResto * 10 + (lcChar - '0')) % 97;
            }
            return (98 - lnResto).ToString("00");
        }

        /// <summary>
        /// Comprueba los dígitos de control de una cuenta española (entidad, sucursal, DC y
        /// cuenta). Deja el error en tcMensaje.
        /// </summary>
        public static bool _Digito_Control_Cta(string tcPais, string tcEntidad, string tcSucursal, string tcDigitoControl, string tcCuenta, ref string tcMensaje)
        {
            tcMensaje = "";
            if (!string.IsNullOrWhiteSpace(tcPais) && tcPais.Trim().ToUpper() != "ES")
                return true;

            string lcEntidad = (tcEntidad ?? "").Trim(), lcSucursal = (tcSucursal ?? "").Trim(), lcDc = (tcDigitoControl ?? "").Trim(), lcCuenta = (tcCuenta ?? "").Trim();
            if (lcEntidad.Length != 4 || lcSucursal.Length != 4 || lcDc.Length != 2 || lcCuenta.Length != 10 || !(lcEntidad + lcSucursal + lcDc + lcCuenta).All(char.IsDigit))
            {
                tcMensaje = "La cuenta bancaria debe tener 4 dígitos de entidad, 4 de sucursal, 2 de control y 10 de cuenta.";
                return false;
            }
            string lcCalculado = _DigitoCCC("00" + lcEntidad + lcSucursal) + _DigitoCCC(lcCuenta);
            if (lcCalculado != lcDc)
            {
                tcMensaje = "El dígito de control de la cuenta bancaria no es correcto.";
                return false;
            }
            return true;
        }

        private static string _DigitoCCC(string tcDiez)
        {
            int[] laPesos = { 1, 2, 4, 8, 5, 10, 9, 7, 3, 6 };
            int lnSuma = 0;
            for (int i = 0; i < 10; i++)
                lnSuma += (tcDiez[i] - '0') * laPesos[i];
            int lnDigito = 11 - lnSuma % 11;
            return (lnDigito == 11 ? 0 : lnDigito == 10 ? 1 : lnDigito).ToString();
        }

        /// <summary>True si la cuenta bancaria completa supera los 34 caracteres de un IBAN.</summary>
        public static bool _CtaSuperaLongitudMaxima(string tcPais, string tcDigitoControlIban, string tcEntidad, string tcSucursal, string tcDigitoControl, string tcCuenta)
        {
            return string.Concat(tcPais, tcDigitoControlIban, tcEntidad, tcSucursal, tcDigitoControl, tcCuenta).Replace(" ", "").Length > 34;
        }

        /// <summary>
        /// True si el NIF es de una persona física: DNI (empieza por dígito) o NIE (X, Y, Z) y
        /// los NIF de personas físicas K, L y M.
        /// </summary>
        public static bool _NIFPersonaFisica(string tcNif)
        {
            string lcNif = NormalizarCaracteresNif(tcNif).ToUpper();
            if (lcNif.StartsWith("ES"))
                lcNif = lcNif.Substring(2);
            return lcNif.Length > 0 && (char.IsDigit(lcNif[0]) || "XYZKLM".IndexOf(lcNif[0]) >= 0);
        }

        /// <summary>
        /// Valida un NIF español (DNI, NIE o CIF) y lo deja normalizado en tcNif. tcNifAnterior es el
        /// NIF que tenía el registro. Con tlMostrarMensaje avisa si no es válido; con
        /// tlPermitirVacio un NIF vacío es válido.
        /// </summary>
        public static bool _ValidarNIF(ref string tcNif, string tcNifAnterior = "", bool tlMostrarMensaje = false, bool tlPermitirVacio = false)
        {
            tcNif = NormalizarCaracteresNif(tcNif).ToUpper();
            if (tcNif.Length == 0)
                return tlPermitirVacio;

            string lcNif = tcNif.StartsWith("ES") ? tcNif.Substring(2) : tcNif;
            bool llOk = _NifValido(lcNif);
            if (!llOk && tlMostrarMensaje)
                _MessageBox("El NIF " + tcNif + " no es correcto.", "NIF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return llOk;
        }

        private static bool _NifValido(string tcNif)
        {
            const string lcLetras = "TRWAGMYFPDXBNJZSQVHLCKE";
            if (tcNif.Length != 9)
                return false;

            string lcDni = tcNif;
            if ("XYZ".IndexOf(tcNif[0]) >= 0)
                lcDni = "XYZ".IndexOf(tcNif[0]).ToString() + tcNif.Substring(1);
            if (char.IsDigit(lcDni[0]) && lcDni.Substring(0, 8).All(char.IsDigit) && char.IsLetter(lcDni[8]))
                return lcLetras[int.Parse(lcDni.Substring(0, 8)) % 23] == lcDni[8];

            // CIF: letra, 7 dígitos y control (dígito o letra).
            if (!char.IsLetter(tcNif[0]) || !tcNif.Substring(1, 7).All(char.IsDigit))
                return false;
            if ("KLM".IndexOf(tcNif[0]) >= 0)
                return char.IsLetter(tcNif[8]) && lcLetras[int.Parse(tcNif.Substring(1, 7)) % 23] == tcNif[8];
            int lnSuma = 0;
            for (int i = 1; i <= 7; i++)
            {
                int lnDigito = tcNif[i] - '0';
                if (i % 2 == 1)
                {
                    int lnDoble = lnDigito * 2;
                    lnSuma += lnDoble / 10 + lnDoble % 10;
                }
                else
                    lnSuma += lnDigito;
            }
            int lnControl = (10 - lnSuma % 10) % 10;
            char lcControl = tcNif[8];
            return lcControl == (char)('0' + lnControl) || lcControl == "JABCDEFGHI"[lnControl];
        }

        #endregion Cuentas bancarias y NIF
    }
}
