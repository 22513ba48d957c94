/*
 * Produces aging chart data by reusing the Aging listing with fixed settings. It pins the
 * nClientesProveedor option to 1 before validating and before building the table, turns totals
 * off, and passes the base result to _PrepararDataTableGrafica. The report columns are every
 * column of _Resultados.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public class GraficaAgingProveedores : Aging
    {
        public override DataTable _DataTable()
        {
            this._Opciones.Remove("nClientesProveedor");
            this._Opciones.Add("nClientesProveedor", 1);

            this._Totalizar = false;

            DataTable resultado = base._DataTable();
            _PrepararDataTableGrafica(resultado);
            
            return resultado;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ReportColumns = new List<string>();
                foreach (DataColumn col in this._Resultados.Columns)
                {
                    ReportColumns.Add(col.ColumnName);
                }
                return ReportColumns;
            }
        }

        public override bool _Valid()
        {
            // _Valid sets the same option value, so validation and data building both see 1
            // whichever of them runs first.
            this._Opciones.Remove("nClientesProveedor");
            this._Opciones.Add("nClientesProveedor", 1);
            return base._Valid();
        }

        public override string _ReportFileGrafica => "list_graficas_aging.report";
    }
}
