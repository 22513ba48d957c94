// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/AgenciasViajes/AgenciasViajesAltaMapper.cs, with this web reference's namespaces.
using System;
using System.Linq;

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces;
using InfraSii = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using DomainSuministro = CallaBex.SII.Domain.Entities.Suministro;
using EnumSii = CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.AgenciasViajes
{
    /// <summary>
    /// Mapper para el alta de las Agencias de viaje
    /// </summary>
    public class AgenciasViajesAltaMapper : MapperBase<IAltaAgenciasViajes, SuministroLRAgenciasViajes>
    {
        public AgenciasViajesAltaMapper(ISiiConfig config)
            : base(config)
        {
        }

        public override SuministroLRAgenciasViajes MapDomainToInfra(IAltaAgenciasViajes agencias)
        {
            // Sections whose Instantiated flag is false stay null in the result, so they are left
            // out when the request is serialized.
            var infraAgencias = new SuministroLRAgenciasViajes();

            if (agencias.CabeceraInstantiated)
            {
                infraAgencias.Cabecera = new InfraSii.CabeceraSii
                {
                    TipoComunicacion = agencias.Cabecera.TipoComunicacion
                };

                // A configured version in the base class wins over the one in the domain header;
                // otherwise the domain enum is converted by member name, so both enums must share
                // names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infraAgencias.Cabecera.IDVersionSii = GetCode<InfraSii.VersionSiiType>(_iDVersionSii);
                else
                    infraAgencias.Cabecera.IDVersionSii = (InfraSii.VersionSiiType)Enum.Parse(typeof(InfraSii.VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());

                if (agencias.Cabecera.TitularInstantiated)
                {
                    // Titular is mapped only when the header exists; a Titular without a header is
                    // ignored.
                    infraAgencias.Cabecera.Titular = new PersonaFisicaJuridicaESType
                     {
                         NIF = agencias.Cabecera.Titular.NIF,
                         NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante,
                         NombreRazon = agencias.Cabecera.Titular.NombreRazon
                     };
                }
            }

            if (agencias.RegistroInstantiated)
            {
                // The array is sized from Count before enumeration; the loop fills exactly Count
                // slots in list order, so every slot is assigned.
                infraAgencias.RegistroLRAgenciasViajes = new LRAgenciasViajesType[agencias.Registro.Count];

                int i = 0;

                // ToList takes a snapshot, so the loop iterates a copy of Registro even though the
                // flags on each Contraparte are modified inside it.
                foreach (var agencia in agencias.Registro.ToList())
                {
                    var infraAgencia = new LRAgenciasViajesType
                    {
                        ImporteTotal = agencia.ImporteTotal
                    };

                    if (agencia.ContraparteInstantiated)
                    {
                        infraAgencia.Contraparte = new PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = agencia.Contraparte.NIFRepresentante,
                            NombreRazon = agencia.Contraparte.NombreRazon
                        };
                        // Contraparte flags are recomputed here from the values and overwrite
                        // whatever the caller set. String.Compare against null is nonzero for any
                        // non-null string, so an empty ID or NIF still counts as present. IDOtro
                        // itself must be non-null here, or reading its ID throws.
                        agencia.Contraparte.IDOtroInstantiated = (String.Compare(agencia.Contraparte.IDOtro.ID, null) != 0);
                        agencia.Contraparte.NIFInstantiated = (String.Compare(agencia.Contraparte.NIF, null) != 0);
                        // IDOtro takes priority over NIF: when both are present only the IDOtro
                        // goes into the choice element Item, and the NIF is dropped.
                        if (agencia.Contraparte.IDOtroInstantiated)
                        {
                            infraAgencia.Contraparte.Item = new IDOtroType();

                            ((IDOtroType)infraAgencia.Contraparte.Item).CodigoPaisSpecified = agencia.Contraparte.IDOtro.CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged; CodigoPaisSpecified is
                            // copied first so an unset country is omitted rather than sent as the
                            // enum default.
                            if (agencia.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)infraAgencia.Contraparte.Item).CodigoPais = agencia.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)infraAgencia.Contraparte.Item).ID = agencia.Contraparte.IDOtro.ID;
                            ((IDOtroType)infraAgencia.Contraparte.Item).IDType = agencia.Contraparte.IDOtro.IDType;
                        }
                        else if (agencia.Contraparte.NIFInstantiated)
                        {
                            infraAgencia.Contraparte.Item = agencia.Contraparte.NIF;
                        }
                    }
                    if (agencia.EntidadSucedidaInstantiated)
                    {
                        infraAgencia.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType { NIF = agencia.EntidadSucedida.NIF,
                                                                                              NombreRazon = agencia.EntidadSucedida.NombreRazon};
                    }
                    if (agencia.PeriodoImpositivoInstantiated)
                    {
                        infraAgencia.PeriodoLiquidacion = new RegistroSiiPeriodoLiquidacion
                        {
                            Ejercicio = agencia.PeriodoImpositivo.Ejercicio,
                            Periodo = agencia.PeriodoImpositivo.Periodo
                        };
                    }

                    infraAgencias.RegistroLRAgenciasViajes[i++] = infraAgencia;
                }
            }

            return infraAgencias;
        }

        public override IAltaAgenciasViajes MapInfraToDomain(SuministroLRAgenciasViajes agencias)
        {
            var domainAgencias = new  AltaAgenciasViajes();

            // Each Instantiated flag records whether the service sent that element, so a missing
            // element maps to a false flag rather than to an empty object.
            domainAgencias.CabeceraInstantiated = agencias.Cabecera != null;
            if (domainAgencias.CabeceraInstantiated)
            {
                domainAgencias.Cabecera = new DomainSuministro.CabeceraSii
                {
                    TipoComunicacion = agencias.Cabecera.TipoComunicacion
                };

                // Same rule in reverse: the configured version, when set, replaces whatever
                // version the service returned.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    domainAgencias.Cabecera.IDVersionSii = GetCode<EnumSii.VersionSiiType>(_iDVersionSii);
                else
                    domainAgencias.Cabecera.IDVersionSii = (EnumSii.VersionSiiType)Enum.Parse(typeof(EnumSii.VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());


                domainAgencias.Cabecera.TitularInstantiated = agencias.Cabecera.Titular != null;
                if (domainAgencias.Cabecera.TitularInstantiated)
                {
                    // The holder in this service is always identified by a Spanish NIF, so the
                    // flags are fixed rather than derived from the data.
                    domainAgencias.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = agencias.Cabecera.Titular.NIF,
                        NombreRazon = agencias.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante   
                    };
                }
            }

            domainAgencias.RegistroInstantiated = agencias.RegistroLRAgenciasViajes != null;
            if (domainAgencias.RegistroInstantiated)
            {
                domainAgencias.Registro = new AgenciasViajeList();

                foreach (LRAgenciasViajesType agencia in agencias.RegistroLRAgenciasViajes)
                {
                    var domainAgencia = new AgenciasViaje
                    {
                        ImporteTotal = agencia.ImporteTotal
                    };

                    domainAgencia.ContraparteInstantiated = agencia.Contraparte != null;
                    if (domainAgencia.ContraparteInstantiated)
                    {
                        domainAgencia.Contraparte = new PersonaFisicaJuridica
                        {
                            NombreRazon = agencia.Contraparte.NombreRazon,
                            NIFRepresentante = agencia.Contraparte.NIFRepresentante
                        };
                        // The runtime type of the choice element Item decides which identifier the
                        // counterparty carries; any other type leaves both flags false and Item
                        // unset.
                        domainAgencia.Contraparte.IDOtroInstantiated = agencia.Contraparte.Item is IDOtroType;
                        domainAgencia.Contraparte.NIFInstantiated = agencia.Contraparte.Item is String;
                        if (domainAgencia.Contraparte.IDOtroInstantiated)
                        {
                            domainAgencia.Contraparte.Item = new IDOtro();

                            ((IDOtro)domainAgencia.Contraparte.Item).CodigoPaisSpecified = ((IDOtroType)agencia.Contraparte.Item).CodigoPaisSpecified;
                            // Mirrors the sending side: the country is read only when the service
                            // marked it as specified.
                            if (((IDOtro)domainAgencia.Contraparte.Item).CodigoPaisSpecified)
                            {
                                ((IDOtro)domainAgencia.Contraparte.Item).CodigoPais = ((IDOtroType)agencia.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro)domainAgencia.Contraparte.Item).ID = ((IDOtroType)agencia.Contraparte.Item).ID;
                            ((IDOtro)domainAgencia.Contraparte.Item).IDType = ((IDOtroType)agencia.Contraparte.Item).IDType;
                        }
                        else if (domainAgencia.Contraparte.NIFInstantiated)
                        {
                            // Item and NIF both hold the same string, so a later MapDomainToInfra
                            // pass finds NIF set and sends it back unchanged.
                            domainAgencia.Contraparte.Item = agencia.Contraparte.Item;
                            domainAgencia.Contraparte.NIF = (String)agencia.Contraparte.Item;
                        }
                    }
                    domainAgencia.EntidadSucedidaInstantiated = agencia.EntidadSucedida != null;
                    if (domainAgencia.EntidadSucedidaInstantiated)
                    {
                        // The predecessor entity likewise has only a NIF, so it is mirrored into
                        // Item and the NIF flag is fixed to true, matching how Contraparte is
                        // filled for a NIF.
                        domainAgencia.EntidadSucedida = new PersonaFisicaJuridica
                        {
                            Item = agencia.EntidadSucedida.NIF,
                            IDOtroInstantiated = false,
                            NIFInstantiated = true,
                            NIF = agencia.EntidadSucedida.NIF,
                            NombreRazon = agencia.EntidadSucedida.NombreRazon
                        };
                    }
                    domainAgencia.PeriodoImpositivoInstantiated = agencia.PeriodoLiquidacion != null;
                    if (domainAgencia.PeriodoImpositivoInstantiated)
                    {
                        domainAgencia.PeriodoImpositivo = new PeriodoImpositivo
                        {
                            Ejercicio = agencia.PeriodoLiquidacion.Ejercicio,
                            Periodo = agencia.PeriodoLiquidacion.Periodo
                        };
                    }
                    domainAgencias.Registro.Add(domainAgencia);
                }
            }

            return domainAgencias;
        }
    }
}
