using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using System.Data.SqlClient;
using brinoria.functions;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public static class SageExpensesLogDA
    {
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        // Written from their callers: the TIPOSINC and RESULTADO values that the communications
        // listing (RegistroComunicacionesSC) decodes.
        /// <summary>Tipo de comunicación registrada (TIPOSINC): conexión y envío de cuentas a Sage Expenses.</summary>
        public enum Operacion { ConexionEmpresa = 7, SincroManual = 8 }

        /// <summary>Resultado registrado (RESULTADO): procesada correctamente o con incidencia.</summary>
        public enum TipoLog { normal = 2, error = 3 }

        /// <summary>Resultado registrado (RESULTADO): procesada correctamente o con incidencia.</summary>
        public enum EstadoLog { Normal = 2, AvisoError = 3 }

        /// <summary>
        /// Registra una entrada en el log de sincronización de una empresa
        /// </summary>
        /// <param name="tcEmpresa">Código de empresa.</param>
        /// <param name="tnTipoSinc">Fuente del Log.</param>
        /// <param name="tcSyncTaskId">Id. de Tarea de Sincronización con Sage Expenses en caso de error.</param>
        /// <param name="tcAttachmentId">Id. del Ticket/Factura de Compra en caso de error.</param>
        /// <param name="tnResultado">Resultado de la operación.</param>
        /// <param name="tcDescripcion">Mensaje de estado.</param>
        /// <param name="tcIdList">Ids. de Ticket/Factura de Compra de origen asociados al error. Puede ser una lista separada por comas.</param>
        public static void _Log(string tcEmpresa, int tnTipoSinc, string tcSyncTaskId, string tcAttachmentId, int tnResultado, string tcDescripcion, string tcIdList)
        {
            int lnId = 1;
            List<DB.QueryParams> loParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.NVarChar),
            };
            string lcSql = "SELECT MAX(id) AS id FROM " + DB.SQLDatabase("GESTION", "SN_SINCLOG") +
                           @"
                            WHERE empresa = @empresa ";

            DataTable loResultado = new DataTable();
            // If the MAX query fails, nothing is inserted and the entry is dropped without any
            // signal.
            if (DB.SQLExecParams(lcSql, ref loResultado, loParams, 0, false))
            {
                if (loResultado != null && loResultado.Rows.Count > 0)
                {
                    // MAX over no rows gives one NULL row, so lnId stays 0 and becomes 1 after the
                    // increment.
                    lnId = 0;
                    if (loResultado.Rows[0]["id"] != DBNull.Value) lnId = Convert.ToInt32(loResultado.Rows[0]["id"]);
                    lnId++;
                }

                loParams = new List<DB.QueryParams>()
                {
                    new DB.QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@id", Convert.ToString(lnId), System.Data.SqlDbType.Int),
                    new DB.QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), System.Data.SqlDbType.Int),
                    new DB.QueryParams("@synctaskid", tcSyncTaskId, System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@attachmentid", tcAttachmentId, System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@resultado", Convert.ToString(tnResultado), System.Data.SqlDbType.Int),
                    new DB.QueryParams("@descripcion", tcDescripcion, System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@idlist", tcIdList, System.Data.SqlDbType.NVarChar),
                    new DB.QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
                };

                DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", "SN_SINCLOG") + " " +
                        "(empresa, id, tiposinc, resultado, descrip, idlist, synctaskid, attachmtid, servicio) " +
                        "SELECT @empresa, ISNULL(MAX(id), 0) + 1, @tiposinc, @resultado, @descripcion, @idlist, @synctaskid, @attachmentid, @servicio FROM " + DB.SQLDatabase("GESTION", "SN_SINCLOG") + " WITH (UPDLOCK, HOLDLOCK) WHERE empresa = @empresa", loParams);
            }

            FUNCTIONS._DisposeDatatable(loResultado);
        }        
    }
}
