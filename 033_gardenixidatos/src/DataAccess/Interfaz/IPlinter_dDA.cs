/*
 * Declares data-access queries returning DataTables for detail lookups keyed by a guide code and
 * relation identifiers.
 */
using System.Data;

namespace gardenix.idatos.DataAccess.Interfaz
{
    public interface IPlinter_dDA : ew.interficies.IBaseDA
    {
        DataTable CargarValoresPlinter_d2(string codigo, string id_rela, string id_rela_D1);

        DataTable CargarValoresPlinter_d1(string id_rela);

        DataTable LoadPlinter_d(string cCodigoGuia);
    }
}
