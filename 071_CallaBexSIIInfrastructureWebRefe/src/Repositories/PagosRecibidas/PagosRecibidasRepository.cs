// Written from the state agency's PagosRecibidas repository (part 044): the first commit's Gipuzkoa 1.1 part lacks it.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers.Mapping;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.PagosRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.PagosRecibidas
{
    /// <summary>
    /// Repository for received payments: only registration and query are wired, so there is no
    /// cancellation here, unlike the other repositories built on RepositoryOperations.
    /// </summary>
    public class PagosRecibidasRepository : RepositoryBase, IPagosRecibidasRepository
    {
        /// <summary>
        /// Pairs the request mapper with the reply mapper, so one Map call converts the domain
        /// request, calls the service and converts the reply back.
        /// </summary>
        private readonly OperationMapper<IPagosRecibidas, SuministroLRPagosRecibidas, IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType> _mapperAlta;
        private readonly OperationMapper<IConsultaPagosRecibidas, ConsultaPagosType, IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType> _mapperConsulta;
        private readonly IPagosRecibidasWsProxy _pagosRecibidasWsProxy;

        /// <summary>
        /// The certificate key, file and password are handed to the base class together with the
        /// proxy; this class does not read them itself.
        /// </summary>
        public PagosRecibidasRepository(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config,
            IPagosRecibidasWsProxy pagosRecibidasWsProxy) :
                base(certificationKey, certificationFile, certificationPassword, config, pagosRecibidasWsProxy)
        {
            // The proxy is kept here as well as in the base class because the operations pass its
            // service methods as delegates to the mappers.
            _pagosRecibidasWsProxy = pagosRecibidasWsProxy;

            var mAlta = new PagosRecibidasAltaMapper(config);
            var mRespuestaAlta = new PagosRecibidasAltaRespuestaMapper(config);
            _mapperAlta = new OperationMapper<IPagosRecibidas, SuministroLRPagosRecibidas, IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType>(mAlta, mRespuestaAlta);

            var mConsulta = new PagosRecibidasConsultaMapper(config);
            var mRespuestaConsulta = new PagosRecibidasConsultaRespuestaMapper(config);
            _mapperConsulta = new OperationMapper<IConsultaPagosRecibidas, ConsultaPagosType, IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType>(mConsulta, mRespuestaConsulta);

            // Runs after both mappers exist; it comes from RepositoryBase and works on the proxy
            // given to the base constructor.
            InitializeWs();
        }

        public IRespuestaPagosRecibidas AltaPagosRecibidas(IPagosRecibidas altaPagosRecibidas)
        {
            // The proxy method is passed as a delegate, so the service is only called inside Map,
            // after the request has been mapped.
            return _mapperAlta.Map(altaPagosRecibidas, _pagosRecibidasWsProxy.SuministroLRPagosRecibidas);
        }

        public IRespuestaConsultaPagosRecibidas ConsultaPagosRecibidas(IConsultaPagosRecibidas consultaPagos)
        {
            return _mapperConsulta.Map(consultaPagos, _pagosRecibidasWsProxy.ConsultaLRPagosRecibidas);
        }
    }
}
