/*
 * Declares a single query that returns FacturaBajaAEATDTO records as a sequence.
 */
using System.Collections.Generic;

namespace brinoria.ewbase.DataAccess
{
    public interface IFacturaBajaAEATDA
    {
        IEnumerable<FacturaBajaAEATDTO> ObtenerDatosDeFacturaBajaAEAT();
    }
}
