/*
 * Runs the upgrade steps for version 20262 of a group, against its Comunes database and its
 * current-year Gestion database. _Execute stores the group and the action, then sends control to a
 * per-action method. That method builds a dictionary that maps progress-message fragments to
 * private method names. Execute gates each entry through _EjecutarMetodo, invokes the method by
 * reflection and reports the outcome with NotificarProgreso. Most Gestion steps act only when the
 * installed version is below 20262; they copy client and supplier data into accounting accounts
 * and their giros. _oInfoGrupo must be set by _Execute before any database-name property is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Instalador.Clases;
using System.Data;
using System.Reflection;

namespace Instalador.ProcesosAdicionales
{
    public class Versionv2026dot2 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Set at the start of _Execute. Both database-name properties dereference it, so reading
        /// them before _Execute runs throws a NullReferenceException.
        /// </summary>
        InfoGrupo _oInfoGrupo;

        public Versionv2026dot2()
        {
            // Version number handed to every ProcesoParams that Execute builds for the
            // _EjecutarMetodo gate.
            this._nVersion = 20262;
        }

        public override string _Descripcion
        {
            get
            {
                return "Procesos actualización versión 2026.2";
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return false;
            }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                // Builds a new list on every read. Addon is listed, but _Execute has no Addon
                // case, so for that action it returns false without running anything.
                var lstAcciones = new List<AccionProcesoAdicional>();
                lstAcciones.Add(AccionProcesoAdicional.Gestion);
                lstAcciones.Add(AccionProcesoAdicional.Comunes);
                lstAcciones.Add(AccionProcesoAdicional.Addon);
                return lstAcciones;
            }
        }

        private string _cDataBaseGestionDestino
        {
            get
            {
                // Database name of the group's current fiscal year, the target of every Gestion
                // step.
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        private string _cDataBaseComunesDestino
        {
            get
            {
                // Database name of the group's Comunes data, used by the Comunes steps and by
                // ObtenerCuentaRemuPenPag.
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        /// <summary>
        /// Entry point called with a group and one action. Both are stored in fields before
        /// dispatch because the step methods take no parameters and read them from the instance.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;

            bool lbReturn = false;

            // Any action other than Comunes or Gestion matches no case, so lbReturn keeps its
            // initial false.
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbReturn = ExecuteProcesosComunes();
                    break;

                case AccionProcesoAdicional.Gestion:
                    lbReturn = ExecuteProcesosGestion();
                    break;
            }

            return lbReturn;
        }

        private bool ExecuteProcesosComunes()
        {
            bool llRet = true;

            // Keys are message fragments appended after "Proceso actualización". Values must
            // exactly match the names of private instance methods of this class, because Execute
            // finds them by reflection. A misspelt name makes GetMethod return null, and that step
            // is then reported as successful.
            Dictionary<string, string> ldProcesos = new Dictionary<string, string>() {
                { " de asignar Supervisor como administrador de SXP", "ActualizarSXPADMIN" },
                { " de crear nuevos campos en GRUPOSEMP", "NuevosCamposTablaGRUPOSEMP" }
            };

            llRet = Execute(ldProcesos);

            return llRet;
        }

        private bool ExecuteProcesosGestion()
        {
            bool llRet = true;
          
            // The two cuenta steps and the two giro steps share the same version condition.
            // ASIS_IVA runs on every call.
            Dictionary<string, string> ldProcesos = new Dictionary<string, string>() {
                { " de actualización de cuentas contables de clientes", "ActualizarCuentasContablesClientes" },
                { " de actualización de cuentas contables de proveedores", "ActualizarCuentasContablesProveedores" },
                { " de actualización de giros de cuentas contables de clientes", "ActualizarGirosCuentasContablesClientes" },
                { " de actualización de giros de cuentas contables de proveedores", "ActualizarGirosCuentasContablesProveedores" },
                { " de actualización del módulo ASIS_IVA", "ActualizarModuloASIS_IVA" }
            };

            llRet = Execute(ldProcesos);

            return llRet;
        }
        private bool ExecuteProcesosAddon()
        {
     
            return true;
        }
        /// <summary>
        /// Runs the steps in the dictionary's enumeration order. A failing or throwing step does
        /// not stop the loop; it only turns the overall result to false, so later steps still run.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool llRet = true;
            Type typeClassActual = this.GetType();

            foreach (KeyValuePair<string, string> de in toDictProcesos)
            {
                try
                {
                    // The base class decides, through _EjecutarMetodo, whether each step applies
                    // for this version and group. If it declines, only a "not necessary" message
                    // is sent.
                    if (_EjecutarMetodo(new ProcesoParams(this, de.Value, this._nVersion, _oInfoGrupo)))
                    {
                        //Ejecución del método
                        object loResult = typeClassActual.GetMethod(de.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
                        // Only a boxed bool false counts as failure. A void method such as
                        // NuevosCamposTablaGRUPOSEMP makes Invoke return null, so it is always
                        // reported as correct, even after it has notified its own ALTER error.
                        if (false.Equals(loResult))
                        {
                            llRet = false;
                            NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + de.Key + "'.");
                        }
                        else
                            NotificarProgreso("   El subproceso 'Proceso actualizacion " + de.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + de.Key + "' no es necesario ejecutarlo.");
                    }
                }
                catch (Exception e)
                {
                    // An exception raised inside an invoked step arrives wrapped in a
                    // TargetInvocationException, so e.Message is the wrapper's text rather than
                    // the inner error.
                    llRet = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + de.Key + "'." + Environment.NewLine + e.Message);
                }
            }

            return llRet;
        }

        private void NuevoRegComunesVariable()
        {
            // Takes characters 4 to 7 of the trimmed Comunes database name as the group code. A
            // name such as "XXXXABCD" gives "ABCD". A name shorter than eight characters makes
            // Substring throw ArgumentOutOfRangeException.
            string lcSigla = _cDataBaseComunesDestino.Trim().Substring(4, 4);
            bool generarVariable = false;

            var dtDatosDivision = new System.Data.DataTable();

            DB.SQLExec("SELECT codigo, nombre, pripal, codpripal " + Environment.NewLine +
                "FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " " + Environment.NewLine +
                "WHERE CODIGO=" + DB.SQLString(lcSigla), ref dtDatosDivision);

            if (dtDatosDivision != null && dtDatosDivision.Rows.Count > 0)
            {
                // Only the first matching GRUPOSEMP row is read. A DBNull pripal makes
                // Convert.ToBoolean throw InvalidCastException, and no row leaves generarVariable
                // false.
                generarVariable = Convert.ToBoolean(dtDatosDivision.Rows[0]["pripal"]);
            }

            Functions._DisposeDatatable(dtDatosDivision);

            // The variable is only inserted for a group whose pripal flag is true.
            if (!generarVariable)
            {
                return;
            }

            var dt = new System.Data.DataTable();
            DB.SQLExec("SELECT tipo, variable " + Environment.NewLine +
                "FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VARIABLE") + " " + Environment.NewLine +
                "WHERE VARIABLE=" + DB.SQLString("wl_hidesxpfunctions") + " AND TIPO='L'", ref dt);

            // A null table is treated as a failed existence check. An empty table means the
            // variable is missing and is inserted with value '.T.'.
            if (dt != null)
            {
                if (dt.Rows.Count == 0)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VARIABLE") + " (TIPO, VALOR, VARIABLE) " +
                      "VALUES ('L', '.T.', 'wl_hidesxpfunctions');");

                    NotificarProgreso("Se ha añadido la variable 'wl_hidesxpfunctions' a COMUNES!VARIABLE en el grupo '" + lcSigla + "'.");
                }
                else
                {
                    NotificarProgreso("No se ha añadido la variable 'wl_hidesxpfunctions' a COMUNES!VARIABLE en el grupo '" + lcSigla + "' porque ya existe.");
                }
            }
            else
            {
                NotificarProgreso("(ERROR) No se ha añadido la variable 'wl_hidesxpfunctions' a COMUNES!VARIABLE en el grupo '" + lcSigla + "' porque ha habido un error al intentar averiguar si la variable ya existe en la tabla.");
            }
           
            Functions._DisposeDatatable(dt);
        }

        #region Procesos actualización
        /// <summary>
        /// Adds SXPLOGIN only when the column is absent, so running this again changes nothing. NOT
        /// NULL with DEFAULT (0) fills existing rows with 0. A failure is only notified, because
        /// the method returns nothing.
        /// </summary>
        private void NuevosCamposTablaGRUPOSEMP()
        {
            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "SXPLOGIN"))
            {
                if (!DB.SQLExec(" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD SXPLOGIN INT NOT NULL CONSTRAINT [df__zallaviasys__gruposemp__sxplogin]  DEFAULT (0)"))
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo SXPLOGIN en GRUPOSEMP " + Environment.NewLine +
                        DB.Error_Message);
                }
            }
        }

        /// <summary>
        /// Sets SXPADMIN on the SUPERVISOR user only when every SXP connection is closed, the
        /// column exists and no user is already an admin. Every path returns true, so this step
        /// never marks the run as failed.
        /// </summary>
        private bool ActualizarSXPADMIN()
        {
            /* ANTES DE ACTUALIZAR SXPADMIN DEL USUARIO SUPERVISOR:
             * Comprueba que todas las conexiones a SXP estén cerradas, y sólo si están cerradas, se actualiza SXPADMIN del Supervisor.
             * Colgando procesos se accede a SXP y no se debería modificar SXPADMIN si no se han cerrado todas las conexiones */
            string cSql = "SELECT COUNT(*) AS CONECTADAS FROM ( " + Environment.NewLine;
            string cUnion = "";
            //Tiene SXP conectado la división principal
            foreach (GrupoDetalle dl in Params._GruposDetalle)
            {
                //Tiene SXP conectado alguna de las divisiones secundarias
                var lstConexiones = from lin in dl._ejercicios.AsEnumerable() select Convert.ToString(lin["conexion"]).Trim();
                // Each fiscal-year row of every group adds one SELECT over that connection's
                // SN_EMPRESA. cUnion is empty for the first one and "UNION ALL" afterwards, so the
                // pieces join into a single subquery.
                foreach (string cConexion in lstConexiones.ToList<string>())
                {
                    // Closing brackets are doubled to escape them inside the bracketed database
                    // name, so "a]b" becomes "[a]]b]".
                    cSql += cUnion + "SELECT CODIGO FROM [" + cConexion.Trim().Replace("]", "]]") + "]..SN_EMPRESA WHERE CODIGO != '' ";
                    cUnion = "UNION ALL " + Environment.NewLine;
                }
            }
            cSql += Environment.NewLine + ") DATOS ";
            DataTable dt = new DataTable();
            // Continues only when the count query succeeds, returns a row, and counts zero
            // non-empty SN_EMPRESA codes. A failed query or any open connection leaves SXPADMIN
            // untouched and still returns true.
            if (!(DB.SQLExec(cSql, ref dt) && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["CONECTADAS"]) == 0))
            {
                //Actualiza SXPADMIN SOLO si todos los SXP están cerrados
                return true;
            }

            if (DB._SQLExisteCampo("USUARIOS", _cDataBaseComunesDestino, "SXPADMIN"))
            {
                string lcSql = $@"SELECT COUNT(*) AS Total FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USUARIOS")} 
                                 WHERE SXPADMIN = {DB.SQLTrue()}";

                var dataTable = new System.Data.DataTable();
                DB.SQLExec(lcSql, ref dataTable);

                // An existing admin blocks the update, so SUPERVISOR is promoted only when nobody
                // holds SXPADMIN. If the count query fails, the empty table also skips the update.
                if (dataTable.Rows.Count > 0 && Convert.ToInt32(dataTable.Rows[0]["Total"]) == 0)
                {
                    DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USUARIOS")} 
                               SET SXPADMIN = {DB.SQLTrue()} 
                               WHERE CODIGO = 'SUPERVISOR'");
                }
            }

            
            return true;
        }

        /// <summary>
        /// Runs only when the installed version part from _GetVersionPart(..., 1) is below 20262.
        /// It overwrites tax, payment, address and contact fields of each cuentas row whose trimmed
        /// code equals a client code. TELEFONO comes from the client's ORDEN = 1 contact, or an
        /// empty string if there is none.
        /// </summary>
        private bool ActualizarCuentasContablesClientes()
        {
            bool lbReturn = true;

            if (Functions._GetVersionPart(Params._versionInstalacion, 1) < 20262)
            {
                lbReturn = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cuentas")}
                              SET TIPOIVA = cli.TIPO_IVA,
                                  RETENCION = cli.RETENCION,
                                  TIPO_RET = cli.TIPO_RET,
                                  DIAPAG = cli.DIAPAG,
                                  DIAPAG2 = cli.DIAPAG2,
                                  FPAG = cli.FPAG,
                                  BANCO_PREV = cli.BANCO_PREV,
                                  DIRECCION = cli.DIRECCION,
                                  CODPOST = cli.CODPOST,
                                  POBLACION = cli.POBLACION,
                                  PROVINCIA = cli.PROVINCIA,
                                  TELEFONO = COALESCE(cont.TELEFONO,''),
                                  PAIS = cli.PAIS,
                                  EMAIL = cli.EMAIL,
                                  GIRMESCOMP = cli.GIRMESCOMP
                              FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cuentas")} cue
                              INNER JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "clientes")} cli ON RTRIM(cue.CODIGO) = RTRIM(cli.CODIGO)
                              LEFT JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cont_cli")} cont ON RTRIM(cue.CODIGO) = RTRIM(cont.CLIENTE) AND cont.ORDEN = 1");
                if (!lbReturn)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las cuentas contables desde clientes." + Environment.NewLine + 
                        DB.Error_Message);
                    return lbReturn;
                }
            }

            return lbReturn;
        }

        /// <summary>
        /// Copies every giro_cli row into giro_cue under the same version condition. Rows are keyed
        /// by cuenta and linea: missing keys are inserted and existing ones get GIRO and PRCREPARTO
        /// updated.
        /// </summary>
        private bool ActualizarGirosCuentasContablesClientes()
        {
            bool lbReturn = true;

            if (Functions._GetVersionPart(Params._versionInstalacion, 1) < 20262)
            {
                var dtGirosClientes = new System.Data.DataTable();
                lbReturn = DB.SQLExec(
                $@"SELECT cliente, linea, giro, prcreparto FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cli")}",
                ref dtGirosClientes);

                if (!lbReturn)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar los giros de cuentas contables desde clientes." + Environment.NewLine +
                        DB.Error_Message);
                    return lbReturn;
                }

                // DataRow column lookup ignores case, so "CLIENTE" and "cliente" read the same
                // column. Each row runs as its own statement, so rows written before a failure
                // stay written when the method returns false.
                foreach (DataRow r in dtGirosClientes.Rows)
                {
                    lbReturn = DB.SQLExec(
                        $@"IF NOT EXISTS
                                        (SELECT cuenta, linea FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")} 
                                         WHERE cuenta = {DB.SQLString(r["CLIENTE"])} AND linea = {DB.SQLString(r["linea"])})
                                            INSERT INTO {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")} 
                                            (cuenta, linea, giro, prcreparto)    
                                            VALUES ({DB.SQLString(r["CLIENTE"])},
                                                    {DB.SQLString(r["LINEA"])},
                                                    {DB.SQLString(r["GIRO"])},
                                                    {DB.SQLString(r["PRCREPARTO"])})
                                        ELSE
                                            UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")}
                                            SET GIRO = {DB.SQLString(r["GIRO"])},
                                            PRCREPARTO = {DB.SQLString(r["PRCREPARTO"])}
                                            WHERE cuenta = {DB.SQLString(r["CLIENTE"])} AND linea = {DB.SQLString(r["linea"])}");

                    if (!lbReturn)
                    {
                        NotificarProgreso("(ERROR)    Se ha producido un error al actualizar los giros de cuentas contables desde clientes." + Environment.NewLine +
                            DB.Error_Message);
                        return lbReturn;
                    }
                }
            }

            return lbReturn;
        }

        /// <summary>
        /// Same copy as for clients, but from proveed. Accounts whose first three trimmed
        /// characters equal the CODCOM prefix are excluded, BANCO_PREV is taken from BANCO, and
        /// GIRMESCOMP is not copied.
        /// </summary>
        private bool ActualizarCuentasContablesProveedores()
        {
            bool lbReturn = true;

            if (Functions._GetVersionPart(Params._versionInstalacion, 1) < 20262)
            {
                string lcCuenta = ObtenerCuentaRemuPenPag();
                lbReturn = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cuentas")}
                       SET TIPOIVA = pro.TIPO_IVA,
                           RETENCION = pro.RETENCION,
                           TIPO_RET = pro.TIPO_RET,
                           DIAPAG = pro.DIAPAG,
                           DIAPAG2 = pro.DIAPAG2,
                           FPAG = pro.FPAG,
                           BANCO_PREV = pro.BANCO,
                           DIRECCION = pro.DIRECCION,
                           CODPOST = pro.CODPOST,
                           POBLACION = pro.POBLACION,
                           PROVINCIA = pro.PROVINCIA,
                           PAIS = pro.PAIS,
                           TELEFONO = COALESCE(cont.TELEFONO,''),
                           EMAIL = pro.EMAIL
                       FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cuentas")} cue
                       INNER JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "proveed")} pro ON RTRIM(cue.CODIGO) = RTRIM(pro.CODIGO) AND LEFT(RTRIM(cue.codigo), 3) != {DB.SQLString(lcCuenta)}
                       LEFT JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "cont_pro")} cont ON RTRIM(cue.CODIGO) = RTRIM(cont.PROVEEDOR) AND cont.ORDEN = 1");
                if (!lbReturn)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar las cuentas contables desde proveedores." + Environment.NewLine +
                        DB.Error_Message);
                } 
            }

            return lbReturn;
        }

        /// <summary>
        /// Reads the first three characters of remupenpag from the first CODCOM row, so "46500001"
        /// gives "465". If the query fails or returns no rows, the fixed prefix "465" is used.
        /// </summary>
        private string ObtenerCuentaRemuPenPag()
        {
            var dt = new System.Data.DataTable();

            if (DB.SQLExec("SELECT LEFT(c.remupenpag, 3) AS remupenpag " + Environment.NewLine +
                " FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CODCOM") + " c ",
                ref dt) && dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToString(dt.Rows[0]["remupenpag"]).Trim();
            }

            return "465";
        }

        /// <summary>
        /// Has no version condition, so it rewrites SOLUCION = 1 and SMALLPROF = 10 for ASIS_IVA on
        /// every run that _EjecutarMetodo allows.
        /// </summary>
        private bool ActualizarModuloASIS_IVA()
        {
            var lbReturn = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "modulos")}
                                SET SOLUCION = 1, SMALLPROF = 10
                                WHERE NOMBRE = 'ASIS_IVA'");
            if (!lbReturn)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el módulo ASIS_IVA." + Environment.NewLine +
                    DB.Error_Message);
            }
            return lbReturn;
        }

        /// <summary>
        /// Same upsert into giro_cue as the client version. Source rows come from giro_pro, and
        /// suppliers whose trimmed code starts with the CODCOM prefix are filtered out in the
        /// SELECT, matching the exclusion in ActualizarCuentasContablesProveedores.
        /// </summary>
        private bool ActualizarGirosCuentasContablesProveedores()
        {
            bool lbReturn = true;

            if (Functions._GetVersionPart(Params._versionInstalacion, 1) < 20262)
            {
                string lcCuenta = ObtenerCuentaRemuPenPag();
                var dtGirosProveedores = new DataTable();
                lbReturn = DB.SQLExec(
                $@"SELECT proveedor, linea, giro, prcreparto FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino,"giro_pro")} WHERE LEFT(RTRIM(proveedor), 3) != {DB.SQLString(lcCuenta)}",
                ref dtGirosProveedores);

                if (!lbReturn)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar los giros de cuentas contables desde proveedores." + Environment.NewLine +
                        DB.Error_Message);
                    return lbReturn;
                }

                // Stops at the first failed statement and returns false. Rows already written stay
                // in giro_cue.
                foreach (DataRow r in dtGirosProveedores.Rows)
                {
                    lbReturn = DB.SQLExec(
                        $@"IF NOT EXISTS
                                        (SELECT cuenta, linea FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")} 
                                         WHERE cuenta = {DB.SQLString(r["PROVEEDOR"])} AND linea = {DB.SQLString(r["linea"])})
                                            INSERT INTO {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")} 
                                            (cuenta, linea, giro, prcreparto)    
                                            VALUES ({DB.SQLString(r["PROVEEDOR"])},
                                                    {DB.SQLString(r["LINEA"])},
                                                    {DB.SQLString(r["GIRO"])},
                                                    {DB.SQLString(r["PRCREPARTO"])})
                                        ELSE
                                            UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "giro_cue")}
                                            SET GIRO = {DB.SQLString(r["GIRO"])},
                                            PRCREPARTO = {DB.SQLString(r["PRCREPARTO"])}
                                            WHERE cuenta = {DB.SQLString(r["PROVEEDOR"])} AND linea = {DB.SQLString(r["linea"])}");

                    if (!lbReturn)
                    {
                        NotificarProgreso("(ERROR)    Se ha producido un error al actualizar los giros de cuentas contables desde proveedores." + Environment.NewLine +
                            DB.Error_Message);
                        return lbReturn;
                    }
                }
            }

            return lbReturn;
        }
        #endregion
    }
}
