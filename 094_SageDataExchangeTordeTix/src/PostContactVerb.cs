/*
 * Adds a contact line to an existing customer or supplier in the Sage 50 business libraries, which
 * are loaded by reflection at runtime, and also overwrites that party's address. "linkType"
 * chooses the library and type, "linkId" loads the party, and a new contact item is filled from
 * the JSON and numbered after the existing items. The address can come from a nested "address"
 * object or from flat "address.*" keys, and a country letter code is resolved to a country code. A
 * supplier of the extracommunity type with no VAT type gets a zero-rate VAT code from the
 * database. The party is saved once at the end, and every failure comes out as a
 * VerbExecutionException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using System.Data.SqlClient;

//CRUD - CREATE

namespace Sage.Data.Exchange.TordeTix
{
    public class PostContactVerb : VerbBase
    {
        /// <summary>
        /// Runs the whole create on one late-bound party object, so every member name used below
        /// must exist on the runtime type or a RuntimeBinderException is thrown, which the catch
        /// turns into the generic failure.
        /// </summary>
        protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject data)
        {
            // Any linkType other than exactly "customer", including a missing one, is handled as a
            // supplier.
            bool isCustomer = data.Value<string>("linkType") == "customer";
            string fileName = Path.Combine(S50AppPath, isCustomer ? fileNameLibreriaClientes : fileNameLibreriaProveedor);

            string resource = isCustomer ? "brinoria.cliente.Cliente" : "brinoria.docscompra.Proveedor";

            // The library is loaded before the try, so a load failure leaves this method without
            // being logged or wrapped.
            Assembly assembly = TordeTixBizRuleConnector.CargarLibreriaS50(fileName);
            Type type = assembly.GetType(resource);
            dynamic Entity;
            string linkId;
            string contactId;
            try
            {
                contactId = data.Value<string>("id");
                linkId = data.Value<string>("linkId");
                if (string.IsNullOrEmpty(linkId))
                    throw new VerbExecutionException(new NotificationMessage("El campo id del tercero a actualizar es vacío"), false);

                // If GetType found no type, CreateInstance throws on the null argument and the
                // catch reports the generic failure.
                Entity = Activator.CreateInstance(type);
                if (Entity == null)
                    throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase del tercero en Privolia"), false);

                // The party is loaded by its code and then with no arguments. An empty _Codigo
                // afterwards is how a missing party is detected.
                Entity._Load(linkId);
                Entity._Load();
                if (string.IsNullOrEmpty(Entity._Codigo))
                    throw new VerbExecutionException(new NotificationMessage("No se pudo localizar el tercero Privolia " + linkId), false);
                var LinkContact = Entity._TRelContacTelefs._NewItem();
                if (LinkContact == null)
                    throw new VerbExecutionException(new NotificationMessage("No se pudo crear el contacto en Privolia"), false);

                /* Creado/Actualizado Cliente/Proveedor */
                if (isCustomer)
                {
                    LinkContact._Cliente = Entity._Codigo;
                }
                else
                {
                    LinkContact._Proveedor = Entity._Codigo;
                }
                // Numbering counts the new item as already in _Items. For example, with two
                // existing contacts the count is 3, so _Linia is 3 and _Predet is false. Only a
                // party's first contact becomes the default.
                LinkContact._Linia = Entity._TRelContacTelefs._Items.Count;
                LinkContact._Predet = (Entity._TRelContacTelefs._Items.Count == 1 ? true : false);
                // A missing key gives an empty string rather than null. The same pattern is used
                // for the other text fields.
                LinkContact._Persona = data["name"] == null ? "" : data.Value<string>("name");
                LinkContact._Email = data["email"] == null ? "" : data.Value<string>("email");
                LinkContact._Cargo = data["jobRole"] == null ? "" : data.Value<string>("jobRole");
                LinkContact._Telefono = data["telephone"] == null ? "" : data.Value<string>("telephone");
                // Address fields are written to the party, not to the contact, so they replace the
                // party's current address.
                if (data["address"] != null)
                {
                    Entity._Direccion = data["address"]["street1"] == null ? "" : data["address"].Value<string>("street1");
                    // street2 is appended after a single space, so "Main 1" and "Floor 2" become
                    // "Main 1 Floor 2". With no street2, street1 stays unchanged.
                    string RelatedContact = (data["address"]["street2"] == null ? "" : " " + data["address"].Value<string>("street2"));
                    Entity._Direccion += RelatedContact;

                    Entity._Poblacion = data["address"]["city"] == null ? "" : data["address"].Value<string>("city");
                    Entity._Provincia = data["address"]["region"] == null ? "" : data["address"].Value<string>("region");
                    Entity._CodPost = data["address"]["postCode"] == null ? "" : data["address"].Value<string>("postCode");
                    if (data["address"]["country"] == null || string.IsNullOrEmpty(data["address"].Value<string>("country")))
                    {
                        // A missing or empty country falls back to this fixed country code, with
                        // no lookup.
                        Entity._Pais = "034";
                    }
                    else
                    {
                        // The country class is only taken from the customer library, so for a
                        // supplier the customer library is loaded separately.
                        var cPaises = isCustomer ? assembly.GetType("brinoria.cliente.Paises") : TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes)).GetType("brinoria.cliente.Paises");
                        dynamic paises = Activator.CreateInstance(cPaises);
                        if (paises == null)
                            throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase de Paises en Privolia"), false);

                        // The country string is matched against the LETRA column. If no row
                        // matches, the whole contact is rejected.
                        if (!paises._FindBy("LETRA", data["address"].Value<string>("country"), true))
                            throw new VerbExecutionException(new NotificationMessage("No se pudo encontrar el pais especificado para el contacto " + contactId), false);

                        Entity._Pais = paises._Codigo;
                    }
                }
                else
                {
                    // JObject's indexer matches the literal property name "address.street1", not a
                    // path, so this branch reads a flat payload whose keys contain dots.
                    Entity._Direccion = data["address.street1"] == null ? "" : data.Value<string>("address.street1");
                    string RelatedContact = (data["address.street2"] == null ? "" : " " + data.Value<string>("address.street2"));
                    Entity._Direccion += RelatedContact;

                    Entity._Poblacion = data["address.city"] == null ? "" : data.Value<string>("address.city");
                    Entity._Provincia = data["address.region"] == null ? "" : data.Value<string>("address.region");
                    Entity._CodPost = data["address.postCode"] == null ? "" : data.Value<string>("address.postCode");
                    if (data["address.country"] == null || string.IsNullOrEmpty(data.Value<string>("address.country")))
                    {
                        Entity._Pais = "034";
                    }
                    else
                    {
                        var cPaises = isCustomer ? assembly.GetType("brinoria.cliente.Paises") : TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes)).GetType("brinoria.cliente.Paises");
                        dynamic paises = Activator.CreateInstance(cPaises);
                        if (paises == null)
                            throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase de Paises en Privolia"), false);

                        if (!paises._FindBy("LETRA", data.Value<string>("address.country"), true))
                            throw new VerbExecutionException(new NotificationMessage("No se pudo encontrar el pais especificado para el contacto " + contactId), false);

                        Entity._Pais = paises._Codigo;
                    }
                }

                // The contact and phone line links copy _Linia, using the customer fields or the
                // supplier fields.
                if (isCustomer)
                {
                    LinkContact._LinContCli = LinkContact._Linia;
                    LinkContact._LinTelfCli = LinkContact._Linia;
                }
                else
                {
                    LinkContact._LinContPro = LinkContact._Linia;
                    LinkContact._LinTelefPro = LinkContact._Linia;
                }

                LinkContact._Tipo = 1;
                // The contact is tied to the payload's "id" and stamped with local time.
                LinkContact._Guid_Id = contactId;
                LinkContact._Created = DateTime.Now;

                /* Si el tercero es un proveedor Extracomunitario le ponemos el IVA=0% */
                if (!isCustomer && string.IsNullOrEmpty(Entity._TipoIVA))
                {
                    // TipoProveedor is a nested enum, so it is resolved by reflection and compared
                    // boxed, because the enum type is not known when this code is compiled.
                    object tipoExtracomunitario = Enum.Parse(assembly.GetType("brinoria.docscompra.Proveedor+TipoProveedor"), "Extracomunitario");
                    if (object.Equals(tipoExtracomunitario, (object)Entity._TipoProveedor))
                    {
                        // buscamos un tipo de iva al 0% en Sage 50
                        var taxTypeCode = GetDBQueryValue(S50AppPath, "SELECT TOP 1 CODIGO FROM " + GetDBGetQualifiedTableName(S50AppPath, "TIPO_IVA") + " WHERE IVA = 0", true);
                        if (string.IsNullOrEmpty(taxTypeCode))
                            throw new VerbExecutionException(new NotificationMessage("No se ha podido asignar un tipo de IVA a un Proveedor Extracomunitario en Privolia."), false);

                        // asignamos codigo de tipo de iva al proveedor
                        Entity._TipoIVA = taxTypeCode;
                    }
                }

                // Every contact line on the party gets the same modified time, not only the new
                // one, right before the single save.
                foreach (var LinkContactItem in Entity._TRelContacTelefs)
                {
                    LinkContactItem._Modified = DateTime.Now;
                }

                // grabamos los cambios del tercero en Sage
                if (!Entity._Save())
                    throw new VerbExecutionException(new NotificationMessage("No se pudieron grabar los cambios del tercero Privolia " + linkId + " Mensaje: " + Entity._Error_Message), false);
            }
            catch (Exception exc)
            {
                // Each failure is logged. A VerbExecutionException is rethrown unchanged so its
                // specific message survives. Any other exception is wrapped with a generic message
                // and kept as the inner exception.
                LogarExcepcion("PostContactVerb", exc);

                if (exc is VerbExecutionException)
                {
                    throw;
                }
                throw new VerbExecutionException(new NotificationMessage("Fallo generico al procesar el verbo en Privolia."), false, exc);
            }
        }

        /// <summary>
        /// Runs the base schema validation first, then adds the check on "name", so a contact
        /// without a name is reported during validation instead of being saved with an empty person
        /// field.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);

            CreateErrorForSpecificValue(errorList, data, "name");
        }
    }
}
