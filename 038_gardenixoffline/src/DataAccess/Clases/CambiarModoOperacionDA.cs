/*
 * Reads and resets the OFFLINE database's branch and sync configuration for switching operating
 * mode. Queries go through the static DB helper, while the branch code and variable initialisation
 * go through the injected unit of work's VariablesRepository. The TratarTabla_ and VaciarTabla
 * methods each run one statement and report the helper's success flag, so a caller can chain them
 * and stop on the first false. Dispose releases the unit of work at most once, and the finalizer
 * reuses that same path.
 */
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.offline.DataAccess.Clases
{
    public class CambiarModoOperacionDA : BaseDA, ICambiarModoOperacionDA
    {
        /// <summary>
        /// Owned by this instance: Dispose disposes it, so it should not be used elsewhere once
        /// this object has been disposed.
        /// </summary>
        private IOfflineUnitOfWork _offlineUnitOfWork;
        /// <summary>
        /// Guards Dispose so the unit of work is disposed at most once, whether Dispose is reached
        /// from the caller or from the finalizer.
        /// </summary>
        private bool disposed = false;

        public CambiarModoOperacionDA(IOfflineUnitOfWork offlineUnitOfWork)
        {
            _offlineUnitOfWork = offlineUnitOfWork;
        }

        ~CambiarModoOperacionDA()
        {
            Dispose();

        }

        public string GetCodigoSucursal()
        {
            return _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL);
        }

        /// <summary>
        /// Returns each configuration id in MULTCONF once, because of DISTINCT. If the query fails
        /// or finds nothing, the list is empty rather than null.
        /// </summary>
        public IEnumerable<int> GetIdsConfiguraciones()
        {
            List<int> lstIdsConfig = new List<int>();
            DataTable dt = new DataTable();
            if (DB.SQLExec($"SELECT DISTINCT IDCONF FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")} ", ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dt.Rows)
                {
                    lstIdsConfig.Add(dataRow.Field<int>("IDCONF"));
                }
            }

            return lstIdsConfig;
        }

        /// <summary>
        /// Maps each IDTABREL marked SELENVIAR = 1 for the given configuration to whether its
        /// PRIORIDAD row gives the branch priority. A failed query yields an empty map. If the join
        /// returns the same IDTABREL twice, Dictionary.Add throws.
        /// </summary>
        public Dictionary<int, bool> GetPrioridadesEnvioSucursalParaIdConf(int idConf)
        {
            DataTable dt = new DataTable();
            Dictionary<int, bool> dicResult = new Dictionary<int, bool>();

            if (DB.SQLExec($@"SELECT TABNETCONF.IDTABREL, PRIORIDAD.PRIO_DATOS FROM {DB.SQLDatabase("OFFLINE", "TABNETCONF")} TABNETCONF 
                           INNER JOIN  {DB.SQLDatabase("OFFLINE", "PRIORIDAD")} PRIORIDAD ON PRIORIDAD.IDTABREL =  TABNETCONF.IDTABREL
                           WHERE TABNETCONF.IDCONF = {idConf} and SELENVIAR = 1 ", ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int idTabrel = Convert.ToInt32(dr["IDTABREL"]);
                    // Only a PRIO_DATOS of 2 counts as branch priority: 2 gives true, while 1 or 0
                    // gives false.
                    bool prioSucursal = Convert.ToInt32(dr["PRIO_DATOS"]) == 2;
                    dicResult.Add(idTabrel, prioSucursal);
                }
            }
            return dicResult;
        }

        /// <summary>
        /// True when at least one branch has ACTIVA = 1 and a non-empty LICENCIA. A blank or
        /// whitespace code checks every branch; otherwise only the branch with that CODIGO is
        /// checked. A failed query returns false.
        /// </summary>
        public bool SucursalActivaConfigurada(string codigoSucursal = "")
        {
            DataTable dt = new DataTable();
            bool sucurActivaConLicencia = false;
            string wherePersonalizado = " ACTIVA = 1 AND LICENCIA <> '' ";
            if (!string.IsNullOrWhiteSpace(codigoSucursal))
            {
                wherePersonalizado += $" AND CODIGO = {DB.SQLString(codigoSucursal)} ";
            }

            if (DB.SQLExec(@"SELECT COUNT(*) AS CONTA 
                           FROM " + DB.SQLDatabase("OFFLINE", "SUCURSALES") + @"
                           WHERE " + wherePersonalizado + @"; ", ref dt) && dt.Rows.Count > 0)
            {
                sucurActivaConLicencia = Convert.ToInt32(dt.Rows[0]["CONTA"]) > 0;
            }

            return sucurActivaConLicencia;
        }

        /// <summary>
        /// Removes every row of TABNETFEC, since no WHERE clause is added.
        /// </summary>
        public bool TratarTabla_TABNETFEC()
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "TABNETFEC") + " ");
        }

        public bool TratarTabla_VARIABLES()
        {
            // The result of InicializaVariables is not inspected, so this step always reports
            // success.
            _offlineUnitOfWork.VariablesRepository.InicializaVariables();
            return true;
        }

        /// <summary>
        /// Puts the listed connection, schedule, notification and token columns back to their
        /// column defaults. Only the row with IDCONF 0 is changed; other configurations keep their
        /// values.
        /// </summary>
        public bool TratarTabla_MULTCONF()
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") + @" SET
                            TIPO = default,
                            FREC_ENV = default,
                            FREC_REC = default,
                            HORA_ENV = default,
                            HORA_REC = default,
                            NOTIFICAEN = default,
                            EMAILNOTEN = default,
                            NOTIFICARE = default,
                            EMAILNOTRE = default,
                            REC_STOCK = default,
                            ULTFECENV = default,
                            ULTFECREC = default,
                            CONEXION = default,
                            ONEDRVUSER = default,
                            ONEDRVFOLD = default,
                            CFG_FTP = default,
                            REFRESHTOKEN = default,
                            RESOURCEIDS = default,
                            CLIENTID = default 
                         WHERE IDCONF = 0 ");
        }

        /// <summary>
        /// With the default " 1=1 " condition, every row of the table is deleted. Any other clause
        /// is appended verbatim after WHERE, so it must be valid SQL for that table.
        /// </summary>
        public bool VaciarTabla(string tabla, string whereClause = " 1=1 ")
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", tabla) + @"
                           WHERE " + whereClause + " ");
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            _offlineUnitOfWork.Dispose();
            disposed = true;

        }
    }
}
