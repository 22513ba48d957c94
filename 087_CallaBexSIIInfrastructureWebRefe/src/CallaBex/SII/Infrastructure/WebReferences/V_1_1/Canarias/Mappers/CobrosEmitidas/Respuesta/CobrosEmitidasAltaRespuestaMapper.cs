// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/CobrosEmitidas/Respuesta/CobrosEmitidasAltaRespuestaMapper.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.PagosCobros;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using System;
using System.Linq;
using InfraVersionSiiType = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas.VersionSiiType;
using VersionSiiType = CallaBex.SII.Interfaces.Enum.VersionSiiType;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas.Respuesta
{
    /// <summary>
    /// Maps the reply to a submission of collections on issued invoices, in both directions between
    /// the domain reply and the service's reply type.
    /// </summary>
    public class CobrosEmitidasAltaRespuestaMapper : MapperBase<IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType>
    {
        public CobrosEmitidasAltaRespuestaMapper(ISiiConfig config) : base(config) { }

        #region Public Methods

        public override RespuestaLRCobrosEmitidasType MapDomainToInfra(IRespuestaCobrosEmitidas respuesta)
        {
            RespuestaLRCobrosEmitidasType result;

            result = new RespuestaLRCobrosEmitidasType()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            if (respuesta.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSiiCobrosPagos();
                // A configured version string takes precedence over the version carried in the
                // reply; the enum parse by name only succeeds when both enums share the member
                // name, otherwise it throws.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<InfraVersionSiiType>(this._iDVersionSii);
                else result.Cabecera.IDVersionSii = (InfraVersionSiiType)Enum.Parse(typeof(InfraVersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());


                if (respuesta.Cabecera.TitularInstantiated)
                {
                    result.Cabecera.Titular = new PersonaFisicaJuridicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                result.DatosPresentacion = new DatosPresentacionType()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count before the loop, so the list must not change while
                // it is being copied or the index will fall short or overrun.
                result.RespuestaLinea = new RespuestaExpedidaCobroType[respuesta.RespuestaLinea.Count];

                int i = 0;

                foreach (RespuestaFactura rfact in respuesta.RespuestaLinea.ToList())
                {
                    RespuestaExpedidaCobroType RespuestaActual = new RespuestaExpedidaCobroType()
                    {
                        EstadoRegistro = rfact.EstadoRegistro,
                        CodigoErrorRegistro = rfact.CodigoErrorRegistro,
                        DescripcionErrorRegistro = rfact.DescripcionErrorRegistro
                    };

                    // IDEmisorFactura is read without its own Instantiated check, so an identifier
                    // flagged as present must also carry an issuer or this throws.
                    if (rfact.IDFacturaInstantiated)
                        RespuestaActual.IDFactura = new IDFacturaExpedidaBCType()
                        {
                            NumSerieFacturaEmisor = rfact.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = rfact.IDFactura.FechaExpedicionFacturaEmisor,
                            IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura()
                            {
                                NIF = rfact.IDFactura.IDEmisorFactura.NIF,
                            }
                        };

                    result.RespuestaLinea[i++] = RespuestaActual;
                }
            }
            return result;
        }

        /// <summary>
        /// Each optional block sets its Instantiated flag from a null check on the service type, so
        /// callers can tell an absent element from an empty one.
        /// </summary>
        public override IRespuestaCobrosEmitidas MapInfraToDomain(RespuestaLRCobrosEmitidasType respuesta)
        {
            IRespuestaCobrosEmitidas result;

            result = new RespuestaPagosCobros()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            result.CabeceraInstantiated = respuesta.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSii();
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<VersionSiiType>(this._iDVersionSii);
                else result.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // The holder is always mapped as identified by NIF; the service type carries no
                // alternative identifier here.
                result.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    result.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                    };
                }
            }

            result.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (result.DatosPresentacionInstantiated)
            {
                result.DatosPresentacion = new DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // An element present but holding no lines yields an empty list with the flag set, not
            // a missing list.
            result.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (result.RespuestaLineaInstantiated)
            {
                result.RespuestaLinea = new RespuestaFacturaList();

                foreach (RespuestaExpedidaCobroType RespuestaActual in respuesta.RespuestaLinea)
                {
                    RespuestaFactura rfact = new RespuestaFactura()
                    {
                        EstadoRegistro = RespuestaActual.EstadoRegistro,
                        CodigoErrorRegistro = RespuestaActual.CodigoErrorRegistro,
                        DescripcionErrorRegistro = RespuestaActual.DescripcionErrorRegistro
                    };
                    rfact.IDFacturaInstantiated = RespuestaActual.IDFactura != null;
                    if (rfact.IDFacturaInstantiated)
                    {
                        rfact.IDFactura = new IDFactura()
                        {
                            NumSerieFacturaEmisor = RespuestaActual.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = RespuestaActual.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        rfact.IDFactura.IDEmisorFacturaInstantiated = RespuestaActual.IDFactura.IDEmisorFactura != null;
                        if (rfact.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            // Item is filled with the same NIF as NIF so both forms of the issuer
                            // identifier agree.
                            rfact.IDFactura.IDEmisorFactura = new IDEmisorFactura()
                            {
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = RespuestaActual.IDFactura.IDEmisorFactura.NIF,
                                Item = RespuestaActual.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    result.RespuestaLinea.Add(rfact);
                }
            }

            return result;
        }
        #endregion
    }
}
