/*
 * Holds the shared static state and helper routines for building a new company group from an
 * origin group. Two fixed tables map functional keys to eight-digit account codes and list the
 * default accounts to create. Public fields carry the lengths, prefixes, database names, company,
 * fiscal-year settings, option flags and progress counters that the other parts of this partial
 * class read. The helpers run SQL through DB: they read installed add-ons and the conceptos flag
 * from the origin group's common database, upsert a company option in OPCEMP, choose a default
 * tariff and read the GRUPO_DEMO variable. A last pair picks a log folder and falls back to the
 * temp path.
 */
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using static brinoria.db.DB;

namespace brinoria.db
{
    public static partial class GrupoempTools
    {

        #region "Declaration and Definition of common bidimensional array."

        // Array que identifica las cuentas principales del Plan General de Contabilidad.
        private static string[,] _CuentasCodComCd = new string[,] {
                {"COMPRA","60000001"},
                {"VENTA","70000001"},
                {"IVASOP","47200001"},
                {"IVAREP","47700001"},
                {"CLIENTE","43000001"},
                {"PROVEED","40000001"},
                {"ACREED","41000001"},
                {"BANCO","57200001"},
                {"BANCODIV","57300001"},
                {"PERDIDA","12900001"},
                {"EXISTEN","30000001"},
                {"DEUDOR","44000001"},
                {"VARIA","61000001"},
                {"EFEC_CLI","43100001"},
                {"CDTOS","60600000"},
                {"VDTOS","70600000"},
                {"EFEC_PRO","40100001"},
                {"RETREPER","47510001"},
                {"RETSOPOR","47300001"},
                {"CAJA","57000001"},
                {"EFEC_DTO","52080001"},
                {"IVACEE","47800001"},
                {"COMPPEN","60300001"},
                {"VENTAPEN","70700001"},
                {"GTOIMP","62600001"},
                {"DIFPOSEXT","76800001"},
                {"DIFNEGCAM","66800001"},
                {"DIFPOSCAM","76800001"},
                {"RECFINAN","76900001"},
                {"PORTES","70500001"},
                {"PORTESC","60500001"},
                {"ENVCOMPRAS","40600001"},
                {"ENVVENTAS","43700001"},
                {"GTOSBANC","62600000"},
                {"CLIVARIOS","43000001"},
                {"HPUBACRE","47500001"},
                {"HPUBDEUD","47000001"},
                {"CTAENT","43800001"},
                {"CTAIVADEC","63100001"},
                {"CTAENTP","40700001"},
                {"EFEC_REMC","43100001"},
                {"EFEC_REMP","40100001"},
                {"EFEC_REMCD","44100001"},
                {"EFEC_REMPA","41100001"},
                {"PENDEVREP","47700099"},
                {"PENDEDSOP","47200099"},
                {"RECSOPCDEV","47200098"},
                {"RECREPCDEV","47700098"},
                {"REPGASDEV","76900002"},
                {"REMUPENPAG","46500001"},
                {"CLIDUDCO","43600001"},
                {"RECSOP","47200002"},
                {"RECREP","47700002"},
                {"CTAPUENTE","55500000"},
                {"SUPLIDOS","56100000"},
                {"PRTIVSNODE","47200100"},
                {"PRTIVSNDPD","47200101"},
                {"PRTRGAPIAC","63910000"},
                {"PRTRGANIAC","63410000"},
                {"PRTRGAPII","63920000"},
                {"PRTRGANII","63420000"},
                {"GRUPO8","80000001"},
                {"GRUPO9","90000001"},
                {"CTASUELDO","64000000"},
                {"CTADEVOLUC","60800000"},
                {"CTADEVOLUV","70800000"},
                {"CTARAPPELC","60900000"},
                {"CTARAPPELV","70900000"},
                {"ANTICIPREM","46000000"},
        };

        // Array con las cuentas del Plan General de Contabilidad que se crean por defecto.
        private static string[,] _CuentasCd = new string[,] {
                {"12900001","PÉRDIDAS Y GANANCIAS","N","","",""},
                {"30000001","EXISTENCIAS DE MERCADERÍAS","N","","",""},
                {"40000001","PROVEEDOR","N","","",""},
                {"40600001","ENVASES A DEVOLVER A PROVEEDORES","N","","",""},
                {"40700001","ANTICIPOS A PROVEEDORES","N","","",""},
                {"41000001","ACREEDOR","N","","",""},
                {"41400000","VALES","N","","",""},
                {"43000001","CLIENTE CONTADO","","","",""},
                {"43600001","CLIENTES DE DUDOSO COBRO","","","",""},
                {"43700001","ENVASES A  DEVOLVER POR CLIENTES","","000","",""},
                {"43800001","ANTICIPOS CLIENTES","","000","",""},
                {"44000001","DEUDOR","N","","",""},
                {"46000000","ANTICIPOS DE REMUNERACIONES","N","","",""},
                {"46500001","REMUNERACIONES PENDIENTES DE PAGO","N","","",""},
                {"47000001","HACIENDA PÚBLICA DEUDORA POR CONCEPTOS FISCALES","N","","",""},
                {"47200000","IVA SOPORTADO 0%","N","","",""},
                {"47200001","IVA SOPORTADO","N","","",""},
                {"47200002","RECARGO SOPORTADO","N","","",""},
                {"47200004","IVA SOPORTADO 4%","N","","",""},
                {"47200010","IVA SOPORTADO 10%","N","","",""},
                {"47200011","IVA SOPORTADO 4% CEE","N","","",""},
                {"47200012","IVA SOPORTADO 10% CEE","N","","",""},
                {"47200013","IVA SOPORTADO 21% CEE","","000","",""},
                {"47200020","RECARGO SOPORTADO 0%","N","","",""},
                {"47200021","IVA SOPORTADO 21%","N","","",""},
                {"47200024","RECARGO SOPORTADO 0.5%","N","","",""},
                {"47200026","RECARGO SOPORTADO 5.2%","N","","",""},
                {"47200027","RECARGO SOPORTADO 1.4%","N","","",""},
                {"47200098","RECARGO SOPORTADO CRITERIO DE CAJA","N","","",""},
                {"47200099","IVA SOPORTADO CRITERIO DE CAJA","N","","",""},
                {"47200100","IVA SOPORTADO NO DEDUCIBLE (PRORRATA)","N","","",""},
                {"47200101","IVA SOPORTADO NO DEDUCIBLE PENDIENTE DEVENGO (PRORRATA)","N","","",""},
                {"47200104","04%  INVERSIÓN SUJETO PASIVO SOPORTADA","N","","",""},
                {"47200110","10%  INVERSIÓN SUJETO PASIVO SOPORTADA","N","","",""},
                {"47200121","21%  INVERSIÓN SUJETO PASIVO SOPORTADA","N","","",""},
                {"47300001","HACIENDA PÚBLICA RETENCIONES Y PAGOS A CUENTA","N","","",""},
                {"47500001","HACIENDA PÚBLICA ACREEDORA POR CONCEPTOS FISCALES","N","","",""},
                {"47510001","H. PÚBLICA ACREEDOR POR RETENCIONES PRACTICADAS","N","","",""},
                {"47700000","IVA REPERCUTIDO 0%","N","","",""},
                {"47700001","IVA REPERCUTIDO","N","","",""},
                {"47700002","RECARGO REPERCUTIDO","N","","",""},
                {"47700004","IVA REPERCUTIDO 4%","N","","",""},
                {"47700010","IVA REPERCUTIDO 10%","N","","",""},
                {"47700011","IVA REPERCUTIDO 4% CEE","N","","",""},
                {"47700012","IVA REPERCUTIDO 10% CEE","","","",""},
                {"47700013","IVA REPERCUTIDO 21% CEE","","000","",""},
                {"47700020","RECARGO REPERCUTIDO 0%","N","","",""},
                {"47700021","IVA REPERCUTIDO 21%","N","","",""},
                {"47700024","RECARGO REPERCUTIDO 0.5%","N","","",""},
                {"47700026","RECARGO REPERCUTIDO 5.2%","N","","",""},
                {"47700027","RECARGO REPERCUTIDO 1.4%","N","","",""},
                {"47700098","RECARGO REPERCUTIDO CRITERIO DE CAJA","N","","",""},
                {"47700099","IVA REPERCUTIDO CRITERIO DE CAJA","N","","",""},
                {"47700104","04%  INVERSIÓN SUJETO PASIVO REPERCUTIDA","N","","",""},
                {"47700110","10%  INVERSIÓN SUJETO PASIVO REPERCUTIDA","N","","",""},
                {"47700121","21%  INVERSIÓN SUJETO PASIVO REPERCUTIDA","N","","",""},
                {"52080001","DEUDAS POR EFECTOS DESCONTADOS","N","000","",""},
                {"55500000","CUENTA PUENTE COBRO","N","000","",""},
                {"55500001","CUENTA PUENTE PAGO","N","000","",""},
                {"55500002","CUENTA PUENTE REPOSICION/RETIRADA","N","000","",""},
                {"55509999","PARTIDAS PENDIENTES DE APLICACIÓN","N","000","",""},
                {"56100000","DEPÓSITOS RECIBIDOS A CORTO PLAZO","N","000","",""},
                {"57000000","CONTADO","N","000","",""},
                {"57000001","CAJA EFECTIVO","N","000","",""},
                {"57200000","TARJETAS","N","000","",""},
                {"57200001","BANCOS","N","000","",""},
                {"57300001","BANCO MONEDA EXTRANJERA","N","000","",""},
                {"60000001","COMPRAS DE MERCADERÍAS","N","","02","G01"},
                {"60000100","DESCUENTOS S/COMPRA POR PRONTO PAGO","","000","02","G01"},
                {"60300001","COMPRAS PENDIENTES DE FACTURAR","","000","",""},
                {"60500001","PORTES COMPRA","N","","",""},
                {"60600000","DESCUENTO SOBRE COMPRAS POR PRONTO PAGO","N","000","",""},
                {"60800000","DEVOLUCIONES DE COMPRAS","N","","",""},
                {"60900000","RAPPELS POR COMPRAS","N","000","",""},
                {"61000001","VARIACIÓN DE EXISTENCIAS DE MERCADERÍAS","N","","02","G02"},
                {"62600000","GASTOS BANCARIOS","N","","08","G22"},
                {"62600001","GASTOS IMPAGO","N","","08","G22"},
                {"63100001","CANCELACIÓN IVA NO DEDUCIBLE","N","","10","G26"},
                {"63410000","AJUSTES NEGATIVOS EN EL IVA DE ACTIVO CORRIENTE (PRORRATA)","N","","",""},
                {"63420000","AJUSTES NEGATIVOS EN EL IVA DE INVERSIONES (PRORRATA)","N","","",""},
                {"63910000","AJUSTES POSITIVOS EN EL IVA DE ACTIVO CORRIENTE (PRORRATA)","N","","",""},
                {"63920000","AJUSTES POSITIVOS EN EL IVA DE INVERSIONES (PRORRATA)","N","","",""},
                {"64000000","SUELDOS Y SALARIOS","N","","",""},
                {"66800001","DIFERENCIAS NEGATIVAS DE CAMBIO","N","","",""},
                {"70000001","VENTAS DE MERCADERÍAS","N","","18","I01"},
                {"70000100","DESCUENTO S/VENTAS PRONTO PAGO","","000","18","I01"},
                {"70500001","PORTES VENTA","N","","18","I01"},
                {"70600000","DESCUENTO SOBRE VENTAS POR PRONTO PAGO","N","000","",""},
                {"70800000","DEVOLUCIONES DE VENTAS","N","","",""},
                {"70900000","RAPPELS POR VENTAS","N","","",""},
                {"70700001","VENTAS PENDIENTES DE FACTURAR/CONTABILIZAR","","000","",""},
                {"76800001","DIFERENCIAS POSITIVAS DE CAMBIO","N","","",""},
                {"76900001","RECARGO FINANCIERO","N","","19","I07"},
                {"76900002","INGRESOS POR REPERCUSIÓN DE GASTOS DE DEVOLUCIÓN","N","000","19","I07"},
                {"80000001","GASTOS IMPUTADOS A PATRIMONIO NETO","N","000","",""},
                {"90000001","INGRESOS IMPUTADOS A PATRIMONIO NETO","N","000","",""},
        };

        #endregion

        #region "Declaration and Definition of variables"

        /// <summary>
        /// Base path that CreateFolderLog builds the log folder under; if it is empty or
        /// whitespace, logs go to a folder under the system temp path.
        /// </summary>
        public static string _Euroserv = "";

        /// <summary>
        /// Code lengths for the new group; the 8 for accounts matches the eight-character codes in
        /// both account tables above.
        /// </summary>
        public static int _LenCuenta = 8;
        public static int _LenMarca = 2;
        public static int _LenFamilia = 2;
        public static int _LenVendedor = 2;
        public static int _LenAlmacen = 2;

        /// <summary>
        /// Three-character account-group prefixes; for example "430" is the start of the "43000001"
        /// customer account in the default account table.
        /// </summary>
        public static string _PrefijoDeudor3 = "440";
        public static string _PrefijoCli3 = "430";
        public static string _PrefijoPro3 = "400";
        public static string _PrefijoAcr3 = "410";
        public static string _PrefijoBan3 = "572";
        public static string _PrefijoCaj3 = "570";
        public static string _PrefijoCom3 = "600";
        public static string _PrefijoVen3 = "700";

        public static string _Error_Message = "";
        public static bool _Log = true;
        public static string _RutaFicheroLog = "";

        public static string _GrupoPrincipal = "";
        public static string _GrupoOrigen = "";

        /// <summary>
        /// _DbComunesGrOrigen must be set before ObtenerAddonsBase or AddonGrupoOrigen run, because
        /// both build their table names from it with DB.SQLDatabaseReal.
        /// </summary>
        public static string _DbComunesGrOrigen = "";
        public static string _DbEjerGrOrigen = "";
        public static DataTable _dtBdAddonsGrOrigen = new DataTable();

        public static string _CarpetaBackupServidorSql = "";

        // Este es el grupo nuevo.
        public static string _DbComunesGrNuevo = "";
        public static string _DbEjerGrNuevo = "";
        /// <summary>
        /// Empty table until something fills it; as a static, it is shared by every caller in the
        /// process.
        /// </summary>
        public static DataTable _dtBdAddonsGrNuevo = new DataTable();
        public static string _UserPropBdGrNuevo = "Privolia";


        /// <summary>
        /// ActivarOpcflag writes this value to the EMPRESA column, so it must hold the new company
        /// code before that method is called.
        /// </summary>
        public static string _EmpresaGrNuevo = "";
        public static string _NombreEmpresa = "";
        public static string _CifEmpresa = "";

        public static bool _CfgEjerPartiGrNuevo = false;
        public static string _EjerOrigen = "";
        public static string _EjerNuevo = "";
        public static bool _EjerNuevoMarcarPredet = false;
        /// <summary>
        /// Nullable so that an unset fiscal-year boundary stays null rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime? _FechaIniEjerOrigen;
        public static DateTime? _FechaFinEjerOrigen;
        public static DateTime? _FechaIniEjerNuevo;
        public static DateTime? _FechaFinEjerNuevo;
        public static string _SufiBdEjerGrNuevo = "";

        public static bool _ConservarClientes = false;
        public static bool _LongitudesEstandar = false;
        public static bool _ConservarUsuarios = false;

        /// <summary>
        /// Names of the group to delete: one common database name, plus tables listing its year and
        /// add-on databases.
        /// </summary>
        public static string _DbComunesGrBorrar = "";
        public static DataTable _dtBdEjerGrBorrar = new DataTable();
        public static DataTable _dtBdAddonsGrBorrar = new DataTable();


        public static bool _ConservarArticulos = false;
        public static bool _ConservarProveedores = false;

        /*
         Tipo de operativa de creación de grupo se pondrá en memoria para utilizar únicamente durante el proceso de copia y al grabar la configuración de la empresa o grupo.
        */
        public enum TipoOperativaCreacion
        {
            PorCopiaRestauracionBd,
            PorTablas
        }

        /// <summary>
        /// Defaults to creation by database backup and restore until another mode is assigned.
        /// </summary>
        public static TipoOperativaCreacion _TipoOperativaCreacionGrupoEjer = TipoOperativaCreacion.PorCopiaRestauracionBd;

        /// <summary>
        /// Null until assigned; the two counters below start at zero.
        /// </summary>
        public static BackgroundWorker _Worker = null;

        public static int _TotalPasosProgreso = 0;
        public static int _PasoProgreso = 0;

        public static string _CrearGrupoP = "";

        #region "Declaración common Sql and Function"

        /// <summary>
        /// Starts with five fixed add-on names; ObtenerAddonsBase replaces the list only when the
        /// origin group's MODULOS query returns rows.
        /// </summary>
        private static List<string> _AddonsInstal = new List<string>() { "TPV", "LOTES", "AMORTIZA", "INFORAUT", "FACTUCERT" };

        /// <summary>
        /// Static buffer, so a single instance is shared by every caller of the class.
        /// </summary>
        private static StringBuilder _cCadenaLog = new StringBuilder();

        // Utilzamos un diccionario para almacenar el alias de la base de datos y el nombre real
        private static Dictionary<string, string> _oAliasDBCopia = new Dictionary<string, string>();
        /// <summary>
        /// Public alias-to-real-name map for year databases, the counterpart of the private
        /// common-database map above.
        /// </summary>
        public static Dictionary<string, string> _oAliasDBEjerCopia = new Dictionary<string, string>();

        /// <summary>
        /// Schema cache keyed by string; being static, its entries stay in memory for the life of
        /// the process.
        /// </summary>
        public static Dictionary<string, _TableInformationSchema> _dicCacheSchemaCopia = new Dictionary<string, _TableInformationSchema>();

        // En una variable estatica (de una clase estatica) almacenaremos si el grupo origen tiene activo o no cada addon.
        private static Dictionary<string, bool> _oAddonsOrigen = new Dictionary<string, bool>();

        #endregion

        #endregion


        #region "Methods Generic Functions"

        /// <summary>
        /// Fills _AddonsInstal from the origin group's MODULOS table; it returns without a change
        /// if the BASE column does not exist or no rows come back, so the initial five-name list
        /// stays in effect.
        /// </summary>
        private static void ObtenerAddonsBase()
        {
            // Si no existe el campo base suponemos que es versión muy antigua y por tanto no tiene complementos, terminamos.
            if (!DB.SQLExisteCampo("COMUNES", "MODULOS", "BASE"))
                return;

            DataTable dt = new DataTable();
            // Takes every module except EWTOOLS that is marked as base, or is both visible and
            // installed, sorted by name; DB.SQLTrue supplies the boolean literal the database
            // expects.
            DB.SQLExec(@"SELECT nombre " +
                " FROM " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "modulos") + " WHERE nombre != 'EWTOOLS' " +
                " and (base = " + DB.SQLTrue() + " or (visible = " + DB.SQLTrue() + " and instalado = " + DB.SQLTrue() + ")) " +
                " Order by nombre ", ref dt);

            // A null or empty result keeps whatever list is already stored rather than clearing
            // it.
            if (dt == null || dt.Rows.Count == 0)
                return;

            // Replaces the whole list with the trimmed module names, in the query's name order.
            _AddonsInstal = dt.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("nombre").Trim()).ToList();

            if (_AddonsInstal.Count == 0)
                _AddonsInstal = new List<string>() { "TPV", "LOTES", "AMORTIZA", "INFORAUT", "FACTUCERT" };
        }


        /// <summary>
        /// Returns the stored flag if the name has one; only "conceptosfacturables" (any casing) is
        /// looked up and stored, and any other unknown name returns false without storing.
        /// </summary>
        private static bool AddonGrupoOrigen(string tcAddon)
        {
            // Si no está la anotación del addon guardada en la estática
            if (!_oAddonsOrigen.ContainsKey(tcAddon))
            {
                // No siempre tienen que estar los módulos informados en la tabla de módulos del grupo origen, 
                // en este caso el de conceptos no está siempre informado.
                if (tcAddon.ToLower() == "conceptosfacturables")
                {
                    DataTable dt = new DataTable();
                    // Reads the wl_ConceptosFacturables variable from the origin group's VARIABLE
                    // table.
                    DB.SQLExec("select valor from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "VARIABLE") +
                        " where variable = " + DB.SQLString("wl_ConceptosFacturables"), ref dt);
                    // True only when exactly one row is found and its trimmed, upper-cased value
                    // is ".T."; for example " .t. " gives true, while no row or two rows give
                    // false.
                    bool tlValorConceptos = dt != null && dt.Rows.Count == 1 && Convert.ToString(dt.Rows[0]["valor"]).Trim().ToUpper() == ".T.";
                    // The ContainsKey check above prevents a duplicate-key exception here. The key
                    // keeps the caller's casing, so "ConceptosFacturables" and
                    // "conceptosfacturables" are stored as separate entries.
                    _oAddonsOrigen.Add(tcAddon, tlValorConceptos);
                    return tlValorConceptos;
                }
                else
                    return false; // Nunca debe entrar pero por si acaso.
            }
            else
                return _oAddonsOrigen[tcAddon];
        }


        /// <summary>
        /// Sets option tnOpcflag of _EmpresaGrNuevo to tlValor in OPCEMP of the given database. It
        /// looks for the row first, then inserts or updates it, so the row ends up in that state
        /// whether or not it existed before.
        /// </summary>
        private static void ActivarOpcflag(string tcNombreBaseDatos, int tnOpcflag, bool tlValor)
        {
            DataTable dt = new DataTable();
            // The lookup filters on company and option type; the option number is numeric, so it
            // is concatenated without quotes.
            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                " where empresa=" + DB.SQLString(_EmpresaGrNuevo) + " and tipo_opc=" + tnOpcflag.ToString(), ref dt);

            // Si no hay registro
            if (dt.Rows.Count == 0)
            {
                // No row yet: insert one with the boolean literal from DB.SQLTrue or DB.SQLFalse.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                    " (EMPRESA,TIPO_OPC,ESTADO) VALUES (" + DB.SQLString(_EmpresaGrNuevo) + ", " + tnOpcflag.ToString() +
                    ", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ")");
            }
            else
            {
                // One or more rows exist: update the state of every row that matches company and
                // option type.
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " SET ESTADO = " +
                    (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + " WHERE EMPRESA = " + DB.SQLString(_EmpresaGrNuevo) + " AND TIPO_OPC=" + tnOpcflag.ToString());
            }
        }


        /// <summary>
        /// Returns tcTarifaDef when the GESTION TARIFAS table has that code. Otherwise it returns
        /// the first code in codigo order; for example, "X" against codes {"A","G"} gives "A". If
        /// the table is empty or null, the input comes back unchanged, even if it is null.
        /// </summary>
        private static string ObtenerTarifaDefecto(string tcTarifaDef)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabase("GESTION", "TARIFAS") + " order by codigo", ref dt);

            // Si el grupo copia no tiene esa tarifa por defecto, asignamos la tarifa de código G.
            if (dt != null && dt.Rows.Count > 0 && dt.Select("codigo = '" + (tcTarifaDef ?? string.Empty).Replace("'", "''") + "'").Length == 0)
                tcTarifaDef = Convert.ToString(dt.Rows[0]["codigo"]);

            return tcTarifaDef;
        }

        /// <summary>
        /// Returns the raw result of the GRUPO_DEMO lookup in the given group's VARIABLE table; an
        /// empty table means the variable is absent, and the caller reads the value.
        /// </summary>
        private static DataTable GrupoDemo(string tcCodigoGrupo)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT valor FROM " + DB.SQLDatabaseReal(tcCodigoGrupo, "VARIABLE") + " WHERE variable = 'GRUPO_DEMO'", ref dt);
            return dt;
        }

        /// <summary>
        /// Builds the path _Euroserv\LOGS\Sage50GruposEmpresa, falls back to that same subfolder
        /// under the temp path, and as a last resort uses the temp path itself.
        /// </summary>
        private static string CreateFolderLog()
        {
            string tcFolderLog = string.Empty;

            string tcPath = _Euroserv.Trim();
            if (!string.IsNullOrWhiteSpace(tcPath))
            {
                tcFolderLog = Path.Combine(tcPath, "LOGS");
                // Each level is created in turn; CreateDirectory does nothing when the folder
                // already exists.
                CreateFolder(tcFolderLog);

                tcFolderLog = Path.Combine(tcFolderLog, "Sage50GruposEmpresa");
                CreateFolder(tcFolderLog);

                // CreateFolder reports failure through its result and Registrar_Error instead of
                // throwing, so the folder's existence is checked directly before it is used.
                if (Directory.Exists(tcFolderLog))
                    return tcFolderLog;
            }

            // Reached when _Euroserv is blank or its log folder could not be created.
            tcFolderLog = Path.Combine(Path.GetTempPath(), "Sage50GruposEmpresa");

            CreateFolder(tcFolderLog);

            // En caso de no poder crearla, solución de emergencia
            if (!Directory.Exists(tcFolderLog))
                tcFolderLog = Path.GetTempPath();

            return tcFolderLog;
        }


        /// <summary>
        /// Creates the folder and its missing parents. Any exception, including the
        /// ArgumentException that the default empty path causes, is passed to Registrar_Error with
        /// the folder name and returns false rather than being thrown.
        /// </summary>
        private static bool CreateFolder(string tcFolder = "")
        {
            bool tlReturn = true;

            try
            {
                Directory.CreateDirectory(tcFolder);
            }
            catch (Exception ex)
            {
                // Wraps the original message in a new exception, so the error passed on carries
                // the folder path but not the original exception object or stack trace.
                Registrar_Error(new Exception("Error al crear la carpeta " + tcFolder + " (" + ex.Message + ")"));
                tlReturn = false;
            }

            return tlReturn;
        }

        #endregion
    }
}
