using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CabeceraConsultaSii = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas.CabeceraConsultaSii;
using VersionSiiType = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas.VersionSiiType;
using RangoFechaPresentacionType = CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas.RangoFechaPresentacionType;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas
{
    public class FacturasRecibidasConsultaMapper : MapperBase<IConsultaFacturasRecibidas, LRConsultaRecibidasType>
    {
				public FacturasRecibidasConsultaMapper(
						ISiiConfig config) :
            base(config)
		{ }

        /// <summary>
        /// Sections flagged as not instantiated in the domain query are left null in the request,
        /// so the serializer omits them. The Instantiated flags, not null checks, decide what is
        /// sent.
        /// </summary>
        public override LRConsultaRecibidasType MapDomainToInfra(IConsultaFacturasRecibidas consultaFacturas)
        {
            LRConsultaRecibidasType facturaInfra = new LRConsultaRecibidasType();

            //// ------------------- CABECERA ------------------- ////
            if (consultaFacturas.CabeceraInstantiated)
            {
                facturaInfra.Cabecera = new CabeceraConsultaSii();
                // A configured version string overrides the version on the query. Otherwise the
                // domain enum is converted by name, so Enum.Parse throws if the service enum has
                // no member with the same name.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    facturaInfra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    facturaInfra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consultaFacturas.Cabecera.IDVersionSii.ToString());

                if (consultaFacturas.Cabecera.TitularInstantiated)
                {
                    // Only NIF and NombreRazon are sent. The service holder type has no
                    // foreign-identifier alternative.
                    facturaInfra.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consultaFacturas.Cabecera.Titular.NIF,
                        NombreRazon = consultaFacturas.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // All filter fields hang off FiltroConsulta, so it has to be created before any of
            // them is assigned.
            if (consultaFacturas.FiltroFacturasInstantiated)
            {
								facturaInfra.FiltroConsulta = new LRFiltroRecibidasType();
                //// ------------------- FILTRO CONSULTA ------------------- ////
                if (consultaFacturas.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    facturaInfra.FiltroConsulta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                    {
                        Ejercicio = consultaFacturas.FiltroFacturas.PeriodoImpositivo.Ejercicio,
                        Periodo = consultaFacturas.FiltroFacturas.PeriodoImpositivo.Periodo
                    };
                }

                if (consultaFacturas.FiltroFacturas.FechaCuadreInstantiated)
                {
                    facturaInfra.FiltroConsulta.FechaCuadre = new RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroFacturas.FechaCuadre.Desde,
                        Hasta = consultaFacturas.FiltroFacturas.FechaCuadre.Hasta
                    };
                }

                if (consultaFacturas.FiltroFacturas.IDFacturaInstantiated)
                {
                    facturaInfra.FiltroConsulta.IDFactura = new IDFacturaConsulta1Type
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroFacturas.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroFacturas.IDFactura.NumSerieFacturaEmisor
                    };

                    if (consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura = new IDFacturaConsulta1TypeIDEmisorFactura
                        {
                            NombreRazon = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.NombreRazon
                        };
                        // Domain-to-service mapping recomputes the IDOtro/NIF flags from the data
                        // rather than trusting the caller's flags, and writes them back onto the
                        // input object, so mapping changes the caller's query. A null IDOtro
                        // counts as absent, so a NIF alone may be given.
                        consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro != null && consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                        consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.NIF != null;

                        // IDOtro wins over NIF: when both are filled, only the IDOtro goes out,
                        // because the service field Item holds one choice or the other.
                        if (consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                        {
                            facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item = new IDOtroType();

                            ((IDOtroType)facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).CodigoPais = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).ID = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item).IDType = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated)
                        {
                            // Item is typed as object; a bare string is how the NIF branch of the
                            // choice is carried, and the reverse mapping tells the two apart by
                            // runtime type.
                            facturaInfra.FiltroConsulta.IDFactura.IDEmisorFactura.Item = consultaFacturas.FiltroFacturas.IDFactura.IDEmisorFactura.NIF;
                        }
                    }
                }

                if (consultaFacturas.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    facturaInfra.FiltroConsulta.FechaPresentacion = new RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroFacturas.FechaPresentacion.Desde,
                        Hasta = consultaFacturas.FiltroFacturas.FechaPresentacion.Hasta
                    };
                }

                // The Specified flag is copied even when false, so XmlSerializer leaves
                // FacturaModificada out of the request instead of sending its default value.
                facturaInfra.FiltroConsulta.FacturaModificadaSpecified = consultaFacturas.FiltroFacturas.FacturaModificadaSpecified;
                if (consultaFacturas.FiltroFacturas.FacturaModificadaSpecified)
                {
                    facturaInfra.FiltroConsulta.FacturaModificada = consultaFacturas.FiltroFacturas.FacturaModificada;
                }

                // The same pattern as FacturaModificada: without EstadoCuadreSpecified set to
                // true, EstadoCuadre is not serialised.
                facturaInfra.FiltroConsulta.EstadoCuadreSpecified = consultaFacturas.FiltroFacturas.EstadoCuadreSpecified;
                if (consultaFacturas.FiltroFacturas.EstadoCuadreSpecified)
                {
                    facturaInfra.FiltroConsulta.EstadoCuadre = consultaFacturas.FiltroFacturas.EstadoCuadre;
                }

                if (consultaFacturas.FiltroFacturas.ClavePaginacionInstantiated)
                {
                    // The paging key uses a different service type than IDFactura, but the same
                    // fields are filled, including the issuer's name.
                    facturaInfra.FiltroConsulta.ClavePaginacion = new IDFacturaRecibidaNombreBCType
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroFacturas.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroFacturas.ClavePaginacion.NumSerieFacturaEmisor
                    };

                    if (consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura = new IDFacturaRecibidaNombreBCTypeIDEmisorFactura
                        {
                            NombreRazon = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NombreRazon
                        };
                        // Same flag recomputation as for IDFactura, here on the paging key. It
                        // also mutates the input, and a null IDOtro counts as absent.
                        consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro != null && consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.ID != null;
                        consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF != null;

                        // IDOtro again takes precedence over NIF, since Item carries only one of
                        // the two.
                        if (consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = new IDOtroType();

                            ((IDOtroType)facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPaisSpecified = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                            if (consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).ID = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.ID;
                            ((IDOtroType)facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item).IDType = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.IDType;
                        }
                        else if (consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            // A string in Item marks the NIF alternative; MapInfraToDomain relies
                            // on "is string" to recognise it.
                            facturaInfra.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item = consultaFacturas.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF;
                        }
                    }
                }
            }
            return facturaInfra;
        }

        /// <summary>
        /// Null sections in the service object become Instantiated = false flags on the domain
        /// side. This is the reverse of MapDomainToInfra, but the issuer alternative comes from
        /// Item's runtime type.
        /// </summary>
        public override IConsultaFacturasRecibidas MapInfraToDomain(LRConsultaRecibidasType consultaFacturas)
        {
            IConsultaFacturasRecibidas consultasFacturasDomain = new ConsultaFacturasRecibidas();

            ////------------ CABECERA ------------ ////
            consultasFacturasDomain.CabeceraInstantiated = consultaFacturas.Cabecera != null;
            if (consultasFacturasDomain.CabeceraInstantiated)
            {
                consultasFacturasDomain.Cabecera = new CallaBex.SII.Domain.Entities.Consulta.CabeceraConsultaSii();
                // The configured version takes precedence over the one received, as in
                // MapDomainToInfra. The fallback converts by enum member name and throws on a name
                // the domain enum lacks.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultasFacturasDomain.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultasFacturasDomain.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), consultaFacturas.Cabecera.IDVersionSii.ToString());
                
                consultasFacturasDomain.Cabecera.TitularInstantiated = consultaFacturas.Cabecera.Titular != null;
								if (consultasFacturasDomain.Cabecera.TitularInstantiated)
								{
                    // The service holder is always a Spanish NIF, so the domain holder is marked
                    // as NIF-only, with the NIF copied into both Item and NIF.
                    consultasFacturasDomain.Cabecera.Titular = new PersonaFisicaJuridica
										{
                        Item = consultaFacturas.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consultaFacturas.Cabecera.Titular.NIF,
                        NombreRazon = consultaFacturas.Cabecera.Titular.NombreRazon
										};
								}
            }

            //// ------------------- FILTRO FACTURA ------------------- ////
            consultasFacturasDomain.FiltroFacturasInstantiated = consultaFacturas.FiltroConsulta != null;
            if (consultasFacturasDomain.FiltroFacturasInstantiated)
            {
								consultasFacturasDomain.FiltroFacturas = new FiltroFacturasRecibidas();

                //// ------------------- PERIODO IMPOSITIVO ------------------- ////
                consultasFacturasDomain.FiltroFacturas.PeriodoImpositivoInstantiated = consultaFacturas.FiltroConsulta.PeriodoImpositivo != null;
                if (consultasFacturasDomain.FiltroFacturas.PeriodoImpositivoInstantiated)
                {
                    consultasFacturasDomain.FiltroFacturas.PeriodoImpositivo = new PeriodoImpositivo
                    {
                        Ejercicio = consultaFacturas.FiltroConsulta.PeriodoImpositivo.Ejercicio,
                        Periodo = consultaFacturas.FiltroConsulta.PeriodoImpositivo.Periodo
                    };
                }

                //// ------------------- FECHA CUADRE ------------------- ////
                consultasFacturasDomain.FiltroFacturas.FechaCuadreInstantiated = consultaFacturas.FiltroConsulta.FechaCuadre != null;
                if (consultasFacturasDomain.FiltroFacturas.FechaCuadreInstantiated)
                {
                    consultasFacturasDomain.FiltroFacturas.FechaCuadre = new CallaBex.SII.Domain.Entities.RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroConsulta.FechaCuadre.Desde,
                        Hasta = consultaFacturas.FiltroConsulta.FechaCuadre.Hasta
                    };
                }


                //// ------------------- ID FACTURA ------------------- ////
                consultasFacturasDomain.FiltroFacturas.IDFacturaInstantiated = consultaFacturas.FiltroConsulta.IDFactura  != null;
                if (consultasFacturasDomain.FiltroFacturas.IDFacturaInstantiated)
                {
                    consultasFacturasDomain.FiltroFacturas.IDFactura = new IDFactura()
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroConsulta.IDFactura.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroConsulta.IDFactura.NumSerieFacturaEmisor
                    };

                                consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura != null;
                                if (consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFacturaInstantiated)
								{
                      consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura = new IDEmisorFactura(){
                          NombreRazon = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.NombreRazon
                      };
                      // The choice is recovered from the runtime type of Item: IDOtroType means a
                      // foreign identifier, string means a NIF. A null Item leaves both flags
                      // false and no issuer identifier is copied.
                      consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item is IDOtroType;
                      consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item is string;
                      if (consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                      {
                        // The IDOtro property is read right after Item is set, so it presumably
                        // exposes Item as an IDOtro; Item must be assigned before the
                        // CodigoPaisSpecified line.
                        consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item = new IDOtro();
                        consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = (consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item as IDOtroType).CodigoPaisSpecified;
                        if (consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                        {
                          ((IDOtro)consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).CodigoPais = (consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item as IDOtroType).CodigoPais;
                        }
                        ((IDOtro)consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).ID = (consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item as IDOtroType).ID;
                        ((IDOtro)consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item).IDType = (consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item as IDOtroType).IDType;
                      }
                      else if (consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIFInstantiated)
                      {
                        // The NIF is stored both in Item and in NIF, so domain code reading either
                        // gets the value.
                        consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.Item = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item;
                        consultasFacturasDomain.FiltroFacturas.IDFactura.IDEmisorFactura.NIF = consultaFacturas.FiltroConsulta.IDFactura.IDEmisorFactura.Item as string;
                      }
                    }
                }

                //// ------------------- FECHA PRESENTACION ------------------- ////
                consultasFacturasDomain.FiltroFacturas.FechaPresentacionInstantiated = consultaFacturas.FiltroConsulta.FechaPresentacion != null;
                if (consultasFacturasDomain.FiltroFacturas.FechaPresentacionInstantiated)
                {
                    consultasFacturasDomain.FiltroFacturas.FechaPresentacion = new CallaBex.SII.Domain.Entities.RangoFechaPresentacionType
                    {
                        Desde = consultaFacturas.FiltroConsulta.FechaPresentacion.Desde,
                        Hasta = consultaFacturas.FiltroConsulta.FechaPresentacion.Hasta
                    };
                }

                //// ------------------- FACTURA MODIFICADA ------------------- ////
								consultasFacturasDomain.FiltroFacturas.FacturaModificadaSpecified = consultaFacturas.FiltroConsulta.FacturaModificadaSpecified;
                if (consultasFacturasDomain.FiltroFacturas.FacturaModificadaSpecified)
								{
										consultasFacturasDomain.FiltroFacturas.FacturaModificada = consultaFacturas.FiltroConsulta.FacturaModificada;
								}

                //// ------------------- ESTADO CUADRE ------------------- ////
                consultasFacturasDomain.FiltroFacturas.EstadoCuadreSpecified = consultaFacturas.FiltroConsulta.EstadoCuadreSpecified;
                if (consultasFacturasDomain.FiltroFacturas.EstadoCuadreSpecified)
								{
                    consultasFacturasDomain.FiltroFacturas.EstadoCuadre = consultaFacturas.FiltroConsulta.EstadoCuadre;
								}

                //// ------------------- PAGINACION ------------------- ////
                consultasFacturasDomain.FiltroFacturas.ClavePaginacionInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion != null;
                if (consultasFacturasDomain.FiltroFacturas.ClavePaginacionInstantiated)
								{
                    // The paging key is mapped back into the same domain IDFactura type used for
                    // the invoice filter.
                    consultasFacturasDomain.FiltroFacturas.ClavePaginacion = new IDFactura()
                    {
                        FechaExpedicionFacturaEmisor = consultaFacturas.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor,
                        NumSerieFacturaEmisor = consultaFacturas.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor
                    };

                    consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura != null;
                    if (consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFacturaInstantiated)
                    {
                        consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura = new IDEmisorFactura()
                        {
                            NombreRazon = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NombreRazon
                        };
                        // Same runtime-type test as for IDFactura: IDOtroType or string decides
                        // the alternative, and null sets neither flag.
                        consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is IDOtroType;
                        consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item is string;
                        if (consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtroInstantiated)
                        {
                            // Item has to be replaced by a fresh IDOtro before
                            // IDOtro.CodigoPaisSpecified is set on the next line.
                            consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item = new IDOtro();
                            consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified = (consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item as IDOtroType).CodigoPaisSpecified;
                            if (consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).CodigoPais = (consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item as IDOtroType).CodigoPais;
                            }
                            ((IDOtro)consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).ID = (consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item as IDOtroType).ID;
                            ((IDOtro)consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item).IDType = (consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item as IDOtroType).IDType;
                        }
                        else if (consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIFInstantiated)
                        {
                            // The NIF is kept in both Item and NIF, matching the IDFactura branch.
                            consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.Item = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item;
                            consultasFacturasDomain.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF = consultaFacturas.FiltroConsulta.ClavePaginacion.IDEmisorFactura.Item as string;
                        }
                    }

                }
            }

            return consultasFacturasDomain;
        }
    }
}
