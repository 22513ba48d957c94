/*
 * Cancels one presales order in the external accounting application, driven by a JSON payload that
 * carries the order id and a timestamp. A sales-order class is loaded by name from a library under
 * the application folder and created through reflection; all later work goes through a dynamic
 * instance. After loading the order, it runs several checks in turn; each failure writes an error
 * notification, sets the shared flag and throws. If every check passes, it marks the order
 * cancelled, saves it and posts a success notification. The catch block logs every exception and
 * adds a generic notification only when none was written yet; the finally block closes the outer
 * trace and writes the traces.
 */
namespace Sage.Data.Exchange.TordeTix
{
    using Sage.Data.Exchange.Model;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.IO;
    using System.Runtime.CompilerServices;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Security.Authentication;
    using Sage.Data.Exchange;
    using Microsoft.Win32;
    using System.Security.Cryptography;
    using Sage.Data.Exchange.TordeTix;

    /// <summary>
    /// Verb to run HandleSdiPresalesOrdersToDelete import
    /// </summary>
    public class HandleSdiPresalesOrdersToDelete : VerbBase
    {
        /// <summary>
        /// Set just before each deliberate throw, so the catch block does not post a second
        /// notification for a failure already reported.
        /// </summary>
        private bool _excepcionYaNotificada;

        public HandleSdiPresalesOrdersToDelete()
        {

        }

        /// <summary>
        /// Expects `data` to hold "orderId" and "timestamp". `S50AppPath` is the base folder for
        /// the relative library path and is passed to every helper that needs the application.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en Verbo de Cancelación de Pedidos Preventa SDI");

            TordeTixPerformanceTracker.BeginTrace("--> Total proceso anular pedido preventa");

            //************************************************
            // Proceso de llamar a la DLL que guarda la información
            //************************************************

            // Definimos la ruta de la DLL externa
            string pathDLLDocsVenta = @"librerias\brinoria.docsven.dll";
            // Path.Combine joins the folder and the relative path, for example "C:\App" plus
            // "librerias\x.dll" gives "C:\App\librerias\x.dll".
            string fullPathDLLPedidos = Path.Combine(S50AppPath, pathDLLDocsVenta);

            TordeTixPerformanceTracker.BeginTrace("Carga Assembly Pedidos");
            Assembly assemblyDocVentas = TordeTixBizRuleConnector.CargarLibreriaS50(fullPathDLLPedidos);
            // Assembly.GetType returns null when the name is not found, and
            // Activator.CreateInstance then throws inside the try block, which ends in the generic
            // failure path.
            Type typePedido = assemblyDocVentas.GetType("brinoria.docsven.obveVanPED");
            TordeTixPerformanceTracker.EndTrace("Carga Assembly Pedidos");

            // Nos aseguramos que el usuario se ha asignado
            TordeTixPerformanceTracker.BeginTrace("AsignarUsuarioSage50Global");
            // Runs before the try block, so an exception here skips the notification logic below.
            AsignarUsuarioSage50Global(S50AppPath, "PREVENTA");
            TordeTixPerformanceTracker.EndTrace("AsignarUsuarioSage50Global");

            // Declared outside the try block so the catch block can read `docId`. Because the
            // instance is dynamic, each member used below is resolved at runtime, and a missing
            // member throws and reaches the generic failure path.
            dynamic objPresupuesto = null;
            string docId = null;
            try
            {
                // Creación de instancias
                TordeTixPerformanceTracker.BeginTrace("CreateInstance Pedidos");
                objPresupuesto = Activator.CreateInstance(typePedido);
                TordeTixPerformanceTracker.EndTrace("CreateInstance Pedidos");

                // Cargamos el DOCID del pedido
                string DOCID = data["orderId"].Value<string>();
                TordeTixDebugWritter.WriteDebugLine("Intentando cargar Pedido " + DOCID);

                // Cargamos el documento
                TordeTixPerformanceTracker.BeginTrace("Load pedidos");

                // Only the first key is checked for blank. Keys 0 to 2 are used as arguments. When
                // the array is null or its first entry is blank, no load is attempted and the
                // `_Numero` check below decides what happens.
                string[] clavesPedido = GetClavePedidoS50(S50AppPath, DOCID);

                if (clavesPedido != null && !string.IsNullOrWhiteSpace(clavesPedido[0]))
                {
                    TordeTixDebugWritter.WriteDebugLine("Ejecutando Load con params: " + clavesPedido[0] + " "
                        + clavesPedido[1] + " " + clavesPedido[2]);
                    // The load runs in two steps: a keyed call with the three keys and "GESTION",
                    // then a call with no arguments. The order of the two calls is kept as
                    // written.
                    objPresupuesto._Load(clavesPedido[0], clavesPedido[1], clavesPedido[2], "GESTION");
                    objPresupuesto._Load();
                }

                TordeTixPerformanceTracker.EndTrace("Load pedidos");

                // Comprobamos que el pedido se ha cargado
                if (string.IsNullOrWhiteSpace(objPresupuesto._Numero))
                {
                    TordeTixDebugWritter.WriteDebugLine("No se ha podido cargar el pedido. Lanzamos error");
                    string mensajeError = "No se ha encontrado el pedido en Sage 50, puede ser que el pedido se haya eliminado, ejecute sincronización de datos para actualizar los pedidos en preventa";

                    // Each error notification starts with the same header: company, fiscal year
                    // and the order being cancelled, followed by a blank line before the message.
                    string mensajeErrorNotif = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                        "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa a Cancelar: " + data["orderId"].Value<string>() + Environment.NewLine + Environment.NewLine;

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", mensajeErrorNotif + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }

                TordeTixDebugWritter.WriteDebugLine("Cargado pedido " + objPresupuesto._Letra + objPresupuesto._Numero);

                // The document id joins letter and number; for example, "A" and "123" give "A123".
                // It is used in all later messages and as the catch block's preferred label.
                docId = objPresupuesto._Letra + objPresupuesto._Numero;

                // COMPROBACIONES PREVIAS
                // 2020-10-28: Comprobar si el documento tiene mayor timestamp
                if (Convert.ToDateTime(objPresupuesto._Cabecera._Modified) > data["timestamp"].Value<DateTime>())
                {
                    TordeTixDebugWritter.WriteDebugLine("El pedido local tiene modificaciones más modernas que el timestamp recibido del SDI. Lanzamos error");
                    string mensajeError = "La orden de cancelación del pedido es anterior a una modificación realizada en el pedido en Sage 50, no se cancelará el pedido, revise el pedido " + docId + " en Sage50 Cloud";

                    string mensajeErrorNotif = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                        "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa a Cancelar: " + docId + Environment.NewLine + Environment.NewLine;

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", mensajeErrorNotif + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }

                // Comprobar si el Pedido está cancelado
                if (Convert.ToBoolean(objPresupuesto._Cabecera._Cancelado))
                {
                    TordeTixDebugWritter.WriteDebugLine("El pedido local ya estaba Cancelado. Lanzamos error");
                    string mensajeError = "El pedido " + docId + " ya está cancelado en Sage50 Cloud, ejecute sincronización de datos para actualizar pedidos en preventa";

                    string mensajeErrorNotif = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                        "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa a Cancelar: " + docId + Environment.NewLine + Environment.NewLine;

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", mensajeErrorNotif + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }

                // Comprobar si el Pedido está traspasado
                if (Convert.ToBoolean(objPresupuesto._Cabecera._Traspasado))
                {
                    TordeTixDebugWritter.WriteDebugLine("El pedido local estaba Traspasado. Lanzamos error");
                    string mensajeError = "El pedido " + docId + " está marcado como traspasado, por lo que no se puede cancelar, ejecute sincronización de datos para actualizar pedidos en preventa";

                    string mensajeErrorNotif = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                        "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa a Cancelar: " + docId + Environment.NewLine + Environment.NewLine;

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", mensajeErrorNotif + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }

                // Si todo correcto entonces cancelamos el pedido y guardamos
                objPresupuesto._Solo_Lectura_disabled = true;
                objPresupuesto._Cabecera._Cancelado = true;
                TordeTixDebugWritter.WriteDebugLine("Salvando en S50 pedido " + objPresupuesto._Letra + objPresupuesto._Numero.ToString());
                // `_Save` reports success as a bool. On false, the reason is read from
                // `_Mensaje_Error` and put into the notification.
                bool ok = objPresupuesto._Save();
                TordeTixDebugWritter.WriteDebugLine("Resultado _Save de Sage50 " + ok.ToString());

                if (!ok)
                {
                    string mensajeError = "Se ha producido un error al intentar guardar el Pedido cancelado. Motivo: " + objPresupuesto._Mensaje_Error;
                    string mensajeErrorNotif = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                        "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                        "Pedido Preventa a Cancelar: " + docId + Environment.NewLine + Environment.NewLine;

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", mensajeErrorNotif + mensajeError, "error", "", "Presales");

                    _excepcionYaNotificada = true;
                    throw new VerbExecutionException(new NotificationMessage(mensajeError));
                }

                // The success notification uses the same header with the "ok" level. It is the
                // only one that passes a non-empty sixth argument, built from the loaded order.
                string mensajeExito = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                "Pedido Preventa a Cancelar: " + docId + Environment.NewLine + Environment.NewLine;
                // Insertar notificación en Sage50
                InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                           "Pedido de venta cancelado", mensajeExito, "ok", GetCadenaAperturaNotificacionPedido(
                           objPresupuesto, S50AppPath), "Presales");
            }
            catch (Exception e)
            {
                // Every exception is logged, including the deliberate ones thrown above.
                LogarExcepcion("SDI", e);

                //Si la excepción no estaba previamente notificada, entonces notificamos un error genérico
                if (!_excepcionYaNotificada)
                {
                    // Falls back to the raw "orderId" when the failure happened before `docId` was
                    // built.
                    string teNotificar = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + Environment.NewLine +
                    "Ejercicio: " + GetCurrentEjercicioS50() + Environment.NewLine +
                    "Pedido Preventa a Cancelar: " + (string.IsNullOrWhiteSpace(docId) ? data["orderId"].Value<string>() : docId) + Environment.NewLine + Environment.NewLine;

                    string msgNotificacion;

                    // The notification messages are joined with a trailing space after each one,
                    // so "A" and "B" become "A B ".
                    if (e is VerbExecutionException &&
                                ((VerbExecutionException)e).NotificationMessages != null &&
                                ((VerbExecutionException)e).NotificationMessages.Count > 0)
                    {
                        msgNotificacion = "";
                        foreach (NotificationMessage msg in ((VerbExecutionException)e).NotificationMessages)
                        {
                            msgNotificacion += msg.Message + " ";
                        }
                    }
                    else
                    {
                        msgNotificacion = e.Message;
                    }

                    InsertaNotificaciónSage50(S50AppPath, "Cancelación de Pedidos Preventa",
                               "Error al cancelar pedido de venta", teNotificar + "Ocurrió un error al intentar cancelar el pedido. Mensaje: " + msgNotificacion, "error", "", "Presales");
                }

                // A VerbExecutionException is rethrown with `throw;` so its stack trace is kept.
                // Any other exception is wrapped with a generic message and kept as the inner
                // exception.
                if (e is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(new NotificationMessage("Fallo genérico al Cancelar Orders en Sage50. Compruebe las notificaciones de la aplicación Sage50 y que el esquema del archivo .json es correcto."), false, e);
            }
            finally
            {
                // Runs on both success and failure, so the outer total trace is always closed
                // before the traces are written.
                TordeTixPerformanceTracker.EndTrace("--> Total proceso anular pedido preventa");
                TordeTixPerformanceTracker.WriteTraces();
            }
        }

        /// <summary>
        /// Only defers to the base validation; this verb adds no checks of its own.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);
        }
    }
}
