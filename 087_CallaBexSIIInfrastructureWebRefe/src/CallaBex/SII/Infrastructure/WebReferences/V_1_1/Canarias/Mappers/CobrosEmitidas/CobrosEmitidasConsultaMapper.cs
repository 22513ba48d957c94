// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/CobrosEmitidas/CobrosEmitidasConsultaMapper.cs, with this web reference's namespaces.
using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas
{
    using CallaBex.SII.Domain.Entities.PagosCobros.Consulta;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using es.agenciatributaria.www.cobrosemitidas;
    using VersionSiiTypeEmpresa = Interfaces.Enum.VersionSiiType;
    using CabeceraConsultaSiiEmpresa = Domain.Entities.Consulta.CabeceraConsultaSii;
    using PersonaFisicaJuridicaEmpresa = Domain.Entities.PersonaFisicaJuridica;
    using IDEmisorFacturaEmpresa = Domain.Entities.Factura.IDEmisorFactura;
    using IDFacturaEmpresa = Domain.Entities.Factura.IDFactura;

    /// <summary>
    /// Maps a query for collections on issued invoices between the domain model and the Canarias
    /// service query message, in both directions.
    /// </summary>
    public class CobrosEmitidasConsultaMapper : MapperBase<IConsultaCobrosEmitidas, ConsultaCobrosType>
    {
        public CobrosEmitidasConsultaMapper(ISiiConfig config) : base(config)
        {
        }

        #region Mapper

        public override ConsultaCobrosType MapDomainToInfra(IConsultaCobrosEmitidas consulta)
        {
            //--------------------Objeto para la Clase -------------------
            var roConsultaCobrosEmitidas = new ConsultaCobrosType();

            //--------------------Mapear Cabecera de la factura -------------------
            if (consulta.CabeceraInstantiated)
            {
                roConsultaCobrosEmitidas.Cabecera = new CabeceraConsultaSii();

                // The configured version code wins; otherwise the domain enum is converted by
                // member name, which throws if that name is not in the service enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    roConsultaCobrosEmitidas.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    roConsultaCobrosEmitidas.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), consulta.Cabecera.IDVersionSii.ToString());

                if (consulta.Cabecera.TitularInstantiated)
                {
                    // The query holder type carries only NIF and name, so a representative NIF in
                    // the domain holder is not sent.
                    roConsultaCobrosEmitidas.Cabecera.Titular = new PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (consulta.FiltroConsultaCobrosInstantiated)
            {
                roConsultaCobrosEmitidas.FiltroConsultaCobros = new LRFiltroCobrosType();

                if (consulta.FiltroConsultaCobros.IDFacturaInstantiated)
                {
                    // Fully qualified because this file also imports the domain entity namespaces;
                    // the service invoice-identity type needs its full name.
                    roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura = new CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas.IDFacturaExpedidaBCType
                    {
                        NumSerieFacturaEmisor = consulta.FiltroConsultaCobros.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsultaCobros.IDFactura.FechaExpedicionFacturaEmisor
                    };

                    if (consulta.FiltroConsultaCobros.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura.IDEmisorFactura = new CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas.IDFacturaExpedidaBCTypeIDEmisorFactura
                        {
                            NIF = consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura.NIF
                        };
                    }
                }

                // The Specified flag is copied first so the serializer emits ClavePaginacion only
                // when the caller set one; the key itself is copied only in that case.
                roConsultaCobrosEmitidas.FiltroConsultaCobros.ClavePaginacionSpecified = consulta.FiltroConsultaCobros.ClavePaginacionSpecified;
                if (consulta.FiltroConsultaCobros.ClavePaginacionSpecified)
                {
                    roConsultaCobrosEmitidas.FiltroConsultaCobros.ClavePaginacion = consulta.FiltroConsultaCobros.ClavePaginacion;
                }
            }

            return roConsultaCobrosEmitidas;
        }

        /// <summary>
        /// Rebuilds a domain query from the service message, setting Instantiated flags from null
        /// checks so absent parts stay marked absent.
        /// </summary>
        public override IConsultaCobrosEmitidas MapInfraToDomain(ConsultaCobrosType consulta)
        {
            var roConsultaCobrosEmitidas = new ConsultaCobrosEmitidas();

            //--------------------Mapear Cabecera de la factura -------------------

            roConsultaCobrosEmitidas.CabeceraInstantiated = consulta.Cabecera != null;
            if (roConsultaCobrosEmitidas.CabeceraInstantiated)
            {
                roConsultaCobrosEmitidas.Cabecera = new CabeceraConsultaSiiEmpresa();

                // The configured version code overrides the one received in the message.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    roConsultaCobrosEmitidas.Cabecera.IDVersionSii = GetCode<VersionSiiTypeEmpresa>(_iDVersionSii);
                else
                    roConsultaCobrosEmitidas.Cabecera.IDVersionSii = (VersionSiiTypeEmpresa)Enum.Parse(typeof(VersionSiiTypeEmpresa), consulta.Cabecera.IDVersionSii.ToString());


                roConsultaCobrosEmitidas.Cabecera.TitularInstantiated = consulta.Cabecera.Titular != null;
                if (roConsultaCobrosEmitidas.Cabecera.TitularInstantiated)
                {
                    // Item and NIF both take the received NIF, and the holder is marked
                    // NIF-identified, since the query holder type offers no other identifier.
                    roConsultaCobrosEmitidas.Cabecera.Titular = new PersonaFisicaJuridicaEmpresa
                    {
                        Item = consulta.Cabecera.Titular.NIF,
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = consulta.Cabecera.Titular.NIF,
                        NombreRazon = consulta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // A null filter leaves FiltroConsultaCobros unset and its flag false.
            roConsultaCobrosEmitidas.FiltroConsultaCobrosInstantiated = consulta.FiltroConsultaCobros != null;
            if (roConsultaCobrosEmitidas.FiltroConsultaCobrosInstantiated)
            {
                roConsultaCobrosEmitidas.FiltroConsultaCobros = new FiltroPagosCobros();
                roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFacturaInstantiated = consulta.FiltroConsultaCobros.IDFactura != null;
                if (roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFacturaInstantiated)
                {
                    roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura = new IDFacturaEmpresa
                    {
                        NumSerieFacturaEmisor = consulta.FiltroConsultaCobros.IDFactura.NumSerieFacturaEmisor,
                        FechaExpedicionFacturaEmisor = consulta.FiltroConsultaCobros.IDFactura.FechaExpedicionFacturaEmisor
                    };

                    roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura.IDEmisorFacturaInstantiated = consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura != null;
                    if (roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura.IDEmisorFacturaInstantiated)
                    {
                        roConsultaCobrosEmitidas.FiltroConsultaCobros.IDFactura.IDEmisorFactura = new IDEmisorFacturaEmpresa
                        {
                            NIF = consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura.NIF,
                            NIFInstantiated = true,
                            IDOtroInstantiated = false,
                            Item = consulta.FiltroConsultaCobros.IDFactura.IDEmisorFactura.NIF
                        };
                    }
                }

                // Pagination is mapped only when the message marks it specified, so an unspecified
                // key stays at the domain default.
                roConsultaCobrosEmitidas.FiltroConsultaCobros.ClavePaginacionSpecified = consulta.FiltroConsultaCobros.ClavePaginacionSpecified;
                if (consulta.FiltroConsultaCobros.ClavePaginacionSpecified)
                {
                    roConsultaCobrosEmitidas.FiltroConsultaCobros.ClavePaginacion = consulta.FiltroConsultaCobros.ClavePaginacion;
                }
            }


            #endregion Fin Mapper
            return roConsultaCobrosEmitidas;
        }
    }
}
