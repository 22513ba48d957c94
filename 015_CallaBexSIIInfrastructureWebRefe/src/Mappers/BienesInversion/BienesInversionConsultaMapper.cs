using System;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.BienesInversion
{
    /// <summary>
    /// Maps a capital-goods query between the domain model and the request type of the web
    /// reference, in both directions. Each optional branch is copied only when its "Instantiated"
    /// flag (domain side) or a non-null reference (service side) says it is present, so absent
    /// parts stay null in the request and are left out of the serialized XML.
    /// </summary>
    public class BienesInversionConsultaMapper : MapperBase<IConsultaBienesInversion, LRConsultaBienesInversionType>
    {
        public BienesInversionConsultaMapper(ISiiConfig config) : base(config)
        {
        }

        public override LRConsultaBienesInversionType MapDomainToInfra(IConsultaBienesInversion consulta)
        {
            var peticion = new LRConsultaBienesInversionType();
            // When the header is not instantiated, the request has no Cabecera at all.
            if (consulta.CabeceraInstantiated)
            {
                peticion.Cabecera = new CabeceraConsultaSii();
                // A configured version code takes precedence over the one carried in the query
                // header; the query header is used only when the configured value is null or
                // empty.
                if (!String.IsNullOrEmpty(_iDVersionSii)) peticion.Cabecera.IDVersionSii = this.GetCode<VersionSiiType>(_iDVersionSii);
                else peticion.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                if (consulta.Cabecera.TitularInstantiated)
                {
                    peticion.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                                                    {
                                                        NIF = consulta.Cabecera.Titular.NIF,
                                                        NombreRazon =  consulta.Cabecera.Titular.NombreRazon
                                                    };
                }
            }

            if (consulta.FiltroConsultaInstantiated)
            {
                peticion.FiltroConsulta = new LRFiltroBienInversionType
                                              {
                                                  IdentificacionBien = consulta.FiltroConsulta.IdentificacionBien
                                              };

                // Only Ejercicio and Periodo are carried across.
                if (consulta.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    peticion.FiltroConsulta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                                                                     {
                                                                         Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                                                                         Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo
                                                                     };
                }
                if (consulta.FiltroConsulta.IDFacturaInstantiated)
                {
                    peticion.FiltroConsulta.IDFactura = new IDFacturaConsulta1Type
                                                            {
                                                                FechaExpedicionFacturaEmisor =  consulta.FiltroConsulta.IDFactura.FechaExpedicionFacturaEmisor,
                                                                NumSerieFacturaEmisor = consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor
                                                            };
                    if (consulta.FiltroConsulta.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        peticion.FiltroConsulta.IDFactura.IDEmisorFactura = new IDFacturaConsulta1TypeIDEmisorFactura
                                                                                {
                                                                                    NombreRazon = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon
                                                                                };
                        // These two assignments overwrite the caller's flags from the data itself:
                        // IDOtro counts as present only when its ID is non-null, and NIF only when
                        // NIF is non-null. A null IDOtro counts as absent. The input object is
                        // changed as a side effect of mapping.
                        consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro != null && consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                        consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF != null;
                        // IDOtro is tested before NIF, so when both an IDOtro ID and a NIF are
                        // set, the emitter goes out as IDOtro and the NIF is dropped; Item holds
                        // only one choice.
                        if (consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // Item is a choice element typed as object: an IDOtroType instance
                            // selects the IDOtro form, and a plain string (below) selects the NIF
                            // form.
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item = new IDOtroType();
                            ((IDOtroType)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged, and the Specified flag is
                            // copied with it, so an unset country code is not serialized.
                            if (consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // When neither ID nor NIF is set, Item stays null and only NombreRazon
                            // identifies the emitter.
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NIF;
                        }
                    }
                }

                if (consulta.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    peticion.FiltroConsulta.FechaPresentacion = new RangoFechaPresentacionType
                        {
                            Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                            Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                        };
                }

                // The Specified flag is always copied, even when false, so the request's
                // FacturaModificada element is included only if the caller flagged it.
                peticion.FiltroConsulta.FacturaModificadaSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if (consulta.FiltroConsulta.FacturaModificadaSpecified)
                {
                    peticion.FiltroConsulta.FacturaModificada = consulta.FiltroConsulta.FacturaModificada;
                }

                if (consulta.FiltroConsulta.ClavePaginacionInstantiated)
                {

                    // The paging key repeats the invoice identity (issue date, series/number,
                    // emitter), so its emitter is mapped exactly like IDFactura's.
                    peticion.FiltroConsulta.ClavePaginacion = new ClavePaginacionBienType
                                                                  {
                                                                      FechaExpedicionFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor,
                                                                      NumSerieFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor,
                                                                      IdentificacionBien = consulta.FiltroConsulta.ClavePaginacion.IdentificacionBien
                                                                  };

                    if (consulta.FiltroConsulta.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura = new ClavePaginacionBienTypeIDEmisorFactura
                                                                                      {
                                                                                          NombreRazon = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NombreRazon
                                                                                      };
                        // Same rule as for IDFactura's emitter: the flags are recomputed from the
                        // values, a null IDOtro counts as absent, and IDOtro wins over NIF when
                        // both are set.
                        consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro != null && consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.ID != null;
                        consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF != null;
                        if (consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = new IDOtroType();
                            ((IDOtroType)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPaisSpecified = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF;
                        }
                    }
                }
            }
            return peticion;
        }

        /// <summary>
        /// Reverse mapping. Here presence is read from the service object: every "Instantiated"
        /// flag on the new domain object is set from a null check on the matching source member,
        /// and never copied from a caller.
        /// </summary>
        public override IConsultaBienesInversion MapInfraToDomain(LRConsultaBienesInversionType consulta)
        {
            var peticion = new Domain.Entities.BienesInversion.Consulta.ConsultaBienesInversion();
            peticion.CabeceraInstantiated = consulta.Cabecera != null;
            if (peticion.CabeceraInstantiated)
            {
                peticion.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // Same version precedence as in MapDomainToInfra: a non-empty configured code wins
                // over the header value, which is converted by its enum name. A name with no
                // member in the domain enum makes Enum.Parse throw.
                if (!String.IsNullOrEmpty(_iDVersionSii)) peticion.Cabecera.IDVersionSii = this.GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else peticion.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                peticion.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (peticion.Cabecera.TitularInstantiated)
                {
                    // The service's owner type carries only NIF, so the domain owner is always
                    // marked as NIF-based: IDOtroInstantiated is false, and Item and NIF both hold
                    // the same NIF string.
                    peticion.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica { Item = consulta.Cabecera.Titular.NIF, IDOtroInstantiated = false, NIFInstantiated = true, NIF = consulta.Cabecera.Titular.NIF, NombreRazon = consulta.Cabecera.Titular.NombreRazon };
                }
            }

            peticion.FiltroConsultaInstantiated = consulta.FiltroConsulta != null;
            if (peticion.FiltroConsultaInstantiated)
            {
                peticion.FiltroConsulta = new FiltroBienesInversion
                                              {
                                                  IdentificacionBien = consulta.FiltroConsulta.IdentificacionBien
                                              };

                peticion.FiltroConsulta.PeriodoImpositivoInstantiated = consulta.FiltroConsulta.PeriodoImpositivo != null;
                if (peticion.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    peticion.FiltroConsulta.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                                                                    {
                                                                        Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                                                                        Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo
                                                                    };
                }
                peticion.FiltroConsulta.IDFacturaInstantiated = consulta.FiltroConsulta.IDFactura != null;
                if (peticion.FiltroConsulta.IDFacturaInstantiated)
                {
                    peticion.FiltroConsulta.IDFactura = new IDFactura
                                                            {
                                                                FechaExpedicionFacturaEmisor = consulta.FiltroConsulta.IDFactura.FechaExpedicionFacturaEmisor,
                                                                NumSerieFacturaEmisor = consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor
                                                            };
                    peticion.FiltroConsulta.IDFactura.IDEmisorFacturaInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura != null;
                    if (peticion.FiltroConsulta.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        peticion.FiltroConsulta.IDFactura.IDEmisorFactura = new IDEmisorFactura
                                                                                {
                                                                                    NombreRazon = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon
                                                                                };
                        // The form is decided by the runtime type of the choice Item: IDOtroType
                        // means IDOtro, and a string means NIF. Any other value, including null,
                        // leaves both flags false and no identifier is set.
                        peticion.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item is IDOtroType;
                        peticion.FiltroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item is string;
                        if (peticion.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // Item is replaced with a fresh domain IDOtro before its fields are
                            // filled. The following lines read back through the IDOtro accessor
                            // and casts, so they rely on Item now being that object.
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                            if (peticion.FiltroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType;
                        }
                        else if (peticion.FiltroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // The NIF string is stored both as the choice Item and in the NIF
                            // property, keeping the two views consistent.
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.Item = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item;
                            peticion.FiltroConsulta.IDFactura.IDEmisorFactura.NIF = (string)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item;
                        }
                    }
                }

                peticion.FiltroConsulta.FechaPresentacionInstantiated = consulta.FiltroConsulta.FechaPresentacion != null;
                if (peticion.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    peticion.FiltroConsulta.FechaPresentacion = new Domain.Entities.RangoFechaPresentacionType
                        {
                            Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                            Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                        };
                }

                // FacturaModificada is copied only under its Specified flag, matching the forward
                // direction.
                peticion.FiltroConsulta.FacturaModificadaSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if (peticion.FiltroConsulta.FacturaModificadaSpecified)
                {
                    peticion.FiltroConsulta.FacturaModificada = consulta.FiltroConsulta.FacturaModificada;
                }


                // The service paging key type maps to the domain's IDFacturaBienInversion; its
                // emitter follows the same type-based choice as IDFactura above.
                peticion.FiltroConsulta.ClavePaginacionInstantiated = consulta.FiltroConsulta.ClavePaginacion != null;
                if (peticion.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    peticion.FiltroConsulta.ClavePaginacion = new IDFacturaBienInversion
                                                                  {
                                                                      FechaExpedicionFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor,
                                                                      NumSerieFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor,
                                                                      IdentificacionBien = consulta.FiltroConsulta.ClavePaginacion.IdentificacionBien
                                                                  };
                    peticion.FiltroConsulta.ClavePaginacion.IDEmisorFacturaInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura != null;
                    if (peticion.FiltroConsulta.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura = new IDEmisorFactura
                                                                                      {
                                                                                          NombreRazon = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NombreRazon
                                                                                      };
                        // Runtime-type test as for IDFactura: IDOtroType selects IDOtro, string
                        // selects NIF, and anything else sets neither.
                        peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is IDOtroType;
                        peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is string;
                        if (peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPaisSpecified;
                            if (peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType;
                        }
                        else if (peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item;
                            peticion.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF = (string)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item;
                        }
                    }
                }

            }
            return peticion;
        }
    }
}
