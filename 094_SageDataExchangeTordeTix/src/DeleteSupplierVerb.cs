/*
 * Deletes a supplier record in Sage50 named by the "id" field of a JSON payload. It loads the
 * supplier type from a library under the application path, fills an instance by key through
 * late-bound calls, and asks that instance to delete itself. An empty key, a missing record or a
 * failed delete raises VerbExecutionException; any other exception is logged and wrapped in a
 * generic one.
 */
using System;
using System.Reflection;
using System.IO;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;


namespace Sage.Data.Exchange.TordeTix
{
    public class DeleteSupplierVerb : VerbBase
    {

        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // Runs before the try block, so a failure here is neither logged nor wrapped by the
            // handler below.
            Type classType = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaProveedor)).GetType("brinoria.docscompra.Proveedor"); // Type search and load

            try
            {
                /****** Inicio Validacion de datos importados ******/
                var key = data["id"].Value<string>(); 
                if (String.IsNullOrEmpty(key))
                {
                    throw new VerbExecutionException(new Model.NotificationMessage("El campo id del Proveedor a actualizar es vacío", ""), false, null);                    
                }
                /****** Fin Validacion de datos importados ******/


                dynamic currencyApplication = Activator.CreateInstance(classType);
                if (currencyApplication == null)
                {
                    throw new VerbExecutionException(new Model.NotificationMessage("No se pudo instanciar la clase del proveedor en Sage50", ""), false, null);
                }

                // --> Inicio: Tipo de operacion
                currencyApplication._Load(key);
                currencyApplication._Load();

                // An empty _Codigo after loading is taken to mean no supplier matched the key.
                if (string.IsNullOrEmpty(currencyApplication._Codigo))
                {
                    throw new VerbExecutionException(new Model.NotificationMessage("No se pudo localizar el proveedor Sage50 " + key, ""), false, null);
                }
                else
                {
                    // The late-bound result is cast to bool; false reports the library's own
                    // _Error_Message alongside the key.
                    if (!(bool)currencyApplication._Delete())
                    {
                        throw new VerbExecutionException(new Model.NotificationMessage("No se pudieron grabar los cambios del proveedor Sage50 " + key + " Mensaje: " + currencyApplication._Error_Message, ""), false, null);
                    }
                }

            }
            catch (Exception MyException)
            {
                LogarExcepcion("DeleteSupplierVerb", MyException);
                // Bare throw keeps the original stack trace, while other exceptions become the
                // inner exception of a generic error.
                if (MyException is VerbExecutionException)
                {
                    throw;
                }
                else
                {
                    throw new VerbExecutionException(new Model.NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, MyException);
                }
            }
        }
    }
}
