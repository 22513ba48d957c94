using System.Linq;

using SiiSpainInterfaces = CallaBex.SII.Interfaces;
using SpainDomain = CallaBex.SII.Domain.Entities;
using SpainInterfaces = CallaBex.SII.Interfaces.Entities;
using SpainWebRefInfra = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias.Respuesta
{
    /// <summary>
    /// Maps the reply to an intra-community operation batch submission in both directions. Only
    /// parts flagged as instantiated on the domain side, or non-null on the web-service side, are
    /// copied.
    /// </summary>
    public class IntracomunitariasAltaRespuestaMapper : IntracomunitariasRespuestaMapper<SpainInterfaces.Intracomunitarias.Alta.Respuesta.IRespuestaAltaIntracomunitarias, SpainWebRefInfra.RespuestaLROComunitariasType>
    {
        #region Constructors
        public IntracomunitariasAltaRespuestaMapper(SiiSpainInterfaces.ISiiConfig config) : base(config) { }
        #endregion

        #region Domain To Infra
        public override SpainWebRefInfra.RespuestaLROComunitariasType MapDomainToInfra(SpainInterfaces.Intracomunitarias.Alta.Respuesta.IRespuestaAltaIntracomunitarias respuesta)
        {

            SpainWebRefInfra.RespuestaLROComunitariasType infraRespuesta = new SpainWebRefInfra.RespuestaLROComunitariasType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,

            };

            // When CabeceraInstantiated is false, the header stays null. The same applies to
            // DatosPresentacion and RespuestaLinea.
            if (respuesta.CabeceraInstantiated)
            {
                infraRespuesta.Cabecera = new SpainWebRefInfra.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion
                };
                // A configured version in _iDVersionSii overrides the one in the reply. Otherwise
                // the enum is converted by name, so the two VersionSiiType enums must keep
                // matching member names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infraRespuesta.Cabecera.IDVersionSii = GetCode<SpainWebRefInfra.VersionSiiType>(_iDVersionSii);
                else
                    infraRespuesta.Cabecera.IDVersionSii = (SpainWebRefInfra.VersionSiiType)System.Enum.Parse(typeof(SpainWebRefInfra.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    infraRespuesta.Cabecera.Titular = new SpainWebRefInfra.PersonaFisicaJuridicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (respuesta.DatosPresentacionInstantiated)
            {
                infraRespuesta.DatosPresentacion = new SpainWebRefInfra.DatosPresentacionType()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count and filled by position, so every item in the list
                // takes exactly one slot. An empty list gives an empty array, not null.
                infraRespuesta.RespuestaLinea = new SpainWebRefInfra.RespuestaComunitariaType[respuesta.RespuestaLinea.Count];

                int i = 0;
                // ToList iterates over a copy, yet the loop still writes flags back onto each
                // item.
                foreach (SpainDomain.Respuesta.RespuestaFactura item in respuesta.RespuestaLinea.ToList())
                {
                    SpainWebRefInfra.RespuestaComunitariaType infraRespuestaLinea = new SpainWebRefInfra.RespuestaComunitariaType()
                    {
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        CSV = item.CSV,
                        RefExterna = item.RefExterna
                    };

                    if (item.RegistroDuplicadoInstantiated)
                    {
                        infraRespuestaLinea.RegistroDuplicado = new SpainWebRefInfra.RegistroDuplicadoType()
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }

                    if (item.IDFacturaInstantiated)
                    {
                        infraRespuestaLinea.IDFactura = new SpainWebRefInfra.IDFacturaComunitariaType()
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            infraRespuestaLinea.IDFactura.IDEmisorFactura = new SpainWebRefInfra.IDFacturaComunitariaTypeIDEmisorFactura()
                            {
                                NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // IDOtroInstantiated and NIFInstantiated on the source item are
                            // overwritten here from its own data, so this mapping changes the
                            // domain object it reads. A null IDOtro leaves IDOtroInstantiated
                            // false, so the NIF choice can still apply.
                            item.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.IDOtro != null && item.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            item.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.NIF != null;

                            // IDOtro wins over NIF: when both are present only the IDOtro choice
                            // is written, because Item holds a single value.
                            if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                infraRespuestaLinea.IDFactura.IDEmisorFactura.Item = new SpainWebRefInfra.IDOtroType();

                                ((SpainWebRefInfra.IDOtroType)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // CodigoPais is copied only when flagged as specified, so that the
                                // flag and the value stay consistent for serialization.
                                if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((SpainWebRefInfra.IDOtroType)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPais = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }
                                ((SpainWebRefInfra.IDOtroType)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).ID = item.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((SpainWebRefInfra.IDOtroType)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).IDType = item.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // A plain string in Item stands for the NIF choice;
                                // MapInfraToDomain tells the two choices apart by the runtime type
                                // of Item.
                                infraRespuestaLinea.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }
                    infraRespuesta.RespuestaLinea[i++] = infraRespuestaLinea;
                }

            }

            return infraRespuesta;

        }

        #endregion

        #region Infra to Domain
        public override SpainInterfaces.Intracomunitarias.Alta.Respuesta.IRespuestaAltaIntracomunitarias MapInfraToDomain(SpainWebRefInfra.RespuestaLROComunitariasType respuesta)
        {

            SpainDomain.Intracomunitarias.Alta.Respuesta.RespuestaAltaIntracomunitarias result = new SpainDomain.Intracomunitarias.Alta.Respuesta.RespuestaAltaIntracomunitarias()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio

            };
            // Every Instantiated flag is derived from null checks on the reply, so a missing
            // element maps to a false flag and a null member rather than to an empty object.
            result.CabeceraInstantiated = respuesta.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new SpainDomain.Suministro.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion
                };

                // Same rule as in MapDomainToInfra: the configured version comes first, and
                // conversion by name throws on a name missing from the domain enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<SiiSpainInterfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (SiiSpainInterfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(SiiSpainInterfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                result.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The holder from the reply always maps as a NIF identity and never as IDOtro.
                    result.Cabecera.Titular = new SpainDomain.PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            result.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (result.DatosPresentacionInstantiated)
            {
                result.DatosPresentacion = new SpainDomain.DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            // A null RespuestaLinea leaves the flag false and the list unset. An empty array gives
            // an empty list.
            result.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (result.RespuestaLineaInstantiated)
            {
                result.RespuestaLinea = new SpainDomain.Respuesta.RespuestaFacturaList();
                foreach (SpainWebRefInfra.RespuestaComunitariaType item in respuesta.RespuestaLinea)
                {
                    SpainDomain.Respuesta.RespuestaFactura infraRespuestaLinea = new SpainDomain.Respuesta.RespuestaFactura()
                    {
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        CSV = item.CSV,
                        RefExterna = item.RefExterna
                    };

                    infraRespuestaLinea.RegistroDuplicadoInstantiated = item.RegistroDuplicado != null;
                    if (infraRespuestaLinea.RegistroDuplicadoInstantiated)
                    {
                        infraRespuestaLinea.RegistroDuplicado = new SpainDomain.Estado()
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }

                    infraRespuestaLinea.IDFacturaInstantiated = item.IDFactura != null;
                    if (infraRespuestaLinea.IDFacturaInstantiated)
                    {
                        infraRespuestaLinea.IDFactura = new SpainDomain.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        infraRespuestaLinea.IDFactura.IDEmisorFacturaInstantiated = item.IDFactura.IDEmisorFactura != null;
                        if (infraRespuestaLinea.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            infraRespuestaLinea.IDFactura.IDEmisorFactura = new SpainDomain.Factura.IDEmisorFactura();
                            // The choice between IDOtro and NIF is decided by the runtime type of
                            // Item. If Item is null or of another type, both flags stay false and
                            // the issuer ends up with only an empty identity.
                            infraRespuestaLinea.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.Item is SpainWebRefInfra.IDOtroType;
                            infraRespuestaLinea.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.Item is string;

                            if (infraRespuestaLinea.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is set first and IDOtro is then read back through it, so
                                // this relies on IDOtro exposing Item as an IDOtro. That order
                                // must stay.
                                infraRespuestaLinea.IDFactura.IDEmisorFactura.Item = new SpainDomain.Factura.IDOtro();

                                infraRespuestaLinea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((SpainWebRefInfra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (infraRespuestaLinea.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((SpainDomain.Factura.IDOtro)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).CodigoPais = ((SpainWebRefInfra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }
                                ((SpainDomain.Factura.IDOtro)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).ID = ((SpainWebRefInfra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).ID;
                                ((SpainDomain.Factura.IDOtro)infraRespuestaLinea.IDFactura.IDEmisorFactura.Item).IDType = ((SpainWebRefInfra.IDOtroType)item.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (infraRespuestaLinea.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Both Item and NIF receive the same string, so whichever member
                                // the rest of the domain reads, it finds the NIF.
                                infraRespuestaLinea.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.Item;
                                infraRespuestaLinea.IDFactura.IDEmisorFactura.NIF = (string)item.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }
                    result.RespuestaLinea.Add(infraRespuestaLinea);
                }
            }
            return result;
        }
        #endregion

    }
}
