/*
 * Converts the response to a query of intra-community operations between the domain model and the
 * generated web-service types, in both directions. MapDomainToInfra walks the domain object
 * top-down and builds each optional section only when its Instantiated flag is true.
 * MapInfraToDomain does the reverse and derives every flag from a null test, or from the runtime
 * type of a choice Item. Both methods share one header rule: a non-empty configured version
 * string, inherited as _iDVersionSii, overrides the version carried in the header. The
 * domain-to-wire direction also rewrites the IDOtro and NIF flags on the input before it reads
 * them. Records keep their order both ways: a fixed-size array on the wire side and a list on the
 * domain side.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CabeceraConsultaSii = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.CabeceraConsultaSii;
using DatosPresentacion = CallaBex.SII.Domain.Entities.DatosPresentacion;
using IDEmisorFactura = CallaBex.SII.Domain.Entities.Factura.IDEmisorFactura;
using IDOtroType = CallaBex.SII.Domain.Entities.Factura.IDOtro;
using PersonaFisicaJuridica = CallaBex.SII.Domain.Entities.PersonaFisicaJuridica;
using RegistroRespuestaConsultaDetOperIntracomunitariasType = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.RegistroRespuestaConsultaDetOperIntracomunitariasType;
using RespuestaConsultaIntracomunitaria = CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta.RespuestaConsultaIntracomunitaria;
using RespuestaConsultaIntracomunitarias = CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta.RespuestaConsultaIntracomunitarias;
using VersionSiiType = CallaBex.SII.Interfaces.Enum.VersionSiiType;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Intracomunitarias.Respuesta
{
    /// <summary>
    /// The type arguments fix the domain interface and the generated response type being converted.
    /// The two overrides below don't call each other and keep no state between calls, apart from
    /// what the base class holds.
    /// </summary>
    public class IntracomunitariasConsultaRespuestaMapper : IntracomunitariasRespuestaMapper<IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>
    {

        /// <summary>
        /// No state is kept here. The configuration goes to the base class, which is where
        /// _iDVersionSii and GetCode, used by both directions for the header version, come from.
        /// </summary>
        public IntracomunitariasConsultaRespuestaMapper(ISiiConfig config) : base(config)
        {
        }

        /// <summary>
        /// A true Instantiated flag requires its matching property to be non-null, because that
        /// property is dereferenced without a check. A false flag drops the element even when the
        /// property holds data.
        /// </summary>
        public override V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.RespuestaConsultaLRDetOperIntracomunitariasType MapDomainToInfra(IRespuestaConsultaIntracomunitarias respuesta)
        {
            // The pagination indicator and the query result are copied unconditionally, so they
            // are set even when every optional section below is skipped.
            var result = new V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.RespuestaConsultaLRDetOperIntracomunitariasType
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };
                
            // The header is rebuilt from scratch rather than reused. Its version comes from
            // configuration when one is set, so the domain header's version is then ignored.
            if (respuesta.CabeceraInstantiated) 
            {
                result.Cabecera = new V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.CabeceraConsultaSii();
                    
                // A non-empty configured version string wins and is turned into the generated enum
                // by the inherited GetCode. Only a null or empty string falls through to the
                // domain header's value. That value is converted by member name, so Enum.Parse
                // throws ArgumentException if the name doesn't exist in the generated enum.
                if (!string.IsNullOrEmpty(_iDVersionSii)) 
                    result.Cabecera.IDVersionSii = GetCode<V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.VersionSiiType)Enum.Parse(typeof(V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // The holder goes onto the wire as a plain NIF and name pair. The domain holder's
                // IDOtro and Item are not read here, so only the NIF property matters for this
                // element.
                if (respuesta.Cabecera.TitularInstantiated) {
                    result.Cabecera.Titular = new V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF, 
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // The domain PeriodoImpositivo feeds the wire PeriodoLiquidacion, and only the year
            // and the period are copied. When the flag is false, PeriodoLiquidacion stays null and
            // is left out of the message.
            if (respuesta.PeriodoImpositivoInstantiated) 
            {
                result.PeriodoLiquidacion = new V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.RespuestaConsultaLRFacturasTypePeriodoLiquidacion
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio, 
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }
            
            // A false flag leaves the record array null rather than empty. That is the distinction
            // the reverse method's null test relies on when it rebuilds the flag.
            if (respuesta.RegistroRespuestaConsultaIntracomunitariasInstantiated) 
            {
                // The array length equals the domain Count and each iteration fills exactly one
                // slot, so no slot stays null. For example, with 3 records i takes 0, 1 and 2 and
                // ends at 3.
                result.RegistroRespuestaConsultaLRDetOperIntracomunitarias = new RegistroRespuestaConsultaDetOperIntracomunitariasType[respuesta.RegistroRespuestaConsultaIntracomunitarias.Count];
                var i = 0;
                // The ToList snapshot is walked in the collection's own order, so the output array
                // keeps the domain ordering.
                foreach (var consultaIntracomunitaria in respuesta.RegistroRespuestaConsultaIntracomunitarias.ToList())
                {
                    // Each record starts empty, and any section whose flag is false stays null in
                    // the serialized record.
                    var registroConsulta = new RegistroRespuestaConsultaDetOperIntracomunitariasType();
                    if (consultaIntracomunitaria.IDFacturaInstantiated) 
                    {
                        // The number and issue date are copied even when the issuer isn't
                        // instantiated; in that case IDEmisorFactura stays null.
                        registroConsulta.IDFactura = new IDFacturaComunitariaType
                        {
                            NumSerieFacturaEmisor = consultaIntracomunitaria.IDFactura.NumSerieFacturaEmisor, 
                            FechaExpedicionFacturaEmisor = consultaIntracomunitaria.IDFactura.FechaExpedicionFacturaEmisor,
                        };
                        
                        // The issuer's name is always copied. Its identifier is a choice between a
                        // foreign ID object and a NIF string, both stored in the single Item slot.
                        if (consultaIntracomunitaria.IDFactura.IDEmisorFacturaInstantiated) 
                        {
                            registroConsulta.IDFactura.IDEmisorFactura = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDFacturaComunitariaTypeIDEmisorFactura
                            {
                                NombreRazon = consultaIntracomunitaria.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // These two lines overwrite the Instantiated flags on the caller's
                            // domain object, deriving them from content rather than trusting the
                            // flags as set. This mutates the input as a side effect of mapping.
                            // A null IDOtro counts as absent.
                            consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtroInstantiated = consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro != null && consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            consultaIntracomunitaria.IDFactura.IDEmisorFactura.NIFInstantiated = consultaIntracomunitaria.IDFactura.IDEmisorFactura.NIF != null;

                            // The foreign ID is tested first, so when both an IDOtro with a
                            // non-null ID and a NIF exist, only IDOtro reaches Item. When neither
                            // exists, Item stays null and the issuer carries only its name.
                            if (consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is typed as object, so a fresh generated IDOtroType is
                                // assigned and then reached through casts. Every property below is
                                // set on that same instance.
                                registroConsulta.IDFactura.IDEmisorFactura.Item = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType();
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // The country code is written only when flagged. The Specified
                                // flag copied just above also tells the XML serializer whether to
                                // emit CodigoPais at all.
                                if (consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;   
                                }
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).ID = consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).IDType = consultaIntracomunitaria.IDFactura.IDEmisorFactura.IDOtro.IDType;

                            } 
                            else if (consultaIntracomunitaria.IDFactura.IDEmisorFactura.NIFInstantiated) 
                            {
                                // The NIF string itself becomes Item. The serializer picks the
                                // choice element from the runtime type, which is also what the
                                // reverse mapping tests with "is string".
                                registroConsulta.IDFactura.IDEmisorFactura.Item = consultaIntracomunitaria.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    // The detail section holds the counterparty and the operation data, and each
                    // of the two is mapped only under its own flag.
                    if (consultaIntracomunitaria.DetalleRespuestaIntracomunitariaInstantiated) 
                    {
                        registroConsulta.DatosDetOperIntracomunitarias = new RespuestaDetOperIntracomunitariaType();
                        // The counterparty's name and representative NIF are copied first,
                        // whichever identifier ends up in Item.
                        if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.ContraparteInstantiated) 
                        {
                            registroConsulta.DatosDetOperIntracomunitarias.Contraparte = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NIFRepresentante, 
                                NombreRazon = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NombreRazon
                            };

                            // This is the same flag recomputation as for the issuer. A null
                            // Contraparte.IDOtro counts as absent, and IDOtro wins over NIF when
                            // both are present.
                            consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtroInstantiated = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro != null && consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.ID != null;
                            consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NIFInstantiated = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NIF != null;

                            if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtroInstantiated)
                            {
                                // This is the same cast pattern as for the issuer: one new
                                // generated IDOtroType is created, and its country code is copied
                                // only under its Specified flag.
                                registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType();
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item).CodigoPaisSpecified = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item).CodigoPais = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.CodigoPais;   
                                }
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item).ID = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.ID;
                                ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item).IDType = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.IDType;
                            } 
                            else if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NIFInstantiated) 
                            {
                                // The counterparty's NIF string goes straight into Item, and the
                                // reverse mapping recovers it by its string type.
                                registroConsulta.DatosDetOperIntracomunitarias.Contraparte.Item = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.Contraparte.NIF;
                            }
                        }

                        // The operation fields are copied one-for-one. The Specified flag for the
                        // previous-registration value is copied in the initializer, but the value
                        // itself is set only below.
                        if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitariasInstantiated) 
                        {
                            registroConsulta.DatosDetOperIntracomunitarias.DetOperIntracomunitarias = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.OperacionIntracomunitariaType()
                            {
                                TipoOperacion = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.TipoOperacion, 
                                ClaveDeclarado = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.ClaveDeclarado, 
                                EstadoMiembro = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EstadoMiembro, 
                                PlazoOperacion = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.PlazoOperacion, 
                                DescripcionBienes = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.DescripcionBienes, 
                                DireccionOperador = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.DireccionOperador, 
                                FacturasODocumentacion = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.FacturasODocumentacion, 
                                NumRegistroAcuerdoFacturacion = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.NumRegistroAcuerdoFacturacion, 
                                RefExterna = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RefExterna, 
                                RegPrevioGGEEoREDEMEoCompetenciaSpecified = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                            };

                            // The successor entity is written as a NIF and name pair only, with no
                            // foreign-ID choice.
                            if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedidaInstantiated)
                            {
                                registroConsulta.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EntidadSucedida = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.PersonaFisicaJuridicaUnicaESType()
                                {
                                    NombreRazon = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedida.NombreRazon, 
                                    NIF = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedida.NIF
                                };
                            }

                            // The value follows its Specified flag. When the flag is false, the
                            // value keeps its default and the serializer omits it.
                            if (consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                            {
                                registroConsulta.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.RegPrevioGGEEoREDEMEoCompetencia = consultaIntracomunitaria.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RegPrevioGGEEoREDEMEoCompetencia;
                            }
                        }
                    }

                    // The three presentation fields are copied as a unit under one flag. Each is
                    // copied as it stands, with no check of its own.
                    if (consultaIntracomunitaria.DatosPresentacionInstantiated) 
                    {
                        // CSV is copied in this direction, and the reverse mapping reads it
                        // back.
                        registroConsulta.DatosPresentacion = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.DatosPresentacion2Type
                        {
                            CSV = consultaIntracomunitaria.DatosPresentacion.CSV, 
                            NIFPresentador = consultaIntracomunitaria.DatosPresentacion.NIFPresentador, 
                            TimestampPresentacion = consultaIntracomunitaria.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    // The invoice state is copied field for field: last-modified timestamp, error
                    // code, error description and state, with no conversion.
                    if (consultaIntracomunitaria.EstadoFacturaInstantiated) 
                    {
                        registroConsulta.EstadoFactura = new Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.EstadoFactura2Type()
                        {
                            TimestampUltimaModificacion = consultaIntracomunitaria.EstadoFactura.TimestampUltimaModificacion, 
                            CodigoErrorRegistro = consultaIntracomunitaria.EstadoFactura.CodigoErrorRegistro, 
                            DescripcionErrorRegistro = consultaIntracomunitaria.EstadoFactura.DescripcionErrorRegistro, 
                            EstadoRegistro = consultaIntracomunitaria.EstadoFactura.EstadoRegistro
                        };
                    }
                        
                    // The post-increment writes slot i and then advances it. This stays in bounds
                    // only because each iteration writes exactly once.
                    result.RegistroRespuestaConsultaLRDetOperIntracomunitarias[i++] = registroConsulta;
                }
            }

            // An input with every flag false yields a response holding only the pagination
            // indicator and the query result.
            return result;
        }

        /// <summary>
        /// Every Instantiated flag is computed from a null test on the generated object before its
        /// branch runs. That keeps the flags of the returned domain object consistent with its
        /// content. Choice Items are classified by runtime type.
        /// </summary>
        public override IRespuestaConsultaIntracomunitarias MapInfraToDomain(V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.RespuestaConsultaLRDetOperIntracomunitariasType respuesta)
        {
            // The pagination indicator and query result are copied unconditionally, the mirror of
            // the forward direction.
            IRespuestaConsultaIntracomunitarias result = new RespuestaConsultaIntracomunitarias()
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion, 
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            // A null wire header gives a false flag and leaves the domain header unassigned.
            result.CabeceraInstantiated = respuesta.Cabecera != null;
            
            if (result.CabeceraInstantiated) 
            {
                result.Cabecera = new CallaBex.SII.Domain.Entities.Consulta.CabeceraConsultaSii();

                // This is the same precedence as the forward direction: with a configured version,
                // the header's own version is ignored. Otherwise it is parsed by name into the
                // domain enum, and Enum.Parse throws ArgumentException if the name is missing.
                if (!string.IsNullOrEmpty(_iDVersionSii)) 
                    result.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                // A null wire holder gives a false flag and leaves the domain holder unassigned.
                result.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The wire holder has only a NIF and a name, so the domain holder is built as
                    // NIF-identified. Item and NIF get the same string, IDOtroInstantiated is
                    // false and NIFInstantiated is true, even when that NIF is null.
                    result.Cabecera.Titular = new PersonaFisicaJuridica()
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // The wire PeriodoLiquidacion becomes the domain PeriodoImpositivo, mirroring the
            // forward mapping.
            result.PeriodoImpositivoInstantiated = respuesta.PeriodoLiquidacion != null;
            if (result.PeriodoImpositivoInstantiated) 
            {
                result.PeriodoImpositivo = new CallaBex.SII.Domain.Entities.Respuesta.RespuestaConsultaPeriodoImpositivo
                {
                    Ejercicio = respuesta.PeriodoLiquidacion.Ejercicio, 
                    Periodo = respuesta.PeriodoLiquidacion.Periodo
                };
            }
            
            // A null array gives a false flag and no list. An empty array gives a true flag and an
            // empty list.
            result.RegistroRespuestaConsultaIntracomunitariasInstantiated = respuesta.RegistroRespuestaConsultaLRDetOperIntracomunitarias != null;
            if (result.RegistroRespuestaConsultaIntracomunitariasInstantiated) 
            {
                result.RegistroRespuestaConsultaIntracomunitarias = new RespuestaConsultaIntracomunitariaList();
                // Elements are dereferenced without a check, so each array element must be
                // non-null.
                foreach (var consultaIntracomunitaria in respuesta.RegistroRespuestaConsultaLRDetOperIntracomunitarias)
                {
                    // The IDFactura flag is set in the initializer so the test right after can
                    // rely on it.
                    IRespuestaConsultaIntracomunitaria registroConsulta = new RespuestaConsultaIntracomunitaria
                    {
                        IDFacturaInstantiated = consultaIntracomunitaria.IDFactura != null
                    };

                    if (registroConsulta.IDFacturaInstantiated) 
                    {
                        // The number and issue date are copied before the issuer is examined, so
                        // they survive even when the issuer is absent.
                        registroConsulta.IDFactura = new IDFactura()
                        {
                            NumSerieFacturaEmisor = consultaIntracomunitaria.IDFactura.NumSerieFacturaEmisor, 
                            FechaExpedicionFacturaEmisor = consultaIntracomunitaria.IDFactura.FechaExpedicionFacturaEmisor,
                        };
                        
                        // The issuer flag comes from a null test on the wire issuer.
                        registroConsulta.IDFactura.IDEmisorFacturaInstantiated = consultaIntracomunitaria.IDFactura.IDEmisorFactura != null;
                        if (registroConsulta.IDFactura.IDEmisorFacturaInstantiated) 
                        {
                            registroConsulta.IDFactura.IDEmisorFactura = new IDEmisorFactura()
                            {
                                NombreRazon = consultaIntracomunitaria.IDFactura.IDEmisorFactura.NombreRazon
                            };
                        
                            // The choice is classified by runtime type. An IDOtroType Item sets
                            // the first flag and a string Item sets the second. A null Item, or
                            // any other type, leaves both false, so the issuer keeps only its
                            // name.
                            registroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated = consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item is V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType;
                            registroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated = consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item is string;

                            if (registroConsulta.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // A new domain IDOtro is created with its Specified flag copied
                                // first, so the country-code decision below follows the wire flag.
                                registroConsulta.IDFactura.IDEmisorFactura.Item = new IDOtroType()
                                {
                                    CodigoPaisSpecified = ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified
                                };

                                // The cast to CountryType2 converts by underlying numeric value,
                                // not by name, so the generated and domain country enums must
                                // agree member for member.
                                if (registroConsulta.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = (CountryType2)((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item).CodigoPais;   
                                }

                                ((IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).ID = ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtroType)registroConsulta.IDFactura.IDEmisorFactura.Item).IDType = (PersonaFisicaJuridicaIDTypeType)((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item).IDType;

                            } 
                            else if (registroConsulta.IDFactura.IDEmisorFactura.NIFInstantiated) 
                            {
                                // For a NIF, the same string is stored in both Item and NIF, so
                                // domain code reading either one sees the identifier.
                                registroConsulta.IDFactura.IDEmisorFactura.Item = consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item;
                                registroConsulta.IDFactura.IDEmisorFactura.NIF = (string)consultaIntracomunitaria.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    // A null detail section gives a false flag, and neither the counterparty nor
                    // the operation is built.
                    registroConsulta.DetalleRespuestaIntracomunitariaInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias != null;
                    if (registroConsulta.DetalleRespuestaIntracomunitariaInstantiated) 
                    {
                        registroConsulta.DetalleRespuestaIntracomunitaria = new DetalleRespuestaConsultaIntracomunitaria();
                        // The counterparty flag comes from a null test, independent of the
                        // operation flag below.
                        registroConsulta.DetalleRespuestaIntracomunitaria.ContraparteInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte != null;
                        if (registroConsulta.DetalleRespuestaIntracomunitaria.ContraparteInstantiated) 
                        {
                            // The name and representative NIF are copied first. The identifier is
                            // then resolved by the same type-based choice as for the issuer.
                            registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte = new PersonaFisicaJuridica()
                            {
                                NombreRazon = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.NombreRazon, 
                                NIFRepresentante = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.NIFRepresentante,
                            };

                            // The counterparty's Item is classified like the issuer's: one flag
                            // for the IDOtroType and one for the string. Both are false for a null
                            // Item.
                            registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.IDOtroInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item is V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType;
                            registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.NIFInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item is string;
                                
                            if (registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.IDOtroInstantiated)
                            {
                                // The Specified flag is copied into the new domain IDOtro before
                                // the country code, keeping the two paired.
                                registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.Item = new IDOtroType()
                                {
                                    CodigoPaisSpecified = ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item).CodigoPaisSpecified
                                };

                                // As for the issuer, the country and ID-type casts convert by
                                // numeric value, so the paired enums must line up.
                                if (registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.Item).CodigoPais = (CountryType2)((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item).CodigoPais;   
                                }

                                ((IDOtroType)registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.Item).ID = ((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item).ID;
                                ((IDOtroType)registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.Item).IDType = (PersonaFisicaJuridicaIDTypeType)((V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias.IDOtroType)consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item).IDType;
                            } 
                            else if (registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.NIFInstantiated) 
                            {
                                // The counterparty NIF lands in both Item and NIF, mirroring the
                                // issuer handling.
                                registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.Item = consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item;
                                registroConsulta.DetalleRespuestaIntracomunitaria.Contraparte.NIF = (string)consultaIntracomunitaria.DatosDetOperIntracomunitarias.Contraparte.Item;
                            }
                        }

                        // The operation flag comes from a null test on the wire operation data.
                        registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitariasInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias != null;
                        if (registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitariasInstantiated) 
                        {
                            // Fields are copied one-for-one. The previous-registration Specified
                            // flag comes across here, and its value is copied only below when that
                            // flag is true.
                            registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias = new DetalleIntracomunitaria()
                            {
                                TipoOperacion = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.TipoOperacion, 
                                ClaveDeclarado = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.ClaveDeclarado, 
                                EstadoMiembro = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EstadoMiembro, 
                                PlazoOperacion = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.PlazoOperacion, 
                                DescripcionBienes = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.DescripcionBienes, 
                                DireccionOperador = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.DireccionOperador, 
                                FacturasODocumentacion = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.FacturasODocumentacion, 
                                NumRegistroAcuerdoFacturacion = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.NumRegistroAcuerdoFacturacion, 
                                RefExterna = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.RefExterna, 
                                RegPrevioGGEEoREDEMEoCompetenciaSpecified = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                            };

                            // The successor entity is present only when the wire object is
                            // non-null.
                            registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedidaInstantiated = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EntidadSucedida != null;
                            if (registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedidaInstantiated)
                            {
                                // The successor is built as NIF-identified, like the holder: Item
                                // and NIF share the wire NIF and IDOtroInstantiated is false.
                                registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.EntidadSucedida = new PersonaFisicaJuridica()
                                {
                                    Item = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EntidadSucedida.NIF,
                                    IDOtroInstantiated = false,
                                    NIFInstantiated = true,
                                    NIF = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EntidadSucedida.NIF,
                                    NombreRazon = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.EntidadSucedida.NombreRazon
                                };
                            }

                            // The value is read only when the copied Specified flag is true;
                            // otherwise it keeps the domain default.
                            if (registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                            {
                                registroConsulta.DetalleRespuestaIntracomunitaria.OperacionIntracomunitarias.RegPrevioGGEEoREDEMEoCompetencia = consultaIntracomunitaria.DatosDetOperIntracomunitarias.DetOperIntracomunitarias.RegPrevioGGEEoREDEMEoCompetencia;
                            }
                        }
                    }

                    // A null wire presentation block gives a false flag, with nothing copied.
                    registroConsulta.DatosPresentacionInstantiated = consultaIntracomunitaria.DatosPresentacion != null;
                    if (registroConsulta.DatosPresentacionInstantiated) 
                    {
                        // The CSV, the presenter NIF and the timestamp are read back.
                        registroConsulta.DatosPresentacion = new DatosPresentacion()
                        {
                            CSV = consultaIntracomunitaria.DatosPresentacion.CSV,
                            NIFPresentador = consultaIntracomunitaria.DatosPresentacion.NIFPresentador, 
                            TimestampPresentacion = consultaIntracomunitaria.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    // A null wire invoice state gives a false flag and leaves EstadoFactura
                    // unassigned.
                    registroConsulta.EstadoFacturaInstantiated = consultaIntracomunitaria.EstadoFactura != null;
                    if (registroConsulta.EstadoFacturaInstantiated) 
                    {
                        // The four state fields are copied with no conversion.
                        registroConsulta.EstadoFactura = new EstadoFactura()
                        {
                            TimestampUltimaModificacion = consultaIntracomunitaria.EstadoFactura.TimestampUltimaModificacion, 
                            CodigoErrorRegistro = consultaIntracomunitaria.EstadoFactura.CodigoErrorRegistro, 
                            DescripcionErrorRegistro = consultaIntracomunitaria.EstadoFactura.DescripcionErrorRegistro, 
                            EstadoRegistro = consultaIntracomunitaria.EstadoFactura.EstadoRegistro
                        };
                    }
                        
                    // Records are appended in array order, so the list mirrors the wire order.
                    result.RegistroRespuestaConsultaIntracomunitarias.Add(registroConsulta);
                }
            }

            // The result itself is never null. Sections missing on the wire show up as false flags
            // with unassigned properties.
            return result;
        }
    }
}
