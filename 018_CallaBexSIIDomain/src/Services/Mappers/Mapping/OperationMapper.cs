using System;

namespace CallaBex.SII.Domain.Services.Mappers.Mapping
{
    /// <summary>
    /// One web service operation: maps the domain request to the service request, calls the
    /// operation and maps its reply back to the domain reply.
    /// </summary>
    public class OperationMapper<TDomain, TInfra, TDomainResp, TInfraResp>
    {
        private readonly MapperBase<TDomain, TInfra> _mapper;
        private readonly MapperBase<TDomainResp, TInfraResp> _mapperRespuesta;

        public OperationMapper(MapperBase<TDomain, TInfra> mapper, MapperBase<TDomainResp, TInfraResp> mapperRespuesta)
        {
            _mapper = mapper;
            _mapperRespuesta = mapperRespuesta;
        }

        public TDomainResp Map(TDomain domain, Func<TInfra, object> operationWs)
        {
            TInfra request = _mapper.MapDomainToInfra(domain);
            return _mapperRespuesta.MapInfraToDomain((TInfraResp) operationWs(request));
        }
    }
}
