/*
 * Supplier data access built on IBaseDA; each ProveedorAut operation returns a bool.
 */
using brinoria.interficies;

namespace brinoria.docscompra.DataAccess
{
    public interface IProveedorDA : IBaseDA
    {
        bool _ProveedorAutConsulta(ProveedorAut toProveedorAut);
        bool _ProveedorAutSave(ProveedorAut toProveedorAut);
        bool _ProveedorAutDelete(ProveedorAut toProveedorAut);
        /// <summary>
        /// Also takes a target ejercicio and a new-record flag.
        /// </summary>
        bool _TraspasarSiguienteEjercicio(ProveedorAut toProveedorAut, string tcEjercicio, bool tbIsNew);
    }
}
