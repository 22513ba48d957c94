/*
 * Deletes the Sage50 customer named by the "id" field of the incoming JSON. The customer class is
 * looked up by name in the clients library under the application path and called dynamically: load
 * by code, confirm a code was found, then delete. Failures inside the body are logged and raised
 * as VerbExecutionException.
 */
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    public class DeleteCustomerVerb : VerbBase
    {
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // This lookup runs before the try block, so a failure to load the library or resolve
            // the type is neither logged nor wrapped here.
            Type classs = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes)).GetType(
                "brinoria.cliente.Cliente");
            try
            {
                string codigoCliente = data["id"].Value<string>();
                if (string.IsNullOrEmpty(codigoCliente))
                {
                    throw new VerbExecutionException(
                        new NotificationMessage("El campo id del Cliente a actualizar es vacío"));
                }
                dynamic Cliente = Activator.CreateInstance(classs);
                if (Cliente == null)
                {
                    throw new VerbExecutionException(
                        new NotificationMessage($"No se pudo instanciar la clase del cliente en Sage50"));
                }
                Cliente._Load(codigoCliente);
                Cliente._Load();
                // An empty code after loading is how a missing customer is detected.
                if (string.IsNullOrEmpty(Cliente._Codigo))
                {
                    throw new VerbExecutionException(
                        new NotificationMessage("No se pudo localizar el cliente Sage50 " + codigoCliente));
                }
                // A false result puts the library's error message into the notification.
                if (!(bool)Cliente._Delete())
                {
                    throw new VerbExecutionException(
                    new NotificationMessage(
                        $"No se pudieron grabar los cambios del cliente Sage50 {codigoCliente} Mensaje: {Cliente._Error_Message}"));
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion("DeleteCustomerVerb", ex);
                // Verb errors keep their own message; any other exception becomes a generic
                // failure with the original as inner exception.
                if (ex is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(
                    new NotificationMessage($"Fallo generico al procesar el verbo en Sage50."), false, ex);
            }
        }
    }
}
