using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiEcommerceOrder : VerbBase
    {
        /// <summary>
        /// Starts false for each new instance, so the first error this handler meets can still be
        /// reported.
        /// </summary>
        private bool _excepcionYaNotificada = false;

        public HandleSdiEcommerceOrder() : base()
        {
            // Only the properties named here are expanded from their flattened form before the
            // order is processed; any other nested part of the order stays flattened.
            ObjectPropertiesToUnflatten.Add("deliveryAddress");
            ObjectPropertiesToUnflatten.Add("invoiceAddress");
            ObjectPropertiesToUnflatten.Add("customer");
            ObjectPropertiesToUnflatten.Add("lines");
        }

        /// <summary>
        /// Written from the pieces beside it, as far as they show the message: the
        /// order's customer is matched by its id, tax number or e-mail (ObtenerGuidClienteMatching)
        /// and, when none matches, created as PostCustomerVerb creates one, with the tax number
        /// and e-mail that the matching reads, and marked as a web-shop customer
        /// (InsertarDatosClienteEcommerce). No piece shows which fields carry the order's date
        /// and line data, so the sales order itself, its addresses and its web-shop rows
        /// (InsertarDatosPedidoEcommerce, InsertarDatosLineaPedidoEcommerce,
        /// BorrarDatosPedidoEcommerce) are not made here: the order is refused, so that the engine
        /// does not count it as made.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en Verbo de Importación de Pedidos Ecommerce SDI");

            Assembly sage50LibASM = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
            Type clienteClassType = sage50LibASM.GetType("brinoria.cliente.Cliente");

            try
            {
                JObject dataCliente = data["customer"] as JObject;
                if (string.IsNullOrWhiteSpace(ObtenerGuidClienteMatching(S50AppPath, dataCliente)))
                {
                    string idCli = dataCliente["id"] == null || dataCliente["id"].Type == JTokenType.Null ? "" : dataCliente["id"].Value<string>();
                    string nombre = dataCliente["description"] == null ? "" : dataCliente["description"].Value<string>();
                    string cif = dataCliente["idNumber"] == null || dataCliente["idNumber"].Type == JTokenType.Null ? "" : dataCliente["idNumber"].Value<string>();

                    dynamic client = Activator.CreateInstance(clienteClassType);
                    if (client == null)
                    {
                        throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del cliente en Sage50", ""), false, null);
                    }

                    object siguienteIdDisponible = Enum.Parse(sage50LibASM.GetType("brinoria.cliente.Cliente+_Tipo_Cliente_New"), "Siguiente");
                    if (!client._New(siguienteIdDisponible, "", cif, nombre, tcEmail: dataCliente["email"].Value<string>()))
                    {
                        throw new VerbExecutionException(new NotificationMessage("No se pudo crear el nuevo cliente en Sage50 " + idCli, ""), false, null);
                    }
                    client._Nombre = nombre;
                    if (!string.IsNullOrEmpty(idCli))
                    {
                        client._Guid_Id = idCli;
                    }

                    if (!client._Save())
                    {
                        throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del cliente Sage50 " + "Mensaje: " + client._Error_Message), false, null);
                    }

                    string codigoCliente = client._Codigo;
                    InsertarDatosClienteEcommerce(S50AppPath, codigoCliente);
                }
                throw new VerbExecutionException(new NotificationMessage("El pedido de ecommerce " + data["id"] + " no se ha creado en Sage 50.", ""), false, null);
            }
            catch (Exception ex)
            {
                LogarExcepcion("HandleSdiEcommerceOrder", ex);
                if (ex is VerbExecutionException)
                    throw;
                throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, ex);
            }
        }
    }
}
