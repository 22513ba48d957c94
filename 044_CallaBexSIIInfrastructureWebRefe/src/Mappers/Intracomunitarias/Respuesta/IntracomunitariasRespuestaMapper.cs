using System;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;


namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias.Respuesta
{
    /// <summary>
    /// Generic mapper whose two directions both throw NotImplementedException, so any caller that
    /// resolves it fails at the first map call.
    /// </summary>
    public class IntracomunitariasRespuestaMapper<F, T> : MapperBase<F, T>
    {
        public IntracomunitariasRespuestaMapper(ISiiConfig config) : base(config)
        {
        }


        public override T MapDomainToInfra(F entityDomain)
        {
            throw new NotImplementedException();
        }

        public override F MapInfraToDomain(T entityWs)
        {
            throw new NotImplementedException();
        }
    }
}
