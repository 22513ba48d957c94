using System;
using System.IO;
using System.Data.SqlClient;
using System.Dynamic;
using System.Reflection;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;

using Newtonsoft.Json.Linq;
using System.IO.Pipes;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// Use this Web Connector to initiate tasks and verbs that connect to an external platform.
    /// This object is used from a client application such as a Windows Service to Send and Retreive data.
    /// </summary>
    public partial class HandleSdiPresalesOrder : VerbBase
    {
        /// <summary>
        /// Finds or creates the delivery and billing addresses of the order on the customer and
        /// returns the line number of the delivery address. Throws VerbExecutionException when the
        /// customer class cannot be created or the customer does not load with a code.
        /// </summary>
        private int ProcesarDireccionesPedidoPreventaS50(string S50AppPath, string idCliente, string codigoCli50, JObject deliveryAddress, JObject invoiceAddress, ref bool _excepcionYaNotificada, string idPedido)
        {
            TordeTixDebugWritter.WriteDebugLine("Procesando direcciones del Pedido");

            int _numLineaEncontradaEnCliente;

            // Localizar existe el Cliente. Para ello invocaremos .load pasando el codigo SdiId de Cliente.


            Assembly Sage50AssemblyClientes = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
            var taskType = Sage50AssemblyClientes.GetType("brinoria.cliente.Cliente");

            // Create the instance of the object defined in taskType
            dynamic instanceClientes;


                instanceClientes = Activator.CreateInstance(taskType);

            if (instanceClientes != null)  //null = instance was not created
            {
                TordeTixDebugWritter.WriteDebugLine("Intentando cargar cliente " + idCliente);
                // Both calls are needed: the first sets the current customer, the second loads it
                // into memory. An empty _Codigo afterwards means no customer was loaded.
                instanceClientes._Load(idCliente);  // fijamos el cliente actual con .load
                instanceClientes._Load();           // lo cargamos en memoria

                if (String.IsNullOrEmpty(instanceClientes._Codigo))
                {
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar cargar el cliente especificado en la clase Clientes en Sage50", ""), false);
                }
            }
            else  //the instance was NOT created
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase Clientes en Sage50", ""), false);
            }

            // BUSCAR EN CLIENTE. Busquemos primero en deliverey Address

            TordeTixDebugWritter.WriteDebugLine("Buscando en cliente direccion delivery con GUID " + deliveryAddress["id"].Value<string>());
            // The match is on the address GUID, so an address already imported from an earlier
            // order is updated rather than duplicated.
            dynamic returnItemDelivery = GetItemFromDynamicCollection(instanceClientes._TRelDirecciones, "_Guid_Id", deliveryAddress["id"].Value<string>());

            if (returnItemDelivery == null)
            {
                ProcesarNuevaDireccionRNCliente(instanceClientes, deliveryAddress, false, S50AppPath, false, ref _excepcionYaNotificada, "delivery");

                // como no teniamos una direccion delivery del cliente existente, volvemos a buscar la que ya acabamos de crear
                returnItemDelivery = GetItemFromDynamicCollection(instanceClientes._TRelDirecciones, "_Guid_Id", deliveryAddress["id"].Value<string>());
            }
            else
            {
                // si existia la direccion. En este caso, pasamos a actualizarla SOLO SI la direccion del cliente es mas antigua que el pedido de preventa.
                if (Convert.ToDateTime(returnItemDelivery._Modified) >= deliveryAddress["timestamp"].Value<DateTime>()) 
                {
                    TordeTixDebugWritter.WriteDebugLine("Localizada direccion de cliente pero con timestamp más reciente que Preventa. Dejamos tal cual");
                }
                else
                {
                    AsignarDatosDireccionRNCliente(instanceClientes, deliveryAddress, returnItemDelivery, false, S50AppPath, false, ref _excepcionYaNotificada, "delivery", false);
                }

            }
            // Read after the possible creation, so it holds the line of the new address too. If
            // the search after creation finds nothing, this line throws.
            _numLineaEncontradaEnCliente = returnItemDelivery._Linia;


            // AHORA EL CASO DE grabar la direccion de engvío como la de facutación


            TordeTixDebugWritter.WriteDebugLine("Buscando en cliente direccion facturacion con GUID " + invoiceAddress["id"].Value<string>());
            // The variable is reused for the billing address; from here on it no longer refers to
            // the delivery address.
            returnItemDelivery = GetItemFromDynamicCollection(instanceClientes._TRelDirecciones, "_Guid_Id", invoiceAddress["id"].Value<string>());

            // Looks up any address of type 2, the billing type, regardless of GUID, so it can be
            // compared with the incoming billing address.
            dynamic returnItemFacturacion = GetItemFromDynamicCollection(instanceClientes._TRelDirecciones, "_Tipo", 2);  // la que sea de tipo factura, si la hay.
            string tipoDataAddresFacturacion = "billing";

            if (returnItemFacturacion != null)
            { 
                
                // si hay una de tipo facturación grabada anteriormente, devolvemos aviso si esta es diferente
                // a la anterior.
                if (returnItemFacturacion._Guid_Id.ToString().Trim()  != invoiceAddress["id"].Value<string>().ToString().Trim())
                {
                    TordeTixDebugWritter.WriteDebugLine("Se importa una direccion de facturacion que es Distinta a otra que ya tenia el cliente. Notificamos.");

                    string mensajeNotifParteTitulo;
                   mensajeNotifParteTitulo = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + System.Environment.NewLine +
                                             "Ejercicio: " + GetCurrentEjercicioS50() + System.Environment.NewLine +
                                             "Pedido Preventa: " + idPedido + System.Environment.NewLine + System.Environment.NewLine;
                    
                    InsertaNotificaciónSage50(S50AppPath, "Importación de Pedidos Preventa", "Incidencia al crear pedido de venta", mensajeNotifParteTitulo + "La dirección de facturación especificada en el Pedido es distinta a la existente para ese cliente. Se importará dicha dirección como una dirección genérica. Revise que las direcciones sean correctas.", "warning", "", "Presales");
                    // The customer already has a different billing address, so the incoming one is
                    // saved as "main" instead of "billing". This type is also passed to the update
                    // below.
                    tipoDataAddresFacturacion = "main"; // forzamos esto para indicar que será linea principal, ya que se tiene que hacer como tal
                }


            }


            // When delivery and billing share the same GUID, the search above finds the address
            // just handled for delivery, so it is updated here rather than created twice.
            if (returnItemDelivery == null)
            {
                // solo si es una direccion que no estaba en el cliente (porque sea el cliente "Cliente Comunes" o porque no estaba creada aun) la creamos
                ProcesarNuevaDireccionRNCliente(instanceClientes, invoiceAddress, false, S50AppPath, false, ref _excepcionYaNotificada, tipoDataAddresFacturacion);

                returnItemDelivery = GetItemFromDynamicCollection(instanceClientes._TRelDirecciones, "_Guid_Id", invoiceAddress["id"].Value<string>());
            }
            else
            {
                // si existia la direccion. En este caso, pasamos a actualizarla SOLO SI la direccion del cliente es mas antigua que el pedido de preventa.
                if (Convert.ToDateTime(returnItemDelivery._Modified) >= invoiceAddress["timestamp"].Value<DateTime>()) 
                {
                    TordeTixDebugWritter.WriteDebugLine("Localizada direccion de cliente pero con timestamp más reciente que Preventa. Dejamos tal cual");
                }
                else
                { 
                    AsignarDatosDireccionRNCliente(instanceClientes, invoiceAddress, returnItemDelivery, false, S50AppPath, false, ref _excepcionYaNotificada, tipoDataAddresFacturacion, false); 
                }
            }

            // Always the delivery line, even when the billing address was created or updated after
            // it.
            return _numLineaEncontradaEnCliente;

        }

    }
}
