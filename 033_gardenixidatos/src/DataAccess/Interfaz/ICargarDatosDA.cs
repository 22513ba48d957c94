/*
 * Declares a data-access contract that builds a plinter_d object from a guide code.
 */
namespace gardenix.idatos.DataAccess.Interfaz
{
    public interface ICargarDatosDA : ew.interficies.IBaseDA
    {
        Negocio.Clases.plinter_d instanciarPlinter_d(string codigoGuia);
    }
}
