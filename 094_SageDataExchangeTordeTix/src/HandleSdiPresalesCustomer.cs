/*
 * Imports one presales customer from a JSON object into Sage 50 through a customer class loaded by
 * reflection from a Sage 50 library. The constructor registers "addresses" and "contacts" in the
 * inherited ObjectPropertiesToUnflatten list. ApplyVerbWithS50cESBizRule matches the record by id,
 * creates or loads the customer, sets name and website, saves, applies the received addresses, and
 * rewrites the CLI_PREVE row. It then posts a success notification. Inside the try, a failure is
 * logged, notified unless an address helper already did so, and rethrown as
 * VerbExecutionException; the trace opened at the start is closed in finally.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiPresalesCustomer : VerbBase
    {
        public HandleSdiPresalesCustomer()
        {
            ObjectPropertiesToUnflatten.Add("addresses");
            ObjectPropertiesToUnflatten.Add("contacts");
        }

        /// <summary>
        /// Written from the pieces beside it: the customer is matched by its id
        /// (ObtenerGuidClienteMatching), loaded as PatchCustomerVerb loads one or created as
        /// PostCustomerVerb creates one, its addresses go through VerbBase's address helpers as
        /// ProcesarDireccionesPedidoPreventaS50 uses them, and its presales row (CLI_PREVE) is
        /// written anew. No piece shows the fields of "contacts", so they are not applied.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en Verbo de Importación de Clientes Preventa SDI");
            TordeTixPerformanceTracker.BeginTrace("--> Total proceso importar cliente preventa");

            Assembly sage50LibASM = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
            // If this type name is not found, the type is null and Activator.CreateInstance inside
            // the try throws, which ends up wrapped as the generic failure.
            Type clienteClassType = sage50LibASM.GetType("brinoria.cliente.Cliente");

            // The global Sage 50 user is assigned before any customer is created or loaded.
            AsignarUsuarioSage50Global(S50AppPath, "PREVENTA");

            // idCli names the record in every notification and becomes the GUID of a newly created
            // customer.
            string idCli = data["id"].Value<string>();
            // altaCliente selects the titles of both the success and the error notification.
            bool altaCliente = false;
            // Passed by ref to the address helpers; when one of them sets it, the catch does not
            // post a second notification.
            bool excepcionYaNotificada = false;
            try
            {
                dynamic cliente = Activator.CreateInstance(clienteClassType);
                if (cliente == null)
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase Clientes en Sage50", ""), false);
                }

                // An absent description gives an empty name, used both for _New and for _Nombre.
                string nombre = data["description"] == null ? "" : data["description"].Value<string>();
                string guidCliente = ObtenerGuidClienteMatching(S50AppPath, data);

                if (string.IsNullOrEmpty(guidCliente))
                {
                    // No customer carries this id yet: it is created at the next free code.
                    altaCliente = true;
                    // The enum is reached by reflection because its type exists only in the loaded
                    // assembly; its "Siguiente" value is passed to _New.
                    object siguienteIdDisponible = Enum.Parse(sage50LibASM.GetType("brinoria.cliente.Cliente+_Tipo_Cliente_New"), "Siguiente");
                    if (!cliente._New(siguienteIdDisponible, "", "", nombre))
                    {
                        throw new VerbExecutionException(new NotificationMessage("No se pudo crear el nuevo cliente en Sage50 " + idCli, ""), false);
                    }
                    cliente._Nombre = nombre;
                    cliente._Guid_Id = idCli;
                }
                else
                {
                    cliente._Load(guidCliente);
                    cliente._Load();
                    // An empty _Codigo after loading is treated as "customer not found".
                    if (String.IsNullOrEmpty(cliente._Codigo))
                    {
                        throw new VerbExecutionException(new NotificationMessage("No se pudo localizar el cliente Sage50 " + idCli, ""), false);
                    }
                    // An absent description keeps the stored name instead of clearing it.
                    cliente._Nombre = data["description"] != null ? data["description"].Value<string>() : cliente._Nombre;
                }
                // Applied to new and existing customers alike; an absent key keeps the current
                // value.
                cliente._PaginaWeb = data["social.website"] != null ? data["social.website"].Value<string>() : cliente._PaginaWeb;

                // The customer is saved before addresses are processed, so its changes stay saved
                // even if an address fails later.
                if (!cliente._Save())
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del cliente Sage50 " + idCli + " Mensaje: " + cliente._Error_Message), false);
                }

                // When "addresses" is missing or is not an array, no address is touched.
                if (data["addresses"] is JArray)
                {
                    foreach (JToken direccion in (JArray)data["addresses"])
                    {
                        // An address is found by its GUID; an existing one is only updated when
                        // it is older than the one received.
                        dynamic dirCliente = GetItemFromDynamicCollection(cliente._TRelDirecciones, "_Guid_Id", direccion["id"].Value<string>());
                        if (dirCliente == null)
                        {
                            ProcesarNuevaDireccionRNCliente(cliente, direccion, false, S50AppPath, altaCliente, ref excepcionYaNotificada, "");
                        }
                        else if (Convert.ToDateTime(dirCliente._Modified) < direccion["timestamp"].Value<DateTime>())
                        {
                            // The comparison is strict: equal timestamps leave the stored address
                            // unchanged.
                            AsignarDatosDireccionRNCliente(cliente, direccion, dirCliente, false, S50AppPath, altaCliente, ref excepcionYaNotificada, "", false);
                        }
                    }
                }

                string codigoCliente = cliente._Codigo;
                bool contado = cliente._ClienteContado;
                // Deleting before inserting replaces the presales row, so a repeated import leaves
                // one row per customer code.
                BorrarDatosClientePreventa(S50AppPath, codigoCliente);
                // The customer's cash-customer flag (_ClienteContado) is copied into the presales
                // row.
                InsertarDatosClienteAddonPreventa(S50AppPath, codigoCliente, contado);

                string mensajeExito = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                    "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                    "Cliente: " + codigoCliente + Environment.NewLine + Environment.NewLine +
                    (altaCliente ? "Se ha dado de alta el cliente " : "Se ha modificado el cliente ") + codigoCliente + "-" + cliente._Nombre;
                InsertaNotificaciónSage50(S50AppPath, "Importación de Clientes Preventa ", altaCliente ? "Nuevo cliente" : "Modificación de cliente",
                    mensajeExito, "ok", GetCadenaAperturaNotificacionCliente(cliente, S50AppPath), "Presales");
            }
            catch (Exception e)
            {
                // Logging happens for every failure, even one already notified.
                LogarExcepcion("SDI", e);

                if (!excepcionYaNotificada)
                {
                    string msgNotificacion = e.Message;
                    // The messages are joined with a trailing space each, e.g. "A" and "B" give "A
                    // B ".
                    if (e is VerbExecutionException && ((VerbExecutionException)e).NotificationMessages != null && ((VerbExecutionException)e).NotificationMessages.Count > 0)
                    {
                        msgNotificacion = "";
                        foreach (NotificationMessage msg in ((VerbExecutionException)e).NotificationMessages)
                        {
                            msgNotificacion += msg.Message + " ";
                        }
                    }

                    InsertaNotificaciónSage50(S50AppPath, "Importación de Clientes Preventa ", altaCliente ? "Incidencia al dar de alta cliente" : "Incidencia al modificar datos de cliente",
                        "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine + "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Cliente preventa: " + idCli + Environment.NewLine + Environment.NewLine + "Ocurrió un error al intentar importar el cliente. Mensaje: " + msgNotificacion, "error", "", "Presales");
                }

                // throw keeps the original stack; any other exception is wrapped below with e as
                // the inner exception.
                if (e is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(new NotificationMessage("Fallo genérico al importar Clientes Preventa en Sage50. Compruebe las notificaciones de la aplicación Sage50 y que el esquema del archivo .json es correcto."), false, e);
            }
            finally
            {
                // Runs on success and failure alike, so the trace opened at the start is always
                // ended and written.
                TordeTixPerformanceTracker.EndTrace("--> Total proceso importar cliente preventa");
                TordeTixPerformanceTracker.WriteTraces();
            }
        }
    }
}
