// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/Facturas/FacturasEmitidas/Respuesta/FacturasEmitidasAltaRespuestaMapper.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta
{
    using System;
    using System.Linq;

    using Interfaces;
    using Interfaces.Entities.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;

    using Domain.Entities.Respuesta;
    using Domain.Entities.Factura.FacturasEmitidas.Alta.Respuesta;

    /// <summary>
    /// Maps the Canarias reply to an issued-invoice registration between the domain model and the
    /// web service type, in both directions. Optional parts travel with an "Instantiated" flag on
    /// the domain side and as null on the service side.
    /// </summary>
    public class FacturasEmitidasAltaRespuestaMapper :
        FacturasEmitidasRespuestaMapper<IRespuestaAltaFacturasEmitidas, es.agenciatributaria.www.factemitidas.RespuestaLRFEmitidasType>
    {
        #region Constructores
        /// <summary>
        /// The config is only handed to the base mapper; _iDVersionSii, read in both mapping
        /// methods, is not set in this file.
        /// </summary>
        public FacturasEmitidasAltaRespuestaMapper(ISiiConfig config) : base(config)
        { }
        #endregion Constructores

        #region Mappers
        /// <summary>
        /// Convierte una Respuesta de Alta de una factura emitida de Dominio a una respuesta de Infraestructura
        /// </summary>
        /// <param name="respuesta">Objeto Respuesta de Dominio</param>
        /// <returns>Objeto Respuesta de Infraestructura</returns>
        public override es.agenciatributaria.www.factemitidas.RespuestaLRFEmitidasType MapDomainToInfra(IRespuestaAltaFacturasEmitidas respuesta)
        {
            var infraestructura = new es.agenciatributaria.www.factemitidas.RespuestaLRFEmitidasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            // Header, holder, submission data and lines are each copied only when their domain
            // flag is set, so a flagged-off part stays null in the service object even if the
            // domain object holds data.
            if (respuesta.CabeceraInstantiated)
            {
                infraestructura.Cabecera = new es.agenciatributaria.www.factemitidas.CabeceraSii
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion,
                    
                };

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

            // The array is sized from Count before the loop, and the index only ever rises once
            // per element, so every slot is filled as long as the list does not change while being
            // copied. An empty list gives an empty array, not null.
            if (respuesta.RespuestaFacturaLineaInstantiated)
            {
                infraestructura.RespuestaLinea = new es.agenciatributaria.www.factemitidas.RespuestaExpedidaType[respuesta.RespuestaFacturaLinea.Count];
                int iRespuestaExpedida = 0;

                // ToList iterates a snapshot, so the order of the lines in the reply is the order
                // of the list at this moment.
                foreach (RespuestaFactura variable in respuesta.RespuestaFacturaLinea.ToList())
                {
                    var mensajeError = new es.agenciatributaria.www.factemitidas.RespuestaExpedidaType
                    {
                        EstadoRegistro = variable.EstadoRegistro,
                        CodigoErrorRegistro = variable.CodigoErrorRegistro,
                        DescripcionErrorRegistro = variable.DescripcionErrorRegistro,
                        CSV = variable.CSV,
                        RefExterna = variable.RefExterna
                    };

                    // The duplicate-record block is mapped only for registrations. Its three
                    // fields are copied as they stand, with no check that they agree with the
                    // line's own status.
                    if (variable.RegistroDuplicadoInstantiated)
                    {
                        mensajeError.RegistroDuplicado = new es.agenciatributaria.www.factemitidas.RegistroDuplicadoType
                        {
                            EstadoRegistro = variable.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = variable.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = variable.RegistroDuplicado.DescripcionErrorRegistro,

                        };
                    }

                    if (variable.IDFacturaInstantiated)
                    {
                        mensajeError.IDFactura = new es.agenciatributaria.www.factemitidas.IDFacturaExpedidaType
                        {
                            NumSerieFacturaEmisor = variable.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = variable.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = variable.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        // The issuer is copied only when its own flag is set; otherwise
                        // IDEmisorFactura stays null even though IDFactura is present.
                        if (variable.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            mensajeError.IDFactura.IDEmisorFactura = new es.agenciatributaria.www.factemitidas.IDFacturaExpedidaTypeIDEmisorFactura
                            {
                                NIF = variable.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    infraestructura.RespuestaLinea[iRespuestaExpedida++] = mensajeError;
                }
            }

            return infraestructura;

        }

        /// <summary>
        /// Convierte una Respuesta de Alta de una factura emitida de Infraestructura a una respuesta de Dominio
        /// </summary>
        /// <param name="respuesta">Objeto Respuesta de Infraestructura</param>
        /// <returns>Objeto Respuesta de Dominio</returns>
        public override IRespuestaAltaFacturasEmitidas MapInfraToDomain(es.agenciatributaria.www.factemitidas.RespuestaLRFEmitidasType respuesta)
        {
            // Reverse direction: every flag is set from whether the service part is null, so after
            // this call the flags always match the presence of the matching domain objects.
            IRespuestaAltaFacturasEmitidas dominio = new RespuestaAltaFacturasEmitidas()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            dominio.CabeceraInstantiated = respuesta.Cabecera != null;
            if (dominio.CabeceraInstantiated)
            {
                dominio.Cabecera = new Domain.Entities.Suministro.CabeceraSii
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion,
                    
                };

                //Obtenemos el código del enum de infraestructura a dominio
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    dominio.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    dominio.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                dominio.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (dominio.Cabecera.TitularInstantiated)
                {
                    // The service holder carries only a Spanish NIF, so the domain holder is
                    // marked as NIF-based and never as IDOtro.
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

            dominio.RespuestaFacturaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (dominio.RespuestaFacturaLineaInstantiated)
            {
                // A null line array leaves the flag false and the list unset; an empty array gives
                // a flagged, empty list.
                dominio.RespuestaFacturaLinea = new RespuestaFacturaList();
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

                    mensajeError.RegistroDuplicadoInstantiated = variable.RegistroDuplicado != null;
                    if (mensajeError.RegistroDuplicadoInstantiated)
                    {
                        mensajeError.RegistroDuplicado = new Domain.Entities.Estado
                        {
                            EstadoRegistro = variable.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = variable.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = variable.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }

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
                            // The reply's issuer has only a NIF, so it is copied into both NIF and
                            // Item and the entry is marked as NIF-based, with IDOtro off.
                            mensajeError.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = variable.IDFactura.IDEmisorFactura.NIF,
                                Item = variable.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    dominio.RespuestaFacturaLinea.Add(mensajeError);
                }
            }

            return dominio;
        }
        #endregion Mappers
    }
}
