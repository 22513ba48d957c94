/*
 * Lets the user pick which serial numbers of a sales line go into a transfer. Assigning _Linea
 * loads the line's series into _Series, and _UnidadesTraspaso sets how many units are wanted.
 * OnLoad checks both and closes the dialog if either is missing; otherwise it fills the grid,
 * pre-checks rows and sizes the window to the content. Every change in the "sel" column refreshes
 * the selected count shown beside the requested one. Accept copies the checked series codes into
 * _SeriesSeleccionadas and their count into _UnidadesSeleccionadas for the caller to read.
 */
using Microsoft.VisualBasic;
using brinoria.docventatpv;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
    public partial class frmTraspasoSeries : FormDialog
    {
        /// <summary>
        /// Index of the checkbox column, read by every handler. It stays at its default 0, which
        /// matches the "sel" column because _LoadGrid adds that column first; changing the column
        /// order means changing this value too.
        /// </summary>
        private int _IndexColumnaSel;
        private obveVanLinTPV _oLinea;
        /// <summary>
        /// Series of the current line, bound as the grid's DataSource. It is null when the line has
        /// none, which OnLoad treats as an error.
        /// </summary>
        public DataTable _Series;
        /// <summary>
        /// Series codes chosen by the user. _LoadGrid reads it to pre-check matching rows, and a
        /// non-empty list replaces the automatic marking. Accept overwrites it with the checked
        /// codes, so a caller can fill it before showing the form to restore an earlier choice.
        /// </summary>
        public List<string> _SeriesSeleccionadas = new List<string>();
        /// <summary>
        /// Number of units chosen. It equals the requested quantity until Accept overwrites it with
        /// the count of checked rows.
        /// </summary>
        public decimal _UnidadesSeleccionadas;
        private decimal _oUnidadesTraspaso;

        /// <summary>
        /// Display format for units, taken from the global mask dictionary and used for both totals
        /// at the bottom of the form.
        /// </summary>
        private ewbase.ewMascara loMascaraUnidades = new ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)));

        public obveVanLinTPV _Linea
        {
            get => _oLinea;
            set
            {
                // Clearing _Series first means a line without series leaves it null instead of
                // keeping the previous line's table.
                _Series = null;
                _oLinea = value;
                DataTable loSeries = new DataTable();
                // __Contiene_Series fills loSeries through the ref parameter; the table is kept
                // only when the call returns true.
                if (this._oLinea.__Contiene_Series(ref loSeries))
                    this._Series = loSeries;

            }
        }

        public decimal _UnidadesTraspaso
        {
            get => _oUnidadesTraspaso;
            set
            {
                _oUnidadesTraspaso = value;
                // Also resets the selected units to the same value, so a caller reading
                // _UnidadesSeleccionadas before Accept gets the requested quantity.
                _UnidadesSeleccionadas = value;
            }
        }

        #region constructores

        /// <summary>
        /// Leaves _Linea unset and the grid events unhooked, so OnLoad reports the missing line and
        /// closes the form.
        /// </summary>
        public frmTraspasoSeries()
        {
            InitializeComponent();
            _Pantalla = "TRASEREM";
        }

        public frmTraspasoSeries(obveVanLinTPV loLinea, decimal loUnidades)
        {
            InitializeComponent();
            _Pantalla = "TRASEREM";

            // The grid is wired up here but not filled until OnLoad, so the caller can still set
            // _SeriesSeleccionadas or the properties between construction and showing.
            ewgridResultados.__ReadOnly();
            ewgridResultados.AutoGenerateColumns = false;
            ewgridResultados.CellClick += ewgridResultados_CellClick;
            ewgridResultados.DataBindingComplete += ewgridResultados_DataBindingComplete;
            ewgridResultados.MouseDown += ewgridResultados_MouseDown;
            ewgridResultados.CellContentClick += ewgridResultados_CellContentClick;
            ewgridResultados.CellValueChanged += ewgridResultados_CellValueChanged;
            ewgridResultados.CellEnter += ewgridResultados_CellEnter;
            ewgridResultados.ReadOnly = false;
            _Linea = loLinea;
            _UnidadesTraspaso = loUnidades;
        }

        #endregion constructores

        /// <summary>
        /// Builds the two columns, binds _Series and checks the initial rows. Each column's
        /// DataPropertyName is set to its Name, so "sel" and "serie" map to the _Series columns of
        /// those names. Because AutoGenerateColumns is off, no other table columns appear.
        /// </summary>
        protected void _LoadGrid()
        {
            using (ewDataGridViewCheckBoxColumn loEmbColumn = new ewDataGridViewCheckBoxColumn())
            {
                loEmbColumn.Name = "sel";
                loEmbColumn.HeaderText = "Sel.";
                loEmbColumn.ValueType = typeof(bool);
                loEmbColumn.Visible = true;
                loEmbColumn._NoParar = true;
                loEmbColumn.Width = 50;
                loEmbColumn.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
                loEmbColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgridResultados.Columns.Add(loEmbColumn);
            }

            using (ewDataGridViewTextBoxColumn loEmbColumn = new ewDataGridViewTextBoxColumn())
            {
                loEmbColumn.Name = "serie";
                loEmbColumn.HeaderText = "Serie / Modelo";
                loEmbColumn.ValueType = typeof(string);
                loEmbColumn.Width = 500;
                loEmbColumn.Visible = true;
                loEmbColumn._NoParar = true;
                loEmbColumn.ReadOnly = true;
                loEmbColumn.ToolTipText = "Código de la serie";
                loEmbColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridResultados.Columns.Add(loEmbColumn);
            }

            ewgridResultados.DataSource = _Series;

            foreach (DataGridViewColumn loCol in ewgridResultados.Columns)
            {
                loCol.DataPropertyName = loCol.Name;
            }

            //Marcamos el checkbox de cada serie que ya estaba seleccionada
            if (_SeriesSeleccionadas.Count > 0)
            {
                foreach (DataGridViewRow loRow in ewgridResultados.Rows)
                {
                    foreach (string Item in _SeriesSeleccionadas)
                    {
                        // Both sides are trimmed, so padding differences between the stored list
                        // and the table still match. The inner loop stops at the first match.
                        if (Item.Trim() == loRow.Cells["serie"].Value.ToString().Trim())
                        {
                            loRow.Cells[_IndexColumnaSel].Value = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                //marcamos aquí las series hasta completar el correspondiente traspaso
                decimal loUnidadesMarcar = _UnidadesTraspaso;
                // Checks the first rows in grid order until the requested units run out, counting
                // one unit per row. For example, 3 units over 5 rows checks rows 0 to 2. With 2.5
                // units, three rows are checked, because the counter is still 0.5 when the third
                // row is reached.
                foreach (DataGridViewRow loRow in ewgridResultados.Rows)
                {
                    if (loUnidadesMarcar > 0)
                        loRow.Cells[_IndexColumnaSel].Value = true;
                    loUnidadesMarcar -= 1;
                }
            }

            // Shows the initial totals, and the refreshes paint the checks that were set in code.
            this.actualizaTotalTraspaso();
            ewgridResultados.Refresh();
            ewgridResultados.RefreshEdit();
        }

        /// <summary>
        /// Validation comes first: with no line or an empty series table, the form shows an error
        /// and closes before any control is filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bool lCorrecto = true;

            if (_Linea == null)
            {
                _MessageBox("Se ha declarado el objeto sin que se le haya asignado la linea del Documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                lCorrecto = false;
            }

            if (lCorrecto)
            {
                if (_Series == null || _Series.Rows.Count <= 0)
                {
                    _MessageBox("El documento de venta no contiene series.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    lCorrecto = false;
                }
            }

            if (!lCorrecto)
            {
                Close();
                return;
            }

            ewtbArticulo.Text = _Linea._Articulo;
            ewtbDefinicion.Text = _Linea._Definicion;

            _LoadGrid();

            // ItemClicked is subscribed here, once per load, through the grid's menu, which is
            // ctMenuStrip itself.
            ewgridResultados.ContextMenuStrip = ctMenuStrip;
            ewgridResultados.ContextMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;

            actualizaTotalTraspaso();

            // Resizing runs last because it measures the row heights of the filled grid.
            _ResizeForm();
        }

        /// <summary>
        /// Propocionamos la posibilidad de desplegar el menu contextual con el botón derecho del mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridResultados_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click on a data row makes it the only selected and current row before the
            // menu opens. Clicks on headers give RowIndex -1 and are ignored.
            if (e.Button == MouseButtons.Right)
            {
                var loHitTestInfo = ewgridResultados.HitTest(e.X, e.Y);
                if (loHitTestInfo.RowIndex >= 0)
                {
                    ewgridResultados.ClearSelection();
                    ewgridResultados.Rows[loHitTestInfo.RowIndex].Selected = true;
                    ewgridResultados.CurrentCell = ewgridResultados.Rows[loHitTestInfo.RowIndex].Cells[0];
                }
            }
        }

        /// <summary>
        /// Ponemos el botón de las opciones en la parte final del grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridResultados_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // DataBindingComplete can fire more than once, so the name check adds the OPCIONES
            // button column only the first time, placing it after the bound columns.
            if (ewgridResultados.Columns["OPCIONES"] == null)
            {
                DataGridViewButtonColumn loColumnaButton = new DataGridViewButtonColumn();
                loColumnaButton.Name = "OPCIONES";
                loColumnaButton.HeaderText = "Opciones";
                loColumnaButton.Text = "...";
                loColumnaButton.ToolTipText = "Opciones";
                loColumnaButton.DefaultCellStyle.Padding = new Padding(20, 1, 20, 1);
                loColumnaButton.DisplayIndex = ewgridResultados.Columns.Count + 1;
                loColumnaButton.Visible = true;
                loColumnaButton.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                loColumnaButton.UseColumnTextForButtonValue = true;
                loColumnaButton.ContextMenuStrip = ctMenuStrip;

                ewgridResultados.Columns.Insert(ewgridResultados.Columns.Count, loColumnaButton);
            }
        }

        /// <summary>
        /// Evento 1 para el commit del checkmaek al hacer clic sobre él.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridResultados_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Necesario para que funcione el evento "CellValueChanged"
            ewgridResultados.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void ewgridResultados_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a cell with the keyboard runs the same logic as a click, including the
            // read-only toggle and opening the menu on the OPCIONES column.
            ewgridResultados_CellClick(sender, e);
        }

        /// <summary>
        /// Esta función hace desplegar el menú contextual al darle a los 3 puntos del final. O el checkbox del principio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1 and are skipped.
            if (e.RowIndex >= 0)
            {
                // Esto es necesario porque sino, el evento de cambio de CHECKBOX luego no salta al hacerle click la primera vez
                ewgridResultados.Rows[e.RowIndex].ReadOnly = true;
                // After the whole row is locked, only the selection column unlocks it again, so
                // only the checkbox takes edits.
                if (e.ColumnIndex == _IndexColumnaSel)
                {
                    ewgridResultados.Rows[e.RowIndex].ReadOnly = false;
                }

                if (ewgridResultados.Columns[e.ColumnIndex].Name == "OPCIONES")
                {
                    // Cursor.Position is in screen coordinates. PointToClient converts it to grid
                    // coordinates, which Show expects relative to the grid, so the menu opens
                    // under the pointer.
                    System.Drawing.Point pointOnScreen = ewgridResultados.PointToClient(Cursor.Position);
                    ctMenuStrip.Show(ewgridResultados, pointOnScreen);
                }
            }
        }

        /// <summary>
        /// Este evento actualiza la cantidad seleccionada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewgridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header rows and cells set to null. Any other change recounts the totals,
            // including the bulk changes from the select-all handler.
            if (e.RowIndex >= 0 && ewgridResultados.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                this.actualizaTotalTraspaso();
        }

        /// <summary>
        /// Esta es la función que actualiza la cantidad seleccionada
        /// </summary>
        private void actualizaTotalTraspaso()
        {
            // Counts checked rows, with each row worth one unit. For example, with 3 requested
            // units and 2 checked rows, the boxes show 3 and 2 in the units format. The requested
            // figure is rewritten on every call but never changes here.
            decimal ldTotalSeleccion = 0;
            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                if (loRow.Cells[_IndexColumnaSel].Value != null && Convert.ToBoolean(loRow.Cells[_IndexColumnaSel].Value))
                {
                    ldTotalSeleccion += 1;
                }
            }

            ewtbTotalTraspaso.Text = _UnidadesTraspaso.ToString(loMascaraUnidades._Mascara_Net);
            ewtbTotalSeleccion.Text = ldTotalSeleccion.ToString(loMascaraUnidades._Mascara_Net);
        }

        /// <summary>
        /// Handler para hacer algo al clicar sobre el menú del grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Nos cargamos el menú cerrándolo.
            ctMenuStrip.Close();

            // Seleccionamos o deseleccionamos todos los elementos de la columna de checkboxes
            if (e.ClickedItem.Name == "tsmSelectAll")
            {
                // ewcbSelectAll is hidden in the designer and only holds the toggle state.
                // Flipping it runs its CheckedChanged handler, which checks or clears every row;
                // the item text then offers the opposite action.
                ewcbSelectAll.Checked = !ewcbSelectAll.Checked;
                if (ewcbSelectAll.Checked)
                    e.ClickedItem.Text = "Deseleccionar todas las líneas";
                else
                    e.ClickedItem.Text = "Seleccionar todas las líneas";
            }
        }

        /// <summary>
        /// Evento para cuando el checkbox ewcbSelectAll, del propio formulario, está clicado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewcheckbox2_CheckedChanged(object sender, EventArgs e)
        {
            // En caso afirmativo, corremos por todas las filas y las marcamos. En caso riro, las desmarcamos.
            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                // Each cell assignment raises CellValueChanged, so the selected total is
                // recomputed as the rows change.
                if (ewcbSelectAll.Checked)
                    loRow.Cells[_IndexColumnaSel].Value = true;
                else
                    loRow.Cells[_IndexColumnaSel].Value = false;
            }
            // EndEdit commits any cell still being edited, so it shows the new value.
            ewgridResultados.EndEdit();
        }

        private void _ResizeForm(int tnNumRegs = 25)
        {
            // Only grids with fewer than tnNumRegs rows shrink; larger ones keep the designer
            // height and scroll.
            if (ewgridResultados.Rows.Count < tnNumRegs)
            {
                int ln_AltoGridInicial = ewgridResultados.Height;
                int ln_AltoGrid = 0;
                foreach (DataGridViewRow r in ewgridResultados.Rows)
                {
                    ln_AltoGrid += r.Height;
                }
                ln_AltoGrid += ewgridResultados.ColumnHeadersHeight;
                int ln_AnchoGrid = ewgridResultados.Width;
                // The grid's client height becomes the sum of the row heights plus the header
                // height, with 2 pixels extra.
                ewgridResultados.ClientSize = new Size(ln_AnchoGrid, ln_AltoGrid + 2);

                // The form shrinks by the same amount as the grid. For example, take a 578-pixel
                // grid with 3 rows of 22 and a 23-pixel header: the client height becomes 91, and
                // a 768-pixel form becomes 768 - (578 - 91) = 281. Min and max are then locked to
                // that height, so the user cannot resize the form.
                int Alto = Height - (ln_AltoGridInicial - ewgridResultados.ClientSize.Height);
                this.MinimumSize = new Size(this.MinimumSize.Width, Alto);
                this.MaximumSize = this.MinimumSize;
                Height = Alto;
                CenterToScreen();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Rejects an empty selection; otherwise stores the checked codes and their count for
            // the caller.
            bool lHayALgunDatoSeleccionado = false;
            string lcMensajeValidar = "No ha seleccionado ningún registro para su traspaso.";

            //Ponemos un booleano a true en el caso de que alguna fila esté seleccionada
            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                if (loRow.Cells[_IndexColumnaSel].Value != null && (bool)loRow.Cells[_IndexColumnaSel].Value == true)
                {
                    lHayALgunDatoSeleccionado = true;
                    break;
                }
            }

            if (!lHayALgunDatoSeleccionado)
            {
                _MessageBox(lcMensajeValidar, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // Resetting DialogResult keeps the dialog open, so the user can still pick rows.
                DialogResult = DialogResult.None;
                return;
            }

            List<string> lRegistrosSeleccionados = new List<string>();
            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                if (loRow.Cells[_IndexColumnaSel].Value != null && Convert.ToBoolean(loRow.Cells[_IndexColumnaSel].Value) == true)
                {
                    // Codes are stored untrimmed, exactly as they appear in the grid; _LoadGrid
                    // trims both sides when it compares them later.
                    lRegistrosSeleccionados.Add(loRow.Cells["serie"].Value.ToString());
                }
            }
            _SeriesSeleccionadas = lRegistrosSeleccionados;
            // Each series is one unit, so the number of codes is the number of units.
            _UnidadesSeleccionadas = lRegistrosSeleccionados.Count;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancelling leaves _SeriesSeleccionadas and _UnidadesSeleccionadas untouched, because
            // only Accept writes them.
            DialogResult = DialogResult.None;
            this.Close();
        }
    }
}
