/*
 * Builds lot-aware barcode strings for label rows, and checks edits to the article, size, color
 * and lot cells of the labels grid against the database. When an edit starts, CellBeginEdit copies
 * the bound item's article code into the cell Tag, and its size or color too when color handling
 * is on. CellEndEdit compares the edited value with that Tag, checks it only when it changed, and
 * writes the Tag value back when the check fails. The row add and delete handlers change
 * _lisCodigos, rebind the grid to a fresh ToList copy of it and call _RecalcularGrid, so grid row
 * indexes must match list positions.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.articulo.Clases.Etiquetas;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : FormSalir
    {
        /// <summary>
        /// Obtiene el código de barras pasado por parámetro con la estructura del lote si lo tiene y si está completo.
        /// </summary>
        /// <param name="row">El row que contiene la información para la generación del código de barras.</param>
        private string Obtener_CodigoBarras_Lote(DataGridViewRow row)
        {
            string cCodigoBarras_Lote = "";
            string cCodigoBarras = "";
            string cCodigoBarras_part3 = "";
            string cStringAuxFechaCaducidad = "";
            // When the row does not use lots, none of the branches below run and the method
            // returns an empty string.
            bool bUsaLote = Convert.ToBoolean(row.Cells["UsaLote"].Value);
            string cCodigoArticulo = Convert.ToString(row.Cells["articulo"].Value).TrimEnd(Array.Empty<char>());
            if (bUsaLote)
            {
                // Each length must fit in one digit of the prefix, so an article code or lot
                // longer than nine characters after trimming gives an empty barcode.
                if(Convert.ToString(row.Cells["articulo"].Value).TrimEnd(Array.Empty<char>()).Length > 9 || Convert.ToString(row.Cells["lote"].Value).TrimEnd(Array.Empty<char>()).Length > 9)
                {
                    return "";
                }
                // The prefix grows one digit at a time. For article "AB123" and lot "L77" it gets
                // 5 and then 3. With no expiry it then gets 0, giving "530AB123L77". With a
                // six-character date it gets 6, giving "536AB123L77" followed by the date.
                cCodigoBarras += Convert.ToString(row.Cells["articulo"].Value).TrimEnd(Array.Empty<char>()).Length;
                cCodigoBarras += Convert.ToString(row.Cells["lote"].Value).TrimEnd(Array.Empty<char>()).Length;
                cCodigoBarras_part3 += Convert.ToString(row.Cells["lote"].Value).TrimEnd(Array.Empty<char>());
                // A lot that is blank after trimming leaves the result empty, so only complete
                // article-plus-lot codes are produced.
                if (!string.IsNullOrWhiteSpace(cCodigoBarras_part3))
                {
                    if (_oLotesConfig._Sin_Caducidad)
                    {
                        cCodigoBarras += "0";
                        cCodigoBarras_part3 = cCodigoBarras_part3 ?? "";
                    }
                    else
                    {
                        // A null expiry adds an empty date, so the prefix gets 0, as in the
                        // no-expiry case.
                        if (row.Cells["caducidad"].Value == null)
                        {
                            cStringAuxFechaCaducidad = string.Empty;
                        }
                        else if (_oLotesConfig._Ean128)
                        {
                            // EAN-128 mode writes the date as yyMMdd. It takes the last two digits
                            // of a four-digit year and pads month and day to two digits.
                            cStringAuxFechaCaducidad = Convert.ToDateTime(row.Cells["caducidad"].Value).Year.ToString().Substring(2, 2) + Convert.ToDateTime(row.Cells["caducidad"].Value).Month.ToString().PadLeft(2, '0') + Convert.ToDateTime(row.Cells["caducidad"].Value).Day.ToString().PadLeft(2, '0');
                        }
                        else
                        {
                            // Otherwise the same parts are written as ddMMyy.
                            cStringAuxFechaCaducidad = Convert.ToDateTime(row.Cells["caducidad"].Value).Day.ToString().PadLeft(2, '0') + Convert.ToDateTime(row.Cells["caducidad"].Value).Month.ToString().PadLeft(2, '0') + Convert.ToDateTime(row.Cells["caducidad"].Value).Year.ToString().Substring(2, 2);
                        }
                        // Appends the date length, 6 for a formatted date or 0 for an empty one,
                        // as the third prefix digit.
                        cCodigoBarras += cStringAuxFechaCaducidad.TrimEnd(Array.Empty<char>()).Length;
                        cCodigoBarras_part3 += cStringAuxFechaCaducidad.TrimEnd(Array.Empty<char>());
                    }
                    cCodigoBarras_Lote = cCodigoBarras_Lote + cCodigoBarras + cCodigoArticulo + cCodigoBarras_part3; //La estructura del código de barras será la longitud del artículo + la longitud del lote + la longitud de la fecha de caducidad (0 si es Sin Caducidad) + el código de artículo + el lote y la fecha de caducidad (en caso de que no sea Sin Caducidad).
                }
            }
            return cCodigoBarras_Lote;
        }

        #region GridCollection

        /// <summary>
        /// Saves the value the cell had before editing, so _Grid_CellEndEdit can tell whether it
        /// changed and restore it. The dynamic access needs the bound item to expose _Talla, _Color
        /// and _Codigo, or a runtime binder exception is thrown.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;
            if (this._lColor)
            {
                // Size and color columns are only looked up when color handling is on, so those
                // columns only need to exist in that mode.
                if (currentCell.OwningColumn.Name == this.grdArticulos._Grid.Columns["Talla"].Name)
                {
                    currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Talla;
                }
                if (currentCell.OwningColumn.Name == this.grdArticulos._Grid.Columns["Color"].Name)
                {
                    currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Color;
                }
            }
            if (currentCell.OwningColumn.Name == this.grdArticulos._Grid.Columns["Articulo"].Name)
            {
                currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Codigo;
            }
        }

        /// <summary>
        /// Checks the edited cell by column name. An invalid article, size, color or lot is
        /// rejected with a message and the value saved in Tag is written back.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;
            if (currentCell.OwningColumn.Name == "Articulo")
            {
                string cValorNuevo = string.Empty;
                if (currentCell.Value != null)
                {
                    cValorNuevo = currentCell.Value.ToString();
                }
                string cValorAnterior = string.Empty;
                if (currentCell.Tag != null)
                {
                    cValorAnterior = currentCell.Tag.ToString();
                }
                // Unchanged values skip every lookup.
                if (cValorNuevo != cValorAnterior)
                {
                    // A pending barcode replaces a shorter typed value. For example, typing "ABC"
                    // while _cCodigoBarrasValidar holds "ABCDEF" looks up "ABCDEF".
                    if (!string.IsNullOrWhiteSpace(_cCodigoBarrasValidar) && cValorNuevo.Length < _cCodigoBarrasValidar.Length)
                    {
                        cValorNuevo = _cCodigoBarrasValidar;
                    }
                    // The value is first tried as a barcode. On a match, the cell shows the
                    // resolved article code. Otherwise the value itself is taken as the article
                    // code.
                    Articulo articulo = new Articulo(cValorNuevo, "", "");
                    if (!articulo._Buscar_Por_Barras(cValorNuevo))
                    {
                        articulo._Codigo = cValorNuevo;
                    }
                    else
                    {
                        currentCell.Value = articulo._Codigo;
                    }
                    // Color, size, lot and expiry are read before the message box and the revert.
                    // They are assigned again afterwards so those cells keep their earlier values.
                    if (!articulo._Existe_Registro())
                    {
                        string cColor = string.Empty;
                        string cTalla = string.Empty;
                        string cLote = string.Empty;
                        DateTime? dCaducidad = null;
                        if (this._lColor)
                        {
                            cColor = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Color"].Value);
                            cTalla = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Talla"].Value);
                        }
                        if (this._lLotes)
                        {
                            cLote = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Lote"].Value);
                            // Expiry is only kept when expiry tracking is on and the cell has a
                            // value.
                            if (!this._oLotesConfig._Sin_Caducidad && this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Caducidad"].Value != null)
                            {
                                dCaducidad = new DateTime?(Convert.ToDateTime(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Caducidad"].Value));
                            }
                        }
                        this._MessageBox("El artículo no existe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        currentCell.Value = cValorAnterior;
                        if (this._lColor)
                        {
                            this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Color"].Value = cColor;
                            this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Talla"].Value = cTalla;
                        }
                        if (this._lLotes)
                        {
                            this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Lote"].Value = cLote;
                            if (!this._oLotesConfig._Sin_Caducidad && dCaducidad != null)
                            {
                                this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Caducidad"].Value = dCaducidad;
                            }
                        }
                        // Leaves the handler after rejecting the article, so the checks below do
                        // not run for this edit.
                        return;
                    }
                }
            }
            if (currentCell.OwningColumn.Name == "Talla")
            {
                string cTallaNueva = string.Empty;
                if (currentCell.Value != null)
                {
                    cTallaNueva = currentCell.Value.ToString();
                }
                string cTallaAnterior = string.Empty;
                if (currentCell.Tag != null)
                {
                    cTallaAnterior = currentCell.Tag.ToString();
                }
                if (cTallaNueva != cTallaAnterior)
                {
                    string cArticulo = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Articulo"].Value);
                    // The size is accepted only if ART_TALL in the COMUNES data has a row for this
                    // article and size. A blank lookup result counts as invalid.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_TALL", "ARTICULO = " + DB.SQLString(cArticulo, 0, ' ', false) + " AND TALLA", cTallaNueva, "TALLA", "COMUNES"))))
                    {
                        this._MessageBox("Talla no válida para el artículo actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        currentCell.Value = cTallaAnterior;
                    }
                }
            }
            if (currentCell.OwningColumn.Name == "Color")
            {
                string cColorNuevo = string.Empty;
                if (currentCell.Value != null)
                {
                    cColorNuevo = currentCell.Value.ToString();
                }
                string cColorAnterior = string.Empty;
                if (currentCell.Tag != null)
                {
                    cColorAnterior = currentCell.Tag.ToString();
                }
                if (cColorNuevo != cColorAnterior)
                {
                    string cArticulo = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Articulo"].Value);
                    // The same rule applies to colors through ART_COLO.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_COLO", "ARTICULO = " + DB.SQLString(cArticulo, 0, ' ', false) + " AND COLOR", cColorNuevo, "COLOR", "COMUNES"))))
                    {
                        this._MessageBox("Color no válido para el artículo actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        currentCell.Value = cColorAnterior;
                    }
                }
            }
            if (currentCell.OwningColumn.Name == "Lote")
            {
                string cLoteNuevo = string.Empty;
                if (currentCell.Value != null)
                {
                    cLoteNuevo = currentCell.Value.ToString();
                }
                string cLoteAnterior = string.Empty;
                if (currentCell.Tag != null)
                {
                    cLoteAnterior = currentCell.Tag.ToString();
                }
                if (cLoteNuevo != cLoteAnterior)
                {
                    string cArticulo = Convert.ToString(this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Articulo"].Value);
                    // The filter starts with " AND " so it can be added to the conditions built by
                    // _Cuenta_Corriente_Lotes. Article and lot are quoted through DB.SQLString.
                    string cFiltro = " AND lt.articulo = " + DB.SQLString(cArticulo, 0, ' ', false) + " AND lt.lote = " + DB.SQLString(cLoteNuevo, 0, ' ', false);
                    DataTable dataTable = new DataTable();
                    brinoria.lote.Clases.Lote lote = new brinoria.lote.Clases.Lote();
                    dataTable = lote._Cuenta_Corriente_Lotes(cFiltro);
                    // A null table or an empty one means the lot does not belong to the article.
                    // The old lot is put back and the expiry cell is left as it was.
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        this._MessageBox("El código de " + this._oLotesConfig._Definicion.TrimEnd(Array.Empty<char>()) + " no és válido para el artículo actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        currentCell.Value = cLoteAnterior;
                        return;
                    }
                    // Only the first matching row gives the expiry. It is written as a short date
                    // string in the current culture. A DBNull expiry leaves the Caducidad cell
                    // unchanged.
                    if (!this._oLotesConfig._Sin_Caducidad && dataTable.Rows[0]["caducidad"] != DBNull.Value)
                    {
                        this.grdArticulos._Grid.Rows[this.grdArticulos._Grid.CurrentCell.RowIndex].Cells["Caducidad"].Value = Convert.ToDateTime(dataTable.Rows[0]["caducidad"]).ToShortDateString();
                    }
                }
            }
        }
        #endregion

        #region MantegridCollection

        /// <summary>
        /// Removes the current line after a Yes/No confirmation that defaults to No. An empty grid
        /// does nothing.
        /// </summary>
        private void mantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if(this.grdArticulos._Grid.RowCount == 0)
            {
                return;
            }
            if (this._MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                // Removes from the list by the grid's current row index, which relies on the list
                // and the grid rows being in the same order.
                this._lisCodigos.RemoveAt(this.grdArticulos._Grid.CurrentRow.Index);
                // The grid is rebound to a new list copy so it reflects the removal.
                this.grdArticulos._Grid.DataSource = this._lisCodigos.ToList<EtiquetaImprimir>();
                this._RecalcularGrid(false);
            }
        }

        /// <summary>
        /// Appends a blank label, with no article code and quantity 0, to the list and rebinds the
        /// grid.
        /// </summary>
        private void mantegridLinies__DataSource_Row_New_Event(int tnInsertLinea)
        {
            if (this._lisCodigos == null)
            {
                return;
            }
            // A new line is only added when the list is empty or its last row already has a code,
            // so at most one blank line sits at the end. The grid's last row index is used as the
            // list index.
            if (this._lisCodigos.Count<EtiquetaImprimir>() == 0 || !string.IsNullOrWhiteSpace(this._lisCodigos[this.grdArticulos._Grid.RowCount - 1]._Codigo))
            {
                Articulo articulo = new Articulo();
                this._lisCodigos.Add(new EtiquetaImprimir(articulo, 0, "", ""));
                this.grdArticulos._Grid.DataSource = this._lisCodigos.ToList<EtiquetaImprimir>();
                this._RecalcularGrid(false);
            }
        }

        /// <summary>
        /// Any change of current cell recalculates the grid, unless the new cell is null.
        /// </summary>
        void mantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                this._RecalcularGrid(false);
            }
        }
        #endregion
    }
}
