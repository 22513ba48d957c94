/*
 * Reads and writes the offline-communication tables of the OFFLINE database, plus a few tables in
 * COMUNES, by building SQL text and running it through the static DB helper. The tables are
 * configurations (MULTCONF), branches and their default series, warehouse and till,
 * branch-to-configuration links, table send/receive flags, accounting years and the communication
 * log. Most methods are independent single queries. The save methods use IF EXISTS or IF NOT
 * EXISTS batches so that running them again adds no duplicate rows. The injected unit of work
 * supplies the variables repository and is disposed together with this object.
 * Save_TablasConfComunica must see the SUCURCONF table of its input before it can decide which
 * MULTCONF and TABNETCONF rows to apply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using sage;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;



namespace gardenix.offline.DataAccess.Clases
{
    /// <summary>
    /// Data-access class behind the offline setup wizard. Nearly every method goes straight to DB.
    /// Only CrearEjercicio, ActualizarVariable and Dispose go through the unit of work.
    /// </summary>
    public class AsistenteOfflineDA : BaseDA, IAsistenteOfflineDA
    {
        #region Variables
        /// <summary>
        /// Owned by this instance: Dispose releases it, so callers should not keep using it after
        /// disposing this object.
        /// </summary>
        private gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork _offlineUnitOfWork;

        /// <summary>
        /// Guards Dispose so the unit of work is released only once, whether Dispose is called by
        /// callers, by the finalizer, or by both.
        /// </summary>
        private bool disposed = false;

        #region Enums

        /// <summary>
        /// Numeric values match the resultado codes stored in LOG_COMOFF. The Description texts are
        /// what the log grid shows in place of the codes.
        /// </summary>
        private enum ResultadoComunicacion
        {
            [System.ComponentModel.Description("")]
            Todos = 0,
            [System.ComponentModel.Description("Correcto")]
            Correcto = 1,
            [System.ComponentModel.Description("Con avisos")]
            Conavisos = 2,
            [System.ComponentModel.Description("Error")]
            Error = 3
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Takes no connection of its own; every query uses the static DB helper, and the unit of
        /// work is used only for variables.
        /// </summary>
        public AsistenteOfflineDA( gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork offlineUnitOfWork)
        {
            _offlineUnitOfWork = offlineUnitOfWork;
        }

        /// <summary>
        /// Releases the unit of work even when no caller disposed this object; the disposed flag
        /// makes a second call a no-op.
        /// </summary>
        ~AsistenteOfflineDA()
        {
            this.Dispose();
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Returns the MULTCONF row whose CODIGO equals codigo as a name/value dictionary.
        /// AddOneDrive_MultConf reads its OneDrive keys from a dictionary of this kind.
        /// </summary>
        public Dictionary<string, object> GetMulticonf(string codigo)
        {
            return DB.SQLREGValor("MULTCONF", "CODIGO", codigo, "OFFLINE");
        }

        /// <summary>
        /// Lists every variable of one configuration ordered by id; an unknown idConf yields an
        /// empty table, not null.
        /// </summary>
        public DataTable GetVariables(string idConf)
        {
            DataTable lTblVariables = new DataTable();

            string lcSqlCmd = $@"select * 
                       from {DB.SQLDatabase("OFFLINE", "VARIABLES")} 
                       where idconf = {DB.SQLString(idConf)}
                       order by id";

            DB.SQLExec(lcSqlCmd, ref lTblVariables);

            return lTblVariables;
        }

        /// <summary>
        /// Single lookup of CODIGO by IDCONF; the result is converted with ToString, so a missing
        /// row depends on what DB.SQLValor returns.
        /// </summary>
        public string GetCodigoConfiguracion(string idConf)
        {
            return DB.SQLValor("MULTCONF", "IDCONF", idConf, "CODIGO", "OFFLINE").ToString();
        }

        /// <summary>
        /// Returns the configuration code only when the user is actively assigned to it
        /// (USERCONF.VALOR = 1). Otherwise it returns an empty string, so callers can test for ""
        /// instead of null.
        /// </summary>
        public string GetCodigoConfiguracion(string idConf, string usuario)
        {
            DataTable lcTblVariables = new DataTable();

            // The user and configuration filters sit in the join condition; with an inner join
            // this has the same effect as putting them in a WHERE clause.
            string lcSqlCmd = $@"SELECT a.codigo FROM {DB.SQLDatabase("OFFLINE", "multconf")} a 
                              INNER JOIN {DB.SQLDatabase("OFFLINE", "userconf")} b 
                                    ON a.IDCONF = b.IDCONF and b.VALOR = 1 
                                    AND b.USUARIO = {DB.SQLString(usuario)} AND b.idconf = {DB.SQLString(idConf)}";

            DB.SQLExec(lcSqlCmd, ref lcTblVariables);

            if (lcTblVariables.Rows.Count > 0)
                return lcTblVariables.Rows[0]["codigo"].ToString();
            return "";
        }

        /// <summary>
        /// Finds a branch only if it is linked to the given configuration through SUCURCONF. It
        /// returns the first match or null, so callers must check for null.
        /// </summary>
        public DataRow GetSucursal(string idConf, string codigoSucursal)
        {
            DataTable lTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT S.* FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")} S 
                              INNER JOIN {DB.SQLDatabase("OFFLINE", "SUCURCONF")}  C ON S.CODIGO = C.SUCURSAL
                              WHERE C.IDCONF = {DB.SQLString(idConf)} 
                              AND S.CODIGO = {DB.SQLString(codigoSucursal)}";

            DB.SQLExec(lcSqlCmd, ref lTblSucursales);

            if (lTblSucursales.Rows.Count > 0)
                return lTblSucursales.Rows[0];

            return null;
        }

        /// <summary>
        /// Looks a branch up by code alone, with no configuration filter. The code is trimmed
        /// first, so padded codes coming from fixed-width columns still match.
        /// </summary>
        public DataRow GetSucursal(string codigoSucursal)
        {
            DataTable lTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT * 
                          FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")}
                          WHERE CODIGO = {DB.SQLString(codigoSucursal.Trim())}";

            DB.SQLExec(lcSqlCmd, ref lTblSucursales);

            if (lTblSucursales.Rows.Count > 0)
                return lTblSucursales.Rows[0];

            return null;
        }

        /// <summary>
        /// Branches of one configuration with their default warehouse, series letter and till, plus
        /// the link's VALOR as SEL. The warehouse and letter joins are inner joins, so a branch
        /// missing either of them does not appear; the till join is outer and yields '' when there
        /// is none. A branch with several SUCURALM or SUCURLET rows appears once per combination.
        /// </summary>
        public DataTable GetSucursales(int idConf)
        {
            DataTable lTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT S.*, A.ALMACEN, L.LETRA, COALESCE(J.CAJA,'') AS CAJA, C.VALOR AS SEL 
                              FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")} S 
                                 INNER JOIN {DB.SQLDatabase("OFFLINE", "SUCURCONF")} C ON S.CODIGO = C.SUCURSAL 
                                 INNER JOIN {DB.SQLDatabase("OFFLINE", "SUCURALM")} A ON S.CODIGO = A.SUCURSAL 
                                 INNER JOIN {DB.SQLDatabase("OFFLINE", "SUCURLET")} L ON S.CODIGO = L.SUCURSAL
                                 LEFT JOIN {DB.SQLDatabase("OFFLINE", "SUCURCAJA")} J ON S.CODIGO = J.SUCURSAL
                              WHERE C.IDCONF = {DB.SQLString(idConf)}";

            DB.SQLExec(lcSqlCmd, ref lTblSucursales);

            return lTblSucursales;
        }

        /// <summary>
        /// All branches, whatever their configuration links. Every joined column is outer-joined
        /// and coalesced, so a branch with no warehouse, letter or till still appears, with empty
        /// strings in those columns.
        /// </summary>
        public DataTable GetSucursales()
        {
            DataTable lTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT S.*, COALESCE(A.ALMACEN,'') AS ALMACEN, COALESCE(L.LETRA,'') AS LETRA, COALESCE(J.CAJA,'') AS CAJA 
                            FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")} S
                              LEFT JOIN {DB.SQLDatabase("OFFLINE", "SUCURALM")} A ON S.CODIGO = A.SUCURSAL 
                              LEFT JOIN {DB.SQLDatabase("OFFLINE", "SUCURLET")} L ON S.CODIGO = L.SUCURSAL
                              LEFT JOIN {DB.SQLDatabase("OFFLINE", "SUCURCAJA")} J ON S.CODIGO = J.SUCURSAL";

            DB.SQLExec(lcSqlCmd, ref lTblSucursales);

            return lTblSucursales;
        }

        /// <summary>
        /// True only when the query succeeds and no MULTCONF row has a tipo other than 2, meaning
        /// every configuration is of receive type. An empty MULTCONF also returns true. If the
        /// query fails, the result is false.
        /// </summary>
        public bool IsConfigSoloTipoRecepcion()
        {
            DataTable lcTblVariables = new DataTable();

            string lcSqlCmd = $@" SELECT 1 FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} WHERE tipo != 2 ";

            if (DB.SQLExec(lcSqlCmd, ref lcTblVariables) && lcTblVariables.Rows.Count == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Mirror of IsConfigSoloTipoRecepcion: true when no row has a tipo other than 1, so every
        /// configuration is of send type or the table is empty.
        /// </summary>
        public bool IsConfigSoloTipoEnvio()
        {
            DataTable lcTblVariables = new DataTable();

            string lcSqlCmd = $@" SELECT 1 FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} WHERE tipo != 1 ";

            if (DB.SQLExec(lcSqlCmd, ref lcTblVariables) && lcTblVariables.Rows.Count == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reads the CODIGOSUCURSAL variable of the main configuration. The extra IDCONF = 0 is
        /// folded into the field argument to narrow the lookup. Trailing blanks are removed so the
        /// code can be compared with codes from other tables.
        /// </summary>
        public string CodigoSucursalActual()
        {
            return DB.SQLValor("VARIABLES", "IDCONF = 0 AND VARIABLE", "CODIGOSUCURSAL", "VALOR", "OFFLINE").ToString().TrimEnd();
        }

        /// <summary>
        /// True when the user has at least one active assignment (VALOR = 1) in any configuration.
        /// </summary>
        public bool IsUsuarioConfiguracion(string usuario)
        {
            DataTable lcTblVariables = new DataTable();

            string lcSqlCmd = $@"SELECT USUARIO, IDCONF FROM {DB.SQLDatabase("OFFLINE", "USERCONF")}
                         WHERE USUARIO = {DB.SQLString(usuario)} AND VALOR = 1";

            DB.SQLExec(lcSqlCmd, ref lcTblVariables);

            return lcTblVariables.Rows.Count > 0;
        }

        /// <summary>
        /// Year of the default fiscal year in COMUNES. It returns an empty string when no year is
        /// marked predet = 1. When several are marked, the first row returned wins.
        /// </summary>
        public string GetEjercicioPredeterminado()
        {
            string lcEjercicio = String.Empty;
            DataTable ltTblEjercicios = new DataTable();

            // The column is named any, so it is bracketed to keep it from being read as the SQL
            // keyword.
            string lcSqlCmd = $@"SELECT [any] AS ejer 
                          FROM {DB.SQLDatabase("COMUNES", "EJERCICI")}
                          WHERE predet = 1 ";

            DB.SQLExec(lcSqlCmd, ref ltTblEjercicios);

            if (ltTblEjercicios.Rows.Count > 0)
                lcEjercicio = Convert.ToString(ltTblEjercicios.Rows[0]["ejer"]).Trim();

            return lcEjercicio;
        }

        /// <summary>
        /// Returns every row of the offline EJERCICIOS table, with no filter. CrearEjercicio fills
        /// this table.
        /// </summary>
        public DataTable GetEjerciciosOffline()
        {
            DataTable ltEjercicios = new DataTable();

            string lcSqlCmd = $@" Select TIPOOFF, EJERCICIO, TRASPEJER from {DB.SQLDatabase("OFFLINE", "EJERCICIOS")}";

            DB.SQLExec(lcSqlCmd, ref ltEjercicios);

            return ltEjercicios;
        }

        /// <summary>
        /// claves is placed verbatim after IN, so the caller must pass a complete parenthesised
        /// list such as ('A','B'). where is appended as-is, so it must be empty or start with AND.
        /// </summary>
        public DataTable GetClaves(string claves, string where)
        {
            DataTable ltClaves = new DataTable();

            string lcSqlCmd = $@"Select * from {DB.SQLDatabase("offline", "tabrelnet")}
                              where clave in {claves} {where}";

            DB.SQLExec(lcSqlCmd, ref ltClaves);

            return ltClaves;
        }

        /// <summary>
        /// Returns every IDTABREL with its data priority; the rows are unordered, so callers must
        /// sort them if order matters.
        /// </summary>
        public DataTable GetPrioridades()
        {
            DataTable ltValores = new DataTable();

            string lcSqlCmd = $@"SELECT IDTABREL, PRIO_DATOS 
                              FROM {DB.SQLDatabase("OFFLINE", "PRIORIDAD")}";

            DB.SQLExec(lcSqlCmd, ref ltValores);

            return ltValores;
        }

        /// <summary>
        /// Earliest PERIODOINI across all fiscal years, used as the starting point when nothing has
        /// been sent yet. If the query fails or returns no row, the current time is returned
        /// instead.
        /// </summary>
        public DateTime GetFechaIni()
        {
            DataTable ltFechasEjer = new DataTable();

            DateTime ldFechaIni = DateTime.Now;

            string lcSqlCmd = $@"SELECT MIN(PERIODOINI) AS FECHAINI 
                          FROM {DB.SQLDatabase("COMUNES", "EJERCICI")}";

            if (DB.SQLExec(lcSqlCmd, ref ltFechasEjer) && ltFechasEjer.Rows.Count > 0)
                ldFechaIni = Convert.ToDateTime(ltFechasEjer.Rows[0]["fechaini"]);

            return ldFechaIni;
        }

        /// <summary>
        /// Answers whether the wizard already has a configuration of the relevant kind. With
        /// lbAsistConf true it looks for rows whose tipo is not 1; with false it looks for rows
        /// whose tipo is not 2. Finding none gives false.
        /// </summary>
        public bool SeHaCreadoConfiguracion(bool lbAsistConf)
        {
            DataTable lTblVariables = new DataTable();
            string lcSqlCmd = $" SELECT 1 FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} ";

            // A failed query does not return false here; control continues to the next check
            // instead.
            if (DB.SQLExec(lcSqlCmd + (lbAsistConf ? @"WHERE tipo != 1" : @"WHERE tipo != 2"), ref lTblVariables) && lTblVariables.Rows.Count == 0)
                return false;

            // Without the assistant flag, a configuration only counts as created when TABNETCONF
            // also holds at least one table selection, from any configuration.
            if (!lbAsistConf)
            {
                DataTable lTblCodes = new DataTable();

                string lcSqlCmd1 = $@"Select count(*) as total from {DB.SQLDatabase("OFFLINE", "TABNETCONF")}";

                DB.SQLExec(lcSqlCmd1, ref lTblCodes);

                return lTblCodes.Rows.Count > 0 && Convert.ToInt32(lTblCodes.Rows[0]["total"]) > 0;
            }

            return true;
        }

        /// <summary>
        /// Default series letter of a branch, read from SUCURLET.
        /// </summary>
        public string GetSerieDefectoCurrentSucursal(string codigoSucursal)
        {
            return GetDefectoCurrentSucursal(codigoSucursal, "SUCURLET", "LETRA");
        }

        /// <summary>
        /// Default warehouse of a branch, read from SUCURALM.
        /// </summary>
        public string GetAlmacenDefectoCurrentSucursal(string codigoSucursal)
        {
            return GetDefectoCurrentSucursal(codigoSucursal, "SUCURALM", "ALMACEN");
        }

        /// <summary>
        /// True when the main configuration (IDCONF 0) has at least one row in TABNETCONF. Because
        /// count(*) always returns a row, the Rows.Count test only matters when the query fails.
        /// </summary>
        public bool ComprobarConfiguracionPrincipal()
        {
            DataTable lTblCodes = new DataTable();

            string lcSqlCmd = $@"Select count(*) as total from {DB.SQLDatabase("OFFLINE", "TABNETCONF")} where IDCONF = 0";

            DB.SQLExec(lcSqlCmd, ref lTblCodes);

            return lTblCodes.Rows.Count > 0 && Convert.ToInt32(lTblCodes.Rows[0]["total"]) > 0;
        }

        /// <summary>
        /// Upsert keyed by codigo. For an existing configuration only CFG_FTP is replaced with the
        /// encrypted string, and every other column keeps its value. A new configuration is
        /// inserted with name "Configuración " followed by its code, the given idconf and
        /// connection type, and fixed send and receive times of 01:00 and 04:00.
        /// </summary>
        public void AddComunicaciones_MultConf(string newcodigo, int newidconf, int conexion, string cadenaEncriptada)
        {
            string lcWhere = "" +
                " WHERE codigo = " + DB.SQLString(newcodigo);

            string lcHoraEnv = "01:00";
            string lcHoraRec = "04:00";

            // The existence test and the write run as one batch. Between them the UPDATE and
            // INSERT reuse the same WHERE text, so both sides act on the same code.
            string lcSqlCmd = " IF EXISTS \r\n" +
                            $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} {lcWhere} )\r\n" +
                              "BEGIN \r\n" +
                              "      Update " + DB.SQLDatabase("OFFLINE", "MULTCONF") + "\r\n" +
                              "      Set CFG_FTP = " + DB.SQLString(Convert.ToString(cadenaEncriptada)) + "\r\n" +
                              "      " + lcWhere + " \r\n" +
                              "END\r\n" +
                              "ELSE \r\n" +
                              "BEGIN \r\n" +
                              "      INSERT INTO " + DB.SQLDatabase("OFFLINE", "MULTCONF") + "\r\n" +
                              "      ( codigo, nombre, idconf, conexion, cfg_ftp, hora_env, hora_rec ) \r\n" +
                              " Values( " + DB.SQLString(newcodigo) + ", " + DB.SQLString($"Configuración {newcodigo}") + ", " + newidconf + ", " + DB.SQLString(conexion) + "," + DB.SQLString(cadenaEncriptada) + "," + DB.SQLString(lcHoraEnv) + ", " + DB.SQLString(lcHoraRec) + ") END ";

            DB.SQLExec(lcSqlCmd);
        }

        /// <summary>
        /// Renames the configuration with the given idconf and resets it. The send and receive
        /// times go back to 01:00 and 04:00 and TIPO goes back to 0. When no row has that idconf,
        /// the batch does nothing and nothing is inserted.
        /// </summary>
        public void EditComunicaciones_MultConf(string codigo, int idconf)
        {
            string lcWhere = "" +
                " WHERE idconf = " + DB.SQLString(idconf);

            string lcSqlCmd = " IF EXISTS \r\n" +
                        $"       ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} {lcWhere} )\r\n" +
                          "       BEGIN \r\n" +
                          "       UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") + "\r\n" +
                          "       SET CODIGO = " + DB.SQLString(codigo) + ", NOMBRE = " + DB.SQLString($"Configuración {codigo}") +
                          ", HORA_ENV = '01:00'" + " , HORA_REC = '04:00', TIPO = 0 " + lcWhere + " END";

            DB.SQLExec(lcSqlCmd);
        }

        /// <summary>
        /// Copies the OneDrive settings and connection type from a MULTCONF dictionary onto the row
        /// with the given idconf. The dictionary must contain all six keys, or the indexer throws
        /// before any SQL runs. Text values are trimmed first.
        /// </summary>
        public void AddOneDrive_MultConf(int idconf, Dictionary<string, object> tablaMultconf)
        {
            string lcOneDrvUser = Convert.ToString(tablaMultconf["onedrvuser"]).Trim();
            string lcOneDrvFold = Convert.ToString(tablaMultconf["onedrvfold"]).Trim();
            string lcRefreshToken = Convert.ToString(tablaMultconf["refreshtoken"]).Trim();
            string lcResourceIds = Convert.ToString(tablaMultconf["resourceids"]).Trim();
            string lcClientId = Convert.ToString(tablaMultconf["clientid"]).Trim();
            int loConexion = Convert.ToInt32(tablaMultconf["conexion"]);

            string lcWhere = "" +
                " WHERE idconf = " + DB.SQLString(idconf);

            // Update-only: when the idconf row is missing nothing is written, so the row must be
            // created first, for example through AddComunicaciones_MultConf.
            string lcSqlCmd = " IF EXISTS \r\n" +
                            $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} {lcWhere} )\r\n" +
                              "BEGIN \r\n" +
                              "UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") + "\r\n" +
                              "SET ONEDRVUSER = " + DB.SQLString(lcOneDrvUser) + ", ONEDRVFOLD = " + DB.SQLString(lcOneDrvFold) + ", REFRESHTOKEN = " + DB.SQLString(lcRefreshToken) + ", RESOURCEIDS = " + DB.SQLString(lcResourceIds) + ", CLIENTID = " + DB.SQLString(lcClientId) + ", CONEXION = " + DB.SQLString(loConexion) + " " + lcWhere + " END";

            DB.SQLExec(lcSqlCmd);
        }

        /// <summary>
        /// Links a branch to a configuration as enabled (valor true) unless a link for that pair
        /// already exists. An existing link keeps its current valor, even if it is disabled.
        /// </summary>
        public void AddComunicaciones_SucurConf(string sucursal, int newidconf)
        {
            string lcWhere = "" +
               " WHERE idconf = " + DB.SQLString(newidconf) + " AND sucursal = " + DB.SQLString(sucursal);

            string lcSqlCmd = " IF NOT EXISTS \r\n" +
                            $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCONF")} {lcWhere} )\r\n" +
                              "BEGIN \r\n" +
                              "INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURCONF") + "\r\n" +
                              "( sucursal, idconf, valor ) \r\n" +
                              " Values( " + DB.SQLString(sucursal) + ", " + DB.SQLString(newidconf) + ", " + DB.SQLTrue() + ") END";

            DB.SQLExec(lcSqlCmd);
        }

        /// <summary>
        /// Copies every fiscal year from COMUNES into the offline EJERCICIOS table. Each row is
        /// tagged with TIPOOFF: the literal CENTRAL for the central installation, or otherwise the
        /// branch code stored in variable CODIGOSUCURSAL of configuration 0.
        /// </summary>
        public void CrearEjercicio(bool esCentral)
        {
            DataTable ltTblEjercicios = new DataTable();
            string lcTipoOff = esCentral ? "CENTRAL" : _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL, 0);

            string lcSqlCmd = $@"SELECT [any] FROM {DB.SQLDatabase("COMUNES", "EJERCICI")}";

            DB.SQLExec(lcSqlCmd, ref ltTblEjercicios);

            // One INSERT per year with no existence check. Each call therefore adds a full set of
            // rows; the method does not reconcile them with rows already present.
            foreach (DataRow row in ltTblEjercicios.Rows)
            {
                DB.SQLExec($@"INSERT INTO {DB.SQLDatabase("OFFLINE", "EJERCICIOS")} (EJERCICIO, TIPOOFF)
                                    VALUES( {DB.SQLString(row["any"]).Trim()}, {DB.SQLString(lcTipoOff)})");
            }
        }

        /// <summary>
        /// Last send date of a configuration. When the row is missing or ULTFECENV is NULL, it
        /// falls back to GetFechaIni, so a configuration that has never sent starts from the
        /// earliest fiscal-year start.
        /// </summary>
        public DateTime GetUltimaFechaEnvio(int idConf)
        {
            DataTable ltUltimaFecha = new DataTable();

            string lcSqlCmd = $@"SELECT ULTFECENV 
                                    FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")}  
                                    WHERE IDCONF = {DB.SQLString(idConf)}";

            if (DB.SQLExec(lcSqlCmd, ref ltUltimaFecha) && ltUltimaFecha.Rows.Count > 0 && ltUltimaFecha.Rows[0]["ULTFECENV"] != DBNull.Value)
                return Convert.ToDateTime(ltUltimaFecha.Rows[0]["ULTFECENV"]);

            return this.GetFechaIni();
        }

        /// <summary>
        /// Enabled branch links (valor = 1) of one configuration. The sucursal column is renamed
        /// codigo to match the column name the branch tables use.
        /// </summary>
        public DataTable GetSucurConf(string codigoConfiguracion)
        {
            DataTable ltTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT sucursal as codigo, idconf, valor 
                              FROM {DB.SQLDatabase("OFFLINE", "SUCURCONF")}
                              WHERE idconf = {DB.SQLString(codigoConfiguracion)}  AND valor = 1";

            DB.SQLExec(lcSqlCmd, ref ltTblSucursales);

            return ltTblSucursales;
        }

        /// <summary>
        /// Tells whether table relation id is selected for sending in the given configuration
        /// table. TABNETCONF is filtered by its codigo column, and any other table name by idconf.
        /// For example, lcTabla "TABNETCONF" with codigoConfiguracion "X" filters codigo = 'X'.
        /// </summary>
        public bool Configuracion_TabConf(int id, string lcTabla, string codigoConfiguracion)
        {
            DataTable lTblConfEnvio = new DataTable();
            string lcCampoTabla = lcTabla == "TABNETCONF" ? "codigo" : "idconf";

            string lcSqlCmd = $@"SELECT idconf, idtabrel, selenviar 
                              FROM {DB.SQLDatabase("OFFLINE", lcTabla)}
                              WHERE IDTABREL = {DB.SQLString(id)} AND selenviar = 1 AND {lcCampoTabla} = {DB.SQLString(codigoConfiguracion)}";

            DB.SQLExec(lcSqlCmd, ref lTblConfEnvio);

            return lTblConfEnvio.Rows.Count > 0;
        }

        /// <summary>
        /// Stores the value as text through the variables repository and returns its success flag.
        /// A null valor throws at ToString.
        /// </summary>
        public bool ActualizarVariable(EnumVariables eVariable, object valor, int IdConf)
        {
            return _offlineUnitOfWork.VariablesRepository.Update(eVariable, valor.ToString(), IdConf);
        }

        /// <summary>
        /// Every TABNETCONF row for one configuration code, with no filter on the selection flags.
        /// </summary>
        public DataTable Datos_TabNetConf(string codigoConfiguracion)
        {
            DataTable lTblConfEnvio = new DataTable();

            string lcSqlCmd = $@"Select * From {DB.SQLDatabase("OFFLINE", "TABNETCONF")} WHERE CODIGO = {DB.SQLString(codigoConfiguracion)}";

            DB.SQLExec(lcSqlCmd, ref lTblConfEnvio);

            return lTblConfEnvio;
        }

        /// <summary>
        /// Loads log entries dated at or after startProces into table and returns whether any were
        /// found. With resultado 2 it keeps only warnings and errors (2 or 3); any other value adds
        /// no filter, so the default 1 returns every result. The rows are then reshaped for
        /// display.
        /// </summary>
        public bool Result_LogComunicaciones(ref DataTable table, DateTime startProces, int resultado = 1)
        {
            table = new DataTable();
            string condicion = "";

            if (resultado == 2)
                condicion = " AND (l.resultado = 2 OR l.resultado = 3)";

            // nom_resultado starts as an empty literal so that each row has a column to receive
            // the description text. detalle is converted to VARCHAR(8000) so it can be used in
            // ORDER BY and read as text.
            string lcSqlCmd = $@"Select l.fecha, l.tipodato, COALESCE(t.tipodato,'') as 'nom_tipodato', l.resultado, '' as nom_resultado, CONVERT(VARCHAR(8000), l.detalle) As Detalle, l.sucursal, l.idlog   From {DB.SQLDatabase("OFFLINE", "LOG_COMOFF")} l " +
                    $" LEFT JOIN {DB.SQLDatabase("OFFLINE", "TPDATO_LOG")} t on l.tipodato=t.codigo " +
                    $" WHERE Fecha >= {DB.SQLString(startProces)} {condicion} " +
                    $" ORDER BY fecha, tipodato, resultado, detalle, sucursal ";

            DB.SQLExec(lcSqlCmd, ref table);

            if (table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    // Writes the date back as dd/MM/yyyy text. For example, 2 March appears as
                    // 02/03 followed by the year.
                    String lsValorForm = Convert.ToDateTime(row["fecha"]).ToString("dd/MM/yyyy");
                    row["fecha"] = lsValorForm;
                    // Maps the numeric code to its enum Description. For example, 3 becomes
                    // "Error" and 2 becomes "Con avisos". The code must be one of the enum values
                    // for a description to be found.
                    row["nom_resultado"] = FUNCTIONS._GetEnumDescription((ResultadoComunicacion)Convert.ToInt32(row["resultado"].ToString()));
                }

                // The numeric code is dropped once every row has its text, so the grid shows only
                // the description.
                if (table.Columns.Contains("resultado"))
                    table.Columns.Remove("resultado");
                if (table.Columns.Contains("nom_resultado"))
                    table.Columns["nom_resultado"].Caption = "Resultado";
                if (table.Columns.Contains("tipodato"))
                    table.Columns["tipodato"].Caption = "Tipo dato";
                if (table.Columns.Contains("nom_tipodato"))
                    table.Columns["nom_tipodato"].Caption = "Nombre tipo dato";

            }

            return table.Rows.Count > 0;
        }

        /// <summary>
        /// Loads only the error entries (resultado 3) from startProces onward. The column aliases
        /// are already the display captions, and nom_resultado is left empty.
        /// </summary>
        public bool Result_LogComunicaciones_Error(ref DataTable table, DateTime startProces)
        {
            table = new DataTable();

            string lcSqlCmd = $@"Select l.fecha, l.tipodato AS 'Tipo dato', COALESCE(t.tipodato,'') as 'Nombre tipo dato', l.resultado, '' as nom_resultado, CONVERT(VARCHAR(8000), l.detalle) As Detalle, l.sucursal, l.idlog   From {DB.SQLDatabase("OFFLINE", "LOG_COMOFF")} l " +
                    $" LEFT JOIN {DB.SQLDatabase("OFFLINE", "TPDATO_LOG")} t on l.tipodato=t.codigo " +
                    $" WHERE Fecha >= {DB.SQLString(startProces)} AND l.resultado = 3 " +
                    $" ORDER BY fecha, l.tipodato, resultado, detalle, sucursal ";

            DB.SQLExec(lcSqlCmd, ref table);

            if (table.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sums up the outcome of one log run. The dictionary holds idLog mapped to 3 if any entry
        /// is an error, or to 2 if any entry is a warning. Errors take precedence: a run with both
        /// warnings and errors maps to 3. A run with only correct entries, or with none at all,
        /// gives an empty dictionary. The table is filled with the run's rows either way.
        /// </summary>
        public Dictionary<string, int> Result_LogComunicaciones_IdLog(ref DataTable table, string idLog)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            table = new DataTable();

            string lcSqlCmd = $@"Select l.fecha, l.tipodato AS 'Tipo dato', COALESCE(t.tipodato,'') as 'Nombre tipo dato', l.resultado, '' as nom_resultado, CONVERT(VARCHAR(8000), l.detalle) As Detalle, l.sucursal, l.idlog   From {DB.SQLDatabase("OFFLINE", "LOG_COMOFF")} l " +
                    $" LEFT JOIN {DB.SQLDatabase("OFFLINE", "TPDATO_LOG")} t on l.tipodato=t.codigo " +
                    $" WHERE idlog = {DB.SQLString(idLog)} " +
                    $" ORDER BY idlog, fecha, l.tipodato, resultado, detalle, sucursal ";

            DB.SQLExec(lcSqlCmd, ref table);

            if (table.Rows.Count > 0)
            {
                // Field<int> requires resultado to come back as a non-null int; the first row with
                // an error code decides the result.
                if (table.AsEnumerable().Count(x => x.Field<int>("resultado") == (int)ResultadoComunicacion.Error) > 0)
                {
                    result.Add(idLog, (int)ResultadoComunicacion.Error);
                    return result;
                }
                else if (table.AsEnumerable().Count(x => x.Field<int>("resultado") == (int)ResultadoComunicacion.Conavisos) > 0)
                {
                    result.Add(idLog, (int)ResultadoComunicacion.Conavisos);
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Disposes the unit of work once; the flag is set after the call, so if the unit of work
        /// throws, a later call will try again.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                _offlineUnitOfWork.Dispose();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Name of a document series from COMUNES.LETRAS, trimmed.
        /// </summary>
        public string Nombre_SerieDocumento(string lcSerie)
        {
            return Convert.ToString(DB.SQLValor("LETRAS", "CODIGO", lcSerie, "NOMBRE", "COMUNES")).Trim();
        }

        /// <summary>
        /// Name of a branch from OFFLINE.SUCURSALES, trimmed.
        /// </summary>
        public string Nombre_SucursalAsignada(string lcSucursal)
        {
            return Convert.ToString(DB.SQLValor("SUCURSALES", "CODIGO", lcSucursal, "NOMBRE", "OFFLINE")).Trim();
        }

        /// <summary>
        /// Returns every value of one column as text, in the order the query returns them. An empty
        /// or null lcBBDD defaults to the OFFLINE database. lcCampo must be a single column name,
        /// because it is used both in the SELECT and as the row indexer.
        /// </summary>
        public List<string> ObtenerRegistrosExistentes(string lcBBDD, string lcTabla, string lcCampo)
        {
            List<string> lstRegistreFilas = new List<string>();
            DataTable ltTblDatos = new DataTable();
            string lcSqlCmd = $"SELECT {lcCampo} FROM {DB.SQLDatabase(!string.IsNullOrEmpty(lcBBDD) ? lcBBDD : "OFFLINE", lcTabla)}";

            DB.SQLExec(lcSqlCmd, ref ltTblDatos);

            foreach (DataRow row in ltTblDatos.Rows)
            {
                lstRegistreFilas.Add(row[lcCampo].ToString());
            }

            return lstRegistreFilas;
        }
        #endregion

        /// <summary>
        /// Clears the main configuration (idconf 0) back to empty communication settings: no FTP or
        /// OneDrive data, no schedule, no notifications, connection 0 and tipo 0. The row itself,
        /// including its code and name, is kept.
        /// </summary>
        public void Cancel_MultConf()
        {
            string lcWhere = "" +
                " WHERE idconf = 0";

            string lcSqlCmd = " IF EXISTS \r\n" +
                            $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} {lcWhere} )\r\n" +
                              "BEGIN \r\n" +
                              "UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") + "\r\n" +
                              "SET cfg_ftp = '',\r\n" +
                              "    clientid = '',\r\n" +
                              "    conexion = 0,\r\n" +
                              "    emailnoten = '',\r\n" +
                              "    emailnotre = '',\r\n" +
                              "    frec_env = '',\r\n" +
                              "    frec_rec = 0,\r\n" +
                              "    hora_env = '',\r\n" +
                              "    hora_rec = '',\r\n" +
                              "    notificaen = 0,\r\n" +
                              "    notificare = 0,\r\n" +
                              "    onedrvfold = '',\r\n" +
                              "    onedrvuser = '',\r\n" +
                              "    rec_stock = '',\r\n" +
                              "    refreshtoken = '',\r\n" +
                              "    resourceids = '', \r\n" +
                              "    tipo = 0 \r\n" +
                              "    " + lcWhere + " \r\n" +
                              "END";

            DB.SQLExec(lcSqlCmd);
        }

        /// <summary>
        /// Deletes every row of each listed OFFLINE table, one statement per table in list order,
        /// with no surrounding transaction. A failure partway leaves the earlier tables already
        /// emptied.
        /// </summary>
        public void VaciarTablas(List<string> lstTabla)
        {
            foreach (string t in lstTabla)
            {
                DB.SQLExec($"DELETE FROM {DB.SQLDatabase("OFFLINE", t)} ");
            }
        }

        /// <summary>
        /// Loads the configuration before deleting anything, because the scheduled tasks are built
        /// from the loaded configuration. The tasks are deleted before the MULTCONF row is removed;
        /// afterwards the configuration could no longer be loaded.
        /// </summary>
        public void DeleteRegistroConfComunica(string lcCodigo)
        {
            ConfComOffline lConfCom = new ConfComOffline(lcCodigo);
            lConfCom._Load();

            TareasProgramadasOffline lTareas = new TareasProgramadasOffline(lConfCom);
            lTareas.Delete();

            DB.SQLExec($"DELETE FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} WHERE CODIGO = {DB.SQLString(lcCodigo)}");
        }

        /// <summary>
        /// Imports branch tables by their TableName: SUCURSALES, SUCURLET, SUCURALM and SUCURCAJA.
        /// Tables with any other name are ignored. Rows are only inserted, never updated, so
        /// existing branch data is left as it is.
        /// </summary>
        public void Save_TablasSucursales(List<DataTable> lstDatatable)
        {
            foreach (DataTable lTblDatos in lstDatatable)
            {
                string table = lTblDatos.TableName;
                switch (table)
                {
                    // Keyed by branch code: a branch that already exists keeps its stored name,
                    // dates and flags.
                    case "SUCURSALES":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                string lcWhere = "" +
                                    " WHERE codigo = " + DB.SQLString(row["CODIGO"]);

                                string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")} {lcWhere} )\r\n" +
                                                  "  BEGIN \r\n" +
                                                  "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURSALES") + "\r\n" +
                                                  "        (CODIGO, NOMBRE, ULTFECENV, ULTFECREC, SERIE, LICENCIA, ACTIVA, DELDOCS, DELMANTES )  \r\n" +
                                                  "        Values(" + DB.SQLString(row["CODIGO"]) + ", " + DB.SQLString(row["NOMBRE"]) + ", " + DB.SQLString(row["ULTFECENV"]) +
                                                        ", " + DB.SQLString(row["ULTFECREC"]) + ", " + DB.SQLString(row["SERIE"]) + ", " + DB.SQLString(row["LICENCIA"]) + ", " + DB.SQLString(row["ACTIVA"]) + ", " + DB.SQLString(row["DELDOCS"]) + ", " + DB.SQLString(row["DELMANTES"]) + ") END ";

                                DB.SQLExec(lcSqlCmd);
                            }
                            break;
                        }
                    // Keyed by branch only, not by LINIA. For example, if two incoming rows for
                    // branch 01 have LINIA 1 and 2 and the table holds none, the first is inserted
                    // and the second then finds a row and is skipped. The same rule applies to
                    // SUCURALM and SUCURCAJA below.
                    case "SUCURLET":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                string lcWhere = "" +
                                    " WHERE sucursal = " + DB.SQLString(row["SUCURSAL"]);

                                string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURLET")} {lcWhere} )\r\n" +
                                                  "  BEGIN \r\n" +
                                                  "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURLET") + "\r\n" +
                                                  "        (LINIA, SUCURSAL, LETRA) \r\n" +
                                                  "        Values(" + DB.SQLString(row["LINIA"]) + ", " + DB.SQLString(row["SUCURSAL"]) + ", " + DB.SQLString(row["LETRA"]) + ") END ";

                                DB.SQLExec(lcSqlCmd);
                            }
                            break;
                        }
                    case "SUCURALM":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                string lcWhere = "" +
                                    " WHERE sucursal = " + DB.SQLString(row["SUCURSAL"]);

                                string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURALM")} {lcWhere} )\r\n" +
                                                  "  BEGIN \r\n" +
                                                  "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURALM") + "\r\n" +
                                                  "        (LINIA, SUCURSAL, ALMACEN) \r\n" +
                                                  "        Values(" + DB.SQLString(row["LINIA"]) + ", " + DB.SQLString(row["SUCURSAL"]) + ", " + DB.SQLString(row["ALMACEN"]) + ") END ";

                                DB.SQLExec(lcSqlCmd);
                            }
                            break;
                        }

                    case "SUCURCAJA":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                string lcWhere = "" +
                                    " WHERE sucursal = " + DB.SQLString(row["SUCURSAL"]);

                                string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCAJA")} {lcWhere} )\r\n" +
                                                  "  BEGIN \r\n" +
                                                  "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURCAJA") + "\r\n" +
                                                  "        (LINIA, SUCURSAL, CAJA) \r\n" +
                                                  "        Values(" + DB.SQLString(row["LINIA"]) + ", " + DB.SQLString(row["SUCURSAL"]) + ", " + DB.SQLString(row["CAJA"]) + ") END ";

                                DB.SQLExec(lcSqlCmd);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Applies configurations received for one branch. The first pass collects the IDCONF of
        /// each SUCURCONF row that belongs to codigoSucursal and is enabled. The second pass
        /// applies MULTCONF and TABNETCONF rows only for those ids, and inserts the branch's
        /// SUCURCONF links. The list is collected before anything is written, so the order of
        /// tables in lstDatatable does not matter.
        /// </summary>
        public void Save_TablasConfComunica(List<DataTable> lstDatatable, string codigoSucursal)
        {
            List<string> lstConfiguraciones = new List<string>();

            foreach (DataTable lTblDatos in lstDatatable)
            {
                if (lTblDatos.TableName == "SUCURCONF")
                {
                    foreach (DataRow row in lTblDatos.Rows)
                    {
                        if (codigoSucursal == row["SUCURSAL"].ToString())
                        {
                            // VALOR is parsed from its text form, so it must read True or False. A
                            // text such as 1 would make Convert.ToBoolean throw.
                            if (Convert.ToBoolean(row["VALOR"].ToString()))
                            {
                                lstConfiguraciones.Add(row["IDCONF"].ToString());
                            }
                        }
                    }
                }
            }

            foreach (DataTable lTblDatos in lstDatatable)
            {
                switch (lTblDatos.TableName)
                {
                    case "MULTCONF":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                // With no enabled configuration for this branch, every MULTCONF
                                // row is skipped, including the rebuild of scheduled tasks.
                                if (lstConfiguraciones.Count > 0)
                                {
                                    string lcCodigoConf = row["codigo"].ToString();

                                    if (Convert.ToBoolean(lstConfiguraciones.Contains(row["IDCONF"].ToString())))
                                    {
                                        string lcWhere = " WHERE idconf = " + DB.SQLString(row["IDCONF"]);

                                        // The incoming receive time is passed with -15 and the
                                        // incoming send time with 15 to FUNCTIONS.Modificar_Hora.
                                        // Below, the receive-derived value is stored as HORA_ENV
                                        // and the send-derived value as HORA_REC.
                                        string lcHoraRec = FUNCTIONS.Modificar_Hora(row["HORA_REC"].ToString(), -15);

                                        string lcHoraEnv = FUNCTIONS.Modificar_Hora(row["HORA_ENV"].ToString(), 15);

                                        string MULTCONF = DB.SQLDatabase("OFFLINE", "MULTCONF");

                                        int rows = 0;

                                        // Writes the row from the branch's point of view. TIPO 0
                                        // stays 0, 1 becomes 2 and any other value becomes 1. The
                                        // incoming FREC_REC goes to FREC_ENV and FREC_ENV goes to
                                        // FREC_REC. For incoming TIPO 1 the send-side columns are
                                        // left out, and for TIPO 2 the receive-side columns are
                                        // left out.
                                        string lcSqlCmd = $" Update {MULTCONF} " +
                                                        $" Set IDCONF = {DB.SQLString(row["IDCONF"])} " +
                                                            $" , NOMBRE = {DB.SQLString(row["NOMBRE"])} " +
                                                            $" , TIPO = {DB.SQLString(Convert.ToInt16(row["TIPO"]) == 0 ? 0 : Convert.ToInt16(row["TIPO"]) == 1 ? 2 : 1 )}" +
                                                    (Convert.ToInt16(row["TIPO"]) == 1 ? "" :
                                                            $" , FREC_ENV = {DB.SQLString(row["FREC_REC"])} ") +
                                                    (Convert.ToInt16(row["TIPO"]) == 2 ? "" :
                                                            $" , FREC_REC = {DB.SQLString(row["FREC_ENV"])} ") +
                                                    (Convert.ToInt16(row["TIPO"]) == 1 ? "" :
                                                            $" , HORA_ENV = {DB.SQLString(lcHoraRec)} ") +
                                                    (Convert.ToInt16(row["TIPO"]) == 2 ? "" :
                                                            $" , HORA_REC = {DB.SQLString(lcHoraEnv)} ") +
                                                        $" {lcWhere}" + Environment.NewLine;

                                        // The affected-row count replaces an existence check: zero
                                        // means no row has this IDCONF yet, so the INSERT below
                                        // creates it.
                                        DB.SQLExec(lcSqlCmd,out rows);

                                        if (rows == 0)
                                        {
                                            // Same mapping as the update, except that an omitted
                                            // side is filled with 0 for the frequency and an empty
                                            // string for the time. For example, incoming TIPO 2
                                            // gives TIPO 1, FREC_REC 0 and HORA_REC ''. Connection
                                            // and OneDrive settings are copied only on insert; an
                                            // update leaves them unchanged.
                                            lcSqlCmd = $@" INSERT INTO {MULTCONF} 
                                                        (IDCONF,NOMBRE,CODIGO,TIPO,FREC_ENV,FREC_REC,HORA_ENV,HORA_REC,REC_STOCK,CONEXION,CFG_FTP,ONEDRVUSER,ONEDRVFOLD,REFRESHTOKEN,RESOURCEIDS,CLIENTID) 
                                                        VALUES ({
                                                            DB.SQLString(row["IDCONF"])}, {
                                                            DB.SQLString(row["NOMBRE"])}, {
                                                            DB.SQLString(row["CODIGO"])}, {
                                                            DB.SQLString(Convert.ToInt16(row["TIPO"]) == 0 ? 0 : Convert.ToInt16(row["TIPO"]) == 1 ? 2 : 1)}, {
                                                        (Convert.ToInt16(row["TIPO"]) == 1 ? DB.SQLString(0) : DB.SQLString(row["FREC_REC"]))}, {
                                                        (Convert.ToInt16(row["TIPO"]) == 2 ? DB.SQLString(0) : DB.SQLString(row["FREC_ENV"]))}, {
                                                        (Convert.ToInt16(row["TIPO"]) == 1 ? DB.SQLString("") : DB.SQLString(lcHoraRec))}, {
                                                        (Convert.ToInt16(row["TIPO"]) == 2 ? DB.SQLString("") : DB.SQLString(lcHoraEnv))}, {
                                                        DB.SQLString(row["REC_STOCK"])}, {
                                                        DB.SQLString(row["CONEXION"])}, {
                                                        DB.SQLString(row["CFG_FTP"])}, {
                                                        DB.SQLString(row["ONEDRVUSER"])}, {
                                                        DB.SQLString(row["ONEDRVFOLD"])}, {
                                                        DB.SQLString(row["REFRESHTOKEN"])}, {
                                                        DB.SQLString(row["RESOURCEIDS"])}, {
                                                        DB.SQLString(row["CLIENTID"])}) ";

                                            DB.SQLExec(lcSqlCmd);
                                        }
                                    }

                                    // Runs for every MULTCONF row once the list is non-empty, not
                                    // only for matching ones. Deleting the tasks before saving
                                    // them replaces the existing tasks with ones built from the
                                    // configuration just loaded.
                                    ConfComOffline lConfCom = new ConfComOffline(lcCodigoConf);
                                    lConfCom._Load();

                                    TareasProgramadasOffline lTareas = new TareasProgramadasOffline(lConfCom);
                                    lTareas.Delete();
                                    lTareas.Save();
                                }
                            }

                            break;
                        }
                    case "TABNETCONF":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                if (lstConfiguraciones.Count > 0)
                                {
                                    // Insert-only, keyed by code, configuration and table
                                    // relation. A selection that already exists keeps its flags.
                                    // The incoming SELRECIBIR value is written to SELENVIAR and
                                    // SELENVIAR to SELRECIBIR.
                                    if (Convert.ToBoolean(lstConfiguraciones.Contains(row["IDCONF"].ToString())))
                                    {
                                        string lcWhere = "" +
                                            " WHERE codigo = " + DB.SQLString(row["CODIGO"]) + " AND idconf = " + DB.SQLString(row["IDCONF"]) + " AND idtabrel = " + DB.SQLString(row["IDTABREL"]);

                                        string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                        $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "TABNETCONF")} {lcWhere} )\r\n" +
                                                          "  BEGIN \r\n" +
                                                          "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + "\r\n" +
                                                          "        (CODIGO, IDCONF, IDTABREL, SELENVIAR, SELRECIBIR) \r\n" +
                                                          "        Values(" + DB.SQLString(row["CODIGO"]) + ", " + DB.SQLString(row["IDCONF"]) + ", " + DB.SQLString(row["IDTABREL"]) + ", " + DB.SQLString(row["SELRECIBIR"]) + ", " + DB.SQLString(row["SELENVIAR"]) + ") END ";

                                        DB.SQLExec(lcSqlCmd);
                                    }
                                }

                            }

                            break;
                        }
                    case "SUCURCONF":
                        {
                            foreach (DataRow row in lTblDatos.Rows)
                            {
                                // Links are inserted for this branch whatever their VALOR,
                                // including disabled ones, so the stored link keeps the flag it
                                // was received with.
                                if (codigoSucursal == row["SUCURSAL"].ToString())
                                {
                                    string lcWhere = "" +
                                        " WHERE sucursal = " + DB.SQLString(row["SUCURSAL"]) + " AND idconf = " + DB.SQLString(row["IDCONF"]);

                                    string lcSqlCmd = " IF NOT EXISTS \r\n" +
                                                    $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCONF")} {lcWhere} )\r\n" +
                                                      "  BEGIN \r\n" +
                                                      "       INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURCONF") + "\r\n" +
                                                      "        (SUCURSAL, IDCONF, VALOR) \r\n" +
                                                      "        Values(" + DB.SQLString(row["SUCURSAL"]) + ", " + DB.SQLString(row["IDCONF"]) + ", " + DB.SQLString(row["VALOR"]) + ") END ";

                                    DB.SQLExec(lcSqlCmd);
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reads the MULTCONF rows for idconf and adds the value of column A from each one to the
        /// list; an idconf with no rows gives an empty list.
        /// </summary>
        public List<string> ConfigOneDrive(int idconf)
        {
            List<string> lstConfigODrive = new List<string>();
            DataTable dt = new DataTable();
            string lcSqlCmd = $"SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} WHERE IDCONF = {DB.SQLString(idconf)}";
            DB.SQLExec(lcSqlCmd, ref dt);
            foreach (DataRow row in dt.Rows)
            {
                lstConfigODrive.Add(row["A"].ToString());
            }
            return lstConfigODrive;
        }

        /// <summary>
        /// Shared lookup for SUCURLET and SUCURALM. It returns the named field of the first row
        /// found for the branch, or an empty string when the branch has no row. Field&lt;string&gt;
        /// gives null when the stored value is NULL.
        /// </summary>
        private string GetDefectoCurrentSucursal(string codigoSucursal, string table, string field)
        {
            DataTable lTblSucursales = new DataTable();

            string lcSqlCmd = $@"SELECT * FROM {DB.SQLDatabase("OFFLINE", table)}
                              WHERE sucursal = {DB.SQLString(codigoSucursal)}";

            DB.SQLExec(lcSqlCmd, ref lTblSucursales);

            if (lTblSucursales.Rows != null && lTblSucursales.Rows.Count > 0)
                return lTblSucursales.Rows[0].Field<string>(field);

            return "";
        }
    }
}
