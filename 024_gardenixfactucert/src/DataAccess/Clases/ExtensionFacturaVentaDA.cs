/*
 * Reads the final customer name for a certified sales document from the FACTUCERT ESTVERICER
 * table, using a parameterized query.
 */
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.factucert.DataAccess.Clases
{
    public class ExtensionFacturaVentaDA : BaseDA, IExtensionFacturaVentaDA
    {
        #region Producto

        /// <summary>
        /// Matches on company, fiscal year, document number and record type (tiporeg), and returns
        /// nombre_cli from the first matching row. Returns an empty string if the query fails or no
        /// row matches. Unlike the other readers, the value is not trimmed. The record type is
        /// passed as text but bound as SqlDbType.Int.
        /// </summary>
        public string GetNombreClienteFinal(string empresa, string ejercicio, string numeroDocumentoCertificado, int tipoRegistro)
        {
            List<DB.QueryParams> listParamns = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@ejercicio", ejercicio, SqlDbType.Char),
                new DB.QueryParams("@numero",numeroDocumentoCertificado, SqlDbType.Char),
                new DB.QueryParams("@tiporegistro", tipoRegistro.ToString(), SqlDbType.Int)
            };
            string sentencia = $@"SELECT nombre_cli 
                              FROM {DB.SQLDatabase("FACTUCERT", "ESTVERICER")}
                              WHERE empresa = @empresa AND ejercicio = @ejercicio AND numero = @numero AND tiporeg = @tiporegistro";

            string nombreClienteFinal = string.Empty;
            DataTable registros = new DataTable();
            if (DB.SQLExecParams(sentencia, ref registros, listParamns) && registros.Rows.Count > 0)
            {
                nombreClienteFinal = registros.Rows[0]["nombre_cli"].ToString();
            }
            FUNCTIONS._DisposeDatatable(registros);
            return nombreClienteFinal;
        }

        #endregion
    }
}
