/*
 * Reads and updates client sync records in the SN_CLIENTE and SN_CONTCLI tables of the GESTION
 * database through the query helpers inherited from BaseDA. Every method first checks its key
 * arguments and returns null or false, without touching the database, when any of them is blank.
 * Reads return only rows with DELETED = 0. Deletes are soft: the row stays, with DELETED set to 1,
 * MODIFIED set to the current time and ESTADOSINC set to -1. No state is shared between calls, so
 * the methods can be called in any order.
 */
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SageNetworkClienteDA : BaseDA, ISageNetworkClienteDA, IDisposable
    {
        #region IDisposable Support

        /// <summary>
        /// Only Dispose(bool) sets this flag. No resource is held or released, so disposing only
        /// flips it once.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region ISageNetworkClienteDA

        /// <summary>
        /// Returns null for a blank company or client code, otherwise a list of the client's
        /// non-deleted rows. That list may be empty, so callers must handle both null and an empty
        /// result.
        /// </summary>
        public IEnumerable<SageNetworkClienteDTO> Get(string codigoEmpresa, string codigoCliente)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoCliente))
            {
                return null;
            }

            List<SageNetworkClienteDTO> listaMantenimientoCalleVanlienteDto = new List<SageNetworkClienteDTO>();

            // The table name is resolved by SQLDatabase from the logical database "GESTION", and
            // the filter values travel as parameters rather than being concatenated into the text.
            string ctSQL = "SELECT * FROM " +
                        SQLDatabase("GESTION", "SN_CLIENTE") +
                        " WHERE EMPRESA = @empresa " +
                        " AND CLIENTE = @cliente" +
                        " AND DELETED = 0";

            List<IQueryParams> llParams = new()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
                new QueryParams("@cliente", codigoCliente, SqlDbType.NVarChar)
            };

            DataTable ldtClientes = new DataTable();

            // A failed query and a query with no matches both fall through to the same empty list,
            // so the caller cannot tell them apart.
            if (SQLExecParams(ctSQL, ref ldtClientes, llParams) && ldtClientes.Rows.Count > 0)
            {
                foreach (DataRow row in ldtClientes.Rows)
                {
                    // The DTO constructor reads specific columns by name, so SELECT * must keep
                    // returning EMPRESA, CLIENTE, ERPKEY, FECHASINC, AVISAR and the others it
                    // expects.
                    SageNetworkClienteDTO sageNetworkClienteDto = new SageNetworkClienteDTO(row);
                    listaMantenimientoCalleVanlienteDto.Add(sageNetworkClienteDto);
                }
            }

            return listaMantenimientoCalleVanlienteDto;
        }

        /// <summary>
        /// Actualiza un valor "DELETED" registro de la tabla SN_CONTCLI por el ERPKEY 
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <param name="codigoCliente"></param>
        /// <param name="erpKey"></param>
        /// <returns></returns>
        public bool ActualizarDeletedContacto(string codigoEmpresa, string codigoCliente, string erpKey)
        {
            // All three keys must be non-blank. Only client and ERP key appear in the WHERE clause
            // below.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoCliente) || string.IsNullOrWhiteSpace(erpKey))
            {
                return false;
            }

            string ctSql = "UPDATE " +
                           SQLDatabase("GESTION", "SN_CONTCLI") +
                           " SET DELETED = 1, " +
                           " MODIFIED = @fechaModificacion, " +
                           " ESTADOSINC = -1 " +
                           " WHERE CLIENTE = @cliente" +
                           " AND ERPKEY = @erpKey";

            List<IQueryParams> llParams = new()
            {
                new QueryParams("@cliente", codigoCliente, SqlDbType.NVarChar),
                new QueryParams("@erpKey", erpKey, SqlDbType.NVarChar),
                new QueryParams("@fechaModificacion", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
            };

            // Returns whatever SQLExecParams reports; zero matched rows is not checked here.
            return SQLExecParams(ctSql, llParams);
        }

        /// <summary>
        /// Actualiza un valor "DELETED" registro de la tabla SN_CLIENTE por el ERPKEY 
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <param name="codigoCliente"></param>
        /// <param name="erpKey"></param>
        /// <returns></returns>
        public bool ActualizarDeletedCliente(string codigoEmpresa, string codigoCliente, string erpKey)
        {
            // Same guard as the contact version: a blank key returns false before any SQL is
            // built.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoCliente) || string.IsNullOrWhiteSpace(erpKey))
            {
                return false;
            }

            // Targets SN_CLIENTE with the same soft-delete pattern used for SN_CONTCLI, matched on
            // client and ERP key.
            string ctSql = "UPDATE " +
                           SQLDatabase("GESTION", "SN_CLIENTE") +
                           " SET DELETED = 1, " +
                           " MODIFIED = @fechaModificacion, " +
                           " ESTADOSINC = -1 " +
                           " WHERE CLIENTE = @cliente" +
                           " AND ERPKEY = @erpKey";

            List<IQueryParams> llParams = new()
            {
                new QueryParams("@cliente", codigoCliente, SqlDbType.NVarChar),
                new QueryParams("@erpKey", erpKey, SqlDbType.NVarChar),
                new QueryParams("@fechaModificacion", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
            };

            return SQLExecParams(ctSql, llParams);
        }
        
        /// <summary>
        /// Sets only AVISAR on the row matching company, client and ERP key. DELETED, MODIFIED and
        /// ESTADOSINC are left unchanged.
        /// </summary>
        public bool ActualizarCheckEnviarMail(string codigoEmpresa, string codigoCliente, string erpKey, Boolean enviarEmail)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoCliente) || string.IsNullOrWhiteSpace(erpKey))
            {
                return false;
            }

            string ctSql = "UPDATE " +
                           SQLDatabase("GESTION", "SN_CLIENTE") +
                           " SET AVISAR = @avisar" +
                           " WHERE EMPRESA = @empresa" +
                           " AND CLIENTE = @cliente" +
                           " AND ERPKEY = @erpKey";

            List<IQueryParams> llParams = new()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
                new QueryParams("@cliente", codigoCliente, SqlDbType.NVarChar),
                new QueryParams("@erpKey", erpKey, SqlDbType.NVarChar),
                new QueryParams("@avisar", enviarEmail.ToString(), SqlDbType.Bit),
            };

            return SQLExecParams(ctSql, llParams);
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Disposal only marks the object as disposed; the disposing argument is not used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization even though the class declares no finalizer.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
