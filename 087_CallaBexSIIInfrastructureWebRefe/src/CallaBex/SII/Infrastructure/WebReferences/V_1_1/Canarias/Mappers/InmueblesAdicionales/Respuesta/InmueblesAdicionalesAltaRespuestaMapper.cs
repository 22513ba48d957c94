// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/InmueblesAdicionales/Respuesta/InmueblesAdicionalesAltaRespuestaMapper.cs, with this web reference's namespaces.
using System;
using System.Linq;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;
using CallaBex.SII.Domain.Services.Mappers;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales.Respuesta
{
    /// <summary>
    /// Maps the reply to a filing of additional properties between the domain model and the
    /// Canarias web-service types. Each optional part is copied only when its Instantiated flag is
    /// set in one direction, or its proxy field is non-null in the other.
    /// </summary>
    public class InmueblesAdicionalesAltaRespuestaMapper : MapperBase<Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta.IRespuestaAltaInmueblesAdicionales, RespuestaLRInmueblesType>
    {
        public InmueblesAdicionalesAltaRespuestaMapper(ISiiConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// This method maps domain entities to the Canarias' entities
        /// </summary>
        public override RespuestaLRInmueblesType MapDomainToInfra(Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta.IRespuestaAltaInmueblesAdicionales respuesta)
        {
            // CSV and EstadoEnvio are copied as they stand; a null here stays null in the proxy
            // object.
            var newRespuesta = new RespuestaLRInmueblesType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            if (respuesta.CabeceraInstantiated)
            {
                newRespuesta.Cabecera = new CabeceraSiiCobrosPagos();

                // A configured version code takes precedence over the one carried by the reply.
                // The enum name is parsed only when no code is configured, and Enum.Parse throws
                // if that name has no match in the proxy enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    newRespuesta.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    newRespuesta.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // Only NIF, NIFRepresentante and NombreRazon are carried over; the proxy header
                // type has no other identity fields here.
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    newRespuesta.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                newRespuesta.DatosPresentacion = new DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // The array is sized from Count before the loop fills it by index, so Count and the
            // enumerated items must agree, or the array ends with null slots or overflows.
            if (respuesta.RespuestaLineaInstantiated)
            {
                int i = 0;
                newRespuesta.RespuestaLinea = new RespuestaExpedidaInmueblesType[respuesta.RespuestaLinea.Count];
                // ToList takes a snapshot of the list, so the loop enumerates a copy rather than
                // the domain list itself.
                foreach (var lRespuesta in respuesta.RespuestaLinea.ToList())
                {
                    var r = new RespuestaExpedidaInmueblesType
                    {
                        EstadoRegistro = lRespuesta.EstadoRegistro,
                        CodigoErrorRegistro = lRespuesta.CodigoErrorRegistro,
                        DescripcionErrorRegistro = lRespuesta.DescripcionErrorRegistro
                    };

                    // Without IDFactura the line still keeps its status and error fields, and
                    // IDFactura stays null in the proxy.
                    if (lRespuesta.IDFacturaInstantiated)
                    {
                        r.IDFactura = new IDFacturaExpedidaBCType
                        {
                            NumSerieFacturaEmisor = lRespuesta.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = lRespuesta.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (lRespuesta.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            r.IDFactura.IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura
                            {
                                NIF = lRespuesta.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }
                    // The index i follows enumeration order, so the proxy lines keep the order of
                    // the domain list.
                    newRespuesta.RespuestaLinea[i++] = r;
                }
            }
            return newRespuesta;
        }

        /// <summary>
        /// This method maps the Canarias' entities to the domain entitites
        /// </summary>
        public override Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta.IRespuestaAltaInmueblesAdicionales MapInfraToDomain(RespuestaLRInmueblesType respuesta)
        {
            Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta.IRespuestaAltaInmueblesAdicionales newRespuestaInmueblesAdicionales = new Domain.Entities.InmueblesAdicionales.Alta.Respuesta.RespuestaAltaInmueblesAdicionales
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };


            // Each Instantiated flag is derived from whether the proxy field is null, so the
            // domain flags always match what the service actually returned.
            newRespuestaInmueblesAdicionales.CabeceraInstantiated = respuesta.Cabecera != null;
            if (newRespuestaInmueblesAdicionales.CabeceraInstantiated)
            {
                newRespuestaInmueblesAdicionales.Cabecera = new Domain.Entities.Suministro.CabeceraSii();

                // As in the other direction, a configured version code overrides the one the
                // service sent back.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    newRespuestaInmueblesAdicionales.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    newRespuestaInmueblesAdicionales.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                newRespuestaInmueblesAdicionales.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (newRespuestaInmueblesAdicionales.Cabecera.TitularInstantiated)
                {
                    // The service reply carries only a Spanish NIF for the holder, so
                    // NIFInstantiated is forced true and IDOtroInstantiated false.
                    newRespuestaInmueblesAdicionales.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante
                    };
                }
            }

            newRespuestaInmueblesAdicionales.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (newRespuestaInmueblesAdicionales.DatosPresentacionInstantiated)
            {
                newRespuestaInmueblesAdicionales.DatosPresentacion = new Domain.Entities.DatosPresentacion
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            newRespuestaInmueblesAdicionales.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (newRespuestaInmueblesAdicionales.RespuestaLineaInstantiated)
            {
                // A present but empty RespuestaLinea array gives an empty list with the flag set,
                // while a null array leaves the list unset and the flag false.
                newRespuestaInmueblesAdicionales.RespuestaLinea = new Domain.Entities.Respuesta.RespuestaInmuebleAdicionalList();
                foreach (var lRespuesta in respuesta.RespuestaLinea)
                {
                    Interfaces.Entities.Respuesta.IRespuestaInmuebleAdicional r = new Domain.Entities.Respuesta.RespuestaInmuebleAdicional
                    {
                        EstadoRegistro = lRespuesta.EstadoRegistro,
                        CodigoErrorRegistro = lRespuesta.CodigoErrorRegistro,
                        DescripcionErrorRegistro = lRespuesta.DescripcionErrorRegistro
                    };
                    r.IDFacturaInstantiated = lRespuesta.IDFactura != null;
                    if (r.IDFacturaInstantiated)
                    {
                        r.IDFactura = new Domain.Entities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = lRespuesta.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = lRespuesta.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        r.IDFactura.IDEmisorFacturaInstantiated = lRespuesta.IDFactura.IDEmisorFactura != null;
                        if (r.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            r.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                NIF = lRespuesta.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }
                    newRespuestaInmueblesAdicionales.RespuestaLinea.Add(r);
                }
            }

            return newRespuestaInmueblesAdicionales;
        }
    }
}
