using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria.objetos;
using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
    /// <summary>
    /// Esta es la clase con la funcionalidad del frmDocumentosPorCliente
    /// </summary>
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        #region Metodos
        /// <summary>
        /// Método que comprueba que el documento de destino esté informado
        /// </summary>
        /// <returns></returns>
        private bool TengoDocumentoDestino()
        {
            // True only when there is an origin document whose number is not blank.
            return _DocumentoOrigen != null && !string.IsNullOrWhiteSpace(_DocumentoOrigen._Numero);
        }

        private bool TengoDestinatario()
        {
            // Requires both an origin document and a non-blank customer in its header.
            return _DocumentoOrigen != null && !string.IsNullOrWhiteSpace(_DocumentoOrigen._Cabecera._Cliente);
        }
        #endregion

        #region Control de check en el grid del padre
        /// <summary>
        /// Evento para controlar el CellClick del grid ewgridDatps
        /// Colocará el check
        /// </summary>
        private void Evento_ewgridDatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridDatos.Columns[_cNomColSeleccionar].Index)
            {
                if (IsValidCabecera(e.RowIndex))
                {
                    // The cell value is cast straight to bool, so the selection column must hold a
                    // non-null boolean.
                    bool value = !(bool)ewgridDatos[e.ColumnIndex, e.RowIndex].Value;
                    ewgridDatos[e.ColumnIndex, e.RowIndex].Value = value;
                    // The selection dictionaries are only kept up to date in transfer mode;
                    // otherwise this call returns at once.
                    GestionarCabecerasSeleccionadas(((DataRowView)ewgridDatos.Rows[e.RowIndex].DataBoundItem).Row, value);
                }
                else
                {
                    _MessageBox(MotivoCabeceraInvalida, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Montamos un nuevo visto i no visto.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_ewgridDatos_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In transfer mode a header click does not toggle all rows.
            if (ModoCapturaParaTraspaso) // PN-174831: En este modo se gestiona para traspaso masivo y hay que comportarse de forma distinta
                return;
            if (e.ColumnIndex == ewgridDatos.Columns[_cNomColSeleccionar].Index)
            {
                // SelectionChanged is detached while ticking every row so the change of selection
                // does not reload the detail grid for each row; it is reattached afterwards.
                ewgridDatos.SelectionChanged -= EwgridDatos_SelectionChanged;
                MarcarDesmarcarTodoElGridDeDatos(_lMarcarDesmarcar);
                // The flag alternates, so the first header click applies its current value and the
                // next click applies the opposite.
                _lMarcarDesmarcar = !_lMarcarDesmarcar;
                ewgridDatos.SelectionChanged += EwgridDatos_SelectionChanged;
            }
        }

        private void EwgridDatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null || !ewgridDatos.Columns.Contains(_cNomColSeleccionar)) return;
            // Changes made while headers are loading are ignored so that filling the grid does not
            // tick or untick detail lines.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || _cargandoCabeceras) return;
            // Si cambiamos el check de cabecera, entonces hay que marcar/desmarcar todas las líneas de detalle
            if (e.ColumnIndex == ewgridDatos.Columns[_cNomColSeleccionar].Index)
            {
                bool selected = Convert.ToBoolean(ewgridDatos[e.ColumnIndex, e.RowIndex].Value);
                // A header tick changed from the detail side is not pushed back down to the
                // details.
                if (!_marcandoDesdeDetalle)
                    MarcarDesmarcarTodoElGridDeDetalle(selected);
            }
        }

        // Todas las filas con Warning no podran ser seleccionadas
        private void Evento_ewgridDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridDetalle.Columns[_cNomColSeleccionar].Index)
            {
                if (IsValidDetalle(e.RowIndex))
                {
                    bool selected = !(bool)ewgridDetalle[e.ColumnIndex, e.RowIndex].Value;
                    MarcarFilaDeDetalle(e.ColumnIndex, e.RowIndex, selected);
                }
                else
                {
                    _MessageBox(MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void Evento_ewgridDetalle_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == ewgridDetalle.Columns[_cNomColSeleccionar].Index)
            {
                MarcarDesmarcarTodoElGridDeDetalle(_lMarcarDesmarcarDetalle);
                _lMarcarDesmarcarDetalle = !_lMarcarDesmarcarDetalle;
            }
        }

        /// <summary>
        /// Método que Marcará o Desmarcará todo el grid de datos
        /// </summary>
        /// <param name="valor">true o false</param>
        private void MarcarDesmarcarTodoElGridDeDatos(bool valor)
        {
            if (ewgridDatos != null && ewgridDatos.Rows.Count > 0)
            {
                int colIndex = ewgridDatos.Columns[_cNomColSeleccionar].Index;
                for (int rows = 0; rows < ewgridDatos.Rows.Count; rows++)
                {
                    // Sólo si la fila es válida será seleccionada
                    if (!valor || IsValidCabecera(rows))
                        ewgridDatos[colIndex, rows].Value = valor;
                }
            }
        }

        /// <summary>
        /// Metodo que Marcará o desmarcará todos los datos del grid de detalle
        /// </summary>
        /// <param name="valor">true o false</param>
        private void MarcarDesmarcarTodoElGridDeDetalle(bool valor)
        {
            if (ewgridDetalle != null && ewgridDetalle.Rows.Count > 0)
            {
                int idxDeColSeleccion = ewgridDetalle.Columns[_cNomColSeleccionar].Index;
                for (int rows = 0; rows < ewgridDetalle.Rows.Count; rows++)
                {
                    if (!valor || IsValidDetalle(rows))
                        MarcarFilaDeDetalle(idxDeColSeleccion, rows, valor);
                }
            }
        }

        // Marca o desmarca una fila del detalle. En modo traspaso, si es un escandallo se marcan todas sus líneas.
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {
            // In transfer mode a kit row drags its whole kit with it: every row whose escandal
            // starts with this row's value is ticked or unticked together, and each one is also
            // recorded in the selection dictionary.
            if (ModoCapturaParaTraspaso && EsUnEscandallo(ewgridDetalle.Rows[rowIndex])) // PN-174831: Si el escandallo está traspasado
            {
                string escandal = Convert.ToString(ewgridDetalle[ewgridDetalle.Columns["escandal"].Index, rowIndex].Value).TrimEnd();
                // Rows whose escandal ends in "LIN" are left untouched here, so clicking one of
                // them changes nothing in either grid.
                if (!escandal.EndsWith("LIN"))
                {
                    // PN-174831: Se obtienen todas las filas que pertenecen al escandallo.
                    // Si se están traspasando y ya se han traspasado, su escandal empezará por la línea de escandallo (ejemplo: la linea de escandallo es la 1, los hijos serán 1 1 i 2 2)
                    // (en el siguiente paso se obtienen los hijos traspasados, que ahora también aparecen en la lista por el motivo mencionado)
                    List<DataRow> lstEscandalloSeleccionado = ((DataTable)ewgridDetalle.DataSource).AsEnumerable().Cast<DataRow>().Where(r => r.Field<String>("escandal").StartsWith(escandal)).ToList();
                    // Y si encuentra filas, se marcarán para su posterior traspaso
                    if (lstEscandalloSeleccionado.Any())
                    {
                        foreach (DataGridViewRow row in ewgridDetalle.Rows)
                        {
                            foreach (var esc in lstEscandalloSeleccionado)
                            {
                                if (((DataRowView)row.DataBoundItem).Row == esc)
                                {
                                    row.Cells[_cNomColSeleccionar].Value = valor;
                                    GestionarDetallesSeleccionados(esc, valor);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ewgridDetalle[colIndex, rowIndex].Value = valor;
                GestionarDetallesSeleccionados(((DataRowView)ewgridDetalle.Rows[rowIndex].DataBoundItem).Row, valor);
            }

            EvaluarMarcarFilaCabecera();
            // The amount is recalculated after every change, including when kit rows are ticked as
            // a group.
            ActualizarImporteSeleccionado();
        }

        /// <summary>
        /// Si se han activado o desactivado detalles, la fila cabecera deberá de estar activada (en caso de que todos los detalles no esten activados, o a la inversa)
        /// </summary>
        private void EvaluarMarcarFilaCabecera()
        {
            // The flag stops EwgridDatos_CellValueChanged from cascading this header change back
            // down to every detail row, which would undo the user's partial selection.
            _marcandoDesdeDetalle = true;
            // The header counts as selected as soon as any single detail is ticked, and is
            // unticked only when none are.
            bool valor = false;
            foreach (DataGridViewRow row in ewgridDetalle.Rows)
            {
                if (Convert.ToBoolean(row.Cells[_cNomColSeleccionar].Value))
                {
                    valor = true;
                    break;
                }
            }
            int idxCol = ewgridDatos.Columns[_cNomColSeleccionar].Index;
            // The header row is taken from CurrentRow, so the detail grid must be showing the
            // lines of the current header; a null CurrentRow throws here.
            if (Convert.ToBoolean(ewgridDatos[idxCol, ewgridDatos.CurrentRow.Index].Value) != valor)
            {
                ewgridDatos[idxCol, ewgridDatos.CurrentRow.Index].Value = valor;
                GestionarCabecerasSeleccionadas(((DataRowView)ewgridDatos.CurrentRow.DataBoundItem).Row, valor);
            }
            _marcandoDesdeDetalle = false;
        }

        private void GestionarDetallesSeleccionados(DataRow row, bool seleccionado)
        {
            if (!ModoCapturaParaTraspaso)
                return;

            // A key that is already present is overwritten, so ticking the same line twice keeps
            // only one entry with the newest data.
            LineaDetalleId detSel = new LineaDetalleId(row, DeterminarNombreDelCampoImporteDetalle());
            string key = detSel.GetKeyLinea();
            if (seleccionado)
            {
                if (dicDetallesSeleccionados.ContainsKey(key))
                    dicDetallesSeleccionados[key] = detSel;
                else
                    dicDetallesSeleccionados.Add(key, detSel);
            }
            else
            {
                // Unticking a key that is not stored does nothing.
                if (dicDetallesSeleccionados.ContainsKey(key))
                    dicDetallesSeleccionados.Remove(key);
            }
        }

        private void GestionarCabecerasSeleccionadas(DataRow row, bool seleccionado)
        {
            if (!ModoCapturaParaTraspaso)
                return;

            LineaCabeceraId idSel = new LineaCabeceraId(row);
            string key = idSel.GetKeyDocumento();
            if (seleccionado)
            {
                // As with details, one entry per document key; selecting the same document again
                // replaces its entry.
                if (dicCabecerasSeleccionadas.ContainsKey(key))
                    dicCabecerasSeleccionadas[key] = idSel;
                else
                    dicCabecerasSeleccionadas.Add(key, idSel);
            }
            else
            {
                if (dicCabecerasSeleccionadas.ContainsKey(key))
                    dicCabecerasSeleccionadas.Remove(key);
            }
        }

        /// <summary>
        /// The detail grid is rebuilt when the header changes, so ticks saved in the dictionary are
        /// restored for the lines of the document now shown.
        /// </summary>
        private void GestionarRecuperacionDeDetallesSeleccionados()
        {
            if (!ModoCapturaParaTraspaso)
                return;

            // Si hay detalles seleccionados y hemos cambiado de cabecera, recuperaremos los que se hayan seleccionado
            if (dicDetallesSeleccionados.Count > 0 && ewgridDetalle.DataSource != null && ewgridDetalle.Rows.Count > 0)
            {
                // All detail rows are taken to belong to one document, so the first row is enough
                // to find its document key; the amount field name is not needed for that key.
                DataRow rowDet = ((DataRowView)ewgridDetalle.Rows[0].DataBoundItem).Row;
                LineaDetalleId cabeceraBuscada = new LineaDetalleId(rowDet, "");

                List<LineaDetalleId> lstDet = dicDetallesSeleccionados.Values.Where(v => v.GetKeyDocumento() == cabeceraBuscada.GetKeyDocumento()).ToList();
                if (lstDet.Any())
                {
                    // Y si es que hay líneas en la cabecera actual. Las marcaremos. 
                    foreach (DataGridViewRow row in ewgridDetalle.Rows)
                    {
                        DataRowView drv = (DataRowView)row.DataBoundItem;
                        string keyDrv = LineaDetalleId.GetKeyLinea(drv);
                        // Restoring only sets ticks to true; lines with no saved entry keep
                        // whatever value the grid loaded.
                        if (lstDet.Where(s => s.GetKeyLinea() == keyDrv).Any())
                            ewgridDetalle[_cNomColSeleccionar, ewgridDetalle.Rows.IndexOf(row)].Value = true;
                    }
                }
            }
        }
        #endregion
    }
}
