/*
 * Manages a form that lists supplier purchase documents: a header grid (ewgridDatos) and a detail
 * grid (ewgridDetalle) that shows the lines of the current header. Rows are marked through the
 * checkbox column named by _cNomColSeleccionar. In capture-for-transfer mode
 * (ModoCapturaParaTraspaso), marked headers and lines are also kept in dicCabecerasSeleccionadas
 * and dicDetallesSeleccionados, so the GestionarRecuperacion methods can restore the marks after a
 * grid reloads. Marking a header cascades down to its lines through EwgridDatos_CellValueChanged,
 * and marking a line recomputes its header through EvaluarMarcarFilaCabecera. The
 * _marcandoDesdeDetalle and _cargandoCabeceras flags stop these two paths from feeding each other.
 * The file also configures the detail columns, handles navigation and closing, the panel toggles,
 * the flag filters, the currency label and the layout for capture mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.listados.Listados;
using System.Drawing.Printing;
using System.Data;
using log4net;
using brinoria.ewbase;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Formulario para listar los documentos de compra recibidos de los proveedores.
    /// </summary>
    public partial class frmDocumentosPorProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
    {
        #region Eventos de grids
        /// <summary>
        /// Toggles a header mark by hand when a data cell (not the header row) in the selection
        /// column is clicked. The cell value is unboxed straight to bool, so that column must hold
        /// a bool. Outside capture mode IsValidCabecera always passes.
        /// </summary>
        private void Evento_ewgridDatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridDatos.Columns[_cNomColSeleccionar].Index)
            {
                if (IsValidCabecera(e.RowIndex))
                {
                    var lValor = !((bool)ewgridDatos[e.ColumnIndex, e.RowIndex].Value);
                    ewgridDatos[e.ColumnIndex, e.RowIndex].Value = lValor;
                    // Writing the cell can raise CellValueChanged, which carries the new value
                    // down to the detail lines. The dictionary update that follows does nothing
                    // outside capture mode.
                    GestionarCabecerasSeleccionadas((ewgridDatos.Rows[e.RowIndex].DataBoundItem as DataRowView).Row, lValor);
                }
                else
                {
                    _MessageBox(MotivoCabeceraInvalida, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }
        // -------------------------------------------------------------------
        private void Evento_ewgridDatos_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In capture mode, clicking the column header does not bulk-mark documents; headers
            // are marked one at a time or through their lines.
            if (ModoCapturaParaTraspaso) return;
            if (e.ColumnIndex == ewgridDatos.Columns[_cNomColSeleccionar].Index)
            {
                ewgridDatos.SelectionChanged -= EwgridDatos_SelectionChanged;
                // Each header click applies the current flag value and then flips it, so
                // successive clicks alternate between marking all and unmarking all.
                this.MarcarDesmarcarTodoElGridDeDatos(_lMarcarDesmarcar);
                _lMarcarDesmarcar = !_lMarcarDesmarcar;
            }
        }
        /// <summary>
        /// Ignores header-row cells, grids without the selection column, and any change made while
        /// _cargandoCabeceras is set. Only a change in the selection column cascades to the detail
        /// grid.
        /// </summary>
        private void EwgridDatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((sender == null) || (!this.ewgridDatos.Columns.Contains(_cNomColSeleccionar))
                || (e.ColumnIndex < 0) || (e.RowIndex < 0) || _cargandoCabeceras)
                return;

            if (e.ColumnIndex == this.ewgridDatos.Columns[this._cNomColSeleccionar].Index)
            {
                bool nuevoValor = Convert.ToBoolean(this.ewgridDatos[e.ColumnIndex, e.RowIndex].Value);
                // The flag is true while EvaluarMarcarFilaCabecera writes the header from its
                // lines. Without this check, marking one line would set the header to true, and
                // that would then mark every line of the document.
                if (!_marcandoDesdeDetalle)
                {
                    MarcarDesmarcarTodoElGridDeDetalle(nuevoValor);
                }
            }
        }
        // -------------------------------------------------------------------
        private void Evento_ewgridDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same toggle as the header click, but IsValidDetalle also looks at the flags of the
            // current header row. The actual change goes through MarcarFilaDeDetalle so that kit
            // rows move together.
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridDetalle.Columns[_cNomColSeleccionar].Index)
            {
                if (IsValidDetalle(e.RowIndex))
                {
                    var lValor = !((bool)ewgridDetalle[e.ColumnIndex, e.RowIndex].Value);
                    MarcarFilaDeDetalle(e.ColumnIndex, e.RowIndex, lValor);
                }
                else
                {
                    _MessageBox(MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// When marking, only rows that pass IsValidCabecera get true; when unmarking, every row is
        /// set to false. It writes cells only and does not touch dicCabecerasSeleccionadas. From
        /// the header click it is reached only outside capture mode.
        /// </summary>
        private void MarcarDesmarcarTodoElGridDeDatos(bool valor)
        {
            if (ewgridDatos != null && ewgridDatos.Rows.Count > 0)
            {
                int indexColSeleccionar = this.ewgridDatos.Columns[_cNomColSeleccionar].Index;
                for (int i = 0; i < this.ewgridDatos.Rows.Count; i++)
                {
                    if (!valor || IsValidCabecera(i))// Se da por supuesto que el resto no estaran marcadas (o no deberían estarlo).
                        this.ewgridDatos[indexColSeleccionar, i].Value = valor;
                }
            }
        }



        /// <summary>
        /// Goes through MarcarFilaDeDetalle for each row, so every row updates the dictionary and
        /// the header mark is recomputed, and the selected amount is refreshed once per row.
        /// Unmarking skips validation, so even invalid lines are cleared.
        /// </summary>
        private void MarcarDesmarcarTodoElGridDeDetalle(bool valor)
        {
            if (ewgridDetalle != null && ewgridDetalle.Rows.Count > 0)
            {
                int indexColSeleccionar = this.ewgridDetalle.Columns[_cNomColSeleccionar].Index;
                for (int i = 0; i < this.ewgridDetalle.Rows.Count; i++)
                {
                    if (!valor || IsValidDetalle(i))
                        this.MarcarFilaDeDetalle(indexColSeleccionar, i, valor);
                }
            }
        }

        /// <summary>
        /// In capture mode, a kit row marks every row whose escandal code starts with its own
        /// trimmed code, including itself. For example, clicking a row coded "K1" also changes rows
        /// coded "K1" and "K1LIN".
        /// </summary>
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {
            if (this.ModoCapturaParaTraspaso && EsUnEscandallo(ewgridDetalle.Rows[rowIndex]))
            {
                string codEscandallo = Convert.ToString(ewgridDetalle[this.ewgridDetalle.Columns["escandal"].Index, rowIndex].Value).TrimEnd();
                // Rows whose trimmed code ends in LIN are left unchanged here; they change only
                // when their parent row is marked.
                if (!codEscandallo.EndsWith("LIN"))
                {
                    // The grid's DataSource is cast to DataTable, so this path needs the detail
                    // grid to be bound to a DataTable.
                    List<DataRow> listFilasComponentes = ((DataTable)this.ewgridDetalle.DataSource).AsEnumerable().Cast<DataRow>()
                        .Where(r => r.Field<string>("escandal").StartsWith(codEscandallo)).ToList();

                    if (listFilasComponentes.Any())
                    {
                        // Grid rows are matched to the component DataRows by reference. The inner
                        // loop breaks at the first hit, so the cost is at most rows times
                        // components.
                        foreach (DataGridViewRow fila in this.ewgridDetalle.Rows)
                        {
                            foreach (DataRow item in listFilasComponentes)
                            {
                                if ((fila.DataBoundItem as DataRowView).Row == item)
                                {
                                    fila.Cells[_cNomColSeleccionar].Value = valor;
                                    this.GestionarDetallesSeleccionados(item, valor);
                                    break;
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                // Ordinary lines, and every line outside capture mode, change just the clicked
                // cell.
                this.ewgridDetalle[colIndex, rowIndex].Value = valor;
                this.GestionarDetallesSeleccionados((this.ewgridDetalle.Rows[rowIndex].DataBoundItem as DataRowView).Row, valor);
            }
            // Runs after every line change, so the header mark and the selected total always
            // follow the current line marks.
            this.EvaluarMarcarFilaCabecera();
            this.ActualizarImporteSeleccionado();
        }

        /// <summary>
        /// Sets the current header row to true when at least one of the displayed lines is marked,
        /// and to false when none is. For example, with three lines of which only one is marked,
        /// unmarking that one clears the header. This needs ewgridDatos.CurrentRow to be the header
        /// whose lines are shown.
        /// </summary>
        private void EvaluarMarcarFilaCabecera()
        {
            _marcandoDesdeDetalle = true;

            bool nuevoValor = false;
            foreach (DataGridViewRow fila in this.ewgridDetalle.Rows)
            {
                if (Convert.ToBoolean(fila.Cells[_cNomColSeleccionar].Value))
                {
                    nuevoValor = true;
                    break;
                }
            }
            int columnaSeleccionar = ewgridDatos.Columns[_cNomColSeleccionar].Index;
            // The header is written only when its value actually changes, which avoids a needless
            // cell write and dictionary update.
            if (Convert.ToBoolean(ewgridDatos[columnaSeleccionar, ewgridDatos.CurrentRow.Index].Value) != nuevoValor)
            {
                this.ewgridDatos[columnaSeleccionar, ewgridDatos.CurrentRow.Index].Value = nuevoValor;
                GestionarCabecerasSeleccionadas((ewgridDatos.CurrentRow.DataBoundItem as DataRowView).Row, nuevoValor);
            }

            _marcandoDesdeDetalle = false;
        }
        // -------------------------------------------------------------------
        private void Evento_ewgridDetalle_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == ewgridDetalle.Columns[_cNomColSeleccionar].Index)
            {
                MarcarDesmarcarTodoElGridDeDetalle(_lMarcarDesmarcarDetalle);
                _lMarcarDesmarcarDetalle = !_lMarcarDesmarcarDetalle;
            }
        }

        /// <summary>
        /// Keyed by LineaDetalleId.GetKeyLinea. Marking an already stored key replaces its entry,
        /// so repeated marks keep one entry with the latest row data. Unmarking a key that is
        /// absent does nothing. Outside capture mode nothing is stored.
        /// </summary>
        private void GestionarDetallesSeleccionados(DataRow row, bool seleccionado)
        {
            if (!ModoCapturaParaTraspaso) return;
            var detalleParaAnadirAlDiccionario = new LineaDetalleId(row, DeterminarNombreDelCampoImporteDetalle());
            var key = detalleParaAnadirAlDiccionario.GetKeyLinea();
            if (seleccionado)
            {
                if (this.dicDetallesSeleccionados.ContainsKey(key))
                    this.dicDetallesSeleccionados[key] = detalleParaAnadirAlDiccionario;
                else
                    this.dicDetallesSeleccionados.Add(key, detalleParaAnadirAlDiccionario);
            }
            else
            {
                if (this.dicDetallesSeleccionados.ContainsKey(key))
                    this.dicDetallesSeleccionados.Remove(key);
            }
        }

        /// <summary>
        /// Header counterpart of GestionarDetallesSeleccionados, keyed by
        /// LineaCabeceraId.GetKeyDocumento, with the same add, replace and remove rules.
        /// </summary>
        private void GestionarCabecerasSeleccionadas(DataRow row, bool seleccionado)
        {
            if (!ModoCapturaParaTraspaso) return;
            var cabeceraParaAnadirAlDiccionario = new LineaCabeceraId(row);
            var key = cabeceraParaAnadirAlDiccionario.GetKeyDocumento();
            if (seleccionado)
            {
                if (this.dicCabecerasSeleccionadas.ContainsKey(key))
                    this.dicCabecerasSeleccionadas[key] = cabeceraParaAnadirAlDiccionario;
                else
                    this.dicCabecerasSeleccionadas.Add(key, cabeceraParaAnadirAlDiccionario);
            }
            else
            {
                if (this.dicCabecerasSeleccionadas.ContainsKey(key))
                    this.dicCabecerasSeleccionadas.Remove(key);
            }
        }

        /// <summary>
        /// After the detail grid is loaded, re-marks the lines stored for the displayed document.
        /// The document key is read from the first row, which assumes that every row belongs to one
        /// document. This method only sets marks and never clears them.
        /// </summary>
        private void GestionarRecuperacionDeDetallesSeleccionados()
        {
            if (!ModoCapturaParaTraspaso) return;
            if (this.dicDetallesSeleccionados.Count > 0 && ewgridDetalle.DataSource != null && ewgridDetalle.Rows.Count > 0)
            {
                var row = (ewgridDetalle.Rows[0].DataBoundItem as DataRowView).Row;
                // An empty amount field name is enough here, because only the document key of this
                // object is used.
                var cabeceraBuscada = new LineaDetalleId(row, "");
                var detallesSeleccionados = this.dicDetallesSeleccionados.Values.Where(v => v.GetKeyDocumento() == cabeceraBuscada.GetKeyDocumento()).ToList();
                if (detallesSeleccionados.Any())
                {
                    foreach (DataGridViewRow fila in ewgridDetalle.Rows)
                    {
                        var dr = (DataRowView)fila.DataBoundItem;
                        var keyFilaActual = LineaDetalleId.GetKeyLinea(dr);
                        if (detallesSeleccionados.Where(s => s.GetKeyLinea() == keyFilaActual).Any())
                        {
                            ewgridDetalle[_cNomColSeleccionar, ewgridDetalle.Rows.IndexOf(fila)].Value = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-marks each header row whose document key is among the stored headers. For every row
        /// it scans all stored values, and it never clears existing marks.
        /// </summary>
        private void GestionarRecuperacionDeCabecerasSeleccionadas()
        {
            if (!ModoCapturaParaTraspaso) return;
            if (this.dicCabecerasSeleccionadas.Count > 0 && ewgridDatos.DataSource != null && ewgridDatos.Rows.Count > 0)
            {
                foreach (DataGridViewRow fila in ewgridDatos.Rows)
                {
                    var dr = (DataRowView)fila.DataBoundItem;
                    var key = LineaCabeceraId.GetKeyDocumento(dr);
                    if (this.dicCabecerasSeleccionadas.Values.Where(v => v.GetKeyDocumento() == key).ToList().Any())
                    {
                        ewgridDatos[_cNomColSeleccionar, ewgridDatos.Rows.IndexOf(fila)].Value = true;
                    }
                }
            }
        }
        /// <summary>
        /// Outside capture mode this always returns true with an empty reason. In capture mode it
        /// rejects cancelled or transferred documents, when those columns exist. Both checks always
        /// run, so a document that is both cancelled and transferred reports the transferred
        /// message.
        /// </summary>
        private bool IsValidCabecera(int indexRow)
        {
            this.MotivoCabeceraInvalida = string.Empty;
            if (!this.ModoCapturaParaTraspaso) return true;
            bool esValido = true;
            // Poco a poco se van añadiendo nuevas comprobaciones.
            // Siempre hay que informar el MotivoCabeceraInvalida.
            if (this.ewgridDatos.Columns.Contains("cancelado") && Convert.ToBoolean(this.ewgridDatos[this.ewgridDatos.Columns["cancelado"].Index, indexRow].Value) == true)
            {
                this.MotivoCabeceraInvalida = "No se pueden seleccionar documentos cancelados.";
                esValido = false;
            }
            if (this.ewgridDatos.Columns.Contains("traspasado") && Convert.ToBoolean(this.ewgridDatos[this.ewgridDatos.Columns["traspasado"].Index, indexRow].Value) == true)
            {
                this.MotivoCabeceraInvalida = "No se pueden seleccionar documentos traspasados.";
                esValido = false;
            }
            return esValido;
        }
        /// <summary>
        /// Checks the line's own flags, the flags of the current header row, served units and kit
        /// component codes. Every check runs, and each failure overwrites the reason, so the last
        /// failing check decides the message. For example, a cancelled line with 2 served units
        /// reports the served-units message.
        /// </summary>
        private bool IsValidDetalle(int indexRow)
        {
            this.MotivoDetalleInvalido = string.Empty;
            if (!this.ModoCapturaParaTraspaso) return true;
            bool esValido = true;
            // Poco a poco se van añadiendo nuevas comprobaciones.
            // Siempre hay que informar el MotivoDetalleInvalido.
            if (this.ewgridDetalle.Columns.Contains("cancelado") && Convert.ToBoolean(this.ewgridDetalle[this.ewgridDetalle.Columns["cancelado"].Index, indexRow].Value) == true)
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar líneas canceladas.";
                esValido = false;
            }
            if (this.ewgridDatos.Columns.Contains("cancelado") && Convert.ToBoolean(this.ewgridDatos[this.ewgridDatos.Columns["cancelado"].Index, this.ewgridDatos.CurrentRow.Index].Value) == true)
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar lineas que pertenecen a documentos cancelados.";
                esValido = false;
            }
            if (this.ewgridDetalle.Columns.Contains("traspasado") && Convert.ToBoolean(this.ewgridDetalle[this.ewgridDetalle.Columns["traspasado"].Index, indexRow].Value) == true)
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar líneas traspasadas.";
                esValido = false;
            }
            if (this.ewgridDatos.Columns.Contains("traspasado") && Convert.ToBoolean(this.ewgridDatos[this.ewgridDatos.Columns["traspasado"].Index, this.ewgridDatos.CurrentRow.Index].Value) == true)
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar lineas que pertenecen a documentos traspasados.";
                esValido = false;
            }
            // Any non-zero served quantity, positive or negative, blocks the line.
            if (this.ewgridDetalle.Columns.Contains("servidas") && Convert.ToDecimal(this.ewgridDetalle[this.ewgridDetalle.Columns["servidas"].Index, indexRow].Value) != 0)
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar líneas con unidades servidas.";
                esValido = false;
            }
            // The code is trimmed before the suffix test, so trailing padding does not hide a
            // component line.
            if (this.ewgridDetalle.Columns.Contains("escandal") && !string.IsNullOrWhiteSpace(Convert.ToString(this.ewgridDetalle[this.ewgridDetalle.Columns["escandal"].Index, indexRow].Value)) && Convert.ToString(this.ewgridDetalle[this.ewgridDetalle.Columns["escandal"].Index, indexRow].Value).TrimEnd().EndsWith("LIN"))
            {
                this.MotivoDetalleInvalido = "No se pueden seleccionar individualmente líneas de componentes.";// Los componentes de los escandallos son líneas de servicio y cuando se traspase el documento ya se añadiran los componentes.
                esValido = false;
            }
            return esValido;
        }

        /// <summary>
        /// Returns true for any row with a non-blank escandal code whose uppercase form does not
        /// end in TYC. The column check is done on ewgridDetalle, so the row passed in must come
        /// from that grid.
        /// </summary>
        private bool EsUnEscandallo(DataGridViewRow row)
        {
            if (this.ewgridDetalle.Columns.Contains("escandal") && !string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["escandal"].Value)))
            {
                if (Convert.ToString(row.Cells["escandal"].Value).ToUpper().EndsWith("TYC"))
                {
                    // Es un escandallo de los gestionados por el sistema y no debera marcarse explicitamente; lo marcara en automatico
                    // cualquiera de los componentes seleccionado tal y como pasa en factura de compra
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the code, compared in uppercase, starts or ends with AMP.
        /// </summary>
        private bool EsEscandalloDeDefinicionAmpliada(string tcEscandal)
        { return tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP"); }
        #endregion
        #region Grid de detalle
        /// <summary>
        /// Rebuilds the detail layout in this order: visibility of the optional columns, hidden
        /// internal columns, currency decimals, fill columns, numeric masks, fixed widths,
        /// autosize, column names, and an added traspasado column. The later steps assume the
        /// earlier ones have set visibility and widths.
        /// </summary>
        private void _Configurar_Grid_Detalle()
        {
            bool lAutoSizeOnlyDefinicion = false;
            #region Propiedades de las columnas
            // Ocultar campos
            if (this.ewgridDetalle.Columns.Contains("talla")) this.ewgridDetalle.Columns["talla"].Visible = _lColor;
            if (this.ewgridDetalle.Columns.Contains("color")) this.ewgridDetalle.Columns["color"].Visible = _lColor;
            if (this.ewgridDetalle.Columns.Contains("cajas")) this.ewgridDetalle.Columns["cajas"].Visible = _lCajas;
            if (this.ewgridDetalle.Columns.Contains("peso")) this.ewgridDetalle.Columns["peso"].Visible = _lPeso;
            // Only one description column is shown: nombre_articulo is hidden when definicion
            // exists, and otherwise it takes the Definición header.
            if (this.ewgridDetalle.Columns.Contains("nombre_articulo"))
            {
                if (this.ewgridDetalle.Columns.Contains("definicion"))
                    this.ewgridDetalle.Columns["nombre_articulo"].Visible = false;
                else
                    this.ewgridDetalle.Columns["nombre_articulo"].HeaderText = "Definición";
            }

            var lisColsOcultasDetalle = new List<string>() { "proveedor", "nombre_proveedor", "tipo_iva","preciodiv","importediv","importeiva","importepte","refercli","familia","subfamilia","cajaserv","pendientes",
                                                                "escandal", "linia" };
            // Cambiar la visiblidiad a oculto
            this.CambiarVisibilidadColumnas(lisColsOcultasDetalle, false, ref ewgridDetalle);
            // In capture mode the selection column must exist, because it is read by name without
            // a check.
            if (this.ModoCapturaParaTraspaso)
            {
                ewgridDetalle.Columns[_cNomColSeleccionar].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells ;//Ponemos de alguna manera la colmna ancha, tb puede ser all cells
            }
            #region Cambio de decimales con el Tx
            _ConfigurarGridDivisa(_ListadoDetalle, ref ewgridDetalle);
            #endregion
            #region Autosize de columnas
            if (ewgridDetalle.Columns.Contains("definicion"))
            {
                ewgridDetalle.Columns["definicion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridDetalle.Columns["definicion"].MinimumWidth = 80;
                // With a fill column present, the other columns are sized to their displayed cells
                // and the description column takes the remaining width.
                lAutoSizeOnlyDefinicion = true;
            }
            #region Decimales para numericos
            // Establecer la máscara de los decimales
            if (ewgridDetalle.Columns.Contains("nombre_articulo"))
            {
                ewgridDetalle.Columns["nombre_articulo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridDetalle.Columns["nombre_articulo"].MinimumWidth = 80;
                lAutoSizeOnlyDefinicion = true;
            }
            _ConfigurarColumnaNumerica("peso", _oMascaraPeso._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("unidades", _oMascaraUnidades._Mascara_Net, ref ewgridDetalle, _cDesUnidades);
            _ConfigurarColumnaNumerica("servidas", _oMascaraUnidades._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("precio", _oMascaraPrecio._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("dto1", _oMascaraPorcent._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("dto2", _oMascaraPorcent._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("importe", _oMascaraImport._Mascara_Net, ref ewgridDetalle);
            _ConfigurarColumnaNumerica("cajas", _oMascaraCajas._Mascara_Net, ref ewgridDetalle, _cDesCajas, false);
            #endregion
            // Cambiar anchos de ciertas columnas
            if (ewgridDetalle.Columns.Contains("documento"))
            {
                ewgridDetalle.Columns["documento"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ewgridDetalle.Columns["documento"].Width = 80;
            }

            // This mode is in effect while _Nombre_Columnas runs; the next statement then replaces
            // it with Fill when there are rows and DisplayedCells when the grid is empty.
            if (!lAutoSizeOnlyDefinicion)
                this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            else this.ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            _Nombre_Columnas(ref this.ewgridDetalle);
            // Hacer un autosize final para que ajuste los contenidos
            ewgridDetalle.AutoSizeColumnsMode = (ewgridDetalle.Rows.Count > 0) ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.DisplayedCells;

            // The added column maps the strings "0" and "1" to unchecked and checked. It is
            // inserted only right after servidas, so without a servidas column the grid has no
            // traspasado column and IsValidDetalle skips that check.
            if (!ewgridDetalle.Columns.Contains("traspasado"))
            {
                var dgvTraspasado = new DataGridViewCheckBoxColumn
                {
                    Name = "traspasado",
                    HeaderText = "Traspasado",
                    FalseValue = "0",
                    TrueValue = "1"
                };
                if (ewgridDetalle.Columns.Contains("servidas"))
                {
                    ewgridDetalle.Columns.Insert(ewgridDetalle.Columns["servidas"].Index + 1, dgvTraspasado);
                    ewgridDetalle.Columns["traspasado"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
            }

            ewgridDetalle.CellFormatting += new DataGridViewCellFormattingEventHandler(ExtensionesGrids.__Grid_CellFormatting);

            #endregion
            #endregion
        }

        /// <summary>
        /// Names that are not columns of the grid are skipped silently.
        /// </summary>
        private void CambiarVisibilidadColumnas(IEnumerable<string> tlisColumnas, bool tlVisible, ref ewgrid toGrid)
        {
            foreach (string lColumna in tlisColumnas)
            {
                if (toGrid.Columns.Contains(lColumna))
                {
                    toGrid.Columns[lColumna].Visible = tlVisible;
                }
            }
        }
        #endregion
        #region OnRefrescar
        /// <summary>
        /// Runs the base refresh first and then reloads the document data.
        /// </summary>
        protected override void OnRefrescarClick()
        {
            base.OnRefrescarClick();
            _Refrescar_Datos();
        }
        #endregion
        #region Otros eventos
        // -------------------------------------------------------------------
        private void EwgridDatos_SelectionChanged(object sender, EventArgs e)
        {
            // Uses the first selected row, or the current cell's row when no row is selected. The
            // detail grid reloads only when the document number differs from
            // _UltimoDocumentoSeleccionado, so moving between cells of the same document keeps the
            // detail grid and its marks.
            if (ewgridDatos.CurrentCell == null) return;

            int liFila = 0;
            string lcDocumento = "";
            if (ewgridDatos.SelectedRows.Count > 0)
            {
                liFila = ewgridDatos.SelectedRows[0].Index;
            }
            else
            {
                liFila = ewgridDatos.CurrentCell.RowIndex;
            }

            lcDocumento = ewgridDatos["Documento", liFila].Value.ToString();
            if (_UltimoDocumentoSeleccionado != lcDocumento)
            {
                _UltimoDocumentoSeleccionado = lcDocumento;
                _Refrescar_Detalle(lcDocumento);
            }
        }
        // -------------------------------------------------------------------
        private void EwgridDatos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In capture mode, a double click navigates to that row's document; otherwise it
            // behaves like the navigate button.
            if (ModoCapturaParaTraspaso)
            {
                NavegarDocumento(e.RowIndex);
                return;
            }
            BtNavegar_Click(null, null);
        }
        // -------------------------------------------------------------------
        private void LbDetalle_Click(object sender, EventArgs e)
        {
            // Each label collapses or restores one side of the split container, and its tooltip is
            // updated to match the new state.
            this.scDatos.Panel1Collapsed = !this.scDatos.Panel1Collapsed;
            this.toolTipEW.SetToolTip(this.lbDetalle, (this.scDatos.Panel1Collapsed ? "Minimizar" : "Maximizar") + " detalle");
        }
        // -------------------------------------------------------------------
        private void LbDocumentos_Click(object sender, EventArgs e)
        {
            this.scDatos.Panel2Collapsed = !this.scDatos.Panel2Collapsed;
            this.toolTipEW.SetToolTip(this.lbDocumentos, (this.scDatos.Panel2Collapsed ? "Minimizar" : "Maximizar") + " documentos");
        }
        // -------------------------------------------------------------------
        private void ScDatos_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 30-pixel dim gray vertical bar at the horizontal centre. For a 400 by 300
            // container it runs at x 200 from y 5 to y 290.
            SplitContainer oContainer = sender as SplitContainer;
            if (oContainer != null)
            {
                Pen pen = new Pen(Color.DimGray, 30);
                int y1 = 5;
                int y2 = oContainer.Height - 10;
                int x = oContainer.Width / 2;
                e.Graphics.DrawLine(pen, x, y1, x, y2);
            }
        }
        // -------------------------------------------------------------------
        protected virtual void BtNavegar_Click(object sender, EventArgs e)
        {
            #region Hay que realizar una seleccion multiple
            // For each marked row it builds a dictionary holding the fields the caller asked for,
            // in the order given. Fields that are not grid columns get null, so every result has
            // the same keys. The form then closes through the exit button.
            if (_lSeleccion_Multiple && _lis_Seleccion_Multiple_Campos != null && _lis_Seleccion_Multiple_Campos.Count > 0)
            {
                //Para cada registro seleccionado, los almacenamos en la lista de resultados
                foreach (DataGridViewRow ldgrRow in ewgridDatos.Rows.Cast<DataGridViewRow>().Where(ldgrRow => (bool)ldgrRow.Cells[_cNomColSeleccionar].Value))
                {
                    //Diccionario (claveCampo, valCampo) para un registro del grid
                    Dictionary<string, object> ldrecRegistroResultado = new Dictionary<string, object>();
                    int lie = 0;
                    //Cogemos cada campo que el llamador nos ha recibido para ver si existe el columna en el grid, y si
                    //es asi, copiamos el valor para ese registro.
                    foreach (string lcCampo in _lis_Seleccion_Multiple_Campos)
                    {
                        if (ewgridDatos.Columns.Contains(lcCampo))
                            ldrecRegistroResultado.Add(lcCampo, ewgridDatos[lcCampo, ldgrRow.Index].Value);
                        else
                            ldrecRegistroResultado.Add(lcCampo, null);
                        lie++;
                    }
                    //Cuando recorramos cada fila seleccionada del grid, la añadimos a la lista de resultados
                    _lis_Seleccion_Multiple_Resultados.Add(ldrecRegistroResultado);
                }
                //Debido a que es una selección múltiple, nos salimos simulando un click del boton salir
                btSalir1.PerformClick();
                return;
            }
            #endregion

            // With no current cell there is no row to navigate to, so the form stays open and
            // shows a message.
            if (this.ewgridDatos.CurrentCell == null)
            {
                this._MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            int index = this.ewgridDatos.CurrentCell.RowIndex;
            // Capture mode never fills _Numero or closes the form here; it navigates instead.
            if (this.ModoCapturaParaTraspaso)
            {
                NavegarDocumento(index);
                return;
            }
            _Numero = this.ewgridDatos["Documento", index].Value.ToString();
            // The invoice number comes from the Factura column when there is one. For
            // FacturasProveedor headers the document number itself is used, and in every other
            // case _Factura is left unchanged.
            if (this.ewgridDatos.Columns.Contains("Factura"))
            {
                _Factura = this.ewgridDatos["Factura", index].Value.ToString();
            }
            else if (this._Cabeceras is FacturasProveedor)
            {
                _Factura = _Numero;
            }

            // A blank document number leaves the form open.
            if (string.IsNullOrWhiteSpace(this._Numero))
            {
                return;
            }

            // The supplier is taken from the grid only when none is already set.
            if (string.IsNullOrWhiteSpace(this._Proveedor) && this.ewgridDatos.Columns.Contains("Proveedor"))
            {
                this._Proveedor = this.ewgridDatos["Proveedor", index].Value.ToString();
            }

            this.btSalir1.PerformClick();
        }
        /// <summary>
        /// Evento para la captura cuando la clase derivada no implementa el suyo propio.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btCapturar_Click(object sender, EventArgs e)
        { }
        // -------------------------------------------------------------------
        private void EwgridDetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

            // Rows that have a definicion but no tipo_iva are drawn with an italic Definicion cell
            // and blue text.
            var cDefinicion = ewgridDetalle.Columns.Contains("definicion") ? ewgridDetalle["definicion", e.RowIndex].Value.ToString() : string.Empty;
            var cTipoIVA = ewgridDetalle.Columns.Contains("tipo_iva") ? ewgridDetalle["tipo_iva", e.RowIndex].Value.ToString() : string.Empty;

            if (!string.IsNullOrWhiteSpace(cDefinicion) && string.IsNullOrWhiteSpace(cTipoIVA))
            {
                Font oFont = new Font(this.ewgridDetalle.DefaultCellStyle.Font, FontStyle.Italic);
                this.ewgridDetalle.Rows[e.RowIndex].Cells["Definicion"].Style.Font = oFont;
                this.ewgridDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
            }
        }
        #endregion
        #region Filtros por banderas
        /// <summary>
        /// These three methods show or hide the filter panels for transferred, cancelled and
        /// invoiced documents; each shows its panel by default.
        /// </summary>
        protected void _ShowTraspasados(bool tlShow = true)
        {
            this.panelTrasp.Visible = tlShow;
        }
        protected void _ShowCancelados(bool tlShow = true)
        {
            this.panelCancel.Visible = tlShow;
        }

        protected void _ShowFacturados(bool tlShow = true)
        {
            panelFacturados.Visible = tlShow;
        }

        /// <summary>
        /// Unchecking a radio also raises CheckedChanged, so only the newly checked one triggers a
        /// reload. Switching between two radios therefore refreshes once, and _lLastSelectedIndex
        /// is reset to 0 before the data is reloaded.
        /// </summary>
        private void Generic_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is ewradiobutton && (sender as ewradiobutton).Checked)
            {
                this._lLastSelectedIndex = 0;
                this._Refrescar_Datos();
            }
        }
        #endregion
        #region Divisa
        /// <summary>
        /// After the base class handles the currency change, the symbol label is refreshed to
        /// match.
        /// </summary>
        protected override void OnDivisaChanged()
        {
            base.OnDivisaChanged();
            this.ActualizarEtiquetaSimboloDivisa();
        }

        /// <summary>
        /// The symbol is shown only when filtering by currency and the chosen currency is not the
        /// company currency; otherwise the label is cleared.
        /// </summary>
        private void ActualizarEtiquetaSimboloDivisa()
        {
            if (this._FiltrarDivisa && !Divisa._EsDivisaEmpresa(this._Divisa))
                this.lblSimboloDivisa.Text = this._ObtenerSimboloDivisa();
            else
                this.lblSimboloDivisa.Text = "";
        }
        #endregion
        #region Captura de traspaso
        /// <summary>
        /// Does nothing in the designer. In capture mode it shows the capture panels, places the
        /// info panel 3 pixels below scDatos, relabels the exit button as Cancelar, styles the
        /// capture button, presets the filters and hides list and print. Otherwise it hides the
        /// panels and restores the Salir label.
        /// </summary>
        private void InicializarModoCapturaParaTraspaso()
        {
            if (DesignMode)
                return;

            if (this.ModoCapturaParaTraspaso)
            {
                this.PanelCapturaParaTraspaso.Visible = true;
                PanelCapturaParaTraspasoInfo.Visible = true;
                PanelCapturaParaTraspasoInfo.Location = new Point(PanelCapturaParaTraspasoInfo.Location.X, scDatos.Location.Y + scDatos.Height + 3);
                // BtNavegar_Click tests multiple selection before capture mode, so turning it off
                // makes the navigate button reach NavegarDocumento.
                this._lSeleccion_Multiple = false;
                this.btSalir1.Text = "&Cancelar";
                this.btSalir1.Size = new Size(120, this.btSalir1.Height);
                if (!this.DesignMode)
                {
                    this.btCapturarParaTraspaso._PropiedadesDeEstilos = new ewbuttonEstilosBase(btCapturarParaTraspaso, "", "brinoria.objetos.ewbutton");
                    this.btCapturarParaTraspaso._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
                }

                rbTrasp1.Checked = true; // Principalmente para que no se muestren los cancelados

                if (!LosDocumentosOrigenSonDepositos())// Solo habrá que traspasar facturados si se trata de un deposito y se quiere captura para sus documentos.
                    rbCancel1.Checked = true;//Y tambien los No facturados

                btListar.Visible = false;
                btImprimir1.Visible = false;
            }
            else
            {
                this.PanelCapturaParaTraspaso.Visible = false;
                PanelCapturaParaTraspasoInfo.Visible = false;
                this.btSalir1.Text = "&Salir";
                this.btSalir1.Size = new Size(120, this.btSalir1.Height);
            }
        }
        #endregion
}
}
