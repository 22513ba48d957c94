/*
 * Reads and writes the offline synchronisation configuration: variables, priority and control
 * tables, branch lookups, delete-net entries and mail settings. Two data paths coexist:
 * repositories on the injected unit of work (variables, tabnetconf, prioridad, deletenet),
 * committed with SaveChanges, and SQL text built by concatenation and run through DB.SQLExec
 * against tables resolved by DB.SQLDatabase("OFFLINE", ...). Several checks ask the variables
 * repository whether the install is central or branch and pick the query from the answer. The
 * ConstruirFiltro methods take a filter template holding {TABLA}, {ALMACEN}, {LETRA} or {CAJA}
 * placeholders and swap one clause for an OR list of the branch's warehouses, series or tills,
 * such as the lists the Obtener...Sucursal lookups return. Disposing this object disposes the unit
 * of work, so it owns that instance.
 */
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.DataAccess.Model;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;



namespace gardenix.offline.DataAccess
{
    /// <summary>
    ///
    ///  El nom de la classe SCHEMA que hereta de BaseDA i que contindra els Selects a la BDD de la taula corresponent.
    /// </summary>

    public class OfflineConfigDA : BaseDA, IOfflineConfigDA
    {
        /// <summary>
        /// Source of every repository used here; Dispose disposes it, so any other holder of the
        /// same instance loses it as well.
        /// </summary>
        private readonly IOfflineUnitOfWork _offlineUnitOfWork;

        /// <summary>
        /// The unit of work is stored as given; every repository-based method reads from it.
        /// </summary>
        public OfflineConfigDA(IOfflineUnitOfWork offlineUnitOfWork)
        {
            _offlineUnitOfWork = offlineUnitOfWork;
        }

        /// <summary>
        /// Runs the disposal path when the object is collected without Dispose having been called;
        /// an explicit Dispose suppresses this.
        /// </summary>
        ~OfflineConfigDA()
        {
            Dispose(false);
        }

        #region Implements IDisposable

        /// <summary>
        /// Guard flag set after the first disposal, whichever path triggered it.
        /// </summary>
        private bool isDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            // Once disposal has run explicitly, the finalizer is removed from the queue and never
            // runs.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isFinilizing)
        {
            // A second call returns here, so the unit of work is disposed at most once.
            if (isDisposed)
            {
                return;
            }

            _offlineUnitOfWork.Dispose();
            isDisposed = true;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Delegates to the variables repository; idConf 0 is the same configuration slot that
        /// GetVariablesPorCodigoONombre filters on.
        /// </summary>
        public string GetValorVariable(EnumVariables variable, int idConf = 0)
        {
            return _offlineUnitOfWork.VariablesRepository.GetValorVariable(variable, idConf);
        }

        /// <summary>
        /// Writes through the repository and commits at once, so each call is its own save.
        /// </summary>
        public void InsertOrUpdateVariable(EnumVariables variable, string valor, string tipo, int idconf = 0)
        {

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(variable, valor, tipo, idconf);
            // Without SaveChanges the insert or update would stay pending in the unit of work and
            // never reach the database.
            _offlineUnitOfWork.SaveChanges();
        }
        #endregion


        #region CTR_DOC

        /// <summary>
        /// Método que comprueba si es Central o Sucursal para sacar la configuración del CTR_DOC.
        /// true => si es Central o Sucursal
        /// false => si es Off_Line
        /// </summary>
        /// <returns></returns>
        public bool ComprobarConfigCentralSucursal()
        {
            // Starts false, so a missing TIPOOFFLINE row, an empty value or any value other than
            // the two accepted ones all return false.
            bool ret = false;
            DataTable dt = new DataTable();

            // Reads TIPOOFFLINE with raw SQL rather than the variables repository; only the first
            // returned row is examined.
            DB.SQLExec("SELECT variable, valor  FROM " + DB.SQLDatabase("OFFLINE", "VARIABLES") + " WHERE variable = 'TIPOOFFLINE'", ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Trimming lets padded stored values such as "CENTRAL   " still match; the
                // comparison below stays case-sensitive.
                string retorno = dt.Rows[0]["valor"].ToString().Trim();

                if (!String.IsNullOrEmpty(retorno))
                {
                    if (retorno == "CENTRAL" || retorno == "SUCURSAL") { ret = true; }
                }
            }

            return ret;
        }

        /// <summary>
        /// Método que comprueba si es Central o Sucursal, recibe como parámetro TIPOOFFLINE para comprobar si es CENTRAL o SUCURSAL
        /// </summary>
        /// <returns></returns>
        public bool ComprobarSiCentralSucursal(string lcCentralSucursal)
        {
            // Same lookup as ComprobarConfigCentralSucursal, but the accepted value is the
            // caller's: passing "SUCURSAL" returns true only when the stored, trimmed TIPOOFFLINE
            // equals "SUCURSAL" exactly.
            bool ret = false;
            string lcBD = DB.SQLDatabase("OFFLINE", "VARIABLES");
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT variable, valor FROM " + lcBD + " WHERE variable = 'TIPOOFFLINE'", ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                string retorno = dt.Rows[0]["valor"].ToString().Trim();

                // The IsNullOrEmpty check means an empty stored value never matches, even when the
                // caller passes an empty string.
                if (!string.IsNullOrEmpty(retorno) && retorno == lcCentralSucursal) { ret = true; }
            }
            return ret;
        }


        /// <summary>
        /// Método para sacar las variables por nombre o código de sucursal
        /// </summary>
        /// <returns></returns>
        public DataTable GetVariablesPorCodigoONombre()
        {
            // Returns the raw rows for CODIGOSUCURSAL and NOMBRESUCURSAL at idconf 0; there can be
            // zero, one or two, and the query sets no order, so callers must tell them apart by
            // the variable column.
            string lcBD = DB.SQLDatabase("OFFLINE", "VARIABLES");
            DataTable dt = new DataTable();
            string variableCodigo = "CODIGOSUCURSAL";
            string variableNombre = "NOMBRESUCURSAL";

            DB.SQLExec("SELECT variable, valor FROM " + lcBD
                                                      + " WHERE"
                                                      + " (variable = " + DB.SQLString(variableCodigo)
                                                      + " OR variable = " + DB.SQLString(variableNombre)
                                                      + ") AND idconf = 0 ", ref dt);

            return dt;
        }

        /// <summary>
        /// Comprueba si hay registros para el ctr_datos, con esto obtendremos la siguiente configuración:
        /// Si la condición es true => Los documentos de config OFFLINETABREL se traspasan a la sucursal varía únicamente si en el registro
        /// de la tabla de control hay registros para la tabla y el documento que se a ha modificado
        /// Si la condición es false => La configuración del documento es de prioridad 'Base' o 'Central' por igual, así que comprobaremos si se ha modificado un documento
        /// para mandar el registro de tabla de control, ya que para este caso hay que mandarlo siempre.
        /// </summary>
        /// <param name="lisTabrels">tablas</param>
        /// <returns></returns>
        public bool CondicionControlDocumentos(List<string> lisTabrels)
        {
            bool lcRetorno = false;
            // The central/branch answer picks which ctrl_datos value, besides 0, is accepted
            // below.
            bool esCentral = _offlineUnitOfWork.VariablesRepository.EsCentral();
            string operadorLogico = string.Empty;

            DataTable dt = new DataTable();

            // For a central install the filter accepts ctrl_datos 1 or 0, otherwise 2 or 0; the
            // table is aliased as a.
            string lcSQL = " SELECT a.idtabrel FROM " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + " a " + Environment.NewLine +
                            " WHERE (a.ctrl_datos = " + ((esCentral) ? "1" : "2") + " OR a.ctrl_datos = 0) ";
            // Callers must pass at least one table, since the parenthesised group is emitted even
            // when the loop adds nothing.
            lcSQL += " AND ( ";

            // Builds an OR list of the given idtabrel values; ["A","B"] yields "( a.idtabrel = A
            // OR a.idtabrel = B )" with each value quoted by DB.SQLString.
            foreach (var tabrel in lisTabrels)
            {
                lcSQL += operadorLogico + " a.idtabrel = " + DB.SQLString(tabrel);
                // The separator is empty for the first item and " OR " from then on, so no leading
                // OR is produced.
                operadorLogico = " OR ";
            }

            lcSQL += " ) ";

            DB.SQLExec(lcSQL, ref dt);

            // True as soon as one priority row matches any of the tables.
            if (dt != null && dt.Rows.Count > 0) { lcRetorno = true; }

            return lcRetorno;
        }

        /// <summary>
        /// Comprueba si la prioridad es base o central
        /// </summary>
        /// <param name="lisTabrels"></param>
        /// <returns></returns>
        public bool CondicionPrioridadDocumentos(List<string> lisTabrels)
        {
            bool lcRetorno = false;
            // Uses the opposite ctrl_datos mapping to CondicionControlDocumentos and never accepts
            // 0.
            bool esCentral = _offlineUnitOfWork.VariablesRepository.EsCentral();
            string operadorLogico = string.Empty;

            DataTable dt = new DataTable();
            // Central looks for ctrl_datos 2, branch for 1; a table whose only row has ctrl_datos
            // 0 is true in CondicionControlDocumentos but false here.
            string lcSQL = " SELECT idtabrel FROM " + DB.SQLDatabase("OFFLINE", "PRIORIDAD") + Environment.NewLine +
                            " WHERE ctrl_datos = " + ((esCentral) ? "2" : "1");

            // Same OR-list construction as CondicionControlDocumentos, without the table alias; an
            // empty list still needs at least one table.
            lcSQL += " AND ( ";

            foreach (var tabrel in lisTabrels)
            {
                lcSQL += operadorLogico + " idtabrel = " + DB.SQLString(tabrel);
                operadorLogico = " OR ";
            }

            lcSQL += " ) ";

            DB.SQLExec(lcSQL, ref dt);

            // Returns true when any listed table has a row with the selected ctrl_datos value.
            if (dt != null && dt.Rows.Count > 0) { lcRetorno = true; }

            return lcRetorno;
        }


        /// <summary>
        /// Comprueba si en la tabla de control hay registros para la tabla y el documento que se a ha modificado.
        /// </summary>
        /// <param name="tcTabla">Nombre de tabla real</param>
        /// <param name="tcEmpresa">Clave de empresa</param>
        /// <param name="tcNumero"></param>
        /// <param name="tcCampo3">Campo que va ha ser una clave</param>
        /// <param name="tcValor3">Valor de la clave para obtener más concernencia</param>
        /// <param name="seleccionarIdTabrel"></param>
        /// <returns></returns>
        public DataTable GetRegistrosTablaControl(string tcTabla, string tcEmpresa, string tcNumero, string tcCampo3, string tcValor3, bool seleccionarIdTabrel = false)
        {
            // The exercise comes from the global variable wc_any, so results are limited to the
            // exercise current in the session.
            string lcEjercicioGerencia = EW_GLOBAL._GetVariable("wc_any").ToString();
            string lcSQL = "SELECT origen ";
            DataTable dt = new DataTable();

            // When requested, idtabrel is added as a second column after origen.
            if (seleccionarIdTabrel)
            {
                lcSQL += ", idtabrel ";
            }

            // Filters by company, document number and exercise, and skips rows whose origen is
            // blank; tcTabla is resolved in the OFFLINE database.
            lcSQL += " FROM " + DB.SQLDatabase("OFFLINE", tcTabla) + @"
                         WHERE empresa = " + DB.SQLString(tcEmpresa) + @" 
                            AND numero = " + DB.SQLString(tcNumero) + @"
                            AND ejercicio = " + DB.SQLString(lcEjercicioGerencia) + @"
                            AND origen <> ''";

            // tcCampo3 is spliced in as a column name; the extra condition is only added when it
            // is non-blank, otherwise tcValor3 is ignored.
            lcSQL += (!String.IsNullOrWhiteSpace(tcCampo3)) ? " AND " + tcCampo3 + "  = " + DB.SQLString(tcValor3) : "";

            DB.SQLExec(lcSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Comprueba si en la tabla de control hay registros para la tabla y el documento que se a ha modificado.
        /// </summary>
        /// <param name="tcTabla">Nombre de tabla real.</param>
        /// <param name="toDiccionarioClaves">Campos y valores de las claves.</param>
        /// <param name="seleccionarIdTabrel"></param>
        /// <returns></returns>
        public DataTable GetRegistrosTablaControl(string tcTabla, Dictionary<string, string> toDiccionarioClaves, bool seleccionarIdTabrel = false)
        {
            // Unlike the other overload, no exercise filter is applied; every key in the
            // dictionary becomes an equality condition.
            string lcSQL = "SELECT origen ";
            DataTable dt = new DataTable();

            if (seleccionarIdTabrel)
            {
                lcSQL += ", idtabrel ";
            }

            // The fixed origen condition means the WHERE clause always exists, so each key can
            // simply be prefixed with AND.
            lcSQL += " FROM " + DB.SQLDatabase("OFFLINE", tcTabla) + @" 
                         WHERE origen <> '' ";

            // Keys are used as column names, values are quoted with DB.SQLString; an empty
            // dictionary returns every row with a non-blank origen.
            foreach (KeyValuePair<string, string> tcValues in toDiccionarioClaves)
            {
                lcSQL += " AND " + tcValues.Key + " = " + DB.SQLString(tcValues.Value);
            }

            DB.SQLExec(lcSQL, ref dt);

            return dt;
        }

        /// <summary>
        /// Same query as GetRegistrosTablaControl with string keys, reduced to whether any row
        /// exists.
        /// </summary>
        public bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves)
        {
            bool retorno = false;
            string lcSQL;
            DataTable dt = new DataTable();
            lcSQL = " SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + " WHERE origen <> '' ";
            foreach (KeyValuePair<string, string> tcValues in toDiccionarioClaves)
            {
                lcSQL += " AND " + tcValues.Key + " = " + DB.SQLString(tcValues.Value);
            }

            DB.SQLExec(lcSQL, ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                retorno = true;
            }
            return retorno;
        }

        /// <summary>
        /// Typed variant: string and DateTime values are quoted, int values are written as numbers,
        /// and null values are skipped.
        /// </summary>
        public bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioClaves)
        {
            bool retorno = false;
            string lcSQL;
            DataTable dt = new DataTable();
            lcSQL = " SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + " WHERE origen <> '' ";
            foreach (KeyValuePair<string, dynamic> tcValues in toDiccionarioClaves)
            {
                // Skipping nulls widens the filter: {"empresa":"01","linea":3,"serie":null} gives
                // "origen <> '' AND empresa = '01' AND linea = 3".
                if (tcValues.Value == null) continue;
                if (tcValues.Value.GetType() == typeof(string) || tcValues.Value.GetType() == typeof(DateTime))
                {
                    lcSQL += " AND " + tcValues.Key + " = " + DB.SQLString((tcValues.Value));

                }
                // Types other than string, DateTime and int add no condition, so such keys also
                // leave the filter wider.
                if (tcValues.Value.GetType() == typeof(int))
                {
                    lcSQL += " AND " + tcValues.Key + " = " + Convert.ToInt32((tcValues.Value)).ToString();
                }
            }

            DB.SQLExec(lcSQL, ref dt);

            // True when at least one matching row exists.
            if (dt != null && dt.Rows.Count > 0)
            {
                retorno = true;
            }
            return retorno;
        }

        /// <summary>
        /// Busqueda en la tabla de control manten.
        /// </summary>
        /// <param name="tcTablaCtrl"></param>
        /// <param name="toDiccionarioClaves"></param>
        /// <returns></returns>
        [Obsolete("Obsolete")]
        public DataTable Find(string tcTablaCtrl, Dictionary<string, object> toDiccionarioClaves)
        {
            string lcSQL;
            DataTable dt = new DataTable();

            // Tracks whether the next condition opens the WHERE clause or continues it with AND;
            // an empty dictionary returns the whole table.
            bool onefilter = true;
            lcSQL = " SELECT * FROM " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + " ";
            foreach (KeyValuePair<string, dynamic> tcValues in toDiccionarioClaves)
            {

                if (onefilter)
                {
                    lcSQL += " WHERE ";
                    onefilter = false;
                }
                else
                {
                    lcSQL += " AND ";
                }

                // Quoting follows the same type rules as RevisarTablaControl: string and DateTime
                // through DB.SQLString, int as a plain number.
                if (tcValues.Value.GetType() == typeof(string) || tcValues.Value.GetType() == typeof(DateTime))
                {
                    lcSQL += tcValues.Key + " = " + DB.SQLString((tcValues.Value));
                }
                if (tcValues.Value.GetType() == typeof(int))
                {
                    lcSQL += tcValues.Key + " = " + Convert.ToInt32((tcValues.Value)).ToString();
                }
            }

            DB.SQLExec(lcSQL, ref dt);

            return dt;
        }

        /// <summary>
        /// Builds the column list and the value list in the same loop iteration, so each column
        /// stays aligned with its value in dictionary order.
        /// </summary>
        public bool InsertTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioDatos)
        {
            string campos = string.Empty;
            string valores = string.Empty;
            bool primero = true;

            foreach (KeyValuePair<string, dynamic> DatosValor in toDiccionarioDatos)
            {

                // Commas are added before every pair except the first, e.g.
                // {"codigo":"X","orden":2} gives "(codigo, orden) VALUES(X, 2)" with X quoted.
                if (!primero)
                {
                    campos += ", ";
                    valores += ", ";
                }
                else
                {
                    primero = false;
                }

                campos += DatosValor.Key;
                // string and DateTime values are quoted with DB.SQLString; int values are written
                // as digits.
                if (DatosValor.Value.GetType() == typeof(string) || DatosValor.Value.GetType() == typeof(DateTime))

                {
                    valores += DB.SQLString((DatosValor.Value));

                }
                if (DatosValor.Value.GetType() == typeof(int))
                {
                    valores += Convert.ToInt32((DatosValor.Value)).ToString();
                }

            }

            // Returns whatever DB.SQLExec reports for the INSERT.
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("OFFLINE", tcTablaCtrl) + " (" + campos + ") VALUES(" + valores + ")");
        }
        /// <summary>
        /// Always filters on one code column: campoCodigo when non-blank, otherwise codigo;
        /// ejercicio and campo3 only add conditions when given.
        /// </summary>
        public bool DeleteTablaControlManten(string tabla, string valorCodigo, string campoCodigo = "codigo", string ejercicio = "",
                                                string campo3 = "", string valor3 = "")
        {
            var sql = "DELETE FROM " + DB.SQLDatabase("OFFLINE", tabla);
            string filtroWhere;

            if (!string.IsNullOrWhiteSpace(campoCodigo))
            {
                filtroWhere = " WHERE " + campoCodigo + " = " + DB.SQLString(valorCodigo);
            }
            else
            {
                // With the defaults, a call for "A1" runs DELETE ... WHERE codigo = A1 with the
                // value quoted by DB.SQLString.
                filtroWhere = " WHERE codigo = " + DB.SQLString(valorCodigo);
            }

            if (!string.IsNullOrWhiteSpace(ejercicio))
            {
                // Adding the exercise narrows the delete to rows of that exercise only.
                filtroWhere = filtroWhere + " AND ejercicio = " + DB.SQLString(ejercicio) + " ";
            }
            if (!string.IsNullOrWhiteSpace(campo3))
            {
                // campo3 is spliced as a column name and paired with valor3; a blank campo3 leaves
                // valor3 unused.
                filtroWhere = filtroWhere + " AND " + campo3 + " = " + DB.SQLString(valor3);
            }
            sql += filtroWhere;
            return DB.SQLExec(sql);
        }

        /// <summary>
        /// Conditions come from CamposFiltro entries; entries with a blank field name are skipped
        /// and the rest are joined with AND.
        /// </summary>
        public bool DeleteTablaControlManten(string tabla, List<CamposFiltro> listaCamposFiltro)
        {
            var sql = "DELETE FROM " + DB.SQLDatabase("OFFLINE", tabla);
            string filtroWhere = String.Empty;
            bool primero = true;
            foreach (var camposFiltro in listaCamposFiltro)
            {
                string campo = camposFiltro.campo;
                if (!string.IsNullOrWhiteSpace(campo))
                {
                    if (primero)
                    {
                        filtroWhere = " WHERE ";
                        primero = false;
                    }
                    else
                    {
                        filtroWhere += " AND ";
                    }
                    // Values are typed as in the dictionary overloads: string and DateTime quoted,
                    // int written as digits.
                    if (camposFiltro.valor.GetType() == typeof(string) || camposFiltro.valor.GetType() == typeof(DateTime))
                    {
                        filtroWhere = filtroWhere + campo + " = " + DB.SQLString(camposFiltro.valor);


                    }
                    if (camposFiltro.valor.GetType() == typeof(int))
                    {
                        filtroWhere = filtroWhere + campo + " = " + Convert.ToInt32((camposFiltro.valor)).ToString();
                    }
                }
            }
            sql += filtroWhere;
            return DB.SQLExec(sql);
        }


        /// <summary>
        /// Each dictionary pair becomes an equality condition joined with AND, using the same type
        /// rules as InsertTablaControl.
        /// </summary>
        public bool DeleteTablaControlManten(string tabla, Dictionary<string, object> toDiccionarioClaves)
        {
            var sql = "DELETE FROM " + DB.SQLDatabase("OFFLINE", tabla);

            string filtroWhere = String.Empty;
            bool primero = true;

            foreach (KeyValuePair<string, dynamic> DatosCampoValor in toDiccionarioClaves)
            {
                if (primero)
                {
                    filtroWhere = " WHERE ";
                    primero = false;
                }
                else
                {
                    filtroWhere += " AND ";
                }
                if (DatosCampoValor.Value.GetType() == typeof(string) || DatosCampoValor.Value.GetType() == typeof(DateTime))
                {
                    filtroWhere = filtroWhere + DatosCampoValor.Key + " = " + DB.SQLString((DatosCampoValor.Value));


                }
                if (DatosCampoValor.Value.GetType() == typeof(int))
                {
                    filtroWhere = filtroWhere + DatosCampoValor.Key + " = " + Convert.ToInt32((DatosCampoValor.Value)).ToString();
                }

            }
            sql += filtroWhere;
            return DB.SQLExec(sql);
        }


        /// <summary>
        /// Obtiene las claves y el guid_id de los registros que cumplen la condición.
        /// </summary>
        /// <param name="bd"></param>
        /// <param name="table"></param>
        /// <param name="keys"></param>
        /// <param name="cWhere"></param>
        /// <returns></returns>
        public DataTable GetOriginals(string bd, string table, string keys, string cWhere)
        {
            DataTable dt = new DataTable();
            // keys is a comma-separated column list and cWhere a complete condition, both spliced
            // verbatim; guid_id is always appended, and bd selects the database instead of the
            // fixed OFFLINE.
            DB.SQLExec("Select " + keys + ", guid_id from " + DB.SQLDatabase(bd, table) + " where " + cWhere, ref dt);
            return dt;
        }

        #endregion

        #region constructors frames



        /// <summary>
        /// Registra o actualiza el control de riesgo del cliente en la sucursal.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcCliente"></param>
        public void ActualizarTablaActRiesgo(string tcEmpresa, string tcCliente)
        {

            // A blank client code does nothing, and the work only runs on a branch install.
            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                if (_offlineUnitOfWork.VariablesRepository.EsSucursal())
                {
                    // Matches the client's row for the company created today; the same filter is
                    // reused by both statements below.
                    string filtroAdicional = " WHERE EMPRESA = " + SQLString(tcEmpresa) + " AND CODIGO = " +
                                             SQLString(tcCliente) +
                                             " AND CAST(CREATED AS Date) = CAST(GETDATE() AS Date) ";

                    // One SQL batch: if today's row exists its MODIFIED is set to CREATED,
                    // otherwise a row is inserted with only EMPRESA and CODIGO supplied.
                    DB.SQLExec(" IF EXISTS " + Environment.NewLine +
                                 " ( SELECT * FROM " + DB.SQLDatabase("OFFLINE", "ACTRIESGO") + filtroAdicional + " ) " + Environment.NewLine +
                                 " BEGIN " + Environment.NewLine +
                                 " Update " + DB.SQLDatabase("OFFLINE", "ACTRIESGO") + " Set MODIFIED = CREATED " + filtroAdicional + Environment.NewLine +
                                 " END " + Environment.NewLine +
                                 " ELSE " + Environment.NewLine +
                                 " BEGIN" + Environment.NewLine +
                                 " INSERT INTO " + DB.SQLDatabase("OFFLINE", "ACTRIESGO") + "  (EMPRESA,CODIGO)  VALUES (" + DB.SQLString(tcEmpresa) + ", " + DB.SQLString(tcCliente) + ")  END ");

                    // The cutoff is today minus six months, compared against MODIFIED.
                    DateTime fechaLhm = DateTime.Today;
                    fechaLhm = fechaLhm.AddMonths(-6);
                    // The delete keeps the today filter, so it only touches rows created today
                    // whose MODIFIED is older than the cutoff.
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "ACTRIESGO") + filtroAdicional + " AND MODIFIED < " + DB.SQLString(fechaLhm));
                }
            }


        }

        #endregion



        #region Objetos Central y Sucursal


        /// <summary>
        /// Obtiene los registros de almacenes de la tabla SUCURALM en funcion de la sucursal
        /// </summary>
        /// <returns></returns>
        public List<string> ObtenerAlmacenesSucursal(string tcSucursal)
        {
            // Returns an empty list when the branch has no warehouses, which
            // ConstruirFiltroAlmacen turns into a never-true 1 = 2 filter.
            List<string> listAlmacenesSucursal = new List<string>();
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT almacen FROM " + DB.SQLDatabase("OFFLINE", "SUCURALM")
                                                        + " WHERE sucursal =" + DB.SQLString(tcSucursal), ref dt);

            foreach (DataRow row in dt.Rows)
            {
                // ToString turns a DBNull value into an empty string rather than skipping the row.
                listAlmacenesSucursal.Add(row["almacen"].ToString());
            }

            return listAlmacenesSucursal;
        }

        /// <summary>
        /// Same pattern as ObtenerAlmacenesSucursal on SUCURLET, returning the letra column; feeds
        /// ConstruirFiltroLetra.
        /// </summary>
        public List<string> ObtenerSeriesSucursal(string tcSucursal)
        {
            List<string> listSeriesSucursal = new List<string>();
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT letra FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET")
                                    + " WHERE sucursal = " + DB.SQLString(tcSucursal), ref dt);

            foreach (DataRow row in dt.Rows)
            {
                listSeriesSucursal.Add(row["letra"].ToString());
            }

            return listSeriesSucursal;
        }

        /// <summary>
        /// Same pattern on SUCURCAJA, returning the caja column; feeds ConstruirFiltroCaja.
        /// </summary>
        public List<string> ObtenerCajasSucursal(string tcSucursal)
        {
            List<string> listCajasSucursal = new List<string>();
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT caja FROM " + DB.SQLDatabase("OFFLINE", "SUCURCAJA")
                                    + " WHERE sucursal = " + DB.SQLString(tcSucursal), ref dt);

            foreach (DataRow row in dt.Rows)
            {
                listCajasSucursal.Add(row["caja"].ToString());
            }

            return listCajasSucursal;
        }

        /// <summary>
        /// Constructor del filtro del almacen para los registros the la tabla de control
        /// </summary>
        /// <param name="listAlmacenesSucursal"></param>
        /// <returns></returns>
        public String ConstruirFiltroAlmacen(string tcFiltrePrincipal, string tcSucursal, List<string> listAlmacenesSucursal, string lcTabla)
        {
            string filtroAlmPrincipal = "";
            string filtroAlmPrincipalExtra = "";
            string filtroAlmacenesExistentes = "";
            int pos;


            // Templates without {ALMACEN} are returned unchanged.
            if (tcFiltrePrincipal.Contains("{ALMACEN}"))
            {
                // The table name chooses which warehouse clause the template must contain; if that
                // exact text is missing, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                switch (lcTabla)
                {
                    case "PEDINT_C":
                    case "PEDINT_D":
                    case "PEDINT_LIN":
                    case "PEDINT_REG":
                        // For internal order tables the clause covers both destination and initial
                        // warehouse; everything before it becomes the prefix.
                        filtroAlmPrincipalExtra = tcFiltrePrincipal.Substring(0, tcFiltrePrincipal.IndexOf("{TABLA}ALMADEST={ALMACEN}"));
                        filtroAlmPrincipal = "{TABLA}ALMADEST={ALMACEN} OR {TABLA}ALMAINI={ALMACEN}";
                        pos = tcFiltrePrincipal.IndexOf("{TABLA}ALMADEST={ALMACEN} OR {TABLA}ALMAINI={ALMACEN}");
                        break;
                    case "C_ALBATR":
                    case "D_ALBATR":
                    case "TRASPSER":
                    case "LTALBTR":
                        // Transfer tables use destination and origin warehouse columns instead.
                        filtroAlmPrincipalExtra = tcFiltrePrincipal.Substring(0, tcFiltrePrincipal.IndexOf("{TABLA}ALMDEST={ALMACEN}"));
                        filtroAlmPrincipal = "{TABLA}ALMDEST={ALMACEN} OR {TABLA}ALMORIG={ALMACEN}";
                        pos = tcFiltrePrincipal.IndexOf("{TABLA}ALMDEST={ALMACEN} OR {TABLA}ALMORIG={ALMACEN}");
                        break;
                    default:
                        // All other tables use a single ALMACEN column.
                        filtroAlmPrincipalExtra = tcFiltrePrincipal.Substring(0, tcFiltrePrincipal.IndexOf("{TABLA}ALMACEN={ALMACEN}"));
                        filtroAlmPrincipal = "{TABLA}ALMACEN={ALMACEN}";
                        pos = tcFiltrePrincipal.IndexOf("{TABLA}ALMACEN={ALMACEN}");
                        break;
                }

                // The suffix starts right after the matched clause, so the rest of the template is
                // kept as is.
                var filtroAlmPrincipalExtra2 = tcFiltrePrincipal.Substring(pos + filtroAlmPrincipal.Length);

                // Builds the replacement with the same table grouping; for the default group
                // ["01","02"] gives "({TABLA}ALMACEN = 01 OR {TABLA}ALMACEN = 02)" with values
                // quoted.
                switch (lcTabla)
                {
                    case "PEDINT_C":
                    case "PEDINT_D":
                    case "PEDINT_LIN":
                    case "PEDINT_REG":
                        if (listAlmacenesSucursal.Count > 0)
                        {
                            filtroAlmacenesExistentes = string.Empty;

                            for (int i = 0; i < listAlmacenesSucursal.Count; i++)
                            {
                                if (i == 0)
                                {
                                    filtroAlmacenesExistentes = "(";
                                }
                                else
                                {
                                    filtroAlmacenesExistentes += " OR ";
                                }
                                // Each warehouse adds both columns, so one warehouse W gives
                                // "({TABLA}ALMADEST = W OR {TABLA}ALMAINI = W)".
                                filtroAlmacenesExistentes = filtroAlmacenesExistentes + "{TABLA}ALMADEST = " + DB.SQLString(listAlmacenesSucursal[i]) + " OR {TABLA}ALMAINI = " + DB.SQLString(listAlmacenesSucursal[i]);

                            }
                            filtroAlmacenesExistentes += ")";
                        }
                        else
                        {
                            // With no warehouses the clause becomes 1 = 2, which is never true, so
                            // no row passes this part of the filter.
                            filtroAlmacenesExistentes += " 1 = 2 ";
                        }
                        break;

                    case "C_ALBATR":
                    case "D_ALBATR":
                    case "TRASPSER":
                    case "LTALBTR":
                        filtroAlmacenesExistentes = string.Empty;
                        if (listAlmacenesSucursal.Count > 0)
                        {
                            for (int i = 0; i < listAlmacenesSucursal.Count; i++)
                            {
                                if (i == 0)
                                {
                                    filtroAlmacenesExistentes = "(";
                                }
                                else
                                {
                                    filtroAlmacenesExistentes += " OR ";
                                }
                                filtroAlmacenesExistentes = filtroAlmacenesExistentes + "{TABLA}ALMDEST = " + DB.SQLString(listAlmacenesSucursal[i]) + " OR {TABLA}ALMORIG = " + DB.SQLString(listAlmacenesSucursal[i]);

                            }
                            filtroAlmacenesExistentes += ")";
                        }
                        else
                        {
                            filtroAlmacenesExistentes += " 1 = 2 ";
                        }
                        break;
                    default:
                        filtroAlmacenesExistentes = string.Empty;
                        if (listAlmacenesSucursal.Count > 0)
                        {
                            for (int i = 0; i < listAlmacenesSucursal.Count; i++)
                            {
                                if (i == 0)
                                {
                                    filtroAlmacenesExistentes = "(";
                                }
                                else
                                {
                                    filtroAlmacenesExistentes += " OR ";
                                }
                                filtroAlmacenesExistentes = filtroAlmacenesExistentes + "{TABLA}ALMACEN = " + DB.SQLString(listAlmacenesSucursal[i]);

                            }
                            filtroAlmacenesExistentes += ")";
                        }
                        else
                        {
                            filtroAlmacenesExistentes += " 1 = 2 ";
                        }
                        break;
                }


                // Prefix, replacement and suffix are joined; {TABLA} placeholders are left in
                // place in the result.
                tcFiltrePrincipal = filtroAlmPrincipalExtra + filtroAlmacenesExistentes + filtroAlmPrincipalExtra2;


            }
            return tcFiltrePrincipal;

        }

        /// <summary>
        /// Constructor del filtro de la serie (letra) para los registros the la tabla de control
        /// </summary>
        /// <param name="listLetrasSucursal"></param>
        /// <returns></returns>
        public String ConstruirFiltroLetra(string tcFiltrePrincipal, string tcSucursal, List<string> listLetrasSucursal)
        {
            var pos = 0;
            string filtroLetraPrincipal = "";
            string filtroLetraPrincipalExtra = "";


            // Templates without {LETRA} come back unchanged; with it, the exact text
            // {TABLA}LETRA={LETRA} must be present or Substring throws.
            if (tcFiltrePrincipal.Contains("{LETRA}"))
            {
                filtroLetraPrincipalExtra = tcFiltrePrincipal.Substring(0, tcFiltrePrincipal.IndexOf("{TABLA}LETRA={LETRA}"));
                filtroLetraPrincipal = "{TABLA}LETRA={LETRA}";
                // Only the first occurrence of the clause is replaced.
                pos = tcFiltrePrincipal.IndexOf("{TABLA}LETRA={LETRA}");
                var filtroLetraPrincipalExtra2 = tcFiltrePrincipal.Substring(pos + filtroLetraPrincipal.Length);

                filtroLetraPrincipal = "";
                if (listLetrasSucursal.Count > 0)
                {
                    for (int i = 0; i < listLetrasSucursal.Count; i++)
                    {
                        if (i == 0)
                        {
                            // ["A","B"] yields " ({TABLA}letra = A OR {TABLA}letra = B)" with
                            // values quoted by DB.SQLString.
                            filtroLetraPrincipal = " ({TABLA}letra = " + DB.SQLString(listLetrasSucursal[i]);
                        }
                        else
                        {
                            filtroLetraPrincipal = filtroLetraPrincipal + " OR {TABLA}letra = " + DB.SQLString(listLetrasSucursal[i]);

                        }
                    }
                    filtroLetraPrincipal += ")";
                }
                else
                {
                    // An empty series list gives the never-true 1 = 2 condition.
                    filtroLetraPrincipal += " 1 = 2 ";
                }

                tcFiltrePrincipal = filtroLetraPrincipalExtra + filtroLetraPrincipal + filtroLetraPrincipalExtra2;


            }
            return tcFiltrePrincipal;

        }

        /// <summary>
        /// Constructor del filtro de la caja para los registros the la tabla de control
        /// </summary>
        /// <param name="listCajasSucursal"></param>
        /// <returns></returns>
        public String ConstruirFiltroCaja(string tcFiltrePrincipal, string tcSucursal, List<string> listCajasSucursal)
        {
            string filtroCajaPrincipal = "";
            string filtroCajaPrincipalExtra = "";
            var pos = 0;


            // Same replacement as ConstruirFiltroLetra for the {TABLA}CAJA={CAJA} clause; it must
            // be present whenever {CAJA} appears.
            if (tcFiltrePrincipal.Contains("{CAJA}"))
            {
                filtroCajaPrincipalExtra = tcFiltrePrincipal.Substring(0, tcFiltrePrincipal.IndexOf("{TABLA}CAJA={CAJA}"));
                filtroCajaPrincipal = "{TABLA}CAJA={CAJA}";
                pos = tcFiltrePrincipal.IndexOf("{TABLA}CAJA={CAJA}");
                var filtroCajaPrincipalExtra2 = tcFiltrePrincipal.Substring(pos + filtroCajaPrincipal.Length);

                filtroCajaPrincipal = "";
                if (listCajasSucursal.Count > 0)
                {
                    for (int i = 0; i < listCajasSucursal.Count; i++)
                    {
                        if (i == 0)
                        {
                            // ["1","2"] yields " ({TABLA}caja = 1 OR {TABLA}caja = 2)" with values
                            // quoted; an empty list gives 1 = 2.
                            filtroCajaPrincipal = " ({TABLA}caja = " + DB.SQLString(listCajasSucursal[i]);
                        }
                        else
                        {
                            filtroCajaPrincipal = filtroCajaPrincipal + " OR {TABLA}caja = " + DB.SQLString(listCajasSucursal[i]);

                        }
                    }
                    filtroCajaPrincipal += ")";
                }
                else
                {
                    filtroCajaPrincipal += " 1 = 2 ";
                }

                tcFiltrePrincipal = filtroCajaPrincipalExtra + filtroCajaPrincipal + filtroCajaPrincipalExtra2;


            }
            return tcFiltrePrincipal;

        }

        #endregion

        #region Configuración de Tablas de Navegación y de Control de Manteniemtns



        /// <summary>
        /// Método que verifica si eres central o sucursal y comprueba si la tabla está configurada para el control de mantenimientos.
        /// </summary>
        /// <param name="idTabRel">Tabla relacionada.</param>
        /// <returns></returns>
        public bool CondicionControlMantenimiento(int idTabRel)
        {
            bool retorno = false;
            // Both branches require a tabnetconf row for the table plus a matching priority row.
            if (_offlineUnitOfWork.VariablesRepository.EsCentral())
            {
                // Central accepts CTRL_DATOS below 2, so 0 and 1 pass.
                retorno = _offlineUnitOfWork.TabnetconfRepository.Find(t => t.IDTABREL == idTabRel).Any() &&
                    _offlineUnitOfWork.PrioridadRepository.Find(t => t.IDTABREL == idTabRel && t.CTRL_DATOS < 2).Any();
            }
            else
            {
                // Branch accepts any CTRL_DATOS except 1, so 0 and 2 pass; a value of 0 therefore
                // passes on both install types.
                retorno = _offlineUnitOfWork.TabnetconfRepository.Find(t => t.IDTABREL == idTabRel).Any() &&
                    _offlineUnitOfWork.PrioridadRepository.Find(p => p.IDTABREL == idTabRel && p.CTRL_DATOS != 1).Any();
            }

            return retorno;
        }


        #endregion

        #region DeleteNet

        /// <summary>
        /// The where argument is stored in the SQL field and checksun in CHECKSUM.
        /// </summary>
        public deletenet InsertDeleteNet(string id, string claveTab, string baseDatos, string tabla, int tipo, int orden,
            string ejercicio, string where, string checksun)
        {
            var deleteNet = new deletenet
            {
                ID = id,
                CLAVETAB = claveTab,
                DB = baseDatos,
                TABLA = tabla,
                TIPO = tipo,
                ORDEN = orden,
                EJERCICIO = ejercicio,
                SQL = where,
                CHECKSUM = checksun
            };

            _offlineUnitOfWork.DeleteNetRepository.Insert(deleteNet);
            // Saved immediately; the returned object is the instance that was inserted.
            _offlineUnitOfWork.SaveChanges();
            return deleteNet;
        }
        /// <summary>
        /// The next order for claveTab is computed by the repository; callers pass it as orden to
        /// InsertDeleteNet.
        /// </summary>
        public int GetNewOrdenDeleteNet(string claveTab)
        {
            return _offlineUnitOfWork.DeleteNetRepository.NextOrder(claveTab);
        }
        #endregion

        #region Configuración correo


        /// <summary>
        /// Select-then-write upsert; all four mail methods use the same termws filter, so they
        /// share one CFGOFFLINE row.
        /// </summary>
        public void GuardarConfigSMTP(string tcConfig)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT smtpconf FROM " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " WHERE termws = " + DB.SQLString(""), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " SET smtpconf = " + DB.SQLString(tcConfig)
                                                                                             + " WHERE termws = " + DB.SQLString(""));
            }
            else
            {
                // The insert sets only termws and smtpconf, leaving tipomail unset until
                // GuardarTipoConexion writes it.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " (termws, smtpconf) VALUES (" + DB.SQLString("")
                                                                                          + ", " + DB.SQLString(tcConfig) + ")");
            }
        }


        public string ObtenerConfigSMTP()
        {

            DataTable dt = new DataTable();
            DB.SQLExec("SELECT smtpconf FROM " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " WHERE termws = " + DB.SQLString(""), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The stored value is trimmed; with no row the method returns an empty string.
                return Convert.ToString(dt.Rows[0]["smtpconf"]).Trim();
            }
            return "";
        }


        /// <summary>
        /// tipoConexion must be numeric text: Convert.ToInt32 throws FormatException otherwise,
        /// before any write.
        /// </summary>
        public void GuardarTipoConexion(string tipoConexion)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT tipomail FROM " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " WHERE termws = " + DB.SQLString(""), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The update passes the int through DB.SQLString while the insert below writes the
                // plain number.
                DB.SQLExec("UPDATE " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " SET tipomail = " + DB.SQLString(Convert.ToInt32(tipoConexion))
                                                                                             + " WHERE termws = " + DB.SQLString(""));
            }
            else
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " (termws, tipomail) VALUES (" + DB.SQLString("")
                                        + ", " + Convert.ToInt32(tipoConexion).ToString() + ")");
            }
        }


        public string ObtenerTipoConexion()
        {

            DataTable dt = new DataTable();
            DB.SQLExec("SELECT tipomail FROM " + DB.SQLDatabase("OFFLINE", "CFGOFFLINE") + " WHERE termws = " + DB.SQLString(""), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The numeric column is returned as trimmed text, or an empty string when no row
                // exists.
                return Convert.ToString(dt.Rows[0]["tipomail"]).Trim();
            }
            return "";
        }

        #endregion


    }
}
