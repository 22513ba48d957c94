/*
 * Colours the cells of editable columns whose value was changed in the current session. Evaluar
 * runs while the grid formats a cell. It reads the "<column>_modifensesion" flag from the
 * listing's _ResultadoOriginal table; GenerarProducciones._ActualizarListado sets that flag to
 * true after an edit. A flagged cell gets red text, and it gets the edit background only where the
 * default background is white.
 */
namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.listados.Clases;
    using brinoria.objetos;
    using brinoria.formul.Clases;

    public class EvalCeldaPersModificar : brinoria.objetos.EvaluadorCeldas
    {
        /// <summary>
        /// The listing whose _ResultadoOriginal table holds the per-column "_modifensesion" flags.
        /// </summary>
        private IListados _Listado;
        /// <summary>
        /// Only the keys are used: a column is painted only if its Name is a key here.
        /// </summary>
        private Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();

        public EvalCeldaPersModificar(IListados toListado, Dictionary<string, string> toDictColumnasEditables)
        {
            this._Listado = toListado;
            this._dictColumnasEditables = toDictColumnasEditables;
        }

        public override void Evaluar(object sender, ref DataGridViewCellFormattingEventArgs e)
        {
            // Colours are compared by R, G and B only, with alpha ignored. When the default text
            // colour is not black, the cell keeps its style untouched.
            if ((this.ForeColorDefecto.R == Color.Black.R)
                && (this.ForeColorDefecto.G == Color.Black.G)
                && (this.ForeColorDefecto.B == Color.Black.B))
            {
                gridViewList gridListaResultados = (gridViewList)sender;
                DataGridViewColumn col = gridListaResultados.Columns[e.ColumnIndex];

                if (!_dictColumnasEditables.ContainsKey(col.Name))
                {
                    return;
                }

                // Stays false when the row is unbound, or when the flag is null or DBNull, so the
                // cell is left as formatted.
                bool eliminarseliman_modifensesion = false;
                DataRowView viewRow = ((DataRowView)gridListaResultados.Rows[e.RowIndex].DataBoundItem);

                if ((viewRow) != null)
                {
                    // The "_ids50" value is used directly as a row position in _ResultadoOriginal,
                    // so this relies on "_ids50" matching row order. For example, _ids50 = 4 reads
                    // Rows[4].
                    int tnIdS50 = System.Convert.ToInt32(viewRow["_ids50"]);
                    if (this._Listado._ResultadoOriginal.Rows[tnIdS50][col.Name.Trim() + "_modifensesion"] != null
                        && this._Listado._ResultadoOriginal.Rows[tnIdS50][col.Name.Trim() + "_modifensesion"] != System.DBNull.Value)
                    {
                        eliminarseliman_modifensesion = System.Convert.ToBoolean(this._Listado._ResultadoOriginal.Rows[tnIdS50][col.Name.Trim() + "_modifensesion"]);
                    }
                }

                Color lForeColor;
                if (eliminarseliman_modifensesion)
                {
                    lForeColor = Color.Red;
                    e.CellStyle.ForeColor = lForeColor;
                    // The edit background replaces only a white default. Any other default
                    // background colour is kept, and only the text turns red.
                    if ((this.BackColorDefecto.R == Color.White.R) && (this.BackColorDefecto.G == Color.White.G) && (this.BackColorDefecto.B == Color.White.B))
                    {
                        e.CellStyle.BackColor = ManagerColumns._BackColorEdit;
                    }
                }
                else
                {
                    lForeColor = Color.Black;
                }
            }
        }
    }
}
