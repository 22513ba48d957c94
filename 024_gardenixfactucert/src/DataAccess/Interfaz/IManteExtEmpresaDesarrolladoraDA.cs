/*
 * Declares two yes/no queries over companies: whether any is activated for a given sistema, and
 * whether any active one has device chaining.
 */
namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IManteExtEmpresaDesarrolladoraDA
    {

        bool HayAlgunaEmpresaActivada(int sistema);

        bool HayAlgunaEmpresaActivaConEncadenamientoDispositivoActivo();
    }
}
