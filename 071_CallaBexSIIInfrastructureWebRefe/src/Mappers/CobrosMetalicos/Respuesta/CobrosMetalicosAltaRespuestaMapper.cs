/*
 * Converts the response to an Alta submission between the domain interface
 * IRespuestaAltaCobrosMetalicos and the generated Gipuzkoa type RespuestaLRIMetalicoType, in both
 * directions. The response carries a header, presentation data and one entry per submitted line.
 * MapDomainToInfra relies on the domain's Instantiated flags to decide which optional parts to
 * build. MapInfraToDomain works the other way: it sets those flags itself from null checks on the
 * incoming object. In both directions the counterpart identifier is a choice held in Item, either
 * an IDOtroType or a NIF string, and the SII version comes from _iDVersionSii when it is
 * non-empty.
 */
using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.CobrosMetalicos.Respuesta
{
    public class CobrosMetalicosAltaRespuestaMapper : MapperBase<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType>
    {
        public CobrosMetalicosAltaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Each optional block is built only when its Instantiated flag is true, and a false flag
        /// leaves the infra property null. The flags are not checked against the members, so a true
        /// flag over a null member throws NullReferenceException.
        /// </summary>
        public override RespuestaLRIMetalicoType MapDomainToInfra(IRespuestaAltaCobrosMetalicos respuesta)
        {
            var respuestaInfra = new RespuestaLRIMetalicoType() { CSV = respuesta.CSV, EstadoEnvio = respuesta.EstadoEnvio };

            if (respuesta.CabeceraInstantiated)
            {
                respuestaInfra.Cabecera = new eus.gipuzkoa.egoitza.optrascendtribu.CabeceraSii() { TipoComunicacion = respuesta.Cabecera.TipoComunicacion };
                // A non-empty _iDVersionSii takes priority over the version carried by the
                // response. Otherwise the domain enum value is matched to the infra enum by member
                // name, so Enum.Parse throws ArgumentException if that name has no counterpart.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else respuestaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // The Spanish-person type holds only NIF, representative and name, so these
                    // three values are all that is copied for the holder.
                    respuestaInfra.Cabecera.Titular = new PersonaFisicaJuridicaESType(){ NIF = respuesta.Cabecera.Titular.NIF, NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante, NombreRazon = respuesta.Cabecera.Titular.NombreRazon };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                respuestaInfra.DatosPresentacion = new DatosPresentacionType(){ NIFPresentador = respuesta.DatosPresentacion.NIFPresentador, TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array is sized from Count and then filled in enumeration order through i. A
                // Count of zero gives an empty array, not null.
                respuestaInfra.RespuestaLinea = new RespuestaMetalicoType[respuesta.RespuestaLinea.Count];

                int i = 0;
                foreach (var linea in respuesta.RespuestaLinea.ToList())
                {
                    // The status, error code, error description and CSV of each line are copied as
                    // they are.
                    var lineaInfra = new RespuestaMetalicoType(){ CSV = linea.CSV, CodigoErrorRegistro = linea.CodigoErrorRegistro, DescripcionErrorRegistro = linea.DescripcionErrorRegistro, EstadoRegistro = linea.EstadoRegistro };

                    if (linea.RegistroDuplicadoInstantiated)
                    {
                        // The duplicate-record block carries its own status and error pair,
                        // separate from the line's own status.
                        lineaInfra.RegistroDuplicado = new RegistroDuplicadoType() { EstadoRegistro = linea.RegistroDuplicado.EstadoRegistro, CodigoErrorRegistro = linea.RegistroDuplicado.CodigoErrorRegistro, DescripcionErrorRegistro = linea.RegistroDuplicado.DescripcionErrorRegistro };
                    }

                    if (linea.ContraparteInstantiated)
                    {
                        lineaInfra.Contraparte = new PersonaFisicaJuridicaType(){ NIFRepresentante = linea.Contraparte.NIFRepresentante, NombreRazon = linea.Contraparte.NombreRazon };
                        // These two assignments overwrite the flags on the caller's domain object,
                        // so mapping changes the input. A null IDOtro counts as absent.
                        linea.Contraparte.IDOtroInstantiated = linea.Contraparte.IDOtro != null && linea.Contraparte.IDOtro.ID != null;
                        linea.Contraparte.NIFInstantiated = linea.Contraparte.NIF != null;

                        // An IDOtro with a non-null ID wins over a NIF when both are present. The
                        // NIF branch runs only otherwise, and when neither is present Item stays
                        // null.
                        if (linea.Contraparte.IDOtroInstantiated)
                        {
                            lineaInfra.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)lineaInfra.Contraparte.Item).CodigoPaisSpecified = linea.Contraparte.IDOtro.CodigoPaisSpecified;
                            // The Specified flag is copied first, and the country code only when
                            // that flag is true. This follows the XmlSerializer convention, where
                            // a false Specified field keeps the value out of the output.
                            if (linea.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)lineaInfra.Contraparte.Item).CodigoPais = linea.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)lineaInfra.Contraparte.Item).ID = linea.Contraparte.IDOtro.ID;
                            ((IDOtroType)lineaInfra.Contraparte.Item).IDType = linea.Contraparte.IDOtro.IDType;
                        }
                        else if (linea.Contraparte.NIFInstantiated)
                        {
                            lineaInfra.Contraparte.Item = linea.Contraparte.NIF;
                        }
                    }

                    // The domain's PeriodoImpositivo becomes the infra PeriodoLiquidacion, and
                    // Ejercicio and Periodo are copied unchanged.
                    if (linea.PeriodoImpositivoInstantiated)
                    {
                        lineaInfra.PeriodoLiquidacion = new RespuestaMetalicoTypePeriodoLiquidacion(){ Ejercicio = linea.PeriodoImpositivo.Ejercicio, Periodo = linea.PeriodoImpositivo.Periodo };
                    }

                    // i advances once per line, so after the loop each slot up to Count has been
                    // written in the same order as the domain list.
                    respuestaInfra.RespuestaLinea[i++] = lineaInfra;
                }
            }
            return respuestaInfra;
        }

        /// <summary>
        /// Every Instantiated flag is derived from a null check before its part is filled. A
        /// missing element therefore yields a false flag and an unset member instead of an
        /// exception.
        /// </summary>
        public override IRespuestaAltaCobrosMetalicos MapInfraToDomain(RespuestaLRIMetalicoType respuesta)
        {
            var respuestaDomain = new RespuestaAltaCobrosMetalicos() {CSV = respuesta.CSV, EstadoEnvio = respuesta.EstadoEnvio};

            respuestaDomain.CabeceraInstantiated = respuesta.Cabecera != null;
            if (respuestaDomain.CabeceraInstantiated)
            {
                respuestaDomain.Cabecera = new Domain.Entities.Suministro.CabeceraSii(){TipoComunicacion = respuesta.Cabecera.TipoComunicacion};
                // The same version rule as the outbound direction applies: a non-empty
                // _iDVersionSii wins, and otherwise the infra enum name is parsed into the domain
                // enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaDomain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else respuestaDomain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                respuestaDomain.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (respuestaDomain.Cabecera.TitularInstantiated)
                {
                    // The infra holder type carries only a NIF, so the domain holder is always
                    // flagged as NIF-based, with IDOtroInstantiated set to false.
                    respuestaDomain.Cabecera.Titular = new PersonaFisicaJuridica() { IDOtroInstantiated = false, NIFInstantiated = true, NIF = respuesta.Cabecera.Titular.NIF, NombreRazon = respuesta.Cabecera.Titular.NombreRazon, NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante };
                }
            }

            respuestaDomain.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (respuestaDomain.DatosPresentacionInstantiated)
            {
                respuestaDomain.DatosPresentacion = new DatosPresentacion() { NIFPresentador = respuesta.DatosPresentacion.NIFPresentador, TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion };
            }

            // A null line array leaves RespuestaLinea unset with a false flag, while an empty
            // array gives an empty list.
            respuestaDomain.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (respuestaDomain.RespuestaLineaInstantiated)
            {
                respuestaDomain.RespuestaLinea = new RespuestaOperacionTributariaList() as IRespuestaOperacionTributariaList;

                foreach (var linea in respuesta.RespuestaLinea)
                {
                    var lineaDomain = new RespuestaOperacionTributaria(){ EstadoRegistro = linea.EstadoRegistro, CodigoErrorRegistro = linea.CodigoErrorRegistro, DescripcionErrorRegistro = linea.DescripcionErrorRegistro, CSV = linea.CSV };

                    lineaDomain.RegistroDuplicadoInstantiated = linea.RegistroDuplicado != null;
                    if (lineaDomain.RegistroDuplicadoInstantiated)
                    {
                        // The duplicate-record data is copied into a separate Estado, so it is
                        // kept apart from the line's own status fields.
                        lineaDomain.RegistroDuplicado = new Estado() { EstadoRegistro = linea.RegistroDuplicado.EstadoRegistro, CodigoErrorRegistro = linea.RegistroDuplicado.CodigoErrorRegistro, DescripcionErrorRegistro = linea.RegistroDuplicado.DescripcionErrorRegistro } as IEstado;
                    }

                    lineaDomain.ContraparteInstantiated = linea.Contraparte != null;
                    if (lineaDomain.ContraparteInstantiated)
                    {
                        lineaDomain.Contraparte = new PersonaFisicaJuridica() { NombreRazon = linea.Contraparte.NombreRazon, NIFRepresentante = linea.Contraparte.NIFRepresentante } as IPersonaFisicaJuridica;
                        // Both flags come from the runtime type of Item. An IDOtroType sets the
                        // first, a string sets the second, and a null or any other type leaves
                        // both false with no identifier copied.
                        lineaDomain.Contraparte.IDOtroInstantiated = linea.Contraparte.Item is IDOtroType;
                        lineaDomain.Contraparte.NIFInstantiated = linea.Contraparte.Item is string;

                        if (lineaDomain.Contraparte.IDOtroInstantiated)
                        {
                            lineaDomain.Contraparte.Item = new IDOtro();
                            lineaDomain.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)linea.Contraparte.Item).CodigoPaisSpecified;
                            // The country code is copied only when the infra side marks it as
                            // specified. Otherwise it keeps its default in the new IDOtro.
                            if (lineaDomain.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)lineaDomain.Contraparte.Item).CodigoPais = ((IDOtroType)linea.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro)lineaDomain.Contraparte.Item).ID = ((IDOtroType)linea.Contraparte.Item).ID;
                            ((IDOtro)lineaDomain.Contraparte.Item).IDType = ((IDOtroType)linea.Contraparte.Item).IDType;
                        }
                        else if (lineaDomain.Contraparte.NIFInstantiated)
                        {
                            // The NIF string is stored both as Item and as NIF, so either member
                            // returns it.
                            lineaDomain.Contraparte.Item = linea.Contraparte.Item;
                            lineaDomain.Contraparte.NIF = (string)linea.Contraparte.Item;
                        }
                    }

                    // PeriodoLiquidacion maps back to PeriodoImpositivo, and a null period leaves
                    // the flag false.
                    lineaDomain.PeriodoImpositivoInstantiated = linea.PeriodoLiquidacion != null;
                    if (lineaDomain.PeriodoImpositivoInstantiated)
                    {
                        lineaDomain.PeriodoImpositivo = new PeriodoImpositivo() { Ejercicio = linea.PeriodoLiquidacion.Ejercicio, Periodo = linea.PeriodoLiquidacion.Periodo } as IPeriodoImpositivo;
                    }

                    // Lines are appended in array order, so line n of the response stays at
                    // position n.
                    respuestaDomain.RespuestaLinea.Add(lineaDomain);
                }
            }
            return respuestaDomain;
        }
    }
}
