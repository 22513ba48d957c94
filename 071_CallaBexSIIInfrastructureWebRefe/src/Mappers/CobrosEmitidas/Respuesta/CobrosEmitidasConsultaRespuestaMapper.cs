/*
 * Converts the service response to a query of issued collections between the domain interface
 * IRespuestaConsultaCobrosEmitidas and the Gipuzkoa web-service type RespuestaConsultaCobrosType,
 * in both directions. The paging indicator and query result are always copied, and the paging key
 * only when its Specified flag is set. The header, the queried invoice identifier and the result
 * records are copied only when present. Going out, the domain's Instantiated flags decide this;
 * coming in, null checks on the service object decide it and set those flags. The header version
 * follows the inherited _iDVersionSii when non-empty, otherwise the source header's value matched
 * by enum member name.
 */
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta.CobrosEmitidas;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
using System;
using System.Linq;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using InfraVersionSiiType = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas.VersionSiiType;
using VersionSiiType = CallaBex.SII.Interfaces.Enum.VersionSiiType;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.CobrosEmitidas.Respuesta
{
    public class CobrosEmitidasConsultaRespuestaMapper : MapperBase<IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>
    {
        public CobrosEmitidasConsultaRespuestaMapper(ISiiConfig config) : base(config) { }

        #region Public Methods

        /// <summary>
        /// Builds the outgoing query response. Sections whose flags are false stay null in the
        /// result.
        /// </summary>
        public override RespuestaConsultaCobrosType MapDomainToInfra(IRespuestaConsultaCobrosEmitidas respuesta)
        {
            RespuestaConsultaCobrosType result;
            result = new RespuestaConsultaCobrosType()
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if (respuesta.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraConsultaSii();
                // A configured version wins. Otherwise the domain enum is converted by member name
                // with Enum.Parse, which throws ArgumentException when the infrastructure enum has
                // no member of that name.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<InfraVersionSiiType>(this._iDVersionSii);
                else result.Cabecera.IDVersionSii = (InfraVersionSiiType)Enum.Parse(typeof(InfraVersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // The holder type used here carries NIF and NombreRazon only, so this class maps
                // no representative NIF in either direction.
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    result.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.IDFacturaInstantiated)
            {
                result.IDFactura = new IDFacturaExpedidaBCType()
                {
                    NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
                    FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor,
                };
                // The issuer is built only when its own flag is set, so an invoice identifier can
                // be mapped without an issuer.
                if (respuesta.IDFactura.IDEmisorFacturaInstantiated)
                {
                    result.IDFactura.IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura()
                    {
                        NIF = respuesta.IDFactura.IDEmisorFactura.NIF
                    };
                }
            }
            // The Specified flag is copied first, and the key itself only when the flag is true.
            // An unspecified key leaves ClavePaginacion at the type's default.
            result.ClavePaginacionSpecified = respuesta.ClavePaginacionSpecified;
            if (result.ClavePaginacionSpecified)
            {
                result.ClavePaginacion = @respuesta.ClavePaginacion;
            }

            if (respuesta.RegistroRespuestaConsultaCobrosInstantiated)
            {
                // The array length equals Count, and i fills it in list order. With two records,
                // slots 0 and 1 are filled.
                result.RegistroRespuestaConsultaCobros = new RegistroRespuestaConsultaCobrosType[respuesta.RegistroRespuestaConsultaCobros.Count];
                int i = 0;
                foreach (RespuestaConsultaCobrosEmitida consulta in respuesta.RegistroRespuestaConsultaCobros.ToList())
                {
                    // A record object is created for every source entry, even one with neither
                    // payment data nor filing data. The array therefore keeps one element per
                    // record, with both sections null in that case.
                    RegistroRespuestaConsultaCobrosType RespuestaActual = new RegistroRespuestaConsultaCobrosType();
                    // Payment data is copied field by field: date, amount, means, and account or
                    // means.
                    if (consulta.DatosCobroInstantiated)
                    {
                        RespuestaActual.DatosCobro = new DatosPagoCobroType()
                        {
                            Fecha = consulta.DatosCobro.Fecha,
                            Importe = consulta.DatosCobro.Importe,
                            Medio = consulta.DatosCobro.Medio,
                            Cuenta_O_Medio = consulta.DatosCobro.Cuenta_O_Medio
                        };
                    }

                    if (consulta.DatosPresentacionInstantiated)
                    {
                        // The per-record CSV is written out here, and the reverse mapping reads
                        // it back.
                        RespuestaActual.DatosPresentacion = new DatosPresentacion2Type()
                        {
                            CSV = consulta.DatosPresentacion.CSV,
                            NIFPresentador = consulta.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = consulta.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    result.RegistroRespuestaConsultaCobros[i++] = RespuestaActual;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the domain query response. Every Instantiated flag is set from a null check on
        /// the service object before the matching section is read.
        /// </summary>
        public override IRespuestaConsultaCobrosEmitidas MapInfraToDomain(RespuestaConsultaCobrosType respuesta)
        {
            IRespuestaConsultaCobrosEmitidas result;

            // RespuestaConsultaCobrosEmitidas is the concrete type returned through the interface.
            result = new RespuestaConsultaCobrosEmitidas()
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            result.CabeceraInstantiated = respuesta.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // Uses the same version precedence as the outgoing direction, parsing the
                // infrastructure member name into the domain enum.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<VersionSiiType>(this._iDVersionSii);
                else result.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                result.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The holder is marked as NIF-identified, and the NIF is stored in both Item
                    // and NIF.
                    result.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                    };
                }
            }

            result.IDFacturaInstantiated = respuesta.IDFactura != null;
            if (result.IDFacturaInstantiated)
            {
                result.IDFactura = new IDFactura()
                {
                    NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
                    FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor,
                };
                // The issuer flag follows its own null check, so an identifier can arrive without
                // an issuer and keep IDEmisorFacturaInstantiated false.
                result.IDFactura.IDEmisorFacturaInstantiated = respuesta.IDFactura.IDEmisorFactura != null;
                if (result.IDFactura.IDEmisorFacturaInstantiated)
                {
                    // The issuer is likewise marked NIF-identified, with the NIF in both Item and
                    // NIF.
                    result.IDFactura.IDEmisorFactura = new IDEmisorFactura()
                    {
                        NIFInstantiated = true,
                        IDOtroInstantiated = false,
                        Item = respuesta.IDFactura.IDEmisorFactura.NIF,
                        NIF = respuesta.IDFactura.IDEmisorFactura.NIF
                    };
                }
            }

            // The paging key is handled as in the outgoing direction: the flag first, and the
            // value only when the flag is true.
            result.ClavePaginacionSpecified = respuesta.ClavePaginacionSpecified;
            if (result.ClavePaginacionSpecified)
            {
                result.ClavePaginacion = @respuesta.ClavePaginacion;
            }

            result.RegistroRespuestaConsultaCobrosInstantiated = respuesta.RegistroRespuestaConsultaCobros != null;
            if (result.RegistroRespuestaConsultaCobrosInstantiated)
            {
                // Records are appended in the order the service returned them, one domain entry
                // per service record.
                result.RegistroRespuestaConsultaCobros = new RespuestaConsultaCobrosEmitidaList();

                foreach (RegistroRespuestaConsultaCobrosType consulta in respuesta.RegistroRespuestaConsultaCobros)
                {
                    RespuestaConsultaCobrosEmitida RespuestaActual = new RespuestaConsultaCobrosEmitida();
                    // Each section of a record gets its own flag, so a record can hold payment
                    // data without filing data, or the reverse.
                    RespuestaActual.DatosCobroInstantiated = consulta.DatosCobro != null;
                    if (RespuestaActual.DatosCobroInstantiated)
                    {
                        RespuestaActual.DatosCobro = new DatosPagoCobro()
                        {
                            Fecha = consulta.DatosCobro.Fecha,
                            Importe = consulta.DatosCobro.Importe,
                            Medio = consulta.DatosCobro.Medio,
                            Cuenta_O_Medio = consulta.DatosCobro.Cuenta_O_Medio
                        };
                    }

                    RespuestaActual.DatosPresentacionInstantiated = consulta.DatosPresentacion != null;
                    if (RespuestaActual.DatosPresentacionInstantiated)
                    {
                        // The per-record CSV from the service is carried into the domain filing
                        // data.
                        RespuestaActual.DatosPresentacion = new DatosPresentacion()
                        {
                            CSV = consulta.DatosPresentacion.CSV,
                            NIFPresentador = consulta.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = consulta.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    result.RegistroRespuestaConsultaCobros.Add(RespuestaActual);
                }
            }
            return result;
        }
        #endregion
    }
}
