/*
 * Reads and soft-deletes supplier sync records in the SN_PROVEED and SN_CONTPRO tables of the
 * GESTION database, using the parameterised query helpers from BaseDA. Each method checks its keys
 * first and returns null or false, without querying, when any key is blank. Reads skip rows
 * already marked DELETED = 1. A delete sets DELETED to 1, stamps MODIFIED with the current time
 * and sets ESTADOSINC to -1, matched by supplier and ERP key. The methods share no state.
 */
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SageNetworkProveedorDA : BaseDA, ISageNetworkProveedorDA, IDisposable
    {
        #region IDisposable Support

        /// <summary>
        /// Set once by Dispose(bool); no resource depends on it.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region ISageNetworkProveedorDA

        /// <summary>
        /// Returns null for blank keys, otherwise a possibly empty list of the supplier's
        /// non-deleted rows.
        /// </summary>
        public IEnumerable<SageNetworkProveedorDTO> Get(string codigoEmpresa, string codigoProveedor)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoProveedor))
            {
                return null;
            }

            List<SageNetworkProveedorDTO> listaMantenimientoSage50ProveedorDTO = new List<SageNetworkProveedorDTO>();

            DataTable ldtProveedores = new DataTable();

            // Parameters are built before the SQL text; only their names must match the
            // placeholders below.
            List<IQueryParams> llParams = new()
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar),
                new QueryParams("@proveedor", codigoProveedor, SqlDbType.NVarChar),
            };


            // The PROVEED column holds the supplier code, and DELETED = 0 hides soft-deleted
            // suppliers.
            string ctSQL = "SELECT * FROM " +
                        SQLDatabase("GESTION", "SN_PROVEED") +
                        " WHERE EMPRESA = @empresa " +
                        " AND PROVEED = @proveedor" +
                        " AND DELETED = 0 ";

            // A query failure gives the same empty list as no matching rows.
            if (SQLExecParams(ctSQL, ref ldtProveedores, llParams) && ldtProveedores.Rows.Count > 0)
            {
                foreach (DataRow row in ldtProveedores.Rows)
                {
                    // The DTO constructor maps the row's columns, so the table must expose the
                    // names it reads.
                    SageNetworkProveedorDTO sageNetworkProveedorDto = new SageNetworkProveedorDTO(row);
                    listaMantenimientoSage50ProveedorDTO.Add(sageNetworkProveedorDto);
                }
            }

            return listaMantenimientoSage50ProveedorDTO;
        }

        /// <summary>
        /// Actualiza un valor "DELETED" registro de la tabla SN_CONTPRO por el ERPKEY 
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <param name="codigoProveedor"></param>
        /// <param name="erpKey"></param>
        /// <returns></returns>
        public bool ActualizarDeletedContacto(string codigoEmpresa, string codigoProveedor, string erpKey)
        {
            // All three keys must be non-blank; the company code is checked but is not part of the
            // filter.
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoProveedor) || string.IsNullOrWhiteSpace(erpKey))
            {
                return false;
            }

            // Unlike the client version, ESTADOSINC = -1 is sent as an Int parameter rather than
            // written into the SQL. The timestamp is local time to whole seconds.
            List<IQueryParams> llParams = new()
            {
                new QueryParams("@modified", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@estadosinc", "-1", SqlDbType.Int),
                new QueryParams("@proveedor", codigoProveedor, SqlDbType.NVarChar),
                new QueryParams("@erpkey", erpKey, SqlDbType.NVarChar),
            };

            // The contact row is kept and only flagged, so later reads with DELETED = 0 stop
            // returning it.
            string ctSQL = "UPDATE " +
                           SQLDatabase("GESTION", "SN_CONTPRO") +
                           " SET DELETED = 1, " +
                           " MODIFIED = @modified, " +
                           " ESTADOSINC = @estadosinc " + 
                           " WHERE PROVEED = @proveedor" +
                           " AND ERPKEY = @erpkey";

            return SQLExecParams(ctSQL, llParams);
        }

        /// <summary>
        /// Soft-deletes the supplier row itself in SN_PROVEED; a blank key returns false with no
        /// database call.
        /// </summary>
        public bool ActualizarDeletedProveedor(string codigoEmpresa, string codigoProveedor, string erpKey)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(codigoProveedor) || string.IsNullOrWhiteSpace(erpKey))
            {
                return false;
            }

            List<IQueryParams> llParams = new()
            {
                new QueryParams("@modified", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@estadosinc", "-1", SqlDbType.Int),
                new QueryParams("@proveedor", codigoProveedor, SqlDbType.NVarChar),
                new QueryParams("@erpkey", erpKey, SqlDbType.NVarChar),
            };

            // Same UPDATE shape as the contact method, against the supplier table.
            string ctSQL = "UPDATE " +
                           SQLDatabase("GESTION", "SN_PROVEED") +
                           " SET DELETED = 1, " +
                           " MODIFIED = @modified, " +
                           " ESTADOSINC = @estadosinc " + 
                           " WHERE PROVEED = @proveedor" +
                           " AND ERPKEY = @erpkey";
                           
            // Returns the helper's success flag; it does not report how many rows matched.
            return SQLExecParams(ctSQL, llParams);
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Disposal only sets the flag.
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
            GC.SuppressFinalize(this);
        }
        #endregion
    }


}
