using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.BienesInversion.Respuesta
{
    /// <summary>
    /// Shared base for the capital-goods reply mappers. It only passes the configuration
    /// on to MapperBase.
    /// </summary>
    public class BienesInversionRespuestaMapper<TDomain, TInfra> : MapperBase<TDomain, TInfra>
    {
        public BienesInversionRespuestaMapper(ISiiConfig config)
            : base(config) { }
    }
}
