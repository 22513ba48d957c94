namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.BienesInversion.Respuesta
{
    using System.Linq;
    using CallaBex.SII.Domain.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Interfaces;
    using infra = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion;
    using domain = CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;

    /// <summary>
    /// Defines the <see cref="BienesInversionAltaRespuestaMapper" />.
    /// </summary>
    public class BienesInversionAltaRespuestaMapper : BienesInversionRespuestaMapper<domain.IRespuestaAltaBienesInversion, infra.RespuestaLRBienesInversionType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BienesInversionAltaRespuestaMapper"/> class.
        /// </summary>
        /// <param name="config">The config<see cref="ISiiConfig"/>.</param>
        public BienesInversionAltaRespuestaMapper(ISiiConfig config) : base(config)
        {
        }

        /// <summary>
        /// The MapDomainToInfra.
        /// </summary>
        /// <param name="respuesta">The respuesta<see cref="domain.IRespuestaAltaBienesInversion"/>.</param>
        /// <returns>The <see cref="infra.RespuestaLRBienesInversionType"/>.</returns>
        public override infra.RespuestaLRBienesInversionType MapDomainToInfra(domain.IRespuestaAltaBienesInversion respuesta)
        {
            // Domain to web-service direction. Each optional block is copied only when its
            // Instantiated flag is set, so a flag left false yields null in the XML object even if
            // the domain value exists.
            var destino = new infra.RespuestaLRBienesInversionType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            if (respuesta.CabeceraInstantiated)
            {
                destino.Cabecera = new infra.CabeceraSii { TipoComunicacion = respuesta.Cabecera.TipoComunicacion };
                // A configured version always overrides the one carried by the response; only when
                // none is configured is the response's own enum value translated by name. This
                // relies on both enums sharing member names, otherwise Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    destino.Cabecera.IDVersionSii = GetCode<infra.VersionSiiType>(_iDVersionSii);
                else
                    destino.Cabecera.IDVersionSii = (infra.VersionSiiType)System.Enum.Parse(typeof(infra.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    destino.Cabecera.Titular = new infra.PersonaFisicaJuridicaESType
                                 {
                                     NIF = respuesta.Cabecera.Titular.NIF,
                                     NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                                     NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                                 };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                destino.DatosPresentacion = new infra.DatosPresentacionType
                              {
                                  NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                                  TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                              };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count and filled through j, so the list must not change
                // while it is being copied; ToList takes a snapshot to iterate over.
                destino.RespuestaLinea = new infra.RespuestaBienType[respuesta.RespuestaLinea.Count];
                var j = 0;

                foreach (Interfaces.Entities.Respuesta.IRespuestaBienInversion item in respuesta.RespuestaLinea.ToList())
                {
                    var linea = new infra.RespuestaBienType
                    {
                        IdentificacionBien = item.IdentificacionBien,
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        CSV = item.CSV,
                        RefExterna = item.RefExterna
                    };
                    if (item.RegistroDuplicadoInstantiated)
                    {
                        linea.RegistroDuplicado = new infra.RegistroDuplicadoType
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro,
                        };
                    }

                    if (item.PeriodoImpositivoInstantiated)
                    {
                        linea.PeriodoImpositivo = new infra.RespuestaBienTypePeriodoImpositivo
                        {
                            Ejercicio = item.PeriodoImpositivo.Ejercicio,
                            Periodo = item.PeriodoImpositivo.Periodo
                        };
                    }

                    if (item.IDFacturaInstantiated)
                    {
                        linea.IDFactura = new infra.IDFacturaComunitariaType
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            linea.IDFactura.IDEmisorFactura = new infra.IDFacturaComunitariaTypeIDEmisorFactura { NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon };
                            // Re-derives both flags from the values instead of trusting the
                            // incoming ones. A line whose issuer has no IDOtro object at all
                            // counts as having no IDOtro, so only a NIF may be set.
                            item.IDFactura.IDEmisorFactura.IDOtroInstantiated = (null != item.IDFactura.IDEmisorFactura.IDOtro && null != item.IDFactura.IDEmisorFactura.IDOtro.ID ? true : false);
                            item.IDFactura.IDEmisorFactura.NIFInstantiated = (null != item.IDFactura.IDEmisorFactura.NIF ? true : false);
                            // The two identifiers are mutually exclusive in the web-service type:
                            // Item holds either an IDOtroType or a plain NIF string. IDOtro wins
                            // when both are set, so a NIF alongside a foreign ID is dropped.
                            if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                linea.IDFactura.IDEmisorFactura.Item = new infra.IDOtroType();
                                ((infra.IDOtroType)linea.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((infra.IDOtroType)linea.IDFactura.IDEmisorFactura.Item).CodigoPais = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((infra.IDOtroType)linea.IDFactura.IDEmisorFactura.Item).ID = item.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((infra.IDOtroType)linea.IDFactura.IDEmisorFactura.Item).IDType = item.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                linea.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    // Lines keep the order of the source list, one array slot each.
                    destino.RespuestaLinea[j++] = linea;
                }
            }
            return destino;
        }

        /// <summary>
        /// The MapInfraToDomain.
        /// </summary>
        /// <param name="respuesta">The respuesta<see cref="infra.RespuestaLRBienesInversionType"/>.</param>
        /// <returns>The <see cref="domain.IRespuestaAltaBienesInversion"/>.</returns>
        public override domain.IRespuestaAltaBienesInversion MapInfraToDomain(infra.RespuestaLRBienesInversionType respuesta)
        {
            // Web-service to domain direction. Here every Instantiated flag is computed from null
            // checks on the received object, so after this call the flags always agree with which
            // parts arrived.
            var destino = new RespuestaAltaBienesInversion
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            destino.CabeceraInstantiated = (null != respuesta.Cabecera ? true : false);
            if (destino.CabeceraInstantiated)
            {
                destino.Cabecera = new Domain.Entities.Suministro.CabeceraSii { TipoComunicacion = respuesta.Cabecera.TipoComunicacion };
                // Same precedence as the outbound mapping: configured version first, then the
                // response's value matched by member name between the two enum types.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    destino.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    destino.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                destino.Cabecera.TitularInstantiated = (null != respuesta.Cabecera.Titular ? true : false);
                if (destino.Cabecera.TitularInstantiated)
                {
                    destino.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                                         {
                                             NIF = respuesta.Cabecera.Titular.NIF,
                                             NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                                             NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                                         };
                }
            }

            destino.DatosPresentacionInstantiated = (null != respuesta.DatosPresentacion ? true : false);
            if (destino.DatosPresentacionInstantiated)
            {
                destino.DatosPresentacion = new Domain.Entities.DatosPresentacion
                                      {
                                          NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                                          TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                                      };
            }

            // A response with no lines leaves RespuestaLinea null and the flag false; an empty
            // array still produces an empty list with the flag true.
            destino.RespuestaLineaInstantiated = (null != respuesta.RespuestaLinea ? true : false);
            if (destino.RespuestaLineaInstantiated)
            {
                destino.RespuestaLinea = new Domain.Entities.Respuesta.RespuestaBienInversionList();
                foreach (var item in respuesta.RespuestaLinea)
                {
                    var linea = new Domain.Entities.Respuesta.RespuestaBienInversion
                    {
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        CSV = item.CSV,
                        IdentificacionBien = item.IdentificacionBien,
                        RefExterna = item.RefExterna
                    };
                    // RegistroDuplicado is present only when the service reports the record as
                    // already submitted; its state and error fields describe that earlier record.
                    linea.RegistroDuplicadoInstantiated = (null != item.RegistroDuplicado);
                    if (linea.RegistroDuplicadoInstantiated)
                    {
                        linea.RegistroDuplicado = new Domain.Entities.Estado
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }

                    // Only year and period are carried across.
                    linea.PeriodoImpositivoInstantiated = (null != item.PeriodoImpositivo ? true : false);
                    if (linea.PeriodoImpositivoInstantiated)
                    {
                        linea.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                        {
                            Ejercicio = item.PeriodoImpositivo.Ejercicio,
                            Periodo = item.PeriodoImpositivo.Periodo
                        };
                    }

                    linea.IDFacturaInstantiated = (null != item.IDFactura ? true : false);
                    if (linea.IDFacturaInstantiated)
                    {
                        linea.IDFactura = new Domain.Entities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        // Without an issuer block the invoice keeps only its number and issue
                        // date.
                        linea.IDFactura.IDEmisorFacturaInstantiated = (null != item.IDFactura.IDEmisorFactura ? true : false);
                        if (linea.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            linea.IDFactura.IDEmisorFactura = new IDEmisorFactura { NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon };
                            // The web-service type carries the issuer's identifier as an untyped
                            // Item, so the branch is chosen by its runtime type. An Item that is
                            // neither an IDOtroType nor a string leaves both flags false and the
                            // issuer with only an empty shell.
                            linea.IDFactura.IDEmisorFactura.IDOtroInstantiated = (item.IDFactura.IDEmisorFactura.Item is infra.IDOtroType ? true : false);
                            linea.IDFactura.IDEmisorFactura.NIFInstantiated = (item.IDFactura.IDEmisorFactura.Item is string ? true : false);
                            if (linea.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                linea.IDFactura.IDEmisorFactura.Item = new IDOtro();
                                // The country code is copied only when flagged as specified,
                                // mirroring how the serializer treats CodigoPais, so a default
                                // enum value is not taken as a real country.
                                linea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((infra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (linea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)linea.IDFactura.IDEmisorFactura.Item).CodigoPais = ((infra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((IDOtro)linea.IDFactura.IDEmisorFactura.Item).ID = ((infra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)linea.IDFactura.IDEmisorFactura.Item).IDType = ((infra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (linea.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // For a NIF the domain object keeps the string both in Item and in
                                // NIF, so readers of either property see the same value.
                                linea.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.Item;
                                linea.IDFactura.IDEmisorFactura.NIF = (string)item.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    destino.RespuestaLinea.Add(linea);
                }
            }

            return destino;
        }
    }
}
