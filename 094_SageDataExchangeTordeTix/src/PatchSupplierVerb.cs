/*
 * Updates an existing Sage50 supplier from a JSON payload, using a supplier type loaded from a
 * library under the Sage50 application path and called late-bound via dynamic. The supplier is
 * loaded by id, the name and website are overwritten when supplied, and the record is saved. Every
 * failure inside the update is logged and surfaces as a VerbExecutionException.
 */
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;


namespace Sage.Data.Exchange.TordeTix
{
    public class PatchSupplierVerb : VerbBase
    {

        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // This runs before the try block, so a failure while loading the library or resolving
            // the type is neither logged nor wrapped here.
            Type s50ProveedorClass = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaProveedor)).GetType("brinoria.docscompra.Proveedor");
            try 
            {
                //Ojo que el ID hace referencia al ID de la clase del proveedor
                string supplierId = data["id"].Value<string>();
                // An absent "id" key throws on the line above and ends up in the generic wrapped
                // error; only a present but empty id reaches this message.
                if (string.IsNullOrEmpty(supplierId))
                {
                    throw new VerbExecutionException(new NotificationMessage("El campo id del Proveedor a actualizar es vacío", ""), false, null);
                }
                dynamic proveedorS50cES = Activator.CreateInstance(s50ProveedorClass);

                if(proveedorS50cES == null)
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del proveedor en Sage50", ""), false, null);    
                }

                // El _Load carga la información del proveedor a actualizar.
                proveedorS50cES._Load(supplierId);
                proveedorS50cES._Load();

                // An empty _Codigo after loading is taken to mean that no supplier matched the id.
                if (String.IsNullOrEmpty(proveedorS50cES._Codigo))
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo localizar el proveedor Sage50 " + supplierId, ""), false, null);
                    
                }

                // Only an absent key keeps the current value; an explicit JSON null yields null
                // and is assigned.
                proveedorS50cES._Nombre = (data["description"] != null) ? data["description"].Value<string>() : proveedorS50cES._Nombre;
                // The JObject indexer does not parse paths, so this looks up a top-level property
                // literally named "social.website".
                proveedorS50cES._PaginaWeb = (data["social.website"] != null) ? data["social.website"].Value<string>() : proveedorS50cES._PaginaWeb;

                
				// _Save reports failure through its return value, and the reason is read from
				// _Error_Message.
				if (!proveedorS50cES._Save())
				{
                    throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del proveedor Sage50 " + supplierId + " Mensaje: " + proveedorS50cES._Error_Message), false, null);

                }

            } 
            catch (Exception ex) 
            {
                
                LogarExcepcion("PatchSupplierVerb", ex);

                // Errors already raised as VerbExecutionException keep their message; any other
                // exception is wrapped with a generic message and kept as the inner exception.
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

        /// <summary>
        /// Runs the base validation first, then adds the check for "description" to the same error
        /// list.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // Validaciones de obligatoriedad de campos:
            base.OnValidateVerb(errorList, schema, data);

            CreateErrorForSpecificValue(errorList, data, "description");
        }
    }
}
