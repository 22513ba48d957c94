// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/InmueblesAdicionales/InmueblesAdicionalesConsultaMapper.cs, with this web reference's namespaces.
using System;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Entities.Suministro;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales
{
    /// <summary>
    /// Maps the query for additional-property records, which is a header plus an optional invoice
    /// filter, between the domain model and the web service type.
    /// </summary>
    public class InmueblesAdicionalesConsultaMapper : MapperBase<IConsultaInmueblesAdicionales, ConsultaInmueblesAdicionalesType>
    {
        public InmueblesAdicionalesConsultaMapper(ISiiConfig config) : base(config)
        {
        }

        public override ConsultaInmueblesAdicionalesType MapDomainToInfra(IConsultaInmueblesAdicionales consulta)
        {
            var pagos = new ConsultaInmueblesAdicionalesType();

            if (consulta.CabeceraInstantiated)
            {
                pagos.Cabecera = new CabeceraConsultaSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    pagos.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    pagos.Cabecera.IDVersionSii =
                        (VersionSiiType) Enum.Parse(typeof (VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                // The query holder type has no NIFRepresentante, so any representative on the
                // domain holder is dropped.
                if (consulta.Cabecera.TitularInstantiated)
                {
                    pagos.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }

            }

            // With the filter flag false the request carries no filter, and what the service
            // returns for that is up to the service.
            if (consulta.FiltroInmueblesAdicionalesInstantiated)
            {
                pagos.FiltroConsultaInmueblesAdicionales = new LRFiltroInmueblesAdicionalesType();
                if (consulta.FiltroInmueblesAdicionales.IDFacturaInstantiated)
                {
                    pagos.FiltroConsultaInmueblesAdicionales.IDFactura = new IDFacturaExpedidaBCType
                    {
                        NumSerieFacturaEmisor = consulta.FiltroInmueblesAdicionales.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor =
                            consulta.FiltroInmueblesAdicionales.IDFactura.FechaExpedicionFacturaEmisor
                    };
                    if (consulta.FiltroInmueblesAdicionales.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        pagos.FiltroConsultaInmueblesAdicionales.IDFactura.IDEmisorFactura =
                            new IDFacturaExpedidaBCTypeIDEmisorFactura
                            {
                                NIF = consulta.FiltroInmueblesAdicionales.IDFactura.IDEmisorFactura.NIF
                            };
                    }
                }
            }
            return pagos;
        }

        public override IConsultaInmueblesAdicionales MapInfraToDomain(ConsultaInmueblesAdicionalesType consulta)
        {
            var consultaDom = new Domain.Entities.InmueblesAdicionales.Consulta.ConsultaInmueblesAdicionales();


            consultaDom.CabeceraInstantiated = consulta.Cabecera != null;
            if (consultaDom.CabeceraInstantiated)
            {
                consultaDom.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii();
                // The configured version again takes precedence over the header value received.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    consultaDom.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    consultaDom.Cabecera.IDVersionSii =
                        (Interfaces.Enum.VersionSiiType) Enum.Parse(typeof (Interfaces.Enum.VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                consultaDom.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (consultaDom.Cabecera.TitularInstantiated)
                {
                    // Item and NIF both get the same NIF, and the holder is marked as NIF-based
                    // with no other identifier.
                    consultaDom.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                    {
                        Item = consulta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon

                    };

                }
            }

            // The filter and its invoice identifier are rebuilt only where the service object has
            // them, and each flag follows from its own null check.
            consultaDom.FiltroInmueblesAdicionalesInstantiated = consulta.FiltroConsultaInmueblesAdicionales != null;
            if (consultaDom.FiltroInmueblesAdicionalesInstantiated)
            {
                consultaDom.FiltroInmueblesAdicionales = new FiltroInmueblesAdicionales();
                consultaDom.FiltroInmueblesAdicionales.IDFacturaInstantiated =
                    consulta.FiltroConsultaInmueblesAdicionales.IDFactura != null;
                if (consultaDom.FiltroInmueblesAdicionales.IDFacturaInstantiated)
                {
                    consultaDom.FiltroInmueblesAdicionales.IDFactura = new IDFactura()
                    {
                        NumSerieFacturaEmisor = consulta.FiltroConsultaInmueblesAdicionales.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsultaInmueblesAdicionales.IDFactura.FechaExpedicionFacturaEmisor
                    };

                    consultaDom.FiltroInmueblesAdicionales.IDFactura.IDEmisorFacturaInstantiated =
                        consulta.FiltroConsultaInmueblesAdicionales.IDFactura.IDEmisorFactura != null;
                    if (consultaDom.FiltroInmueblesAdicionales.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        consultaDom.FiltroInmueblesAdicionales.IDFactura.IDEmisorFactura = new IDEmisorFactura()
                        {
                            NIF = consulta.FiltroConsultaInmueblesAdicionales.IDFactura.IDEmisorFactura.NIF
                        };
                    }
                }
            }
            return consultaDom;
        }
    }
}
