/*
 * Creates a Sage50 supplier from a JSON payload by loading a library at runtime and driving its
 * supplier class through dynamic calls. The object is first initialised with _New, then its fields
 * are set, then it is persisted with _Save.
 */
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    public class PostSupplierVerb : VerbBase
    {
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // The library load and type lookup sit outside the try, so failures there are not
            // logged or wrapped below.
            var assembly = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaProveedor));
            var assemblyType = assembly.GetType("brinoria.docscompra.Proveedor");

            try
            {
                dynamic obj = Activator.CreateInstance(assemblyType);
                if ((object)obj == null)
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del proveedor en Sage50", ""));
                }

                var nombre = data["description"] == null ? "" : data["description"].Value<string>();
                var id = data["id"].Value<string>();

                // Only the name is passed; the other arguments are empty strings. A false return
                // stops the method before any property is set.
                if (!obj._New(nombre, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""))
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo crear el nuevo proveedor en Sage50 " + id, ""));
                }

                // Enum.Parse throws if "Nacional" is not a member of the nested enum, and the
                // catch turns that into the generic failure.
                var valueTipoProveedor = Enum.Parse(assembly.GetType("brinoria.docscompra.Proveedor+TipoProveedor"), "Nacional");

                obj._TipoProveedor = valueTipoProveedor;
                obj._Nombre = nombre;
                obj._Guid_Id = id;
                // The dotted key is read literally, not as a nested path. When the key is absent,
                // the current web page value is kept.
                obj._PaginaWeb = data["social.website"] != null ? data["social.website"].Value<string>() : obj._PaginaWeb;

                if (!obj._Save())
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del proveedor Sage50 "
                        + " Mensaje: " + obj._Error_Message));
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion("PostSupplierVerb", ex);
                // Specific verb errors are rethrown unchanged after logging. Any other exception
                // is wrapped, with the original kept as the inner exception.
                if (ex is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, ex);
            }
        }

        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);
            CreateErrorForSpecificValue(errorList, data, "description");
        }
    }
}
