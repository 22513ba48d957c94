/*
 * Applies a partial update to one contact person of a Sage 50 customer or supplier, driving the
 * Sage 50 business-rule classes through reflection and `dynamic`. It loads the right library,
 * creates and loads the parent record by `linkId`, then finds the contact row whose `_Guid_Id`
 * equals the payload `id`. Only fields whose keys appear in the JSON are overwritten on that row
 * and on the parent's address and country. For an extra-community supplier with no VAT type, it
 * fills in a zero-rate VAT type, stamps every contact row as modified and saves the parent.
 * Failures surface as `VerbExecutionException`; other exceptions are logged and wrapped in a
 * generic one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
	public class PatchContactVerb : VerbBase
	{
		protected override void ApplyVerbWithS50cESBizRule(string S50AppPath, Newtonsoft.Json.Linq.JObject data)
		{
			// Only the exact value "customer" selects the customer path; a missing `linkType` or
			// any other value is treated as a supplier.
			bool isCliente = data["linkType"] != null && data["linkType"].Value<string>() == "customer";

			string dllPath = Path.Combine(S50AppPath, isCliente ? fileNameLibreriaClientes : fileNameLibreriaProveedor);
			string nombreClase = isCliente ? "brinoria.cliente.Cliente" : "brinoria.docscompra.Proveedor";

			//Intentar cargar los ensablados de cliente. 
			Assembly asClientes = TordeTixBizRuleConnector.CargarLibreriaS50(dllPath);
			// The library load and type lookup run before the `try`, so a failure here is not
			// logged by `LogarExcepcion` nor wrapped in the generic message.
			Type tCliente = asClientes.GetType(nombreClase);


			try
			{
				TordeTixDebugWritter.WriteDebugLine("Entrando ApplyVerbWithS50cESBizRule");

				dynamic contact;

				//Obtener el codigo Sage50 del contacto.
				string personId = data["id"].Value<string>();
				// A missing `linkId` key makes this line throw `NullReferenceException`, which the
				// catch turns into the generic failure; an empty or null value gets the specific
				// message below.
				string linkId = data["linkId"].Value<string>();
				if (string.IsNullOrEmpty(linkId))
				{
					throw new VerbExecutionException(new NotificationMessage("El campo id del tercero a actualizar es vacío", ""), false);
				}


				contact = Activator.CreateInstance(tCliente); //.Cliente. Tercero en Sage50.
				if (contact == null)
				{
					throw new VerbExecutionException(new NotificationMessage(
						"No se pudo instanciar la clase del tercero en Sage50",
						""), false);
				}

				//Intento cargarlo.
				contact._Load(linkId);
                contact._Load();
				// Loading is judged by `_Codigo`: an empty code after the load calls means no
				// third party matched `linkId`.
				if (String.IsNullOrEmpty(contact._Codigo))
				{
					throw new VerbExecutionException(new NotificationMessage(
									"No se pudo localizar el tercero Sage50 " + linkId,
									""
					), false);
				}

				TordeTixDebugWritter.WriteDebugLine("Cargado tercero " + contact._Codigo);
                

				//Buscar el RelContactoTelefono con el Guid_id de Contacto
				//La key es el campo linid de la tabla CONTACTO
				var rlc = contact._TRelContacTelefs._GetItem("_Guid_Id", personId);
				// A null result means the loaded parent has no contact row with this Guid, so the
				// contact cannot be patched even though the parent exists.
				if (rlc == null)
				{
					throw new VerbExecutionException(new NotificationMessage(
									"No se pudo localizar el contacto en Sage50 " + personId,
									""
					), false);
				}

				//Enlazar el persona del RelContactoTelefono
				//El persona es el nombre
				rlc._Persona = data["name"] != null ? data["name"].Value<string>() : rlc._Persona;
				// A key that is present with a JSON null still counts as present, so the field is
				// assigned whatever `Value<string>()` returns rather than kept.
				rlc._Email = data["email"] != null ? data["email"].Value<string>() : rlc._Email;

				rlc._Cargo = data["jobRole"] != null ? data["jobRole"].Value<string>() : rlc._Cargo;
				rlc._Telefono = data["telephone"] != null ? data["telephone"].Value<string>() : rlc._Telefono;

				//Address podria venir null y direccion etc tambien vacios.
				if (data["address"] != null)
				{
					TordeTixDebugWritter.WriteDebugLine("Procesando grupo address");
					// Joins `street1` and `street2` with one space, and adds `street2` only when
					// it is non-empty. For example, "Calle Mayor 1" and "2B" give "Calle Mayor 1
					// 2B", and "Calle Mayor 1" with an empty `street2` stays "Calle Mayor 1".
					string dir = (data["address"]["street1"] == null ? "" : data["address"]["street1"].Value<string>()) +
								 (data["address"]["street2"] == null || String.IsNullOrEmpty(data["address"]["street2"].Value<string>()) ? "" : " " + data["address"]["street2"].Value<string>());

					// The address is written only when the joined text is non-empty, so an empty
					// payload never blanks an existing address. City, region and post code below,
					// by contrast, are overwritten whenever their keys exist, even with empty
					// strings.
					if (!String.IsNullOrEmpty(dir))
					{
						contact._Direccion = dir;
						TordeTixDebugWritter.WriteDebugLine("Escribiendo direccion " + dir);
					}
					else
					{
						TordeTixDebugWritter.WriteDebugLine("Street 1 2 y 3 vacías");
					}


					contact._Poblacion = data["address"]["city"] != null ? data["address"]["city"].Value<string>() : contact._Poblacion;
					contact._Provincia = data["address"]["region"] != null ? data["address"]["region"].Value<string>() : contact._Provincia;
					contact._CodPost = data["address"]["postCode"] != null ? data["address"]["postCode"].Value<string>() : contact._CodPost;

					// The country arrives as a letter code and is translated to the Sage 50
					// country code through the `Paises` lookup on the `LETRA` column. That class
					// is always taken from the customers library, which a supplier must load
					// separately.
					if (data["address"]["country"] != null && !String.IsNullOrEmpty(data["address"]["country"].Value<string>()))
					{
						Type tPaises;
						if (isCliente)
							tPaises = asClientes.GetType("brinoria.cliente.Paises");
						else
						{
							Assembly asPaises = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
							tPaises = asPaises.GetType("brinoria.cliente.Paises");
						}

						dynamic paises = Activator.CreateInstance(tPaises);
						if (paises == null)
						{
							throw new VerbExecutionException(new NotificationMessage(
							"No se pudo instanciar la clase de Paises en Sage50",
							""), false);
						}

						// `_FindBy` reports success as a bool; an unknown letter code aborts the
						// whole patch instead of leaving the country unchanged.
						if (!paises._FindBy("LETRA", data["address"]["country"].Value<string>(), true))
						{
							throw new VerbExecutionException(new NotificationMessage(
									"No se pudo encontrar el pais especificado para el contacto " + personId,
									""
					), false);
						}

						TordeTixDebugWritter.WriteDebugLine("Actualizando pais a " + paises._Codigo.ToString());
						contact._Pais = paises._Codigo;
					}
					else
					{
						TordeTixDebugWritter.WriteDebugLine("Country vacío");
					}
				}
				else
				{
					// Handles flat payloads whose keys contain literal dots, such as
					// "address.city"; the `JObject` indexer treats each one as a single property
					// name, not a path. The rules are the same as in the nested branch.
					TordeTixDebugWritter.WriteDebugLine("No existe informacion de address. Procesando items de direccion individuales");

					string dir = (data["address.street1"] == null ? "" : data["address.street1"].Value<string>()) +
								 (data["address.street2"] == null || String.IsNullOrEmpty(data["address.street2"].Value<string>()) ? "" : " " + data["address.street2"].Value<string>());

					if (!String.IsNullOrEmpty(dir))
					{
						contact._Direccion = dir;
						TordeTixDebugWritter.WriteDebugLine("Escribiendo direccion " + dir);
					}
					else
					{
						TordeTixDebugWritter.WriteDebugLine("Street 1 2 y 3 vacías");
					}


					contact._Poblacion = data["address.city"] != null ? data["address.city"].Value<string>() : contact._Poblacion;
					contact._Provincia = data["address.region"] != null ? data["address.region"].Value<string>() : contact._Provincia;
					contact._CodPost = data["address.postCode"] != null ? data["address.postCode"].Value<string>() : contact._CodPost;

					if (data["address.country"] != null && !String.IsNullOrEmpty(data["address.country"].Value<string>()))
					{
						Type tPaises;
						if (isCliente)
							tPaises = asClientes.GetType("brinoria.cliente.Paises");
						else
						{
							Assembly asPaises = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaClientes));
							tPaises = asPaises.GetType("brinoria.cliente.Paises");
						}

						dynamic paises = Activator.CreateInstance(tPaises);
						if (paises == null)
						{
							throw new VerbExecutionException(new NotificationMessage(
							"No se pudo instanciar la clase de Paises en Sage50",
							""), false);
						}

						if (!paises._FindBy("LETRA", data["address.country"].Value<string>(), true))
						{
							throw new VerbExecutionException(new NotificationMessage(
									"No se pudo encontrar el pais especificado para el contacto " + personId,
									""
					), false);
						}

						TordeTixDebugWritter.WriteDebugLine("Actualizando pais a " + paises._Codigo.ToString());
						contact._Pais = paises._Codigo;
					}
					else
					{
						TordeTixDebugWritter.WriteDebugLine("Country vacío");
					}
				}

				//Proveedor Extracomunitario y no tiene iva. Buscar primero disponible
				if (!isCliente)
				{
					// Only suppliers with an empty VAT type reach this step; a VAT type that is
					// already set is left alone.
					if (String.IsNullOrEmpty(contact._TipoIVA))
					{
						//Este proveedor es extra y no tiene IVA asignado (Además es obligatorio en alta). buscar un if iva 0
						object idFormaPago = System.Enum.Parse(asClientes.GetType("brinoria.docscompra.Proveedor+TipoProveedor"), "Extracomunitario");
						if (idFormaPago.Equals((object)contact._TipoProveedor))
						{
							//Obtener el primer IVA0 no inversión de sujeto disponible
							string codigoTIvaDef = GetDBQueryValue(S50AppPath, "SELECT TOP 1 CODIGO FROM " + GetDBGetQualifiedTableName(S50AppPath, "TIPO_IVA") + " WHERE IVA = 0", true);
							if (String.IsNullOrEmpty(codigoTIvaDef))
							{
								throw new VerbExecutionException(new NotificationMessage(
								"No se ha podido asignar un tipo de IVA a un Proveedor Extracomunitario en Sage50.",
								""), false);
							}
							contact._TipoIVA = codigoTIvaDef;
						}
					}
				}

				//ACtualizar la modified de todos los telefonos del padre
				foreach (var item in contact._TRelContacTelefs)
				{
					// Every contact row of the parent gets the same current timestamp, not only
					// the row edited above.
					item._Modified = DateTime.Now;
				}

				TordeTixDebugWritter.WriteDebugLine("Salvando");
				//Salvar
				bool sal = contact._Save();
				TordeTixDebugWritter.WriteDebugLine("Resultado save " + sal.ToString());

				if (!sal)
				{
					// `_Error_Message` from the Sage 50 object is appended so the caller sees why
					// the save was refused.
					throw new VerbExecutionException(new NotificationMessage(
									"No se pudieron grabar los cambios del tercero Sage50 " + linkId + " Mensaje: " + contact._Error_Message), false);
				}
			}
			catch (System.Exception ex)
			{
				LogarExcepcion("PatchContactVerb", ex);

				// ensure that our VerbExecutionExceptions are not wrapped inside another expcetion
				if (ex is VerbExecutionException)
				{
					// A bare `throw` keeps the original stack trace and stops specific messages
					// from being replaced by the generic one below.
					throw;
				}

				// Any other exception is kept as the inner exception so the logged cause stays
				// reachable.
				throw new VerbExecutionException(new NotificationMessage(
					"Fallo generico al procesar el verbo en Sage50.", 
					""), false, ex);
			}
		}

		/// <summary>
		/// Runs the base validation first, then adds a check on `name` through
		/// `CreateErrorForSpecificValue`, with errors collected in `errorList`.
		/// </summary>
		protected override void OnValidateVerb(List<NotificationMessage> errorList, Sage.Data.Exchange.Model.ObjectSchema schema, Newtonsoft.Json.Linq.JObject data)
		{
			base.OnValidateVerb(errorList, schema, data);
			CreateErrorForSpecificValue(errorList, data, "name");
		}
	}
}
