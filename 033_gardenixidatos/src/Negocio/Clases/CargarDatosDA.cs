/*
 * Builds a plinter_d object that carries only the guide code passed in. No query runs, so its
 * other values are whatever plinter_d's constructor sets.
 */
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class CargarDatosDA : BaseDA, ICargarDatosDA
    {
        public plinter_d instanciarPlinter_d(string codigoGuia)
        {
            plinter_d plinterd = new plinter_d();
            plinterd._Codigo = codigoGuia;
            return plinterd;
        }

    }
}
