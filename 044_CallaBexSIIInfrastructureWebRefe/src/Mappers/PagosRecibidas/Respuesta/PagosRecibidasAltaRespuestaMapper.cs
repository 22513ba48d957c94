using System.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.Respuesta;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CabeceraSii = CallaBex.SII.Domain.Entities.Suministro.CabeceraSii;
using DatosPresentacion = CallaBex.SII.Domain.Entities.DatosPresentacion;
using RespuestaFactura = CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura;
using RespuestaFacturaList = CallaBex.SII.Domain.Entities.Respuesta.RespuestaFacturaList;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.PagosRecibidas.Respuesta
{
    /// <summary>
    /// Maps the tax agency's response to a submission of payments on received invoices, including
    /// one entry per invoice line, in both directions.
    /// </summary>
    public class PagosRecibidasAltaRespuestaMapper : MapperBase<IRespuestaPagosRecibidas, es.gob.agenciatributaria.www.pagosrecibidas.RespuestaLRPagosRecibidasType>
    {
        public PagosRecibidasAltaRespuestaMapper(ISiiConfig config) : base(config) {}

        /// <summary>
        /// Mapea un objeto de dominio a un objeto de infraestructura
        /// </summary>
        public override es.gob.agenciatributaria.www.pagosrecibidas.RespuestaLRPagosRecibidasType MapDomainToInfra(IRespuestaPagosRecibidas respuesta)
        {
            var infra = new es.gob.agenciatributaria.www.pagosrecibidas.RespuestaLRPagosRecibidasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            //Comprobamos que esta instanciada la propiedad en la clase de dominio
            if (respuesta.CabeceraInstantiated)
            {
                infra.Cabecera = new es.gob.agenciatributaria.www.pagosrecibidas.CabeceraSiiCobrosPagos();
                // The configured version overrides the one in the response; otherwise the enum is
                // converted by member name and throws if the names differ.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infra.Cabecera.IDVersionSii = GetCode<es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType>(_iDVersionSii);
                else
                    infra.Cabecera.IDVersionSii = (es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType)System.Enum.Parse(typeof(es.gob.agenciatributaria.www.pagosrecibidas.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // Unlike the query mapper, this titular type also carries a representative
                    // NIF, which is copied through.
                    infra.Cabecera.Titular = new es.gob.agenciatributaria.www.pagosrecibidas.PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };                             
                }              
            }
            //Aqui comprobamos si la propiedad mapeada de datos de presentacion se ha instanciado
            if (respuesta.DatosPresentacionInstantiated)
            {
                infra.DatosPresentacion = new es.gob.agenciatributaria.www.pagosrecibidas.DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            //Comprobamos si se ha instanciado la propiedad Respuesta Linea            
            if (respuesta.RespuestaLineaInstantiated)
            {                
                // The array is sized from Count before the loop and filled by index i, so the list
                // must not change while it is copied.
                infra.RespuestaLinea = new es.gob.agenciatributaria.www.pagosrecibidas.RespuestaRecibidaPagoType[respuesta.RespuestaLinea.Count];
                var i = 0;
                // Each item is cast to RespuestaFactura; an entry of any other type in the list
                // throws an InvalidCastException.
                foreach (RespuestaFactura item in respuesta.RespuestaLinea.ToList())
                {
                    var respuestaInfra = new es.gob.agenciatributaria.www.pagosrecibidas.RespuestaRecibidaPagoType
                    {
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro
                    };

                    if (item.IDFacturaInstantiated)
                    {
                        respuestaInfra.IDFactura = new es.gob.agenciatributaria.www.pagosrecibidas.IDFacturaRecibidaNombreBCType
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            respuestaInfra.IDFactura.IDEmisorFactura = new es.gob.agenciatributaria.www.pagosrecibidas.IDFacturaRecibidaNombreBCTypeIDEmisorFactura
                            {
                                NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon
                            };
                            // As in the query mapper, the emitter flags on the domain item are
                            // overwritten from the data; a null IDOtro counts as absent, and
                            // when both IDOtro and NIF have values only IDOtro is sent.
                            item.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.IDOtro != null && item.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            item.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.NIF != null;
                            if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is an object choice, so the IDOtroType is created first,
                                // filled through casts, and the serializer picks the element from
                                // its runtime type.
                                respuestaInfra.IDFactura.IDEmisorFactura.Item = new es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType();
                                ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaInfra.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // CodigoPais is copied only when flagged, matching its Specified
                                // flag so the element is omitted otherwise.
                                if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaInfra.IDFactura.IDEmisorFactura.Item).CodigoPais = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }
                                ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaInfra.IDFactura.IDEmisorFactura.Item).ID = item.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaInfra.IDFactura.IDEmisorFactura.Item).IDType = item.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                respuestaInfra.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }
                    // The post-increment keeps the index in step with the foreach, so entries keep
                    // the order of the domain list.
                    infra.RespuestaLinea[i++] = respuestaInfra;
                }
            }
            return infra;
        }


        /// <summary>
        /// Mapea un objeto de infraestructura a un objeto de dominio
        /// </summary>
        public override IRespuestaPagosRecibidas MapInfraToDomain(es.gob.agenciatributaria.www.pagosrecibidas.RespuestaLRPagosRecibidasType respuesta)
        {
            // CSV and EstadoEnvio are copied unconditionally, so they stay null or default in the
            // domain when the service leaves them out.
            IRespuestaPagosRecibidas domain = new RespuestaPagosCobros
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            domain.CabeceraInstantiated = respuesta.Cabecera != null;
            if (domain.CabeceraInstantiated)
            {
                domain.Cabecera = new CabeceraSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    domain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    domain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                domain.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (domain.Cabecera.TitularInstantiated)
                {
                    // The response titular carries only a NIF, so the domain titular is always
                    // marked as a NIF identity and never as IDOtro.
                    domain.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante
                    };
                }               
            }
            domain.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (domain.DatosPresentacionInstantiated)
            {
                domain.DatosPresentacion = new DatosPresentacion
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            // A missing RespuestaLinea array gives a false flag and no list; an empty array gives
            // a true flag and an empty list.
            domain.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (domain.RespuestaLineaInstantiated)
            {
                domain.RespuestaLinea = new RespuestaFacturaList();
                foreach (var respuestaLinea in respuesta.RespuestaLinea)
                {
                    var facturaRespuesta = new RespuestaFactura
                    {
                        EstadoRegistro = respuestaLinea.EstadoRegistro,
                        CodigoErrorRegistro = respuestaLinea.CodigoErrorRegistro,
                        DescripcionErrorRegistro = respuestaLinea.DescripcionErrorRegistro
                    };

                    facturaRespuesta.IDFacturaInstantiated = respuestaLinea.IDFactura != null;
                    if (facturaRespuesta.IDFacturaInstantiated)
                    {
                        facturaRespuesta.IDFactura = new IDFactura
                        {
                            NumSerieFacturaEmisor = respuestaLinea.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = respuestaLinea.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        facturaRespuesta.IDFactura.IDEmisorFacturaInstantiated = respuestaLinea.IDFactura.IDEmisorFactura != null;

                        if (facturaRespuesta.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            facturaRespuesta.IDFactura.IDEmisorFactura = new IDEmisorFactura
                            {
                                NombreRazon = respuestaLinea.IDFactura.IDEmisorFactura.NombreRazon
                            };
                            // The runtime type of Item chooses IDOtro or NIF; with a null Item
                            // neither flag is set and the emitter keeps only NombreRazon.
                            facturaRespuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated = respuestaLinea.IDFactura.IDEmisorFactura.Item is es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType;
                            facturaRespuesta.IDFactura.IDEmisorFactura.NIFInstantiated = respuestaLinea.IDFactura.IDEmisorFactura.Item is string;

                            if (facturaRespuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item must hold the new IDOtro before the IDOtro accessor is used
                                // on the next line.
                                facturaRespuesta.IDFactura.IDEmisorFactura.Item = new IDOtro();
                                facturaRespuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (facturaRespuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)facturaRespuesta.IDFactura.IDEmisorFactura.Item).CodigoPais = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }
                                ((IDOtro)facturaRespuesta.IDFactura.IDEmisorFactura.Item).ID = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)facturaRespuesta.IDFactura.IDEmisorFactura.Item).IDType = ((es.gob.agenciatributaria.www.pagosrecibidas.IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (facturaRespuesta.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // The NIF is stored both as Item and as NIF so both accessors
                                // agree.
                                facturaRespuesta.IDFactura.IDEmisorFactura.Item = respuestaLinea.IDFactura.IDEmisorFactura.Item;
                                facturaRespuesta.IDFactura.IDEmisorFactura.NIF = (string)respuestaLinea.IDFactura.IDEmisorFactura.Item;
                            }                            
                        }
                    }
                    domain.RespuestaLinea.Add(facturaRespuesta);
                }                
            }
            return domain;
        }
    }
}
