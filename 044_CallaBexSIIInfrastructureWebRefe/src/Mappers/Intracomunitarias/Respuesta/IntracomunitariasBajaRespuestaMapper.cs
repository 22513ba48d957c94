using System;
using System.Linq;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias.Respuesta
{
   /// <summary>
   /// Maps replies to removal requests for intra-community operations between the domain model and
   /// the service types, in both directions.
   /// </summary>
   public class IntracomunitariasBajaRespuestaMapper
        : IntracomunitariasRespuestaMapper<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntracomunitariasBajaRespuestaMapper"/> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public IntracomunitariasBajaRespuestaMapper(ISiiConfig config) : base(config)
        {

        }

        /// <summary>
        /// Maps the domain to infra.
        /// </summary>
        /// <param name="respuesta">The respuesta.</param>
        /// <returns></returns>
        public override RespuestaLRBajaOComunitariasType MapDomainToInfra(IRespuestaBajaIntracomunitarias respuesta)
        {
            RespuestaLRBajaOComunitariasType infra = new RespuestaLRBajaOComunitariasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            // Each optional part is mapped only when its Instantiated flag is set; when the flag
            // is clear, the part stays null on the service object and is left out of the XML.
            if (respuesta.CabeceraInstantiated)
            {
                infra.Cabecera = new CabeceraSiiBaja();
                // A version set in configuration overrides the version carried by the reply; the
                // reply's value is used only when the configured one is null or empty.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    infra.Cabecera.IDVersionSii =
                        (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    infra.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                infra.DatosPresentacion = new DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count before the loop and filled by position, so Count
                // must match the number of items ToList yields or the array ends up with null
                // slots or the loop overruns it.
                infra.RespuestaLinea = new RespuestaComunitariaBajaType[respuesta.RespuestaLinea.Count];

                int i = 0;
                foreach (var linea in respuesta.RespuestaLinea.ToList())
                {
                    var r = new RespuestaComunitariaBajaType
                    {
                        EstadoRegistro = linea.EstadoRegistro,
                        CodigoErrorRegistro = linea.CodigoErrorRegistro,
                        DescripcionErrorRegistro = linea.DescripcionErrorRegistro,
                        CSV = linea.CSV,
                        RefExterna = linea.RefExterna
                    };

                    if (linea.IDFacturaInstantiated)
                    {
                        r.IDFactura = new IDFacturaComunitariaType
                        {
                            NumSerieFacturaEmisor = linea.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = linea.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (linea.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            r.IDFactura.IDEmisorFactura = new IDFacturaComunitariaTypeIDEmisorFactura()
                            {
                                NombreRazon = linea.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // The issuer flags are recomputed from the data rather than trusted:
                            // IDOtroInstantiated follows whether IDOtro.ID is set and
                            // NIFInstantiated whether NIF is set; a missing IDOtro counts as not
                            // set.
                            linea.IDFactura.IDEmisorFactura.IDOtroInstantiated =
                                (linea.IDFactura.IDEmisorFactura.IDOtro != null &&
                                 linea.IDFactura.IDEmisorFactura.IDOtro.ID != null);
                            linea.IDFactura.IDEmisorFactura.NIFInstantiated =
                                (linea.IDFactura.IDEmisorFactura.NIF != null);

                            // IDOtro is checked before NIF, so when both are filled the foreign
                            // identifier wins and the NIF is dropped; the service type holds only
                            // one of them in Item.
                            if (linea.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is typed as object on the service side; an IDOtroType marks
                                // a foreign identifier and a plain string marks a NIF, which is
                                // how MapInfraToDomain tells them apart.
                                r.IDFactura.IDEmisorFactura.Item = new IDOtroType();
                                ((IDOtroType)r.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = linea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // CodigoPais is copied only when CodigoPaisSpecified is true, so
                                // that the serializer omits the country element instead of writing
                                // a default value.
                                if (linea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)r.IDFactura.IDEmisorFactura.Item).CodigoPais =
                                        linea.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((IDOtroType)r.IDFactura.IDEmisorFactura.Item).ID =
                                    linea.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)r.IDFactura.IDEmisorFactura.Item).IDType =
                                    linea.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (linea.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // A NIF is stored directly as the string in Item, with no wrapper
                                // type.
                                r.IDFactura.IDEmisorFactura.Item = linea.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    infra.RespuestaLinea[i++] = r;
                }
            }

            return infra;
        }

        /// <summary>
        /// Maps the infra to domain.
        /// </summary>
        /// <param name="respuesta">The respuesta.</param>
        /// <returns></returns>
        public override IRespuestaBajaIntracomunitarias MapInfraToDomain(RespuestaLRBajaOComunitariasType respuesta)
        {
            var new_respuesta = new RespuestaBajaIntracomunitarias
                                    {
                                       CSV=respuesta.CSV,
                                       EstadoEnvio = respuesta.EstadoEnvio
                                    };

            
            {
                // On the way in, each Instantiated flag is set from whether the matching service
                // element is present, so the domain object keeps track of what the reply actually
                // held.
                new_respuesta.CabeceraInstantiated = (respuesta.Cabecera != null);
                if (new_respuesta.CabeceraInstantiated)
                {
                    new_respuesta.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                    // The same rule as on the way out applies here: the configured version
                    // overrides the version in the reply.
                    if (!string.IsNullOrEmpty(_iDVersionSii))
                        new_respuesta.Cabecera.IDVersionSii =
                            GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                    else
                        new_respuesta.Cabecera.IDVersionSii =
                            (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType),
                                                                       respuesta.Cabecera.IDVersionSii.ToString());
                     

                    new_respuesta.Cabecera.TitularInstantiated = (respuesta.Cabecera.Titular != null);
                    if (new_respuesta.Cabecera.TitularInstantiated)
                    {
                        // The service type for the holder only ever holds a NIF, so the domain
                        // holder is always marked as NIF-identified and never as IDOtro.
                        new_respuesta.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                        {
                            IDOtroInstantiated = false,
                            NIFInstantiated = true,
                            NIF = respuesta.Cabecera.Titular.NIF,
                            NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                            NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante
                        };
                    }
                }

                new_respuesta.DatosPresentacionInstantiated = (respuesta.DatosPresentacion != null);
                if (new_respuesta.DatosPresentacionInstantiated)
                {
                    new_respuesta.DatosPresentacion = new Domain.Entities.DatosPresentacion
                                                          {
                                                              NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                                                              TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                                                          };
                }

                // A null line array leaves RespuestaLinea unset; an empty array still creates an
                // empty list with the flag set to true.
                new_respuesta.RespuestaLineaInstantiated = (respuesta.RespuestaLinea != null);
                if (new_respuesta.RespuestaLineaInstantiated)
                {
                    new_respuesta.RespuestaLinea = new Domain.Entities.Respuesta.RespuestaFacturaList();

                    foreach (var linea in respuesta.RespuestaLinea)
                    {
                        var r = new Domain.Entities.Respuesta.RespuestaFactura
                                    {
                                        EstadoRegistro = linea.EstadoRegistro,
                                        CodigoErrorRegistro = linea.CodigoErrorRegistro,
                                        DescripcionErrorRegistro = linea.DescripcionErrorRegistro,
                                        CSV = linea.CSV,
                                        RefExterna = linea.RefExterna
                                    };

                        r.IDFacturaInstantiated = (linea.IDFactura != null);
                        if (r.IDFacturaInstantiated)
                        {
                            r.IDFactura = new Domain.Entities.Factura.IDFactura
                                              {
                                                  NumSerieFacturaEmisor = linea.IDFactura.NumSerieFacturaEmisor,
                                                  FechaExpedicionFacturaEmisor = linea.IDFactura.FechaExpedicionFacturaEmisor
                                              };

                            r.IDFactura.IDEmisorFacturaInstantiated = (linea.IDFactura.IDEmisorFactura != null);
                            if (r.IDFactura.IDEmisorFacturaInstantiated)
                            {
                                r.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                                {
                                    NombreRazon = linea.IDFactura.IDEmisorFactura.NombreRazon

                                };
                                // The identifier kind is taken from the runtime type of Item; if
                                // Item is null or of some other type, both flags stay false and
                                // only NombreRazon is kept.
                                r.IDFactura.IDEmisorFactura.IDOtroInstantiated =
                                    (linea.IDFactura.IDEmisorFactura.Item is IDOtroType);
                                r.IDFactura.IDEmisorFactura.NIFInstantiated =
                                    (linea.IDFactura.IDEmisorFactura.Item is String);

                                if (r.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                                {
                                    r.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro
                                    {
                                        CodigoPaisSpecified =
                                            ((IDOtroType)linea.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified
                                    };
                                    // The flag tested here was copied from the source a few lines
                                    // above, so the country code is carried across only when the
                                    // source marked it as specified.
                                    if (r.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                    {
                                        ((Domain.Entities.Factura.IDOtro)r.IDFactura.IDEmisorFactura.Item).CodigoPais =
                                            ((IDOtroType)linea.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                    }
                                    (
                                        (Domain.Entities.Factura.IDOtro)r.IDFactura.IDEmisorFactura.Item).ID =
                                        ((IDOtroType)linea.IDFactura.IDEmisorFactura.Item).ID;
                                    ((Domain.Entities.Factura.IDOtro)r.IDFactura.IDEmisorFactura.Item).IDType =
                                        ((IDOtroType)linea.IDFactura.IDEmisorFactura.Item).IDType;
                                }
                                else if (r.IDFactura.IDEmisorFactura.NIFInstantiated)
                                {
                                    // For a NIF, the string is stored both in Item and in NIF, so
                                    // code that reads either one sees the same value.
                                    r.IDFactura.IDEmisorFactura.Item = linea.IDFactura.IDEmisorFactura.Item;
                                    r.IDFactura.IDEmisorFactura.NIF = (string)linea.IDFactura.IDEmisorFactura.Item;
                                }
                            }
                        }
                        // Lines are added in the same order they appear in the reply.
                        new_respuesta.RespuestaLinea.Add(r);
                    }
                }
            }

            return new_respuesta;
        }
    }
}
