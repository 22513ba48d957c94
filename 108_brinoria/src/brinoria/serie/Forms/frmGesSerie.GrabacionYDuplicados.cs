/*
 * Lets the user enter, check and save the serial numbers of one document line in a grid. The grid
 * gets four columns and, unless it is built without series, runs in virtual mode: its handlers
 * read cells from _LinVenDetSeries._lisCodigos, keep edits to one row in the buffer
 * _oLinVenDetSerieEnEdicion (row index in _nFilaEnEdicion), and copy the buffer into the list when
 * the row validates. On accept, duplicate codes are checked and colored, and the count of filled
 * codes is compared with _nUnidadesDeseadas. If they differ, the user may generate the missing
 * codes or change the line units before positions and warranties are written and the list is
 * saved. A failed or declined step keeps the dialog open and reattaches the closing handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
    public partial class frmGesSerie : FormDialog
    {
        /// <summary>
        /// Adds the position, code, warranty and availability columns; tlSinSeries false also
        /// switches the grid to virtual mode and wires the handlers that connect it to the code
        /// list.
        /// </summary>
        void Preparar_Grid_CrearColumnas(bool tlSinSeries)
        {
            // When this is true, the code and warranty columns are read-only, so the user can only
            // view the series.
            bool lbEsIncompleta = EsFacturaCompraAutoFactura();
            _oManteGrid._Grid.AutoGenerateColumns = false;
            _oManteGrid._RecuadroVisible = false;

            #region Numero
            using (Mantegrid.ewDataGridViewTextBoxColumn tTc = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                tTc.Name = "_Posicion";
                tTc.DataPropertyName = "_Posicion";
                tTc.HeaderText = "Número";
                tTc.ValueType = typeof(int);
                tTc.Visible = true;
                tTc._NoParar = true;
                tTc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                tTc.ToolTipText = "Número de series requeridas.";
                tTc.ReadOnly = true;
                _oManteGrid._Grid.Columns.Add(tTc);
            }
            #endregion Numero
            #region Codigo
            using (Mantegrid.ewDataGridViewTextBoxColumn tTc = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                tTc.Name = "_Codigo";
                tTc.DataPropertyName = "_Codigo";
                tTc.HeaderText = "Series";
                tTc.ValueType = typeof(string);
                tTc.Visible = true;
                tTc._NoParar = false;
                tTc.ReadOnly = lbEsIncompleta;
                // The input length follows the field length held in the global dictionary for the
                // series field, so codes typed here fit the stored field.
                tTc.MaxInputLength = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
                tTc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tTc.ToolTipText = "Código de la Serie.";
                _oManteGrid._Grid.Columns.Add(tTc);
            }
            #endregion
            #region Garantia
            using (Mantegrid.CalendarColumn tTc = new Mantegrid.CalendarColumn())
            {
                tTc.Name = "_Garantia";
                tTc.HeaderText = "Fecha garantía";
                tTc.DataPropertyName = "_Garantia";
                tTc.ValueType = typeof(DateTime);
                tTc.Width = 120;
                tTc.ReadOnly = lbEsIncompleta;
                tTc.ToolTipText = "Fecha de garantía de la Serie.";
                _oManteGrid._Grid.Columns.Add(tTc);
            }
            #endregion Garantia
            #region Disponible
            // The availability column has no DataPropertyName; CellValueNeeded works out its value
            // from _dicDisponibilidad.
            using (Mantegrid.ewDataGridViewCheckBoxColumn tTc = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                tTc.Name = "_Existe";
                tTc.HeaderText = "Existe";
                tTc.ValueType = typeof(bool);
                tTc.Visible = true;
                tTc._NoParar = true;
                tTc.ReadOnly = true;
                tTc.TrueValue = true;
                tTc.IndeterminateValue = false;
                tTc.FalseValue = false;
                tTc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                tTc.ToolTipText = "Código de la Serie.";
                _oManteGrid._Grid.Columns.Add(tTc);
            }
            #endregion
            if (!tlSinSeries)
            {
                _oManteGrid._Grid.VirtualMode = true;
                _oManteGrid._Grid.RowHeadersVisible = false;

                _oManteGrid._Grid.CellValueNeeded += new DataGridViewCellValueEventHandler(EventoDeGrid_CellValueNeeded);
                _oManteGrid._Grid.CellValuePushed += new DataGridViewCellValueEventHandler(EventoDeGrid_CellValuePushed);
                _oManteGrid._Grid.NewRowNeeded += new DataGridViewRowEventHandler(EventoDeGrid_NewRowNeeded);
                _oManteGrid._Grid.RowValidated += new DataGridViewCellEventHandler(EventoDeGrid_RowValidated);
                _oManteGrid._Grid.RowDirtyStateNeeded += new QuestionEventHandler(EventoDeGrid_RowDirtyStateNeeded);
                _oManteGrid._Grid.CancelRowEdit += new QuestionEventHandler(EventoDeGrid_CancelRowEdit);

                _oManteGrid._Grid.UserDeletingRow += new DataGridViewRowCancelEventHandler(EventoDeGrid_UserDeletingRow);

                // One row per stored code plus the blank new-row placeholder when adding is
                // allowed; for example, 3 codes with adding allowed give RowCount 4.
                _oManteGrid._Grid.RowCount = _LinVenDetSeries._lisCodigos.Count + (_oManteGrid._Grid.AllowUserToAddRows ? 1 : 0);
            }
        }

        /// <summary>
        /// Keeps the backing list in step with a row the user deletes; the placeholder row has no
        /// entry, so only indexes inside the list remove anything.
        /// </summary>
        void EventoDeGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Index < _LinVenDetSeries._lisCodigos.Count)
            {
                _LinVenDetSeries._lisCodigos.RemoveAt(e.Row.Index);
            }
            // If the deleted row is the one being edited, the buffer is dropped so a later
            // RowValidated cannot write it back.
            if (e.Row.Index == _nFilaEnEdicion)
            {
                _nFilaEnEdicion = -1;
                _oLinVenDetSerieEnEdicion = null;
            }
        }


        /// <summary>
        /// The first case is a new row that was never added to the list: it sits just above the
        /// placeholder and its index equals the list count. Its buffer is reset to an empty entry
        /// so the row stays open. Any other cancel throws the buffered copy away and keeps the
        /// stored entry unchanged.
        /// </summary>
        void EventoDeGrid_CancelRowEdit(object sender, QuestionEventArgs e)
        {
            if (_nFilaEnEdicion == _oManteGrid._Grid.Rows.Count - 2
                && _nFilaEnEdicion == _LinVenDetSeries._lisCodigos.Count)
            {
                _oLinVenDetSerieEnEdicion = new LinVenDetSeries();
            }
            else
            {
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// Outside row-scope commit, the row counts as dirty only while the current cell holds an
        /// uncommitted edit.
        /// </summary>
        void EventoDeGrid_RowDirtyStateNeeded(object sender, QuestionEventArgs e)
        {
            if (!_lrowScopeCommit)
                e.Response = _oManteGrid._Grid.IsCurrentCellDirty;
        }

        /// <summary>
        /// Commits the buffer when the user leaves a row. A row past the end of the list that is
        /// not the placeholder is new, so the buffer is appended. An existing row with a buffer
        /// gets its entry replaced by the edited copy.
        /// </summary>
        void EventoDeGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= _LinVenDetSeries._lisCodigos.Count
                && e.RowIndex != _oManteGrid._Grid.Rows.Count - 1)
            {
                _LinVenDetSeries._lisCodigos.Add(_oLinVenDetSerieEnEdicion);
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (_oLinVenDetSerieEnEdicion != null 
                && e.RowIndex < _LinVenDetSeries._lisCodigos.Count)
            {
                _LinVenDetSeries._lisCodigos[e.RowIndex] = _oLinVenDetSerieEnEdicion;
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
            else if (_oManteGrid._Grid.ContainsFocus)
            {
                _oLinVenDetSerieEnEdicion = null;
                _nFilaEnEdicion = -1;
            }
        }

        /// <summary>
        /// Starts an empty buffer for the row the user begins to type into; the index is taken as
        /// the last row at that moment.
        /// </summary>
        void EventoDeGrid_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            _oLinVenDetSerieEnEdicion = new LinVenDetSeries();
            _nFilaEnEdicion = _oManteGrid._Grid.Rows.Count - 1;
        }

        /// <summary>
        /// Writes an edited cell value into the buffer, never straight into the list. For an
        /// existing row, the first pushed value clones the stored entry, so later cells of the same
        /// row edit that same copy until RowValidated or CancelRowEdit decides its fate.
        /// </summary>
        void EventoDeGrid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            LinVenDetSeries oLinVenDetSerie;
            if (e.RowIndex < _LinVenDetSeries._lisCodigos.Count)
            {
                if (_oLinVenDetSerieEnEdicion == null)
                    _oLinVenDetSerieEnEdicion = _LinVenDetSeries._lisCodigos[e.RowIndex].Clone() as LinVenDetSeries;

                oLinVenDetSerie = _oLinVenDetSerieEnEdicion;
                _nFilaEnEdicion = e.RowIndex;
            }
            else
                oLinVenDetSerie = _oLinVenDetSerieEnEdicion;


            string sValorCelda = e.Value as string;
            string sNombreColumna = _oManteGrid._Grid.Columns[e.ColumnIndex].Name;

            // Only the code and position columns are written here; pushes for any other column
            // leave the buffer unchanged.
            switch (sNombreColumna)
            {
                case "_Codigo":
                    oLinVenDetSerie._Codigo = sValorCelda;
                    break;
                case "_Posicion":
                    oLinVenDetSerie._Posicion = Convert.ToInt32(sValorCelda);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies each cell's value on demand. The row being edited reads from the buffer, so the
        /// user sees the uncommitted values, and every other row reads from the list.
        /// </summary>
        void EventoDeGrid_CellValueNeeded(object sender,
            DataGridViewCellValueEventArgs e)
        {
            // The placeholder row, at RowCount minus one, has no backing entry, so it returns
            // without a value instead of indexing past the list.
            if (_oManteGrid._Grid.AllowUserToAddRows && e.RowIndex == _oManteGrid._Grid.RowCount - 1)
                return;

            LinVenDetSeries oLinVenDetSerie;
            if (e.RowIndex == _nFilaEnEdicion)
            {
                oLinVenDetSerie = _oLinVenDetSerieEnEdicion;
            }
            else
            {
                oLinVenDetSerie = _LinVenDetSeries._lisCodigos[e.RowIndex];
            }

            string sNombreColumna = _oManteGrid._Grid.Columns[e.ColumnIndex].Name;

            switch (sNombreColumna)
            {
                case "_Codigo":
                    e.Value = oLinVenDetSerie._Codigo;
                    break;
                case "_Posicion":
                    e.Value = oLinVenDetSerie._Posicion;
                    break;
                case "_Garantia":
                    e.Value = oLinVenDetSerie._Garantia;
                    break;
                // A code exists when _dicDisponibilidad has an entry for it with a non-null value;
                // a null code or a missing key gives false.
                case "_Existe":
                    bool existe = false;
                    if (oLinVenDetSerie._Codigo != null && _dicDisponibilidad.ContainsKey(oLinVenDetSerie._Codigo))
                        existe = _dicDisponibilidad[oLinVenDetSerie._Codigo] != null;

                    // An existing series can't have its code changed, so its code cell is locked
                    // while its value is being read.
                    _oManteGrid._Grid["_Codigo", e.RowIndex].ReadOnly = existe;

                    // The warranty is loaded only from the first existing series found while
                    // _dGarantia is still empty. It fills the date control, and _dControlGarantia
                    // records the value that was loaded.
                    if (existe && !_dGarantia.HasValue)
                    {
                        _dGarantia = Serie._ObtenerGarantia(oLinVenDetSerie._Codigo);
                        _oDateGarantia.Value = Convert.ToDateTime(_dGarantia);
                        _dControlGarantia = _oDateGarantia.Value;
                    }

                    e.Value = existe;
                    break;
            }
        }

        /// <summary>
        /// Bound-grid check of one row: a blank code clears the availability mark and unlocks the
        /// cell.
        /// </summary>
        private void ComprobarExistenciaSerie(DataGridViewRow loRow)
        {
            string sIdSerie = ((LinVenDetSeries)loRow.DataBoundItem)._Codigo;

            if (!string.IsNullOrWhiteSpace(sIdSerie))
            {
                #region<< Comprobar Existencia de la Serie >>
                Serie oSerie = new Serie();
                // Any answer with a value marks the series as found, whether true or false; only
                // null means it was not found.
                bool? lbEncontrada = oSerie._Disponible(sIdSerie);
                loRow.Cells["_Codigo"].ReadOnly = lbEncontrada.HasValue;
                loRow.Cells["_Existe"].Value = lbEncontrada.HasValue;
                // As in CellValueNeeded, the warranty is taken from the first series found while
                // none is set yet.
                if (lbEncontrada.HasValue && !_dGarantia.HasValue)
                {
                    _dGarantia = Serie._ObtenerGarantia(sIdSerie);
                    return;
                }
                #endregion
            }
            else
            {
                loRow.Cells["_Existe"].Value = false;
                loRow.Cells["_Codigo"].ReadOnly = false;
            }
        }

        /// <summary>
        /// Renumbers and saves the series, then returns the result of _Save. Only entries with a
        /// code count. They are sorted by code and given positions 1, 2, 3…: codes "B", "A", "C" at
        /// list indexes 0, 1, 2 get positions 2, 1, 3. Entries without a code keep their old
        /// position.
        /// </summary>
        private bool GrabarSeries()
        {
            List<LinVenDetSeries> lisSeries = _LinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).OrderBy(loEle => loEle._Codigo).ToList();

            int nPosicion = 1;
            foreach (LinVenDetSeries oSerie in lisSeries)
            {
                // IndexOf finds the same entry in the backing list, so the new position is set on
                // the stored object, and only when it differs.
                if (!_LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(oSerie)]._Posicion.Equals(nPosicion))
                {
                    _LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(oSerie)]._Posicion = nPosicion;
                }
                nPosicion++;
            }

            // Each entry's warranty is copied into its extra parameters before saving, so the
            // saved data carries it.
            lisSeries.ForEach(loEle => 
            {
                EstablecerGarantiaSerie(loEle);
            });

            return _LinVenDetSeries._Save();
        }

        /// <summary>
        /// Stores the entry's warranty under the "Garantia" key, replacing an earlier value or
        /// adding the key the first time.
        /// </summary>
        private void EstablecerGarantiaSerie(LinVenDetSeries toSerieDetalle)
        {
            if (toSerieDetalle._ParametrosExtra.ContainsKey("Garantia"))
                toSerieDetalle._ParametrosExtra["Garantia"] = toSerieDetalle._Garantia;
            else
                toSerieDetalle._ParametrosExtra.Add("Garantia", toSerieDetalle._Garantia);
        }

        /// <summary>
        /// Accept handler: setting DialogResult to None keeps the dialog open, and every path that
        /// stays open first reattaches Evento_FormClosing.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            if (TengoDuplicados())
            {
                _MessageBox("Existen series duplicadas, no se puede realizar el proceso.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }

            // The closing handler is detached so a successful accept can close without it; the
            // early exits below reattach it.
            this.FormClosing -= Evento_FormClosing;

            // Only codes that are not empty are counted: 5 units wanted with 5 codes saves
            // directly, and any other count leads to the questions below.
            if (_nUnidadesDeseadas == _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)))
            {
                if (!GrabarSeries())
                {
                    DialogResult = DialogResult.None;
                    this.FormClosing += Evento_FormClosing;
                    return;
                }
            }
            else
            {
                DialogResult dResult = DialogResult.None;
                string sMessage = "";
                if (Comprobar_TengoDemasiadasSeries(ref sMessage))
                {
                    dResult = _MessageBox(sMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    DialogResult = DialogResult.None;
                    this.FormClosing += Evento_FormClosing;
                    return;
                }
                // For a manufacturing line the only option is to generate the missing codes from
                // the counter, after the user confirms.
                if (_LinVenDetSeries._Lineas is brinoria.interficies.IDocLineaFabricacion)
                {
                    sMessage = "Se procederá a la generación de números de serie a partir del contador\n ¿Desea continuar de todos modos?";
                    dResult = _MessageBox(sMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Yes);
                    if (dResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The missing codes are generated from the counter and then saved like any
                        // others.
                        RellenarSeries("", string.Empty, string.Empty);
                        if (!GrabarSeries())
                        {
                            DialogResult = DialogResult.None;
                            this.FormClosing += Evento_FormClosing;
                        }
                    }
                    else
                    {
                        DialogResult = DialogResult.None;
                        this.FormClosing += Evento_FormClosing;
                        return;
                    }
                }
                else
                {
                    sMessage = "Las series informadas no coinciden con las unidades del documento. " + Environment.NewLine +
                                      "¿Cómo desea proceder?" + Environment.NewLine + Environment.NewLine +
                                      "Generar: " + Environment.NewLine +
                                      "Crea números de serie a partir del contador hasta completar las series requeridas." + Environment.NewLine + Environment.NewLine +
                                      "Corregir: " + Environment.NewLine +
                                      "Modifica las unidades del documento orígen para que coincidan con la cantidad de series informadas.";
                    Dictionary<eBotonesMessagebox, string> diccionarioDeBotones = new Dictionary<eBotonesMessagebox, string>
                    {   {eBotonesMessagebox.Yes, "Generar"},
                        {eBotonesMessagebox.No, "Corregir"},
                        {eBotonesMessagebox.Cancel, "Cancelar" } };
                    dResult = _MessageBox(sMessage, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, System.Windows.Forms.DialogResult.Yes, diccionarioDeBotones);
                    if (dResult == System.Windows.Forms.DialogResult.Yes || dResult == System.Windows.Forms.DialogResult.No)
                    {
                        if (dResult == System.Windows.Forms.DialogResult.Yes)
                            RellenarSeries("", string.Empty, string.Empty);
                        // Corregir sets the line units to the number of filled codes and keeps the
                        // sign of the current units: units of -5 with 3 codes give -3, and units
                        // of 5 give 3. The update runs only when the value differs.
                        if (dResult == System.Windows.Forms.DialogResult.No)
                        {
                            int signo = 1;
                            if (_LinVenDetSeries._Lineas._Unidades < 0) signo = -1;
                            decimal dif = signo * _LinVenDetSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                            if (_LinVenDetSeries._Lineas._Unidades != dif)
                            {
                                Dictionary<string, object> diccionario = new Dictionary<string, object>();
                                ewCampo _nUnidades = new ewCampo();
                                // Old and new values are both set to the new count, and the change
                                // goes through _UpdateSilent under the "_nUnidades" key.
                                _nUnidades._OldVal = _nUnidades._NewVal = dif;
                                diccionario.Add("_nUnidades", _nUnidades);
                                _LinVenDetSeries._Lineas._UpdateSilent(diccionario);
                            }
                        }
                        if (!GrabarSeries())
                        {
                            DialogResult = DialogResult.None;
                            this.FormClosing += Evento_FormClosing;
                        }
                    }
                    else
                    {
                        DialogResult = DialogResult.None;
                        this.FormClosing += Evento_FormClosing;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the number of filled codes with the number of distinct ones: "A", "B", "A"
        /// gives 3 against 2, so there are duplicates. String equality is exact, so "a" and "A" are
        /// different codes. The grid colors are refreshed on every call, even when there are no
        /// duplicates.
        /// </summary>
        private bool TengoDuplicados()
        {
           
            bool lbHayDuplicados = false;

            var vq = from loEle in _oLinVenDetSeries._lisCodigos
                     where !string.IsNullOrWhiteSpace(loEle._Codigo)
                     select loEle._Codigo;

            if (vq.Any())
                lbHayDuplicados = (vq.Count() != vq.Distinct().Count());

            MarcarDuplicados();

            return lbHayDuplicados;
        }

        /// <summary>
        /// Collects each code that appears more than once. It paints those rows with
        /// _ColorDuplicada, paints other rows that have a code with _ColorNormal, and moves the
        /// current cell to the code of the first duplicate row. With no duplicates, every row
        /// returns to the normal color.
        /// </summary>
        private void MarcarDuplicados()
        {
            List<string> result = (from g in
                                       (from loEle in _oLinVenDetSeries._lisCodigos
                                        where !string.IsNullOrWhiteSpace(loEle._Codigo)
                                        select loEle._Codigo)
                                   group g by g into i
                                   select i)
                 .Where(g => g.Count() > 1)
                 .Select(y => y.Key).ToList();

            if (result.Any())
            {
                int nPrimerIndex = -1;
                foreach (DataGridViewRow loDataRow in _oManteGrid._Grid.Rows)
                {
                    // Rows without a code are left with the color they already have in this
                    // branch.
                    if (!string.IsNullOrWhiteSpace(((LinVenDetSeries)loDataRow.DataBoundItem)._Codigo))
                    {
                        // The row code is compared with the duplicate keys exactly as stored.
                        if (result.Contains(((LinVenDetSeries)loDataRow.DataBoundItem)._Codigo))
                        {
                            PintarLineaDeColor(_oManteGrid._Grid.Rows.IndexOf(loDataRow), _ColorDuplicada);
                            if (nPrimerIndex < 0)
                                nPrimerIndex = _oManteGrid._Grid.Rows.IndexOf(loDataRow);
                        }
                        else
                            PintarLineaDeColor(_oManteGrid._Grid.Rows.IndexOf(loDataRow), _ColorNormal);
                    }
                }

                // nPrimerIndex is set here because at least one row matched a duplicate key.
                _oManteGrid._Grid.CurrentCell = _oManteGrid._Grid["_Codigo", nPrimerIndex];
            }
            else
                foreach (DataGridViewRow loDataRow in _oManteGrid._Grid.Rows)
                    PintarLineaDeColor(_oManteGrid._Grid.Rows.IndexOf(loDataRow), _ColorNormal);
        }


        /// <summary>
        /// Colors a whole row by changing its default cell style; cells with their own style keep
        /// their color.
        /// </summary>
        private void PintarLineaDeColor(int tnIndex, Color toColor)
        {
            _oManteGrid._Grid.Rows[tnIndex].DefaultCellStyle.BackColor = toColor;
        }
    }
}
