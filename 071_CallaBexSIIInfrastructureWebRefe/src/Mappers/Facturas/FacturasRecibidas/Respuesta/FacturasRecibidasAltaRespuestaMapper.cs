/*
 * Converts a response to a registration of received invoices between the domain model and the
 * web-service proxy types, in both directions. MapDomainToInfra builds a RespuestaLRFRecibidasType
 * and copies each optional section only when its Instantiated flag is set. MapInfraToDomain does
 * the reverse and sets those flags from whether the proxy sections are null. Both directions pick
 * the version in the same way: a non-empty inherited _iDVersionSii, read through GetCode, wins
 * over the version held in the header. The issuer identity of each line is an untyped Item that
 * holds either an IDOtroType or a plain NIF string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.SII.Domain.Entities.Common.Extensions;
using domain = CallaBex.SII.Domain.Entities;
using interfaces = CallaBex.SII.Interfaces.Entities;
using infra = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas;
using enumerations = CallaBex.SII.Interfaces.Enum;


namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Binds the generic base to the domain response interface and the proxy response type. The two
    /// overrides below are the whole conversion, and the class keeps no state of its own.
    /// </summary>
    public class FacturasRecibidasAltaRespuestaMapper : FacturasRecibidasRespuestaMapper<CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta.IRespuestaAltaFacturasRecibidas, infra.RespuestaLRFRecibidasType>
    {
        /// <summary>
        /// The configuration goes straight to the base. Any configured version code used by both
        /// mappings comes from there through _iDVersionSii.
        /// </summary>
        public FacturasRecibidasAltaRespuestaMapper(Interfaces.ISiiConfig config) : base(config) { }

        public override infra.RespuestaLRFRecibidasType MapDomainToInfra(CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta.IRespuestaAltaFacturasRecibidas respuesta)
        {
            // CSV and EstadoEnvio are copied in every case. Cabecera, DatosPresentacion and
            // RespuestaLinea stay null unless the matching flag below is true.
            var result = new infra.RespuestaLRFRecibidasType()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            // The flag decides the copy, not a null check. A Cabecera object whose flag is false
            // is left out of the result.
            if (respuesta.CabeceraInstantiated)
            {
                var cabecera = new infra.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion
                };
                // When no version is configured, the domain enum value is turned into its name and
                // parsed as the proxy enum. This needs both enums to share member names, because
                // Enum.Parse throws ArgumentException for a name the proxy enum lacks.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    cabecera.IDVersionSii = GetCode<infra.VersionSiiType>(_iDVersionSii);
                else 
                    cabecera.IDVersionSii = (infra.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // Only NIF, NIFRepresentante and NombreRazon of the holder are carried over, so
                // any other identity on the domain holder is dropped.
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    cabecera.Titular = new infra.PersonaFisicaJuridicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }

                result.Cabecera = cabecera;
            }
            // Presenter data is copied only when its flag is set. Otherwise the proxy field stays
            // null and is not sent.
            if (respuesta.DatosPresentacionInstantiated)
            {
                result.DatosPresentacion = new infra.DatosPresentacionType()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count and filled through i in enumeration order, so
                // output position n holds the nth domain line. For example, three lines give an
                // array of length 3 filled at indices 0, 1 and 2.
                result.RespuestaLinea = new infra.RespuestaRecibidaType[respuesta.RespuestaLinea.Count];
                var i = 0;
                foreach (var entity in respuesta.RespuestaLinea.ToList())
                {
                    var line = new infra.RespuestaRecibidaType()
                    {
                        EstadoRegistro = entity.EstadoRegistro,
                        CodigoErrorRegistro = entity.CodigoErrorRegistro,
                        DescripcionErrorRegistro = entity.DescripcionErrorRegistro,
                        CSV = entity.CSV,
                        RefExterna = entity.RefExterna
                    };
                    // The duplicate-record status is copied only when flagged, with its state,
                    // error code and description.
                    if (entity.RegistroDuplicadoInstantiated)
                    {
                        line.RegistroDuplicado = new  infra.RegistroDuplicadoType()
                        {
                            EstadoRegistro = entity.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = entity.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = entity.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }
                    // The invoice identifier is built only when flagged. The issuer part inside it
                    // needs its own flag as well.
                    if (entity.IDFacturaInstantiated)
                    {
                        line.IDFactura = new infra.IDFacturaRecibidaType()
                        {
                            NumSerieFacturaEmisor = entity.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = entity.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = entity.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        if (entity.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            line.IDFactura.IDEmisorFactura = new infra.IDFacturaRecibidaTypeIDEmisorFactura();
                            // These two assignments overwrite the entity's own flags, so the
                            // caller's object is changed by mapping it. A null IDOtro counts as
                            // absent, so only a NIF may be set.
                            entity.IDFactura.IDEmisorFactura.IDOtroInstantiated = entity.IDFactura.IDEmisorFactura.IDOtro != null && entity.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            entity.IDFactura.IDEmisorFactura.NIFInstantiated = entity.IDFactura.IDEmisorFactura.NIF != null;
                            // IDOtro is checked first, so when both IDOtro and NIF are present the
                            // foreign identifier is the one placed in Item and the NIF is ignored.
                            if (entity.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                line.IDFactura.IDEmisorFactura.Item = new infra.IDOtroType();
                                ((infra.IDOtroType)line.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = entity.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // CodigoPaisSpecified is copied first and the code only when it is
                                // true, which matches the XML-serializer Specified pattern that
                                // leaves the element out when the flag is false.
                                if (entity.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((infra.IDOtroType)line.IDFactura.IDEmisorFactura.Item).CodigoPais = entity.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }
                                ((infra.IDOtroType)line.IDFactura.IDEmisorFactura.Item).ID = entity.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((infra.IDOtroType)line.IDFactura.IDEmisorFactura.Item).IDType = entity.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (entity.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // A NIF goes into Item as a bare string. The reverse mapping tells
                                // the two cases apart by the runtime type of Item.
                                line.IDFactura.IDEmisorFactura.Item = entity.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }
                    // The post-increment writes the line at the current slot and then moves i to
                    // the next one.
                    result.RespuestaLinea[i++] = line;
                }
            }
            return result;
        }

        /// <summary>
        /// This is the inverse mapping. Each Instantiated flag is set from a null check on the
        /// proxy section, so a missing section gives a false flag and a null member, never an empty
        /// object.
        /// </summary>
        public override interfaces.Factura.FacturasRecibidas.Alta.Respuesta.IRespuestaAltaFacturasRecibidas MapInfraToDomain(infra.RespuestaLRFRecibidasType respuesta)
        {
            // The holder always comes back with NIFInstantiated true and IDOtroInstantiated false,
            // because the proxy holder carries only a NIF, a representative and a name. The
            // version is chosen as in MapDomainToInfra, with the parse going from the proxy enum
            // name to the domain enum.
            return new domain.Factura.FacturasRecibidas.Alta.Respuesta.RespuestaAltaFacturasRecibidas()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,
                CabeceraInstantiated = respuesta.Cabecera != null,
                Cabecera = respuesta.Cabecera != null ? new domain.Suministro.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion,
                    IDVersionSii = !string.IsNullOrEmpty(_iDVersionSii) ? GetCode<enumerations.VersionSiiType>(_iDVersionSii) : (enumerations.VersionSiiType)Enum.Parse(typeof(enumerations.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString()),
                    TitularInstantiated = respuesta.Cabecera.Titular != null,
                    Titular = respuesta.Cabecera.Titular != null ? new domain.PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                    } : null
                } : null,
                DatosPresentacionInstantiated = respuesta.DatosPresentacion != null,
                DatosPresentacion = respuesta.DatosPresentacion != null ? new domain.DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                } : null,
                RespuestaLineaInstantiated = respuesta.RespuestaLinea != null,
                RespuestaLinea = respuesta.RespuestaLinea != null ? new domain.Respuesta.RespuestaFacturaList().Map(() =>
                {
                    // The lines are gathered inside the lambda handed to RespuestaFacturaList.Map
                    // and keep the order of the proxy array.
                    var result = new List<Interfaces.Entities.Respuesta.IRespuestaFactura>();
                    foreach (var row in respuesta.RespuestaLinea)
                    {
                        // The issuer flags follow the runtime type of Item. An IDOtroType sets
                        // IDOtroInstantiated and gets a new domain IDOtro, with CodigoPais left at
                        // default when it is not specified. A string sets NIFInstantiated and NIF
                        // and stays in Item as it is. A null Item leaves both flags false.
                        var line = new domain.Respuesta.RespuestaFactura()
                        {
                            EstadoRegistro = row.EstadoRegistro,
                            CodigoErrorRegistro = row.CodigoErrorRegistro,
                            DescripcionErrorRegistro = row.DescripcionErrorRegistro,
                            CSV = row.CSV,
                            RefExterna = row.RefExterna,
                            RegistroDuplicadoInstantiated = row.RegistroDuplicado != null,
                            RegistroDuplicado = row.RegistroDuplicado != null ? new domain.Estado()
                            {
                                EstadoRegistro = row.RegistroDuplicado.EstadoRegistro,
                                CodigoErrorRegistro = row.RegistroDuplicado.CodigoErrorRegistro,
                                DescripcionErrorRegistro = row.RegistroDuplicado.DescripcionErrorRegistro
                            } : null,
                            IDFacturaInstantiated = row.IDFactura != null,
                            IDFactura = row.IDFactura != null ? new domain.Factura.IDFactura()
                            {
                                NumSerieFacturaEmisor = row.IDFactura.NumSerieFacturaEmisor,
                                NumSerieFacturaEmisorResumenFin = row.IDFactura.NumSerieFacturaEmisorResumenFin,
                                FechaExpedicionFacturaEmisor = row.IDFactura.FechaExpedicionFacturaEmisor,
                                IDEmisorFacturaInstantiated = row.IDFactura.IDEmisorFactura != null,
                                IDEmisorFactura = row.IDFactura.IDEmisorFactura != null ? new domain.Factura.IDEmisorFactura()
                                {
                                    IDOtroInstantiated = row.IDFactura.IDEmisorFactura.Item is infra.IDOtroType,
                                    NIFInstantiated = row.IDFactura.IDEmisorFactura.Item is string,
                                    Item = row.IDFactura.IDEmisorFactura.Item is infra.IDOtroType ? new domain.Factura.IDOtro()
                                    {
                                        CodigoPaisSpecified = ((infra.IDOtroType)row.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified,
                                        CodigoPais = ((infra.IDOtroType)row.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified ? ((infra.IDOtroType)row.IDFactura.IDEmisorFactura.Item).CodigoPais : default,
                                        ID = ((infra.IDOtroType)row.IDFactura.IDEmisorFactura.Item).ID,
                                        IDType = ((infra.IDOtroType)row.IDFactura.IDEmisorFactura.Item).IDType
                                    } : row.IDFactura.IDEmisorFactura.Item,
                                    NIF = row.IDFactura.IDEmisorFactura.Item is string ? (string)row.IDFactura.IDEmisorFactura.Item : null
                                } : null
                            } : null
                        };
                        // Each converted line is appended once, so the domain list has exactly as
                        // many entries as the proxy array.
                        result.Add(line);
                    }
                    // The finished list is returned to Map as the source of the domain
                    // RespuestaLinea.
                    return result;
                }) : null
            };
        }
    }
}
