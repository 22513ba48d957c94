/*
 * Runs the serial-selection query against the COMPRAS table of the COMUNES database, using WHERE
 * fragments built by the caller, and returns the rows in a new DataTable.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.serie.DataAccess.Interfaces;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.serie.DataAccess.Clases
{
    [SuppressMessage("Maintainability", "CA1515:Consider making public types internal", Justification = "Referenciado por la factoría (helper)")]
    public class DatosSeleccionMultipleDA : BaseDA, IDatosSeleccionMultipleDA
    {
        public DataTable ObtenerDatos(bool existePreseleccion, string filtroDatos, string filtroDatosPreseleccionados)
        {
            var tdtResultados = new DataTable();
            // Candidate rows carry SELECTED 0. When a preselection exists, a second query with
            // SELECTED 1 over the same columns is appended with UNION ALL.
            var loSQL = "SELECT cast(0 as bit) AS SELECTED, SERIE, ARTICULO, NOMBRE, COSTE, BAJA, GARANTIA, VENTA, MODELO, FECHA, ALBARAN, PROVEEDOR, ALB_VENTA, FEC_VENTA, DEVOLUCION, TECNICO, EMPRESA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE " + filtroDatos + Environment.NewLine;
            if (existePreseleccion)
            {
                loSQL = loSQL + " UNION ALL " + Environment.NewLine;
                loSQL += "SELECT cast(1 as bit) AS SELECTED, SERIE, ARTICULO, NOMBRE, COSTE, BAJA, GARANTIA, VENTA, MODELO, FECHA, ALBARAN, PROVEEDOR, ALB_VENTA, FEC_VENTA, DEVOLUCION, TECNICO, EMPRESA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE " + filtroDatosPreseleccionados + Environment.NewLine;
            }

            // Sorting by SELECTED descending puts preselected serials first, then each group in
            // serial order.
            loSQL += " ORDER BY SELECTED DESC, SERIE ASC ";

            DB.SQLExec(loSQL, ref tdtResultados);

            return tdtResultados;
        }
    }

}
