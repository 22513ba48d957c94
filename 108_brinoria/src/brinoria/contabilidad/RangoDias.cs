using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Holds the user's overdue and not-yet-due day ranges as two tables with the columns dias and
    /// definicion, read from and written back to global variables.
    /// </summary>
    public class RangoDias
    {
        public DataTable _DiasVencidos = new DataTable();
        public DataTable _DiasNoVencidos = new DataTable();

        /// <summary>
        /// Constructor de la clase RangoDias. Las tablas se definen y se cargan en _Load.
        /// </summary>
        public RangoDias()
        {
            //do nothing...
        }

        /// <summary>
        /// Método que carga los datos de los rangos de días vencidos y no vencidos desde las variables globales,
        /// llenando las tablas correspondientes.
        /// </summary>
        public void _Load()
        {
            // _Load adds the columns every time it runs, so calling it twice on the same instance
            // throws a DuplicateNameException.
            _DiasVencidos.Columns.Add("dias", Type.GetType("System.Int32"));
            _DiasVencidos.Columns["dias"].DefaultValue = 0;

            _DiasVencidos.Columns.Add("definicion", Type.GetType("System.String"));
            _DiasVencidos.Columns["definicion"].DefaultValue = string.Empty;

            var row = _DiasVencidos.NewRow();
            // The global variable must hold a Dictionary<int, string>; any other type makes this
            // cast throw.
            foreach (var dia in (Dictionary<int, string>)@global.EW_GLOBAL._GetVariable("wo_diasvencidos"))
            {
                row = _DiasVencidos.NewRow();
                row["dias"] = dia.Key;
                row["definicion"] = dia.Value;
                _DiasVencidos.Rows.Add(row);
            }

            _DiasNoVencidos.Columns.Add("dias", Type.GetType("System.Int32"));
            _DiasNoVencidos.Columns["dias"].DefaultValue = 0;

            _DiasNoVencidos.Columns.Add("definicion", Type.GetType("System.String"));
            _DiasNoVencidos.Columns["definicion"].DefaultValue = string.Empty;

            row = _DiasNoVencidos.NewRow();
            foreach (var dia in (Dictionary<int, string>)@global.EW_GLOBAL._GetVariable("wo_diasnovencidos"))
            {
                row = _DiasNoVencidos.NewRow();
                row["dias"] = dia.Key;
                row["definicion"] = dia.Value;
                _DiasNoVencidos.Rows.Add(row);
            }
        }

        /// <summary>
        /// Método que guarda los datos de los rangos de días vencidos y no vencidos en las variables globales,
        /// limpiando filas vacías y eliminando duplicados.
        /// </summary>
        public void _Save()
        {
            for (int i = _DiasVencidos.Rows.Count - 1; i >= 0; i--)
            {
                // The column is looked up as "Definicion" although it was created as "definicion";
                // DataTable column lookup falls back to a case-insensitive match, so this resolves
                // to the same column.
                if (string.IsNullOrWhiteSpace(_DiasVencidos.Rows[i]["Definicion"].ToString()))
                {
                    _DiasVencidos.Rows.RemoveAt(i);
                }
            }
            // For each duplicated day count, the row with the higher index is removed and the
            // earliest one kept. Example: rows (30,"A"),(30,"B") leave only (30,"A"). This pass
            // must finish before ToDictionary, which throws on a repeated key.
            for (int i = _DiasVencidos.Rows.Count - 1; i >= 0; i--)
            {
                for (int j = _DiasVencidos.Rows.Count - 1; j >= 0; j--)
                {
                    if (i != j && Convert.ToInt32(_DiasVencidos.Rows[i]["Dias"]) == Convert.ToInt32(_DiasVencidos.Rows[j]["Dias"]))
                    {
                        _DiasVencidos.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            // Sorting by day count before building the dictionary fixes the order in which the
            // ranges are enumerated when _Load reads them back from the global variable.
            var Diasvencidos = _DiasVencidos.AsEnumerable().OrderBy(x => x.Field<int>(0)).ToDictionary(row => row.Field<int>(0), row => row.Field<string>(1));
            @global.EW_GLOBAL.ValorEnClave_VarGlob("wo_diasvencidos", Diasvencidos);

            for (int i = _DiasNoVencidos.Rows.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrWhiteSpace(_DiasNoVencidos.Rows[i]["Definicion"].ToString()))
                {
                    _DiasNoVencidos.Rows.RemoveAt(i);
                }
            }
            for (int i = _DiasNoVencidos.Rows.Count - 1; i >= 0; i--)
            {
                for (int j = _DiasNoVencidos.Rows.Count - 1; j >= 0; j--)
                {
                    if (i != j && Convert.ToInt32(_DiasNoVencidos.Rows[i]["Dias"]) == Convert.ToInt32(_DiasNoVencidos.Rows[j]["Dias"]))
                    {
                        _DiasNoVencidos.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            var DiasnoVencidos = _DiasNoVencidos.AsEnumerable().OrderBy(x => x.Field<int>(0)).ToDictionary(row => row.Field<int>(0), row => row.Field<string>(1));
            @global.EW_GLOBAL.ValorEnClave_VarGlob("wo_diasnovencidos", DiasnoVencidos);
        }

        /// <summary>
        /// Método que muestra el formulario de mantenimiento de los rangos de días vencidos y no vencidos,
        /// pasándole la instancia actual de RangoDias para que pueda cargar y guardar los datos.
        /// </summary>
        public void _Show()
        {
            // The form receives this same instance, so edits made in the dialog land in these
            // tables before _Save is called on them.
            var _frm = new frmRangoDias { _RangoDias = this };

            _frm._ShowDialog();
        }

    }
}
