/*
 * Converts the response to a Baja submission between IRespuestaBajaCobrosMetalicos and the
 * generated RespuestaLRBajaIMetalicoType, in both directions. The structure follows the Alta
 * mapper with two differences: the header is a CabeceraSiiBaja with no TipoComunicacion, and lines
 * carry no duplicate-record block. Going out, the domain's Instantiated flags choose which parts
 * are built. Coming back, those flags are recomputed from null checks on the infra object. The
 * counterpart identifier is carried in Item, as either an IDOtroType or a NIF string.
 */
using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.CobrosMetalicos.Respuesta
{
    public class CobrosMetalicosBajaRespuestaMapper : MapperBase<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType>
    {
        public CobrosMetalicosBajaRespuestaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Optional parts are built only when their Instantiated flags say so, and a false flag
        /// leaves the infra property null. A true flag over a null domain member throws
        /// NullReferenceException.
        /// </summary>
        public override RespuestaLRBajaIMetalicoType MapDomainToInfra(IRespuestaBajaCobrosMetalicos respuesta)
        {
            var respuestaInfra = new RespuestaLRBajaIMetalicoType() { CSV = respuesta.CSV, EstadoEnvio = respuesta.EstadoEnvio };

            if (respuesta.CabeceraInstantiated)
            {
                // CabeceraSiiBaja is created with no TipoComunicacion, so only the version and the
                // holder are filled in.
                respuestaInfra.Cabecera = new CabeceraSiiBaja();
                // A non-empty _iDVersionSii overrides the response's own version. Otherwise the
                // enum is converted by member name, and Enum.Parse throws ArgumentException when
                // no infra member has that name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else respuestaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // Only NIF, representative and name are copied, because the Spanish-person
                    // type has no other identifier.
                    respuestaInfra.Cabecera.Titular = new PersonaFisicaJuridicaESType(){ NIF = respuesta.Cabecera.Titular.NIF, NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante, NombreRazon = respuesta.Cabecera.Titular.NombreRazon };
                }
            }

            if (respuesta.DatosPresentacionInstantiated)
            {
                respuestaInfra.DatosPresentacion = new DatosPresentacionType(){ NIFPresentador = respuesta.DatosPresentacion.NIFPresentador, TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion };
            }

            if (respuesta.RespuestaLineaInstantiated)
            {
                // The array length comes from Count and slots are filled in enumeration order. A
                // zero Count gives an empty array.
                respuestaInfra.RespuestaLinea = new RespuestaMetalicoBajaType[respuesta.RespuestaLinea.Count];

                int i = 0;
                foreach (var linea in respuesta.RespuestaLinea.ToList())
                {
                    var lineaInfra = new RespuestaMetalicoBajaType(){ CSV = linea.CSV, CodigoErrorRegistro = linea.CodigoErrorRegistro, DescripcionErrorRegistro = linea.DescripcionErrorRegistro, EstadoRegistro = linea.EstadoRegistro };

                    if (linea.ContraparteInstantiated)
                    {
                        lineaInfra.Contraparte = new PersonaFisicaJuridicaType(){ NIFRepresentante = linea.Contraparte.NIFRepresentante, NombreRazon = linea.Contraparte.NombreRazon };
                        // These lines rewrite the flags on the caller's object. A null IDOtro
                        // leaves its flag false.
                        linea.Contraparte.IDOtroInstantiated = linea.Contraparte.IDOtro != null && linea.Contraparte.IDOtro.ID != null;
                        linea.Contraparte.NIFInstantiated = linea.Contraparte.NIF != null;

                        // An IDOtro with an ID takes precedence over a NIF. With neither, the
                        // counterpart keeps its name and representative but Item stays null.
                        if (linea.Contraparte.IDOtroInstantiated)
                        {
                            lineaInfra.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)lineaInfra.Contraparte.Item).CodigoPaisSpecified = linea.Contraparte.IDOtro.CodigoPaisSpecified;
                            // The Specified flag is copied before the value, and the country code
                            // only when the flag is true, following the XmlSerializer Specified
                            // convention.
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

                    // The period is copied only when the domain line flags it, and otherwise
                    // lineaInfra.PeriodoLiquidacion stays null.
                    if ((linea.PeriodoImpositivoInstantiated))
                    {
                        if(linea.PeriodoImpositivoInstantiated)
                        {
                            lineaInfra.PeriodoLiquidacion = new RespuestaMetalicoBajaTypePeriodoLiquidacion(){ Ejercicio = linea.PeriodoImpositivo.Ejercicio, Periodo = linea.PeriodoImpositivo.Periodo };
                        }
                    }

                    // i advances once per line, so the array ends up in the same order as the
                    // domain list.
                    respuestaInfra.RespuestaLinea[i++] = lineaInfra;
                }
            }

            return respuestaInfra;
        }

        /// <summary>
        /// Each Instantiated flag is set from a null check before its part is copied. Absent
        /// elements give false flags rather than exceptions.
        /// </summary>
        public override IRespuestaBajaCobrosMetalicos MapInfraToDomain(RespuestaLRBajaIMetalicoType respuesta)
        {
            var respuestaDomain = new RespuestaBajaCobrosMetalicos() {CSV = respuesta.CSV, EstadoEnvio = respuesta.EstadoEnvio};

            respuestaDomain.CabeceraInstantiated = respuesta.Cabecera != null;
            if (respuestaDomain.CabeceraInstantiated)
            {
                // The domain header is created without TipoComunicacion, because the Baja infra
                // header has none to copy.
                respuestaDomain.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    respuestaDomain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else respuestaDomain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                respuestaDomain.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (respuestaDomain.Cabecera.TitularInstantiated)
                {
                    // The infra holder carries only a NIF, so the domain holder is always marked
                    // as NIF-based with IDOtroInstantiated set to false.
                    respuestaDomain.Cabecera.Titular = new PersonaFisicaJuridica() { IDOtroInstantiated = false, NIFInstantiated = true, NIF = respuesta.Cabecera.Titular.NIF, NombreRazon = respuesta.Cabecera.Titular.NombreRazon, NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante };
                }
            }

            respuestaDomain.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
            if (respuestaDomain.DatosPresentacionInstantiated)
            {
                respuestaDomain.DatosPresentacion = new DatosPresentacion() { NIFPresentador = respuesta.DatosPresentacion.NIFPresentador, TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion };
            }

            // A null line array leaves the list unset with a false flag, and an empty array gives
            // an empty list.
            respuestaDomain.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
            if (respuestaDomain.RespuestaLineaInstantiated)
            {
                respuestaDomain.RespuestaLinea = new RespuestaOperacionTributariaList() as IRespuestaOperacionTributariaList;

                foreach (var linea in respuesta.RespuestaLinea)
                {
                    // No duplicate-record data exists on Baja lines, so
                    // RegistroDuplicadoInstantiated is never set here.
                    var lineaDomain = new RespuestaOperacionTributaria() { EstadoRegistro = linea.EstadoRegistro, CodigoErrorRegistro = linea.CodigoErrorRegistro, DescripcionErrorRegistro = linea.DescripcionErrorRegistro, CSV = linea.CSV };

                    lineaDomain.ContraparteInstantiated = linea.Contraparte != null;
                    if (lineaDomain.ContraparteInstantiated)
                    {
                        lineaDomain.Contraparte = new PersonaFisicaJuridica() { NombreRazon = linea.Contraparte.NombreRazon, NIFRepresentante = linea.Contraparte.NIFRepresentante } as IPersonaFisicaJuridica;
                        // The runtime type of Item picks the branch. An IDOtroType sets the first
                        // flag, a string sets the second, and a null Item leaves both false.
                        lineaDomain.Contraparte.IDOtroInstantiated = linea.Contraparte.Item is IDOtroType;
                        lineaDomain.Contraparte.NIFInstantiated = linea.Contraparte.Item is string;

                        if (lineaDomain.Contraparte.IDOtroInstantiated)
                        {
                            lineaDomain.Contraparte.Item = new IDOtro();
                            lineaDomain.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)linea.Contraparte.Item).CodigoPaisSpecified;
                            // The country code is copied only when the infra side marks it as
                            // specified.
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

                    // A null PeriodoLiquidacion leaves PeriodoImpositivoInstantiated false, with
                    // no period created.
                    lineaDomain.PeriodoImpositivoInstantiated = linea.PeriodoLiquidacion != null;
                    if (lineaDomain.PeriodoImpositivoInstantiated)
                    {
                        lineaDomain.PeriodoImpositivo = new PeriodoImpositivo() { Ejercicio = linea.PeriodoLiquidacion.Ejercicio, Periodo = linea.PeriodoLiquidacion.Periodo } as IPeriodoImpositivo;
                    }

                    // Lines are appended in the order of the infra array.
                    respuestaDomain.RespuestaLinea.Add(lineaDomain);
                }
            }
            return respuestaDomain;
        }
    }
}
