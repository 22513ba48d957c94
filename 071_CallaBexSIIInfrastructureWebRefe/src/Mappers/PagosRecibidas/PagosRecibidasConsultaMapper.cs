/*
 * Converts a query for received payments between the domain IConsultaPagosRecibidas and the
 * Gipuzkoa service type ConsultaPagosType, in both directions. Both methods walk the same tree in
 * the same order: the header with its holder, then the filter with the invoice identifier, its
 * emitter and the paging key. A child object is built only when the source marks it present. On
 * the domain side the *Instantiated flags decide this; on the service side a non-null reference
 * does. The version can be overridden by the inherited _iDVersionSii string in either direction,
 * and the emitter identifier is a choice stored in one Item field that holds either an IDOtroType
 * or a NIF string.
 */
using System.Web.Services;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.PagosRecibidas
{
    /// <summary>
    /// Maps the domain interface (first type argument of MapperBase) to the service type (second);
    /// each override returns a freshly built object and copies values by plain assignment.
    /// </summary>
    public class PagosRecibidasConsultaMapper : MapperBase<IConsultaPagosRecibidas, Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.ConsultaPagosType>
    {
        /// <summary>
        /// The config is handed to MapperBase only; this class declares no fields of its own.
        /// </summary>
        public PagosRecibidasConsultaMapper(ISiiConfig config) : base(config) {}

        /// <summary>
        /// Mapea un objeto de dominio a un objeto de infraestructura
        /// </summary>
        public override Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.ConsultaPagosType MapDomainToInfra(IConsultaPagosRecibidas consulta)
        {
            // Sections the domain marks absent are never assigned, so they remain null in the
            // returned object.
            var infra = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.ConsultaPagosType();
            
            //Comprobamos que esta instanciada la propiedad en la clase de dominio
            if (consulta.CabeceraInstantiated)
            {
                // Only CabeceraInstantiated decides here, so callers must keep consulta.Cabecera
                // non-null whenever that flag is true; the Enum.Parse branch and the Titular check
                // both read it.
                infra.Cabecera = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.CabeceraConsultaSii();
                // A non-empty _iDVersionSii wins over the header's own value and is turned into
                // the service enum by GetCode. Otherwise the domain enum crosses by member name
                // through ToString and Enum.Parse, which throws ArgumentException if the service
                // enum has no member of that name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infra.Cabecera.IDVersionSii = GetCode<Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.VersionSiiType>(_iDVersionSii);
                else
                    infra.Cabecera.IDVersionSii = (Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.VersionSiiType)System.Enum.Parse(typeof(Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                // Only NIF and NombreRazon are copied from the domain holder.
                if (consulta.Cabecera.TitularInstantiated)
                {
                    infra.Cabecera.Titular = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon                        
                    }; 
                }
            }
            // The filter is handled independently of the header, so the result may hold either,
            // both or neither.
            if (consulta.FiltroConsultaPagosInstantiated)
            {
                infra.FiltroConsultaPagos = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.LRFiltroPagosType();
                // NumSerieFacturaEmisor and FechaExpedicionFacturaEmisor are copied unchanged; no
                // format check is done here.
                if (consulta.FiltroConsultaPagos.IDFacturaInstantiated)
                {
                    infra.FiltroConsultaPagos.IDFactura = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDFacturaRecibidaNombreBCType
                    {
                        NumSerieFacturaEmisor = consulta.FiltroConsultaPagos.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsultaPagos.IDFactura.FechaExpedicionFacturaEmisor
                    };
                    // NombreRazon is always copied once the emitter exists, even when neither
                    // identifier ends up being sent.
                    if (consulta.FiltroConsultaPagos.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDFacturaRecibidaNombreBCTypeIDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NombreRazon
                        };
                        // The Instantiated flags of the emitter are recomputed here from the data,
                        // overwriting what the caller set, so the sender cannot ask for an
                        // identifier it has no value for. A null IDOtro counts as no IDOtro
                        // value.
                        consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtroInstantiated =
                            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro != null &&
                            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                        // With both flags true, the else-if order below sends only IDOtro. With
                        // both false, the emitter carries NombreRazon and a null Item.
                        consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIFInstantiated =
                            consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF != null;
                        if (consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // The CodigoPaisSpecified flag is copied before the value, following
                            // the XmlSerializer *Specified pattern, so CodigoPais is only emitted
                            // when the domain marked it; an unmarked CodigoPais keeps its default.
                            infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item = new Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType();
                            ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).CodigoPais = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                            }                                                        
                            ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).ID = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.ID;
                            ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).IDType = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.IDType;                            
                        }
                        else if (consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // In the NIF case Item holds the plain string; MapInfraToDomain tells
                            // the two cases apart by the runtime type of Item.
                            infra.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF;
                        }
                    }                    
                }

                // The Specified flag is copied even when false, so the service object always
                // mirrors the domain flag. The key itself is assigned only when the flag is true.
                infra.FiltroConsultaPagos.ClavePaginacionSpecified = consulta.FiltroConsultaPagos.ClavePaginacionSpecified;
                if (consulta.FiltroConsultaPagos.ClavePaginacionSpecified)
                {
                    infra.FiltroConsultaPagos.ClavePaginacion = consulta.FiltroConsultaPagos.ClavePaginacion;
                }                
            }
            return infra;
        }
        
        /// <summary>
        /// Mapea un objeto de infraestructura a un objeto de dominio
        /// </summary>
        public override IConsultaPagosRecibidas MapInfraToDomain(Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.ConsultaPagosType consulta)
        {
            // Unlike MapDomainToInfra, each *Instantiated flag here is computed from the service
            // object, by a null check or a type test, so the result's flags agree with its data.
            IConsultaPagosRecibidas domain = new Domain.Entities.PagosCobros.Consulta.ConsultaPagosRecibidas();

            domain.CabeceraInstantiated = consulta.Cabecera != null;
            if (domain.CabeceraInstantiated)
            {
                domain.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // This follows the same version rule in reverse: a non-empty configured string
                // wins; otherwise the service enum is matched by name into
                // Interfaces.Enum.VersionSiiType, with ArgumentException on a missing name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    domain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    domain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());
                domain.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (domain.Cabecera.TitularInstantiated)
                {
                    // Only a NIF is read from the service holder, so the domain holder is always
                    // marked NIF-based. IDOtroInstantiated is false, NIFInstantiated is true, and
                    // the same NIF is placed in both Item and NIF.
                    domain.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        Item = consulta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            domain.FiltroConsultaPagosInstantiated = consulta.FiltroConsultaPagos != null;
            if (domain.FiltroConsultaPagosInstantiated)
            {
                domain.FiltroConsultaPagos = new Domain.Entities.PagosCobros.Consulta.FiltroPagosCobros();
                // A null IDFactura gives a false flag and leaves the domain IDFactura unset.
                domain.FiltroConsultaPagos.IDFacturaInstantiated = consulta.FiltroConsultaPagos.IDFactura != null;
                if (domain.FiltroConsultaPagos.IDFacturaInstantiated)
                {
                    domain.FiltroConsultaPagos.IDFactura = new Domain.Entities.Factura.IDFactura
                    {
                        NumSerieFacturaEmisor = consulta.FiltroConsultaPagos.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsultaPagos.IDFactura.FechaExpedicionFacturaEmisor
                    };
                    domain.FiltroConsultaPagos.IDFactura.IDEmisorFacturaInstantiated = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura != null;
                    if (domain.FiltroConsultaPagos.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NombreRazon
                        };
                        // The choice is made by the runtime type of Item. An IDOtroType sets
                        // IDOtroInstantiated, and a string sets NIFInstantiated. A null or any
                        // other type leaves both false, so neither branch runs and only
                        // NombreRazon is kept. For example, an Item holding a NIF string gives
                        // false then true, and the else-if branch copies it.
                        domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item is Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType;
                        domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item is string;

                        if (domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // Item is set to a new domain IDOtro before anything else, because the
                            // lines below read Item as an IDOtro and fill it field by field.
                            domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();
                            domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                            // As on the way out, CodigoPais is copied only when its Specified flag
                            // is true; the ID and IDType copies that follow are unconditional.
                            if (domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).CodigoPais = ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).ID = ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).IDType = ((Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item).IDType;
                        }
                        else if (domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // Both Item and NIF receive the same string, matching the NIF-only
                            // shape used for the holder above.
                            domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item = consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item;
                            domain.FiltroConsultaPagos.IDFactura.IDEmisorFactura.NIF = (string)consulta.FiltroConsultaPagos.IDFactura.IDEmisorFactura.Item;
                        }

                    }
                }

                // The paging flag always crosses, but the key only when the flag is set; otherwise
                // the domain key keeps its default.
                domain.FiltroConsultaPagos.ClavePaginacionSpecified = consulta.FiltroConsultaPagos.ClavePaginacionSpecified;
                if (consulta.FiltroConsultaPagos.ClavePaginacionSpecified)
                {
                    domain.FiltroConsultaPagos.ClavePaginacion = consulta.FiltroConsultaPagos.ClavePaginacion;
                }       
            }

            return domain;
        }                
    }
}
