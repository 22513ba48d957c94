/*
 * Handles keys and column changes for the sales document's article grid. ProcessCmdKey turns Tab
 * into Return in the article column once text is typed there. Before the column changes, an empty
 * article cell opens the uncoded-article dialog, then size, colour and price columns are marked
 * skippable or locked from the current line. After the change, columns are reconfigured and the
 * touch number pad is bound to editable decimal cells.
 */
using static brinoria.docsven.Docsven;
using brinoria.botones.UserControls;
using brinoria.docsven.UserControls;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocVenta__KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void gridArtDocVenta__KeyDown(object sender, KeyEventArgs e)
        {
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            EventArgs e = new EventArgs();
            DataGridViewColumn oColumn = null;
            // Keys are rewritten only while the grid holds focus and the control is not read-only;
            // otherwise they pass through unchanged.
            if (_Grid.ContainsFocus && !_ReadOnly)
            {
                if (_Grid.CurrentCell != null)
                    oColumn = _Grid.CurrentCell.OwningColumn;

                if (!object.Equals(oColumn, null))
                    if (keyData == Keys.Tab)
                        if (oColumn.Name == NomColsArtDocVenta.Articulo.ToString() && !string.IsNullOrWhiteSpace(Convert.ToString(_Grid.CurrentCell.EditedFormattedValue)))
                        {
                            // The base handler receives Return instead of Tab, so a typed article
                            // code is treated like Enter.
                            keyData = Keys.Return;
                        }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gridArtDocVenta__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null)
                return;

            // Read before the branches because the size, colour and currency steps below also use
            // this line.
            obveVanLin oRow1 = _oDocumento._Lineas[_Grid.CurrentRow.Index];
            if (tdgvCurrentCol.Name == NomColsArtDocVenta.Articulo.ToString())
                if (string.IsNullOrWhiteSpace(Convert.ToString(_Grid.CurrentCell.Value))) //Articulo
                {
                    // The dialog opens only when the document is not marked in use; otherwise an
                    // empty article passes silently.
                    if (!_oDocumento._EnUso)
                    {
                        bool bEstaObraActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
                        frmArticulosSinCodificar frm = new frmArticulosSinCodificar();
                        frm._Tipo_IVA_Cliente = _oDocumento._Cabecera._oCliente._Campo("tipo_iva");
                        frm._Tipo_IVA_ObraCliente = !bEstaObraActiva ? "" : _oDocumento._Cabecera._oObra._Campo("tipo_iva"); // Cuando no es sage50-obras, el tipo iva obra cliente viene vacio
                        frm._DocVentaLin = _oDocumento._Lineas[_Grid.CurrentRow.Index];
                        frm._ShowDialog();
                        var dlgResult = frm.DialogResult;
                        // Focus returns to the grid after the modal dialog closes.
                        _Grid.Focus();
                        if (dlgResult != DialogResult.Cancel)
                            this._Grid.CurrentCell = _Grid["definicion", _Grid.CurrentRow.Index];
                        // Only Cancel vetoes the move. tlOk may already be false from the caller,
                        // and a false tlOk also skips the comment-line locking below.
                        if (dlgResult == DialogResult.Cancel)
                            tlOk = false;
                        if (tlOk)
                            _BloquejarColumnesLiniaComentari(oRow1);
                    }
                }
                else
                    ConfiguraColumnes();

            // A row that already has a size or colour marks that column as not a stop.
            if (_lColor) //Sage 50 amb Talls i Colors?
            {
                ((ewDataGridViewTextBoxColumn)_Grid.Columns[NomColsArtDocVenta.Talla.ToString()])._NoParar = !string.IsNullOrWhiteSpace(oRow1._Talla);
                ((ewDataGridViewTextBoxColumn)_Grid.Columns[NomColsArtDocVenta.Color.ToString()])._NoParar = !string.IsNullOrWhiteSpace(oRow1._Color);
            }

            if (_dDivisa && _oDocumento._Cabecera._Divisa != _cMoneda) //Usa divisas y la divisa del documento es distinta de la moneda
                _Bloquejar_Preus_Divisa(oRow1);
        }

        private void gridArtDocVenta__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            // The pad target is cleared first, so it stays unbound for a null, read-only or
            // non-decimal cell.
            if (this._obtNumerosTactiles != null)
                this._obtNumerosTactiles._otxtBox = null;

            if (tdgvCurrentCel == null)
                return;

            ConfiguraColumnes();

            if (_obtNumerosTactiles != null)
                if (!tdgvCurrentCel.ReadOnly && tdgvCurrentCel.ValueType == typeof(decimal))
                {
                    // The cast assumes every decimal cell sits in a numeric up-down column; the
                    // pad takes that column's decimal places.
                    var ocol = (DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn;
                    this._obtNumerosTactiles._Decimals = ocol.DecimalPlaces;
                    this._obtNumerosTactiles._otxtBox = tdgvCurrentCel;
                }
        }
    }
}
