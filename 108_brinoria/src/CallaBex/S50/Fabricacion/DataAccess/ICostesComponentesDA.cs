/*
 * Extends IBaseDA with three reads that fill a DataTable passed by ref and return bool, plus one
 * write that sets a component's cost keyed by company, number, article, size and colour.
 */
using System.Data;
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    public interface ICostesComponentesDA : IBaseDA
    {
        bool ObtenerCostesTransformacion(string tcEmpresa, string tcNumero, ref DataTable dt);
        bool ObtenerEstructuraRepGas(ref DataTable dt);
        bool ObtenerComponentesTransformacion(string tcEmpresa, string tcNumero, ref DataTable dt);
        bool ActualizarPrecioCosteComponente(string tcEmpresa, string tcNumero, string tcArticulo, string tcTalla, string tcColor, decimal tnCoste);
    }
}
