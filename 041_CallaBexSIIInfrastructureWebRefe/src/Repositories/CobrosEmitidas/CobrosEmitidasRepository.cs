namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.CobrosEmitidas
{
    using System;
    using Domain.Repositories;
    using Domain.Services.Mappers.Mapping;
    using eus.gipuzkoa.egoitza.cobrosemitidas;
    using Interfaces;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.WsProxy;
    using Mappers.CobrosEmitidas;
    using Mappers.CobrosEmitidas.Respuesta;

    /// <summary>
    /// Clase de repositorio de CobrosEmitidas
    /// </summary>
    public class CobrosEmitidasRepository : RepositoryBase, ICobrosEmitidasRepository
    {
        /// <summary>
        /// The _com emitidas ws client
        /// </summary>
        private readonly ICobrosEmitidasWsProxy _cobrosEmitidasWsProxy;
        /// <summary>
        /// The _mapper alta
        /// </summary>
        private readonly OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> _mapperAlta;
        /// <summary>
        /// The _mapper consulta
        /// </summary>
        private readonly OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType> _mapperConsulta;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CobrosEmitidasRepository" /> class.
        /// </summary>
        /// <param name="certificationKey">The certification key cache manager.</param>
        /// <param name="certificationFile">The certification file.</param>
        /// <param name="certificationPassword">The certification password.</param>
        /// <param name="config">Operation configuration.</param>
        public CobrosEmitidasRepository(String certificationKey
            , String certificationFile
            , String certificationPassword
            , ISiiConfig config
            , ICobrosEmitidasWsProxy cobrosEmitidasWsProxy)
                : base(certificationKey, certificationFile, certificationPassword, config, cobrosEmitidasWsProxy)
        {
            _cobrosEmitidasWsProxy = cobrosEmitidasWsProxy;
            // Unlike the other repositories this one derives from RepositoryBase, so it builds its
            // own mapper pairs; only register and query exist here, there is no cancellation
            // mapper or operation.
            _mapperAlta = new OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> (
                new CobrosEmitidasAltaMapper(_config), 
                new CobrosEmitidasAltaRespuestaMapper(_config));
            // Both mappers read _config, which the base constructor has already set, so these must
            // stay in the constructor body and not move to field initialisers.
            _mapperConsulta = new OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>(
                new CobrosEmitidasConsultaMapper(_config), 
                new CobrosEmitidasConsultaRespuestaMapper(_config));

            // Runs after the mappers and proxy field are set so the web service setup sees a fully
            // built repository; the generic base used by the other repositories is not involved
            // here.
            InitializeWs();
        }
        
        /// <summary>
        /// Alta de cobros emitidas en el libro registro de operaciones tributarias.
        /// </summary>
        /// <param name="altaCobrosEmitidas">The alta cobros emitidas.</param>
        /// <returns></returns>
        public IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas)
        {
            // The mapper converts the entity to SuministroLRCobrosEmitidas, calls the proxy
            // operation, and converts RespuestaLRCobrosEmitidasType back into the response entity.
            return _mapperAlta.Map(altaCobrosEmitidas, _cobrosEmitidasWsProxy.SuministroLRCobrosEmitidas);
        }

        /// <summary>
        /// Metodo para consultar los cobros emitidos en el libro registro
        /// </summary>
        /// <param name="consultaCobros">The consulta.</param>
        /// <returns></returns>
        public IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros)
        {
            // Same flow as registration, using ConsultaCobrosType as request and
            // RespuestaConsultaCobrosType as reply through the query mapper pair.
            return _mapperConsulta.Map(consultaCobros, _cobrosEmitidasWsProxy.ConsultaLRCobrosEmitidas);
        }
    }
}
