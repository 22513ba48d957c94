using System;

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers;
using Fac = CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas;
using Fac2 = CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Facturas.FacturasEmitidas
{
    /// <summary>
    /// Maps queries about issued invoices, including filters, the counterparty choice and the
    /// paging key, between the domain model and the web-service message in both directions.
    /// </summary>
    public class FacturasEmitidasConsultaMapper : MapperBase<Fac2.IConsultaFacturasEmitidas, Fac.LRConsultaEmitidasType>
    {
        #region Constructors
        public FacturasEmitidasConsultaMapper(ISiiConfig config)
            : base(config)
        {

        }
        #endregion
        #region Methods
        public override Fac.LRConsultaEmitidasType MapDomainToInfra(Fac2.IConsultaFacturasEmitidas consultaFacturas)
        {
            Fac.LRConsultaEmitidasType retVal = new Fac.LRConsultaEmitidasType();

            if (consultaFacturas.CabeceraInstantiated)
            {
                retVal.Cabecera = new Fac.CabeceraConsultaSii();
                // Same version rule as elsewhere: a non-empty configured version wins, and
                // otherwise the header's own value is converted by enum name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    retVal.Cabecera.IDVersionSii = GetCode<Fac.VersionSiiType>(_iDVersionSii);
                else
                    retVal.Cabecera.IDVersionSii = (Fac.VersionSiiType)Enum.Parse(typeof(Fac.VersionSiiType),
                                                                                consultaFacturas.Cabecera.IDVersionSii.ToString());
                if (consultaFacturas.Cabecera.TitularInstantiated)
                {
                    // The query holder type carries only NIF and name, so any representative NIF
                    // is not sent.
                    retVal.Cabecera.Titular = new Fac.PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consultaFacturas.Cabecera.Titular.NIF,
                        NombreRazon = consultaFacturas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (consultaFacturas.FiltroFacturasInstantiated)
            {
                retVal.FiltroConsulta = new Fac.LRFiltroEmitidasType();
                if (consultaFacturas.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    retVal.FiltroConsulta.PeriodoImpositivo = new Fac.RegistroSiiPeriodoImpositivo
                    {
                        Ejercicio = consultaFacturas.FiltroFacturas.PeriodoImpositivo.Ejercicio,
                        Periodo = consultaFacturas.FiltroFacturas.PeriodoImpositivo.Periodo
                    };
                }
                if (consultaFacturas.FiltroFacturas.IDFacturaInstantiated)
                {
                    retVal.FiltroConsulta.IDFactura = new Fac.IDFacturaConsulta2Type
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroFacturas.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroFacturas.IDFactura.NumSerieFacturaEmisor
                    };
                }
                if (consultaFacturas.FiltroFacturas.ContraparteInstantiated)
                {
                    retVal.FiltroConsulta.Contraparte = new Fac.ContraparteConsultaType
                    {
                        NombreRazon = consultaFacturas.FiltroFacturas.Contraparte.NombreRazon
                    };
                    // These lines recompute the domain flags from the data and write them back
                    // into the input object, so mapping changes the caller's filter. A missing
                    // IDOtro counts the same as an IDOtro with no ID.
                    consultaFacturas.FiltroFacturas.Contraparte.IDOtroInstantiated = consultaFacturas.FiltroFacturas.Contraparte.IDOtro != null && consultaFacturas.FiltroFacturas.Contraparte.IDOtro.ID != null;
                    consultaFacturas.FiltroFacturas.Contraparte.NIFInstantiated = consultaFacturas.FiltroFacturas.Contraparte.NIF != null;
                    // Contraparte.Item holds one choice only. IDOtro wins when both are present,
                    // and the NIF is used only when there is no IDOtro ID.
                    if (consultaFacturas.FiltroFacturas.Contraparte.IDOtroInstantiated)
                    {
                        retVal.FiltroConsulta.Contraparte.Item = new Fac.IDOtroType();
                        ((Fac.IDOtroType)retVal.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified = consultaFacturas.FiltroFacturas.Contraparte.IDOtro.CodigoPaisSpecified;
                        if (consultaFacturas.FiltroFacturas.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((Fac.IDOtroType)retVal.FiltroConsulta.Contraparte.Item).CodigoPais = consultaFacturas.FiltroFacturas.Contraparte.IDOtro.CodigoPais;
                        }
                        ((Fac.IDOtroType)retVal.FiltroConsulta.Contraparte.Item).ID = consultaFacturas.FiltroFacturas.Contraparte.IDOtro.ID;
                        ((Fac.IDOtroType)retVal.FiltroConsulta.Contraparte.Item).IDType = consultaFacturas.FiltroFacturas.Contraparte.IDOtro.IDType;
                    }
                    else if (consultaFacturas.FiltroFacturas.Contraparte.NIFInstantiated)
                    {
                        // A plain string in Item stands for the NIF choice. MapInfraToDomain
                        // relies on this when it tells the two choices apart by runtime type.
                        retVal.FiltroConsulta.Contraparte.Item = consultaFacturas.FiltroFacturas.Contraparte.NIF;
                    }
                }
                if (consultaFacturas.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    retVal.FiltroConsulta.FechaPresentacion = new Fac.RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroFacturas.FechaPresentacion.Desde,
                        Hasta = consultaFacturas.FiltroFacturas.FechaPresentacion.Hasta
                    };
                }
                // The Specified flag is always copied, even when it is false. The value is copied
                // only when the flag is set, so an unset filter is left out of the message.
                retVal.FiltroConsulta.FacturaModificadaSpecified = consultaFacturas.FiltroFacturas.FacturaModificadaSpecified;
                if (consultaFacturas.FiltroFacturas.FacturaModificadaSpecified)
                {
                    retVal.FiltroConsulta.FacturaModificada = consultaFacturas.FiltroFacturas.FacturaModificada;
                }
                retVal.FiltroConsulta.EstadoCuadreSpecified = consultaFacturas.FiltroFacturas.EstadoCuadreSpecified;
                if (consultaFacturas.FiltroFacturas.EstadoCuadreSpecified)
                {
                    retVal.FiltroConsulta.EstadoCuadre = consultaFacturas.FiltroFacturas.EstadoCuadre;
                }
                if (consultaFacturas.FiltroFacturas.ClavePaginacionInstantiated)
                {
                    // The paging key has the same shape as an invoice ID. It continues a query
                    // from a given invoice and carries the issuer NIF only when one is present.
                    retVal.FiltroConsulta.ClavePaginacion = new Fac.IDFacturaExpedidaBCType
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroFacturas.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroFacturas.ClavePaginacion.NumSerieFacturaEmisor
                    };
                    if (consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        retVal.FiltroConsulta.ClavePaginacion.IDEmisorFactura = new Fac.IDFacturaExpedidaBCTypeIDEmisorFactura
                        {
                            NIF = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF
                        };
                    }
                }
            }
            return retVal;
        }
        public override Fac2.IConsultaFacturasEmitidas MapInfraToDomain(Fac.LRConsultaEmitidasType consultaFacturas)
        {
            Fac2.IConsultaFacturasEmitidas retVal = new Domain.Entities.Factura.ConsultaFacturasEmitidas();

            // Every optional part is flagged from a null check and built only when present.
            // Value-type fields instead use their Specified flags.
            retVal.CabeceraInstantiated = consultaFacturas.Cabecera != null;
            if (retVal.CabeceraInstantiated)
            {
                retVal.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    retVal.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    retVal.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType),
                                                                                            consultaFacturas.Cabecera.IDVersionSii.ToString());
                retVal.Cabecera.TitularInstantiated = consultaFacturas.Cabecera.Titular != null;
                if (retVal.Cabecera.TitularInstantiated)
                {
                    // Item and NIF are both set from the holder's NIF so the domain choice
                    // property matches NIFInstantiated.
                    retVal.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        Item = consultaFacturas.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consultaFacturas.Cabecera.Titular.NIF,
                        NombreRazon = consultaFacturas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            retVal.FiltroFacturasInstantiated = consultaFacturas.FiltroConsulta != null;
            if (retVal.FiltroFacturasInstantiated)
            {
                retVal.FiltroFacturas = new Domain.Entities.Factura.FacturasEmitidas.Consulta.FiltroFacturasEmitidas();
                retVal.FiltroFacturas.PeriodoImpositivoInstantiated = consultaFacturas.FiltroConsulta.PeriodoImpositivo != null;
                if (retVal.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    retVal.FiltroFacturas.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                    {
                        Ejercicio = consultaFacturas.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                        Periodo = consultaFacturas.FiltroConsulta.PeriodoImpositivo.Periodo
                    };
                }
                retVal.FiltroFacturas.IDFacturaInstantiated = consultaFacturas.FiltroConsulta.IDFactura != null;
                if (retVal.FiltroFacturas.IDFacturaInstantiated)
                {
                    retVal.FiltroFacturas.IDFactura = new Domain.Entities.Factura.IDFactura
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroConsulta.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroConsulta.IDFactura.NumSerieFacturaEmisor
                    };
                }
                // The counterparty comes back as an IDEmisorFactura, which has the same
                // NIF-or-IDOtro choice as the message.
                retVal.FiltroFacturas.ContraparteInstantiated = consultaFacturas.FiltroConsulta.Contraparte != null;
                if (retVal.FiltroFacturas.ContraparteInstantiated)
                {
                    retVal.FiltroFacturas.Contraparte = new Domain.Entities.Factura.IDEmisorFactura
                    {
                        NombreRazon = consultaFacturas.FiltroConsulta.Contraparte.NombreRazon
                    };

                    // The choice is resolved by the runtime type of Item, either IDOtroType or
                    // string. If Item is null, both flags are false and only NombreRazon is kept.
                    retVal.FiltroFacturas.Contraparte.IDOtroInstantiated = consultaFacturas.FiltroConsulta.Contraparte.Item is Fac.IDOtroType;
                    retVal.FiltroFacturas.Contraparte.NIFInstantiated = consultaFacturas.FiltroConsulta.Contraparte.Item is string;

                    if (retVal.FiltroFacturas.Contraparte.IDOtroInstantiated)
                    {
                        // IDOtro is filled through Item after Item is assigned, so the IDOtro
                        // property used on the next line reads from the same object.
                        retVal.FiltroFacturas.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                        retVal.FiltroFacturas.Contraparte.IDOtro.CodigoPaisSpecified = ((Fac.IDOtroType)consultaFacturas.FiltroConsulta.Contraparte.Item).CodigoPaisSpecified;
                        if (retVal.FiltroFacturas.Contraparte.IDOtro.CodigoPaisSpecified)
                        {
                            ((Domain.Entities.Factura.IDOtro)retVal.FiltroFacturas.Contraparte.Item).CodigoPais = ((Fac.IDOtroType)consultaFacturas.FiltroConsulta.Contraparte.Item).CodigoPais;
                        }
                        ((Domain.Entities.Factura.IDOtro)retVal.FiltroFacturas.Contraparte.Item).ID = ((Fac.IDOtroType)consultaFacturas.FiltroConsulta.Contraparte.Item).ID;
                        ((Domain.Entities.Factura.IDOtro)retVal.FiltroFacturas.Contraparte.Item).IDType = ((Fac.IDOtroType)consultaFacturas.FiltroConsulta.Contraparte.Item).IDType;
                    }
                    else if (retVal.FiltroFacturas.Contraparte.NIFInstantiated)
                    {
                        // For a NIF, Item keeps the raw string and NIF gets the same value, so
                        // both views agree.
                        retVal.FiltroFacturas.Contraparte.Item = consultaFacturas.FiltroConsulta.Contraparte.Item;
                        retVal.FiltroFacturas.Contraparte.NIF = (string)consultaFacturas.FiltroConsulta.Contraparte.Item;
                    }
                }
                retVal.FiltroFacturas.FechaPresentacionInstantiated = consultaFacturas.FiltroConsulta.FechaPresentacion != null;
                if (retVal.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    retVal.FiltroFacturas.FechaPresentacion = new Domain.Entities.RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroConsulta.FechaPresentacion.Desde,
                        Hasta = consultaFacturas.FiltroConsulta.FechaPresentacion.Hasta
                    };
                }
                // The flag and the value travel together. FacturaModificada and EstadoCuadre are
                // meaningful only when their Specified flag is true.
                retVal.FiltroFacturas.FacturaModificadaSpecified = consultaFacturas.FiltroConsulta.FacturaModificadaSpecified;
                if (retVal.FiltroFacturas.FacturaModificadaSpecified)
                {
                    retVal.FiltroFacturas.FacturaModificada = consultaFacturas.FiltroConsulta.FacturaModificada;
                }
                retVal.FiltroFacturas.EstadoCuadreSpecified = consultaFacturas.FiltroConsulta.EstadoCuadreSpecified;
                if(retVal.FiltroFacturas.EstadoCuadreSpecified)
                {
                    retVal.FiltroFacturas.EstadoCuadre = consultaFacturas.FiltroConsulta.EstadoCuadre;
                }

                retVal.FiltroFacturas.ClavePaginacionInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion != null;
                if(retVal.FiltroFacturas.ClavePaginacionInstantiated)
                {
                    retVal.FiltroFacturas.ClavePaginacion = new Domain.Entities.Factura.IDFactura
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor
                    };
                    retVal.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura != null;
                    if (retVal.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        // The message paging key carries only an issuer NIF, so the domain issuer
                        // is marked as NIF-based and Item mirrors the NIF.
                        retVal.FiltroFacturas.ClavePaginacion.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                        {
                            IDOtroInstantiated = false,
                            NIFInstantiated = true,
                            NIF = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF,
                            Item = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF
                        };
                    }
                }
            }
            return retVal;
        }
        #endregion
    }
}
