// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/BienesInversion/Respuesta/BienesInversionRespuestaMapper.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion.Respuesta
{
    /// <summary>
    /// Shared base for the Canarias capital-goods reply mappers. It only passes the configuration
    /// on to MapperBase.
    /// </summary>
    public class BienesInversionRespuestaMapper<TDomain, TInfra> : MapperBase<TDomain, TInfra>
    {
        public BienesInversionRespuestaMapper(ISiiConfig config)
            : base(config) { }
    }
}
