using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase : DbVerbImplementation
    {
        protected string GetCadenaAperturaNotificacionCliente(dynamic instanceCliente, string S50AppPath)
        {
            // The key is the customer code after the cliente| prefix, with no company part, so it
            // is the same across companies.
            string cadenaApertura = "cliente|" + instanceCliente._Codigo;
            return cadenaApertura;
        }

        protected string GetCadenaAperturaNotificacionPedido(dynamic instancePedidos, string S50AppPath)
        {
            // The key is pedidoventa|number|letter|company, so the same number and letter in
            // another company gives a different key.
            string cadenaApertura = "pedidoventa|" + instancePedidos._Numero + "|" + instancePedidos._Letra + "|" + GetCurrentCodigoEmpresaS50(S50AppPath);
            return (cadenaApertura);
        }

        /// <summary>Accede a un campo o propiedad al interior de un objeto dinamico</summary>
        protected object GetItemFromDynamicCollection(dynamic coleccionDinamica, string campoABuscar, dynamic valorAComparar)
        {
            // Returns the first element whose property matches, or null when nothing matches or
            // the collection is empty. The property is read through reflection, so a missing
            // property name fails on GetValue of a null PropertyInfo.
            foreach (var campoDinamico in coleccionDinamica)
            {
                dynamic valoritem = (((campoDinamico).GetType()).GetProperty(campoABuscar)).GetValue(campoDinamico, null);
                // String comparisons ignore leading and trailing spaces on both sides, so "A01 "
                // matches "A01". The value read from the item must also be a string here, or the
                // dynamic Trim call fails.
                if (valorAComparar is string)
                {
                    if (valoritem.Trim() == valorAComparar.Trim())
                    {
                        return campoDinamico;
                    }
                }
                else
                {
                    // Non-string values are compared with dynamic ==, so a boxed value against a
                    // different numeric type follows C# dynamic operator rules.
                    if (valoritem == valorAComparar) return campoDinamico;
                }
            }
            return null;
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien. Null passes through as null.
        /// </summary>
        private static string EscaparLiteralSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        protected bool ValidarCodigoVendedor(string S50AppPath, string vendedor)
        {
            // Every validator sends a quoted literal through EscaparLiteralSql, which doubles
            // single quotes so a code containing ' stays inside the literal. A null code gives an
            // empty literal, which is expected to match no row.
            string qSQLv = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "vendedor") + " WHERE [CODIGO] = '" + EscaparLiteralSql(vendedor) + "'";
            string codRes1 = GetDBQueryValue(S50AppPath, qSQLv, true);
            return (!string.IsNullOrWhiteSpace(codRes1)); //si devuelve algo la consulta y no es nulo, devolvemos que es un vendedor correcto
        }

        protected bool ValidarCodigoCanal(string S50AppPath, string canal)
        {
            // Sales channels are filtered by the current company as well as by code, unlike the
            // salesperson, warehouse and operator checks.
            string qSQLc = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "TPV", "canales") + " WHERE [CODIGO] = '" + EscaparLiteralSql(canal) + "' AND EMPRESA = '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "'";
            string codRes1 = GetDBQueryValue(S50AppPath, qSQLc, true);
            return (!string.IsNullOrWhiteSpace(codRes1)); //si devuelve algo la consulta y no es nulo, devolvemos que es un canal correcto
        }

        protected bool ValidarCodigoAlmacen(string S50AppPath, string almacen)
        {
            string qSQLv = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "almacen") + " WHERE [CODIGO] = '" + EscaparLiteralSql(almacen) + "'";
            string codRes1 = GetDBQueryValue(S50AppPath, qSQLv, true);
            return (!string.IsNullOrWhiteSpace(codRes1)); //si devuelve algo la consulta y no es nulo, devolvemos que es un almacen correcto
        }

        protected bool ValidarCodigoOperario(string S50AppPath, string operario)
        {
            string qSQLv = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "operario") + " WHERE [CODIGO] = '" + EscaparLiteralSql(operario) + "'";
            string codRes1 = GetDBQueryValue(S50AppPath, qSQLv, true);
            return (!string.IsNullOrWhiteSpace(codRes1)); //si devuelve algo la consulta y no es nulo, devolvemos que es un operario correcto
        }

        /// <summary>
        /// Returns false when either store already holds the order. The PREVENTA table is matched
        /// on order_id, and c_pedive is matched on originatorId only when one is supplied.
        /// </summary>
        protected bool ValidarPedidoNoExistente(string S50AppPath, string order_id, string originatorId)
        {
            //PREVENTA
            string qSQLv = "SELECT [LETRA] + [NUMERO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "c_pvpreve") + " WHERE [ORDER_ID] = '" + EscaparLiteralSql(order_id) + "'";
            string codRes1 = GetDBQueryValue(S50AppPath, qSQLv, true);

            if (!string.IsNullOrWhiteSpace(codRes1))
            {
                return false; //Ya existe el pedido NO es posible crearlo
            }
            //PEDIDO
            if (!string.IsNullOrWhiteSpace(originatorId))
            {
                qSQLv = "SELECT [LETRA] + [NUMERO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "c_pedive") + " WHERE [GUID_ID] = '" + EscaparLiteralSql(originatorId) + "'";
                codRes1 = GetDBQueryValue(S50AppPath, qSQLv, true);

                if (!string.IsNullOrWhiteSpace(codRes1))
                {
                    return false; //Ya existe el pedido NO es posible crearlo
                }
            }

            return true; //No existe el pedido, es posible crearlo
        }

        /// <summary>JSON data verb validation based on the schema. </summary>
        /// <remarks>Only required fields are being validated.</remarks>
        protected void ValidateVerb(ObjectSchema schema, JObject data)
        {
            List<NotificationMessage> errors = new List<NotificationMessage>();

            // Subclasses add checks by overriding OnValidateVerb and appending to the list.
            // Throwing only happens afterwards, so every error is collected before one exception
            // is raised.
            OnValidateVerb(errors, schema, data);

            if (errors.Count > 0)
            {
                // Only the first message is logged, while the exception carries the full list.
                TordeTixDebugWritter.WriteDebugLine("ValidateVerb: Excepción al validar json verbo con el Schema asociado. Primer error: " + errors[0].Message);
                throw new VerbExecutionException(errors, false);
            }
        }

        protected virtual void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // At least validate the required fields.
            this.ValidateRequiredFields(schema, data, errorList);
        }

        private void ValidateRequiredFields(ObjectSchema schema, JObject data, List<NotificationMessage> errorList)
        {
            // A missing schema means no required-field checks are run.
            if (schema == null)
                return;

            HashSet<string> requiredFields = new HashSet<string>(this.GetRequiredFields(schema));

            foreach (PropertySchema prop in schema.Properties)
            {
                // Only properties declared in the schema are checked, so a required name that is
                // absent from schema.Properties is never reported.
                if (data[prop.Name] == null && requiredFields.Contains(prop.Name))
                {
                    errorList.Add(new NotificationMessage("Field not present " + prop.Name));
                }
            }
        }

        /// <summary>Gets a collection of required fields based on the schema provided.</summary>
        /// <param name="schema">The schema object to retrieve the required fields from.</param>
        /// <returns>An Enumerable of string variables that represent the required fields.</returns>
        protected virtual IEnumerable<string> GetRequiredFields(ObjectSchema schema)
        {
            // Return the required fields. These field names correspond to matching verb 
            // filed names in the source.
            yield return "id";
        }

        /// <summary>Generates a <see cref="NotificationMessage">error</see> and stores it in the errorList provided.</summary>
        /// <param name="errorList">The container for error information.</param>
        /// <param name="data">The message arguments.</param>
        /// <param name="fieldName">The <see cref="String">field name</see> to retrieve the specific value from.</param>
        protected virtual void CreateErrorForSpecificValue(List<NotificationMessage> errorList, JObject data, string fieldName)
        {
            JToken fieldValue = data[fieldName];
            if (fieldValue == null)
                // If the error value was not applied, just return.
                return;

            // Value<string> converts the token to text, so the switch compares the field's textual
            // form against the two test markers.
            switch (fieldValue.Value<string>())
            {
                case ThrowWithMessage:
                    errorList.Add(new NotificationMessage("A test error message."));
                    break;
                case ThrowException:
                    throw new Exception("A test exception message.");
            }
        }

        protected bool ConnectToPrivolia()
        {
            TordeTixDataset dataset = _localVerbDataContext.Dataset as TordeTixDataset;

            // Connection parameters come from the dataset. This assumes the context dataset is a
            // TordeTixDataset, and the as-cast would give null otherwise.
            return ConnectToSage50WithParams(dataset.S50AppPath, dataset.Server, dataset.Uid, dataset.PwdUnencrypted, dataset.S50CommonDatabase, dataset.Database, dataset.Identifier);
        }
    }
}
