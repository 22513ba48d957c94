/*
 * Repository that runs the three SII operations, alta, baja and consulta, each through its own
 * OperationMapper. Each mapper pairs a request mapper with a response mapper for its domain and
 * infrastructure types. The constructor builds the three mappers and then configures the web
 * service through InitializeWs. The service is therefore ready before any operation runs. Each
 * operation method hands the domain request and the caller's web service call to the matching
 * mapper and returns its domain response.
 */
using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Mappers.Mapping;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Domain.Repositories
{
    public class RepositoryOperations<TDomainAlta, TInfraAlta, TDomainRespAlta, TInfraRestAlta, TDomainBaja, TInfraBaja,
        TDomainRespBaja, TInfraRestBaja, TDomainCons, TInfraCons, TDomainRespCons, TInfraRestCons> : RepositoryBase
    {
        private readonly OperationMapper<TDomainAlta, TInfraAlta, TDomainRespAlta, TInfraRestAlta> _mapperOperationAlta;
        private readonly OperationMapper<TDomainCons, TInfraCons, TDomainRespCons, TInfraRestCons>
            _mapperOperationConsulta;
        private readonly OperationMapper<TDomainBaja, TInfraBaja, TDomainRespBaja, TInfraRestBaja> _mapperOperationBaja;

        public RepositoryOperations(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config,
            IsiiService siiService,
            MapperBase<TDomainAlta, TInfraAlta> mapperAltaMapper,
            MapperBase<TDomainRespAlta, TInfraRestAlta> mapperAltaRespuestaMapper,
            MapperBase<TDomainBaja, TInfraBaja> mapperBajaMapper,
            MapperBase<TDomainRespBaja, TInfraRestBaja> mapperRespuestaBajaMapper,
            MapperBase<TDomainCons, TInfraCons> mapperConsMapper,
            MapperBase<TDomainRespCons, TInfraRestCons> mapperRespuestaConsMapper)
            : base(certificationKey, certificationFile, certificationPassword, config, siiService)
        {
            // Each OperationMapper takes its request mapper first and its response mapper second,
            // so swapping the constructor arguments would break the mapping.
            _mapperOperationAlta = new OperationMapper<TDomainAlta, TInfraAlta, TDomainRespAlta, TInfraRestAlta>
                (mapperAltaMapper, mapperAltaRespuestaMapper);
            _mapperOperationBaja = new OperationMapper<TDomainBaja, TInfraBaja, TDomainRespBaja, TInfraRestBaja>
                (mapperBajaMapper, mapperRespuestaBajaMapper);
            this._mapperOperationConsulta =
                new OperationMapper<TDomainCons, TInfraCons, TDomainRespCons, TInfraRestCons>
                    (mapperConsMapper, mapperRespuestaConsMapper);

            // This runs after the base constructor has stored config, service and certificate
            // settings, because InitializeWs reads all of them.
            InitializeWs();
        }

        /// <summary>
        /// The operationWs delegate receives the infrastructure request and returns the raw
        /// response object for the mapper.
        /// </summary>
        public TDomainRespAlta Alta(TDomainAlta alta, Func<TInfraAlta, object> operationWs)
        {
            return _mapperOperationAlta.Map(alta, operationWs);
        }

        public TDomainRespBaja Baja(TDomainBaja baja, Func<TInfraBaja, object> operationWs)
        {
            return _mapperOperationBaja.Map(baja, operationWs);
        }

        public TDomainRespCons Consulta(TDomainCons consulta, Func<TInfraCons, object> operationWs)
        {
            return _mapperOperationConsulta.Map(consulta, operationWs);
        }
    }
}
