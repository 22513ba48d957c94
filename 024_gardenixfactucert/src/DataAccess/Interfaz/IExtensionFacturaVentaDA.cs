/*
 * Extends IBaseDA with one lookup that returns a client name for a certified document number and
 * registro type.
 */
using brinoria.interficies;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IExtensionFacturaVentaDA : IBaseDA
    {
        string GetNombreClienteFinal(string empresa, string ejercicio, string numeroDocumentoCertificado, int tipoRegistro);
    }
}
