/*
 * Updates an existing Sage50 customer from JSON data, using a customer class loaded by reflection
 * from a library in the Sage50 application folder. The customer is loaded by its id, the
 * description and website are copied onto it when present, and it is saved. Any failure is logged
 * and surfaces as a VerbExecutionException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data.Common;

using Sage.Data.Exchange;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;

using Newtonsoft.Json.Linq;

namespace Sage.Data.Exchange.TordeTix
{
    public class PatchCustomerVerb: VerbBase
    {
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // This runs outside the try block, so a failure while loading the library is neither
            // logged nor wrapped by the catch below.
            var LibreriaClientes = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
            Type s50ConfigType = LibreriaClientes.GetType("brinoria.cliente.Cliente");

            try
            {
                string customerKey = data["id"].Value<string>();
                if (string.IsNullOrEmpty(customerKey))
                {
                    throw new VerbExecutionException(new NotificationMessage("El campo id del Cliente a actualizar es vacío", ""));
                }

                // The instance is dynamic, so its members are resolved only at runtime.
                dynamic s50c = Activator.CreateInstance(s50ConfigType);
                if (s50c == null)
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del cliente en Sage50", ""));
                }

                s50c._Load(customerKey);
                s50c._Load();

                // An empty _Codigo after loading means no customer was found for the key.
                if (String.IsNullOrEmpty(s50c._Codigo))
                {
                    throw new VerbExecutionException(new NotificationMessage($"No se pudo localizar el cliente Sage50 {customerKey}", ""));
                }
                else
                {
                    // A field missing from the JSON keeps its current Sage50 value. The key
                    // "social.website" is read as a literal top-level property name, not as a
                    // nested path.
                    s50c._Nombre = data["description"] != null ? data["description"].Value<string>() : s50c._Nombre;
                    s50c._PaginaWeb = data["social.website"] != null ? data["social.website"].Value<string>() : s50c._PaginaWeb;

                    if (!s50c._Save())
                    {
                        throw new VerbExecutionException(new NotificationMessage($"No se pudieron grabar los cambios del cliente Sage50 {customerKey} Mensaje: {s50c._Error_Message}"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion("PatchCustomerVerb", ex);
                // Verb errors are rethrown unchanged; any other exception is wrapped in a generic
                // message with the original as its inner exception.
                if (ex is VerbExecutionException)
                {
                    throw;
                }
                else
                {
                    throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, ex);
                }
            }

        }

        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);

            // The base checks run first, then a check on the description field is added.
            CreateErrorForSpecificValue(errorList, data, "description");
        }


    }
}
