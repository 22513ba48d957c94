/*
 * Removes one contact entry from a Sage50 customer or supplier record, working through a library
 * assembly loaded at run time from the Sage50 application path. The linkType field picks the
 * library and type, linkId names the owning record and id names the contact. The record is loaded,
 * the contact is found by its Guid and deleted from the collection, and then the record is saved.
 */
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    public class DeleteContactVerb : VerbBase
    {
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // Any linkType other than exactly "customer", including a different casing, is handled
            // as a supplier.
            var esCliente = data["linkType"].Value<string>() == "customer";
            string LibPath = Path.Combine(S50AppPath, esCliente ? fileNameLibreriaClientes : fileNameLibreriaProveedor);
            var TypeLibreriaContacto = esCliente ? "brinoria.cliente.Cliente" : "brinoria.docscompra.Proveedor";

            Assembly ensamblado = TordeTixBizRuleConnector.CargarLibreriaS50(LibPath);
            Type tipoLibreriaContacto = ensamblado.GetType(TypeLibreriaContacto);
            try
            {
                dynamic libreriaContacto;
                var contactoId = data["id"].Value<string>();
                var linkid = data["linkId"].Value<string>();
                if (string.IsNullOrEmpty(linkid)) { throw new VerbExecutionException(new NotificationMessage("El campo id del tercero a actualizar es vacío", string.Empty), false, null); }

                libreriaContacto = Activator.CreateInstance(tipoLibreriaContacto);
                if (libreriaContacto == null) { throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del tercero en Sage50", string.Empty), false, null); }

                libreriaContacto._Load(linkid);
                libreriaContacto._Load();

                // An empty _Codigo after loading is taken to mean that no record matched linkId.
                if (string.IsNullOrEmpty(libreriaContacto._Codigo)) { throw new VerbExecutionException(new NotificationMessage("No se pudo localizar el tercero Sage50 " + linkid, string.Empty), false, null); }

                dynamic TcContactosLink = libreriaContacto._TRelContacTelefs._GetItem("_Guid_Id", contactoId);
                if (TcContactosLink == null) { throw new VerbExecutionException(new NotificationMessage("No se pudo localizar el contacto en Sage50 " + contactoId, string.Empty), false, null); }

                libreriaContacto._TRelContacTelefs._DeleteItem(TcContactosLink);

                // A false result from _Save is reported with the library's _Error_Message appended
                // to the notification.
                if (!libreriaContacto._Save())
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del tercero Sage50 " + linkid + " Mensaje: " + libreriaContacto._Error_Message), false, null);
                }
            }
            catch (Exception ex)
            {
                LogarExcepcion("DeleteContactVerb", ex);
                // Every exception is logged first; a VerbExecutionException keeps its own message,
                // and anything else is rewrapped as a generic failure with the original as the
                // inner exception.
                if (ex is VerbExecutionException) { throw; }
                throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", string.Empty), false, ex);
            }
        }
    }
}
