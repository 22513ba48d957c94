namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias
{
    using System;
    using CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
    using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;

    /// <summary>
    /// Converts a query for intra-community operations between the domain model and the web service
    /// request type, in both directions. Each optional part is copied only when its Instantiated
    /// flag (domain side) or non-null reference (service side) says it is present.
    /// </summary>
    public class IntracomunitariasConsultaMapper : MapperBase<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType> {
        #region Constructor
        public IntracomunitariasConsultaMapper(ISiiConfig config)
           : base(config)
        { }
        #endregion
        #region Methods
        /// <summary>
        /// Builds the service request from a domain query. Parts whose Instantiated flag is false
        /// are left null.
        /// </summary>
        public override LRConsultaDetOperIntracomunitariasType MapDomainToInfra(IConsultaIntracomunitarias consulta)
        {
            LRConsultaDetOperIntracomunitariasType consultaInfra = new LRConsultaDetOperIntracomunitariasType();
            // With no header, Cabecera stays null and is left out of the request.
            if (consulta.CabeceraInstantiated)
            {
                consultaInfra.Cabecera = new CabeceraConsultaSii();

                // A configured version overrides whatever version the query itself carries.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    consultaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());


                if (consulta.Cabecera.TitularInstantiated)
                {
                    // Only NIF and NombreRazon are copied. The service holder type cannot carry a
                    // foreign IDOtro identity.
                    consultaInfra.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            // With no filter, FiltroConsulta stays null. Every filter field below is set only
            // inside this block.
            if (consulta.FiltroFacturasInstantiated)
            {
                consultaInfra.FiltroConsulta = new LRFiltroDetOperIntracomunitariasType();

                if (consulta.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    consultaInfra.FiltroConsulta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                    {
                        Ejercicio = consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio,
                        Periodo = consulta.FiltroFacturas.PeriodoImpositivo.Periodo
                    };
                }
                if (consulta.FiltroFacturas.IDFacturaInstantiated)
                {
                    consultaInfra.FiltroConsulta.IDFactura = new IDFacturaConsulta1Type
                    {
                        FechaExpedicionFacturaEmisor = consulta.FiltroFacturas.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consulta.FiltroFacturas.IDFactura.NumSerieFacturaEmisor
                    };
                    if (consulta.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura = new IDFacturaConsulta1TypeIDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NombreRazon
                        };
                        // These two lines overwrite the caller's own flags, so mapping changes the
                        // query passed in. A null IDOtro counts as no IDOtro, so a NIF-only
                        // emitter falls through to the NIF branch.
                        consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro != null && consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                        consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIF != null;

                        // When both an IDOtro ID and a NIF are present, IDOtro wins and the NIF is
                        // dropped. This is because Item holds only one choice.
                        if (consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item = new IDOtroType();

                            ((IDOtroType)consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            consultaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item = consulta.FiltroFacturas.IDFactura.IDEmisorFactura.NIF;
                        }
                    }
                }
                if (consulta.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    consultaInfra.FiltroConsulta.FechaPresentacion = new RangoFechaPresentacionType
                    {
                        Desde = consulta.FiltroFacturas.FechaPresentacion.Desde,
                        Hasta = consulta.FiltroFacturas.FechaPresentacion.Hasta
                    };
                }
                // XmlSerializer only emits FacturaModificada when this Specified flag is true.
                // Copying the flag keeps "not sent" distinct from "sent as false".
                consultaInfra.FiltroConsulta.FacturaModificadaSpecified = consulta.FiltroFacturas.FacturaModificadaSpecified;
                if (consulta.FiltroFacturas.FacturaModificadaSpecified)
                {
                    consultaInfra.FiltroConsulta.FacturaModificada = consulta.FiltroFacturas.FacturaModificada;
                }
                if (consulta.FiltroFacturas.ClavePaginacionInstantiated)
                {
                    // The paging key has the same fields as the invoice filter but uses the
                    // IDFacturaComunitariaType shape the service expects for ClavePaginacion.
                    consultaInfra.FiltroConsulta.ClavePaginacion = new IDFacturaComunitariaType
                    {
                        FechaExpedicionFacturaEmisor = consulta.FiltroFacturas.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consulta.FiltroFacturas.ClavePaginacion.NumSerieFacturaEmisor
                    };
                    if (consulta.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura = new IDFacturaComunitariaTypeIDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NombreRazon
                        };
                        // This is the same flag recomputation as for IDFactura, with the same side
                        // effect on the caller's query and the same handling of a null IDOtro.
                        consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro != null && consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.ID != null;
                        consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF != null;

                        // As with IDFactura, IDOtro takes precedence over NIF when both are set.
                        if (consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = new IDOtroType();

                            ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPaisSpecified = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            consultaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF;
                        }
                    }
                }

            }

            return consultaInfra;
        }

        /// <summary>
        /// Builds a domain query from a service message and sets every Instantiated flag from the
        /// presence of the matching element.
        /// </summary>
        public override IConsultaIntracomunitarias MapInfraToDomain(LRConsultaDetOperIntracomunitariasType consulta)
        {
            IConsultaIntracomunitarias consultaDomain = new ConsultaIntracomunitarias();
            // Each Instantiated flag on the domain side is derived from a null check, so an absent
            // element maps to a false flag and a null member.
            consultaDomain.CabeceraInstantiated = consulta.Cabecera != null;
            if (consultaDomain.CabeceraInstantiated)
            {
                consultaDomain.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();

                // The configured version again takes precedence over the version in the message.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaDomain.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultaDomain.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                consultaDomain.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (consultaDomain.Cabecera.TitularInstantiated)
                {
                    // The service holder type carries only a NIF, so the domain holder is always
                    // marked as a NIF identity, never IDOtro. The NIF is set both as Item and NIF.
                    consultaDomain.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        Item = consulta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }
            }
            // When FiltroConsulta is null, FiltroFacturas is not created and all of its flags keep
            // their defaults.
            consultaDomain.FiltroFacturasInstantiated = consulta.FiltroConsulta != null;
            if (consultaDomain.FiltroFacturasInstantiated)
            {
                consultaDomain.FiltroFacturas = new FiltroIntracomunitarias();
                consultaDomain.FiltroFacturas.PeriodoImpositivoInstantiated = consulta.FiltroConsulta.PeriodoImpositivo != null;
                if (consultaDomain.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    consultaDomain.FiltroFacturas.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                    {
                        Ejercicio = consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                        Periodo = consulta.FiltroConsulta.PeriodoImpositivo.Periodo
                    };
                }
                consultaDomain.FiltroFacturas.IDFacturaInstantiated = consulta.FiltroConsulta.IDFactura != null;
                if (consultaDomain.FiltroFacturas.IDFacturaInstantiated)
                {
                    consultaDomain.FiltroFacturas.IDFactura = new Domain.Entities.Factura.IDFactura
                    {
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsulta.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consulta.FiltroConsulta.IDFactura.NumSerieFacturaEmisor
                    };
                    consultaDomain.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura != null;
                    if (consultaDomain.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon
                        };
                        // The runtime type of Item decides which identifier the emitter uses. If
                        // Item is null, both flags stay false and only NombreRazon is kept.
                        consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item is IDOtroType;
                        consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item is string;
                        if (consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // A fresh domain IDOtro is placed in Item first, and the lines below
                            // fill it through casts on Item.
                            consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();

                            consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                            if (consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType;
                        }
                        else if (consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // The NIF is stored both as Item and in NIF, so readers of either
                            // property see the same value.
                            consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item = consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item;
                            consultaDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIF = (string)consulta.FiltroConsulta.IDFactura.IDEmisorFactura.Item;
                        }
                    }
                }
                consultaDomain.FiltroFacturas.FechaPresentacionInstantiated = consulta.FiltroConsulta.FechaPresentacion != null;
                if (consultaDomain.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    consultaDomain.FiltroFacturas.FechaPresentacion = new Domain.Entities.RangoFechaPresentacionType
                    {
                        Desde = consulta.FiltroConsulta.FechaPresentacion.Desde,
                        Hasta = consulta.FiltroConsulta.FechaPresentacion.Hasta
                    };
                }
                // The Specified flag is mirrored, so a missing FacturaModificada leaves the domain
                // value at its default with the flag false.
                consultaDomain.FiltroFacturas.FacturaModificadaSpecified = consulta.FiltroConsulta.FacturaModificadaSpecified;
                if (consultaDomain.FiltroFacturas.FacturaModificadaSpecified)
                {
                    consultaDomain.FiltroFacturas.FacturaModificada = consulta.FiltroConsulta.FacturaModificada;
                }
                consultaDomain.FiltroFacturas.ClavePaginacionInstantiated = consulta.FiltroConsulta.ClavePaginacion != null;
                if (consultaDomain.FiltroFacturas.ClavePaginacionInstantiated)
                {
                    consultaDomain.FiltroFacturas.ClavePaginacion = new Domain.Entities.Factura.IDFactura
                    {
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor
                    };
                    consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura != null;
                    if (consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                        {
                            NombreRazon = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NombreRazon
                        };
                        // The type of Item is checked here just as it is for IDFactura. A null
                        // Item leaves the emitter with its name only.
                        consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is IDOtroType;
                        consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is string;
                        if (consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // A domain IDOtro is placed in Item before its fields are copied
                            // through casts.
                            consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();

                            consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPaisSpecified;
                            if (consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).ID = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).IDType = ((IDOtroType)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType;
                        }
                        else if (consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            // The NIF is kept both in Item and in NIF, matching the IDFactura
                            // branch.
                            consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item = consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item;
                            consultaDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF = (string)consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item;
                        }
                    }
                }

            }

            return consultaDomain;
        }
        #endregion
    }
}
