/*
 * Checks the last inserted grid row before it is accepted, and shows zero decimal cells as blank.
 * The row check commits any pending edit first. When the row's Definicion cell is blank and the
 * document asks for that line's definition to be reviewed, the document's empty-line check decides
 * the result.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.interficies;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocCompra__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            tlOk = true;
            if (tdgvRowLastInsert != null && _Documento._Lineas.Count > 0)
            {
                if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty)
                {
                    // Committing here makes the Definicion value read below include text the user
                    // is still typing.
                    _Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                if (String.IsNullOrWhiteSpace(Convert.ToString(tdgvRowLastInsert.Cells[NomColsArtDocCompra.Definicion.ToString()].Value).Trim()))
                {
                    // The grid row index is used directly as the position in _Lineas.
                    int liLinea = (int)_Documento._Lineas[tdgvRowLastInsert.Index]._Linea;
                    if (_Documento._Revisar_Definicion_Linea(liLinea))
                    {
                        tlOk = (bool)_Documento._Revisar_Linea_Vacia(liLinea);
                    }
                }
            }
        }

        /// <summary>
        /// Only the displayed text changes; the cell value stays 0.
        /// </summary>
        private void gridArtDocCompra__CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // No pinta valores zero en decimales
            if (e.Value != null && _Grid.Columns[e.ColumnIndex].ValueType == typeof(decimal) && Convert.ToDecimal(e.Value) == 0) e.Value = "";
        }
    }

}
