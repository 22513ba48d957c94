namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.PagosRecibidas.Respuesta
{
   using System.Linq;
   using Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
    using Domain.Entities.Factura;
    using Domain.Entities.PagosCobros.Consulta.Respuesta.PagosRecibidas;
	using Interfaces;
	using Domain.Services.Mappers;
	using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;

    /// <summary>
    /// Maps the payments-on-received-invoices query answer between the web-service type
    /// and the domain entity, in both directions. Optional parts travel with an Instantiated or
    /// Specified flag, and each direction reads the source flag or null test before touching the
    /// part.
    /// </summary>
    public class PagosRecibidasConsultaRespuestaMapper : MapperBase<IRespuestaConsultaPagosRecibidas, es.gob.agenciatributaria.www.pagosrecibidas.RespuestaConsultaPagosType>
    {
        public PagosRecibidasConsultaRespuestaMapper(ISiiConfig config) : base(config) { }

        public override es.gob.agenciatributaria.www.pagosrecibidas.RespuestaConsultaPagosType MapDomainToInfra(IRespuestaConsultaPagosRecibidas respuesta)
        {
            var rpcpt = new es.gob.agenciatributaria.www.pagosrecibidas.RespuestaConsultaPagosType()
				{
					IndicadorPaginacion = respuesta.IndicadorPaginacion,
					ResultadoConsulta = respuesta.ResultadoConsulta
				};

            if (respuesta.CabeceraInstantiated){
					rpcpt.Cabecera = new CabeceraConsultaSii();

				// A configured version always overrides the one carried by the entity. Otherwise
				// the version is converted by enum name, so both enums must share member names, or
				// Enum.Parse throws.
				if (!string.IsNullOrEmpty(_iDVersionSii))
					rpcpt.Cabecera.IDVersionSii = GetCode<es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType>(_iDVersionSii);
				else
					rpcpt.Cabecera.IDVersionSii = (es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType)System.Enum.Parse(typeof(es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

				if (respuesta.Cabecera.TitularInstantiated)
				{
					rpcpt.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType {
						NIF = respuesta.Cabecera.Titular.NIF,
						NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
					};
				}
			}

            if (respuesta.IDFacturaInstantiated)
            {
                rpcpt.IDFactura = new IDFacturaRecibidaNombreBCType()
				{
					NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
					FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor
				};
				
				if (respuesta.IDFactura.IDEmisorFacturaInstantiated){
					rpcpt.IDFactura.IDEmisorFactura = new IDFacturaRecibidaNombreBCTypeIDEmisorFactura {
						NombreRazon = respuesta.IDFactura.IDEmisorFactura.NombreRazon
					};

					// Both flags are recomputed from the data here, overwriting what the caller
					// set, and the input entity is changed as a side effect. A missing IDOtro
					// counts as not instantiated, so an issuer known only by NIF is accepted.
					respuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated = (respuesta.IDFactura.IDEmisorFactura.IDOtro != null && respuesta.IDFactura.IDEmisorFactura.IDOtro.ID != null); 
					respuesta.IDFactura.IDEmisorFactura.NIFInstantiated = (respuesta.IDFactura.IDEmisorFactura.NIF != null);

					// IDOtro wins over NIF when both are present, because the web-service Item
					// holds only one of them. If neither is set, Item stays null.
					if (respuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated){
						rpcpt.IDFactura.IDEmisorFactura.Item = new es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType();
						((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)rpcpt.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = respuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;

						if(respuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified) {
							((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)rpcpt.IDFactura.IDEmisorFactura.Item).CodigoPais = respuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
						}

						((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)rpcpt.IDFactura.IDEmisorFactura.Item).ID = respuesta.IDFactura.IDEmisorFactura.IDOtro.ID;
						((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)rpcpt.IDFactura.IDEmisorFactura.Item).IDType = respuesta.IDFactura.IDEmisorFactura.IDOtro.IDType;
					}
					else if (respuesta.IDFactura.IDEmisorFactura.NIFInstantiated){
						// In the web-service type a bare string in Item stands for the NIF; the
						// reverse mapping relies on this to tell NIF from IDOtro.
						rpcpt.IDFactura.IDEmisorFactura.Item = respuesta.IDFactura.IDEmisorFactura.NIF;
					}
				}
			}

            // ClavePaginacion is copied only when flagged, so an unflagged key is never serialized
            // even if the entity holds one.
            rpcpt.ClavePaginacionSpecified = respuesta.ClavePaginacionSpecified;
            if (rpcpt.ClavePaginacionSpecified){
                rpcpt.ClavePaginacion = respuesta.ClavePaginacion;
            }

            if (respuesta.RegistroRespuestaConsultaPagosInstantiated)
            {
				   // The array is sized from Count and filled in step with the loop, so every slot
				   // gets a record, even one whose payment and submission data are both absent.
				   rpcpt.RegistroRespuestaConsultaPagos = new RegistroRespuestaConsultaPagosType[respuesta.RegistroRespuestaConsultaPagos.Count];
				   int iRrcp = 0;
				   
               foreach (RespuestaConsultaPagosRecibida rr in respuesta.RegistroRespuestaConsultaPagos.ToList())
               {
					RegistroRespuestaConsultaPagosType rrrp = new RegistroRespuestaConsultaPagosType();

						if (rr.DatosPagoInstantiated){
							rrrp.DatosPago = new DatosPagoCobroType{
								Fecha = rr.DatosPago.Fecha,
								Importe = rr.DatosPago.Importe,
								Medio = rr.DatosPago.Medio,
								Cuenta_O_Medio = rr.DatosPago.Cuenta_O_Medio
							};
						}

						if (rr.DatosPresentacionInstantiated){
							rrrp.DatosPresentacion = new es.gob.agenciatributaria.www.pagosrecibidas.DatosPresentacion2Type{
								CSV = rr.DatosPresentacion.CSV,
								NIFPresentador = rr.DatosPresentacion.NIFPresentador,
								TimestampPresentacion = rr.DatosPresentacion.TimestampPresentacion
							};
						}

						rpcpt.RegistroRespuestaConsultaPagos[iRrcp++] = rrrp;
					}
            }

            return rpcpt;
        }

        public override IRespuestaConsultaPagosRecibidas MapInfraToDomain(es.gob.agenciatributaria.www.pagosrecibidas.RespuestaConsultaPagosType respuesta)
        {
            var rpcpt = new RespuestaConsultaPagosRecibidas {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };
            
            // Every domain flag is derived from null tests on the incoming message, so the domain
            // entity never claims a part that was not received.
            rpcpt.CabeceraInstantiated = (respuesta.Cabecera != null);
            if (rpcpt.CabeceraInstantiated)
            {
                rpcpt.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    rpcpt.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    rpcpt.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                rpcpt.Cabecera.TitularInstantiated = (respuesta.Cabecera.Titular != null);
                if (rpcpt.Cabecera.TitularInstantiated)
                {
                    // The header holder carries only a NIF in this message, so the domain holder
                    // is always marked as NIF-based, with Item and NIF both set to that value.
                    rpcpt.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            rpcpt.IDFacturaInstantiated = (respuesta.IDFactura != null);
            if (rpcpt.IDFacturaInstantiated)
            {
                rpcpt.IDFactura = new Domain.Entities.Factura.IDFactura() 
                {
                    NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
                    FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor
                };

                rpcpt.IDFactura.IDEmisorFacturaInstantiated = (respuesta.IDFactura.IDEmisorFactura != null);
                if (rpcpt.IDFactura.IDEmisorFacturaInstantiated)
                {
                    rpcpt.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                    {
                        NombreRazon = respuesta.IDFactura.IDEmisorFactura.NombreRazon
                    };

                    // The choice between the two issuer identifiers is made from the runtime type
                    // of Item; any other type leaves both flags false and no identifier copied.
                    rpcpt.IDFactura.IDEmisorFactura.IDOtroInstantiated = (respuesta.IDFactura.IDEmisorFactura.Item is es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType);
                    rpcpt.IDFactura.IDEmisorFactura.NIFInstantiated = (respuesta.IDFactura.IDEmisorFactura.Item is string);
                    if (rpcpt.IDFactura.IDEmisorFactura.IDOtroInstantiated){
                        // The concrete IDOtro is stored in Item, and the IDOtro property is read
                        // back from it on the next line, so Item must be assigned first.
                        rpcpt.IDFactura.IDEmisorFactura.Item = new IDOtro(); 
                        rpcpt.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuesta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified; 

                        if (rpcpt.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified){
                            ((IDOtro)rpcpt.IDFactura.IDEmisorFactura.Item).CodigoPais = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuesta.IDFactura.IDEmisorFactura.Item).CodigoPais;
						}

                        ((IDOtro)rpcpt.IDFactura.IDEmisorFactura.Item).ID = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuesta.IDFactura.IDEmisorFactura.Item).ID; 
                        ((IDOtro)rpcpt.IDFactura.IDEmisorFactura.Item).IDType =((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuesta.IDFactura.IDEmisorFactura.Item).IDType;
                    }
                    else if (rpcpt.IDFactura.IDEmisorFactura.NIFInstantiated)
                    {
                        // Item and NIF are both set so that either way of reading the domain
                        // entity sees the same NIF.
                        rpcpt.IDFactura.IDEmisorFactura.Item = respuesta.IDFactura.IDEmisorFactura.Item;
                        rpcpt.IDFactura.IDEmisorFactura.NIF = (string)respuesta.IDFactura.IDEmisorFactura.Item;
                    }
                }
            }

            rpcpt.ClavePaginacionSpecified = respuesta.ClavePaginacionSpecified;
            if (rpcpt.ClavePaginacionSpecified){
                rpcpt.ClavePaginacion = respuesta.ClavePaginacion;
            }

            // A missing record array yields no list at all, unlike an empty array, which yields an
            // empty list with the flag true.
            rpcpt.RegistroRespuestaConsultaPagosInstantiated = respuesta.RegistroRespuestaConsultaPagos != null;
            if (rpcpt.RegistroRespuestaConsultaPagosInstantiated)
            {
                // Records are appended in message order, so paging order from the tax office is
                // kept.
                rpcpt.RegistroRespuestaConsultaPagos = new RespuestaConsultaPagosRecibidaList() as IRespuestaConsultaPagosRecibidaList;
                
                foreach (var rr in respuesta.RegistroRespuestaConsultaPagos)
                {
                    var rrp = new RespuestaConsultaPagosRecibida();

					rrp.DatosPagoInstantiated = (rr.DatosPago != null);
					if(rrp.DatosPagoInstantiated){
						rrp.DatosPago = new Domain.Entities.DatosPagoCobro {
							Fecha = rr.DatosPago.Fecha,
							Importe = rr.DatosPago.Importe,
							Medio = rr.DatosPago.Medio,
							Cuenta_O_Medio	 = rr.DatosPago.Cuenta_O_Medio
						};
					}

					rrp.DatosPresentacionInstantiated = (rr.DatosPresentacion != null);
					if(rrp.DatosPresentacionInstantiated){
						// CSV is carried into the domain entity in this direction, as the
						// domain-to-web-service mapping writes it.
						rrp.DatosPresentacion = new Domain.Entities.DatosPresentacion {
							CSV = rr.DatosPresentacion.CSV,
							NIFPresentador = rr.DatosPresentacion.NIFPresentador,
							TimestampPresentacion = rr.DatosPresentacion.TimestampPresentacion
						};
					}

					rpcpt.RegistroRespuestaConsultaPagos.Add(rrp);
				}
            }

            return rpcpt;
        }
    }
}
