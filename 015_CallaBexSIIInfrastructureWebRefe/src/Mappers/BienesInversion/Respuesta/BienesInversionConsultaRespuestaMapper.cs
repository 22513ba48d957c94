using CallaBex.SII.Domain.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Linq;
using IRespuestaConsultaBienesInversion = CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta.IRespuestaConsultaBienesInversion;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.BienesInversion.Respuesta
{
    /// <summary>
    /// Maps a capital-goods query reply between the domain interface and the Araba web-service
    /// type, in both directions. Each optional part is copied only when its Instantiated flag
    /// (domain side) or a non-null object (service side) says it is present; absent parts stay
    /// null.
    /// </summary>
    public class BienesInversionConsultaRespuestaMapper : BienesInversionRespuestaMapper<IRespuestaConsultaBienesInversion,
                    CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion.RespuestaConsultaLRBienesInversionType>
    {
        public BienesInversionConsultaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Builds the service reply from a domain reply. The input must not be null, and any part
        /// whose Instantiated flag is true must itself be non-null, or a NullReferenceException
        /// follows.
        /// </summary>
        public override eus.araba.sii.bienesinversion.RespuestaConsultaLRBienesInversionType MapDomainToInfra(IRespuestaConsultaBienesInversion respuesta)
        {
            var respuestaWs = new eus.araba.sii.bienesinversion.RespuestaConsultaLRBienesInversionType()
            {
                //Consulta
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if (respuesta.CabeceraInstantiated)
            {
                respuestaWs.Cabecera = new eus.araba.sii.bienesinversion.CabeceraConsultaSii();

                // A configured version code, when set, takes precedence over the version carried
                // by the reply. Otherwise the domain enum name is parsed into the service enum,
                // which throws ArgumentException if that name has no match there.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    respuestaWs.Cabecera.IDVersionSii = GetCode<eus.araba.sii.bienesinversion.VersionSiiType>(_iDVersionSii);
                else
                    respuestaWs.Cabecera.IDVersionSii =
                        (eus.araba.sii.bienesinversion.VersionSiiType)Enum.Parse(typeof (eus.araba.sii.bienesinversion.VersionSiiType),
                            respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // The service holder type takes only NIF and name, so any other identity on
                    // the domain holder is dropped.
                    respuestaWs.Cabecera.Titular = new eus.araba.sii.bienesinversion.PersonaFisicaJuridicaUnicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.PeriodoImpositivoInstantiated)
            {
                respuestaWs.PeriodoImpositivo = new eus.araba.sii.bienesinversion.RespuestaConsultaLRFacturasTypePeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }

            if (respuesta.RegistroRespuestaConsultaBienesInversionInstantiated)
            {
                // The array is sized from Count and filled by index, so the list must not change
                // size while the loop runs. An empty list gives an empty array, not null.
                respuestaWs.RegistroRespuestaConsultaLRBienesInversion = new eus.araba.sii.bienesinversion.RegistroRespuestaConsultaBienesType[respuesta.RegistroRespuestaConsultaBienesInversion.Count];

                int i = 0;

                // ToList takes a snapshot, so the loop enumerates a copy rather than the live
                // collection.
                foreach (IRespuestaConsultaBienInversion registro in respuesta.RegistroRespuestaConsultaBienesInversion.ToList())
                {
                    var registroWs = new eus.araba.sii.bienesinversion.RegistroRespuestaConsultaBienesType();

                    if (registro.IDFacturaInstantiated)
                    {
                        registroWs.IDFactura = new eus.araba.sii.bienesinversion.IDFacturaComunitariaType()
                        {
                            NumSerieFacturaEmisor = registro.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = registro.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (registro.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            registroWs.IDFactura.IDEmisorFactura = new eus.araba.sii.bienesinversion.IDFacturaComunitariaTypeIDEmisorFactura()
                            {
                                NombreRazon = registro.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // These flags are recomputed from the data and written back onto the
                            // input, so this method changes the domain object it is given. A null
                            // IDOtro counts as not present.
                            registro.IDFactura.IDEmisorFactura.IDOtroInstantiated = registro.IDFactura.IDEmisorFactura.IDOtro != null && registro.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            registro.IDFactura.IDEmisorFactura.NIFInstantiated = registro.IDFactura.IDEmisorFactura.NIF != null;

                            // IDOtro takes priority: if both an IDOtro ID and an NIF are present,
                            // only the IDOtro goes into Item, because Item holds one choice.
                            if (registro.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                registroWs.IDFactura.IDEmisorFactura.Item = new eus.araba.sii.bienesinversion.IDOtroType();

                                ((eus.araba.sii.bienesinversion.IDOtroType)registroWs.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = registro.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;

                                // CodigoPais is copied only when flagged as specified, so an
                                // unflagged country code is not sent.
                                if (registro.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((eus.araba.sii.bienesinversion.IDOtroType)registroWs.IDFactura.IDEmisorFactura.Item).CodigoPais = registro.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((eus.araba.sii.bienesinversion.IDOtroType)registroWs.IDFactura.IDEmisorFactura.Item).ID = registro.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((eus.araba.sii.bienesinversion.IDOtroType)registroWs.IDFactura.IDEmisorFactura.Item).IDType = registro.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (registro.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // For the NIF branch, Item holds the NIF string itself rather than
                                // a wrapper object.
                                registroWs.IDFactura.IDEmisorFactura.Item = registro.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    if (registro.DetalleBienInversionInstantiated)
                    {
                        registroWs.DatosBienInversion = new eus.araba.sii.bienesinversion.BienDeInversionType()
                        {
                            FechaInicioUtilizacion = registro.DetalleBienInversion.FechaInicioUtilizacion,
                            IdentificacionBien = registro.DetalleBienInversion.IdentificacionBien,
                            IdentificacionEntrega = registro.DetalleBienInversion.IdentificacionEntrega,
                            ProrrataAnualDefinitiva = registro.DetalleBienInversion.ProrrataAnualDefinitiva,
                            RegularizacionAnualDeduccion = registro.DetalleBienInversion.RegularizacionAnualDeduccion,
                            RegularizacionDeduccionEfectuada = registro.DetalleBienInversion.RegularizacionDeduccionEfectuada,
                            NumRegistroAcuerdoFacturacion = registro.DetalleBienInversion.NumRegistroAcuerdoFacturacion
                        };

                        if (registro.DetalleBienInversion.EntidadSucedidaInstantiated)
                        {
                            registroWs.DatosBienInversion.EntidadSucedida = new eus.araba.sii.bienesinversion.PersonaFisicaJuridicaUnicaESType()
                            {
                                NIF = registro.DetalleBienInversion.EntidadSucedida.NIF,
                                NombreRazon = registro.DetalleBienInversion.EntidadSucedida.NombreRazon
                            };
                        }
                    }

                    if (registro.DatosPresentacionInstantiated)
                    {
                        // Any TimestampUltimaModificacion on the domain status is not carried
                        // here. Only the error code, the description and the record state go to
                        // the service type.
                        registroWs.DatosPresentacion = new eus.araba.sii.bienesinversion.DatosPresentacion2Type()
                        {
                            CSV = registro.DatosPresentacion.CSV,
                            NIFPresentador = registro.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = registro.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    if (registro.EstadoFacturaInstantiated)
                    {
                        registroWs.EstadoFactura = new eus.araba.sii.bienesinversion.EstadoFactura2Type()
                        {
                            CodigoErrorRegistro = registro.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = registro.EstadoFactura.DescripcionErrorRegistro,
                            EstadoRegistro = registro.EstadoFactura.EstadoRegistro
                        };
                    }

                    // i advances once per record, so records keep the order of the snapshot.
                    respuestaWs.RegistroRespuestaConsultaLRBienesInversion[i++] = registroWs;
                }
            }

            return respuestaWs;
        }

        /// <summary>
        /// Builds a domain reply from a service reply. The input must not be null. Each
        /// Instantiated flag is set from whether the matching service part is present.
        /// </summary>
        public override IRespuestaConsultaBienesInversion MapInfraToDomain(eus.araba.sii.bienesinversion.RespuestaConsultaLRBienesInversionType respuesta)
        {
            var respuestaDomain = new RespuestaConsultaBienesInversion()
            {
                //Consulta
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            respuestaDomain.CabeceraInstantiated = respuesta.Cabecera != null;
            if (respuestaDomain.CabeceraInstantiated)
            {
                respuestaDomain.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();

                // Uses the same precedence as the outbound direction: the configured version
                // first, otherwise the service enum name parsed into the domain enum.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    respuestaDomain.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    respuestaDomain.Cabecera.IDVersionSii =
                        (VersionSiiType)Enum.Parse(typeof(VersionSiiType),
                            respuesta.Cabecera.IDVersionSii.ToString());

                respuestaDomain.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;

                if (respuestaDomain.Cabecera.TitularInstantiated)
                {
                    // The service holder is always an NIF holder, so the domain person is marked
                    // as NIF with no IDOtro. Item and NIF both carry the same NIF.
                    respuestaDomain.Cabecera.Titular = new CallaBex.SII.Domain.Entities.PersonaFisicaJuridica()
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            respuestaDomain.PeriodoImpositivoInstantiated = respuesta.PeriodoImpositivo != null;
            if (respuestaDomain.PeriodoImpositivoInstantiated)
            {
                respuestaDomain.PeriodoImpositivo = new RespuestaConsultaPeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }

            respuestaDomain.RegistroRespuestaConsultaBienesInversionInstantiated = respuesta.RegistroRespuestaConsultaLRBienesInversion != null;
            if (respuestaDomain.RegistroRespuestaConsultaBienesInversionInstantiated)
            {
                // A missing record array leaves the list null with the flag false; an empty array
                // gives an empty list.
                respuestaDomain.RegistroRespuestaConsultaBienesInversion = new RespuestaConsultaBienInversionList();

                foreach (eus.araba.sii.bienesinversion.RegistroRespuestaConsultaBienesType registro in respuesta.RegistroRespuestaConsultaLRBienesInversion)
                {
                    var registroDomain = new RespuestaConsultaBienInversion();

                    registroDomain.IDFacturaInstantiated = registro.IDFactura != null;
                    if (registroDomain.IDFacturaInstantiated)
                    {
                        registroDomain.IDFactura = new Domain.Entities.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = registro.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = registro.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        registroDomain.IDFactura.IDEmisorFacturaInstantiated = registro.IDFactura.IDEmisorFactura != null;
                        if (registroDomain.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            registroDomain.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura()
                            {
                                NombreRazon = registro.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // The type of Item decides the branch. An IDOtroType or a string sets
                            // the matching flag; any other value, including null, leaves both
                            // flags false and Item unset.
                            registroDomain.IDFactura.IDEmisorFactura.IDOtroInstantiated = registro.IDFactura.IDEmisorFactura.Item is eus.araba.sii.bienesinversion.IDOtroType;
                            registroDomain.IDFactura.IDEmisorFactura.NIFInstantiated = registro.IDFactura.IDEmisorFactura.Item is String;

                            if (registroDomain.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                registroDomain.IDFactura.IDEmisorFactura.Item = new CallaBex.SII.Domain.Entities.Factura.IDOtro();

                                // The flag is read back through the IDOtro property, which depends
                                // on Item having just been set to an IDOtro.
                                registroDomain.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((eus.araba.sii.bienesinversion.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;

                                if (registroDomain.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Domain.Entities.Factura.IDOtro)registroDomain.IDFactura.IDEmisorFactura.Item).CodigoPais = ((eus.araba.sii.bienesinversion.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((Domain.Entities.Factura.IDOtro)registroDomain.IDFactura.IDEmisorFactura.Item).ID = ((eus.araba.sii.bienesinversion.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).ID;
                                ((Domain.Entities.Factura.IDOtro)registroDomain.IDFactura.IDEmisorFactura.Item).IDType = ((eus.araba.sii.bienesinversion.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (registroDomain.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Item and NIF are both set to the same string, so the domain
                                // object can be read either way.
                                registroDomain.IDFactura.IDEmisorFactura.Item = registro.IDFactura.IDEmisorFactura.Item;
                                registroDomain.IDFactura.IDEmisorFactura.NIF = (String)registro.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    registroDomain.DetalleBienInversionInstantiated = registro.DatosBienInversion != null;
                    if (registroDomain.DetalleBienInversionInstantiated)
                    {
                        registroDomain.DetalleBienInversion = new CallaBex.SII.Domain.Entities.BienesInversion.Alta.DetalleBienInversion()
                        {
                            FechaInicioUtilizacion = registro.DatosBienInversion.FechaInicioUtilizacion,
                            IdentificacionBien = registro.DatosBienInversion.IdentificacionBien,
                            IdentificacionEntrega = registro.DatosBienInversion.IdentificacionEntrega,
                            ProrrataAnualDefinitiva = registro.DatosBienInversion.ProrrataAnualDefinitiva,
                            RegularizacionAnualDeduccion = registro.DatosBienInversion.RegularizacionAnualDeduccion,
                            RegularizacionDeduccionEfectuada = registro.DatosBienInversion.RegularizacionDeduccionEfectuada,
                            NumRegistroAcuerdoFacturacion = registro.DatosBienInversion.NumRegistroAcuerdoFacturacion
                        };

                        registroDomain.DetalleBienInversion.EntidadSucedidaInstantiated = registro.DatosBienInversion.EntidadSucedida != null;
                        if (registroDomain.DetalleBienInversion.EntidadSucedidaInstantiated)
                        {
                            registroDomain.DetalleBienInversion.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica()
                            {
                                Item = registro.DatosBienInversion.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = registro.DatosBienInversion.EntidadSucedida.NIF,
                                NombreRazon = registro.DatosBienInversion.EntidadSucedida.NombreRazon
                            };
                        }
                    }

                    registroDomain.DatosPresentacionInstantiated = registro.DatosPresentacion != null;
                    if (registroDomain.DatosPresentacionInstantiated)
                    {
                        // The service CSV, the presenter NIF and the timestamp are copied into
                        // the domain presentation data.
                        registroDomain.DatosPresentacion = new CallaBex.SII.Domain.Entities.DatosPresentacion()
                        {
                            CSV = registro.DatosPresentacion.CSV,
                            NIFPresentador = registro.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = registro.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    registroDomain.EstadoFacturaInstantiated = registro.EstadoFactura != null;
                    if (registroDomain.EstadoFacturaInstantiated)
                    {
                        // The inbound direction keeps TimestampUltimaModificacion, which the
                        // outbound direction does not send.
                        registroDomain.EstadoFactura = new CallaBex.SII.Domain.Entities.Factura.EstadoFactura()
                        {
                            TimestampUltimaModificacion = registro.EstadoFactura.TimestampUltimaModificacion,
                            CodigoErrorRegistro = registro.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = registro.EstadoFactura.DescripcionErrorRegistro,
                            EstadoRegistro = registro.EstadoFactura.EstadoRegistro
                        };
                    }

                    respuestaDomain.RegistroRespuestaConsultaBienesInversion.Add(registroDomain);
                }
            }

            return respuestaDomain;
        }
    }
}
