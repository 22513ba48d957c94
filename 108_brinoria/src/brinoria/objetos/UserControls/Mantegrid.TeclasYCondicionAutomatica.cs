/*
 * Keyboard handling for the Mantegrid control while its grid has focus. F4 or the plus keys open
 * the lookup browser registered for the current column in _BrowColumn, using any partial text
 * already typed as an automatic filter, then write the returned code into the cell and move on. F5
 * opens the maintenance button registered in _ManteColumn with the cell's value. Enter goes to
 * ProcessEnterKey, which commits the cell and moves to the next visible column or row. Both
 * dictionaries are keyed by column name, and before-click event handlers may replace the button
 * stored for a column.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.ewbase;
namespace brinoria.objetos.UserControls {
    public partial class Mantegrid : UserControl {

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the grid is handled when it has focus and the
        /// control is editable, or when the control is read-only and the key is F5. Every other
        /// key, and any key while the grid lacks focus or has no current column, goes straight to
        /// base.ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

            EventArgs e = new EventArgs();

            DataGridViewColumn poCurrentColumn = null;
            bool bCondicionF4 = false;

            if (_Grid.ContainsFocus && !this._ReadOnly || _Grid.ContainsFocus && this._ReadOnly && keyData == Keys.F5) {

                if ((_Grid.CurrentCell != null)) {
                    poCurrentColumn = _Grid.CurrentCell.OwningColumn;
                }

                if (!object.Equals(poCurrentColumn, null)) {

                    switch (keyData) {
                        case Keys.F4:
                        case Keys.Add:
                        case Keys.Oemplus:
                            string loTmpStr = "";

                            // Throws if the control is not hosted on a formul.FormBase, because
                            // FindForm() is cast directly.
                            bool isTactile = ((formul.FormBase)this.FindForm())._TipoFormulario == formul._TiposFormulario.Tactil;
                            if (_BrowColumn.ContainsKey(poCurrentColumn.Name)) {
                                if (!_Grid.CurrentCell.ReadOnly) {

                                    int currentIndex = _Grid.CurrentCell.ColumnIndex;

                                    if (((btBrowser)_BrowColumn[poCurrentColumn.Name]).Enabled) {
                                        var lValidarRelacionados = false;
                                        // A column defined in _ManteTRel as non-editable blocks
                                        // the browser, so a related field cannot be filled through
                                        // F4 or plus.
                                        if (_ManteTRel != null && _ManteTRel._ListDefCampos.ContainsKey(poCurrentColumn.Name)) {
                                            ewCampoTRel campo = _ManteTRel._ListDefCampos[poCurrentColumn.Name];
                                            lValidarRelacionados = campo != null && campo._Editable == false;
                                        }
                                        // The plus keys only count as a lookup trigger when the
                                        // browser's _ValidarAbrirConTeclaF4 allows it. Otherwise
                                        // Add and Oemplus reach the grid as normal typing, since
                                        // nothing below runs and the key is not consumed.
                                        var lCampoF4 = (keyData == Keys.Oemplus || keyData == Keys.Add) && _BrowColumn[poCurrentColumn.Name] is btBrowser && ((btBrowser)_BrowColumn[poCurrentColumn.Name])._ValidarAbrirConTeclaF4();
                                        if(!lValidarRelacionados && (((keyData == Keys.F4) | lCampoF4))) {
                                            // Must run before the browser is clicked, so that the
                                            // browser sees the typed text as its filter. When no
                                            // filter is taken, a dirty edit is committed instead,
                                            // so the cell keeps what was typed.
                                            bCondicionF4 = _CondicionAutomatica(poCurrentColumn.Name, _Grid.EditingControl);
                                            if (!bCondicionF4 && _Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty) {
                                                _Grid.CommitEdit(0);
                                            }

                                            if ((_BrowColumn[poCurrentColumn.Name] is btBrowser)) {
                                                var loBrowser = _BrowColumn[poCurrentColumn.Name] as btBrowser;
                                                // Handlers of the F4-before event receive the
                                                // browser by ref and may swap it or set it to null.
                                                // A non-null result is stored back in _BrowColumn
                                                // for this column.
                                                this.prepararEventoF4After(poCurrentColumn.Name);
                                                Lanzar_Evento_F4BeforeClick(ref loBrowser);
                                                if (loBrowser == null) {
                                                    // A null browser aborts the lookup. For a plus key
                                                    // the key is consumed (true). For F4, false is
                                                    // returned without calling base, leaving the key
                                                    // unhandled here.
                                                    return lCampoF4 ? true : false;
                                                } else
                                                    _BrowColumn[poCurrentColumn.Name] = loBrowser;
                                            }
                                            // The maintenance name passed to the browser comes
                                            // from the column's btMante: its _Form when not blank,
                                            // else its _NombreManteNet, upper-cased. It stays
                                            // empty when neither exists.
                                            string loNomManteNet = "";
                                            if (_ManteColumn.ContainsKey(poCurrentColumn.Name) && (_ManteColumn[poCurrentColumn.Name] is btMante)) {
                                                var loMante = (_ManteColumn[poCurrentColumn.Name] as btMante);
                                                if (!string.IsNullOrWhiteSpace(loMante._Form)) {
                                                    loNomManteNet = loMante._Form.ToUpper();
                                                } else if (!string.IsNullOrWhiteSpace(loMante._NombreManteNet)) {
                                                    loNomManteNet = loMante._NombreManteNet.ToUpper();
                                                }
                                            }

                                            // Matching is on the exact runtime type name, so a
                                            // subclass of any listed browser falls to the default
                                            // branch. Each branch clears _Codigo first, so an
                                            // empty _Codigo afterwards means nothing was chosen.
                                            switch (_BrowColumn[poCurrentColumn.Name].GetType().ToString()) {

                                                case "brinoria.botones.btBrowArticulo":
                                                    btBrowser loSaveBrowser = this.btBrowserCol;
                                                    btBrowArticulo lbtBrowArticulo = (btBrowArticulo)_BrowColumn[poCurrentColumn.Name];
                                                    lbtBrowArticulo._Tactil = isTactile;
                                                    lbtBrowArticulo._Codigo = "";
                                                    lbtBrowArticulo.NombreMantenimiento = loNomManteNet;
                                                    
                                                    // btBrowserCol points at the active browser only
                                                    // while btBrowser_Click runs, then the previous
                                                    // value is restored. Code reached from the click can
                                                    // use it to find the browser that opened it.
                                                    this.btBrowserCol = lbtBrowArticulo;
                                                    lbtBrowArticulo.btBrowser_Click(this, e);
                                                    this.btBrowserCol = loSaveBrowser;

                                                    loTmpStr = lbtBrowArticulo._Codigo;
                                                    break;

                                                case "brinoria.botones.btBrowCliente":
                                                    btBrowser loSaveBrowser2 = this.btBrowserCol;
                                                    btBrowCliente lbtBrowCliente = (btBrowCliente)_BrowColumn[poCurrentColumn.Name];
                                                    lbtBrowCliente._Tactil = isTactile;
                                                    lbtBrowCliente._Codigo = "";
                                                    lbtBrowCliente.NombreMantenimiento = loNomManteNet;

                                                    this.btBrowserCol = lbtBrowCliente;
                                                    lbtBrowCliente.btBrowser_Click(this, e);
                                                    this.btBrowserCol = loSaveBrowser2;

                                                    loTmpStr = lbtBrowCliente._Codigo;
                                                    break;

                                                case "brinoria.botones.btBrowFamilia":
                                                    btBrowser loSaveBrowser3 = this.btBrowserCol;
                                                    btBrowFamilia lbtBrowFamilia = (btBrowFamilia)_BrowColumn[poCurrentColumn.Name];
                                                    lbtBrowFamilia._Tactil = isTactile;
                                                    lbtBrowFamilia._Codigo = "";
                                                    lbtBrowFamilia.NombreMantenimiento = loNomManteNet;

                                                    this.btBrowserCol = lbtBrowFamilia;
                                                    lbtBrowFamilia.btBrowser_Click(this, e);
                                                    this.btBrowserCol = loSaveBrowser3;

                                                    loTmpStr = lbtBrowFamilia._Codigo;
                                                    break;

                                                case "brinoria.botones.btBrowAlbaranVenta":
                                                    btBrowser loSaveBrowser4 = this.btBrowserCol;
                                                    btBrowAlbaranVenta lbtBrowAlbaranVenta = (btBrowAlbaranVenta)_BrowColumn[poCurrentColumn.Name];
                                                    lbtBrowAlbaranVenta._Tactil = isTactile;
                                                    lbtBrowAlbaranVenta._Codigo = "";
                                                    lbtBrowAlbaranVenta.NombreMantenimiento = loNomManteNet;

                                                    this.btBrowserCol = lbtBrowAlbaranVenta;
                                                    lbtBrowAlbaranVenta.btBrowser_Click(this, e);
                                                    this.btBrowserCol = loSaveBrowser4;

                                                    // Albaran lookups return a composite key: the SERIE
                                                    // entry followed by the DOCUMENTO entry,
                                                    // concatenated with no separator. For example, SERIE
                                                    // "A" and DOCUMENTO "123" give "A123". Both keys
                                                    // must be present in _CodigosDiccionario.
                                                    loTmpStr = lbtBrowAlbaranVenta._CodigosDiccionario["SERIE"].ToString() + lbtBrowAlbaranVenta._CodigosDiccionario["DOCUMENTO"].ToString();
                                                    break;

                                                // Any other btBrowser type is handled the same
                                                // generic way. A non-browser entry leaves loTmpStr
                                                // empty, so the cell is not changed.
                                                default:
                                                    if (_BrowColumn[poCurrentColumn.Name] is btBrowser) {
                                                        var loSaveBrowser5 = this.btBrowserCol;
                                                        btBrowser lbtBrowser = (btBrowser)_BrowColumn[poCurrentColumn.Name];
                                                        lbtBrowser._Tactil = isTactile;
                                                        lbtBrowser._Codigo = "";
                                                        lbtBrowser.NombreMantenimiento = loNomManteNet;

                                                        this.btBrowserCol = lbtBrowser;
                                                        lbtBrowser.btBrowser_Click(this, e);
                                                        this.btBrowserCol = loSaveBrowser5;

                                                        loTmpStr = lbtBrowser._Codigo;
                                                    }
                                                    break;
                                            };
                                            // Resets the filter so a later lookup on the same
                                            // column does not reuse this text.
                                            _ClearCondicionAutomatica(poCurrentColumn.Name);
                                        }
                                            // When the typed text was used as a filter, that
                                            // partial text is discarded rather than committed as
                                            // the cell value.
                                            if (bCondicionF4) _Grid.CancelEdit();

                                        if (!string.IsNullOrWhiteSpace(loTmpStr)) {
                                            // The value is written only if the current cell is
                                            // still in the column where the lookup started. If the
                                            // browser moved the selection elsewhere, the code is
                                            // dropped.
                                            if (_Grid.CurrentCell != null && _Grid.CurrentCell.ColumnIndex == currentIndex) {
                                                if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty) {
                                                    // With a filter in use, the editing control's text
                                                    // is overwritten with the chosen code before
                                                    // committing, so the committed value is the code and
                                                    // not the filter text.
                                                    if (bCondicionF4) _Grid.EditingControl.Text = loTmpStr;
                                                    _Grid.CommitEdit(0);
                                                }

                                                // The code is assigned inside a BeginEdit/EndEdit
                                                // pair on grManteGrid. It is then read back from the
                                                // cell, so loTmpStr holds what the cell actually
                                                // stored. An empty result stops the Enter step
                                                // further down.
                                                grManteGrid.BeginEdit(true);

                                                _Grid.CurrentCell.Value = loTmpStr;

                                                loTmpStr = Convert.ToString(_Grid.CurrentCell.Value);

                                                grManteGrid.EndEdit();
                                                // Done after EndEdit, so the hook sees the committed
                                                // value.
                                                _Addons_CurrentCellValue();
                                            }
                                        }

                                        // A lookup opened with a plus key is always consumed here,
                                        // so the plus sign is never typed into the cell.
                                        if (lCampoF4) {
                                            return true;
                                        }
                                    }
                                }

                                // After a successful F4 lookup the cursor advances as if Enter
                                // were pressed. F4 is still passed on to base afterwards, because
                                // the case ends in break.
                                if (!string.IsNullOrWhiteSpace(loTmpStr)) {
                                    ProcessEnterKey(true);
                                }

                                _Grid.Focus();
                            }
                            break;

                        case Keys.F5:

                            // The entry is cast to btMante without a type check once the column is
                            // found. It is only opened when the button is enabled, and pending
                            // edits are committed first so that the cell value read below is
                            // current.
                            if (_ManteColumn.ContainsKey(poCurrentColumn.Name)) {
                                if (((btMante)_ManteColumn[poCurrentColumn.Name]).Enabled) {
                                    if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty) {
                                        _Grid.CommitEdit(0);
                                    }

                                    // Handlers of the F5-before event may replace the button by
                                    // ref, and the result is written back to _ManteColumn.
                                    if (_ManteColumn[poCurrentColumn.Name] is btMante) {
                                        var loMante = (_ManteColumn[poCurrentColumn.Name] as btMante);
                                        Lanzar_Evento_F5BeforeClick(ref loMante);
                                        _ManteColumn[poCurrentColumn.Name] = loMante;
                                    }

                                    // Dispatch is on the exact type name. A plain btMante can opt
                                    // out of receiving the cell value through _F5NoCaptarCodigo,
                                    // but the listed subclasses and any other subclass always get
                                    // the current cell value as _Codigo.
                                    switch (_ManteColumn[poCurrentColumn.Name].GetType().ToString()) {
                                        case "brinoria.botones.btMante":
                                            var loF5Mante = (btMante)_ManteColumn[poCurrentColumn.Name];
                                            if (!loF5Mante._F5NoCaptarCodigo) {
                                                loF5Mante._Codigo = Convert.ToString(_Grid.CurrentCell.Value);
                                            }
                                            loF5Mante.btMante_Click(this, e);
                                            break;

                                        case "brinoria.botones.btManteArticulos":
                                            btManteArticulos lbtManteArticulos = (btManteArticulos)_ManteColumn[poCurrentColumn.Name];
                                            lbtManteArticulos._Codigo = Convert.ToString(_Grid.CurrentCell.Value);
                                            lbtManteArticulos.btMante_Click(this, e);
                                            break;

                                        case "brinoria.botones.btManteClientes":
                                            btManteClientes lbtManteClientes = (btManteClientes)_ManteColumn[poCurrentColumn.Name];
                                            lbtManteClientes._Codigo = Convert.ToString(_Grid.CurrentCell.Value);
                                            lbtManteClientes.btMante_Click(this, e);
                                            break;

                                        // Types that are neither btMante nor a subclass of it do
                                        // nothing here.
                                        default:
                                            if (_ManteColumn[poCurrentColumn.Name].GetType().IsSubclassOf(typeof(btMante))) {
                                                var loF5Mante2 = (btMante)_ManteColumn[poCurrentColumn.Name];
                                                loF5Mante2._Codigo = Convert.ToString(_Grid.CurrentCell.Value);
                                                loF5Mante2.btMante_Click(this, e);
                                            }
                                            break;
                                    };
                                }

                                _Grid.Focus();
                            }
                            break;

                        case Keys.Return:
                            // 0x100 is the Win32 WM_KEYDOWN message, so Enter is acted on once per
                            // key-down. _LastKey marks Enter as the trigger only while
                            // ProcessEnterKey runs, and the key is then consumed.
                            if (msg.Msg == 0x100) {
                                this._LastKey = Keys.Return;
                                this.ProcessEnterKey(true);
                                this._LastKey = Keys.None;
                                return true;
                            }
                            break;

                        case Keys.Down:
                            // The key is consumed only when AfegirRegistre_DownArrow returns true;
                            // otherwise the grid handles Down normally.
                            if (AfegirRegistre_DownArrow()) return true;
                            break;

                        case Keys.Up:
                            // The test is inverted from Down: a false result from
                            // EsborrarRegistre_UpArrow consumes Up, and true lets the grid move up
                            // normally.
                            if (!EsborrarRegistre_UpArrow()) return true;
                            break;
                    }
                }
            }
            
            // Reached by every key not consumed above, including F4 and F5 after their work.
            return base.ProcessCmdKey(ref msg, keyData);

        }

        /// <summary>
        /// Returns true only when the current editor is a text box whose trimmed text is non-empty,
        /// has no "." and is shorter than its MaxLength. In that case the trimmed text is stored as
        /// the browser's active automatic condition. For example, " abc " with MaxLength 10 gives
        /// "abc", while a full-length entry or "1.5" gives no condition. The condition is reset
        /// first, so a false result also leaves it cleared.
        /// </summary>
        private bool _CondicionAutomatica(string tcColName, Control toControl) {
            var loBrowser = this._BrowColumn[tcColName] as btBrowser;
            if (loBrowser != null) {
                loBrowser._CondicionAutomaticaActiva = false;
                loBrowser._CondicionAutomatica = "";

                var loGridControl = toControl as DataGridViewTextBoxEditingControl;
                if (loGridControl != null && toControl.Text.Length < loGridControl.MaxLength && !toControl.Text.Contains(".") && !string.IsNullOrEmpty(toControl.Text.Trim())) {
                    loBrowser._CondicionAutomaticaActiva = true;
                    loBrowser._CondicionAutomatica = toControl.Text.Trim();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Pairs with _CondicionAutomatica and is called after the browser returns. Columns whose
        /// entry is not a btBrowser are ignored.
        /// </summary>
        private void _ClearCondicionAutomatica(string tcColName) {
            var loBrowser = this._BrowColumn[tcColName] as btBrowser;
            if (loBrowser != null) {
                loBrowser._CondicionAutomaticaActiva = false;
                loBrowser._CondicionAutomatica = "";
            }
        }

        private void lobtBrowser__Click_After(bool tlAceptar) {
        }
        /// <summary>
        /// Commits the current cell and moves the cursor. The move goes to the next visible column
        /// in the same row or, from the last column, to the first column of the next row or a new
        /// row. The edited text is captured before EndEdit, so it can be compared with what was
        /// actually committed.
        /// </summary>
        public void ProcessEnterKey(bool bClickTactilCell = false) {
            if (grManteGrid == null || grManteGrid.CurrentRow == null) return;

            DataGridViewColumn poColumn = grManteGrid.CurrentCell.OwningColumn;
            bool bOk = true;
            string lcValue;
            if (grManteGrid.CurrentCell.EditedFormattedValue == null) {
                lcValue = string.Empty;
            } else {
                lcValue = grManteGrid.CurrentCell.EditedFormattedValue.ToString();
            }
            // _CellValidating may veto through bOk, in which case the edit stays open and nothing
            // moves.
            if (this._CellValidating != null)
                this._CellValidating(grManteGrid.CurrentCell, ref bOk);

            if (!bOk) return;

            grManteGrid.EndEdit();

            string lcCellValue = null;
            if (grManteGrid.CurrentCell != null && grManteGrid.CurrentCell.Value != null) {
                lcCellValue = grManteGrid.CurrentCell.Value.ToString();
            }

            // If the user typed something but the committed value is blank, the entry did not
            // survive the commit, so the cursor stays on this cell.
            if (string.IsNullOrWhiteSpace(lcCellValue) && !string.IsNullOrWhiteSpace(lcValue)) {
                return;
            }

            // _BeforeColChange may veto the column move after the commit has already happened.
            if (this._BeforeColChange != null)
                this._BeforeColChange(poColumn, ref bOk);

            if (!bOk) return;

            DataGridViewColumn poNextColumn = this._ProperaColumnaVisible(poColumn);
            if (poNextColumn != null) {

                // _ProperaColumnaVisible returning the current column is taken to mean there is no
                // later visible column in this row, so the cursor wraps to the next row.
                if (object.Equals(poNextColumn, poColumn)) {
                    // On the last row, or when _Validar_Ultima_Linea treats this row as the last,
                    // a new row is added only if _InsertarConIntro is set. Otherwise the cursor
                    // stays in this row and only returns to its first column.
                    if (grManteGrid.CurrentRow.Index == grManteGrid.Rows.Count - 1 || _Validar_Ultima_Linea(grManteGrid.CurrentRow.Index)) {
                        if (this._InsertarConIntro) {
                            _Fila_New();
                        }
                    } else if (grManteGrid.CurrentRow.Index < grManteGrid.Rows.Count - 1) {
                        // Moves to the next visible row in the same column. A result of 0 or less
                        // leaves the row unchanged.
                        int fila = this._ProperaFilaVisible(poColumn);
                        if (fila > 0) {
                            grManteGrid.CurrentCell = grManteGrid.Rows[fila].Cells[poColumn.Index];
                        }
                    }

                    // Passing null asks for the first visible column, and the cursor is placed
                    // there in whatever row is now current.
                    poNextColumn = this._ProperaColumnaVisible(null);
                    grManteGrid.CurrentCell = grManteGrid.CurrentRow.Cells[poNextColumn.Name];

                } else { 
                    if (grManteGrid.CurrentRow != null) {
                        grManteGrid.CurrentCell = grManteGrid.CurrentRow.Cells[poNextColumn.Name];

                        // The tactile click callback runs only on a same-row column move, not when
                        // wrapping to another row.
                        if (bClickTactilCell && this._CellClick != null) {
                            this._CellClick(grManteGrid.CurrentCell);
                        }
                    }
                }
            }

            grManteGrid.Refresh();

        }
    }
}
