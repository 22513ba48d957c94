/*
 * Converts the response to an additional-properties query between the domain interface and the
 * Gipuzkoa web-service type, in both directions. It follows the same pattern as the registration
 * response: an optional header, one optional invoice id and a list of records. Each record holds
 * property data and presentation data. Outbound, the domain's Instantiated flags decide what is
 * built; inbound, null checks set those flags. At the top level only ResultadoConsulta is carried,
 * and the CSV travels inside each record's presentation data. The header version takes the
 * configured _iDVersionSii first and the message value otherwise.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales;
using CallaBex.SII.Domain.Services.Mappers;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.InmueblesAdicionales.Respuesta
{
    /// <summary>
    /// Relies on _iDVersionSii and GetCode from MapperBase; the ISiiConfig is passed straight to
    /// the base constructor.
    /// </summary>
    public class InmueblesAdicionalesConsultaRespuestaMapper : MapperBase<Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmueblesAdicionales, RespuestaConsultaInmueblesAdicionalesType>
    {
        public InmueblesAdicionalesConsultaRespuestaMapper(ISiiConfig config)
            : base(config) 
        {
        }

        /// <summary>
        /// This method maps domain entities to the Gipuzkoa's entities
        /// </summary>
        public override RespuestaConsultaInmueblesAdicionalesType MapDomainToInfra(Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmueblesAdicionales respuesta)
        {
            // ResultadoConsulta is the only unconditional field, so a null respuesta throws
            // NullReferenceException here.
            var newRespuesta = new RespuestaConsultaInmueblesAdicionalesType
            {
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if (respuesta.CabeceraInstantiated)
            {
                // The query uses its own header type, CabeceraConsultaSii, together with a
                // single-person owner type, PersonaFisicaJuridicaUnicaESType.
                newRespuesta.Cabecera = new CabeceraConsultaSii();

                // A non-empty configured version wins. Otherwise the domain enum's member name is
                // parsed into the service enum, and Enum.Parse throws ArgumentException if that
                // name does not exist there.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    newRespuesta.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    newRespuesta.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    // Only NIF and NombreRazon are copied; NIFRepresentante is not sent in this
                    // direction.
                    newRespuesta.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // The queried invoice id is optional. Without its flag, IDFactura stays null, and the
            // issuer is added only when its own flag is also set.
            if (respuesta.IDFacturaInstantiated)
            {
                newRespuesta.IDFactura = new IDFacturaExpedidaBCType
                {
                    NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
                    FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor
                };

                if (respuesta.IDFactura.IDEmisorFacturaInstantiated)
                {
                    newRespuesta.IDFactura.IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura
                    {
                        NIF = respuesta.IDFactura.IDEmisorFactura.NIF
                    };
                }
            }

            // The property names differ between the two sides. The domain uses
            // RegistroRespuestaConsultaInmuebleAdicionales (singular Inmueble), and the service
            // type uses RegistroRespuestaConsultaInmueblesAdicionales.
            if (respuesta.RegistroRespuestaConsultaInmuebleAdicionalesInstantiated)
            {
                int i = 0;
                // The array is sized from Count and filled through i in enumeration order. Two
                // domain records give a length-2 array written at indexes 0 and 1, and an
                // instantiated empty list gives an empty array, not null.
                newRespuesta.RegistroRespuestaConsultaInmueblesAdicionales = new RegistroRespuestaConsultaInmueblesAdicionalesType[respuesta.RegistroRespuestaConsultaInmuebleAdicionales.Count];
                foreach (var lRegistroRespuestaConsultaInmuebleAdicional in respuesta.RegistroRespuestaConsultaInmuebleAdicionales.ToList())
                {
                    // Each record starts empty and its two parts are filled independently, so a
                    // record with neither flag set is still added with both parts null.
                    var r = new RegistroRespuestaConsultaInmueblesAdicionalesType();
                    
                    // Domain DatosInmuebles maps to the service's DatosInmueblesAdicionales,
                    // copying the cadastral reference and the situation.
                    if (lRegistroRespuestaConsultaInmuebleAdicional.DatosInmueblesInstantiated)
                    {
                        r.DatosInmueblesAdicionales = new DatosInmuebleType
                        {
                            ReferenciaCatastral = lRegistroRespuestaConsultaInmuebleAdicional.DatosInmuebles.ReferenciaCatastral,
                            SituacionInmueble = lRegistroRespuestaConsultaInmuebleAdicional.DatosInmuebles.SituacionInmueble
                        };
                    }

                    if (lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacionInstantiated)
                    {
                        // Per-record presentation data uses DatosPresentacion2Type, which also
                        // holds the CSV; the registration response keeps its CSV at the top level
                        // instead.
                        r.DatosPresentacion = new DatosPresentacion2Type
                        {
                            CSV = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.CSV,
                            NIFPresentador = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.TimestampPresentacion
                        };
                    }
                    newRespuesta.RegistroRespuestaConsultaInmueblesAdicionales[i++] = r;
                }
            }
            return newRespuesta;
        }

        /// <summary>
        /// This method maps the Gipuzkoa's entities to the domain entitites
        /// </summary>
        public override Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmueblesAdicionales MapInfraToDomain(RespuestaConsultaInmueblesAdicionalesType respuesta)
        {
            Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmueblesAdicionales newRespuestaConsultaInmueblesAdicionales = new Domain.Entities.InmueblesAdicionales.Consulta.Respuesta.RespuestaConsultaInmueblesAdicionales
            {
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            // The presence flags come from null checks, so a part that is missing on the service
            // side reads as not instantiated in the domain.
            newRespuestaConsultaInmueblesAdicionales.CabeceraInstantiated = respuesta.Cabecera != null;
            if (newRespuestaConsultaInmueblesAdicionales.CabeceraInstantiated)
            {
                newRespuestaConsultaInmueblesAdicionales.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();

                // This is the same version rule reversed: the service value's name is parsed into
                // Interfaces.Enum.VersionSiiType unless a configured version is set.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    newRespuestaConsultaInmueblesAdicionales.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    newRespuestaConsultaInmueblesAdicionales.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
                
                newRespuestaConsultaInmueblesAdicionales.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
                if (newRespuestaConsultaInmueblesAdicionales.Cabecera.TitularInstantiated)
                {
                    // Item and NIF both receive the service NIF, and the owner is marked as
                    // NIF-identified with IDOtro switched off. NIFRepresentante is not read in
                    // this direction.
                    newRespuestaConsultaInmueblesAdicionales.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        Item = respuesta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // A null IDFactura gives IDFacturaInstantiated false and leaves the domain IDFactura
            // unset, and the issuer flag is likewise set from its own null check.
            newRespuestaConsultaInmueblesAdicionales.IDFacturaInstantiated = respuesta.IDFactura != null;
            if (newRespuestaConsultaInmueblesAdicionales.IDFacturaInstantiated)
            {
                newRespuestaConsultaInmueblesAdicionales.IDFactura = new Domain.Entities.Factura.IDFactura
                {
                    NumSerieFacturaEmisor = respuesta.IDFactura.NumSerieFacturaEmisor,
                    FechaExpedicionFacturaEmisor = respuesta.IDFactura.FechaExpedicionFacturaEmisor
                };
                newRespuestaConsultaInmueblesAdicionales.IDFactura.IDEmisorFacturaInstantiated = respuesta.IDFactura.IDEmisorFactura != null;
                if (newRespuestaConsultaInmueblesAdicionales.IDFactura.IDEmisorFacturaInstantiated)
                {
                    newRespuestaConsultaInmueblesAdicionales.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                    {
                        NIF = respuesta.IDFactura.IDEmisorFactura.NIF
                    };
                }
            }

            // A null array gives a false flag, while an empty array gives a true flag and an empty
            // list.
            newRespuestaConsultaInmueblesAdicionales.RegistroRespuestaConsultaInmuebleAdicionalesInstantiated = respuesta.RegistroRespuestaConsultaInmueblesAdicionales != null;
            if (newRespuestaConsultaInmueblesAdicionales.RegistroRespuestaConsultaInmuebleAdicionalesInstantiated)
            {
                newRespuestaConsultaInmueblesAdicionales.RegistroRespuestaConsultaInmuebleAdicionales = new Domain.Entities.InmueblesAdicionales.Consulta.Respuesta.RespuestaConsultaInmuebleAdicionalList();
                foreach (var lRegistroRespuestaConsultaInmuebleAdicional in respuesta.RegistroRespuestaConsultaInmueblesAdicionales)
                {
                    Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta.IRespuestaConsultaInmuebleAdicional r = new Domain.Entities.InmueblesAdicionales.Consulta.Respuesta.RespuestaConsultaInmuebleAdicional();
                    // Inbound, the service's DatosInmueblesAdicionales fills the domain's
                    // DatosInmuebles, using the FacturasEmitidas DatosInmueble entity.
                    r.DatosInmueblesInstantiated = lRegistroRespuestaConsultaInmuebleAdicional.DatosInmueblesAdicionales != null;
                    if (r.DatosInmueblesInstantiated)
                    {
                        r.DatosInmuebles = new Domain.Entities.Factura.FacturasEmitidas.DatosInmueble
                        {
                            ReferenciaCatastral = lRegistroRespuestaConsultaInmuebleAdicional.DatosInmueblesAdicionales.ReferenciaCatastral,
                            SituacionInmueble = lRegistroRespuestaConsultaInmuebleAdicional.DatosInmueblesAdicionales.SituacionInmueble
                        };
                    }
                    r.DatosPresentacionInstantiated = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion != null;
                    if (r.DatosPresentacionInstantiated)
                    {
                        // The per-record CSV, NIFPresentador and the timestamp are copied back, so
                        // a round trip through both methods keeps them.
                        r.DatosPresentacion = new Domain.Entities.DatosPresentacion
                        {
                            CSV = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.CSV,
                            NIFPresentador = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = lRegistroRespuestaConsultaInmuebleAdicional.DatosPresentacion.TimestampPresentacion
                        };
                    }
                    // Records are added in array order, so their positions match the indexes
                    // MapDomainToInfra wrote.
                    newRespuestaConsultaInmueblesAdicionales.RegistroRespuestaConsultaInmuebleAdicionales.Add(r);
                }
            }
            return newRespuestaConsultaInmueblesAdicionales;
        }
    }
}
