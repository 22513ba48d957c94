using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas.Respuesta
{
    /// <summary>
    /// Adds no members of its own, so every mapping call falls through to whatever MapperBase
    /// provides for F and T.
    /// </summary>
    public class FacturasEmitidasRespuestaMapper<F, T>
        : MapperBase<F, T>
    {
        public FacturasEmitidasRespuestaMapper(ISiiConfig config)
            : base(config)
        {
        }
    }
}
