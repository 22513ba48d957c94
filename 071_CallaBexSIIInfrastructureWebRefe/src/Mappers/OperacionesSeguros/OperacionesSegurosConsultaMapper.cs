/*
 * Converts a query, made of a header and a filter, between the domain query interface and the
 * web-reference request type LRConsultaLROperacionesSegurosType, in both directions. Each optional
 * part is copied only when its Instantiated or Specified flag marks it as present; the reverse
 * direction derives those flags from null checks and runtime type tests. The counterpart and the
 * pagination key each carry an Item that holds either a foreign-ID object or a NIF string, and
 * both directions check for the ID object first. The header version comes from the base class's
 * _iDVersionSii when that is non-empty; otherwise it is carried across by enum member name.
 * Mapping to the web-reference type also rewrites the counterpart and pagination flags on the
 * input object.
 */
using System;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Consulta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros
{
    /// <summary>
    /// Pairs the domain query interface with the generated request type through MapperBase, which
    /// supplies _iDVersionSii and GetCode.
    /// </summary>
    public class OperacionesSegurosConsultaMapper : MapperBase<Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType>
    {
        /// <summary>
        /// Only hands the configuration to the base class; this class keeps no state of its own.
        /// </summary>
        public OperacionesSegurosConsultaMapper(ISiiConfig config)
            : base(config)
        {
           
        }

        /// <summary>
        /// Builds a new request object and fills only the sections whose domain flags are set, so
        /// unset sections stay null in the result. When CabeceraInstantiated or
        /// FiltroConsultaInstantiated is true, the matching property is expected to be non-null,
        /// because it is dereferenced without a check.
        /// </summary>
        public override LRConsultaLROperacionesSegurosType MapDomainToInfra(Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IConsultaOperacionesSeguros consulta)
        {
            LRConsultaLROperacionesSegurosType consultaInfra = new LRConsultaLROperacionesSegurosType();
            if (consulta.CabeceraInstantiated)
            {
                consultaInfra.Cabecera = new eus.gipuzkoa.egoitza.optrascendtribu.CabeceraConsultaSii();
                // A non-empty _iDVersionSii takes precedence over the version stored in the query.
                // It is converted to the generated enum by the base GetCode. Otherwise the domain
                // enum value is turned into its member name and parsed into the generated enum, so
                // both enums need a member with that name or Enum.Parse throws ArgumentException.
                if(!string.IsNullOrEmpty(_iDVersionSii))
                    consultaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    consultaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                
                if (consulta.Cabecera.TitularInstantiated)
                {
                    // The generated holder type takes only a NIF and a name, so the domain
                    // holder's foreign-ID data has nowhere to go and is not copied.
                    consultaInfra.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType()
                                                    {
                                                        NIF = consulta.Cabecera.Titular.NIF,
                                                        NombreRazon = consulta.Cabecera.Titular.NombreRazon,
                                                     };
                }
                
            }
            if (consulta.FiltroConsultaInstantiated)
            {
                consultaInfra.FiltroConsulta = new LRFiltroOperacionesSegurosType();
                // The Specified flag is copied even when false, so the target always states
                // whether ClaveOperacion carries a value; the value itself is copied only when the
                // flag is set.
                consultaInfra.FiltroConsulta.ClaveOperacionSpecified = consulta.FiltroConsulta.ClaveOperacionSpecified;
                if (consulta.FiltroConsulta.ClaveOperacionSpecified)
                {
                    consultaInfra.FiltroConsulta.ClaveOperacion = consulta.FiltroConsulta.ClaveOperacion;
                }
                if (consulta.FiltroConsulta.ContraparteInstantiated)
                {
                    consultaInfra.FiltroConsulta.Contraparte = new ContraparteConsultaType()
                    {
                        NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon,
                    };
                    // The two flags are recomputed from the actual values and written back onto
                    // the caller's object, overriding whatever the caller set. IDOtro counts only
                    // if both the object and its ID are non-null.
                    consulta.FiltroConsulta.Contraparte.IDOtroInstantiated = consulta.FiltroConsulta.Contraparte.IDOtro != null && consulta.FiltroConsulta.Contraparte.IDOtro.ID != null;
                    consulta.FiltroConsulta.Contraparte.NIFInstantiated = consulta.FiltroConsulta.Contraparte.NIF != null;
                    // IDOtro wins when both IDOtro and NIF are present; when neither is present,
                    // Item is left null and only the name is sent.
                    if (consulta.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {

                        // Item is typed as object on the generated side, so each field assignment
                        // below needs a cast back to IDOtroType.
                        consultaInfra.FiltroConsulta.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)consultaInfra.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified;
                        // CodigoPais is copied only when its Specified flag is set; otherwise the
                        // default enum value stays on the target, with Specified false.
                        if (consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtroType)consultaInfra.FiltroConsulta.Contraparte.Item).CodigoPais = consulta.FiltroConsulta.Contraparte.IDOtro.CodigoPais;
                        }
                       
                        ((IDOtroType)consultaInfra.FiltroConsulta.Contraparte.Item).ID = consulta.FiltroConsulta.Contraparte.IDOtro.ID;
                        ((IDOtroType)consultaInfra.FiltroConsulta.Contraparte.Item).IDType = consulta.FiltroConsulta.Contraparte.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                        
                        // The NIF string itself goes into Item; the generated type tells the two
                        // choices apart by the runtime type, string or IDOtroType.
                        consultaInfra.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.NIF;
                    }
                }
                if (consulta.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    // The pagination key is copied into the Contraparte of the generated
                    // pagination type, together with its representative NIF and name.
                    consultaInfra.FiltroConsulta.ClavePaginacion = new LRFiltroOperacionesSegurosTypeClavePaginacion();
                    consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte = new PersonaFisicaJuridicaType() 
                    {
                        NIFRepresentante = consulta.FiltroConsulta.ClavePaginacion.NIFRepresentante,
                        NombreRazon = consulta.FiltroConsulta.ClavePaginacion.NombreRazon,

                    };
                    // As with the counterpart, the flags on the caller's pagination key are
                    // recomputed and overwritten before they pick which identifier goes into Item.
                    consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDOtro != null && consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID != null;
                    consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.NIF != null;
                    if (consulta.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                    {
                        
                        // Same choice as for the counterpart: the foreign ID is preferred, with
                        // its country code copied only when flagged.
                        consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item = new IDOtroType();
                        ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPaisSpecified = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified;
                        if (consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais = consulta.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPais;
                        }
                        
                        ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID = consulta.FiltroConsulta.ClavePaginacion.IDOtro.ID;
                        ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType = consulta.FiltroConsulta.ClavePaginacion.IDOtro.IDType;
                    }
                    else if (consulta.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                    {
                        
                        // Reached only when no usable IDOtro exists, so a pagination key with both
                        // identifiers sends the foreign ID, not the NIF.
                        consultaInfra.FiltroConsulta.ClavePaginacion.Contraparte.Item = consulta.FiltroConsulta.ClavePaginacion.NIF;
                    }
                }
                // The domain calls this FacturaModificada while the generated type calls it
                // OperacionModificada; the flag and the value move across together.
                consultaInfra.FiltroConsulta.OperacionModificadaSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if (consulta.FiltroConsulta.FacturaModificadaSpecified)
                {
                    consultaInfra.FiltroConsulta.OperacionModificada = consulta.FiltroConsulta.FacturaModificada;
                }
                if (consulta.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    // Both bounds are copied as they are, without any check that Desde comes
                    // before Hasta.
                    consultaInfra.FiltroConsulta.FechaPresentacion = new eus.gipuzkoa.egoitza.optrascendtribu.RangoFechaPresentacionType()
                                                                    {
                                                                        Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                                                                        Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta,
                                                                    };
                }
                if (consulta.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    // The domain PeriodoImpositivo maps to PeriodoLiquidacion on the generated
                    // side, copying year and period as they are.
                    consultaInfra.FiltroConsulta.PeriodoLiquidacion = new RegistroSiiPeriodoLiquidacion()
                                                                     {
                                                                         Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                                                                         Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo,
                                                                     };
                }
            }
            return consultaInfra;
        }

        /// <summary>
        /// Reverse mapping: each Instantiated flag on the new domain object is set from a null
        /// check on the generated object, so a section missing from the input ends up with its flag
        /// false and its property unset.
        /// </summary>
        public override Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IConsultaOperacionesSeguros MapInfraToDomain(LRConsultaLROperacionesSegurosType consulta)
        {
            Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IConsultaOperacionesSeguros consultaDomain = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.ConsultaOperacionesSeguros();
            consultaDomain.CabeceraInstantiated = consulta.Cabecera != null;
            if (consultaDomain.CabeceraInstantiated)
            {
                consultaDomain.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // Uses the same precedence as the forward mapping; when _iDVersionSii is empty,
                // the generated version is parsed into the domain enum by member name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaDomain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultaDomain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                consultaDomain.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (consultaDomain.Cabecera.TitularInstantiated)
                {
                    // The generated holder carries only a NIF, so the domain holder is always
                    // built in its NIF form: Item holds the NIF string, NIFInstantiated is true
                    // and IDOtroInstantiated is false.
                    consultaDomain.Cabecera.Titular = new PersonaFisicaJuridica()
                    {
                        Item = consulta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon,
                    };
                }
            }
            consultaDomain.FiltroConsultaInstantiated = consulta.FiltroConsulta != null;
            if (consultaDomain.FiltroConsultaInstantiated)
            {
                consultaDomain.FiltroConsulta = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.FiltroOperacionesSeguros();
                consultaDomain.FiltroConsulta.ClaveOperacionSpecified = consulta.FiltroConsulta.ClaveOperacionSpecified;
                if (consultaDomain.FiltroConsulta.ClaveOperacionSpecified)
                {
                    consultaDomain.FiltroConsulta.ClaveOperacion = consulta.FiltroConsulta.ClaveOperacion;
                }
                consultaDomain.FiltroConsulta.ContraparteInstantiated = consulta.FiltroConsulta.Contraparte != null;
                if (consultaDomain.FiltroConsulta.ContraparteInstantiated)
                {
                    consultaDomain.FiltroConsulta.Contraparte = new PersonaFisicaJuridica()
                    {
                        NombreRazon = consulta.FiltroConsulta.Contraparte.NombreRazon,
                    };
                    // The flags come from the runtime type of Item. If Item is null, both flags
                    // are false and only the name is kept.
                    consultaDomain.FiltroConsulta.Contraparte.IDOtroInstantiated = consulta.FiltroConsulta.Contraparte.Item is IDOtroType;
                    consultaDomain.FiltroConsulta.Contraparte.NIFInstantiated = consulta.FiltroConsulta.Contraparte.Item is string;
                    if (consultaDomain.FiltroConsulta.Contraparte.IDOtroInstantiated)
                    {
                        // A fresh domain IDOtro goes into Item before its fields are set; the
                        // values are copied from the generated IDOtroType, with CodigoPais copied
                        // only when flagged.
                        consultaDomain.FiltroConsulta.Contraparte.Item = new IDOtro();
                        consultaDomain.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified;
                        if (consultaDomain.FiltroConsulta.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((IDOtro)consultaDomain.FiltroConsulta.Contraparte.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).CodigoPais;
                        }
                       
                        ((IDOtro)consultaDomain.FiltroConsulta.Contraparte.Item).ID = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).ID;
                        ((IDOtro)consultaDomain.FiltroConsulta.Contraparte.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.Contraparte.Item).IDType;
                    }
                    else if (consultaDomain.FiltroConsulta.Contraparte.NIFInstantiated)
                    {
                        // For a NIF, the string is stored both as Item and as NIF, so either
                        // property reads the same value.
                        consultaDomain.FiltroConsulta.Contraparte.Item = consulta.FiltroConsulta.Contraparte.Item;
                        consultaDomain.FiltroConsulta.Contraparte.NIF = (string)consulta.FiltroConsulta.Contraparte.Item;
                    }
                }
                consultaDomain.FiltroConsulta.ClavePaginacionInstantiated = consulta.FiltroConsulta.ClavePaginacion != null;
                if (consultaDomain.FiltroConsulta.ClavePaginacionInstantiated)
                {
                    // When ClavePaginacion is present, its Contraparte is expected to be non-null,
                    // because its name and representative NIF are read here without a check.
                    consultaDomain.FiltroConsulta.ClavePaginacion = new PersonaFisicaJuridica()
                    {
                        NombreRazon = consulta.FiltroConsulta.ClavePaginacion.Contraparte.NombreRazon,
                        NIFRepresentante = consulta.FiltroConsulta.ClavePaginacion.Contraparte.NIFRepresentante,
                    };
                    if(consulta.FiltroConsulta.ClavePaginacion != null)
                    {
                        // The pagination key's Item is classified by runtime type in the same way
                        // as the counterpart's, either IDOtroType or string.
                        consultaDomain.FiltroConsulta.ClavePaginacion.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is IDOtroType;
                        consultaDomain.FiltroConsulta.ClavePaginacion.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item is string;
                        if (consultaDomain.FiltroConsulta.ClavePaginacion.IDOtroInstantiated)
                        {
                            // The foreign-ID fields are copied onto a new domain IDOtro, with the
                            // country code copied only when its Specified flag is set.
                            consultaDomain.FiltroConsulta.ClavePaginacion.Item = new IDOtro();
                            consultaDomain.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPaisSpecified;
                            if (consultaDomain.FiltroConsulta.ClavePaginacion.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)consultaDomain.FiltroConsulta.ClavePaginacion.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).CodigoPais;
                            }
                            
                            ((IDOtro)consultaDomain.FiltroConsulta.ClavePaginacion.Item).ID = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).ID;
                            ((IDOtro)consultaDomain.FiltroConsulta.ClavePaginacion.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item).IDType;
                        }
                        else if (consultaDomain.FiltroConsulta.ClavePaginacion.NIFInstantiated)
                        {
                            // The NIF string is mirrored into both Item and NIF, as for the
                            // counterpart.
                            consultaDomain.FiltroConsulta.ClavePaginacion.Item = consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item;
                            consultaDomain.FiltroConsulta.ClavePaginacion.NIF = (string)consulta.FiltroConsulta.ClavePaginacion.Contraparte.Item;
                        }
                    }
                }
                // FechaPresentacionInstantiated is true whenever the range object exists, even if
                // its bounds are empty.
                consultaDomain.FiltroConsulta.FechaPresentacionInstantiated = consulta.FiltroConsulta.FechaPresentacion != null;
                if (consultaDomain.FiltroConsulta.FechaPresentacionInstantiated)
                {
                    consultaDomain.FiltroConsulta.FechaPresentacion = new Domain.Entities.RangoFechaPresentacionType()
                                                                    {
                                                                        Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                                                                        Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta,
                                                                    };
                }
                // Mirrors the forward mapping: OperacionModificada returns to FacturaModificada,
                // and the value is copied only when its Specified flag is true.
                consultaDomain.FiltroConsulta.FacturaModificadaSpecified = consulta.FiltroConsulta.OperacionModificadaSpecified;
                if (consultaDomain.FiltroConsulta.FacturaModificadaSpecified)
                {
                    consultaDomain.FiltroConsulta.FacturaModificada = consulta.FiltroConsulta.OperacionModificada;
                }
                // PeriodoLiquidacion becomes PeriodoImpositivo on the domain side, with year and
                // period copied as they are.
                consultaDomain.FiltroConsulta.PeriodoImpositivoInstantiated = consulta.FiltroConsulta.PeriodoLiquidacion != null;
                if (consultaDomain.FiltroConsulta.PeriodoImpositivoInstantiated)
                {
                    consultaDomain.FiltroConsulta.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo()
                                                                     {
                                                                         Ejercicio = consulta.FiltroConsulta.PeriodoLiquidacion.Ejercicio,
                                                                         Periodo = consulta.FiltroConsulta.PeriodoLiquidacion.Periodo,
                                                                     };
                }
            }
            // The result is always a new ConsultaOperacionesSeguros; the generated input is only
            // read and never changed.
            return consultaDomain;
        }
    }
}
