/*
 * Holds a list of CampoOrdenacion sort fields and sorts a DataTable by a given list of them,
 * returning a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase;

namespace brinoria.interficies
{
    public interface ISageReportDataSorteable
    {
        List<CampoOrdenacion>     _CamposOrdenacion { get; set; }

        DataTable                  _OrdenarDatosSageReports(List<CampoOrdenacion> loCamposOrdenacion, DataTable tdDatos);
    }
}
