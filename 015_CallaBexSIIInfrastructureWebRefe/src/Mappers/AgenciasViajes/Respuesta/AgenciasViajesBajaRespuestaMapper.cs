using System;

using CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using InfraAra = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.optrascendtribu;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.AgenciasViajes.Respuesta
{
    //http://msdn.microsoft.com/en-us/library/aa730838(v=vs.80).aspx
    public class AgenciasViajesBajaRespuestaMapper :
        Domain.Services.Mappers.MapperBase<IRespuestaBajaAgenciasViajes, InfraAra.RespuestaLRBajaAgenciasViajesType>
    {
        public AgenciasViajesBajaRespuestaMapper(ISiiConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// Builds the web-service reply from the domain model. Sections whose Instantiated flag is
        /// false stay null, and the serializer leaves them out.
        /// </summary>
        public override InfraAra.RespuestaLRBajaAgenciasViajesType MapDomainToInfra(IRespuestaBajaAgenciasViajes respuesta)
        {
            // Respuesta
            InfraAra.RespuestaLRBajaAgenciasViajesType rptaInfra = new InfraAra.RespuestaLRBajaAgenciasViajesType
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            // Cabecera
            if (respuesta.CabeceraInstantiated)
            {
                rptaInfra.Cabecera = new InfraAra.CabeceraSiiBaja();
                // A configured version string overrides the one in the response. Otherwise the
                // enum is converted by member name, so both enums must keep matching member names
                // or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    rptaInfra.Cabecera.IDVersionSii = GetCode<InfraAra.VersionSiiType>(_iDVersionSii);
                else
                    rptaInfra.Cabecera.IDVersionSii =(InfraAra.VersionSiiType) Enum.Parse(typeof(InfraAra.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    rptaInfra.Cabecera.Titular = new InfraAra.PersonaFisicaJuridicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // DatosPresentacion
            if (respuesta.DatosPresentacionInstantiated)
            {
                rptaInfra.DatosPresentacion = new InfraAra.DatosPresentacionType
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // RespuestaLinea
            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count up front and filled through k, so the list must
                // not change while it is being mapped.
                rptaInfra.RespuestaLinea = new InfraAra.RespuestaAgenciasViajesBajaType[respuesta.RespuestaLinea.Count];
                int k = 0;

                foreach (IRespuestaOperacionTributaria ll in respuesta.RespuestaLinea.ToList())
                {
                    InfraAra.RespuestaAgenciasViajesBajaType rl = new InfraAra.RespuestaAgenciasViajesBajaType
                    {
                        CSV = ll.CSV,
                        CodigoErrorRegistro = ll.CodigoErrorRegistro,
                        DescripcionErrorRegistro = ll.DescripcionErrorRegistro,
                        EstadoRegistro = ll.EstadoRegistro
                    };

                    if (ll.ContraparteInstantiated)
                    {
                        rl.Contraparte = new InfraAra.PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = ll.Contraparte.NIFRepresentante,
                            NombreRazon = ll.Contraparte.NombreRazon
                        };

                        // These two flags are overwritten from the data rather than trusted as
                        // received, so the mapper mutates the domain object it was given. A null
                        // IDOtro, as when the counterparty carries only a NIF, counts as not
                        // instantiated.
                        ll.Contraparte.IDOtroInstantiated = (ll.Contraparte.IDOtro != null && ll.Contraparte.IDOtro.ID != null);
                        ll.Contraparte.NIFInstantiated = (ll.Contraparte.NIF != null);

                        // IDOtro wins over NIF when both are set; the generated Item field holds
                        // exactly one choice, so only one of them can ever be sent.
                        if (ll.Contraparte.IDOtroInstantiated)
                        {
                            rl.Contraparte.Item = new InfraAra.IDOtroType();
                            ((InfraAra.IDOtroType)rl.Contraparte.Item).CodigoPaisSpecified = ll.Contraparte.IDOtro.CodigoPaisSpecified;

                            // CodigoPais is copied only when its Specified flag is set; the
                            // serializer leaves the element out when the flag is false.
                            if (ll.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((InfraAra.IDOtroType)rl.Contraparte.Item).CodigoPais = ll.Contraparte.IDOtro.CodigoPais;
                            }

                            ((InfraAra.IDOtroType)rl.Contraparte.Item).ID = ll.Contraparte.IDOtro.ID;
                            ((InfraAra.IDOtroType)rl.Contraparte.Item).IDType = ll.Contraparte.IDOtro.IDType;
                            
                        }
                        else if (ll.Contraparte.NIFInstantiated)
                        {
                            rl.Contraparte.Item = ll.Contraparte.NIF;
                        }

                    }

                    //PeriodoImpositivo
                    if (ll.PeriodoImpositivoInstantiated)
                    {
                        // This repeats the outer test, so the inner block runs exactly when the
                        // outer one does.
                        if (ll.PeriodoImpositivoInstantiated)
                        {
                            // The year and period are copied as they are.
                            rl.PeriodoImpositivo = new InfraAra.RespuestaAgenciasViajesBajaTypePeriodoImpositivo
                            {
                                Ejercicio = ll.PeriodoImpositivo.Ejercicio,
                                Periodo = ll.PeriodoImpositivo.Periodo
                            };
                        }
                    }

                    // k only advances once per line, so the array ends up in the same order as the
                    // domain list, with no gaps.
                    rptaInfra.RespuestaLinea[k++] = rl;
                }
            }

            return rptaInfra;
        }


        /// <summary>
        /// Builds the domain reply from the web-service object, setting each Instantiated flag from
        /// whether that section was present.
        /// </summary>
        public override IRespuestaBajaAgenciasViajes MapInfraToDomain(InfraAra.RespuestaLRBajaAgenciasViajesType respuesta)
        {
            // Respuesta
            IRespuestaBajaAgenciasViajes rpta = new RespuestaBajaAgenciasViajes()
            {
                CSV = respuesta.CSV,
                EstadoEnvio = respuesta.EstadoEnvio
            };

            // Cabecera
            rpta.CabeceraInstantiated = respuesta.Cabecera != null;
            if (rpta.CabeceraInstantiated)
            {
                // Same precedence as on the outbound path: the configured version first, then a
                // by-name conversion of the received enum value.
                rpta.Cabecera = new Domain.Entities.Suministro.CabeceraSii
                {
                    IDVersionSii =
                        !string.IsNullOrEmpty(_iDVersionSii) ? 
                        GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii) :
                        (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString())
                };

                rpta.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (rpta.Cabecera.TitularInstantiated)
                {
                    // The holder in a header always has a Spanish NIF, so the flags are fixed here
                    // instead of being derived from the data.
                    rpta.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        NIFInstantiated = true,
                        IDOtroInstantiated = false,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // DatosPresentacion
            rpta.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (rpta.DatosPresentacionInstantiated)
            {
                rpta.DatosPresentacion = new Domain.Entities.DatosPresentacion()
                {
                    NIFPresentador = respuesta.DatosPresentacion.NIFPresentador,
                    TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion
                };
            }

            // RespuestaLinea
            rpta.RespuestaLineaInstantiated = (respuesta.RespuestaLinea != null);
            // When the reply has no lines, RespuestaLinea stays null and the flag is false, rather
            // than holding an empty list.
            if (rpta.RespuestaLineaInstantiated)
            {
                rpta.RespuestaLinea = new Domain.Entities.Respuesta.RespuestaOperacionTributariaList();

                foreach (InfraAra.RespuestaAgenciasViajesBajaType ll in respuesta.RespuestaLinea)
                {
                    Domain.Entities.Respuesta.RespuestaOperacionTributaria rl =
                        new Domain.Entities.Respuesta.RespuestaOperacionTributaria()
                        {
                            EstadoRegistro = ll.EstadoRegistro,
                            CodigoErrorRegistro = ll.CodigoErrorRegistro,
                            DescripcionErrorRegistro = ll.DescripcionErrorRegistro,
                            CSV = ll.CSV
                        };

                    // Every optional section is guarded by a null check, and its Instantiated flag
                    // records whether it was present so the reverse mapping can skip it.
                    rl.ContraparteInstantiated = ll.Contraparte != null;
                    if (rl.ContraparteInstantiated)
                    {
                        rl.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                        {
                            NombreRazon = ll.Contraparte.NombreRazon,
                            NIFRepresentante = ll.Contraparte.NIFRepresentante,
                        };

                        // The kind of counterparty identifier is recovered from the runtime type
                        // of Item: an IDOtroType means a foreign ID, a string means a NIF. Any
                        // other value leaves both flags false and Item unset.
                        rl.Contraparte.IDOtroInstantiated = ll.Contraparte.Item is InfraAra.IDOtroType;
                        rl.Contraparte.NIFInstantiated = ll.Contraparte.Item is string;

                        if (rl.Contraparte.IDOtroInstantiated)
                        {
                            // Item is set to a fresh IDOtro before it is read back through the
                            // IDOtro accessor and cast, so the fields below land on this new
                            // object.
                            rl.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                            rl.Contraparte.IDOtro.CodigoPaisSpecified = ((InfraAra.IDOtroType)ll.Contraparte.Item).CodigoPaisSpecified;
                            
                            // As on the outbound path, the country code is copied only while its
                            // Specified flag is true.
                            if (rl.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)rl.Contraparte.Item).CodigoPais = ((InfraAra.IDOtroType)ll.Contraparte.Item).CodigoPais;
                            }

                            ((Domain.Entities.Factura.IDOtro)rl.Contraparte.Item).ID = ((InfraAra.IDOtroType)ll.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)rl.Contraparte.Item).IDType = ((InfraAra.IDOtroType)ll.Contraparte.Item).IDType;
                        }
                        else if (rl.Contraparte.NIFInstantiated)
                        {
                            // Item and NIF are both set to the same string, so either accessor on
                            // the domain side gives the NIF.
                            rl.Contraparte.Item = ll.Contraparte.Item;
                            rl.Contraparte.NIF =  (string)ll.Contraparte.Item;
                        }
                    }

                    //RespuestaLinea.PeriodoImpositivo
                    rl.PeriodoImpositivoInstantiated = ll.PeriodoImpositivo != null;
                    if (rl.PeriodoImpositivoInstantiated)
                    {
                        rl.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                        {
                            Ejercicio = ll.PeriodoImpositivo.Ejercicio,
                            Periodo = ll.PeriodoImpositivo.Periodo
                        };
                    }

                    rpta.RespuestaLinea.Add(rl);
                }
            }

            return rpta;

        }
    }
}
