using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>Handles the SDI presales event for submit purchase orders message.</summary>
    /// <seealso cref="P:Sage.Data.Exchange.TordeTix.VerbBase" />
    /// <seealso cref="P:Sage.Data.Exchange.TordeTix.IExchangeVerbHandler" />
    public partial class HandleSdiPresalesOrder : VerbBase
    {
        /// <summary>
        /// Starts false for each new handler instance; the flag records whether an exception has
        /// already been reported, so later failures can be kept from producing a second
        /// notification.
        /// </summary>
        private bool _excepcionYaNotificada = false;

        /// <summary>Initializes a new instance of the <see cref="HandleSdiPresalesOrder"/> class.</summary>
        public HandleSdiPresalesOrder()
        {
            // These names are unpacked from the flat message into nested objects: delivery
            // address, invoice address and order lines.
            ObjectPropertiesToUnflatten.Add("deliveryAddress");
            ObjectPropertiesToUnflatten.Add("invoiceAddress");
            ObjectPropertiesToUnflatten.Add("lines");
        }

        /// <summary>
        /// Written from the pieces beside it, as far as they show the message: the
        /// order is refused, with a notification in the application, when its id or its
        /// originator already stands in Sage 50 (ValidarPedidoNoExistente). No piece shows which
        /// fields carry the order's customer, date and line data, so the sales order itself, its
        /// addresses (ProcesarDireccionesPedidoPreventaS50), its presales rows
        /// (InsertarDatosPedidoPreventa, InsertarDatosLineaPedidoPreventa, BorrarDatosPedidoPreventa)
        /// and its payment on account (InsertarDatosEntregaCuentaPreventa) are not made here: the
        /// order is refused, so that the engine does not count it as made.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en Verbo de Importación de Pedidos Preventa SDI");
            TordeTixPerformanceTracker.BeginTrace("--> Total proceso importar pedido preventa");

            AsignarUsuarioSage50Global(S50AppPath, "PREVENTA");

            string idPedido = data["id"].Value<string>();
            try
            {
                string originatorId = data["originatorId"] == null || data["originatorId"].Type == JTokenType.Null ? null : data["originatorId"].Value<string>();
                if (!ValidarPedidoNoExistente(S50AppPath, idPedido, originatorId))
                {
                    TordeTixDebugWritter.WriteDebugLine("El pedido ya existe en Sage50. Lanzamos error");
                    string mensajeError = "El pedido de preventa " + idPedido + " ya existe en Sage 50, no se volverá a crear";

                    InsertaNotificaciónSage50(S50AppPath, "Importación de Pedidos Preventa", "Incidencia al crear pedido de venta",
                        "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine + "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa: " + idPedido + Environment.NewLine + Environment.NewLine + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }
                throw new VerbExecutionException(new NotificationMessage("El pedido de preventa " + idPedido + " no se ha creado en Sage 50."));
            }
            catch (Exception e)
            {
                LogarExcepcion("SDI", e);

                if (!_excepcionYaNotificada)
                {
                    string msgNotificacion = e.Message;
                    if (e is VerbExecutionException && ((VerbExecutionException)e).NotificationMessages != null && ((VerbExecutionException)e).NotificationMessages.Count > 0)
                    {
                        msgNotificacion = "";
                        foreach (NotificationMessage msg in ((VerbExecutionException)e).NotificationMessages)
                        {
                            msgNotificacion += msg.Message + " ";
                        }
                    }

                    InsertaNotificaciónSage50(S50AppPath, "Importación de Pedidos Preventa", "Incidencia al crear pedido de venta",
                        "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine + "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa: " + idPedido + Environment.NewLine + Environment.NewLine + "Ocurrió un error al intentar crear el pedido. Mensaje: " + msgNotificacion, "error", "", "Presales");
                }

                if (e is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(new NotificationMessage("Fallo genérico al importar Pedidos Preventa en Sage50. Compruebe las notificaciones de la aplicación Sage50 y que el esquema del archivo .json es correcto."), false, e);
            }
            finally
            {
                TordeTixPerformanceTracker.EndTrace("--> Total proceso importar pedido preventa");
                TordeTixPerformanceTracker.WriteTraces();
            }
        }
    }
}
