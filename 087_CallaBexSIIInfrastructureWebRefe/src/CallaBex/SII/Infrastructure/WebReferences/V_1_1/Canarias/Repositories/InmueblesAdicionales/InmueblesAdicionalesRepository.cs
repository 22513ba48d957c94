// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Repositories/InmueblesAdicionales/InmueblesAdicionalesRepository.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.InmueblesAdicionales
{
    using Domain.Repositories;
    using Complementarias = es.agenciatributaria.www.inmueblesadicionales;
    using Domain.Services;
    using Domain.Services.Mappers;
    using Domain.Services.Mappers.Mapping;

    using Interfaces;
    using Interfaces.Entities.InmueblesAdicionales.Alta;
    using Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
    using Interfaces.WsProxy;

    using Interfaces.Entities.InmueblesAdicionales.Consulta;
    using Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.V_1_1.WsProxy;
    using Mappers.InmueblesAdicionales;
    using Mappers.InmueblesAdicionales.Respuesta;
    using WebReferences.V_1_1.Canarias.WsProxy;

    /// <summary>
    /// Unlike the other repositories this one has no cancel operation, so it derives from
    /// RepositoryBase and holds its own submit and query mappers.
    /// </summary>
    public class InmueblesAdicionalesRepository : RepositoryBase, IInmueblesAdicionalesRepository
    {
        /// <summary>
        /// Each OperationMapper pairs a request mapper with a response mapper for one service call.
        /// </summary>
        readonly OperationMapper<IAltaInmueblesAdicionales, Complementarias.SuministroLRInmueblesAdicionales, IRespuestaAltaInmueblesAdicionales, Complementarias.RespuestaLRInmueblesType>
            _mapperAlta;

        readonly OperationMapper<IConsultaInmueblesAdicionales, Complementarias.ConsultaInmueblesAdicionalesType, IRespuestaConsultaInmueblesAdicionales, Complementarias.RespuestaConsultaInmueblesAdicionalesType>
            _mapperConsulta;

        readonly IInmueblesAdicionalesWsProxy _inmueblesAdicionalesWsProxy;


        public InmueblesAdicionalesRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config,
            IInmueblesAdicionalesWsProxy inmueblesAdicionalesWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, inmueblesAdicionalesWsProxy)
        {
            // The proxy is stored before InitializeWs runs, so it is already set when the web
            // service is initialised.
            _inmueblesAdicionalesWsProxy = inmueblesAdicionalesWsProxy;
            _mapperAlta =
                    new OperationMapper<IAltaInmueblesAdicionales, Complementarias.SuministroLRInmueblesAdicionales, IRespuestaAltaInmueblesAdicionales, Complementarias.RespuestaLRInmueblesType>(new InmueblesAdicionalesAltaMapper(config),
                                                                                    new InmueblesAdicionalesAltaRespuestaMapper(config));

            _mapperConsulta = new OperationMapper<IConsultaInmueblesAdicionales, Complementarias.ConsultaInmueblesAdicionalesType, IRespuestaConsultaInmueblesAdicionales, Complementarias.RespuestaConsultaInmueblesAdicionalesType>(
                new InmueblesAdicionalesConsultaMapper(config), new InmueblesAdicionalesConsultaRespuestaMapper(config));


            // Called last, after the mappers and proxy are assigned, so initialisation sees a
            // fully built repository.
            InitializeWs();
        }


        public IRespuestaAltaInmueblesAdicionales AltaInmueblesAdicionales(IAltaInmueblesAdicionales altaInmueblesAdicionales)
        {

            // The proxy method is passed in as the call to make; Map converts the domain request,
            // invokes it and converts the reply.
            return _mapperAlta.Map(altaInmueblesAdicionales, _inmueblesAdicionalesWsProxy.SuministroLRInmueblesAdicionales);

        }



        public IRespuestaConsultaInmueblesAdicionales ConsultaInmueblesAdicionales(IConsultaInmueblesAdicionales consultaPagos)
        {

            // The parameter name says payments, but it carries an additional property query.
            return _mapperConsulta.Map(consultaPagos, _inmueblesAdicionalesWsProxy.ConsultaLRInmueblesAdicionales);

        }



    }
}
