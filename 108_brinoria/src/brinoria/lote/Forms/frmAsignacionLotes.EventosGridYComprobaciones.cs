/*
 * Event handlers and checks for the lot-assignment grid. As the user enters a cell, CellEnter
 * locks or unlocks the code, expiry, cost and weight columns for the current row and refreshes the
 * header totals. Each changed value goes through CellValueChanged, which sends it to one check per
 * column. Those checks correct the cell they guard or fill related cells: expiry from an existing
 * lot, weight from units, and units and weight when the selection box is ticked. While they write
 * cells the checks raise the shared _lRecursiu flag, so the selection, units, code and expiry
 * branches skip the change events those writes raise. _Refrescar_Capçalera runs after every enter
 * and change and stores the current row's units and weight for the next units check.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : brinoria.formul.Forms.FormSatelite
    {
        // Units and weight of the current row at the last header refresh, which the header totals include.
        private decimal _dUniFilaRefrescada;
        private decimal _dPesFilaRefrescada;

        #region EVENTOS
        /// <summary>
        /// Column ReadOnly flags are reset on every cell enter, so they act per row. Each handled
        /// column is first locked and then unlocked only if the current row qualifies, which
        /// relocks a column left open by the previous row. Lot code and cost open only on new rows
        /// (_Nou). The expiry column, when expiry is tracked, also opens when _TratarEntradaStock
        /// is set. Weight opens only once the row has nonzero units.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridLotes._Grid.Columns[NomColsLotes._Codigo.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex)
            {
                ewgridLotes._Grid.Columns[NomColsLotes._Codigo.ToString()].ReadOnly = true;
                if (((Clases.LinVenDetLotes)ewgridLotes._Grid.CurrentRow.DataBoundItem)._Nou)
                {
                    ewgridLotes._Grid.Columns[NomColsLotes._Codigo.ToString()].ReadOnly = false;
                }
            }
            if (!_oLotesConfig._Sin_Caducidad)
            {
                if (ewgridLotes._Grid.Columns[NomColsLotes._Caducidad.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex)
                {
                    ewgridLotes._Grid.Columns[NomColsLotes._Caducidad.ToString()].ReadOnly = true;
                    if (((Clases.LinVenDetLotes)ewgridLotes._Grid.CurrentRow.DataBoundItem)._Nou || _LinVenDetLotes._TratarEntradaStock)
                    {
                        ewgridLotes._Grid.Columns[NomColsLotes._Caducidad.ToString()].ReadOnly = false;
                    }
                }
            }
            if (ewgridLotes._Grid.Columns.Contains(NomColsLotes._Coste.ToString()))
            {
                if (ewgridLotes._Grid.Columns[NomColsLotes._Coste.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex)
                {
                    ewgridLotes._Grid.Columns[NomColsLotes._Coste.ToString()].ReadOnly = true;
                    if (((Clases.LinVenDetLotes)ewgridLotes._Grid.CurrentRow.DataBoundItem)._Nou)
                    {
                        ewgridLotes._Grid.Columns[NomColsLotes._Coste.ToString()].ReadOnly = false;
                    }
                }
            }

            if (_lPeso)
            {
                if (ewgridLotes._Grid.Columns[NomColsLotes._Peso.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex)
                {
                    ewgridLotes._Grid.Columns[NomColsLotes._Peso.ToString()].ReadOnly = true;
                    if (((Clases.LinVenDetLotes)ewgridLotes._Grid.CurrentRow.DataBoundItem)._Unidades != 0)
                    {
                        ewgridLotes._Grid.Columns[NomColsLotes._Peso.ToString()].ReadOnly = false;
                    }
                }
            }
            // Refreshing here also stores this row's units and weight, which
            // _Comprobacion_Columna_Unidades later subtracts from the header totals.
            _Refrescar_Capçalera();
        }

        /// <summary>
        /// The column is taken from CurrentCell rather than from e, so writes a check makes to
        /// other columns of the row still count as changes in the user's column. _lRecursiu keeps
        /// those writes from starting the checks again.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridLotes._Grid.Columns[NomColsLotes._Sel.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex && !_lRecursiu)
            {
                _Comprobacion_Columna_Sel();
            }
            if (ewgridLotes._Grid.Columns[NomColsLotes._Unidades.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex && !_lRecursiu)
            {
                _Comprobacion_Columna_Unidades();
            }
            if (ewgridLotes._Grid.Columns[NomColsLotes._Codigo.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex && !_lRecursiu)
            {
                _Comprobacion_Columna_Lote();
            }
            if (!_oLotesConfig._Sin_Caducidad)
            {
                if (ewgridLotes._Grid.Columns[NomColsLotes._Caducidad.ToString()].Index
               == ewgridLotes._Grid.CurrentCell.ColumnIndex && !_lRecursiu)
                {
                    _Comprobacion_Columna_Caducidad();
                }
            }
            if (ewgridLotes._Grid.Columns.Contains(NomColsLotes._Coste.ToString()))
            {
                if (ewgridLotes._Grid.Columns[NomColsLotes._Coste.ToString()].Index
                == ewgridLotes._Grid.CurrentCell.ColumnIndex)
                {
                    _Comprobacion_Columna_Coste();
                }
            }
            // Runs for every change, including those written by the checks, so the header follows
            // each written cell.
            _Refrescar_Capçalera();
        }

        private void _Comprobacion_Columna_Coste()
        {
            _lRecursiu = true;
            decimal dCoste = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Coste.ToString()].Value);
            _lRecursiu = false;
        }

        /// <summary>
        /// Keeps one expiry date per lot code and article. _Buscar_Caducidad is asked for the date
        /// already on record. The purchase-line identity (company, number, supplier, real line) is
        /// passed only when the line is a purchase document line. If a date comes back and differs
        /// from the typed one, the cell is overwritten and the user is warned. When no date comes
        /// back, the typed date stays.
        /// </summary>
        private void _Comprobacion_Columna_Caducidad()
        {
            _lRecursiu = true; 
            string sCodigo = Convert.ToString(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Codigo.ToString()].Value);
            string sArticulo = _LinVenDetLotes._Lineas._Articulo;
            DateTime? fCaducidad = null;
            // An empty cell converts to DateTime.MinValue, which differs from any found date, so a
            // blank expiry is replaced whenever a date is on record.
            DateTime fFecha = Convert.ToDateTime(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Caducidad.ToString()].Value);
            if (_LinVenDetLotes._Lineas is docscompra.DocsCompra.ewDocCompraLin)
            {
                Clases.oAlbaranCompraProduccion oAlbaranCompra = new Clases.oAlbaranCompraProduccion() 
                { _Empresa = _oLinVenDetLotes._Lineas._Empresa, _Numero = _oLinVenDetLotes._Lineas._Numero,
                    _Proveedor=_oLinVenDetLotes._Lineas._Proveedor,_Linia=_oLinVenDetLotes._Lineas._LineaReal
                };
                fCaducidad = _oLote._Buscar_Caducidad(sCodigo, sArticulo, oAlbaranCompra, null, true);
            }
            else
            {
                fCaducidad = _oLote._Buscar_Caducidad(sCodigo, sArticulo, null, null, true);
            }
            if (fCaducidad != null)
            {
                if (fCaducidad != fFecha)
                {
                    ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Caducidad.ToString()].Value = fCaducidad;
                    _MessageBox("El lote [" + sCodigo + "] ya existe con otra fecha de caducidad, se ha modificado la actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Rejects a lot code already used on another row of this line, then fills in the expiry.
        /// _Posicion is compared with the row index plus one, so positions are 1-based. For
        /// example, row 0 matches only the entry at position 1 and is not counted as its own
        /// duplicate.
        /// </summary>
        private void _Comprobacion_Columna_Lote()
        {
            _lRecursiu = true;
            string codigo = Convert.ToString(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Codigo.ToString()].Value);
            foreach (Clases.LinVenDetLotes oLote in _oLinVenDetLotes._lisCodigos)
            {
                // Null codes in the list are replaced in place with empty strings so that Trim can
                // be called on them; the change stays in the list.
                if (oLote._Codigo == null) { oLote._Codigo = string.Empty; }
                if (oLote._Codigo.Trim() == codigo.Trim() && oLote._Posicion != ewgridLotes._Grid.CurrentCell.RowIndex + 1)
                {
                    ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Codigo.ToString()].Value = string.Empty;
                    _MessageBox("El lote [" + codigo + "] ya se ha introducido en la línea actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // The expiry cell is written while _lRecursiu is still set, so the expiry check does
            // not run on it. A null lookup result leaves the cell empty.
            if (!_oLotesConfig._Sin_Caducidad)
            {
                string sArticulo = _LinVenDetLotes._Lineas._Articulo;
                DateTime? fCaducidad = _oLote._Buscar_Caducidad(codigo, sArticulo, null, null, false);
                ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Caducidad.ToString()].Value = fCaducidad;
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Derives the row's weight from its units, and only when weight is tracked. Zero units
        /// give zero weight. Taking the whole stock of the lot gives the lot's full stock weight.
        /// Otherwise, if the units exactly cover what the document still needs, the weight is the
        /// document weight not yet assigned, so the document's weight is matched exactly. Any other
        /// quantity gets _nPeso times the units.
        /// </summary>
        private void _Comprobacion_Columna_Unidades()
        {
            _lRecursiu = true;
            decimal dStock = 0;
            decimal dUnidadesSeleccionadas = 0;
            bool lSelUnidadesIguales = false;
            if (_lPeso)
            {
                dStock = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Stock.ToString()].Value);
                dUnidadesSeleccionadas = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value);
                if (dUnidadesSeleccionadas == 0) { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = 0m; }
                else
                {
                    if (dStock == dUnidadesSeleccionadas){ lSelUnidadesIguales = true; }
                    // Units assigned on other rows are the header total minus this row's stored
                    // units. Example: the document has 10 units and 30 kg; the header shows 6
                    // units and 18 kg assigned; the row stored 2 units and 6 kg. Other rows then
                    // hold 4 units and 12 kg, so 6 units remain. Typing 6 on a row with stock 8
                    // sets weight 30 - 12 = 18, while typing 3 sets _nPeso × 3.
                    if (_Obtener_Unidades_Documento() - (ewTxtUniAsig.Value - _dUniFilaRefrescada) == Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value))
                    {
                        if (lSelUnidadesIguales) { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._StockPeso.ToString()].Value); }
                        else { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = Convert.ToDecimal(_Obtener_Peso_Documento() - (ewTxtPesAsig.Value - _dPesFilaRefrescada)); }
                    }
                    else
                    {
                        if (lSelUnidadesIguales) { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._StockPeso.ToString()].Value); }
                        else { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = _nPeso * Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value); }
                    }
                }
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Ticking the selection box proposes how much of the lot to take. Unticking sets units to
        /// zero and, when weight is tracked, weight too.
        /// </summary>
        private void _Comprobacion_Columna_Sel()
        {
            _lRecursiu = true;
            decimal dStock = 0;
            decimal dMargen = 0;
            decimal dNuevoValor = 0;
            bool lStockUsarConSigno = false;

            if (!Convert.ToBoolean(ewgridLotes._Grid.CurrentCell.Value))
            {
                ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value = dNuevoValor;
                if (_lPeso) { ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = dNuevoValor; }
            }
            else
            {
                dStock = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Stock.ToString()].Value);
                // The margin is what the document still lacks. With positive document units, the
                // proposal is the stock capped by a non-negative margin: document 10, assigned 4,
                // stock 8 gives min(8, 6) = 6, and a negative margin gives 0. With zero or
                // negative document units the same cap is applied to absolute values and the
                // result is made negative: document -10, assigned -4, stock -8 gives -6.
                dMargen = Convert.ToDecimal(_Obtener_Unidades_Documento() - ewTxtUniAsig.Value);
                if (Convert.ToDecimal(_Obtener_Unidades_Documento()) > 0) { dNuevoValor = Math.Min(dStock, Math.Max(dMargen, 0)); }
                else
                {
                    dNuevoValor = -1 * Math.Min(Math.Abs(dStock), Math.Max(Math.Abs(dMargen), 0));
                }
                if (Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value) != dNuevoValor)
                {
                    ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value = dNuevoValor;
                }
                if (_lPeso)
                {
                    // If the proposal took the lot's entire stock, the weight floor becomes the
                    // full stock weight, so the whole stock weight is taken whatever the weight
                    // margin. This is a signed comparison, made before the variables are reused
                    // for weight. Otherwise weight follows the same capped-margin rule as units,
                    // using the weight figures.
                    if (dStock == dNuevoValor)  { lStockUsarConSigno = true; }
                    dNuevoValor = 0;
                    dStock = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._StockPeso.ToString()].Value);
                    dMargen = Convert.ToDecimal(_Obtener_Peso_Documento() - ewTxtPesAsig.Value);
                    if (Convert.ToDecimal(_Obtener_Peso_Documento()) > 0) { dNuevoValor = Math.Min(dStock, Math.Max(dMargen, lStockUsarConSigno ? dStock : 0)); }
                    else
                    {
                        dNuevoValor = -1 * Math.Min(Math.Abs(dStock), Math.Max(Math.Abs(dMargen), lStockUsarConSigno ? Math.Abs(dStock) : 0));
                    }
                    if (Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value) != dNuevoValor)
                    {
                        ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value = dNuevoValor;
                    }
                }
            }
            _lRecursiu = false;
        }

        /// <summary>
        /// Negative column indexes come from the row header and are ignored. A click on the
        /// selection column moves the current cell off the checkbox, which ends its edit. Focus
        /// ends on Unidades, passing through Peso first when weight is tracked, and does not move
        /// at all in read-only mode.
        /// </summary>
        private void _Grid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0) { return; }
            if (ewgridLotes._Grid.Columns[e.ColumnIndex].Name == NomColsLotes._Sel.ToString())
            {
                if (_lPeso)
                {
                    if (!_lSoloLectura)
                    {
                        ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Peso.ToString()];
                    }
                }

                if (!_lSoloLectura)
                {
                    ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Unidades.ToString()];
                }
            }
        }
        #endregion EVENTOS

        #region MÉTODOS
        /// <summary>
        /// Fills the header from the line. Assigned units and weight come from _UniAsig and
        /// _PesAsig. The totals are sums of _Stock and _StockPeso over every lot code. The weight
        /// boxes are updated only when weight is tracked.
        /// </summary>
        private void _Refrescar_Capçalera()
        {
            ewTxtUniAsig.Value = _LinVenDetLotes._UniAsig;
            ewTxtUniTotal.Value = _LinVenDetLotes._lisCodigos.Sum(ele => ele._Stock);
            ewTxtUniDocumento.Value = _Obtener_Unidades_Documento();
            if (_lPeso)
            {
                ewTxtPesAsig.Value = _LinVenDetLotes._PesAsig;
                ewTxtPesTotal.Value = _LinVenDetLotes._lisCodigos.Sum(ele => ele._StockPeso);
                ewTxtPesoDocumento.Value = _Obtener_Peso_Documento();
            }
            // The Rows.Count guard avoids reading a current row from an empty grid. The current
            // row's stock goes to the header. Its units and weight are stored for the units check
            // to subtract from the assigned totals, so the stored values are the ones from the
            // last refresh before an edit.
            if (ewgridLotes._Grid.Rows.Count > 0)
            {
                ewTxtUnidades.Value = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Stock.ToString()].Value);
                _dUniFilaRefrescada = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Unidades.ToString()].Value);
                if (_lPeso)
                {
                    _dPesFilaRefrescada = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._Peso.ToString()].Value);
                    ewTxtPeso.Value = Convert.ToDecimal(ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].Cells[NomColsLotes._StockPeso.ToString()].Value);
                }
            }
        }
        #endregion MÉTODOS
    }
}
