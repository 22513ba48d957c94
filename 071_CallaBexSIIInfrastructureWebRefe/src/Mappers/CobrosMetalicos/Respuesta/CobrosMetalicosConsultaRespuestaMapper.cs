/*
 * Converts a cash-payment query response between the domain model and the Gipuzkoa web-service
 * proxy types, in both directions. MapDomainToInfra reads the domain object's Instantiated flags
 * and builds only the proxy parts whose flag is set. MapInfraToDomain works the other way round,
 * setting each Instantiated flag from whether the matching proxy part is non-null. Both methods
 * take the header version from the inherited _iDVersionSii string when it is non-empty; otherwise
 * they convert the incoming version enum by member name. The counterpart identifier is a one-of
 * choice held in Item, which is either an IDOtro object or a plain NIF string.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using OperacionTributaria = CallaBex.SII.Domain.Entities.OperacionTributaria;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.CobrosMetalicos.Respuesta
{
    /// <summary>
    /// Has no fields of its own. _iDVersionSii and GetCode, used for the header version, are not
    /// declared in this class and come from the MapperBase side.
    /// </summary>
    public class CobrosMetalicosConsultaRespuestaMapper : MapperBase<IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType>
    {
        /// <summary>
        /// Only forwards config to the base class and adds nothing else.
        /// </summary>
        public CobrosMetalicosConsultaRespuestaMapper(ISiiConfig config)
        : base(config)
        {
        }


        /// <summary>
        /// Builds the proxy response from the domain response. The pagination indicator and query
        /// result are copied unconditionally. The header, records and period are created only when
        /// their Instantiated flag is true, so a false flag leaves that proxy member null even if
        /// the domain data is present.
        /// </summary>
        public override RespuestaConsultaLRCobrosMetalicoType MapDomainToInfra(IRespuestaConsultaCobrosMetalicos respuesta)
        {
            RespuestaConsultaLRCobrosMetalicoType consultaLRCobrosMetalico = new RespuestaConsultaLRCobrosMetalicoType
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if(respuesta.CabeceraInstantiated)
            {
                consultaLRCobrosMetalico.Cabecera = new eus.gipuzkoa.egoitza.optrascendtribu.CabeceraConsultaSii();
                // A non-empty _iDVersionSii overrides the version carried in the response header.
                // Otherwise the domain enum's member name is parsed into the proxy VersionSiiType,
                // and Enum.Parse throws ArgumentException if that name does not exist in the proxy
                // enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaLRCobrosMetalico.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    consultaLRCobrosMetalico.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                // The proxy titular type has only NIF and name, so no IDOtro branch is needed
                // here.
                if( respuesta.Cabecera.TitularInstantiated)
                {
                    consultaLRCobrosMetalico.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if(respuesta.RegistroRespuestaConsultaInstantiated)
            {
                // The array is sized from Count up front and filled by position through index.
                // With three domain records, slots 0, 1 and 2 are written in enumeration order.
                consultaLRCobrosMetalico.RegistroRespuestaConsultaLRCobrosMetalico = new RegistroRespuestaConsultaCobrosMetalicoType[respuesta.RegistroRespuestaConsulta.Count];
                int index = 0;
                // ToList() takes a snapshot of the collection before the loop starts.
                foreach (var cobrosMetalicoRespuesta in respuesta.RegistroRespuestaConsulta.ToList())
                {
                    RegistroRespuestaConsultaCobrosMetalicoType registroRespuestaCobrosMetalicoRespuesta = new RegistroRespuestaConsultaCobrosMetalicoType();
                    // Each enumerated record gets a new proxy object even when all its flags are
                    // false, so it appears as an empty record rather than a null.
                    if(cobrosMetalicoRespuesta.DatosInstantiated)
                    {
                        // ImporteTotal is copied as it is. The successor entity and the
                        // counterpart are added below only when their own flags are set.
                        registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico = new RespuestaCobrosMetalicoType()
                        {
                            ImporteTotal = cobrosMetalicoRespuesta.Datos.ImporteTotal,
                        };
                        if(cobrosMetalicoRespuesta.Datos.EntidadSucedidaInstantiated)
                        {
                            registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType()
                            {
                                NombreRazon = cobrosMetalicoRespuesta.Datos.EntidadSucedida.NombreRazon,
                                NIF = cobrosMetalicoRespuesta.Datos.EntidadSucedida.NIF
                            };
                        }
                        if(cobrosMetalicoRespuesta.Datos.ContraparteInstantiated)
                        {
                            registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte = new PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = cobrosMetalicoRespuesta.Datos.Contraparte.NIFRepresentante,
                                NombreRazon = cobrosMetalicoRespuesta.Datos.Contraparte.NombreRazon
                            };
                            // These two lines overwrite the caller's flags on the domain
                            // Contraparte, recomputing them from the data. IDOtro counts only when
                            // both it and its ID are non-null, and NIF counts when it is non-null.
                            // The input object is therefore changed by this call.
                            cobrosMetalicoRespuesta.Datos.Contraparte.IDOtroInstantiated = cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro != null && cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.ID != null;
                            cobrosMetalicoRespuesta.Datos.Contraparte.NIFInstantiated = cobrosMetalicoRespuesta.Datos.Contraparte.NIF != null;
                            // IDOtro is checked first. When both an IDOtro with an ID and a NIF
                            // are present, Item receives the IDOtro and the NIF is dropped; when
                            // neither is present, Item stays null.
                            if(cobrosMetalicoRespuesta.Datos.Contraparte.IDOtroInstantiated)
                            {
                                registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item = new IDOtroType();
                                ((IDOtroType)registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item).CodigoPaisSpecified = cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.CodigoPaisSpecified)
                                    ((IDOtroType)registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item).CodigoPais = cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.CodigoPais;
                                ((IDOtroType)registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item).ID = cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.ID;
                                ((IDOtroType)registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item).IDType = cobrosMetalicoRespuesta.Datos.Contraparte.IDOtro.IDType;
                            }
                            else if(cobrosMetalicoRespuesta.Datos.Contraparte.NIFInstantiated)
                            {
                                // In the NIF case Item holds the bare string rather than a wrapper
                                // object. MapInfraToDomain tells the two cases apart by the
                                // runtime type of Item.
                                registroRespuestaCobrosMetalicoRespuesta.DatosCobroMetalico.Contraparte.Item = cobrosMetalicoRespuesta.Datos.Contraparte.NIF;
                            }
                        }
                    }

                    // Presentation data is copied field by field into DatosPresentacion2Type, only
                    // when its flag is set.
                    if(cobrosMetalicoRespuesta.DatosPresentacionInstantiated)
                    {
                        registroRespuestaCobrosMetalicoRespuesta.DatosPresentacion = new DatosPresentacion2Type()
                            {
                                CSV = cobrosMetalicoRespuesta.DatosPresentacion.CSV,
                                NIFPresentador = cobrosMetalicoRespuesta.DatosPresentacion.NIFPresentador,
                                TimestampPresentacion = cobrosMetalicoRespuesta.DatosPresentacion.TimestampPresentacion
                            };
                    }
                    // Status goes to EstadoCobroMetalico. The timestamp, error code, error text
                    // and record state are copied as they are.
                    if(cobrosMetalicoRespuesta.EstadoInstantiated)
                    {
                        registroRespuestaCobrosMetalicoRespuesta.EstadoCobroMetalico = new EstadoFactura2Type()
                            {
                                TimestampUltimaModificacion = cobrosMetalicoRespuesta.Estado.TimestampUltimaModificacion,
                                CodigoErrorRegistro = cobrosMetalicoRespuesta.Estado.CodigoErrorRegistro,
                                DescripcionErrorRegistro = cobrosMetalicoRespuesta.Estado.DescripcionErrorRegistro,
                                EstadoRegistro = cobrosMetalicoRespuesta.Estado.EstadoRegistro
                            };
                    }
                    consultaLRCobrosMetalico.RegistroRespuestaConsultaLRCobrosMetalico[index++] = registroRespuestaCobrosMetalicoRespuesta;
                }
            }
            // The domain PeriodoImpositivo is written to the proxy PeriodoLiquidacion member, and
            // MapInfraToDomain maps it back the same way.
            if(respuesta.PeriodoImpositivoInstantiated)
            {
                consultaLRCobrosMetalico.PeriodoLiquidacion = new RespuestaConsultaLRFacturasTypePeriodoLiquidacion()
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }
            return consultaLRCobrosMetalico;
        }

        /// <summary>
        /// Builds the domain response from the proxy response. Here each Instantiated flag is
        /// computed from whether the proxy member is null. A missing header, period or record array
        /// therefore yields a false flag and leaves the domain member unset.
        /// </summary>
        public override IRespuestaConsultaCobrosMetalicos MapInfraToDomain(RespuestaConsultaLRCobrosMetalicoType respuesta)
        {
            IRespuestaConsultaCobrosMetalicos cobrosMetalicoRespuesta = new RespuestaConsultaCobrosMetalicos()
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            cobrosMetalicoRespuesta.CabeceraInstantiated = respuesta.Cabecera != null;
            if(cobrosMetalicoRespuesta.CabeceraInstantiated)
            {
                cobrosMetalicoRespuesta.Cabecera  = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // Uses the same version rule as MapDomainToInfra, in the opposite direction. A
                // non-empty _iDVersionSii wins; otherwise the proxy enum's member name is parsed
                // into Interfaces.Enum.VersionSiiType, which throws if that name is missing there.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    cobrosMetalicoRespuesta.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    cobrosMetalicoRespuesta.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                
                cobrosMetalicoRespuesta.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if(cobrosMetalicoRespuesta.Cabecera.TitularInstantiated)
                {
                    // The proxy titular carries only a NIF, so the domain person is marked as
                    // NIF-based. Item and NIF both get the same string, IDOtroInstantiated is
                    // false and NIFInstantiated is true.
                    cobrosMetalicoRespuesta.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            cobrosMetalicoRespuesta.PeriodoImpositivoInstantiated = respuesta.PeriodoLiquidacion != null;
            if(cobrosMetalicoRespuesta.PeriodoImpositivoInstantiated)
            {
                cobrosMetalicoRespuesta.PeriodoImpositivo = new Domain.Entities.Respuesta.RespuestaConsultaPeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoLiquidacion.Ejercicio,
                    Periodo = respuesta.PeriodoLiquidacion.Periodo
                };
            }
            // A non-null but empty array sets the flag true and produces an empty list. A null
            // array leaves the flag false and RegistroRespuestaConsulta unassigned.
            cobrosMetalicoRespuesta.RegistroRespuestaConsultaInstantiated = respuesta.RegistroRespuestaConsultaLRCobrosMetalico != null;
            if(cobrosMetalicoRespuesta.RegistroRespuestaConsultaInstantiated)
            {
                cobrosMetalicoRespuesta.RegistroRespuestaConsulta = new RespuestaConsultaCobrosMetalicoList();
                // Each proxy record becomes one domain record, even one whose members are all
                // null; in that case its flags all read false.
                foreach(var cobrosMetalicoInfra in respuesta.RegistroRespuestaConsultaLRCobrosMetalico)
                {
                    IRespuestaConsultaCobrosMetalico cobrosMetalico = new RespuestaConsultaCobrosMetalico();
                    cobrosMetalico.DatosInstantiated = cobrosMetalicoInfra.DatosCobroMetalico != null;
                    if(cobrosMetalico.DatosInstantiated)
                    {
                        cobrosMetalico.Datos = new OperacionTributaria.DatosOperacion()
                        {
                            ImporteTotal = cobrosMetalicoInfra.DatosCobroMetalico.ImporteTotal,
                        };


                        cobrosMetalico.Datos.EntidadSucedidaInstantiated = cobrosMetalicoInfra.DatosCobroMetalico.EntidadSucedida != null;
                        if(cobrosMetalico.Datos.EntidadSucedidaInstantiated)
                        {
                            // EntidadSucedida is built the same NIF-only way as the titular, since
                            // its proxy type has no IDOtro either.
                            cobrosMetalico.Datos.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica()
                            {
                                Item = cobrosMetalicoInfra.DatosCobroMetalico.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = cobrosMetalicoInfra.DatosCobroMetalico.EntidadSucedida.NIF,
                                NombreRazon = cobrosMetalicoInfra.DatosCobroMetalico.EntidadSucedida.NombreRazon
                            };
                        }

                        cobrosMetalico.Datos.ContraparteInstantiated = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte != null;
                        if(cobrosMetalico.Datos.ContraparteInstantiated)
                        {
                             cobrosMetalico.Datos.Contraparte = new Domain.Entities.PersonaFisicaJuridica()
                            {
                                NombreRazon = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.NombreRazon,
                                NIFRepresentante = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.NIFRepresentante
                            };

                            // The one-of Item is classified by runtime type. An IDOtroType sets
                            // IDOtroInstantiated and a string sets NIFInstantiated. A null Item
                            // sets neither, leaving a counterpart with only a name and a
                            // representative NIF.
                            cobrosMetalico.Datos.Contraparte.IDOtroInstantiated = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item is IDOtroType;
                            cobrosMetalico.Datos.Contraparte.NIFInstantiated = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item is string;
                            if(cobrosMetalico.Datos.Contraparte.IDOtroInstantiated)
                            {
                                // A fresh domain IDOtro is stored in Item. Its country flag, ID
                                // and ID type are then copied from the proxy IDOtroType, and
                                // CodigoPais is copied only when the country flag is true.
                                cobrosMetalico.Datos.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                                cobrosMetalico.Datos.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item).CodigoPaisSpecified;
                                if(cobrosMetalico.Datos.Contraparte.IDOtro.CodigoPaisSpecified)
                                    ((Domain.Entities.Factura.IDOtro)cobrosMetalico.Datos.Contraparte.Item).CodigoPais = ((IDOtroType)cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item).CodigoPais;
                                ((Domain.Entities.Factura.IDOtro)cobrosMetalico.Datos.Contraparte.Item).ID = ((IDOtroType)cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item).ID;
                                ((Domain.Entities.Factura.IDOtro)cobrosMetalico.Datos.Contraparte.Item).IDType = ((IDOtroType)cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item).IDType;
                            }
                            else if(cobrosMetalico.Datos.Contraparte.NIFInstantiated)
                            {
                                // Item and NIF both end up holding the same NIF string, matching
                                // how the titular and the successor entity are filled above.
                                cobrosMetalico.Datos.Contraparte.Item = cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item;
                                cobrosMetalico.Datos.Contraparte.NIF = (string) cobrosMetalicoInfra.DatosCobroMetalico.Contraparte.Item;
                            }
                        }
                    }
                    // Presentation and status are mapped as in MapDomainToInfra, each guarded by a
                    // null check that also sets its flag.
                    cobrosMetalico.DatosPresentacionInstantiated = cobrosMetalicoInfra.DatosPresentacion != null;
                    if(cobrosMetalico.DatosPresentacionInstantiated)
                    {
                        cobrosMetalico.DatosPresentacion = new Domain.Entities.DatosPresentacion()
                        {
                            CSV = cobrosMetalicoInfra.DatosPresentacion.CSV,
                            NIFPresentador = cobrosMetalicoInfra.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = cobrosMetalicoInfra.DatosPresentacion.TimestampPresentacion
                        };
                    }
                    cobrosMetalico.EstadoInstantiated = cobrosMetalicoInfra.EstadoCobroMetalico != null;
                    if(cobrosMetalico.EstadoInstantiated)
                    {
                        cobrosMetalico.Estado = new Domain.Entities.Factura.EstadoFactura()
                        {
                            TimestampUltimaModificacion = cobrosMetalicoInfra.EstadoCobroMetalico.TimestampUltimaModificacion,
                            EstadoRegistro = cobrosMetalicoInfra.EstadoCobroMetalico.EstadoRegistro,
                            CodigoErrorRegistro = cobrosMetalicoInfra.EstadoCobroMetalico.CodigoErrorRegistro,
                            DescripcionErrorRegistro = cobrosMetalicoInfra.EstadoCobroMetalico.DescripcionErrorRegistro
                        };
                    }
                    // Records are added in the proxy array's order, so list positions match the
                    // positions in the web-service response.
                    cobrosMetalicoRespuesta.RegistroRespuestaConsulta.Add(cobrosMetalico);
                }

            }

            return cobrosMetalicoRespuesta;
        }
    }
}
