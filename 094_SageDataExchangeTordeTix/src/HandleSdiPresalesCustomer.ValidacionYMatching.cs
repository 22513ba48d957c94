/*
 * Finds and maintains customer rows across two company-scoped tables. Matching reads the customer
 * JSON's "id" and looks it up against GUID_ID in the GESTION clientes table, returning the GUID
 * only when a matching row exists. The insert and delete methods write or remove the customer's
 * row in PREVENTA CLI_PREVE for the current company code. Every value placed into SQL text has
 * single quotes doubled first.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiPresalesCustomer : VerbBase
	{
        #region XML Validation
        /// <summary>
        /// Adds no checks of its own; all validation comes from the base class.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
		{
            base.OnValidateVerb(errorList, schema, data);
        }
        #endregion XML Validation

        #region Matching
        protected string ObtenerGuidClienteMatching(string S50AppPath, JObject dataCliente)
        {
            // A missing "id" or a JSON null gives null, and any other token is read as a string.
            string guidCliente = dataCliente["id"] != null && dataCliente["id"].Type != JTokenType.Null ? dataCliente["id"].Value<string>() : null;
            if (!string.IsNullOrWhiteSpace(guidCliente))
            {
                string queryMatchGuid = "SELECT CODIGO FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE GUID_ID = '{0}'";
                TordeTixDebugWritter.WriteDebugLine("Procesando Matching de cliente por GUID " + guidCliente);
                // A blank result means no clientes row has this GUID, so the unknown GUID is
                // reduced to an empty string.
                if (string.IsNullOrWhiteSpace(GetDBQueryValue(S50AppPath, string.Format(queryMatchGuid, guidCliente.Replace("'", "''")), false))) //si no existe en la base el guid lo deja vacío
                {
                    guidCliente = "";
                }
            }

            TordeTixDebugWritter.WriteDebugLine("Resultado Matching de cliente: " + (guidCliente ?? "").Trim());
            // Null, blank and unmatched ids all return "", so callers only need to test for an
            // empty result.
            return (guidCliente ?? "").Trim();
        }
        #endregion Matching

        protected void InsertarDatosClienteAddonPreventa(string S50AppPath, string codigoCliente, bool contado)
        {
            string qyInsert = "";
            // Must not be null here, because Replace would throw.
            string codigoClienteSql = codigoCliente.Replace("'", "''");
            // A cash customer gets ENVIAR 0 with no FEC_ENV; otherwise ENVIAR is 1 and FEC_ENV is
            // the server time. Both cases set PREVENTA to 1.
            if (contado)
            {
                qyInsert = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "CLI_PREVE")
                         + "(EMPRESA, CLIENTE, ENVIAR, FEC_ENV, ULT_SINC, PREVENTA, CREATED, MODIFIED ) VALUES "
                         + "( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + codigoClienteSql + "', 0, NULL, GETDATE(), 1, GETDATE(), GETDATE())";
            }
            else
            {
                qyInsert = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "CLI_PREVE")
                         + "(EMPRESA, CLIENTE, ENVIAR, FEC_ENV, ULT_SINC, PREVENTA, CREATED, MODIFIED ) VALUES "
                         + "( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + codigoClienteSql + "', 1, GETDATE(), GETDATE(), 1, GETDATE(), GETDATE())";
            }
            TordeTixDebugWritter.WriteDebugLine("Preparando query addon de preventa con los datos del cliente: " + codigoCliente.ToString() + ", marcado como contado = " + contado.ToString());
            ExecuteDBCommand(S50AppPath, qyInsert);
        }

        protected void BorrarDatosClientePreventa(string S50AppPath, string codigoCliente)
        {
            string qyDelete = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "CLI_PREVE")
                            + " WHERE EMPRESA = '{0}' AND CLIENTE = '{1}'";
            // string.Format writes a null code as empty text, so the delete then targets CLIENTE =
            // ''.
            qyDelete = string.Format(qyDelete, GetCurrentCodigoEmpresaS50(S50AppPath), codigoCliente == null ? null : codigoCliente.Replace("'", "''"));
            ExecuteDBCommand(S50AppPath, qyDelete);
        }

    }
}
