using System.Data;

namespace brinoria.contabilidad.DataAccess
{
    /// <summary>
    /// Data access for VAT listings.
    /// </summary>
    public interface IListadosIvaDA
    {
        /// <summary>
        /// Método que recupera los periodos definidos en ListadosIVA::ConsultarPeriodos
        /// </summary>
        /// <returns>Devuelve un DataTable con los periodos definidos</returns>
        DataTable ConsultarPeriodos();
    }
}
