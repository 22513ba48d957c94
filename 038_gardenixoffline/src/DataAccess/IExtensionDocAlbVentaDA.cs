/*
 * Declares GetMovimientosDeCaja and GetFacturasRectificadas. Each returns a list of ints for a
 * document identified by ejercicio, empresa and its number.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess
{
    public interface IExtensionDocAlbVentaDA : IBaseDA
    {
        IList<int> GetMovimientosDeCaja(string ejercicio, string empresa, string numero, string letra);

        IList<int> GetFacturasRectificadas(string ejercicio, string empresa, string factura);
    }
}
