/*
 * Fills one customer address record from a JSON address token and, when it is the default address,
 * copies it into the customer header. The address type comes from tipoDireccionForced or from the
 * token's addressType, and becomes a numeric type plus a label used in contact notes and
 * notifications. Postcode and country go through Sage50 lookup helpers. An unknown country posts a
 * warning notification, sets the caller's _excepcionYaNotificada flag and stops with
 * VerbExecutionException. The address collection is saved on every successful path, and for an
 * existing customer an "ok" notification reports a new or changed address.
 */
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;
using System;
using Sage.Data.Exchange.SQL;
using System.Data.OleDb;
using System.Dynamic;
using Newtonsoft.Json.Linq;



namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase : DbVerbImplementation
    {


        #region AsignacionDatosDireccionRNCliente
        /// <summary>
        /// Funcion para asignar datos de una direccion del cliente, es usado en el alta y actualizacion de direcciones desde una relacion N1
        /// </summary>
        /// <param name="instanceCliente"></param>
        /// <param name="dataDireccion"></param>
        /// <param name="loDireccion"></param>
        /// <param name="altaCliente"></param>
        protected void AsignarDatosDireccionRNCliente(dynamic instanceCliente, JToken dataDireccion, dynamic loDireccion, Boolean dirPredet, String S50AppPath, Boolean altaCliente, ref Boolean _excepcionYaNotificada, string tipoDireccionForced, Boolean altaDireccion)
        {


            TordeTixDebugWritter.WriteDebugLine("Comenzamos cambios direccion cliente " + loDireccion._Guid_Id);



            // Optional fields use the same pattern throughout: a missing key or a JSON null
            // becomes an empty string.
            string contactName = (dataDireccion["contactName"] == null || dataDireccion["contactName"].Type == JTokenType.Null ? "" : dataDireccion["contactName"].Value<string>());
            loDireccion._Nombre = contactName;

       
            int tipoDir;
            string tipoDirDescr = "";

       
            string tipoDireccion;
            // A non-blank forced type takes priority over the JSON. Otherwise addressType must be
            // present in the token, because Value is called on it with no null check.
            if (!String.IsNullOrWhiteSpace(tipoDireccionForced))
            {
                tipoDireccion = tipoDireccionForced;

            }
            else
            {
                tipoDireccion = dataDireccion["addressType"].Value<string>();
            }

            // The mapping is main→1, billing→2, delivery→3 and commercial→5, and no case yields 4.
            // Matching is case-sensitive, so "Main" reaches the default branch and throws after
            // only _Nombre has been written.
            switch (tipoDireccion)
            {
                case "main":
                    tipoDir = 1;
                    tipoDirDescr = "PRINCIPAL";
                    break;
                case "billing":
                    tipoDir = 2;
                    tipoDirDescr = "FACTURACIÓN";
                    break;
                case "delivery":
                    tipoDir = 3;
                    tipoDirDescr = "ENVÍO";
                    break;
                case "commercial":
                    tipoDir = 5;
                    tipoDirDescr = "COMUNICADOS";
                    break;
                default:

                    throw new VerbExecutionException(new NotificationMessage("No se ha podido encontrar el tipo de direccion recibida de Preventa " + tipoDireccion, ""), false, null);
            }


            TordeTixDebugWritter.WriteDebugLine("Asignando tipo " + tipoDir);
            loDireccion._Tipo = tipoDir;




            String address = (dataDireccion["address1"] == null || dataDireccion["address1"].Type == JTokenType.Null ? "" : dataDireccion["address1"].Value<string>());
            // address2 is appended after one space, and both parts use the
            // missing-or-null-to-empty rule.
            address = address + " " + (dataDireccion["address2"] == null || dataDireccion["address2"].Type == JTokenType.Null ? "" : dataDireccion["address2"].Value<string>());
            loDireccion._Direccion = address;

            TordeTixDebugWritter.WriteDebugLine("Procesamos datos del código postal direccion del cliente con CP " + dataDireccion["postCode"].Value<string>());
            // postCode and city are required here, while region is optional. _CodPos receives
            // whatever GestionarCodigoPostalS50 returns for these inputs, not the raw postCode.
            loDireccion._CodPos = GestionarCodigoPostalS50(S50AppPath, dataDireccion["postCode"].Value<string>(), dataDireccion["city"].Value<string>(), (dataDireccion["region"] == null || dataDireccion["region"].Type == JTokenType.Null ? "" : dataDireccion["region"].Value<string>()));

            TordeTixDebugWritter.WriteDebugLine("Procesamos datos de población, pais y provincia de direccion");
            loDireccion._Poblacion = dataDireccion["city"].Value<string>();

            // The JSON country is translated into a Sage50 country value, and a blank result
            // counts as not found.
            String Pais = GetPaisS50(S50AppPath, dataDireccion["country"].Value<string>());

            if (String.IsNullOrWhiteSpace(Pais))
            {

                TordeTixDebugWritter.WriteDebugLine("Cancelando. No se ha encontrado en Sage50 el pais " + dataDireccion["country"].Value<string>());

                // The warning identifies the customer by _Guid_Id, while the closing notification
                // uses _Codigo. Its subtitle depends on altaCliente.
                InsertaNotificaciónSage50(S50AppPath, "Importación de Clientes Preventa ", (altaCliente ? "Incidencia al dar de alta cliente" : "Incidencia al modificar datos de cliente"), "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + System.Environment.NewLine + "Ejercicio: " + GetCurrentEjercicioS50() + System.Environment.NewLine + "Cliente preventa: " + instanceCliente._Guid_Id + System.Environment.NewLine + System.Environment.NewLine + "No se ha podido encontrar en Sage50 el país " + dataDireccion["country"].Value<string>() + ". Será necesario darlo de alta manualmente en Sage50 antes de poder procesar clientes con este país.", "warning", "", "Presales");

                // This is set before throwing so the caller, which gets the flag by ref, can tell
                // that a Sage50 notification already exists for this failure.
                _excepcionYaNotificada = true;

                // At this point this method has saved nothing yet. Fields already assigned on
                // loDireccion stay assigned on the in-memory record.
                throw new VerbExecutionException(new NotificationMessage("No se ha podido encontrar en Sage50 el país " + dataDireccion["country"].Value<string>() + ". Será necesario darlo de alta manualmente en Sage50 antes de poder procesar clientes y pedidos con este país.", ""), false, null);

            }

            loDireccion._Pais = Pais;


            var provinciaValueAssigned = (dataDireccion["region"] == null || dataDireccion["region"].Type == JTokenType.Null ? "" : dataDireccion["region"].Value<string>());

            loDireccion._Provincia = provinciaValueAssigned;

            loDireccion._Telefono = (dataDireccion["telephone1"] == null || dataDireccion["telephone1"].Type == JTokenType.Null ? "" : dataDireccion["telephone1"].Value<string>());

            //Anyadimos telefono2
            if (dataDireccion["telephone2"] != null && dataDireccion["telephone2"].Type != JTokenType.Null)
            {
                String telephone2 = dataDireccion["telephone2"].Value<string>();

                if (!String.IsNullOrWhiteSpace(telephone2))
                {
                    // We process telephone2

                    TordeTixDebugWritter.WriteDebugLine("Procesamos datos teléfonos adicional en direccion cliente " + telephone2);

                    dynamic contactoExists = null;


                    // The lookup finds an existing phone contact by exact _Telefono match, so the
                    // same number is not added twice across repeated imports or across addresses.
                    contactoExists = GetItemFromDynamicCollection(instanceCliente._TRelContacTelefs, "_Telefono", telephone2);


                    if (contactoExists == null)
                    {
                        // The collection is saved before the new item is created. It is saved
                        // again at the end of this block, after the item is filled in.
                        instanceCliente._TRelContacTelefs._Save();

                        //Creamos nuevo contacto con telefono2
                        contactoExists = instanceCliente._TRelContacTelefs._NewItem();
                        TordeTixDebugWritter.WriteDebugLine("Creamos nuevo contacto para telefono 2 en direccion. Numero " + telephone2);

                        contactoExists._Tipo = 2;

                        // The new contact becomes the default only when no contact in the
                        // collection already has _Predet true. An existing default is never
                        // changed here.
                        dynamic contactoPredet = GetItemFromDynamicCollection(instanceCliente._TRelContacTelefs, "_Predet", true);
                        contactoExists._Predet = (contactoPredet == null);
                        TordeTixDebugWritter.WriteDebugLine("El resultado de buscar un contacto predeterminado es " + (contactoPredet == null).ToString() + ", por lo que el telefon2 de la Direccion se ha marcado con Predet = " + contactoExists._Predet.ToString());

                        contactoExists._Telefono = telephone2;
                        // The note records the origin and the address label. For example, a
                        // delivery address gives "TELÉFONO2 PREVENTA DIRECCIÓN ENVÍO".
                        contactoExists._Observa = "TELÉFONO2 PREVENTA DIRECCIÓN " + tipoDirDescr;

                        instanceCliente._TRelContacTelefs._Save();
                    }
                    else
                    {
                        // An existing contact with the same number is left as it is, including its
                        // note and default flag.
                        TordeTixDebugWritter.WriteDebugLine("Ya existia contacto con teléfono 2 de direccion - " + contactoExists._Guid_Id);
                    }
                }
            }
            
            // Only the default address overwrites the customer header fields. Other addresses just
            // save the address collection.
            if(dirPredet) {
                TordeTixDebugWritter.WriteDebugLine("Actualizamos datos cabecera de cliente con los datos de la direccion predet");
                // A contact name already on the customer is kept, and the address name only fills
                // a blank one.
                if (String.IsNullOrWhiteSpace(instanceCliente._Contacto))
                {
                    instanceCliente._Contacto = loDireccion._Nombre;
                }
                instanceCliente._Direccion = loDireccion._Direccion;
                instanceCliente._CodPost = loDireccion._CodPos;
                instanceCliente._Poblacion = loDireccion._Poblacion;

                var monedaCliente = instanceCliente._Moneda;

                //Como hemos modificado el país la divisa automaticamente se adecua al país y más adelante el pedido puede dar fallos porque 
                //la divisa puede estar en blanco, así qué forzamos que nos coja la divisa del cliente. Recordar que esto quedará en los datos del JSON
                //Así que más adelante habremos de leer la Divisa del JSON correctamente
                instanceCliente._Pais = loDireccion._Pais;
                // The currency read before the country change is written back.
                instanceCliente._Moneda = monedaCliente;

                TordeTixDebugWritter.WriteDebugLine("Rellenando Divisa tras modificar pais de direccion. Valor obtenido desde JSON: " + monedaCliente);

                instanceCliente._Provincia = loDireccion._Provincia;

                // The save comes before _Env_cli is taken from loDireccion._Linia, so the line
                // value is read after the address collection has been saved.
                instanceCliente._TRelDirecciones._Save();


                instanceCliente._Env_cli = loDireccion._Linia;
                 

            }
            else
            {

                instanceCliente._TRelDirecciones._Save();
            }


            TordeTixDebugWritter.WriteDebugLine("Metiendo notificación en Sage50");

            // A new customer gets no address notification here. Only existing customers do, and
            // their header identifies them by _Codigo.
            if (!altaCliente)
            {
                String cabeceraNotificacion = "Empresa: " + GetCurrentCodigoEmpresaS50(S50AppPath) + System.Environment.NewLine + "Ejercicio: " + GetCurrentEjercicioS50() + System.Environment.NewLine + "Cliente: " + instanceCliente._Codigo + System.Environment.NewLine + System.Environment.NewLine;

                // altaDireccion chooses between the "new" and "modified" wording. The type label
                // is lowercased, so billing appears as "facturación".
                if (altaDireccion)
                {
                    //New address of an existing customer
                    InsertaNotificaciónSage50(S50AppPath, "Importación de Direcciones de cliente", "Nueva dirección de cliente", cabeceraNotificacion + "Se ha dado de alta una nueva dirección de tipo '" + tipoDirDescr.ToLower() + "' para el cliente " + instanceCliente._Codigo + "-" + instanceCliente._Nombre, "ok", "", "Presales");
                }
                else
                {
                    //If update we notify the modifications of adreess in Sage50
                    InsertaNotificaciónSage50(S50AppPath, "Importación de Direcciones de cliente", "Modificación de dirección de cliente", cabeceraNotificacion + "Se ha modificado la dirección de tipo '" + tipoDirDescr.ToLower() + "' para el cliente " + instanceCliente._Codigo + "-" + instanceCliente._Nombre, "ok", "", "Presales");
                }
            }

            
            // This is reached only when nothing above has thrown.
            TordeTixDebugWritter.WriteDebugLine("Fin cambios direccion cliente " + loDireccion._Guid_Id);

        }
        #endregion



    }
}
