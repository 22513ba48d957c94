using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.optrascendtribu;
using OperacionTributaria = CallaBex.SII.Domain.Entities.OperacionTributaria;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.AgenciasViajes.Respuesta
{
    /// <summary>
    /// Maps the answer to a travel-agency query in both directions, between the domain interface
    /// and the web-service type, the same way the other transcendent-operation queries are
    /// mapped. Each optional section is copied only when its Instantiated flag (outgoing) or
    /// non-null value (incoming) says it exists.
    /// </summary>
    public class AgenciasViajesConsultaRespuestaMapper : MapperBase<IRespuestaConsultaAgenciasViajes, RespuestaConsultaLRAgenciasViajesType>
    {
        public AgenciasViajesConsultaRespuestaMapper(ISiiConfig config)
            : base(config)
        {
        }

        public override RespuestaConsultaLRAgenciasViajesType MapDomainToInfra(IRespuestaConsultaAgenciasViajes respuesta)
        {
            RespuestaConsultaLRAgenciasViajesType consultaLRAgenciasViajes = new RespuestaConsultaLRAgenciasViajesType
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if (respuesta.CabeceraInstantiated)
            {
                consultaLRAgenciasViajes.Cabecera = new CabeceraConsultaSii();
                // A configured version overrides the one in the header; otherwise the enum is
                // converted by member name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaLRAgenciasViajes.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    consultaLRAgenciasViajes.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    consultaLRAgenciasViajes.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (respuesta.RegistroRespuestaConsultaInstantiated)
            {
                consultaLRAgenciasViajes.RegistroRespuestaConsultaLRAgenciasViajes = new RegistroRespuestaConsultaAgenciasViajesType[respuesta.RegistroRespuestaConsulta.Count];
                int index = 0;
                foreach (var agenciaRespuesta in respuesta.RegistroRespuestaConsulta.ToList())
                {
                    RegistroRespuestaConsultaAgenciasViajesType registro = new RegistroRespuestaConsultaAgenciasViajesType();
                    if (agenciaRespuesta.DatosInstantiated)
                    {
                        registro.DatosAgenciasViajes = new DatosAgenciasViajesType()
                        {
                            ImporteTotal = agenciaRespuesta.Datos.ImporteTotal,
                        };
                        if (agenciaRespuesta.Datos.EntidadSucedidaInstantiated)
                        {
                            registro.DatosAgenciasViajes.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType()
                            {
                                NombreRazon = agenciaRespuesta.Datos.EntidadSucedida.NombreRazon,
                                NIF = agenciaRespuesta.Datos.EntidadSucedida.NIF
                            };
                        }
                        if (agenciaRespuesta.Datos.ContraparteInstantiated)
                        {
                            registro.DatosAgenciasViajes.Contraparte = new PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = agenciaRespuesta.Datos.Contraparte.NIFRepresentante,
                                NombreRazon = agenciaRespuesta.Datos.Contraparte.NombreRazon
                            };
                            // The flags are recomputed from the data; IDOtro wins over NIF.
                            agenciaRespuesta.Datos.Contraparte.IDOtroInstantiated = agenciaRespuesta.Datos.Contraparte.IDOtro != null && agenciaRespuesta.Datos.Contraparte.IDOtro.ID != null;
                            agenciaRespuesta.Datos.Contraparte.NIFInstantiated = agenciaRespuesta.Datos.Contraparte.NIF != null;
                            if (agenciaRespuesta.Datos.Contraparte.IDOtroInstantiated)
                            {
                                registro.DatosAgenciasViajes.Contraparte.Item = new IDOtroType();
                                ((IDOtroType)registro.DatosAgenciasViajes.Contraparte.Item).CodigoPaisSpecified = agenciaRespuesta.Datos.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (agenciaRespuesta.Datos.Contraparte.IDOtro.CodigoPaisSpecified)
                                    ((IDOtroType)registro.DatosAgenciasViajes.Contraparte.Item).CodigoPais = agenciaRespuesta.Datos.Contraparte.IDOtro.CodigoPais;
                                ((IDOtroType)registro.DatosAgenciasViajes.Contraparte.Item).ID = agenciaRespuesta.Datos.Contraparte.IDOtro.ID;
                                ((IDOtroType)registro.DatosAgenciasViajes.Contraparte.Item).IDType = agenciaRespuesta.Datos.Contraparte.IDOtro.IDType;
                            }
                            else if (agenciaRespuesta.Datos.Contraparte.NIFInstantiated)
                            {
                                registro.DatosAgenciasViajes.Contraparte.Item = agenciaRespuesta.Datos.Contraparte.NIF;
                            }
                        }
                    }
                    if (agenciaRespuesta.DatosPresentacionInstantiated)
                    {
                        registro.DatosPresentacion = new DatosPresentacion2Type()
                        {
                            CSV = agenciaRespuesta.DatosPresentacion.CSV,
                            NIFPresentador = agenciaRespuesta.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = agenciaRespuesta.DatosPresentacion.TimestampPresentacion
                        };
                    }
                    if (agenciaRespuesta.EstadoInstantiated)
                    {
                        registro.EstadoAgenciasViajes = new EstadoFactura2Type()
                        {
                            TimestampUltimaModificacion = agenciaRespuesta.Estado.TimestampUltimaModificacion,
                            CodigoErrorRegistro = agenciaRespuesta.Estado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = agenciaRespuesta.Estado.DescripcionErrorRegistro,
                            EstadoRegistro = agenciaRespuesta.Estado.EstadoRegistro
                        };
                    }
                    consultaLRAgenciasViajes.RegistroRespuestaConsultaLRAgenciasViajes[index++] = registro;
                }
            }
            if (respuesta.PeriodoImpositivoInstantiated)
            {
                consultaLRAgenciasViajes.PeriodoImpositivo = new RespuestaConsultaLRFacturasTypePeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }
            return consultaLRAgenciasViajes;
        }

        public override IRespuestaConsultaAgenciasViajes MapInfraToDomain(RespuestaConsultaLRAgenciasViajesType respuesta)
        {
            IRespuestaConsultaAgenciasViajes agenciasRespuesta = new RespuestaConsultaAgenciasViajes()
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            agenciasRespuesta.CabeceraInstantiated = respuesta.Cabecera != null;
            if (agenciasRespuesta.CabeceraInstantiated)
            {
                agenciasRespuesta.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    agenciasRespuesta.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    agenciasRespuesta.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                agenciasRespuesta.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (agenciasRespuesta.Cabecera.TitularInstantiated)
                {
                    agenciasRespuesta.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            agenciasRespuesta.PeriodoImpositivoInstantiated = respuesta.PeriodoImpositivo != null;
            if (agenciasRespuesta.PeriodoImpositivoInstantiated)
            {
                agenciasRespuesta.PeriodoImpositivo = new Domain.Entities.Respuesta.RespuestaConsultaPeriodoImpositivo()
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }
            // A null record array gives a false flag and no list; an empty one an empty list.
            agenciasRespuesta.RegistroRespuestaConsultaInstantiated = respuesta.RegistroRespuestaConsultaLRAgenciasViajes != null;
            if (agenciasRespuesta.RegistroRespuestaConsultaInstantiated)
            {
                agenciasRespuesta.RegistroRespuestaConsulta = new RespuestaConsultaAgenciasViajeList();
                foreach (var agenciaInfra in respuesta.RegistroRespuestaConsultaLRAgenciasViajes)
                {
                    IRespuestaConsultaAgenciasViaje agencia = new RespuestaConsultaAgenciasViaje();
                    agencia.DatosInstantiated = agenciaInfra.DatosAgenciasViajes != null;
                    if (agencia.DatosInstantiated)
                    {
                        agencia.Datos = new OperacionTributaria.DatosOperacion()
                        {
                            ImporteTotal = agenciaInfra.DatosAgenciasViajes.ImporteTotal,
                        };

                        agencia.Datos.EntidadSucedidaInstantiated = agenciaInfra.DatosAgenciasViajes.EntidadSucedida != null;
                        if (agencia.Datos.EntidadSucedidaInstantiated)
                        {
                            agencia.Datos.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica()
                            {
                                Item = agenciaInfra.DatosAgenciasViajes.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = agenciaInfra.DatosAgenciasViajes.EntidadSucedida.NIF,
                                NombreRazon = agenciaInfra.DatosAgenciasViajes.EntidadSucedida.NombreRazon
                            };
                        }

                        agencia.Datos.ContraparteInstantiated = agenciaInfra.DatosAgenciasViajes.Contraparte != null;
                        if (agencia.Datos.ContraparteInstantiated)
                        {
                            agencia.Datos.Contraparte = new Domain.Entities.PersonaFisicaJuridica()
                            {
                                NombreRazon = agenciaInfra.DatosAgenciasViajes.Contraparte.NombreRazon,
                                NIFRepresentante = agenciaInfra.DatosAgenciasViajes.Contraparte.NIFRepresentante
                            };

                            // The type of Item alone decides which identifier the counterparty has.
                            agencia.Datos.Contraparte.IDOtroInstantiated = agenciaInfra.DatosAgenciasViajes.Contraparte.Item is IDOtroType;
                            agencia.Datos.Contraparte.NIFInstantiated = agenciaInfra.DatosAgenciasViajes.Contraparte.Item is string;
                            if (agencia.Datos.Contraparte.IDOtroInstantiated)
                            {
                                agencia.Datos.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                                agencia.Datos.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)agenciaInfra.DatosAgenciasViajes.Contraparte.Item).CodigoPaisSpecified;
                                if (agencia.Datos.Contraparte.IDOtro.CodigoPaisSpecified)
                                    ((Domain.Entities.Factura.IDOtro)agencia.Datos.Contraparte.Item).CodigoPais = ((IDOtroType)agenciaInfra.DatosAgenciasViajes.Contraparte.Item).CodigoPais;
                                ((Domain.Entities.Factura.IDOtro)agencia.Datos.Contraparte.Item).ID = ((IDOtroType)agenciaInfra.DatosAgenciasViajes.Contraparte.Item).ID;
                                ((Domain.Entities.Factura.IDOtro)agencia.Datos.Contraparte.Item).IDType = ((IDOtroType)agenciaInfra.DatosAgenciasViajes.Contraparte.Item).IDType;
                            }
                            else if (agencia.Datos.Contraparte.NIFInstantiated)
                            {
                                agencia.Datos.Contraparte.Item = agenciaInfra.DatosAgenciasViajes.Contraparte.Item;
                                agencia.Datos.Contraparte.NIF = (string)agenciaInfra.DatosAgenciasViajes.Contraparte.Item;
                            }
                        }
                    }
                    agencia.DatosPresentacionInstantiated = agenciaInfra.DatosPresentacion != null;
                    if (agencia.DatosPresentacionInstantiated)
                    {
                        agencia.DatosPresentacion = new Domain.Entities.DatosPresentacion()
                        {
                            CSV = agenciaInfra.DatosPresentacion.CSV,
                            NIFPresentador = agenciaInfra.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = agenciaInfra.DatosPresentacion.TimestampPresentacion
                        };
                    }
                    agencia.EstadoInstantiated = agenciaInfra.EstadoAgenciasViajes != null;
                    if (agencia.EstadoInstantiated)
                    {
                        agencia.Estado = new Domain.Entities.Factura.EstadoFactura()
                        {
                            TimestampUltimaModificacion = agenciaInfra.EstadoAgenciasViajes.TimestampUltimaModificacion,
                            EstadoRegistro = agenciaInfra.EstadoAgenciasViajes.EstadoRegistro,
                            CodigoErrorRegistro = agenciaInfra.EstadoAgenciasViajes.CodigoErrorRegistro,
                            DescripcionErrorRegistro = agenciaInfra.EstadoAgenciasViajes.DescripcionErrorRegistro
                        };
                    }
                    agenciasRespuesta.RegistroRespuestaConsulta.Add(agencia);
                }
            }

            return agenciasRespuesta;
        }
    }
}
