using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Linq;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros.Respuesta
{
    /// <summary>
    /// Maps a reply to a cancellation of insurance operations in both directions, between the
    /// domain model and the web service types. Each optional part is copied only when its
    /// Instantiated flag is set (domain side) or when it is non-null (service side).
    /// </summary>
    public class OperacionesSegurosBajaRespuestaMapper : MapperBase<IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType>
    {
        public OperacionesSegurosBajaRespuestaMapper(ISiiConfig config)
            : base(config)
        {
        }
        #region Domain to Infrastructure
        public override RespuestaLRBajaOperacionesSegurosType MapDomainToInfra(IRespuestaBajaOperacionesSeguros respuesta)
        {
            RespuestaLRBajaOperacionesSegurosType result = new RespuestaLRBajaOperacionesSegurosType()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,

            };
            if (respuesta.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSiiBaja();
                // A configured version code takes precedence over the version carried in the
                // reply. The fallback parses the domain enum's name into the service enum, so both
                // enums must share member names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu.VersionSiiType>(this._iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // The holder's name and NIF fields are copied, but no IDOtro is mapped for the
                    // holder in this direction.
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
                // The array is sized from Count before filling. The i++ index below fills every
                // slot only if enumeration yields exactly Count items.
                result.RespuestaLinea = new RespuestaOperacionesSegurosBajaType[respuesta.RespuestaLinea.Count];
                int i = 0;
                foreach (var r in respuesta.RespuestaLinea.ToList())
                {
                    RespuestaOperacionesSegurosBajaType RespuestaLinea = new RespuestaOperacionesSegurosBajaType()
                    {
                        CSV = r.CSV,                        
                        CodigoErrorRegistro = r.CodigoErrorRegistro,
                        DescripcionErrorRegistro = r.DescripcionErrorRegistro,
                        EstadoRegistro = r.EstadoRegistro,
                        ClaveOperacion = r.ClaveOperacion
                    };
                    if (r.ContraparteInstantiated)
                    {
                        RespuestaLinea.Contraparte = new PersonaFisicaJuridicaType()
                        {
                            NIFRepresentante = r.Contraparte.NIFRepresentante,
                            NombreRazon = r.Contraparte.NombreRazon
                        };
                        // The source's flags are overwritten here from its actual data. A
                        // counterparty without an IDOtro object is treated as having no IDOtro.
                        r.Contraparte.IDOtroInstantiated = r.Contraparte.IDOtro != null && r.Contraparte.IDOtro.ID != null;
                        r.Contraparte.NIFInstantiated = r.Contraparte.NIF != null;
                        // IDOtro takes precedence: if both an ID and a NIF are present, only the
                        // IDOtro is sent, because the service type holds a single Item.
                        if (r.Contraparte.IDOtroInstantiated)
                        {
                            RespuestaLinea.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)RespuestaLinea.Contraparte.Item).CodigoPaisSpecified = r.Contraparte.IDOtro.CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged as specified. Otherwise the
                            // serializer omits the element and the service's default value stands.
                            if (r.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)RespuestaLinea.Contraparte.Item).CodigoPais = r.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)RespuestaLinea.Contraparte.Item).ID = r.Contraparte.IDOtro.ID;
                            ((IDOtroType)RespuestaLinea.Contraparte.Item).IDType = r.Contraparte.IDOtro.IDType;
                        }
                        else if (r.Contraparte.NIFInstantiated)
                        {
                            // A plain string Item is how the service type represents a NIF
                            // counterparty, as opposed to an IDOtroType.
                            RespuestaLinea.Contraparte.Item = r.Contraparte.NIF;
                        }
                    }
                    if(r.PeriodoImpositivoInstantiated)
                    {
                        if (r.PeriodoImpositivoInstantiated)
                        {
                            // The domain PeriodoImpositivo maps onto the service's
                            // PeriodoImpositivo element, field by field.
                            RespuestaLinea.PeriodoImpositivo = new RespuestaOperacionesSegurosBajaTypePeriodoImpositivo()
                            {
                                Ejercicio = r.PeriodoImpositivo.Ejercicio,
                                Periodo = r.PeriodoImpositivo.Periodo
                            };
                        }
                    }
                    result.RespuestaLinea[i++] = RespuestaLinea;
                }
            }
           return result;
        }
        #endregion

        #region Infrastructure to Domain
        /// <summary>
        /// Builds the domain reply from the service reply. Each Instantiated flag records whether
        /// that element was present, so a later MapDomainToInfra reproduces the same shape.
        /// </summary>
        public override IRespuestaBajaOperacionesSeguros MapInfraToDomain(RespuestaLRBajaOperacionesSegurosType respuesta)
        {
            IRespuestaBajaOperacionesSeguros result = new RespuestaBajaOperacionesSeguros()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio,
            };
            result.CabeceraInstantiated = respuesta.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new CallaBex.SII.Domain.Entities.Suministro.CabeceraSii();
                // The configured version overrides the reply's version, as in the other direction.
                // The fallback requires matching enum member names.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(this._iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                result.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The service holder type carries only a NIF, so the holder is always marked
                    // as NIF-identified and never as IDOtro.
                    result.Cabecera.Titular = new PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante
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
            // A null RespuestaLinea leaves the flag false and the list unset. An empty array still
            // produces an empty list with the flag true.
            result.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (result.RespuestaLineaInstantiated)
            {
                result.RespuestaLinea = new RespuestaOperacionSeguroList();
                foreach (RespuestaOperacionesSegurosBajaType r in respuesta.RespuestaLinea)
                {
                    var registro = new RespuestaOperacionSeguro()
                    {
                        EstadoRegistro = r.EstadoRegistro,
                        ClaveOperacion = r.ClaveOperacion,
                        CodigoErrorRegistro = r.CodigoErrorRegistro,
                        DescripcionErrorRegistro = r.DescripcionErrorRegistro,
                        CSV = r.CSV
                    };
                    registro.ContraparteInstantiated = r.Contraparte != null;
                    if (registro.ContraparteInstantiated)
                    {
                        registro.Contraparte = new PersonaFisicaJuridica()
                        {
                            NombreRazon = r.Contraparte.NombreRazon,
                            NIFRepresentante = r.Contraparte.NIFRepresentante
                        };
                        // The counterparty's identity kind is inferred from the runtime type of
                        // Item. Any other type leaves both flags false and no identifier is
                        // copied.
                        registro.Contraparte.IDOtroInstantiated = r.Contraparte.Item is IDOtroType;
                        registro.Contraparte.NIFInstantiated = r.Contraparte.Item is string;
                        if (registro.Contraparte.IDOtroInstantiated)
                        {
                            // Item is assigned before the IDOtro fields are set, so
                            // registro.Contraparte.IDOtro must expose this same instance for
                            // CodigoPaisSpecified to be recorded.
                            registro.Contraparte.Item = new IDOtro();
                            registro.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)r.Contraparte.Item).CodigoPaisSpecified;
                            if (registro.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)registro.Contraparte.Item).CodigoPais = ((IDOtroType)r.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro)registro.Contraparte.Item).ID = ((IDOtroType)r.Contraparte.Item).ID;
                            ((IDOtro)registro.Contraparte.Item).IDType = ((IDOtroType)r.Contraparte.Item).IDType;
                        }
                        else if (registro.Contraparte.NIFInstantiated)
                        {
                            // For a NIF, both Item and NIF are set to the same string, so either
                            // accessor returns it.
                            registro.Contraparte.Item = r.Contraparte.Item;
                            registro.Contraparte.NIF = (string)r.Contraparte.Item;                           
                        }
                    }
                    // PeriodoImpositivo is renamed to the domain's PeriodoImpositivo, mirroring
                    // the domain-to-infrastructure mapping.
                    registro.PeriodoImpositivoInstantiated = r.PeriodoImpositivo != null;
                    if (registro.PeriodoImpositivoInstantiated)
                    {
                        registro.PeriodoImpositivo = new PeriodoImpositivo()
                        {
                            Ejercicio = r.PeriodoImpositivo.Ejercicio,
                            Periodo = r.PeriodoImpositivo.Periodo
                        };
                    }
                    result.RespuestaLinea.Add(registro);
                }
            }
            return result;
        }
        #endregion
    }
}
