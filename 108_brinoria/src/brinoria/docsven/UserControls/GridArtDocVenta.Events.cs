/*
 * Validates the last inserted row of a sales-document line grid before accepting it, and blanks
 * zero values in decimal columns on display.
 */
using System;
using System.Windows.Forms;
using brinoria;
using System.Data.OleDb;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : brinoria.objetos.UserControls.Mantegrid
    {
        /// <summary>
        /// tlOk starts true. It becomes false only when the row's Definicion cell is blank, the
        /// line passes _Revisar_Definicion_Linea, and _Revisar_Linea_Vacia returns false.
        /// </summary>
        private void gridArtDocVenta__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            tlOk = true;
            if (tdgvRowLastInsert != null && _Documento._Lineas.Count > 0)
            {
                if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty)
                {
                    // Commits a pending edit so the Definicion value read below includes what the
                    // user just typed.
                    _Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowLastInsert.Cells[NomColsArtDocVenta.Definicion.ToString()].Value).Trim()))
                {
                    // The grid row index is used directly as the index into _Lineas, so rows and
                    // lines must stay in the same order.
                    int liNumLinea = (dynamic)_Documento._Lineas[tdgvRowLastInsert.Index]._Linea;
                    if ((dynamic)_Documento._Revisar_Definicion_Linea(liNumLinea))
                    {
                        tlOk = (dynamic)_Documento._Revisar_Linea_Vacia(liNumLinea);
                    }
                }
            }
        }

        private void gridArtDocVenta__CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && _Grid.Columns[e.ColumnIndex].ValueType == typeof(decimal))
            {
                // For example, a decimal cell holding 0 shows as empty, while 1.5 is left
                // unchanged.
                if (Convert.ToDecimal(e.Value) == 0)
                {
                    e.Value = "";
                }
            }
        }
    }
}
