/*
 * Progress handler that receives a single double, tanPorCiento.
 */
namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void MassiveSendProgress(double tanPorCiento);
}
