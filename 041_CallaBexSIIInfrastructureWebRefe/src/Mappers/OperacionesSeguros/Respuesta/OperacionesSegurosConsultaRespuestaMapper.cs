using System;
using System.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta
{
    public class OperacionesSegurosConsultaRespuestaMapper : MapperBase<IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType>
    {
        #region Public Operations

#region Constructors
        public OperacionesSegurosConsultaRespuestaMapper(ISiiConfig config) : base(config) {}
#endregion

#region Domain To Infra
        public override RespuestaConsultaLROperacionesSegurosType MapDomainToInfra(IRespuestaConsultaOperacionesSeguros respuesta) {
            var resultado =
                new RespuestaConsultaLROperacionesSegurosType {
                    IndicadorPaginacion = respuesta.IndicadorPaginacion,
                    ResultadoConsulta = respuesta.ResultadoConsulta
                };

            // Outbound, the domain Instantiated flags decide which optional elements get created;
            // unset flags leave the element null, so it is omitted on serialization.
            if (respuesta.CabeceraInstantiated)
            {
                resultado.Cabecera = new CabeceraConsultaSii();
                // A configured version string overrides the one carried by the header. Otherwise
                // the enum is converted by member name between the two enum types, which throws if
                // a name exists in one type but not the other.
                if (!string.IsNullOrEmpty(_iDVersionSii)) resultado.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else resultado.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated) {                    
                    resultado.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType { NIF = respuesta.Cabecera.Titular.NIF, NombreRazon = respuesta.Cabecera.Titular.NombreRazon };
                }
            }

            if (respuesta.RegistroRespuestaConsultaInstantiated)
            {
                // The array is sized from Count before iterating a ToList snapshot, and i indexes
                // it, so every slot is filled exactly once. An empty list yields an empty array,
                // not null.
                resultado.RegistroRespuestaConsultaLROperacionesSeguros = new RegistroRespuestaConsultaOperacionesSegurosType[respuesta.RegistroRespuestaConsulta.Count];
                var i = 0;
                foreach (var operacion in respuesta.RegistroRespuestaConsulta.ToList())
                {
                    var item = new RegistroRespuestaConsultaOperacionesSegurosType();
                    if (operacion.DatosInstantiated)
                    {
                        item.DatosOperacionesSeguros = new RespuestaOperacionesSegurosType1 { ImporteTotal = operacion.Datos.ImporteTotal, ClaveOperacion = operacion.Datos.ClaveOperacion };
                        if(operacion.Datos.EntidadSucedidaInstantiated) 
                            item.DatosOperacionesSeguros.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType {NombreRazon = operacion.Datos.EntidadSucedida.NombreRazon, NIF = operacion.Datos.EntidadSucedida.NIF};
                        if (operacion.Datos.ContraparteInstantiated) {
                            item.DatosOperacionesSeguros.Contraparte = new PersonaFisicaJuridicaType { NIFRepresentante = operacion.Datos.Contraparte.NIFRepresentante, NombreRazon = operacion.Datos.Contraparte.NombreRazon };
                            // These two flags are overwritten from the data itself, so whatever
                            // the caller set beforehand is ignored and the domain object is
                            // changed as a side effect of mapping. A counterparty without an
                            // IDOtro object counts as having no IDOtro, so a NIF alone may be
                            // used.
                            operacion.Datos.Contraparte.IDOtroInstantiated = operacion.Datos.Contraparte.IDOtro != null && operacion.Datos.Contraparte.IDOtro.ID != null;
                            operacion.Datos.Contraparte.NIFInstantiated = operacion.Datos.Contraparte.NIF != null;
                            // IDOtro wins over NIF: when both are present only the IDOtro goes
                            // into the choice field Item, and the NIF is dropped from the output.
                            if (operacion.Datos.Contraparte.IDOtroInstantiated) {
                                item.DatosOperacionesSeguros.Contraparte.Item = new IDOtroType();
                                ((IDOtroType)item.DatosOperacionesSeguros.Contraparte.Item).CodigoPaisSpecified = operacion.Datos.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (operacion.Datos.Contraparte.IDOtro.CodigoPaisSpecified) { ((IDOtroType)item.DatosOperacionesSeguros.Contraparte.Item).CodigoPais = operacion.Datos.Contraparte.IDOtro.CodigoPais; }
                                ((IDOtroType)item.DatosOperacionesSeguros.Contraparte.Item).ID = operacion.Datos.Contraparte.IDOtro.ID;
                                ((IDOtroType)item.DatosOperacionesSeguros.Contraparte.Item).IDType = operacion.Datos.Contraparte.IDOtro.IDType;
                            }
                            else if (operacion.Datos.Contraparte.NIFInstantiated) { item.DatosOperacionesSeguros.Contraparte.Item = operacion.Datos.Contraparte.NIF; }
                        }
                    }

                    if (operacion.DatosPresentacionInstantiated) {
                        item.DatosPresentacion = new DatosPresentacion2Type { CSV = operacion.DatosPresentacion.CSV, NIFPresentador = operacion.DatosPresentacion.NIFPresentador, TimestampPresentacion = operacion.DatosPresentacion.TimestampPresentacion };
                    }

                    if (operacion.EstadoInstantiated) {
                        item.EstadoOperacionesSeguros = new EstadoFactura2Type { TimestampUltimaModificacion = operacion.Estado.TimestampUltimaModificacion, CodigoErrorRegistro = operacion.Estado.CodigoErrorRegistro, DescripcionErrorRegistro = operacion.Estado.DescripcionErrorRegistro, EstadoRegistro = operacion.Estado.EstadoRegistro };
                    }

                    resultado.RegistroRespuestaConsultaLROperacionesSeguros[i++] = item;
                }
            }

            if (respuesta.PeriodoImpositivoInstantiated)
            {
                // The reporting period reuses the invoice response period type; only year and
                // period are carried across.
                resultado.PeriodoImpositivo = 
                    new RespuestaConsultaLRFacturasTypePeriodoImpositivo {
                        Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                        Periodo = respuesta.PeriodoImpositivo.Periodo
                    };
            }

            return resultado;

        }
#endregion

#region Infra To Domain
        /// <summary>
        /// Builds the domain response from the deserialized web service answer; each record's data,
        /// submission details and status are mapped independently and added in the order received.
        /// </summary>
        public override IRespuestaConsultaOperacionesSeguros MapInfraToDomain(RespuestaConsultaLROperacionesSegurosType respuesta) {
            IRespuestaConsultaOperacionesSeguros resultado =
               new RespuestaConsultaOperacionesSeguros {
                   IndicadorPaginacion = respuesta.IndicadorPaginacion,
                   ResultadoConsulta = respuesta.ResultadoConsulta
               };

            // Each Instantiated flag is derived from nullness of the incoming element, so a
            // missing element leaves the matching domain property unassigned rather than empty.
            resultado.CabeceraInstantiated = respuesta.Cabecera != null;
            if (resultado.CabeceraInstantiated) {
                resultado.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // Same precedence as the outbound direction: the configured version, when
                // non-empty, replaces the version the office actually returned.
                if (!string.IsNullOrEmpty(_iDVersionSii)) resultado.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else resultado.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                resultado.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (resultado.Cabecera.TitularInstantiated) {
                    // The header holder and a succeeding entity are always identified by NIF in
                    // this response, so the domain person is built with NIFInstantiated true,
                    // IDOtroInstantiated false, and the NIF duplicated into Item.
                    resultado.Cabecera.Titular = new PersonaFisicaJuridica { Item = respuesta.Cabecera.Titular.NIF, IDOtroInstantiated = false, NIFInstantiated = true, NIF = respuesta.Cabecera.Titular.NIF, NombreRazon = respuesta.Cabecera.Titular.NombreRazon };
                }
            }

            resultado.PeriodoImpositivoInstantiated = respuesta.PeriodoImpositivo != null;
            if (resultado.PeriodoImpositivoInstantiated)
            {
                resultado.PeriodoImpositivo = 
                    new Domain.Entities.Respuesta.RespuestaConsultaPeriodoImpositivo {
                        Ejercicio = respuesta.PeriodoImpositivo.Ejercicio, 
                        Periodo = respuesta.PeriodoImpositivo.Periodo
                    };
            }
            
            // A null record array means no record list; an empty array gives an empty list with
            // the flag set, so callers can tell "absent" from "zero records".
            resultado.RegistroRespuestaConsultaInstantiated = respuesta.RegistroRespuestaConsultaLROperacionesSeguros != null;
            if (resultado.RegistroRespuestaConsultaInstantiated)
            {
                resultado.RegistroRespuestaConsulta = new RespuestaConsultaOperacionesSeguroList();
                foreach (var registro in respuesta.RegistroRespuestaConsultaLROperacionesSeguros)
                {
                    IRespuestaConsultaOperacionesSeguro item = new RespuestaConsultaOperacionesSeguro();
                    item.DatosInstantiated = registro.DatosOperacionesSeguros != null;
                    if (item.DatosInstantiated)
                    {
                        item.Datos = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.DatosOperacionSeguro { ImporteTotal = registro.DatosOperacionesSeguros.ImporteTotal, ClaveOperacion = registro.DatosOperacionesSeguros.ClaveOperacion };
                        item.Datos.EntidadSucedidaInstantiated = registro.DatosOperacionesSeguros.EntidadSucedida != null;
                        if (item.Datos.EntidadSucedidaInstantiated)
                            item.Datos.EntidadSucedida = new PersonaFisicaJuridica { Item = registro.DatosOperacionesSeguros.EntidadSucedida.NIF, IDOtroInstantiated = false, NIFInstantiated = true, NIF = registro.DatosOperacionesSeguros.EntidadSucedida.NIF, NombreRazon = registro.DatosOperacionesSeguros.EntidadSucedida.NombreRazon };
                        item.Datos.ContraparteInstantiated = registro.DatosOperacionesSeguros.Contraparte != null;
                        if (item.Datos.ContraparteInstantiated) {
                            item.Datos.Contraparte = new PersonaFisicaJuridica { NombreRazon = registro.DatosOperacionesSeguros.Contraparte.NombreRazon, NIFRepresentante = registro.DatosOperacionesSeguros.Contraparte.NIFRepresentante };
                            // The infrastructure Item field holds either an IDOtroType or a plain
                            // string NIF; the runtime type alone decides which flag is set. Any
                            // other type, or null, leaves both flags false and no identifier is
                            // copied.
                            item.Datos.Contraparte.IDOtroInstantiated = registro.DatosOperacionesSeguros.Contraparte.Item is IDOtroType;
                            item.Datos.Contraparte.NIFInstantiated = registro.DatosOperacionesSeguros.Contraparte.Item is string;
                            if (item.Datos.Contraparte.IDOtroInstantiated) {
                                item.Datos.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                                // IDOtro is read here right after Item was assigned a new IDOtro,
                                // so this relies on the domain IDOtro property returning the
                                // object stored in Item.
                                item.Datos.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)registro.DatosOperacionesSeguros.Contraparte.Item).CodigoPaisSpecified;
                                // CodigoPais is copied only when flagged as specified, mirroring
                                // the XML serializer convention where the Specified flag controls
                                // whether the element is emitted.
                                if (item.Datos.Contraparte.IDOtro.CodigoPaisSpecified) { ((Domain.Entities.Factura.IDOtro)item.Datos.Contraparte.Item).CodigoPais = ((IDOtroType)registro.DatosOperacionesSeguros.Contraparte.Item).CodigoPais; }
                                ((Domain.Entities.Factura.IDOtro)item.Datos.Contraparte.Item).ID = ((IDOtroType)registro.DatosOperacionesSeguros.Contraparte.Item).ID;
                                ((Domain.Entities.Factura.IDOtro)item.Datos.Contraparte.Item).IDType = ((IDOtroType)registro.DatosOperacionesSeguros.Contraparte.Item).IDType;
                            }
                            else if (item.Datos.Contraparte.NIFInstantiated) {
                                // Both Item and NIF receive the same string so that domain code
                                // reading either property sees the identifier.
                                item.Datos.Contraparte.Item = registro.DatosOperacionesSeguros.Contraparte.Item;
                                item.Datos.Contraparte.NIF = (string)registro.DatosOperacionesSeguros.Contraparte.Item;                                
                            }
                        }
                    }

                    item.DatosPresentacionInstantiated = registro.DatosPresentacion != null;
                    if (item.DatosPresentacionInstantiated) {
                        item.DatosPresentacion = new DatosPresentacion { CSV = registro.DatosPresentacion.CSV, NIFPresentador = registro.DatosPresentacion.NIFPresentador, TimestampPresentacion = registro.DatosPresentacion.TimestampPresentacion };
                    }

                    item.EstadoInstantiated = registro.EstadoOperacionesSeguros != null;
                    if (item.EstadoInstantiated) {
                        item.Estado = new Domain.Entities.Factura.EstadoFactura { TimestampUltimaModificacion = registro.EstadoOperacionesSeguros.TimestampUltimaModificacion, EstadoRegistro = registro.EstadoOperacionesSeguros.EstadoRegistro, CodigoErrorRegistro = registro.EstadoOperacionesSeguros.CodigoErrorRegistro, DescripcionErrorRegistro = registro.EstadoOperacionesSeguros.DescripcionErrorRegistro };
                    }
                    resultado.RegistroRespuestaConsulta.Add(item);
                }
            }
            return resultado;
        }
#endregion
#endregion
    }
}
