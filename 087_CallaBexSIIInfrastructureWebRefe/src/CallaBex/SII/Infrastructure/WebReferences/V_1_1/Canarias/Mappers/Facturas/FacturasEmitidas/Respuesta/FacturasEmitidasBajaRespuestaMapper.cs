// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/Facturas/FacturasEmitidas/Respuesta/FacturasEmitidasBajaRespuestaMapper.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta
{
    using System;
    using System.Linq;

    using Interfaces;
    using Interfaces.Entities.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;

    using Domain.Entities.Respuesta;
    using Domain.Entities.Factura.FacturasEmitidas.Baja.Respuesta;

    /// <summary>
    /// Maps the Canarias reply to an issued-invoice cancellation in both directions. Unlike the
    /// registration reply, its lines have no duplicate-record block, and its header has no
    /// communication type.
    /// </summary>
    public class FacturasEmitidasBajaRespuestaMapper :
        FacturasEmitidasRespuestaMapper<IRespuestaBajaFacturasEmitidas, es.agenciatributaria.www.factemitidas.RespuestaLRBajaFEmitidasType>
    {
        #region Constructores
        /// <summary>
        /// The config is only passed on to the base mapper.
        /// </summary>
        public FacturasEmitidasBajaRespuestaMapper(ISiiConfig config) : base(config)
        { }
        #endregion Constructores

        #region Mappers
        /// <summary>
        /// Convierte una Respuesta de Baja de una factura emitida de Dominio a una respuesta de Infraestructura
        /// </summary>
        /// <param name="respuesta">Objeto Respuesta de Dominio</param>
        /// <returns>Objeto Respuesta de Infraestructura</returns>
        public override es.agenciatributaria.www.factemitidas.RespuestaLRBajaFEmitidasType MapDomainToInfra(IRespuestaBajaFacturasEmitidas respuesta)
        {
            var infraestructura = new es.agenciatributaria.www.factemitidas.RespuestaLRBajaFEmitidasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            if (respuesta.CabeceraInstantiated)
            {
                // The cancellation header has only a version and a holder, so it starts empty and
                // is filled in the steps below.
                infraestructura.Cabecera = new es.agenciatributaria.www.factemitidas.CabeceraSiiBaja();

                //Obtenemos el código del enum de dominio a infraestructura
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    infraestructura.Cabecera.IDVersionSii = GetCode<es.agenciatributaria.www.factemitidas.VersionSiiType>(_iDVersionSii);
                else
                    infraestructura.Cabecera.IDVersionSii = (es.agenciatributaria.www.factemitidas.VersionSiiType)Enum.Parse(typeof(es.agenciatributaria.www.factemitidas.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    infraestructura.Cabecera.Titular = new es.agenciatributaria.www.factemitidas.PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                infraestructura.DatosPresentacion = new es.agenciatributaria.www.factemitidas.DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // Lines are copied only when the domain flag is set. An empty list still gives an
            // empty array rather than null.
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count before the loop and filled by a rising index, one
                // slot per element, in list order.
                infraestructura.RespuestaLinea = new es.agenciatributaria.www.factemitidas.RespuestaExpedidaBajaType[respuesta.RespuestaLinea.Count];
                int iRespuestaExpedida = 0;

                foreach (RespuestaFactura variable in respuesta.RespuestaLinea.ToList())
                {
                    var mensajeError = new es.agenciatributaria.www.factemitidas.RespuestaExpedidaBajaType
                    {
                        EstadoRegistro = variable.EstadoRegistro,
                        CodigoErrorRegistro = variable.CodigoErrorRegistro,
                        DescripcionErrorRegistro = variable.DescripcionErrorRegistro,
                        CSV = variable.CSV,
                        RefExterna = variable.RefExterna
                    };
                    
                    // Unlike the registration mapper, the issuer here does not depend on
                    // IDEmisorFacturaInstantiated. IDEmisorFactura must be non-null whenever
                    // IDFactura is flagged, or reading its NIF throws a NullReferenceException.
                    if (variable.IDFacturaInstantiated)
                    {
                        mensajeError.IDFactura = new es.agenciatributaria.www.factemitidas.IDFacturaExpedidaType
                        {
                            NumSerieFacturaEmisor = variable.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = variable.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = variable.IDFactura.FechaExpedicionFacturaEmisor,
                            IDEmisorFactura = new es.agenciatributaria.www.factemitidas.IDFacturaExpedidaTypeIDEmisorFactura { NIF = variable.IDFactura.IDEmisorFactura.NIF }
                        };
                    }

                    infraestructura.RespuestaLinea[iRespuestaExpedida++] = mensajeError;
                }
            }

            return infraestructura;

        }

        /// <summary>
        /// Convierte una Respuesta de Baja de una factura emitida de Infraestructura a una respuesta de Dominio
        /// </summary>
        /// <param name="respuesta">Objeto Respuesta de Infraestructura</param>
        /// <returns>Objeto Respuesta de Dominio</returns>
        public override IRespuestaBajaFacturasEmitidas MapInfraToDomain(es.agenciatributaria.www.factemitidas.RespuestaLRBajaFEmitidasType respuesta)
        {
            // Each flag is set from whether the service part is null, so the flags and the domain
            // objects always agree after this call.
            IRespuestaBajaFacturasEmitidas dominio = new RespuestaBajaFacturasEmitidas()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            dominio.CabeceraInstantiated = respuesta.Cabecera != null;
            if (dominio.CabeceraInstantiated)
            {
                // The domain header is shared with other replies; only the version and holder are
                // filled here.
                dominio.Cabecera = new Domain.Entities.Suministro.CabeceraSii();

                //Obtenemos el código del enum de infraestructura a dominio
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    dominio.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    dominio.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                dominio.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (dominio.Cabecera.TitularInstantiated)
                {
                    // The service holder carries only a NIF, so the domain holder is marked as
                    // NIF-based and never as IDOtro.
                    dominio.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante

                    };
                }
            }

            dominio.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (dominio.DatosPresentacionInstantiated)
            {
                dominio.DatosPresentacion = new Domain.Entities.DatosPresentacion
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // A null line array leaves the flag false and no list; an empty array gives a flagged,
            // empty list.
            dominio.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (dominio.RespuestaLineaInstantiated)
            {
                dominio.RespuestaLinea = new RespuestaFacturaList();
                foreach (var variable in respuesta.RespuestaLinea)
                {
                    var mensajeError = new RespuestaFactura
                    {
                        EstadoRegistro = variable.EstadoRegistro,
                        CodigoErrorRegistro = variable.CodigoErrorRegistro,
                        DescripcionErrorRegistro = variable.DescripcionErrorRegistro,
                        CSV = variable.CSV,
                        RefExterna = variable.RefExterna

                    };
                    
                    // Cancellation lines carry no duplicate-record block, so only the invoice
                    // identifier is mapped.
                    mensajeError.IDFacturaInstantiated = variable.IDFactura != null;
                    if (mensajeError.IDFacturaInstantiated)
                    {
                        mensajeError.IDFactura = new Domain.Entities.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = variable.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = variable.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = variable.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        mensajeError.IDFactura.IDEmisorFacturaInstantiated = variable.IDFactura.IDEmisorFactura != null;
                        if (mensajeError.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            // The issuer has only a NIF, which goes into both NIF and Item, with
                            // the entry marked as NIF-based.
                            mensajeError.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = variable.IDFactura.IDEmisorFactura.NIF,
                                Item = variable.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    dominio.RespuestaLinea.Add(mensajeError);
                }
            }

            return dominio;
        }
        #endregion Mappers
    }
}
