/*
 * Converts the response to a batch cancellation of received invoices between the domain model and
 * the web-service types for Gipuzkoa, in both directions. MapDomainToInfra builds the service
 * types and follows the domain's Instantiated flags to decide which optional parts to copy.
 * MapInfraToDomain goes the other way and sets those flags itself, from null checks and from the
 * runtime type of the issuer's Item. Both methods walk the same shape: CSV and send status, an
 * optional header with version and holder, optional submission data, and one entry per invoice
 * line with its invoice ID and issuer. The header version comes from _iDVersionSii when that is
 * non-empty; otherwise it is taken from the response.
 */
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas;
using CallaBex.SII.Interfaces;
using DatosPresentacion = CallaBex.SII.Domain.Entities.DatosPresentacion;
using InterfaceEntities = CallaBex.SII.Interfaces.Entities;
using DomainEntities = CallaBex.SII.Domain.Entities;
using System;
using System.Linq;
using InterfaceEnum = CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Clase que implementa el mapeo de la respuesta del envío de facturas recibidas de baja.
    /// </summary>
    public class FacturasRecibidasBajaRespuestaMapper :
        FacturasRecibidasRespuestaMapper<IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType>
    {
        /// <summary>
        /// The configuration goes only to the base class, which is where _iDVersionSii, read by
        /// both mapping methods, lives.
        /// </summary>
        public FacturasRecibidasBajaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Builds the service response from the domain response. It reads the Instantiated flags
        /// rather than testing for null, so a part whose flag is false is left null even if its
        /// data is present. It also rewrites the issuer flags on the input's line objects, so the
        /// input is changed.
        /// </summary>
        public override RespuestaLRBajaFRecibidasType MapDomainToInfra(IRespuestaBajaFacturasRecibidas respuesta)
        {
            RespuestaLRBajaFRecibidasType resultado = new RespuestaLRBajaFRecibidasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            // Titular is read only inside this block, so a holder flag that is set has no effect
            // when the header flag is false.
            if (respuesta.CabeceraInstantiated)
            {
                resultado.Cabecera = new CabeceraSiiBaja();

                // A non-empty configured version takes precedence over the one in the response.
                // The fallback converts by enum name, and Enum.Parse throws ArgumentException when
                // the domain version's name is not a member of the service VersionSiiType.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    resultado.Cabecera.IDVersionSii = base.GetCode<VersionSiiType>(_iDVersionSii);
                else
                    resultado.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    resultado.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                resultado.DatosPresentacion = new DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // When the line flag is false, RespuestaLinea stays null. An empty list instead gives
            // an empty array.
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count up front and filled through i, one slot per list
                // element, so the list must not change while the loop runs. For example, three
                // lines fill slots 0, 1 and 2.
                resultado.RespuestaLinea = new RespuestaRecibidaBajaType[respuesta.RespuestaLinea.Count];

                int i = 0;
                // ToList copies the elements into a new list, and the loop runs over that copy.
                foreach (DomainEntities.Respuesta.RespuestaFactura respFactura in respuesta.RespuestaLinea.ToList())
                {
                    RespuestaRecibidaBajaType respuestaLinea = new RespuestaRecibidaBajaType
                    {
                        EstadoRegistro = respFactura.EstadoRegistro,
                        CodigoErrorRegistro = respFactura.CodigoErrorRegistro,
                        DescripcionErrorRegistro = respFactura.DescripcionErrorRegistro,
                        CSV = respFactura.CSV,
                        RefExterna = respFactura.RefExterna
                    };

                    if (respFactura.IDFacturaInstantiated)
                    {
                        respuestaLinea.IDFactura = new IDFacturaRecibidaNombreBCType
                        {
                            NumSerieFacturaEmisor = respFactura.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = respFactura.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        // Without this flag the issuer stays null, and only invoice number and
                        // date are sent.
                        if (respFactura.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            respuestaLinea.IDFactura.IDEmisorFactura = new IDFacturaRecibidaNombreBCTypeIDEmisorFactura
                            {
                                NombreRazon = respFactura.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // These flags are recomputed from the data rather than trusted, so an
                            // issuer carrying an IDOtro with a non-null ID is sent as a foreign
                            // identifier even if a NIF is also set; a null IDOtro counts as no
                            // foreign identifier.
                            respFactura.IDFactura.IDEmisorFactura.IDOtroInstantiated = (respFactura.IDFactura.IDEmisorFactura.IDOtro != null && respFactura.IDFactura.IDEmisorFactura.IDOtro.ID != null);
                            respFactura.IDFactura.IDEmisorFactura.NIFInstantiated = (respFactura.IDFactura.IDEmisorFactura.NIF != null);


                            // IDOtro is checked first, so when both identifiers are present the
                            // foreign identifier wins. For example, NIF "X" together with
                            // IDOtro.ID "Y" sends an IDOtroType holding "Y".
                            if (respFactura.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item holds either an IDOtroType or the plain NIF string, and the
                                // reverse mapping depends on that runtime type. The casts below
                                // all work on this new object.
                                respuestaLinea.IDFactura.IDEmisorFactura.Item = new IDOtroType();
                                ((IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = respFactura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;

                                // CodigoPais is copied only when marked as specified; otherwise it
                                // keeps its default.
                                if (respFactura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPais = respFactura.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).ID = respFactura.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)respuestaLinea.IDFactura.IDEmisorFactura.Item).IDType = respFactura.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (respFactura.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Here the NIF is stored as a bare string in Item, with no
                                // wrapping type.
                                respuestaLinea.IDFactura.IDEmisorFactura.Item = respFactura.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    // The post-increment writes the current slot and then moves the index forward.
                    resultado.RespuestaLinea[i++] = respuestaLinea;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Builds the domain response from the service response. Every Instantiated flag is set
        /// here from whether the matching service part is null, so a domain object produced by this
        /// method passes straight back through MapDomainToInfra.
        /// </summary>
        public override IRespuestaBajaFacturasRecibidas MapInfraToDomain(RespuestaLRBajaFRecibidasType respuesta)
        {
            IRespuestaBajaFacturasRecibidas resultado = new RespuestaBajaFacturasRecibidas
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            resultado.CabeceraInstantiated = (respuesta.Cabecera != null);
            if (resultado.CabeceraInstantiated)
            {
                resultado.Cabecera = new DomainEntities.Suministro.CabeceraSii();

                // Uses the same version precedence as the forward mapping. The fallback throws
                // when the service version's name is not defined in the interface enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    resultado.Cabecera.IDVersionSii = base.GetCode<InterfaceEnum.VersionSiiType>(_iDVersionSii);
                else
                    resultado.Cabecera.IDVersionSii = (InterfaceEnum.VersionSiiType)Enum.Parse(typeof(InterfaceEnum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());


                resultado.Cabecera.TitularInstantiated = (respuesta.Cabecera.Titular != null);
                if (resultado.Cabecera.TitularInstantiated)
                {
                    // The service holder type carries only a NIF, so the domain holder is always
                    // marked as NIF-based and never as IDOtro.
                    resultado.Cabecera.Titular = new DomainEntities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                    };
                }
            }

            resultado.DatosPresentacionInstantiated = (respuesta.DatosPresentacion != null);
            if (resultado.DatosPresentacionInstantiated)
            {
                resultado.DatosPresentacion = new DatosPresentacion
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // A null service array leaves RespuestaLinea null with its flag false. An empty array
            // gives an empty list with the flag true.
            resultado.RespuestaLineaInstantiated = (respuesta.RespuestaLinea != null);
            if (resultado.RespuestaLineaInstantiated)
            {
                resultado.RespuestaLinea = new DomainEntities.Respuesta.RespuestaFacturaList();

                foreach (RespuestaRecibidaBajaType respFactura in respuesta.RespuestaLinea)
                {
                    DomainEntities.Respuesta.RespuestaFactura item = new DomainEntities.Respuesta.RespuestaFactura
                    {
                        EstadoRegistro = respFactura.EstadoRegistro,
                        CodigoErrorRegistro = respFactura.CodigoErrorRegistro,
                        DescripcionErrorRegistro = respFactura.DescripcionErrorRegistro,
                        CSV = respFactura.CSV,
                        RefExterna = respFactura.RefExterna
                    };

                    item.IDFacturaInstantiated = (respFactura.IDFactura != null);
                    if (item.IDFacturaInstantiated)
                    {
                        item.IDFactura = new DomainEntities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = respFactura.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = respFactura.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        // When the issuer is absent, only the invoice number and date reach the
                        // domain object.
                        item.IDFactura.IDEmisorFacturaInstantiated = (respFactura.IDFactura.IDEmisorFactura != null);

                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            item.IDFactura.IDEmisorFactura = new DomainEntities.Factura.IDEmisorFactura
                            {
                                NombreRazon = respFactura.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // The kind of identifier is worked out from the runtime type of Item.
                            // If Item is null, both flags are false, neither branch below runs,
                            // and the issuer keeps only NombreRazon.
                            item.IDFactura.IDEmisorFactura.IDOtroInstantiated = (respFactura.IDFactura.IDEmisorFactura.Item is IDOtroType);
                            item.IDFactura.IDEmisorFactura.NIFInstantiated = (respFactura.IDFactura.IDEmisorFactura.Item is string);

                            if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is set before the IDOtro property is used on the next line,
                                // and the values that follow are written through a cast of Item.
                                item.IDFactura.IDEmisorFactura.Item = new DomainEntities.Factura.IDOtro();
                                item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)respFactura.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;

                                // The country code is copied only when the service object marks it
                                // as specified.
                                if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified ==true)
                                {
                                    ((DomainEntities.Factura.IDOtro)item.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)respFactura.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((DomainEntities.Factura.IDOtro)item.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)respFactura.IDFactura.IDEmisorFactura.Item).ID;
                                ((DomainEntities.Factura.IDOtro)item.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)respFactura.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // The NIF is written to both Item and NIF, so the domain issuer
                                // shows the same value either way it is read.
                                item.IDFactura.IDEmisorFactura.Item = respFactura.IDFactura.IDEmisorFactura.Item;
                                item.IDFactura.IDEmisorFactura.NIF = (string)(respFactura.IDFactura.IDEmisorFactura.Item);
                            }
                        }
                    }

                    resultado.RespuestaLinea.Add(item);
                }
            }

            return resultado;
        }
    }
}
