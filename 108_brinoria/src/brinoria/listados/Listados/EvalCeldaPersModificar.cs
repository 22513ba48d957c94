/*
 * Formats cells of a grid bound to a listado's data. For columns listed as editable, it reads the
 * matching row's "<column>_modifensesion" flag from the listado's _ResultadoOriginal table.
 * Modified cells are painted red, with the edit background colour when the default background is
 * white, and unmodified ones black. Nothing is done unless the evaluator's default fore colour is
 * black.
 */
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docscompra;
using System.Data;
using brinoria.articulo;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class EvalCeldaPersModificar : brinoria.objetos.EvaluadorCeldas
    {
        IListados _Listado;
        /// <summary>
        /// Keys are grid column names; only whether a key is present matters here, and the values
        /// are never read.
        /// </summary>
        private Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
        public EvalCeldaPersModificar(IListados toListado, Dictionary<string, string> toDictColumnasEditables)
        {
            _Listado = toListado;
            _dictColumnasEditables = toDictColumnasEditables;
        }
        public override void Evaluar(Object sender, ref DataGridViewCellFormattingEventArgs e)
        {
            // Compares only R, G and B, so a black default with any alpha passes; any other
            // default fore colour leaves the cell style untouched.
            if (ForeColorDefecto.R == Color.Black.R & ForeColorDefecto.G == Color.Black.G & ForeColorDefecto.B == Color.Black.B)
            {
                gridViewList grid = (gridViewList)sender;
                DataGridViewColumn lColumna = grid.Columns[e.ColumnIndex];
                
                
                if (!_dictColumnasEditables.ContainsKey(lColumna.Name))
                {
                    return;
                }
                DataRowView lDRV = (DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                if (lDRV != null)
                {

                    // _ids50 is used directly as a row position in _ResultadoOriginal, so it has
                    // to match that table's row order; e.g. _ids50 = 3 reads Rows[3].
                    Int32 lnIndice = Convert.ToInt32(lDRV["_ids50"]);
                    Boolean lModificadaColumna = false;
                    // A null or DBNull flag counts as not modified; the column name is trimmed
                    // before the suffix is appended.
                    if (_Listado._ResultadoOriginal.Rows[lnIndice][lColumna.Name.Trim()+"_modifensesion"] != null &&
                        _Listado._ResultadoOriginal.Rows[lnIndice][lColumna.Name.Trim() + "_modifensesion"] != DBNull.Value
                        )
                    {
                        lModificadaColumna = Convert.ToBoolean(_Listado._ResultadoOriginal.Rows[lnIndice][lColumna.Name.Trim() + "_modifensesion"]);
                    }

                    if (lModificadaColumna)
                    {
                        System.Drawing.Color loColMod = System.Drawing.Color.Red;
                        e.CellStyle.ForeColor = loColMod;
                        // Only the RGB parts are compared, so a non-white default background keeps
                        // its own colour even for a modified cell.
                        if (BackColorDefecto.R ==
                                    Color.White.R & BackColorDefecto.G ==
                                    Color.White.G & BackColorDefecto.B ==
                                    Color.White.B)
                        {
                            e.CellStyle.BackColor = ManagerColumns._BackColorEdit;
                        }
                    }
                    else
                    {
                        e.CellStyle.ForeColor = Color.Black;
                    }
                }
            }
        }

    }
}
