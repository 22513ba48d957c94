using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using System.IO;
using System.Reflection;


namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// Post Customer to Sage.
    /// </summary>
    public class PostCustomerVerb : VerbBase
    {
       
        /// <summary>
        /// Loads the customer library from the Sage 50 application folder at run time and works
        /// through reflection and dynamic calls, so member names must match that library exactly.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            /* Construimos la ruta hasta la carpeta de app del S50, que es donde
             está la DLL que estamos cargando. */
            Assembly sage50LibASM = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));

            //tipo de la clase Cliente de Sage
            Type clienteClassType = sage50LibASM.GetType("brinoria.cliente.Cliente");

            try
            {   //obtenemos la descripción del cliente a crear
                // A missing description becomes an empty string here; validation is what requires
                // it to be present.
                string nombre = data["description"] == null ? "" : data["description"].Value<string>();
                //obtenemos el ID del cliente
                string idCli = data["id"].Value<string>();

                //se crea una instancia de la clase Cliente de Sage
                dynamic client = Activator.CreateInstance(clienteClassType);
                if (client == null)
                {   //error en la creación
                    throw new VerbExecutionException(
                        new NotificationMessage("No se pudo instanciar la clase del cliente en Sage50", ""), false, null);
                }

                /* Creamos el cliente en la posición siguiente disponible, indicando a la función New
                   que le asigne automáticamente el código siguiente libre. */
                Type tipoCliente = sage50LibASM.GetType("brinoria.cliente.Cliente+_Tipo_Cliente_New");
                // The value "Siguiente" of the nested enum makes _New assign the next free
                // customer code; the enum is looked up by its nested-type name with a '+'
                // separator.
                object siguienteIdDisponible = Enum.Parse(tipoCliente, "Siguiente");
                // The description goes in the fourth argument; every other field is passed as an
                // empty string.
                bool success = client._New(siguienteIdDisponible, "", "", nombre, "", "", "", "", "",
                    "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                if (!success) {
                    throw new VerbExecutionException(
                            new NotificationMessage("No se pudo crear el nuevo cliente en Sage50 " + idCli, ""), false, null
                        );
                }

                // Ponemos el ID del cliente en Sage50 y el nombre del cliente. Los campos NO llevan PREFIJO ARROBA.
                client._Nombre = nombre;
                // Stores the incoming id on the Sage customer so later messages and lookups can
                // relate the two records.
                client._Guid_Id = idCli;

                // Website del cliente, y si no hay pues lo dejamos tal cual.
                client._PaginaWeb = data["social.website"] != null ? data["social.website"].Value<string>() : client._PaginaWeb;

                // Grabamos el cliente, sin contactos ni bancos.
                if (!client._Save()) {
                    // Devolvemos el mensaje de error que indica el cliente.
                    throw new VerbExecutionException(
                            new NotificationMessage("No se pudieron grabar los cambios del cliente Sage50 " +
                            "Mensaje: " + client._Error_Message), false, null
                        );
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged first, whether or not it is already a
                // VerbExecutionException.
                LogarExcepcion("PostCustomerVerb", ex);
                // Verb errors keep their own message; any other exception is wrapped in a generic
                // message with the original as inner exception.
                if (ex is VerbExecutionException)
                    throw;
                throw new VerbExecutionException(
                    new NotificationMessage("Fallo generico al procesar el verbo en Sage50.", ""), false, ex);
            }
        }

        /// <summary>
        /// Método para comprobar que el verbo Post Customer es válido.
        /// </summary>
        /// <param name="errorList">Listado de mensajes a mostrar cuando la comprobación sea incorrecta.</param>
        /// <param name="schema">Definición del objeto.</param>
        /// <param name="data">Información a utilizar en el comando.</param>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);

            // Adds an error to the list when "description" has no usable value, on top of the base
            // schema checks.
            CreateErrorForSpecificValue(errorList, data, "description");
        }
    }
}
