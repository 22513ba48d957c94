/*
 * Shows the rows of an ILibro in a grid and keeps the grid, the select-all checkbox and a message
 * row in step with that model. Assigning _Libro shows the environment label, the subchapter title
 * and, if there is one, the message with its icon. The constructor wires the grid and checkbox
 * handlers once, and CancelarSubscripcionEventos removes the same set on dispose and in
 * _CheckSeleccionarTodos. A change of current row raises _RowChange and saves the ILibro when
 * leaving a tracked row. RowEnter and CellFormatting together highlight the last entered row,
 * while CellBeginEdit and CellValidating gate editing of the cause columns and the registration
 * date.
 */
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Interficies;
using System.Linq;
using CallaBex.S50.Modelos.Clases;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class UserGridLibro : UserControl
    {
        /// <summary>
        /// Index of the last row passed to RowEnter; -1 means none yet, so the first real row
        /// always differs and triggers the repaint.
        /// </summary>
        private int lastFocusedRowIndex = -1;
        /// <summary>
        /// Background applied by CellFormatting to the cells of the last entered row, except in
        /// columns whose header contains "*".
        /// </summary>
        private Color _oColorFilaResaltada = Color.FromArgb(194, 245, 221);
        /// <summary>
        /// Row last reported through _RowChange; it stays null until the first row change, which is
        /// why the first entry into a row does not save the ILibro.
        /// </summary>
        private DataGridViewRow _dgvCurrentRow;
        /// <summary>
        /// Designer height of the message row (24), kept so ConfigurarMensaje can restore it after
        /// collapsing the row to zero.
        /// </summary>
        private float _nAltoFilaMensaje;

        #region Eventos
        public delegate void _RowChange_Handler(DataGridViewRow tdgvCurrentRow);
        public delegate void _ColChange_Handler(DataGridViewCell tdgvCurrentCel);
        public delegate void _SeleccionarTodos_Handler(bool tlChecked);
        /// <summary>
        /// Raised with the new current row whenever the current row differs from _dgvCurrentRow.
        /// </summary>
        public event _RowChange_Handler _RowChange;
        public event _ColChange_Handler _ColChange;
        /// <summary>
        /// Raised with the checkbox state before any row selection is changed.
        /// </summary>
        public event _SeleccionarTodos_Handler _SeleccionarTodos;
        #endregion

        public ewgrid _Grid
        {
            get { return gridLibro; }
        }

        private ILibro _oLibro;

        /// <summary>
        /// Hidden so the designer does not serialize the model into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILibro _Libro
        {
            get
            {
                return _oLibro;
            }
            set
            {
                // Assigning null only stores it; the label, title and message keep what the
                // previous ILibro set.
                _oLibro = value;
                if (_oLibro != null)
                {
                    if (_oLibro._Entorno == eEntornosModelos.EnvioPre)
                    {
                        // The label is only ever made visible here, never hidden again.
                        ewlabelEntorno.Visible = true;
                    }
                    ewPanelSubcapituloLibro._Titulo = _oLibro._Subcapitulo;
                    // Must run after _oLibro is stored, because ConfigurarMensaje reads it without
                    // a null check.
                    ConfigurarMensaje();
                }
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public UserGridLibro()
        {
            InitializeComponent();
            // Only valid after InitializeComponent, which creates the four RowStyles; index 1 is
            // the message row.
            _nAltoFilaMensaje = ewtLibro.RowStyles[1].Height;
            if (!DesignMode)
            {
                gridLibro._FiltrarPorColumna = true;
                // Overrides the designer's AutoSize header height.
                gridLibro.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                SubscripcionEventos();
            }
        }

        /// <summary>
        /// Subscripción a los eventos
        /// </summary>
        private void SubscripcionEventos()
        {
            // Each handler added here must also be removed in CancelarSubscripcionEventos;
            // removing with a new delegate works because delegates compare equal by target and
            // method.
            gridLibro.CellBeginEdit += new DataGridViewCellCancelEventHandler(GridLibro_CellBeginEdit);
            gridLibro.CellFormatting += new DataGridViewCellFormattingEventHandler(GridLibro_CellFormatting);
            gridLibro.CurrentCellChanged += new EventHandler(GridLibro_CurrentCellChanged);
            gridLibro.RowEnter += new DataGridViewCellEventHandler(GridLibro_RowEnter);
            ewcheckboxSeleccion.CheckedChanged += new EventHandler(EwcheckboxSeleccion_CheckedChanged);
            this.gridLibro.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridLibro_CellValidating);
        }

        /// <summary>
        /// Cancelación de subscripción a eventos
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            gridLibro.CellBeginEdit -= new DataGridViewCellCancelEventHandler(GridLibro_CellBeginEdit);
            gridLibro.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridLibro_CellFormatting);
            gridLibro.CurrentCellChanged -= new EventHandler(GridLibro_CurrentCellChanged);
            gridLibro.RowEnter -= new DataGridViewCellEventHandler(GridLibro_RowEnter);
            ewcheckboxSeleccion.CheckedChanged -= new EventHandler(EwcheckboxSeleccion_CheckedChanged);
            this.gridLibro.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridLibro_CellValidating);
        }
        /// <summary>
        /// Configura el panel del mensaje en caso de que lo haya
        /// </summary>
        private void ConfigurarMensaje()
        {
            // A message is shown only when it exists and its description has non-whitespace text;
            // otherwise the row collapses.
            if (_oLibro._Mensaje != null && !string.IsNullOrWhiteSpace(_oLibro._Mensaje._Descripcion))
            {
                this.ewlabelMensajeLibro.Text = _oLibro._Mensaje._Descripcion;
                // Restores the 26-pixel icon column before the row height is restored.
                this.ewtablelayoutpanelMensaje.ColumnStyles[0].Width = 26;
                ewtLibro.RowStyles[1].Height = _nAltoFilaMensaje;
                switch (_oLibro._Mensaje._Tipo)
                {
                    case brinoria.enumerations.TipoMensaje.Info:
                        this.ewpictureboxMensaje.Image = brinoria.images.Properties.Resources.info_16;
                        break;
                    case brinoria.enumerations.TipoMensaje.Warning:
                        this.ewpictureboxMensaje.Image = brinoria.images.Properties.Resources.warning_16;
                        break;
                    case brinoria.enumerations.TipoMensaje.Error:
                        this.ewpictureboxMensaje.Image = brinoria.images.Properties.Resources.error_warning_red_16;
                        break;
                    // Any other message type keeps whatever image the picture box already had.
                    default:
                        break;
                }
            }
            else
            {
                // With no message the message row is collapsed to zero height; the row is
                // restored to its initial height if a library with a message is assigned later.
                ewtLibro.RowStyles[1].Height = 0;
            }

        }

        /// <summary>
        /// EwcheckboxSeleccion_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwcheckboxSeleccion_CheckedChanged(object sender, EventArgs e)
        {

            bool llChecked = ewcheckboxSeleccion.Checked;
            if (_SeleccionarTodos != null)
            {
                _SeleccionarTodos(ewcheckboxSeleccion.Checked);
            }

            // When filtering hides rows, for example 4 visible of 10, the counts differ and the
            // change goes through grid cells so only visible rows are touched; otherwise the model
            // rows are set directly.
            if (gridLibro.Rows.GetRowCount(DataGridViewElementStates.Visible) != gridLibro.Rows.Count)
            {
                int lnIndice = 0;
                // Writing a cell moves CurrentCell, which fires CurrentCellChanged and may save
                // the ILibro; the original cell is put back afterwards.
                DataGridViewCell current = gridLibro.CurrentCell;

                // Walks the model rows in order; lnIndice is the grid row index, shared by
                // reference and advanced inside SeleccionarFilaGrid only for selectable rows.
                _oLibro._Filas.AsEnumerable().ToList().ForEach(f =>
                {

                    SeleccionarFilaGrid(f, ref lnIndice, llChecked);

                });
                if (current != gridLibro.CurrentCell)
                {
                    gridLibro.CurrentCell = current;
                }
            }
            else
            {
                // All rows visible: rows in an accepted state are skipped and the rest take the
                // checkbox state.
                _oLibro._Filas.AsEnumerable().Where(f => FilaSeleccionable(f)).ToList().ForEach(f => f._Seleccion = llChecked);
            }

            // Called after the rows are updated, with the same state passed to _SeleccionarTodos.
            _oLibro._SeleccionarTodos(ewcheckboxSeleccion.Checked );

            // Repaints the grid so the checkbox cells show the new values.
            gridLibro.Refresh();
        }

        /// <summary>
        /// Marca o desmarca en el grid la fila si es seleccionable y está visible
        /// </summary>
        /// <param name="toILibroFila">ILibroFila</param>
        /// <param name="tnIndice">indice del grid</param>
        /// <param name="tlChecked">estado del checkbox</param>
        private void SeleccionarFilaGrid(ILibroFila toILibroFila, ref int tnIndice, bool tlChecked)
        {
            // Rows that are not selectable neither change nor advance the grid index.
            if (FilaSeleccionable(toILibroFila))
            {

                // A hidden grid row still advances the index but its value is left unchanged.
                if (gridLibro.Rows[tnIndice].Visible)
                {
                    // Requires a grid column named "_Seleccion".
                    DataGridViewCell cell = gridLibro.Rows[tnIndice].Cells["_Seleccion"];
                    gridLibro.CurrentCell = cell;

                    cell.Value = tlChecked;
                }
                tnIndice += 1;


            }

        }

        /// <summary>
        /// comprueba si la fila es seleccionable o no
        /// </summary>
        /// <param name="toILibroFila">ILibroFila</param>
        /// <returns>si la fila es seleccionable</returns>
        private bool FilaSeleccionable(ILibroFila toILibroFila)
        {
            // Rows whose AEAT state is Aceptada or AceptadaConErrores cannot be selected or
            // deselected; every other state can.
            return toILibroFila._EstadoAEAT != EstadoAEATModelos.Aceptada && toILibroFila._EstadoAEAT != EstadoAEATModelos.AceptadaConErrores;
        }

        #region Events dataGridView
        /// <summary>
        /// Evento currentcellchanged
        /// </summary>
        /// <param name="sender">Objecto</param>
        /// <param name="e">Argumentos</param>
        private void GridLibro_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewRow tdgvCurrentRow = gridLibro.CurrentRow;
            DataGridViewCell tdgvCurrentCel = gridLibro.CurrentCell;

            // With no current row and no current cell, for example after the grid is emptied, no
            // event is raised and nothing is saved.
            if (gridLibro.CurrentRow == null && gridLibro.CurrentCell == null) return;

            if (!Equals(_dgvCurrentRow, tdgvCurrentRow))
            {
                if (_RowChange != null)
                {
                    _RowChange(tdgvCurrentRow);
                }
                if (_dgvCurrentRow != null)
                {
                    // Saves only when leaving a row seen before, so the first row entered after
                    // loading does not trigger a save.
                    _oLibro?._Save();
                }
                _dgvCurrentRow = tdgvCurrentRow;
            }
            // Raised on every current cell change, including moves within the same row.
            if (_ColChange != null)
            {
                _ColChange(tdgvCurrentCel);
            }
        }

        private void GridLibro_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Repeated RowEnter for the same row is ignored; invalidating the cells makes
            // CellFormatting repaint them with the highlight.
            if (lastFocusedRowIndex != e.RowIndex)
            {
                lastFocusedRowIndex = e.RowIndex;
                // Forzar repintado de la fila
                foreach (DataGridViewColumn column in gridLibro.Columns)
                {
                    if (!column.HeaderText.Contains("*")) {
                        // Cells of the previous row are not invalidated here; they return to the
                        // default colour when next formatted.
                        gridLibro.InvalidateCell(gridLibro[column.Index, e.RowIndex]);
                    }
                }
            }
        }
        /// <summary>
        /// Evento CellFormatting donde formateamos el estilo a nuestro gusto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridLibro_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                // Zero decimals are displayed empty: 0.00m equals Decimal.Zero, so it shows as "",
                // while 1.50m is left as is.
                if (e.Value.GetType() == typeof(decimal) && (decimal)e.Value == Decimal.Zero) e.Value = "";
            }

            // Each formatted cell restyles every non-"*" column of its row, not just itself.
            foreach (DataGridViewColumn column in gridLibro.Columns)
            {

                if (!column.HeaderText.Contains("*"))
                {
                    if (e.RowIndex == lastFocusedRowIndex)
                    {
                        gridLibro[column.Index, e.RowIndex].Style.BackColor = _oColorFilaResaltada;
                    } else if (gridLibro[column.Index, e.RowIndex].Style.BackColor != gridLibro.DefaultCellStyle.BackColor) {
                        // A cell is reset only when its own back colour differs from the grid
                        // default.
                        gridLibro[column.Index, e.RowIndex].Style.BackColor = gridLibro.DefaultCellStyle.BackColor;
                    }
                }
            }

        }

        private void GridLibro_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow tdgvCurrentRow = gridLibro.CurrentRow;
            DataGridViewCell tdgvCurrentCel = gridLibro.CurrentCell;

            if (tdgvCurrentRow == null || tdgvCurrentCel == null) return;

            // The bound item must be a DatosIVABase; any other type throws on the cast.
            DatosIVABase toRowIva = (DatosIVABase)(tdgvCurrentCel.OwningRow.DataBoundItem);

            string cellname = tdgvCurrentCel.OwningColumn.Name;

            // Canary cause is editable only when territory is "CA" and the operation type contains
            // "sujeta exenta"; territory "CA" with a type lacking that text cancels the edit.
            if (cellname == "_CausaOperacionSujetaCanarias")
            {
                if (toRowIva._Territorio != "CA" || !toRowIva._TipoOperacion.Contains("sujeta exenta"))
                {
                    e.Cancel = true;
                }
            }

            // Counterpart of the Canary check: editable only outside "CA" and for "sujeta exenta"
            // operations.
            if (cellname == "_CausaOperacionSujeta")
            {
                if (toRowIva._Territorio == "CA" || !toRowIva._TipoOperacion.Contains("sujeta exenta"))
                {
                    e.Cancel = true;
                }
            }

            // Editable only when the operation type contains "no sujeta"; the match is
            // case-sensitive.
            if (cellname == "_CausaOperacionNoSujeta")
            {
                if (!toRowIva._TipoOperacion.Contains("no sujeta"))
                {
                    e.Cancel = true;
                }
            }



        }

        private void GridLibro_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Header cells report negative indices and are not validated.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (((ewgrid)sender).Columns[e.ColumnIndex].Name == "_FechaRegistro")
            {
                string newValue = e.FormattedValue.ToString();

                if (string.IsNullOrWhiteSpace(newValue))
                {
                    // Cancelling keeps the user in the cell until a non-empty value is entered.
                    e.Cancel = true;

                    brinoria.functions.FUNCTIONS._MessageBox(
                        "La fecha de registro no puede quedar vacía.",
                        "Error de validación",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                }
                else
                {
                    DateTime fecha;
                    // TryParse uses the current culture, so accepted formats follow the machine's
                    // regional settings.
                    if (!DateTime.TryParse(newValue, out fecha))
                    {
                        e.Cancel = true;

                        brinoria.functions.FUNCTIONS._MessageBox(
                            "Formato de fecha no válido.",
                            "Error de validación",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
            }
        }

        #region publicos
        /// <summary>
        /// Checks the select-all box without running its handler, so no rows change and
        /// _SeleccionarTodos is not raised; all handlers are detached briefly while it is set.
        /// </summary>
        public void _CheckSeleccionarTodos()
        {
            if (!ewcheckboxSeleccion.Checked)
            {
                CancelarSubscripcionEventos();
                ewcheckboxSeleccion.Checked = true;
                SubscripcionEventos();
            }
        }

        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the handlers added in the constructor before the child controls are
                // disposed.
                CancelarSubscripcionEventos();
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
