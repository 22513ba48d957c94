using System.Collections;

namespace brinoria.docscompra.DataAccess
{
    /// <summary>
    /// Data access for payment forecasts.
    /// </summary>
    public interface IPrevisionPagoDA
    {
        /// <summary>
        /// LOAD PREVISIONESPAGO :: _Fechas
        /// </summary>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        ArrayList FechasEjercicio(string ejercicio);
    }
}
