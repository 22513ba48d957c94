/*
 * Declares a data-access contract that returns a DataTable for a postal code and town pair.
 */
using System.Data;

namespace gardenix.idatos.DataAccess.Interfaz
{
    public interface IImportacionBaseDA : ew.interficies.IBaseDA
    {
        DataTable ConsultarExisteCodigoPostal(string valorCodPostal, string valorPob);
    }
}
