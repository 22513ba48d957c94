using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias 
{
    /// <summary>
    /// Converts an intra-community operations registration between the domain model and the
    /// SII web-service request in both directions. The configured SII version, when
    /// present, overrides the version in either header.
    /// </summary>
    public class IntracomunitariasAltaMapper : MapperBase<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria>
    {
        public IntracomunitariasAltaMapper(ISiiConfig config)
            : base(config)
        { }

        public override SuministroLRDetOperacionIntracomunitaria MapDomainToInfra(IAltaIntracomunitarias altaIntracomunitarias)
        {
			SuministroLRDetOperacionIntracomunitaria suministroLRDetOperacionIntracomunitaria = new SuministroLRDetOperacionIntracomunitaria ();

            // Only the sections whose Instantiated flag is set are mapped. Unset sections stay
            // null, and the serializer leaves them out of the message.
            if (altaIntracomunitarias.CabeceraInstantiated) 
			{
				suministroLRDetOperacionIntracomunitaria.Cabecera = new CabeceraSii 
				{
                    TipoComunicacion = altaIntracomunitarias.Cabecera.TipoComunicacion
                };

                // A configured version (_iDVersionSii) overrides whatever version the record
                // carries. Otherwise the domain enum is converted by member name, so Enum.Parse
                // throws if the domain and web-service VersionSiiType enums ever differ in names.
                if(!String.IsNullOrEmpty(this._iDVersionSii))
                    suministroLRDetOperacionIntracomunitaria.Cabecera.IDVersionSii = this.GetCode<VersionSiiType>(this._iDVersionSii);
                else
                    suministroLRDetOperacionIntracomunitaria.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), altaIntracomunitarias.Cabecera.IDVersionSii.ToString());

				if (altaIntracomunitarias.Cabecera.TitularInstantiated) 
				{
					suministroLRDetOperacionIntracomunitaria.Cabecera.Titular = new PersonaFisicaJuridicaESType 
					{
						NIF = altaIntracomunitarias.Cabecera.Titular.NIF,
						NIFRepresentante = altaIntracomunitarias.Cabecera.Titular.NIFRepresentante,
						NombreRazon = altaIntracomunitarias.Cabecera.Titular.NombreRazon
                    };
                }
			}

			if (altaIntracomunitarias.RegistroIntracomunitariaInstantiated)
			{
				// The array is sized from Count before iterating, and idx fills it in list order.
				// The positions of records in the message therefore match their order in the
				// domain list.
				suministroLRDetOperacionIntracomunitaria.RegistroLRDetOperacionIntracomunitaria = new LROperacionIntracomunitariaType[altaIntracomunitarias.RegistroIntracomunitaria.Count];
                
                int idx = 0;
                // ToList takes a snapshot, so the loop does not enumerate the live collection.
                // Count and the number of items written must still agree, or the array index goes
                // out of range.
                foreach (var intracomunitaria in altaIntracomunitarias.RegistroIntracomunitaria.ToList())
				{
					LROperacionIntracomunitariaType lROperacionIntracomunitariaType = new LROperacionIntracomunitariaType();

					if (intracomunitaria.PeriodoImpositivoInstantiated)
					{
						lROperacionIntracomunitariaType.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo 
						{
							Ejercicio = intracomunitaria.PeriodoImpositivo.Ejercicio,
							Periodo = intracomunitaria.PeriodoImpositivo.Periodo
                        };
                    }

					if (intracomunitaria.IDFacturaInstantiated)
					{
						lROperacionIntracomunitariaType.IDFactura = new IDFacturaComunitariaType 
						{
							NumSerieFacturaEmisor = intracomunitaria.IDFactura.NumSerieFacturaEmisor,
							FechaExpedicionFacturaEmisor = intracomunitaria.IDFactura.FechaExpedicionFacturaEmisor
						};
						
						if (intracomunitaria.IDFactura.IDEmisorFacturaInstantiated)
						{
                            
							lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura = new IDFacturaComunitariaTypeIDEmisorFactura 
							{
								NombreRazon = intracomunitaria.IDFactura.IDEmisorFactura.NombreRazon
							};

                            // Side effect on the caller's domain object: both Instantiated flags
                            // on the input emitter are overwritten from the actual values, so any
                            // flag the caller set is replaced. A null IDOtro counts as not set,
                            // so a NIF-only emitter is accepted.
                            intracomunitaria.IDFactura.IDEmisorFactura.IDOtroInstantiated = intracomunitaria.IDFactura.IDEmisorFactura.IDOtro != null && intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.ID != null;

							intracomunitaria.IDFactura.IDEmisorFactura.NIFInstantiated = intracomunitaria.IDFactura.IDEmisorFactura.NIF != null;

							// IDOtro takes precedence over NIF when both are present, because the
							// message's Item holds only one of them. When neither is set, Item
							// stays null.
							if (intracomunitaria.IDFactura.IDEmisorFactura.IDOtroInstantiated)
							{
								lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item = new IDOtroType();

								((IDOtroType)lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
						
								if (intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)	
								{
									((IDOtroType)lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item).CodigoPais = intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
								}

								((IDOtroType)lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item).ID = intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.ID;
						
								((IDOtroType)lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item).IDType = intracomunitaria.IDFactura.IDEmisorFactura.IDOtro.IDType;
							}
							else if (intracomunitaria.IDFactura.IDEmisorFactura.NIFInstantiated)
							{
								lROperacionIntracomunitariaType.IDFactura.IDEmisorFactura.Item = intracomunitaria.IDFactura.IDEmisorFactura.NIF;
							}
						}
					}

					if (intracomunitaria.ContraparteInstantiated)
					{
						lROperacionIntracomunitariaType.Contraparte = new PersonaFisicaJuridicaType 
						{
							NIFRepresentante = intracomunitaria.Contraparte.NIFRepresentante,
							NombreRazon = intracomunitaria.Contraparte.NombreRazon
						};

						// Same as for the invoice emitter: the counterparty's flags on the input
						// are rewritten here, and a null Contraparte.IDOtro counts as not set.
						intracomunitaria.Contraparte.IDOtroInstantiated = intracomunitaria.Contraparte.IDOtro != null && intracomunitaria.Contraparte.IDOtro.ID != null;

						intracomunitaria.Contraparte.NIFInstantiated = intracomunitaria.Contraparte.NIF != null;

						if (intracomunitaria.Contraparte.IDOtroInstantiated)
						{
							lROperacionIntracomunitariaType.Contraparte.Item = new IDOtroType();

							((IDOtroType)lROperacionIntracomunitariaType.Contraparte.Item).CodigoPaisSpecified = intracomunitaria.Contraparte.IDOtro.CodigoPaisSpecified;
						
							if (intracomunitaria.Contraparte.IDOtro.CodigoPaisSpecified)	
							{
								((IDOtroType)lROperacionIntracomunitariaType.Contraparte.Item).CodigoPais = intracomunitaria.Contraparte.IDOtro.CodigoPais;
							}
						
							((IDOtroType)lROperacionIntracomunitariaType.Contraparte.Item).ID = intracomunitaria.Contraparte.IDOtro.ID;
						
							((IDOtroType)lROperacionIntracomunitariaType.Contraparte.Item).IDType = intracomunitaria.Contraparte.IDOtro.IDType;
						}
						else if (intracomunitaria.Contraparte.NIFInstantiated)
						{
							lROperacionIntracomunitariaType.Contraparte.Item = intracomunitaria.Contraparte.NIF;
						}
					}

					if (intracomunitaria.OperacionIntracomunitariaInstantiated)
					{
						lROperacionIntracomunitariaType.OperacionIntracomunitaria = new OperacionIntracomunitariaType 
						{
							TipoOperacion = intracomunitaria.OperacionIntracomunitaria.TipoOperacion,
							ClaveDeclarado = intracomunitaria.OperacionIntracomunitaria.ClaveDeclarado,
							EstadoMiembro = intracomunitaria.OperacionIntracomunitaria.EstadoMiembro,
							PlazoOperacion = intracomunitaria.OperacionIntracomunitaria.PlazoOperacion,
							DescripcionBienes = intracomunitaria.OperacionIntracomunitaria.DescripcionBienes,
							DireccionOperador = intracomunitaria.OperacionIntracomunitaria.DireccionOperador,
							FacturasODocumentacion = intracomunitaria.OperacionIntracomunitaria.FacturasODocumentacion,
							RefExterna = intracomunitaria.OperacionIntracomunitaria.RefExterna,
							NumRegistroAcuerdoFacturacion = intracomunitaria.OperacionIntracomunitaria.NumRegistroAcuerdoFacturacion,
							RegPrevioGGEEoREDEMEoCompetenciaSpecified = intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetenciaSpecified
						};

                        // The value is copied only when its Specified flag is true; otherwise the
                        // serializer omits the element. The flag itself was already set in the
                        // initializer above.
                        if (intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetenciaSpecified) 
                        {
                            lROperacionIntracomunitariaType.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetencia = intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetencia;
						}

						if (intracomunitaria.OperacionIntracomunitaria.EntidadSucedidaInstantiated)
						{
							lROperacionIntracomunitariaType.OperacionIntracomunitaria.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType 
							{
								NIF = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida.NIF,
								NombreRazon = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida.NombreRazon
							};
						}
                    }

					suministroLRDetOperacionIntracomunitaria.RegistroLRDetOperacionIntracomunitaria[idx++] = lROperacionIntracomunitariaType;
				}
			}

			return suministroLRDetOperacionIntracomunitaria;
		}

        public override IAltaIntracomunitarias MapInfraToDomain(SuministroLRDetOperacionIntracomunitaria altaIntracomunitarias)
        {
            IAltaIntracomunitarias ret = new Domain.Entities.Intracomunitarias.Alta.AltaIntracomunitarias();

			// When receiving, each Instantiated flag is derived from whether the message element
			// is null. Later code can then rely on the flags instead of null checks.
			ret.CabeceraInstantiated = altaIntracomunitarias.Cabecera != null;

			if (ret.CabeceraInstantiated) 
			{
				ret.Cabecera = new Domain.Entities.Suministro.CabeceraSii 
				{
					TipoComunicacion = altaIntracomunitarias.Cabecera.TipoComunicacion
				};

                // Mirror of the outgoing rule: the configured version wins over the one in the
                // received header. The fallback parses by name between the two enums.
                if (!String.IsNullOrEmpty(this._iDVersionSii))
                    ret.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(this._iDVersionSii);
                else
                    ret.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), altaIntracomunitarias.Cabecera.IDVersionSii.ToString());

				ret.Cabecera.TitularInstantiated = altaIntracomunitarias.Cabecera.Titular != null;

				if (ret.Cabecera.TitularInstantiated)
				{
					// The message header holder only ever carries a Spanish NIF, so the domain
					// person is marked as NIF-based with no IDOtro.
					ret.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica 
					{
						IDOtroInstantiated = false,
						NIFInstantiated = true,
						NIF = altaIntracomunitarias.Cabecera.Titular.NIF,
						NombreRazon = altaIntracomunitarias.Cabecera.Titular.NombreRazon,
						NIFRepresentante = altaIntracomunitarias.Cabecera.Titular.NIFRepresentante
					};
				}
			}

			// A null record array leaves RegistroIntracomunitaria unset. An empty array gives an
			// empty list.
			ret.RegistroIntracomunitariaInstantiated = altaIntracomunitarias.RegistroLRDetOperacionIntracomunitaria != null;

			if (ret.RegistroIntracomunitariaInstantiated)
			{
				ret.RegistroIntracomunitaria = new Domain.Entities.Intracomunitarias.Alta.IntracomunitariaList();
                
                // Records are added in message order, one domain item per message element.
                foreach (LROperacionIntracomunitariaType intracomunitaria in altaIntracomunitarias.RegistroLRDetOperacionIntracomunitaria)
				{
					var intracomunitariaItem = new Domain.Entities.Intracomunitarias.Alta.Intracomunitaria();

					intracomunitariaItem.PeriodoImpositivoInstantiated = intracomunitaria.PeriodoImpositivo != null;

					if (intracomunitariaItem.PeriodoImpositivoInstantiated)
					{
						intracomunitariaItem.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo  
						{
							Ejercicio = intracomunitaria.PeriodoImpositivo.Ejercicio,
							Periodo = intracomunitaria.PeriodoImpositivo.Periodo
						};
                    }

					intracomunitariaItem.IDFacturaInstantiated = intracomunitaria.IDFactura != null;
					
					if (intracomunitariaItem.IDFacturaInstantiated)
					{
						intracomunitariaItem.IDFactura = new Domain.Entities.Factura.IDFactura 
						{
							NumSerieFacturaEmisor = intracomunitaria.IDFactura.NumSerieFacturaEmisor,
							FechaExpedicionFacturaEmisor = intracomunitaria.IDFactura.FechaExpedicionFacturaEmisor
						};
						
						intracomunitariaItem.IDFactura.IDEmisorFacturaInstantiated = intracomunitaria.IDFactura.IDEmisorFactura != null;

						if (intracomunitariaItem.IDFactura.IDEmisorFacturaInstantiated)
						{
							intracomunitariaItem.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura();

							// The message type signals which identifier it holds only through the
							// runtime type of Item. A string is a NIF and an IDOtroType is a
							// foreign ID, so the domain flags are derived from it here.
							intracomunitariaItem.IDFactura.IDEmisorFactura.IDOtroInstantiated = intracomunitaria.IDFactura.IDEmisorFactura.Item is IDOtroType;

							intracomunitariaItem.IDFactura.IDEmisorFactura.NIFInstantiated = intracomunitaria.IDFactura.IDEmisorFactura.Item is string;
						
							intracomunitariaItem.IDFactura.IDEmisorFactura.NombreRazon = intracomunitaria.IDFactura.IDEmisorFactura.NombreRazon;
						
							if (intracomunitariaItem.IDFactura.IDEmisorFactura.IDOtroInstantiated)
							{
								// Assigning a new IDOtro to Item must happen before the IDOtro
								// property is read on the next line. That property is expected to
								// expose Item as IDOtro, and it is null until this assignment.
								intracomunitariaItem.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();

								intracomunitariaItem.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)intracomunitaria.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
						
								if (intracomunitariaItem.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
								{
									((Domain.Entities.Factura.IDOtro)intracomunitariaItem.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)intracomunitaria.IDFactura.IDEmisorFactura.Item).CodigoPais;
								}
						
								((Domain.Entities.Factura.IDOtro)intracomunitariaItem.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)intracomunitaria.IDFactura.IDEmisorFactura.Item).ID;
						
								((Domain.Entities.Factura.IDOtro)intracomunitariaItem.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)intracomunitaria.IDFactura.IDEmisorFactura.Item).IDType;
							}
							else if (intracomunitariaItem.IDFactura.IDEmisorFactura.NIFInstantiated)
							{
								// For a NIF, the domain side keeps the same string both in Item
								// and in NIF, so either property gives the value.
								intracomunitariaItem.IDFactura.IDEmisorFactura.Item = intracomunitaria.IDFactura.IDEmisorFactura.Item;
								intracomunitariaItem.IDFactura.IDEmisorFactura.NIF = (string)intracomunitaria.IDFactura.IDEmisorFactura.Item;
							}
						}
					}

					intracomunitariaItem.ContraparteInstantiated =  intracomunitaria.Contraparte != null;

					if (intracomunitariaItem.ContraparteInstantiated)
					{
						intracomunitariaItem.Contraparte = new Domain.Entities.PersonaFisicaJuridica 
						{
							NombreRazon = intracomunitaria.Contraparte.NombreRazon,
							NIFRepresentante = intracomunitaria.Contraparte.NIFRepresentante
						};

						intracomunitariaItem.Contraparte.IDOtroInstantiated = intracomunitaria.Contraparte.Item is IDOtroType;

						intracomunitariaItem.Contraparte.NIFInstantiated = intracomunitaria.Contraparte.Item is string;

						if (intracomunitariaItem.Contraparte.IDOtroInstantiated)
						{
							// Item must be set before Contraparte.IDOtro is used just below, as
							// with the invoice emitter.
							intracomunitariaItem.Contraparte.Item = new Domain.Entities.Factura.IDOtro();

							intracomunitariaItem.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)intracomunitaria.Contraparte.Item).CodigoPaisSpecified;
						
							if (intracomunitariaItem.Contraparte.IDOtro.CodigoPaisSpecified)
							{
								((Domain.Entities.Factura.IDOtro)intracomunitariaItem.Contraparte.Item).CodigoPais = ((IDOtroType)intracomunitaria.Contraparte.Item).CodigoPais;
							}
						
							((Domain.Entities.Factura.IDOtro)intracomunitariaItem.Contraparte.Item).ID = ((IDOtroType)intracomunitaria.Contraparte.Item).ID;
						
							((Domain.Entities.Factura.IDOtro)intracomunitariaItem.Contraparte.Item).IDType = ((IDOtroType)intracomunitaria.Contraparte.Item).IDType;
						}
						else if (intracomunitariaItem.Contraparte.NIFInstantiated)
						{
							intracomunitariaItem.Contraparte.Item = intracomunitaria.Contraparte.Item;
							intracomunitariaItem.Contraparte.NIF = (String)intracomunitaria.Contraparte.Item;
						}
					}
                    
					intracomunitariaItem.OperacionIntracomunitariaInstantiated = intracomunitaria.OperacionIntracomunitaria != null;

					if (intracomunitariaItem.OperacionIntracomunitariaInstantiated)
					{
						intracomunitariaItem.OperacionIntracomunitaria = new Domain.Entities.Intracomunitarias.Alta.DetalleIntracomunitaria 
						{
							TipoOperacion = intracomunitaria.OperacionIntracomunitaria.TipoOperacion,
							ClaveDeclarado = intracomunitaria.OperacionIntracomunitaria.ClaveDeclarado,
							EstadoMiembro = intracomunitaria.OperacionIntracomunitaria.EstadoMiembro,
							PlazoOperacion = intracomunitaria.OperacionIntracomunitaria.PlazoOperacion,
							DescripcionBienes = intracomunitaria.OperacionIntracomunitaria.DescripcionBienes,
							DireccionOperador = intracomunitaria.OperacionIntracomunitaria.DireccionOperador,
							FacturasODocumentacion = intracomunitaria.OperacionIntracomunitaria.FacturasODocumentacion,
							RefExterna = intracomunitaria.OperacionIntracomunitaria.RefExterna,
							NumRegistroAcuerdoFacturacion = intracomunitaria.OperacionIntracomunitaria.NumRegistroAcuerdoFacturacion,
							RegPrevioGGEEoREDEMEoCompetenciaSpecified = intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetenciaSpecified
						};

                        // As when sending, the value is read only when the message says it is
                        // present.
                        if (intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetenciaSpecified) 
                        {
                            intracomunitariaItem.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetencia = intracomunitaria.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetencia;
						}

						intracomunitariaItem.OperacionIntracomunitaria.EntidadSucedidaInstantiated = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida != null;

						if (intracomunitariaItem.OperacionIntracomunitaria.EntidadSucedidaInstantiated)
						{
							// The succeeded entity in the message has only a NIF. Item and NIF are
							// both set to it, and the flags are fixed to match.
							intracomunitariaItem.OperacionIntracomunitaria.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica 
							{
								NIFInstantiated = true,
								IDOtroInstantiated = false,
								Item = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida.NIF,
								NIF = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida.NIF,
								NombreRazon = intracomunitaria.OperacionIntracomunitaria.EntidadSucedida.NombreRazon
							};
						}
                    }

					ret.RegistroIntracomunitaria.Add(intracomunitariaItem);
				}
			}

			return ret;			
		}
	}
}
