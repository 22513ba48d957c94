/*
 * Converts a query response about received invoices, in both directions, between the domain model
 * (IRespuestaConsultaFacturasRecibidas) and the web-service proxy type
 * RespuestaConsultaLRFacturasRecibidasType. MapDomainToInfra walks the domain tree and builds a
 * proxy tree, and MapInfraToDomain does the reverse. Every optional branch has a guard: a
 * domain-side XxxInstantiated flag, or a null check on the proxy side. A scalar with an
 * XxxSpecified companion is copied only when that flag is true. Both methods pick the header
 * version by the same rule, using the inherited _iDVersionSii field when it holds text. Only the
 * infra-to-domain direction reads the article 25 data.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas;

using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;

using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Enum;


namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Specialises MapperBase for the domain interface and the proxy response type. GetCode and the
    /// _iDVersionSii field are used by both overrides but are not declared in this class, so they
    /// come from the base.
    /// </summary>
    public class FacturasRecibidasConsultaRespuestaMapper : MapperBase<IRespuestaConsultaFacturasRecibidas, RespuestaConsultaLRFacturasRecibidasType>
    {
        /// <summary>
        /// Holds no fields of its own; the config goes straight to MapperBase.
        /// </summary>
        public FacturasRecibidasConsultaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Builds a new proxy response from the domain response, top-down: plain scalars, then
        /// header, tax period and the invoice records. Each branch is copied only when its
        /// Instantiated flag is set, so a false flag leaves that proxy branch null even if the
        /// domain object holds data. The method also writes back to its input. For every issuer and
        /// counterpart it recomputes IDOtroInstantiated and NIFInstantiated from the actual values,
        /// so callers see those flags changed after the call.
        /// </summary>
        public override RespuestaConsultaLRFacturasRecibidasType MapDomainToInfra(IRespuestaConsultaFacturasRecibidas respuesta)
        {
            // IndicadorPaginacion and ResultadoConsulta have no guard and are copied even when
            // every optional branch below is skipped.
            var respuestaWs = new RespuestaConsultaLRFacturasRecibidasType
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            // respuesta.Cabecera is read only inside this guard. A false flag with a null Cabecera
            // is harmless. A true flag with a null Cabecera throws NullReferenceException, at the
            // Enum.Parse branch or at the Titular check.
            if (respuesta.CabeceraInstantiated)
            {

                // The namespace is written out because Domain.Entities.Consulta, also imported,
                // defines its own CabeceraConsultaSii, and the short name would be ambiguous.
                respuestaWs.Cabecera = new CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.CabeceraConsultaSii();

                // When _iDVersionSii holds text, the configured version wins and the domain
                // header's IDVersionSii is ignored; GetCode is given that text and the proxy enum
                // type. Only when it is null or empty is the domain value used. It is translated
                // by name: its ToString() result is parsed into the proxy VersionSiiType, and
                // Enum.Parse throws ArgumentException if the proxy enum has no member with that
                // name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaWs.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType>(_iDVersionSii);
                else
                    respuestaWs.Cabecera.IDVersionSii = (CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // Only NIF and NombreRazon are carried over to the proxy titular; nothing else on
                // the domain titular is read.
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    respuestaWs.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // The domain calls this block PeriodoImpositivo and the proxy calls it
            // PeriodoLiquidacion; Ejercicio and Periodo are copied unchanged.
            if (respuesta.PeriodoImpositivoInstantiated)
            {
                
                respuestaWs.PeriodoLiquidacion = new RespuestaConsultaLRFacturasTypePeriodoLiquidacion
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }

            // Each domain record becomes one entry of the proxy array. An empty domain list gives
            // a zero-length array, not null, because the guard tests only the flag.
            if (respuesta.RespuestaConsultaLrFacturasRecibidasInstantiated)
            {
                
                // The array length comes from Count, taken before the list is enumerated, and i
                // fills it in list order. With 3 records, i takes 0, 1 and 2 and ends at 3, the
                // array length.
                respuestaWs.RegistroRespuestaConsultaLRFacturasRecibidas = new RegistroRespuestaConsultaRecibidasType[respuesta.RespuestaConsultaLrFacturasRecibidas.Count];
                var i = 0;
                // ToList() enumerates the list into a snapshot before the loop starts. The loop
                // variable is typed as the concrete RespuestaConsultaFacturaRecibida. If the list
                // holds elements of another type, the cast that foreach inserts throws
                // InvalidCastException.
                foreach (RespuestaConsultaFacturaRecibida regRespuesta in respuesta.RespuestaConsultaLrFacturasRecibidas.ToList())
                {
                    // Starts empty. Each block below fills one branch of this record, and skipped
                    // branches stay null.
                    var regRespuestaWs = new RegistroRespuestaConsultaRecibidasType();

                    if (regRespuesta.IDFacturaInstantiated)
                    {
                        // NumSerieFacturaEmisor, NumSerieFacturaEmisorResumenFin and
                        // FechaExpedicionFacturaEmisor are copied with no flags of their own.
                        regRespuestaWs.IDFactura = new IDFacturaRecibidaType
                        {
                            NumSerieFacturaEmisor = regRespuesta.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = regRespuesta.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = regRespuesta.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        // The issuer is a choice element: its Item carries either an IDOtroType
                        // object or the NIF as a plain string.
                        if (regRespuesta.IDFactura.IDEmisorFacturaInstantiated)
                        {

                            // The issuer object exists from here on, even if neither identity
                            // below is filled in.
                            regRespuestaWs.IDFactura.IDEmisorFactura = new IDFacturaRecibidaTypeIDEmisorFactura();

                            // These two lines overwrite the input's flags instead of trusting
                            // them, so the caller's settings are replaced by what the data holds.
                            // IDOtro counts only when the object exists and its ID is non-null.
                            // NIF counts only when it is non-null.
                            regRespuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated = regRespuesta.IDFactura.IDEmisorFactura.IDOtro != null && regRespuesta.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            regRespuesta.IDFactura.IDEmisorFactura.NIFInstantiated = regRespuesta.IDFactura.IDEmisorFactura.NIF != null;

                            // IDOtro takes precedence. If IDOtro has an ID and NIF is also set,
                            // Item gets an IDOtroType and the NIF is not written at all. If
                            // neither is present, Item stays null.
                            if (regRespuesta.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // A new IDOtroType is stored in Item and then filled through casts
                                // of Item. Those casts cannot fail, because Item was just given
                                // that type.
                                regRespuestaWs.IDFactura.IDEmisorFactura.Item =
                                    new IDOtroType(); 

                                ((IDOtroType)regRespuestaWs.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified =
                                    regRespuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;

                                // CodigoPais is copied only under its flag. Otherwise the proxy
                                // keeps its default, and the CodigoPaisSpecified copied just above
                                // is false too.
                                if (regRespuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)regRespuestaWs.IDFactura.IDEmisorFactura.Item).CodigoPais =
                                        regRespuesta.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((IDOtroType)regRespuestaWs.IDFactura.IDEmisorFactura.Item).ID =
                                    regRespuesta.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)regRespuestaWs.IDFactura.IDEmisorFactura.Item).IDType =
                                    regRespuesta.IDFactura.IDEmisorFactura.IDOtro.IDType;

                            }
                            else if (regRespuesta.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // For the NIF case Item holds the NIF string itself, which
                                // MapInfraToDomain later recognises with an is-string test.
                                regRespuestaWs.IDFactura.IDEmisorFactura.Item =
                                    regRespuesta.IDFactura.IDEmisorFactura.NIF;
                            }

                        }
                    }

                    // Scalars and every XxxSpecified flag go in through the initializer. Each
                    // value guarded by one of those flags is copied later, and only when its flag
                    // is true, so an unset flag leaves the proxy value at its default.
                    if (regRespuesta.DatosFacturaRecibidaInstantiated)
                    {
                        regRespuestaWs.DatosFacturaRecibida = new FacturaRespuestaRecibidaType
                        {
                            FechaRegContable = regRespuesta.DatosFacturaRecibida.FechaRegContable,
                            CuotaDeducible = regRespuesta.DatosFacturaRecibida.CuotaDeducible,
                            Pagos = regRespuesta.DatosFacturaRecibida.Pagos,
                            TipoFactura = regRespuesta.DatosFacturaRecibida.TipoFactura,
                            TipoRectificativaSpecified = regRespuesta.DatosFacturaRecibida.TipoRectificativaSpecified,
                            FechaOperacion = regRespuesta.DatosFacturaRecibida.FechaOperacion,
                            ClaveRegimenEspecialOTrascendencia = regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendencia,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = regRespuesta.DatosFacturaRecibida.NumRegistroAcuerdoFacturacion,
                            ImporteTotal = regRespuesta.DatosFacturaRecibida.ImporteTotal,
                            BaseImponibleACoste = regRespuesta.DatosFacturaRecibida.BaseImponibleACoste,
                            DescripcionOperacion = regRespuesta.DatosFacturaRecibida.DescripcionOperacion,
                            RefExterna = regRespuesta.DatosFacturaRecibida.RefExterna,
                            MacrodatoSpecified = regRespuesta.DatosFacturaRecibida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = regRespuesta.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73Specified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = regRespuesta.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                        };

                        // This block and the next two follow one rule: the Specified flag already
                        // in the initializer decides whether its value is copied.
                        if (regRespuesta.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia =
                                regRespuesta.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        if (regRespuesta.DatosFacturaRecibida.MacrodatoSpecified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.Macrodato =
                                regRespuesta.DatosFacturaRecibida.Macrodato;
                        }

                        if (regRespuesta.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73 =
                                regRespuesta.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73;
                        }

                        // The breakdown holds two independent arrays, InversionSujetoPasivo and
                        // DesgloseIVA. Each is built only when its own flag is set, so one can be
                        // null while the other is filled.
                        if (regRespuesta.DatosFacturaRecibida.DesgloseFacturaInstantiated)
                        {
                            regRespuestaWs.DatosFacturaRecibida.DesgloseFactura = new DesgloseFacturaRecibidasType();

                            if (regRespuesta.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivoInstantiated)
                            {
                                // Same sizing pattern as the record array: the length comes from
                                // Count, and j advances once per element. Each j is declared in
                                // its own block, so the counters of different arrays never share a
                                // value.
                                regRespuestaWs.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo = new DetalleIVARecibida2Type[regRespuesta.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo.Count];
                                var j = 0;
                                foreach (var det in regRespuesta.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo.ToList())
                                {
                                    // DetalleIVARecibida2Type gets five fields. Unlike DesgloseIVA
                                    // entries, it gets no REAGYP compensation fields and no
                                    // BienInversion.
                                    var detWs = new DetalleIVARecibida2Type
                                    {
                                        BaseImponible = det.BaseImponible,
                                        CuotaRecargoEquivalencia = det.CuotaRecargoEquivalencia,
                                        CuotaSoportada = det.CuotaSoportada,
                                        TipoImpositivo = det.TipoImpositivo,
                                        TipoRecargoEquivalencia = det.TipoRecargoEquivalencia
                                    };
                                    regRespuestaWs.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo[j++] = detWs;
                                }
                            }

                            if (regRespuesta.DatosFacturaRecibida.DesgloseFactura.DesgloseIVAInstantiated)
                            {
                                // The array length comes from Count and j restarts at zero for
                                // this array.
                                regRespuestaWs.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA = new DetalleIVARecibidaType[regRespuesta.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA.Count];
                                var j = 0;
                                foreach (var det in regRespuesta.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA.ToList())
                                {
                                    // These entries get the full field set, including
                                    // ImporteCompensacionREAGYP, PorcentCompensacionREAGYP and
                                    // BienInversion.
                                    var detWs = new DetalleIVARecibidaType
                                    {
                                        BaseImponible = det.BaseImponible,
                                        CuotaRecargoEquivalencia = det.CuotaRecargoEquivalencia,
                                        CuotaSoportada = det.CuotaSoportada,
                                        ImporteCompensacionREAGYP = det.ImporteCompensacionREAGYP,
                                        PorcentCompensacionREAGYP = det.PorcentCompensacionREAGYP,
                                        TipoImpositivo = det.TipoImpositivo,
                                        TipoRecargoEquivalencia = det.TipoRecargoEquivalencia,
                                        BienInversion = det.BienInversion
                                    };
                                    regRespuestaWs.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA[j++] = detWs;
                                }
                            }
                        }

                        // EntidadSucedida maps to the same proxy type as the header titular and
                        // carries only NIF and NombreRazon.
                        if (regRespuesta.DatosFacturaRecibida.EntidadSucedidaInstantiated)
                        {
                            regRespuestaWs.DatosFacturaRecibida.EntidadSucedida =
                                new PersonaFisicaJuridicaUnicaESType
                                {
                                    NIF = regRespuesta.DatosFacturaRecibida.EntidadSucedida.NIF,
                                    NombreRazon = regRespuesta.DatosFacturaRecibida.EntidadSucedida.NombreRazon
                                };
                        }

                        // Contraparte uses the same choice-element handling as the issuer.
                        // NIFRepresentante and NombreRazon are copied whenever the block exists,
                        // and Item comes from IDOtro or NIF.
                        if (regRespuesta.DatosFacturaRecibida.ContraparteInstantiated)
                        {
                            regRespuestaWs.DatosFacturaRecibida.Contraparte = new PersonaFisicaJuridicaType
                            {
                                NIFRepresentante = regRespuesta.DatosFacturaRecibida.Contraparte.NIFRepresentante,
                                NombreRazon = regRespuesta.DatosFacturaRecibida.Contraparte.NombreRazon
                            };

                            // Again the input's flags are overwritten from the data before they
                            // are tested. IDOtro needs both the object and its ID to be non-null.
                            regRespuesta.DatosFacturaRecibida.Contraparte.IDOtroInstantiated = regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro != null && regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.ID != null;
                            regRespuesta.DatosFacturaRecibida.Contraparte.NIFInstantiated = regRespuesta.DatosFacturaRecibida.Contraparte.NIF != null;

                            // IDOtro wins over NIF. With neither present, Contraparte.Item stays
                            // null while Contraparte itself exists.
                            if (regRespuesta.DatosFacturaRecibida.Contraparte.IDOtroInstantiated)
                            {
                                // The casts below cannot fail, because Item has just been given a
                                // new IDOtroType.
                                regRespuestaWs.DatosFacturaRecibida.Contraparte.Item = new IDOtroType();

                                ((IDOtroType)regRespuestaWs.DatosFacturaRecibida.Contraparte.Item).CodigoPaisSpecified = regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.CodigoPaisSpecified;

                                if (regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)regRespuestaWs.DatosFacturaRecibida.Contraparte.Item).CodigoPais = regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.CodigoPais;
                                }

                                ((IDOtroType)regRespuestaWs.DatosFacturaRecibida.Contraparte.Item).ID = regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.ID;
                                ((IDOtroType)regRespuestaWs.DatosFacturaRecibida.Contraparte.Item).IDType = regRespuesta.DatosFacturaRecibida.Contraparte.IDOtro.IDType;
                            }
                            else if (regRespuesta.DatosFacturaRecibida.Contraparte.NIFInstantiated)
                            {
                                // Item holds the NIF string itself, matching the is-string test in
                                // MapInfraToDomain.
                                regRespuestaWs.DatosFacturaRecibida.Contraparte.Item = regRespuesta.DatosFacturaRecibida.Contraparte.NIF;
                            }
                        }


                        // TipoRectificativa is copied only under its flag, which the initializer
                        // already copied.
                        if (regRespuesta.DatosFacturaRecibida.TipoRectificativaSpecified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.TipoRectificativa = regRespuesta.DatosFacturaRecibida.TipoRectificativa;
                        }

                        // FacturasAgrupadas and FacturasRectificadas both become IDFacturaARType
                        // arrays with only number and issue date. Each gets its own j counter,
                        // sized from its own Count.
                        if (regRespuesta.DatosFacturaRecibida.FacturasAgrupadasInstantiated)
                        {

                            regRespuestaWs.DatosFacturaRecibida.FacturasAgrupadas = new IDFacturaARType[regRespuesta.DatosFacturaRecibida.FacturasAgrupadas.Count];
                            var j = 0;
                            foreach (var idAr in regRespuesta.DatosFacturaRecibida.FacturasAgrupadas.ToList())
                            {
                                var idArWs = new IDFacturaARType
                                {
                                    FechaExpedicionFacturaEmisor = idAr.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = idAr.NumSerieFacturaEmisor
                                };
                                regRespuestaWs.DatosFacturaRecibida.FacturasAgrupadas[j++] = idArWs;
                            }
                        }

                        if (regRespuesta.DatosFacturaRecibida.FacturasRectificadasInstantiated)
                        {

                            // Same pattern as FacturasAgrupadas, applied to the rectified invoice
                            // list.
                            regRespuestaWs.DatosFacturaRecibida.FacturasRectificadas = new IDFacturaARType[regRespuesta.DatosFacturaRecibida.FacturasRectificadas.Count];
                            var j = 0;
                            foreach (var idAr in regRespuesta.DatosFacturaRecibida.FacturasRectificadas.ToList())
                            {
                                var idArWs = new IDFacturaARType
                                {
                                    FechaExpedicionFacturaEmisor = idAr.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = idAr.NumSerieFacturaEmisor
                                };
                                regRespuestaWs.DatosFacturaRecibida.FacturasRectificadas[j++] = idArWs;
                            }
                        }

                        if (regRespuesta.DatosFacturaRecibida.ImporteRectificacionInstantiated)
                        {
                            
                            // BaseRectificada, CuotaRecargoRectificado and CuotaRectificada are
                            // copied together whenever the block exists. None of them has its own
                            // flag.
                            regRespuestaWs.DatosFacturaRecibida.ImporteRectificacion = new DesgloseRectificacionType
                            {
                                BaseRectificada = regRespuesta.DatosFacturaRecibida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = regRespuesta.DatosFacturaRecibida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = regRespuesta.DatosFacturaRecibida.ImporteRectificacion.CuotaRectificada
                            };
                        }

                        // The two additional regime keys each follow their own Specified flag from
                        // the initializer, independently of each other.
                        if (regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1 = regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        if (regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            regRespuestaWs.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2 = regRespuesta.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    if (regRespuesta.DatosPresentacionInstantiated)
                    {
                        // CSV, NIFPresentador and TimestampPresentacion are copied unchanged.
                        regRespuestaWs.DatosPresentacion = new DatosPresentacion2Type
                        {
                            CSV = regRespuesta.DatosPresentacion.CSV,
                            NIFPresentador = regRespuesta.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = regRespuesta.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    if (regRespuesta.EstadoFacturaInstantiated)
                    {
                        // Only EstadoCuadre waits on its Specified flag. The timestamps,
                        // EstadoRegistro and the error code and description are copied regardless.
                        regRespuestaWs.EstadoFactura = new EstadoFacturaType
                        {
                            EstadoCuadreSpecified = regRespuesta.EstadoFactura.EstadoCuadreSpecified,
                            TimestampEstadoCuadre = regRespuesta.EstadoFactura.TimestampEstadoCuadre,
                            TimestampUltimaModificacion = regRespuesta.EstadoFactura.TimestampUltimaModificacion,
                            EstadoRegistro = regRespuesta.EstadoFactura.EstadoRegistro,
                            CodigoErrorRegistro = regRespuesta.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = regRespuesta.EstadoFactura.DescripcionErrorRegistro
                        };
                        if (regRespuesta.EstadoFactura.EstadoCuadreSpecified)
                        {
                            regRespuestaWs.EstadoFactura.EstadoCuadre = regRespuesta.EstadoFactura.EstadoCuadre;
                        }
                    }

                    if (regRespuesta.DatosDescuadreContraparteInstantiated)
                    {
                        // The counterpart mismatch sums are copied field by field; nothing is
                        // recomputed.
                        regRespuestaWs.DatosDescuadreContraparte = new DatosDescuadreContraparteType
                        {
                            SumBaseImponibleISP = regRespuesta.DatosDescuadreContraparte.SumBaseImponibleISP,
                            SumBaseImponible = regRespuesta.DatosDescuadreContraparte.SumBaseImponible,
                            SumCuota = regRespuesta.DatosDescuadreContraparte.SumCuota,
                            SumCuotaRecargoEquivalencia = regRespuesta.DatosDescuadreContraparte.SumCuotaRecargoEquivalencia,
                            ImporteTotal = regRespuesta.DatosDescuadreContraparte.ImporteTotal
                        };
                    }

                    // i++ puts the record in the next slot, so after the loop every slot from 0 to
                    // Count-1 is filled.
                    respuestaWs.RegistroRespuestaConsultaLRFacturasRecibidas[i++] = regRespuestaWs;
                }
            }
            
            // The result is a new proxy tree. The input changed only in the IDOtroInstantiated and
            // NIFInstantiated flags of issuers and counterparts.
            return respuestaWs;
        }

        /// <summary>
        /// Builds a new domain response from the proxy response. Here the Instantiated flags are
        /// outputs: each is set from a null check on its proxy branch just before that branch is
        /// read. A null proxy branch leaves the flag false and the domain property unset. Choice
        /// elements are told apart by the runtime type of Item. The proxy input is only read, never
        /// written.
        /// </summary>
        public override IRespuestaConsultaFacturasRecibidas MapInfraToDomain(RespuestaConsultaLRFacturasRecibidasType respuesta)
        {
            // Typed as the interface, so every later write goes through
            // IRespuestaConsultaFacturasRecibidas members.
            IRespuestaConsultaFacturasRecibidas respuestaDom = new RespuestaConsultaFacturasRecibidas
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            // The flag is set before it is tested, so the guard below is the null check on the
            // proxy header.
            respuestaDom.CabeceraInstantiated = respuesta.Cabecera != null;

            if (respuestaDom.CabeceraInstantiated)
            {

                // Written out in full for the same reason as in MapDomainToInfra: two imported
                // namespaces each define a CabeceraConsultaSii.
                respuestaDom.Cabecera = new CallaBex.SII.Domain.Entities.Consulta.CabeceraConsultaSii();

                // Same version rule, reversed. Configured text goes through GetCode into the
                // domain enum. Otherwise the proxy value is translated by member name, and
                // Enum.Parse throws ArgumentException if the domain VersionSiiType lacks that
                // name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaDom.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    respuestaDom.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType) Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());


                // Only NIF and NombreRazon are read from the proxy titular, so the domain titular
                // is marked NIF-identified with IDOtroInstantiated false. Its Item is not set
                // here.
                respuestaDom.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;

                if (respuestaDom.Cabecera.TitularInstantiated)
                {
                    respuestaDom.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // Like the header, the period flag is derived from the proxy's null check.
            respuestaDom.PeriodoImpositivoInstantiated = respuesta.PeriodoLiquidacion != null;

            if (respuestaDom.PeriodoImpositivoInstantiated)
            {
                // The proxy's PeriodoLiquidacion becomes the domain's PeriodoImpositivo, with
                // Ejercicio and Periodo copied unchanged.
                respuestaDom.PeriodoImpositivo = new RespuestaConsultaPeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoLiquidacion.Ejercicio,
                    Periodo = respuesta.PeriodoLiquidacion.Periodo
                };
            }

            // A null proxy array leaves the flag false and the list unset. An empty array sets the
            // flag true and yields an empty list.
            respuestaDom.RespuestaConsultaLrFacturasRecibidasInstantiated =
                respuesta.RegistroRespuestaConsultaLRFacturasRecibidas != null;

            if (respuestaDom.RespuestaConsultaLrFacturasRecibidasInstantiated)
            {
                // Records are appended in array order, so list positions match the proxy array.
                respuestaDom.RespuestaConsultaLrFacturasRecibidas = new RespuestaConsultaFacturaRecibidaList();

                // A null element inside the array throws NullReferenceException at its first
                // reg.IDFactura access.
                foreach (var reg in respuesta.RegistroRespuestaConsultaLRFacturasRecibidas)
                {
                    // Each record starts empty. Every branch below sets its flag from a null check
                    // and is filled only when non-null.
                    IRespuestaConsultaFacturaRecibida regDom = new RespuestaConsultaFacturaRecibida();

                    regDom.IDFacturaInstantiated = reg.IDFactura != null;

                    if (regDom.IDFacturaInstantiated)
                    {
                        // Number, closing number and issue date are copied with no flags of their
                        // own.
                        regDom.IDFactura = new IDFactura
                        {
                            NumSerieFacturaEmisor = reg.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = reg.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = reg.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        // The issuer flag is set before the issuer is read, as with every branch
                        // in this method.
                        regDom.IDFactura.IDEmisorFacturaInstantiated = reg.IDFactura.IDEmisorFactura != null;

                        if (regDom.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            regDom.IDFactura.IDEmisorFactura = new IDEmisorFactura();

                            // The choice is resolved by runtime type. An IDOtroType in Item marks
                            // IDOtro, and a string marks NIF. A null Item leaves both false and
                            // IDEmisorFactura empty.
                            regDom.IDFactura.IDEmisorFactura.IDOtroInstantiated = reg.IDFactura.IDEmisorFactura.Item is CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType;
                            regDom.IDFactura.IDEmisorFactura.NIFInstantiated = reg.IDFactura.IDEmisorFactura.Item is string;

                            if (regDom.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item gets a new domain IDOtro before any field is written. The
                                // lines below reach that object through the IDOtro property for
                                // CodigoPaisSpecified and through casts of Item for the other
                                // fields.
                                regDom.IDFactura.IDEmisorFactura.Item = new IDOtro();

                                regDom.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;

                                // CodigoPais is copied only when the proxy flagged it, mirroring
                                // MapDomainToInfra.
                                if (regDom.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)regDom.IDFactura.IDEmisorFactura.Item).CodigoPais = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((IDOtro)regDom.IDFactura.IDEmisorFactura.Item).ID = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)regDom.IDFactura.IDEmisorFactura.Item).IDType = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (regDom.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Item and NIF both get the same string, so either way of reading
                                // the identity returns it.
                                regDom.IDFactura.IDEmisorFactura.Item = reg.IDFactura.IDEmisorFactura.Item;
                                regDom.IDFactura.IDEmisorFactura.NIF = (string)reg.IDFactura.IDEmisorFactura.Item;
                            }

                        }
                    }

                    // The detail flag is derived from the proxy's null check, like every other
                    // branch.
                    regDom.DatosFacturaRecibidaInstantiated = reg.DatosFacturaRecibida != null;

                    if (regDom.DatosFacturaRecibidaInstantiated)
                    {
                        // FacturaRecibidaDetalleConPagos gets scalars and Specified flags first;
                        // the guarded values follow.
                        regDom.DatosFacturaRecibida = new FacturaRecibidaDetalleConPagos
                        {
                            FechaRegContable = reg.DatosFacturaRecibida.FechaRegContable,
                            CuotaDeducible = reg.DatosFacturaRecibida.CuotaDeducible,
                            Pagos = reg.DatosFacturaRecibida.Pagos,
                            TipoFactura = reg.DatosFacturaRecibida.TipoFactura,
                            TipoRectificativaSpecified = reg.DatosFacturaRecibida.TipoRectificativaSpecified,
                            FechaOperacion = reg.DatosFacturaRecibida.FechaOperacion,
                            ClaveRegimenEspecialOTrascendencia = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendencia,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = reg.DatosFacturaRecibida.NumRegistroAcuerdoFacturacion,
                            ImporteTotal = reg.DatosFacturaRecibida.ImporteTotal,
                            BaseImponibleACoste = reg.DatosFacturaRecibida.BaseImponibleACoste,
                            DescripcionOperacion = reg.DatosFacturaRecibida.DescripcionOperacion,
                            RefExterna = reg.DatosFacturaRecibida.RefExterna,
                            MacrodatoSpecified = reg.DatosFacturaRecibida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = reg.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73Specified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = reg.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                        };

                        // This block and the next two copy a value only when the Specified flag
                        // just taken from the proxy is true.
                        if (regDom.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            regDom.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia =
                                reg.DatosFacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        if (regDom.DatosFacturaRecibida.MacrodatoSpecified)
                        {
                            regDom.DatosFacturaRecibida.Macrodato = reg.DatosFacturaRecibida.Macrodato;
                        }

                        if (regDom.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            regDom.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73 =
                                reg.DatosFacturaRecibida.FacturaSimplificadaArticulos72_73;
                        }

                        // Article 25 data (Canarias's), as the invoice lists below, each detail
                        // with its documents.
                        regDom.DatosFacturaRecibida.DatosArticulo25Instantiated = reg.DatosFacturaRecibida.DatosArticulo25 != null;

                        if (regDom.DatosFacturaRecibida.DatosArticulo25Instantiated)
                        {
                            // One domain entry is added per proxy entry, in order.
                            regDom.DatosFacturaRecibida.DatosArticulo25 = new DetalleArticulo25List();

                            foreach (var art25 in reg.DatosFacturaRecibida.DatosArticulo25)
                            {
                                // IDDocumentoArt25Instantiated records whether the proxy had a
                                // document array at all. PagoAnticipadoArt25 and TipoBienArt25 are
                                // copied unchanged.
                                var art25Dom = new DetalleArticulo25
                                {
                                    IDDocumentoArt25Instantiated = art25.IDDocumentoArt25 != null,
                                    PagoAnticipadoArt25 = art25.PagoAnticipadoArt25,
                                    TipoBienArt25 = art25.TipoBienArt25
                                };
                                // A null document array is replaced by an empty one, so the loop
                                // runs zero times instead of throwing. Add relies on a new
                                // DetalleArticulo25 already holding an IDDocumentoArt25
                                // collection.
                                foreach (var doc in art25.IDDocumentoArt25 ?? new IDDocumentoArt25Type[0])
                                {
                                    // TipoDocumArt25 and its Specified flag are copied together
                                    // with no guard, unlike the Specified pairs on the invoice
                                    // detail.
                                    art25Dom.IDDocumentoArt25.Add(new IDDocumentoArt25
                                    {
                                        TipoDocumArt25 = doc.TipoDocumArt25,
                                        TipoDocumArt25Specified = doc.TipoDocumArt25Specified,
                                        NumeroProtocolo = doc.NumeroProtocolo,
                                        ApellidosNombreNotario = doc.ApellidosNombreNotario
                                    });
                                }
                                regDom.DatosFacturaRecibida.DatosArticulo25.Add(art25Dom);
                            }
                        }

                        // Same two-array breakdown as in MapDomainToInfra, with one flag per array
                        // derived from its null check.
                        regDom.DatosFacturaRecibida.DesgloseFacturaInstantiated = reg.DatosFacturaRecibida.DesgloseFactura != null;

                        if (regDom.DatosFacturaRecibida.DesgloseFacturaInstantiated)
                        {
                            regDom.DatosFacturaRecibida.DesgloseFactura = new DesgloseFacturaRecibidas();

                            // A null InversionSujetoPasivo leaves its flag false, independently of
                            // DesgloseIVA.
                            regDom.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivoInstantiated = reg.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo != null;
                            if (regDom.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivoInstantiated)
                            {
                                regDom.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo = new DetalleIVARecibida2List();

                                foreach (var det in reg.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo)
                                {
                                    // Five fields are copied here; the REAGYP and BienInversion
                                    // fields exist only on DesgloseIVA entries.
                                    var detDom = new DetalleIVARecibida2
                                    {
                                        BaseImponible = det.BaseImponible,
                                        CuotaRecargoEquivalencia = det.CuotaRecargoEquivalencia,
                                        CuotaSoportada = det.CuotaSoportada,
                                        TipoImpositivo = det.TipoImpositivo,
                                        TipoRecargoEquivalencia = det.TipoRecargoEquivalencia
                                    };
                                    regDom.DatosFacturaRecibida.DesgloseFactura.InversionSujetoPasivo.Add(detDom);
                                }
                            }

                            // Derived separately, so a breakdown can carry DesgloseIVA without
                            // InversionSujetoPasivo.
                            regDom.DatosFacturaRecibida.DesgloseFactura.DesgloseIVAInstantiated = reg.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA != null;
                            if (regDom.DatosFacturaRecibida.DesgloseFactura.DesgloseIVAInstantiated)
                            {
                                regDom.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA = new DetalleIVARecibidaList();

                                foreach (var det in reg.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA)
                                {
                                    // These entries get the full field set, matching the
                                    // DesgloseIVA mapping in the other direction.
                                    var detDom = new DetalleIVARecibida
                                    {
                                        BaseImponible = det.BaseImponible,
                                        CuotaRecargoEquivalencia = det.CuotaRecargoEquivalencia,
                                        CuotaSoportada = det.CuotaSoportada,
                                        ImporteCompensacionREAGYP = det.ImporteCompensacionREAGYP,
                                        PorcentCompensacionREAGYP = det.PorcentCompensacionREAGYP,
                                        TipoImpositivo = det.TipoImpositivo,
                                        TipoRecargoEquivalencia = det.TipoRecargoEquivalencia,
                                        BienInversion = det.BienInversion
                                    };
                                    regDom.DatosFacturaRecibida.DesgloseFactura.DesgloseIVA.Add(detDom);
                                }
                            }
                        }

                        // The flag follows the proxy's null check.
                        regDom.DatosFacturaRecibida.EntidadSucedidaInstantiated = reg.DatosFacturaRecibida.EntidadSucedida != null;
                        if (regDom.DatosFacturaRecibida.EntidadSucedidaInstantiated)
                        {
                            // EntidadSucedida is always treated as NIF-identified: Item and NIF
                            // both get the proxy NIF, and IDOtroInstantiated is false.
                            regDom.DatosFacturaRecibida.EntidadSucedida =
                                new PersonaFisicaJuridica
                                {
                                    Item = reg.DatosFacturaRecibida.EntidadSucedida.NIF,
                                    IDOtroInstantiated = false,
                                    NIFInstantiated = true,
                                    NIF = reg.DatosFacturaRecibida.EntidadSucedida.NIF,
                                    NombreRazon = reg.DatosFacturaRecibida.EntidadSucedida.NombreRazon
                                };
                        }

                        // The counterpart flag is set from the proxy's null check before the
                        // counterpart is read.
                        regDom.DatosFacturaRecibida.ContraparteInstantiated = reg.DatosFacturaRecibida.Contraparte != null;
                        if (regDom.DatosFacturaRecibida.ContraparteInstantiated)
                        {
                            // NombreRazon and NIFRepresentante are copied first. The identity is
                            // then resolved from Item, as for the issuer.
                            regDom.DatosFacturaRecibida.Contraparte =
                                new PersonaFisicaJuridica
                                {
                                    NombreRazon = reg.DatosFacturaRecibida.Contraparte.NombreRazon,
                                    NIFRepresentante = reg.DatosFacturaRecibida.Contraparte.NIFRepresentante
                                };

                            // Runtime-type test on Item. A null Item leaves both flags false and
                            // sets no identity.
                            regDom.DatosFacturaRecibida.Contraparte.IDOtroInstantiated = reg.DatosFacturaRecibida.Contraparte.Item is CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType;
                            regDom.DatosFacturaRecibida.Contraparte.NIFInstantiated = reg.DatosFacturaRecibida.Contraparte.Item is string;

                            if (regDom.DatosFacturaRecibida.Contraparte.IDOtroInstantiated)
                            {
                                // Same order as for the issuer: a new IDOtro goes into Item first,
                                // then its fields are written through IDOtro and through casts of
                                // Item.
                                regDom.DatosFacturaRecibida.Contraparte.Item = new IDOtro();

                                regDom.DatosFacturaRecibida.Contraparte.IDOtro.CodigoPaisSpecified = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.DatosFacturaRecibida.Contraparte.Item).CodigoPaisSpecified;

                                if (regDom.DatosFacturaRecibida.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)regDom.DatosFacturaRecibida.Contraparte.Item).CodigoPais = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.DatosFacturaRecibida.Contraparte.Item).CodigoPais;
                                }

                                ((IDOtro)regDom.DatosFacturaRecibida.Contraparte.Item).ID = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.DatosFacturaRecibida.Contraparte.Item).ID;
                                ((IDOtro)regDom.DatosFacturaRecibida.Contraparte.Item).IDType = ((CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.DatosFacturaRecibida.Contraparte.Item).IDType;
                            }
                            else if (regDom.DatosFacturaRecibida.Contraparte.NIFInstantiated)
                            {
                                // The NIF string goes into both Item and NIF.
                                regDom.DatosFacturaRecibida.Contraparte.Item = reg.DatosFacturaRecibida.Contraparte.Item;
                                regDom.DatosFacturaRecibida.Contraparte.NIF = (string)reg.DatosFacturaRecibida.Contraparte.Item;
                            }

                        }

                        // The flag is taken from the proxy again here, and it decides whether
                        // TipoRectificativa is copied.
                        regDom.DatosFacturaRecibida.TipoRectificativaSpecified = reg.DatosFacturaRecibida.TipoRectificativaSpecified;
                        if (regDom.DatosFacturaRecibida.TipoRectificativaSpecified)
                        {
                            regDom.DatosFacturaRecibida.TipoRectificativa = reg.DatosFacturaRecibida.TipoRectificativa;
                        }

                        // A null proxy array leaves the flag false. Otherwise one IDFacturaAR is
                        // added per entry, keeping order.
                        regDom.DatosFacturaRecibida.FacturasAgrupadasInstantiated = reg.DatosFacturaRecibida.FacturasAgrupadas != null;

                        if (regDom.DatosFacturaRecibida.FacturasAgrupadasInstantiated)
                        {
                            regDom.DatosFacturaRecibida.FacturasAgrupadas = new IDFacturaARList();

                            foreach (var idAr in reg.DatosFacturaRecibida.FacturasAgrupadas)
                            {
                                var idArDom = new IDFacturaAR
                                {
                                    FechaExpedicionFacturaEmisor = idAr.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = idAr.NumSerieFacturaEmisor
                                };
                                regDom.DatosFacturaRecibida.FacturasAgrupadas.Add(idArDom);
                            }
                        }

                        // Same handling as FacturasAgrupadas, for the rectified invoice list.
                        regDom.DatosFacturaRecibida.FacturasRectificadasInstantiated = reg.DatosFacturaRecibida.FacturasRectificadas != null;

                        if (regDom.DatosFacturaRecibida.FacturasRectificadasInstantiated)
                        {
                            regDom.DatosFacturaRecibida.FacturasRectificadas = new IDFacturaARList();

                            foreach (var idAr in reg.DatosFacturaRecibida.FacturasRectificadas)
                            {
                                var idArDom = new IDFacturaAR
                                {
                                    FechaExpedicionFacturaEmisor = idAr.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = idAr.NumSerieFacturaEmisor
                                };
                                regDom.DatosFacturaRecibida.FacturasRectificadas.Add(idArDom);
                            }
                        }

                        // The three rectification amounts are copied as a unit whenever the proxy
                        // block exists.
                        regDom.DatosFacturaRecibida.ImporteRectificacionInstantiated = reg.DatosFacturaRecibida.ImporteRectificacion != null;

                        if (regDom.DatosFacturaRecibida.ImporteRectificacionInstantiated)
                        {
                            regDom.DatosFacturaRecibida.ImporteRectificacion = new DesgloseRectificacion
                            {
                                BaseRectificada = reg.DatosFacturaRecibida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = reg.DatosFacturaRecibida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = reg.DatosFacturaRecibida.ImporteRectificacion.CuotaRectificada
                            };
                        }

                        // Each additional regime key copies its flag first, then copies the value
                        // only under that flag.
                        regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;

                        if (regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1 = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;

                        if (regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            regDom.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2 = reg.DatosFacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    // CSV, NIFPresentador and TimestampPresentacion are copied when the proxy
                    // block is non-null.
                    regDom.DatosPresentacionInstantiated = reg.DatosPresentacion != null;

                    if (regDom.DatosPresentacionInstantiated)
                    {
                        regDom.DatosPresentacion = new DatosPresentacion
                        {
                            CSV = reg.DatosPresentacion.CSV,
                            NIFPresentador = reg.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = reg.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    // Only EstadoCuadre below waits on its Specified flag; every other status
                    // field is copied directly.
                    regDom.EstadoFacturaInstantiated = reg.EstadoFactura != null;

                    if (regDom.EstadoFacturaInstantiated)
                    {
                        regDom.EstadoFactura = new EstadoFactura
                        {
                            EstadoCuadreSpecified = reg.EstadoFactura.EstadoCuadreSpecified,
                            TimestampEstadoCuadre = reg.EstadoFactura.TimestampEstadoCuadre,
                            TimestampUltimaModificacion = reg.EstadoFactura.TimestampUltimaModificacion,
                            EstadoRegistro = reg.EstadoFactura.EstadoRegistro,
                            CodigoErrorRegistro = reg.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = reg.EstadoFactura.DescripcionErrorRegistro
                        };
                        if (regDom.EstadoFactura.EstadoCuadreSpecified)
                        {
                            regDom.EstadoFactura.EstadoCuadre = reg.EstadoFactura.EstadoCuadre;
                        }
                    }

                    // The counterpart mismatch sums are copied field by field when the block
                    // exists.
                    regDom.DatosDescuadreContraparteInstantiated = reg.DatosDescuadreContraparte != null;

                    if (regDom.DatosDescuadreContraparteInstantiated)
                    {
                        regDom.DatosDescuadreContraparte = new DatosDescuadreContraparte
                        {
                            SumBaseImponibleISP = reg.DatosDescuadreContraparte.SumBaseImponibleISP,
                            SumBaseImponible = reg.DatosDescuadreContraparte.SumBaseImponible,
                            SumCuota = reg.DatosDescuadreContraparte.SumCuota,
                            SumCuotaRecargoEquivalencia = reg.DatosDescuadreContraparte.SumCuotaRecargoEquivalencia,
                            ImporteTotal = reg.DatosDescuadreContraparte.ImporteTotal
                        };
                    }

                    // Each record is appended only after all its branches are filled.
                    respuestaDom.RespuestaConsultaLrFacturasRecibidas.Add(regDom);
                }
            }

            // Returns the new domain tree; the proxy input is left as it was.
            return respuestaDom;
        }
    }
}
