/*
 * Serves the IListadosIvaDA period query by returning CONTABILIDAD._ConsultarPeriodos' DataTable
 * unchanged.
 */
using brinoria.global;
using System.Data;

namespace brinoria.contabilidad.DataAccess
{
    public class ListadosIvaDA : IListadosIvaDA
    {
        public DataTable ConsultarPeriodos()
        {
            return CONTABILIDAD._ConsultarPeriodos();
        }
    }
}
