using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using System;
using System.Linq;
using IRespuestaAltaOperacionesSeguros = CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta.IRespuestaAltaOperacionesSeguros;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros.Respuesta
{
    /// <summary>
    /// Maps the registration reply for insurance operations in both directions between the domain
    /// interface and the web service proxy types. Optional blocks are carried over only when
    /// present, as shown by the Instantiated flags.
    /// </summary>
    public class OperacionesSegurosAltaRespuestaMapper : MapperBase<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType>
    {
        public OperacionesSegurosAltaRespuestaMapper(ISiiConfig config) : base(config)
        {
        }

        /// <summary>
        /// Builds the proxy reply from the domain object. Header, submitter details and lines are
        /// created only when their Instantiated flag is set, so absent blocks stay null and are
        /// omitted from the XML.
        /// </summary>
        public override RespuestaLROperacionesSegurosType MapDomainToInfra(IRespuestaAltaOperacionesSeguros respuesta)
        {
            RespuestaLROperacionesSegurosType respuestaInfra = new RespuestaLROperacionesSegurosType()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,
            };

            if (respuesta.CabeceraInstantiated)
            {
                respuestaInfra.Cabecera = new CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion,
                };
                // A configured version always overrides the version carried in the response. Only
                // when none is configured is the response's own value converted by enum name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    respuestaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    respuestaInfra.Cabecera.Titular = new PersonaFisicaJuridicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                respuestaInfra.DatosPresentacion = new DatosPresentacionType()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count before the loop, and cont fills it in source
                // order. Every slot is written exactly once, so the output keeps one entry per
                // line in the same order.
                respuestaInfra.RespuestaLinea = new RespuestaOperacionesSegurosType[respuesta.RespuestaLinea.Count];
                int cont = 0;

                // ToList takes a snapshot, so the loop walks a fixed sequence of lines of the same
                // length as the array allocated above.
                foreach (IRespuestaOperacionSeguro respuestaLinea in respuesta.RespuestaLinea.ToList())
                {
                    RespuestaOperacionesSegurosType respuestaLineaInfra = new RespuestaOperacionesSegurosType()
                    {
                        CSV = respuestaLinea.CSV,
                        CodigoErrorRegistro = respuestaLinea.CodigoErrorRegistro,
                        DescripcionErrorRegistro = respuestaLinea.DescripcionErrorRegistro,
                        EstadoRegistro = respuestaLinea.EstadoRegistro,
                        ClaveOperacion = respuestaLinea.ClaveOperacion,
                    };
                    if (respuestaLinea.RegistroDuplicadoInstantiated)
                    {
                        respuestaLineaInfra.RegistroDuplicado = new RegistroDuplicadoType()
                        {
                            EstadoRegistro = respuestaLinea.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = respuestaLinea.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = respuestaLinea.RegistroDuplicado.DescripcionErrorRegistro,
                        };
                    }
                    if (respuestaLinea.ContraparteInstantiated)
                    {
                        respuestaLineaInfra.Contraparte = new PersonaFisicaJuridicaType()
                        {
                            NIFRepresentante = respuestaLinea.Contraparte.NIFRepresentante,
                            NombreRazon = respuestaLinea.Contraparte.NombreRazon
                        };

                        // The presence flags on the source counterparty are recomputed here from
                        // the values themselves, so this method writes to its input and any flags
                        // the caller set are overwritten before they are read.
                        respuestaLinea.Contraparte.IDOtroInstantiated = respuestaLinea.Contraparte.IDOtro != null && respuestaLinea.Contraparte.IDOtro.ID != null;
                        respuestaLinea.Contraparte.NIFInstantiated = respuestaLinea.Contraparte.NIF != null;

                        // The foreign identifier wins when both it and a NIF are present, because
                        // the outgoing counterparty has a single Item slot that takes either an
                        // IDOtroType or a plain NIF string.
                        if (respuestaLinea.Contraparte.IDOtroInstantiated)
                        {
                            respuestaLineaInfra.Contraparte.Item = new IDOtroType();

                            ((IDOtroType)respuestaLineaInfra.Contraparte.Item).CodigoPaisSpecified = respuestaLinea.Contraparte.IDOtro.CodigoPaisSpecified;
                            if (respuestaLinea.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)respuestaLineaInfra.Contraparte.Item).CodigoPais = respuestaLinea.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)respuestaLineaInfra.Contraparte.Item).ID = respuestaLinea.Contraparte.IDOtro.ID;
                            ((IDOtroType)respuestaLineaInfra.Contraparte.Item).IDType = respuestaLinea.Contraparte.IDOtro.IDType;
                        }
                        else if (respuestaLinea.Contraparte.NIFInstantiated)
                        {
                            respuestaLineaInfra.Contraparte.Item = respuestaLinea.Contraparte.NIF;
                        }
                    }

                    if (respuestaLinea.PeriodoImpositivoInstantiated)
                    {
                        // The domain tax period maps onto the response's PeriodoImpositivo
                        // element, which has the same year and period fields under a different
                        // name.
                        respuestaLineaInfra.PeriodoImpositivo = new RespuestaOperacionesSegurosTypePeriodoImpositivo()
                        {
                            Ejercicio = respuestaLinea.PeriodoImpositivo.Ejercicio,
                            Periodo = respuestaLinea.PeriodoImpositivo.Periodo
                        };
                    }

                    respuestaInfra.RespuestaLinea[cont++] = respuestaLineaInfra;
                }
            }

            return respuestaInfra;
        }

        /// <summary>
        /// Builds the domain reply from the proxy object. Each Instantiated flag is derived from a
        /// null check on the matching proxy element.
        /// </summary>
        public override IRespuestaAltaOperacionesSeguros MapInfraToDomain(RespuestaLROperacionesSegurosType respuesta)
        {
            RespuestaAltaOperacionesSeguros respuestaDominio = new RespuestaAltaOperacionesSeguros()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,
            };

            // Each Instantiated flag records whether the matching block was present in the reply.
            // A null block leaves its domain property unset and its flag false, rather than
            // creating an empty object.
            respuestaDominio.CabeceraInstantiated = respuesta.Cabecera != null;
            if (respuestaDominio.CabeceraInstantiated)
            {
                respuestaDominio.Cabecera = new Domain.Entities.Suministro.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion,
                };
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaDominio.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    respuestaDominio.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString()); ;

                respuestaDominio.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (respuestaDominio.Cabecera.TitularInstantiated)
                {
                    // The incoming holder type carries only a NIF, so the domain holder is always
                    // marked as the NIF form and never the foreign identifier form.
                    respuestaDominio.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
               

            respuestaDominio.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (respuestaDominio.DatosPresentacionInstantiated)
            {
                respuestaDominio.DatosPresentacion = new Domain.Entities.DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // A null RespuestaLinea leaves the domain list unset. An empty array still yields an
            // empty, instantiated list.
            respuestaDominio.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (respuestaDominio.RespuestaLineaInstantiated)
            {
                respuestaDominio.RespuestaLinea = new RespuestaOperacionSeguroList();
                foreach (RespuestaOperacionesSegurosType respuestaLinea in respuesta.RespuestaLinea)
                {
                    RespuestaOperacionSeguro datosOperacion = new RespuestaOperacionSeguro()
                    {
                        EstadoRegistro = respuestaLinea.EstadoRegistro,
                        CodigoErrorRegistro = respuestaLinea.CodigoErrorRegistro,
                        DescripcionErrorRegistro = respuestaLinea.DescripcionErrorRegistro,
                        CSV = respuestaLinea.CSV,
                        ClaveOperacion = respuestaLinea.ClaveOperacion,
                    };

                    datosOperacion.RegistroDuplicadoInstantiated = respuestaLinea.RegistroDuplicado != null;
                    if (datosOperacion.RegistroDuplicadoInstantiated)
                    {
                        datosOperacion.RegistroDuplicado = new Domain.Entities.Estado()
                        {
                            EstadoRegistro = respuestaLinea.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = respuestaLinea.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = respuestaLinea.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }

                    datosOperacion.ContraparteInstantiated = respuestaLinea.Contraparte != null;
                    if (datosOperacion.ContraparteInstantiated)
                    {
                        datosOperacion.Contraparte = new Domain.Entities.PersonaFisicaJuridica()
                        {
                            NombreRazon = respuestaLinea.Contraparte.NombreRazon,
                            NIFRepresentante = respuestaLinea.Contraparte.NIFRepresentante
                        };

                        // The counterparty Item arrives as either an IDOtroType or a NIF string.
                        // These two type tests set the presence flags, and they are never both
                        // true. If Item is null or of another type, both stay false and only the
                        // name and representative are copied.
                        datosOperacion.Contraparte.IDOtroInstantiated = respuestaLinea.Contraparte.Item is IDOtroType;
                        datosOperacion.Contraparte.NIFInstantiated = respuestaLinea.Contraparte.Item is string;

                        if (datosOperacion.Contraparte.IDOtroInstantiated)
                        {
                            datosOperacion.Contraparte.Item = new IDOtro();

                            // The country code is copied only when it is marked as specified.
                            // Otherwise it is left at its default on the domain object.
                            datosOperacion.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)respuestaLinea.Contraparte.Item).CodigoPaisSpecified;
                            if (datosOperacion.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)datosOperacion.Contraparte.Item).CodigoPais = ((IDOtroType)respuestaLinea.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro)datosOperacion.Contraparte.Item).ID = ((IDOtroType)respuestaLinea.Contraparte.Item).ID;
                            ((IDOtro)datosOperacion.Contraparte.Item).IDType = ((IDOtroType)respuestaLinea.Contraparte.Item).IDType;
                        }
                        else if (datosOperacion.Contraparte.NIFInstantiated)
                        {
                            // The NIF is stored both as Item and as the typed NIF property, so
                            // readers of either one see the same value.
                            datosOperacion.Contraparte.Item = respuestaLinea.Contraparte.Item;
                            datosOperacion.Contraparte.NIF = (string)respuestaLinea.Contraparte.Item;
                        }
                    }

                    // PeriodoImpositivo from the reply fills the domain PeriodoImpositivo, the
                    // reverse of the mapping used when building the infrastructure object.
                    datosOperacion.PeriodoImpositivoInstantiated = respuestaLinea.PeriodoImpositivo != null;
                    if (datosOperacion.PeriodoImpositivoInstantiated)
                    {
                        datosOperacion.PeriodoImpositivo = new PeriodoImpositivo()
                        {
                            Ejercicio = respuestaLinea.PeriodoImpositivo.Ejercicio,
                            Periodo = respuestaLinea.PeriodoImpositivo.Periodo
                        };
                    }

                    respuestaDominio.RespuestaLinea.Add(datosOperacion);
                }
            }

            return respuestaDominio;
        }
    }
}
