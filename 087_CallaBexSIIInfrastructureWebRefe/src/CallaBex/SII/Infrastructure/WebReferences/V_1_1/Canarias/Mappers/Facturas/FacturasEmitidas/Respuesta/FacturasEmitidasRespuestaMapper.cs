// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/Facturas/FacturasEmitidas/Respuesta/FacturasEmitidasRespuestaMapper.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta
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
