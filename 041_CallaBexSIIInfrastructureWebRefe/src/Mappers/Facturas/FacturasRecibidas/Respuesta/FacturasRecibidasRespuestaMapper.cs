using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Generic over source F and target T; adds no mapping logic beyond MapperBase.
    /// </summary>
    public class FacturasRecibidasRespuestaMapper<F, T> : MapperBase<F, T>
    {
        /// <summary>
        /// Passes the shared tax-reporting configuration straight to the base mapper.
        /// </summary>
        public FacturasRecibidasRespuestaMapper(ISiiConfig config) : base(config)
        {
        }
    }
}
