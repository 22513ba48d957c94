/*
 * Two arqueo states; with default numbering, Arqueados is 0 and NO_Arqueados is 1.
 */
namespace gardenix.offline.Negocio.Mantes
{
    public enum TipoArqueo
    {
        Arqueados, NO_Arqueados
    }
}
