using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using PersonaFisicaJuridica = CallaBex.SII.Domain.Entities.PersonaFisicaJuridica;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.OperacionTributaria;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos
{
    public class CobrosMetalicosConsultaMapper : MapperBase<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType>
    {
        public CobrosMetalicosConsultaMapper(ISiiConfig config)
            : base(config)
        {
        }

	    /// <summary>
	    /// Builds the service request from a domain query, copying header, counterparty filter,
	    /// paging key, modification flag, submission date range and period.
	    /// </summary>
	    public override LRConsultaCobrosMetalicoType MapDomainToInfra(IConsultaCobrosMetalicos consulta)
	    {
	        var consultaServicio = new LRConsultaCobrosMetalicoType();
	        
	        // Each block is mapped only when its Instantiated flag is set. When a flag is false,
	        // the service object keeps that member null and the serializer leaves the element out
	        // of the request.
	        if (consulta.CabeceraInstantiated)
            {
                consultaServicio.Cabecera = new CabeceraConsultaSii
                                                {
                                                    IDVersionSii = (VersionSiiType)consulta.Cabecera.IDVersionSii
                                                };

                // A configured version (_iDVersionSii) takes precedence over the version carried
                // by the query. The value assigned just above is then replaced in both branches.
                if (! string.IsNullOrEmpty(_iDVersionSii))
                    consultaServicio.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    consultaServicio.Cabecera.IDVersionSii = (VersionSiiType)System.Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());


	            if (consulta.Cabecera.TitularInstantiated)
	            {
	                consultaServicio.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
	                                                        {
	                                                            NIF = consulta.Cabecera.Titular.NIF,
                                                                NombreRazon = consulta.Cabecera.Titular.NombreRazon
	                                                        };
	            }

            }

            if (consulta.FiltroConsultaInstantiated)
            {
                consultaServicio.FiltroConsulta = new LRFiltroCobrosMetalicoType();

	            if (consulta.FiltroConsulta.ContraparteInstantiated)
	            {
                    consultaServicio.FiltroConsulta.Contraparte = new ContraparteConsultaType
                                                                      {
                                                                          NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon
                                                                      };

                    // These two lines write back into the caller's query, recomputing its flags
                    // from the data rather than trusting them. A null IDOtro counts as absent.
                    consulta.FiltroConsulta.Contraparte.IDOtroInstantiated = consulta.FiltroConsulta.Contraparte.IDOtro != null && consulta.FiltroConsulta.Contraparte.IDOtro.ID != null;
                    consulta.FiltroConsulta.Contraparte.NIFInstantiated = consulta.FiltroConsulta.Contraparte.NIF != null;

                    // Item is a choice element that holds either an IDOtroType or a NIF string.
                    // When both are present, IDOtro wins and the NIF is not sent.
                    if (consulta.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {
                        // CodigoPaisSpecified is copied first because the serializer writes
                        // CodigoPais only when it is true. Otherwise a default country code could
                        // be emitted.
                        consultaServicio.FiltroConsulta.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)consultaServicio.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified;
                        if (consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtroType)consultaServicio.FiltroConsulta.Contraparte.Item).CodigoPais =
                                consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPais;
                        }
                        ((IDOtroType)consultaServicio.FiltroConsulta.Contraparte.Item).ID = consulta.FiltroConsulta.Contraparte.IDOtro.ID;
                        ((IDOtroType)consultaServicio.FiltroConsulta.Contraparte.Item).IDType = consulta.FiltroConsulta.Contraparte.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                            // A bare string in Item is serialized as the NIF choice. If neither ID
                            // nor NIF is present, Item stays null and the counterparty is sent
                            // with its name only.
                            consultaServicio.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.NIF;
                    }
	            }

                if (consulta.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    // The paging key nests the counterparty one level deeper than the domain
                    // model, which keeps these fields flat on ClavePaginacion. The same
                    // IDOtro-over-NIF rule applies here.
                    consultaServicio.FiltroConsulta.ClavePaginacion = new LRFiltroCobrosMetalicoTypeClavePaginacion();
                    consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte = new PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = consulta.FiltroConsulta.ClavePaginacion.NIFRepresentante, 
                            NombreRazon = consulta.FiltroConsulta.ClavePaginacion.NombreRazon
                        };

                    // This also mutates the caller's paging key. A null IDOtro counts as
                    // absent, as in the counterparty filter above.
                    consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDOtro != null && consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID != null;
                    consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.NIF != null;
                    if (consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                    {
                        consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified;
                        if (consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtroType)consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPais;
                        }
                        ((IDOtroType)consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID = consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID;
                        ((IDOtroType)consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType = consulta.FiltroConsulta.ClavePaginacion.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                    {
                        consultaServicio.FiltroConsulta.ClavePaginacion.Contraparte.Item = consulta.FiltroConsulta.ClavePaginacion.NIF;
                    }
                }

	            // The domain flag for a modified invoice maps to the service flag for a modified
	            // payment. Specified and value are copied as a pair so an unset flag is left out
	            // of the request.
	            consultaServicio.FiltroConsulta.CobroModificadoSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if(consulta.FiltroConsulta.FacturaModificadaSpecified)
                    consultaServicio.FiltroConsulta.CobroModificado = consulta.FiltroConsulta.FacturaModificada;


	            if (consulta.FiltroConsulta.FechaPresentacionInstantiated)
	            {
	                consultaServicio.FiltroConsulta.FechaPresentacion = new RangoFechaPresentacionType
	                                                                        {
                                                                                Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                                                                                Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                                                                            };
	            }


	            if (consulta.FiltroConsulta.PeriodoImpositivoInstantiated)
	            {
                    // The domain tax period (PeriodoImpositivo) corresponds to the service
                    // settlement period (PeriodoImpositivo). Year and period are copied
                    // unchanged.
                    consultaServicio.FiltroConsulta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
	                                                           {
	                                                               Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
	                                                               Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo
	                                                           };
	            }
	        }

	        return consultaServicio;
	    }

        /// <summary>
        /// Rebuilds a domain query from a service request, setting each Instantiated flag from
        /// whether the matching service element is non-null.
        /// </summary>
        public override IConsultaCobrosMetalicos MapInfraToDomain(LRConsultaCobrosMetalicoType consulta)
        {
            IConsultaCobrosMetalicos consultaServicio = new ConsultaCobrosMetalicos();

            // A missing header gives a query with CabeceraInstantiated false and Cabecera not
            // assigned.
            consultaServicio.CabeceraInstantiated = (consulta.Cabecera) != null;

            if (consultaServicio.CabeceraInstantiated)
            {
                consultaServicio.Cabecera = new CallaBex.SII.Domain.Entities.Consulta.CabeceraConsultaSii();

                // The same configured-version override applies in this direction. Otherwise the
                // conversion goes by member name into the domain enum, and Enum.Parse throws if a
                // name is missing.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaServicio.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultaServicio.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                // The service holder type carries only NIF and name, so the domain holder is
                // always marked as NIF-identified. IDOtroInstantiated is always false.
                consultaServicio.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (consultaServicio.Cabecera.TitularInstantiated)
                {
                    consultaServicio.Cabecera.Titular = new PersonaFisicaJuridica
                                                            {
                                                                Item = consulta.Cabecera.Titular.NIF,
                                                                IDOtroInstantiated = false,

                                                                NIFInstantiated = true,
                                                                NIF = consulta.Cabecera.Titular.NIF,
                                                                NombreRazon = consulta.Cabecera.Titular.NombreRazon
                                                            };
                }
            }

            consultaServicio.FiltroConsultaInstantiated = (consulta.FiltroConsulta) != null;

            if (consultaServicio.FiltroConsultaInstantiated)
            {
                consultaServicio.FiltroConsulta = new FiltroOperacionesTributarias();
                
                consultaServicio.FiltroConsulta.ContraparteInstantiated = (consulta.FiltroConsulta.Contraparte) != null;
                if (consultaServicio.FiltroConsulta.ContraparteInstantiated)
                {
                    consultaServicio.FiltroConsulta.Contraparte = new PersonaFisicaJuridica
                                                                      {
                                                                          NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon
                                                                      };

                    // The flags come from the runtime type of the choice element. A null Item
                    // leaves both flags false, and only the name is mapped.
                    consultaServicio.FiltroConsulta.Contraparte.IDOtroInstantiated =
                        consulta.FiltroConsulta.Contraparte.Item is IDOtroType;

                    consultaServicio.FiltroConsulta.Contraparte.NIFInstantiated =
                        consulta.FiltroConsulta.Contraparte.Item is string;

                    if (consultaServicio.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {
                        // Each service IDOtroType field is copied into a new domain IDOtro.
                        // CodigoPais is copied only when it is flagged as specified, as in the
                        // forward direction.
                        consultaServicio.FiltroConsulta.Contraparte.Item = new IDOtro();
                        consultaServicio.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified =
                            ((IDOtroType) consulta.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified;
                        if (consultaServicio.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtro) (consultaServicio.FiltroConsulta.Contraparte.Item)).CodigoPais =
                                ((IDOtroType) consulta.FiltroConsulta.Contraparte.Item).CodigoPais;
                        }
                        ((IDOtro) (consultaServicio.FiltroConsulta.Contraparte.Item)).ID =
                            ((IDOtroType) consulta.FiltroConsulta.Contraparte.Item).ID;
                        ((IDOtro) (consultaServicio.FiltroConsulta.Contraparte.Item)).IDType =
                            ((IDOtroType) consulta.FiltroConsulta.Contraparte.Item).IDType;
                    }
                    else if (consultaServicio.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                        // For a NIF, the string is stored both as Item and as NIF, so either
                        // member can be read later.
                        consultaServicio.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.Item;
                        consultaServicio.FiltroConsulta.Contraparte.NIF = (string) (consulta.FiltroConsulta.Contraparte.Item);
                    }
                }


                consultaServicio.FiltroConsulta.ClavePaginacionInstantiated =
                    (consulta.FiltroConsulta.ClavePaginacion) != null;

                if (consultaServicio.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    // The service paging key is assumed to always carry a Contraparte. If it does
                    // not, a null ClavePaginacion.Contraparte throws NullReferenceException here.
                    consultaServicio.FiltroConsulta.ClavePaginacion = new PersonaFisicaJuridica
                                                                          {
                                                                              NombreRazon =
                                                                                  consulta.FiltroConsulta.ClavePaginacion.
                                                                                      Contraparte.NombreRazon,
                                                                              NIFRepresentante =
                                                                                  consulta.FiltroConsulta.ClavePaginacion.
                                                                                      Contraparte.NIFRepresentante
                                                                          };


                    if (consulta.FiltroConsulta.ClavePaginacion != null)
                    {
                        // This uses the same type-based choice decoding as the counterparty
                        // filter. It reads from the nested Contraparte and writes to the flat
                        // domain paging key.
                        consultaServicio.FiltroConsulta.ClavePaginacion.IDOtroInstantiated =
                            consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is IDOtroType;
                        consultaServicio.FiltroConsulta.ClavePaginacion.NIFInstantiated =
                            consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is string;

                        if (consultaServicio.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                        {
                            consultaServicio.FiltroConsulta.ClavePaginacion.Item = new IDOtro();
                            consultaServicio.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified =
                                ((IDOtroType) consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).
                                    CodigoPaisSpecified;
                            if (consultaServicio.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro) (consultaServicio.FiltroConsulta.ClavePaginacion.Item)).CodigoPais =
                                    ((IDOtroType) consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro) (consultaServicio.FiltroConsulta.ClavePaginacion.Item)).ID =
                                ((IDOtroType) consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID;
                            ((IDOtro) (consultaServicio.FiltroConsulta.ClavePaginacion.Item)).IDType =
                                ((IDOtroType) consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType;
                        }
                        else if (consultaServicio.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                        {
                            consultaServicio.FiltroConsulta.ClavePaginacion.Item = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item;
                            consultaServicio.FiltroConsulta.ClavePaginacion.NIF = (string) (consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item);
                        }
                    }
                }

                // The submission date bounds are copied as they are. No ordering between Desde and
                // Hasta is checked.
                consultaServicio.FiltroConsulta.FechaPresentacionInstantiated =
                    (consulta.FiltroConsulta.FechaPresentacion) != null;

                if (consultaServicio.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    consultaServicio.FiltroConsulta.FechaPresentacion = new CallaBex.SII.Domain.Entities.RangoFechaPresentacionType
                                                                            {
                                                                                Desde =
                                                                                    consulta.FiltroConsulta.
                                                                                        FechaPresentacion.Desde,
                                                                                Hasta =
                                                                                    consulta.FiltroConsulta.
                                                                                        FechaPresentacion.Hasta
                                                                            };
                }

                // The service payment-modified flag maps back to the domain invoice-modified flag,
                // keeping the Specified pairing.
                consultaServicio.FiltroConsulta.FacturaModificadaSpecified =
                    consulta.FiltroConsulta.CobroModificadoSpecified;

                if(consultaServicio.FiltroConsulta.FacturaModificadaSpecified)
                    consultaServicio.FiltroConsulta.FacturaModificada = consulta.FiltroConsulta.CobroModificado;


                // The service settlement period maps back to the domain tax period, and its
                // presence flag follows from null.
                consultaServicio.FiltroConsulta.PeriodoImpositivoInstantiated =
                    (consulta.FiltroConsulta.PeriodoImpositivo) != null;

                if (consultaServicio.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    consultaServicio.FiltroConsulta.PeriodoImpositivo = new PeriodoImpositivo
                                                                            {
                                                                                Ejercicio =
                                                                                    consulta.FiltroConsulta.
                                                                                        PeriodoImpositivo.Ejercicio,
                                                                                Periodo =
                                                                                    consulta.FiltroConsulta.
                                                                                        PeriodoImpositivo.Periodo
                                                                            };
                }
            }
            return consultaServicio;
        }
    }
}
