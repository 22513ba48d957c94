using System;

using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;

using ConsultaIFR = CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using ConsultaEBR = CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes
{
    /// <summary>
    /// Maps a travel-agency query in both directions between the domain model and the generated
    /// web-service request type. Each optional block is sent only when its Instantiated or
    /// Specified flag is set.
    /// </summary>
    public class AgenciasViajesConsultaMapper : Domain.Services.Mappers.MapperBase<ConsultaIFR.IConsultaAgenciasViajes, LRConsultaAgenciasViajesType>
    {
        public AgenciasViajesConsultaMapper(Interfaces.ISiiConfig config) : base(config) { }

        public override LRConsultaAgenciasViajesType MapDomainToInfra(ConsultaIFR.IConsultaAgenciasViajes consulta)
        {
            var lrConsultaFra = new LRConsultaAgenciasViajesType
            {
                Cabecera = new CabeceraConsultaSii()
            };

            // A version configured in _iDVersionSii wins over the one carried by the query.
            // Otherwise the version is converted by enum member name, so both VersionSiiType enums
            // must keep matching names, or Enum.Parse throws.
            if (!string.IsNullOrEmpty(_iDVersionSii))
                lrConsultaFra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
            else
                lrConsultaFra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

            if (consulta.CabeceraInstantiated && consulta.Cabecera.TitularInstantiated)
            {
                lrConsultaFra.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType()
                {
                    NIF = consulta.Cabecera.Titular.NIF,
                    NombreRazon = consulta.Cabecera.Titular.NombreRazon
                };
            }

            if (consulta.FiltroConsultaInstantiated)
            {
                lrConsultaFra.FiltroConsulta = new LRFiltroAgenciasViajesType();

                if (consulta.FiltroConsulta.ContraparteInstantiated)
                {
                    lrConsultaFra.FiltroConsulta.Contraparte = new ContraparteConsultaType()
                    {
                        NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon
                    };

                    // These flags are recomputed from the data and written back onto the caller's
                    // query, replacing whatever the caller set. A null IDOtro counts as absent, so
                    // a NIF alone may be used.
                    consulta.FiltroConsulta.Contraparte.IDOtroInstantiated = consulta.FiltroConsulta.Contraparte.IDOtro != null && consulta.FiltroConsulta.Contraparte.IDOtro.ID != null;
                    consulta.FiltroConsulta.Contraparte.NIFInstantiated = consulta.FiltroConsulta.Contraparte.NIF != null;

                    // Item is a choice: either an IDOtroType or the NIF string. When both are
                    // present, IDOtro takes precedence and the NIF is dropped. When neither is
                    // present, Item stays null.
                    if (consulta.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {
                        lrConsultaFra.FiltroConsulta.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)lrConsultaFra.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified;

                        if (consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                            ((IDOtroType)lrConsultaFra.FiltroConsulta.Contraparte.Item).CodigoPais = consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPais;

                        ((IDOtroType)lrConsultaFra.FiltroConsulta.Contraparte.Item).ID = consulta.FiltroConsulta.Contraparte.IDOtro.ID;
                        ((IDOtroType)lrConsultaFra.FiltroConsulta.Contraparte.Item).IDType = consulta.FiltroConsulta.Contraparte.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                        lrConsultaFra.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.NIF;
                    }
                }

                if (consulta.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    lrConsultaFra.FiltroConsulta.ClavePaginacion = new LRFiltroAgenciasViajesTypeClavePaginacion();

                    // The domain keeps the paging key as flat fields, while the request nests them
                    // under a Contraparte.
                    lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte = new PersonaFisicaJuridicaType()
                    {
                        NIFRepresentante = consulta.FiltroConsulta.ClavePaginacion.NIFRepresentante,
                        NombreRazon = consulta.FiltroConsulta.ClavePaginacion.NombreRazon
                    };

                    // Same recomputation as for the counterpart. The flags on the caller's paging
                    // key are overwritten, and a null IDOtro counts as absent.
                    consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDOtro != null && consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID != null;
                    consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.NIF != null;

                    // For the paging key too, IDOtro wins over NIF when both are set.
                    if (consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                    {
                        lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified;

                        if (consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                            ((IDOtroType)lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPais;

                        ((IDOtroType)lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID = consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID;
                        ((IDOtroType)lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType = consulta.FiltroConsulta.ClavePaginacion.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                    {
                        lrConsultaFra.FiltroConsulta.ClavePaginacion.Contraparte.Item = consulta.FiltroConsulta.ClavePaginacion.NIF;
                    }
                }

                // The Specified flag is always copied so a false value suppresses
                // RegistroModificado in the XML. The value itself is copied only when it will be
                // sent.
                lrConsultaFra.FiltroConsulta.RegistroModificadoSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if (consulta.FiltroConsulta.FacturaModificadaSpecified)
                {
                    lrConsultaFra.FiltroConsulta.RegistroModificado = consulta.FiltroConsulta.FacturaModificada;
                }

                if (consulta.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    // Both bounds are copied as they are, with no check that Desde precedes Hasta.
                    lrConsultaFra.FiltroConsulta.FechaPresentacion = new RangoFechaPresentacionType()
                    {
                        Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                        Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                    };
                }

                if (consulta.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    // The domain's PeriodoImpositivo corresponds to the request's
                    // PeriodoImpositivo.
                    lrConsultaFra.FiltroConsulta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo()
                    {
                        Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                        Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo
                    };
                }
            }

            return lrConsultaFra;
        }

        /// <summary>
        /// Reverse mapping. Every Instantiated or Specified flag on the result is derived from
        /// whether the matching request element is present, so a missing element yields a false
        /// flag and a null member.
        /// </summary>
        public override ConsultaIFR.IConsultaAgenciasViajes MapInfraToDomain(LRConsultaAgenciasViajesType consulta)
        {
            var consultaFra = new ConsultaEBR.ConsultaAgenciasViajes();

            consultaFra.CabeceraInstantiated = consulta.Cabecera != null;
            if (consultaFra.CabeceraInstantiated)
            {
                consultaFra.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // The same version rule as in MapDomainToInfra applies: the configured value
                // first, otherwise a by-name conversion that throws on names that do not match.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaFra.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultaFra.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                consultaFra.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (consultaFra.Cabecera.TitularInstantiated)
                {
                    // NIFInstantiated is forced to true here even when the request's NIF is null.
                    consultaFra.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                        {
                            NIF = consulta.Cabecera.Titular.NIF,
                            NIFInstantiated = true,
                            NombreRazon = consulta.Cabecera.Titular.NombreRazon

                        };
                }
            }

            consultaFra.FiltroConsultaInstantiated = consulta.FiltroConsulta != null;
            if (consultaFra.FiltroConsultaInstantiated)
            {
                consultaFra.FiltroConsulta = new Domain.Entities.OperacionTributaria.FiltroOperacionesTributarias();
                // The result filter is the generic FiltroOperacionesTributarias, not a
                // travel-agency specific type.
                consultaFra.FiltroConsulta.ContraparteInstantiated = consulta.FiltroConsulta.Contraparte != null;
                if (consultaFra.FiltroConsulta.ContraparteInstantiated)
                {
                    consultaFra.FiltroConsulta.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                    {
                        NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon
                    };

                    // The runtime type of Item picks the branch. A null Item leaves both flags
                    // false, and the counterpart then carries only NombreRazon.
                    consultaFra.FiltroConsulta.Contraparte.IDOtroInstantiated = consulta.FiltroConsulta.Contraparte.Item is IDOtroType;
                    consultaFra.FiltroConsulta.Contraparte.NIFInstantiated = consulta.FiltroConsulta.Contraparte.Item is string;

                    if (consultaFra.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {
                        // Item is replaced with a new domain IDOtro before its fields are filled
                        // from the request's IDOtroType.
                        consultaFra.FiltroConsulta.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                        consultaFra.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified;

                        if (consultaFra.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                            ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.Contraparte.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).CodigoPais;

                        ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.Contraparte.Item).ID = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).ID;
                        ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.Contraparte.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).IDType;
                    }
                    else if (consultaFra.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                        // For a NIF, both Item and NIF are set to the same string so either
                        // accessor returns it.
                        consultaFra.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.Item;
                        consultaFra.FiltroConsulta.Contraparte.NIF = (string)consulta.FiltroConsulta.Contraparte.Item;
                    }
                }

                consultaFra.FiltroConsulta.ClavePaginacionInstantiated = consulta.FiltroConsulta.ClavePaginacion != null;
                if (consultaFra.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    // Contraparte is dereferenced without a check, so any paging key in the
                    // request must carry a Contraparte.
                    consultaFra.FiltroConsulta.ClavePaginacion = new Domain.Entities.PersonaFisicaJuridica
                        {
                            NombreRazon = consulta.FiltroConsulta.ClavePaginacion.Contraparte.NombreRazon,
                            NIFRepresentante = consulta.FiltroConsulta.ClavePaginacion.Contraparte.NIFRepresentante,
                        };

                    if (consulta.FiltroConsulta.ClavePaginacion != null)
                    {
                        // As with the counterpart, the type of Contraparte.Item decides between
                        // IDOtro and NIF, and a null Item leaves both flags false.
                        consultaFra.FiltroConsulta.ClavePaginacion.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is IDOtroType;
                        consultaFra.FiltroConsulta.ClavePaginacion.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is string;

                        if (consultaFra.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                        {
                            consultaFra.FiltroConsulta.ClavePaginacion.Item = new Domain.Entities.Factura.IDOtro();
                            consultaFra.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPaisSpecified;

                            if (consultaFra.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                                ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.ClavePaginacion.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais;

                            ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.ClavePaginacion.Item).ID = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)consultaFra.FiltroConsulta.ClavePaginacion.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType;
                        }
                        else if (consultaFra.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                        {
                            // The NIF string is stored both as Item and as NIF, mirroring the
                            // counterpart branch.
                            consultaFra.FiltroConsulta.ClavePaginacion.Item = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item;
                            consultaFra.FiltroConsulta.ClavePaginacion.NIF = (string)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item;
                        }
                    }
                }

                consultaFra.FiltroConsulta.FechaPresentacionInstantiated = consulta.FiltroConsulta.FechaPresentacion != null;
                if (consultaFra.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    consultaFra.FiltroConsulta.FechaPresentacion = new Domain.Entities.RangoFechaPresentacionType()
                    {
                        Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                        Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                    };
                }

                // The flag and value are copied separately, so an unspecified RegistroModificado
                // leaves FacturaModificada at its default.
                consultaFra.FiltroConsulta.FacturaModificadaSpecified = consulta.FiltroConsulta.RegistroModificadoSpecified;
                if (consultaFra.FiltroConsulta.FacturaModificadaSpecified)
                {
                    consultaFra.FiltroConsulta.FacturaModificada = consulta.FiltroConsulta.RegistroModificado;
                }

                consultaFra.FiltroConsulta.PeriodoImpositivoInstantiated = consulta.FiltroConsulta.PeriodoImpositivo != null;
                if (consultaFra.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    // PeriodoImpositivo maps back to the domain's PeriodoImpositivo, with
                    // Ejercicio and Periodo copied unchanged.
                    consultaFra.FiltroConsulta.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo()
                    {
                        Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                        Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo,
                    };
                }
            }

            return consultaFra;
        }
    }
}
