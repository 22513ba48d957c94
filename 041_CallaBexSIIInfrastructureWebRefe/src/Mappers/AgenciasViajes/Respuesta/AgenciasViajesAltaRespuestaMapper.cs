using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes.Respuesta
{
    /// <summary>
    /// Mapper de la respuesta de alta de agencias de viajes
    /// </summary>
    public class AgenciasViajesAltaRespuestaMapper : MapperBase<IRespuestaAltaAgenciasViajes, RespuestaLRAgenciasViajesType>
    {
        /// <summary>
        /// Mapper de la respuesta de alta de agencias de viajes
        /// </summary>
        /// <param name="config">Configuración del sistema</param>
        public AgenciasViajesAltaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Mapea el modelo interno de la respuesta de alta de agencias de viajes a la infraestructura
        /// </summary>
        /// <param name="respuesta">Datos de la respuesta</param>
        public override RespuestaLRAgenciasViajesType MapDomainToInfra(IRespuestaAltaAgenciasViajes respuesta)
        {
            RespuestaLRAgenciasViajesType rta = new RespuestaLRAgenciasViajesType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            if (respuesta.CabeceraInstantiated)
            {
                rta.Cabecera = new CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion
                };
                // A configured version takes priority over the one carried in the response;
                // otherwise the version is converted by enum member name, so both enums must share
                // member names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii)) rta.Cabecera.IDVersionSii = GetCode<VersionSiiType>
                    (_iDVersionSii); else rta.Cabecera.IDVersionSii = (VersionSiiType)System.Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                if (respuesta.Cabecera.TitularInstantiated)
                {
                    rta.Cabecera.Titular = new PersonaFisicaJuridicaESType()
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (respuesta.DatosPresentacionInstantiated)
            {
                rta.DatosPresentacion = new DatosPresentacionType()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count up front and filled by index, so the list must not
                // change while it is being enumerated.
                rta.RespuestaLinea = new RespuestaAgenciasViajesType[respuesta.RespuestaLinea.Count];
                int i = 0;
                // ToList takes a snapshot of the lines, which keeps the index in step with the
                // sized array.
                foreach (var item in respuesta.RespuestaLinea.ToList())
                {
                    var model = new RespuestaAgenciasViajesType
                    {
                        CSV = item.CSV,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        EstadoRegistro = item.EstadoRegistro
                    };
                    if (item.RegistroDuplicadoInstantiated)
                    {
                        model.RegistroDuplicado = new RegistroDuplicadoType()
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }
                    if (item.ContraparteInstantiated)
                    {
                        model.Contraparte = new PersonaFisicaJuridicaType()
                        {
                            NIFRepresentante = item.Contraparte.NIFRepresentante,
                            NombreRazon = item.Contraparte.NombreRazon
                        };
                        // The Instantiated flags are recomputed from the data here rather than
                        // trusted, so a stale flag cannot pick the wrong counterparty form; IDOtro
                        // is checked for null before its ID is read, so it may be absent when only
                        // a NIF is set.
                        item.Contraparte.IDOtroInstantiated = null != item.Contraparte.IDOtro && null != item.Contraparte.IDOtro.ID;
                        item.Contraparte.NIFInstantiated = null != item.Contraparte.NIF;
                        //Asignamos el valor del Item de la Contraparte
                        if (item.Contraparte.IDOtroInstantiated)
                        {
                            model.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)model.Contraparte.Item).CodigoPaisSpecified = item.Contraparte.IDOtro.CodigoPaisSpecified;
                            if (item.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                (((IDOtroType)model.Contraparte.Item)).CodigoPais = item.Contraparte.IDOtro.CodigoPais;
                            }
                            (((IDOtroType)model.Contraparte.Item)).ID = item.Contraparte.IDOtro.ID;
                            (((IDOtroType)model.Contraparte.Item)).IDType = item.Contraparte.IDOtro.IDType;
                        }
                        else if (item.Contraparte.NIFInstantiated)
                        {
                            // For the NIF form the service expects the bare string in Item, which
                            // the reverse mapping recognises by type.
                            model.Contraparte.Item = item.Contraparte.NIF;
                        }
                    }
                    if (item.PeriodoImpositivoInstantiated)
                    {
                        // The domain PeriodoImpositivo corresponds to the service's
                        // PeriodoImpositivo under a different name; year and period are copied
                        // unchanged.
                        model.PeriodoImpositivo = new RespuestaAgenciasViajesTypePeriodoImpositivo()
                        {
                            Ejercicio = item.PeriodoImpositivo.Ejercicio,
                            Periodo = item.PeriodoImpositivo.Periodo
                        };
                    }
                    rta.RespuestaLinea[i++] = model;
                }
            }
            return rta;
        }

        /// <summary>
        /// Mapea el modelo de la infraestructura de la respuesta de alta de agencias de viajes a la del dominio
        /// </summary>
        /// <param name="respuesta">Datos de la respuesta</param>
        /// <returns>IRespuestaAltaAgenciasViajes</returns>
        public override IRespuestaAltaAgenciasViajes MapInfraToDomain(RespuestaLRAgenciasViajesType respuesta)
        {
            IRespuestaAltaAgenciasViajes rta = new Domain.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta.RespuestaAltaAgenciasViajes()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };
            // The Instantiated flags in the domain model mirror whether each service element is
            // non-null, and the outbound mapping reads them to decide which elements to emit.
            rta.CabeceraInstantiated = null != respuesta.Cabecera;
            if (rta.CabeceraInstantiated)
            {
                rta.Cabecera = new Domain.Entities.Suministro.CabeceraSii()
                {
                    TipoComunicacion = respuesta.Cabecera.TipoComunicacion
                };
                // Same rule as in the outbound mapping: the configured version wins, and the
                // fallback converts by name between the service and domain enums.
                if (!string.IsNullOrEmpty(_iDVersionSii)) rta.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>
                     (_iDVersionSii); else rta.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                rta.Cabecera.TitularInstantiated = null != respuesta.Cabecera.Titular;
                if (rta.Cabecera.TitularInstantiated)
                {
                    // The holder in the service header is always identified by a Spanish NIF, so
                    // the flags are fixed to NIF and never IDOtro.
                    rta.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante
                    };
                }
            }
            rta.DatosPresentacionInstantiated = null != respuesta.DatosPresentacion;
            if (rta.DatosPresentacionInstantiated)
            {
                rta.DatosPresentacion = new Domain.Entities.DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }
            // A missing RespuestaLinea leaves the list null with its flag false, which is distinct
            // from an empty list.
            rta.RespuestaLineaInstantiated = null != respuesta.RespuestaLinea;
            if (rta.RespuestaLineaInstantiated)
            {
                rta.RespuestaLinea = new Domain.Entities.Respuesta.RespuestaOperacionTributariaList();
                foreach (var item in respuesta.RespuestaLinea)
                {
                    var model = new Domain.Entities.Respuesta.RespuestaOperacionTributaria()
                    {
                        EstadoRegistro = item.EstadoRegistro,
                        CodigoErrorRegistro = item.CodigoErrorRegistro,
                        DescripcionErrorRegistro = item.DescripcionErrorRegistro,
                        CSV = item.CSV
                    };
                    model.RegistroDuplicadoInstantiated = null != item.RegistroDuplicado;
                    if (model.RegistroDuplicadoInstantiated)
                    {
                        model.RegistroDuplicado = new Domain.Entities.Estado()
                        {
                            EstadoRegistro = item.RegistroDuplicado.EstadoRegistro,
                            CodigoErrorRegistro = item.RegistroDuplicado.CodigoErrorRegistro,
                            DescripcionErrorRegistro = item.RegistroDuplicado.DescripcionErrorRegistro
                        };
                    }
                    model.ContraparteInstantiated = null != item.Contraparte;
                    if (model.ContraparteInstantiated)
                    {
                        model.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                        {
                            NombreRazon = item.Contraparte.NombreRazon,
                            NIFRepresentante = item.Contraparte.NIFRepresentante
                        };
                        // The concrete type of Item decides the counterparty form: IDOtroType
                        // means a foreign identifier, a string means a NIF, and anything else
                        // leaves both flags false with no Item set.
                        model.Contraparte.IDOtroInstantiated = item.Contraparte.Item is IDOtroType;
                        model.Contraparte.NIFInstantiated = item.Contraparte.Item is string;
                        if (model.Contraparte.IDOtroInstantiated)
                        {
                            // Item is assigned before IDOtro is read on the next line, so IDOtro
                            // presumably reads through Item; reversing these two steps would read
                            // an empty identifier.
                            model.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                            model.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)item.Contraparte.Item).CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged as specified, keeping the XML
                            // serializer's Specified pattern so an unset country is not sent as a
                            // default value.
                            if (model.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)model.Contraparte.Item).CodigoPais = ((IDOtroType)item.Contraparte.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)model.Contraparte.Item).ID = ((IDOtroType)item.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)model.Contraparte.Item).IDType = ((IDOtroType)item.Contraparte.Item).IDType;
                        }
                        else if (model.Contraparte.NIFInstantiated)
                        {
                            // Both Item and NIF are set so that domain code reading either
                            // property sees the same value.
                            model.Contraparte.Item = item.Contraparte.Item;
                            model.Contraparte.NIF = (string)item.Contraparte.Item;
                        }
                    }
                    model.PeriodoImpositivoInstantiated = null != item.PeriodoImpositivo;
                    if (model.PeriodoImpositivoInstantiated)
                    {
                        model.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo()
                        {
                            Ejercicio = item.PeriodoImpositivo.Ejercicio,
                            Periodo = item.PeriodoImpositivo.Periodo
                        };
                    }
                    rta.RespuestaLinea.Add(model);
                }
            }
            return rta;
        }
    }
}
