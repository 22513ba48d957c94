/*
 * Dialog for editing the default "from" and "to" filter values of the additional fields held by a
 * CamposAdicionalesParaListados object, shown as one grid row per filter. The Load handler wires
 * the grid, combobox and button events, then builds fixed columns bound to FiltroCampoAdicional
 * properties and binds the grid to GetFiltros(). A click in Desde or Hasta either opens a floating
 * combobox of allowed values or swaps the row's cells for calendar or numeric up-down cells,
 * chosen by the row's Tipo. CellValueChanged copies each edit into the hidden assigned columns and
 * keeps from no greater than to. Accept calls MementoSave and Cancel calls MementoRestore on the
 * business object, so it must be set before either button is clicked.
 */
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario destinado a establecer las opciones por defecto del diseño seleccionado.
    /// </summary>
    public class frmOpcionesDefectoCamposAdic : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Campos adicionales para el listado.
        /// </summary>
        private CamposAdicionalesParaListados _oCampos;

        /// <summary>
        /// Mensaje para establecer la altura de los elementos del combobox.
        /// </summary>
        private const int CB_SETITEMHEIGHT = 339;

        private System.ComponentModel.IContainer components = null;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewPanelTitulo ewPanelTitulo2;
        private ewToolTip ewToolTipCamposAdicionales;
        private ewpanel ewpanel1;
        private ewgrid ewgridCamposAdicionales;
        /// <summary>
        /// Combobox added to the grid's own Controls by InitializeComponent, so its Top and Left
        /// are grid coordinates; CellClick moves it over the clicked cell and LostFocus hides it
        /// again.
        /// </summary>
        private ewcombobox ewcmbValores;
        /// <summary>
        /// "Select all" box; its CheckedChanged handler writes the same selection state into every
        /// grid row.
        /// </summary>
        private CheckBox chkSeleccion;

        /// <summary>
        /// Native SendMessage, called only by SetComboBoxHeight to send CB_SETITEMHEIGHT to the
        /// combobox window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Obtiene los items, los campos cargados para el listado.
        /// </summary>
        public IEnumerable<brinoria.listados.Clases.CamposAdicionalesParaListados.FiltroCampoAdicional> Items
        {
            get
            {
                // Reads straight from the business object, so it throws NullReferenceException
                // when no object was passed to the constructor or set through _Negocio.
                return this._oCampos.GetFiltros();
            }
        }

        /// <summary>
        /// Same backing field the second constructor fills; _LoadData reads it during Load, so it
        /// can still be assigned after construction as long as that happens before the form is
        /// shown.
        /// </summary>
        public CamposAdicionalesParaListados _Negocio
        {
            get
            {
                return _oCampos;
            }
            set
            {
                this._oCampos = value;
            }
        }

        /// <summary>
        /// Establece la altura del combobox.
        /// </summary>
        /// <param name="comboBoxHandle">Indicador del combobox.</param>
        /// <param name="comboBoxDesiredHeight">Indicador de altura deseada.</param>
        private void SetComboBoxHeight(IntPtr comboBoxHandle, int comboBoxDesiredHeight)
        {
            // For CB_SETITEMHEIGHT a wParam of -1 targets the selection field of the combobox
            // rather than the list items, so this sets the height of the visible box to the given
            // pixels.
            SendMessage(comboBoxHandle, CB_SETITEMHEIGHT, -1, comboBoxDesiredHeight);
        }

        /// <summary>
        /// Inicializa los componentes de la pantalla.
        /// </summary>
        public frmOpcionesDefectoCamposAdic()
        {
            InitializeComponent();

            // Clears any accept button the base dialog may set, so Enter pressed while editing
            // grid cells is not routed to a dialog button.
            this.AcceptButton = null;
        }

        public frmOpcionesDefectoCamposAdic(CamposAdicionalesParaListados negocio)
            : this()
        {
            // Assigned after the chained constructor has built the controls; nothing is loaded
            // here because data binding waits for the Load event.
            _oCampos = negocio;
        }

        /// <summary>
        /// Establece los eventos de controles iniciales y datos.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void frmOpcionesDefectoCamposAdic_Load(object sender, EventArgs e)
        {
            // Handlers are attached here rather than in the constructor, so they only start
            // reacting once the form is loading and the grid columns are about to be built.
            chkSeleccion.CheckedChanged += new EventHandler(this.ChkSeleccion_CheckedChanged);
            ewgridCamposAdicionales.CellClick += new DataGridViewCellEventHandler(this.EwCamposAdic_CellClick);
            ewgridCamposAdicionales.CellValueChanged += new DataGridViewCellEventHandler(this.EwCamposAdic_CellValueChanged);
            ewgridCamposAdicionales.DataError += new DataGridViewDataErrorEventHandler(this.ewGrid_DataError);
            ewgridCamposAdicionales.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.ewGrid_DataBindingComplete);
            ewcmbValores.LostFocus += new EventHandler(this.EwcmbValores_LostFocus);
            ewcmbValores.SelectedValueChanged += new EventHandler(this.EwcmbValores_SelectedValueChanged);
            // The value combobox stays hidden until a click on a Desde or Hasta cell that has a
            // list of values shows it.
            ewcmbValores.Visible = false;

            chkSeleccion.Visible = true;
            chkSeleccion.Enabled = true;

            btDocCancelar1.Click += new EventHandler(this.EventoCancelar_Click);
            btDocAceptar1.Click += new EventHandler(this.EventoAceptar_Click);

            // Runs last, after DataBindingComplete is wired, so the binding done inside _LoadData
            // already hides the rows whose filters are not shown in filters.
            _LoadData();
        }

        /// <summary>
        /// Edición iniciada de una celda de la tabla.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ewGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow toRow = this.ewgridCamposAdicionales.Rows[e.RowIndex];
            var loFiltro = (CamposAdicionalesParaListados.FiltroCampoAdicional)toRow.DataBoundItem;
            var loValoresPosibles = loFiltro._ValoresDefecto;
            string lcValorExistente;

            // Only the Desde and Hasta columns get a drop-down list; any other column keeps its
            // own editor.
            if (e.ColumnIndex != this.ewgridCamposAdicionales.Columns["Desde"].Index && e.ColumnIndex != this.ewgridCamposAdicionales.Columns["Hasta"].Index)
            {
                return;
            }

            // Types L and D, and fields without default values, keep the editor chosen by
            // CellClick instead of a list.
            if (loFiltro.Tipo == "L" || loFiltro.Tipo == "D" || loValoresPosibles._Items.Count == 0)
            {
                return;
            }

            // The cast only succeeds when the cell was already replaced by a combobox cell,
            // because _LoadData creates Desde and Hasta as text box columns.
            DataGridViewComboBoxCell loComboBoxCell = (DataGridViewComboBoxCell)toRow.Cells[e.ColumnIndex];

            // The list is rebuilt on each edit: a blank first entry so the user can pick nothing,
            // then each default value trimmed.
            loComboBoxCell.Items.Clear();

            loComboBoxCell.Items.Add(string.Empty); /* Para que aparezca en blanco el combo, opcion por si se quiere el combo se cierre. */
            foreach (var loValor in loValoresPosibles._Items)
            {
                loComboBoxCell.Items.Add(loValor._Valor.Trim());
            }

            // Picks the value already assigned for the column being edited; it is preselected only
            // if it matches one of the trimmed items exactly, otherwise the cell keeps its current
            // value.
            lcValorExistente = e.ColumnIndex == this.ewgridCamposAdicionales.Columns["Desde"].Index ? loFiltro.DesdeAsignado : loFiltro.HastaAsignado;

            if (!string.IsNullOrEmpty(lcValorExistente))
            {
                if (loComboBoxCell.Items.Contains(lcValorExistente))
                {
                    loComboBoxCell.Value = lcValorExistente;
                }
            }

            loComboBoxCell.Style.Font = this.ewgridCamposAdicionales.Font; /* Para esta correcto el tipo de letar */
            loComboBoxCell.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Edición finalizada de una celda de la tabla.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ewGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string lcValor;

            DataGridViewRow toRow = this.ewgridCamposAdicionales.Rows[e.RowIndex];
            var loFiltro = (CamposAdicionalesParaListados.FiltroCampoAdicional)toRow.DataBoundItem;
            var loValoresPosibles = loFiltro._ValoresDefecto;

            if (e.ColumnIndex != this.ewgridCamposAdicionales.Columns["Desde"].Index && e.ColumnIndex != this.ewgridCamposAdicionales.Columns["Hasta"].Index)
            {
                return;
            }

            if (loFiltro.Tipo == "L" || loFiltro.Tipo == "D" || loValoresPosibles._Items.Count == 0)
            {
                return;
            }

            DataGridViewComboBoxCell loComboBoxCell = (DataGridViewComboBoxCell)toRow.Cells[e.ColumnIndex];

            // Convert.ToString turns a null cell value into an empty string, so an untouched cell
            // ends up with a single empty item.
            lcValor = Convert.ToString(loComboBoxCell.Value);

            // The item list is cut down to the chosen value and the value is set again, so the
            // cell shows only the selection and its value is still one of its items, which a
            // combobox cell needs to avoid a data error.
            loComboBoxCell.Items.Clear();

            loComboBoxCell.Items.Add(lcValor);

            toRow.Cells[e.ColumnIndex].Value = lcValor;
        }

        /// <summary>
        /// Se activa al finalizar de tareas relacionadas con la visualización de datos en el dataGridView.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ewGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Each bound row is shown or hidden from its filter's _MostrarEnFiltros flag after
            // every binding pass.
            foreach (DataGridViewRow toRow in this.ewgridCamposAdicionales.Rows)
            {
                var loFiltro = (CamposAdicionalesParaListados.FiltroCampoAdicional)toRow.DataBoundItem;

                // The grid does not allow hiding the row that holds the current cell, so the
                // current cell is cleared first when that row is about to be hidden.
                if (!loFiltro._MostrarEnFiltros && toRow == this.ewgridCamposAdicionales.CurrentRow)
                {
                    this.ewgridCamposAdicionales.CurrentCell = null;
                }

                toRow.Visible = loFiltro._MostrarEnFiltros;
            }
        }

        /// <summary>
        /// Restaura la celda del DataGridView a un elemento sin combo box.
        /// </summary>
        /// <param name="tcColumName">Nombre de la columna a cambiar.</param>
        /// <param name="loCampoFiltro">Clase de CampoFiltro sobre el cual se basa el DataGridView.</param>
        /// <param name="toRow">Fila del elemento a cambiar.</param>
        private void _ChangeColumne(string tcColumName, CamposAdicionalesParaListados.FiltroCampoAdicional loCampoFiltro, DataGridViewRow toRow)
        {
            string tcValor;

            // Builds a replacement combobox cell with no drop-down button drawn, holding a single
            // item taken from the filter's Desde or Hasta property; any column name other than
            // "Desde" takes Hasta.
            DataGridViewComboBoxCell loComboBoxCellCampo = new DataGridViewComboBoxCell();

            loComboBoxCellCampo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            tcValor = tcColumName == "Desde" ? loCampoFiltro.Desde : loCampoFiltro.Hasta;

            loComboBoxCellCampo.Items.Add(tcValor);
            loComboBoxCellCampo.Style.Font = this.ewgridCamposAdicionales.Font; /* Para esta correcto el tipo de letar */
            loComboBoxCellCampo.FlatStyle = FlatStyle.Flat;

            // The new cell replaces the existing one in the row; its value is only set when the
            // source text is non-empty, so an empty source leaves the cell blank.
            toRow.Cells[tcColumName] = loComboBoxCellCampo;

            if (!string.IsNullOrEmpty(tcValor))
            {
                toRow.Cells[tcColumName].Value = tcValor;
            }
        }

        /// <summary>
        /// Corrige errores en la celda actual de un DataGridView
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ewGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Any formatting, parsing or commit error in the grid is dropped here without
            // throwing, for example a text value stored into a cell whose column type was switched
            // to DateTime.
            e.ThrowException = false;
        }

        /// <summary>
        /// Carga los datos iniciales del dataGridView del fotnado.
        /// </summary>
        private void _LoadData()
        {
            // Columns are cleared and auto-generation is turned off so that only the columns
            // defined below appear, and running this again does not duplicate them.
            this.ewgridCamposAdicionales.Columns.Clear();
            this.ewgridCamposAdicionales.AutoGenerateColumns = false;
            this.ewgridCamposAdicionales.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            using (ewDataGridViewCheckBoxColumn loSelecCol = new ewDataGridViewCheckBoxColumn())
            {
                loSelecCol.Name = "Selec";
                loSelecCol.HeaderText = "Sel.";
                // The selection checkbox column is bound to Seleccionado and is the only editable
                // column besides Desde and Hasta.
                loSelecCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.Seleccionado);
                loSelecCol.Width = 80;
                loSelecCol.ValueType = typeof(bool);
                loSelecCol.ReadOnly = false;
                loSelecCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loSelecCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                ewgridCamposAdicionales.Columns.Add(loSelecCol);
            }

            using (ewDataGridViewTextBoxColumn loCodigoCol = new ewDataGridViewTextBoxColumn())
            {
                loCodigoCol.Name = "Codigo";
                loCodigoCol.HeaderText = "Codigo";
                loCodigoCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.Codigo);
                loCodigoCol.Width = 100;
                loCodigoCol.ValueType = typeof(string);
                loCodigoCol.ReadOnly = true;
                loCodigoCol.Visible = true;
                loCodigoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loCodigoCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                ewgridCamposAdicionales.Columns.Add(loCodigoCol);
            }

            using (ewDataGridViewTextBoxColumn loNombreCol = new ewDataGridViewTextBoxColumn())
            {
                loNombreCol.Name = "Nombre";
                loNombreCol.HeaderText = "Nombre";
                loNombreCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.Nombre);
                loNombreCol.Width = 600;
                loNombreCol.ValueType = typeof(string);
                loNombreCol.ReadOnly = true;
                loNombreCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loNombreCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCamposAdicionales.Columns.Add(loNombreCol);
            }

            using (ewDataGridViewTextBoxColumn loDesdeCol = new ewDataGridViewTextBoxColumn())
            {
                loDesdeCol.Name = "Desde";
                loDesdeCol.HeaderText = "Desde";
                // The visible Desde column is bound to DesdeAsignado, the same property as the
                // hidden DesdeAsignado column below; the handlers edit the visible cell and read
                // or write the hidden one.
                loDesdeCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.DesdeAsignado);
                loDesdeCol.Width = 200;
                loDesdeCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loDesdeCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loDesdeCol.ValueType = typeof(string);
                loDesdeCol.ReadOnly = false;
                ewgridCamposAdicionales.Columns.Add(loDesdeCol);
            }

            using (ewDataGridViewTextBoxColumn loHastaCol = new ewDataGridViewTextBoxColumn())
            {
                loHastaCol.Name = "Hasta";
                loHastaCol.HeaderText = "Hasta";
                // Hasta mirrors Desde: the visible column and the hidden HastaAsignado column are
                // both bound to HastaAsignado.
                loHastaCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.HastaAsignado);
                loHastaCol.Width = 200;
                loHastaCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loHastaCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loHastaCol.ValueType = typeof(string);
                loHastaCol.ReadOnly = false;
                ewgridCamposAdicionales.Columns.Add(loHastaCol);
            }

            using (ewDataGridViewTextBoxColumn loDesdeAsignadoCol = new ewDataGridViewTextBoxColumn())
            {
                loDesdeAsignadoCol.Name = "DesdeAsignado";
                loDesdeAsignadoCol.HeaderText = "DesdeAsignado";
                // Hidden copy of the assigned "from" value; CellClick and CellValueChanged read it
                // back as the current assigned text.
                loDesdeAsignadoCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.DesdeAsignado);
                loDesdeAsignadoCol.Width = 200;
                loDesdeAsignadoCol.ValueType = typeof(string);
                loDesdeAsignadoCol.ReadOnly = true;
                loDesdeAsignadoCol.Visible = false;
                loDesdeAsignadoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loDesdeAsignadoCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCamposAdicionales.Columns.Add(loDesdeAsignadoCol);
            }

            using (ewDataGridViewTextBoxColumn loHastaAsignadoCol = new ewDataGridViewTextBoxColumn())
            {
                loHastaAsignadoCol.Name = "HastaAsignado";
                loHastaAsignadoCol.HeaderText = "HastaAsignado";
                loHastaAsignadoCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.HastaAsignado);
                loHastaAsignadoCol.Width = 200;
                loHastaAsignadoCol.ValueType = typeof(string);
                loHastaAsignadoCol.ReadOnly = true;
                loHastaAsignadoCol.Visible = false;
                loHastaAsignadoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loHastaAsignadoCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCamposAdicionales.Columns.Add(loHastaAsignadoCol);
            }

            using (ewDataGridViewTextBoxColumn loTipoCol = new ewDataGridViewTextBoxColumn())
            {
                loTipoCol.Name = "Tipo";
                loTipoCol.HeaderText = "Tipo";
                // Hidden copy of the filter type; the click and value-changed handlers read it to
                // pick the editor and the comparison rules.
                loTipoCol.DataPropertyName = nameof(CamposAdicionalesParaListados.FiltroCampoAdicional.Tipo);
                loTipoCol.Width = 200;
                loTipoCol.ValueType = typeof(string);
                loTipoCol.ReadOnly = true;
                loTipoCol.Visible = false;
                loTipoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                loTipoCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridCamposAdicionales.Columns.Add(loTipoCol);
            }

            // Without a business object the grid keeps its columns but gets no rows, and the
            // select-all box is left as it is.
            if (_Negocio != null)
            {
                // Pintar si están todos seleccionados
                chkSeleccion.Checked = _Negocio.GetFiltros().All(f => f.Seleccionado);
                ewgridCamposAdicionales.DataSource = _Negocio.GetFiltros();
            }
        }

        /// <summary>
        /// Establece la acción a seguir si se pulsa sobre el botón Aceptar.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EventoAceptar_Click(object sender, EventArgs e)
        {
            // Edits go straight into the bound filter objects, so accepting only needs to record
            // their current state through MementoSave.
            _oCampos.MementoSave();
        }

        /// <summary>
        /// Establece la acción a seguir si se pulsa sobre el botón Cancelar.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EventoCancelar_Click(object sender, EventArgs e)
        {
            // Cancelling restores the state saved in the memento, undoing the edits the grid has
            // already written into the bound filters.
            _oCampos.MementoRestore();
        }

        /// <summary>
        /// Evento que tiene lugar cuando se hace click sobre la columna Selección.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void ChkSeleccion_CheckedChanged(object sender, EventArgs e)
        {
            // Does nothing when there is no current cell, for example an empty grid or after
            // DataBindingComplete has cleared the current cell.
            if (ewgridCamposAdicionales.CurrentCell != null)
            {
                ewgridCamposAdicionales.Rows[this.ewgridCamposAdicionales.CurrentCell.RowIndex].Cells["Selec"].Value = chkSeleccion.Checked;

                for (int i = 0; i < ewgridCamposAdicionales.RowCount; i++)
                {
                    this.ewgridCamposAdicionales["Selec", i].Value = chkSeleccion.Checked;
                    // Ticking the box makes the Desde and Hasta cells of every row read-only, and
                    // unticking makes them editable again.
                    this.ewgridCamposAdicionales["Desde", i].ReadOnly = chkSeleccion.Checked;
                    this.ewgridCamposAdicionales["Hasta", i].ReadOnly = chkSeleccion.Checked;

                    if (!chkSeleccion.Checked)
                    {
                        // Unticking resets the visible and hidden from/to values of every row to a
                        // single space; the other handlers trim values, so they treat it as empty.
                        this.ewgridCamposAdicionales["Desde", i].Value = " ";
                        this.ewgridCamposAdicionales["DesdeAsignado", i].Value = " ";
                        this.ewgridCamposAdicionales["Hasta", i].Value = " ";
                        this.ewgridCamposAdicionales["HastaAsignado", i].Value = " ";
                    }
                }
            }
        }

        /// <summary>
        /// Se activa cuando se ha hecho click sobre una celda del dataGridView
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwCamposAdic_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Control de errores, comprobar la fila (no se ha hecho click sobre un nombre de columna, entre otros errores.)
            if (e.RowIndex < 0)
            {
                return;
            }

            // Convert.ToString of the column name; negative column indexes are not expected here
            // because header clicks are filtered out by the row check above.
            string columnaActiva = Convert.ToString(ewgridCamposAdicionales.Columns[e.ColumnIndex].Name);
            var loFiltro = (CamposAdicionalesParaListados.FiltroCampoAdicional)ewgridCamposAdicionales.Rows[e.RowIndex].DataBoundItem;
            // The selection state is taken from the bound object, not from the cell, because the
            // cell may hold a value that has not been committed yet.
            bool lcSeleccionado = loFiltro.Seleccionado;
            // Convert.ToString turns null cell values into empty strings before trimming, so rows
            // that were never assigned give "".
            string tcValorDesdeAsignado = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["DesdeAsignado"].Value).ToString().Trim();
            string tcValorHastaAsignado = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["HastaAsignado"].Value).ToString().Trim();
            string tcTipo = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Tipo"].Value);
            string tcValor = string.Empty;

            // Control de Errores, además se permite revertir los cambios a través de la pantalla.
            switch (columnaActiva)
            {
                // Columna Selección
                case "Selec":
                    // The new state is the negation of the value currently in the Selec cell, and
                    // ActivarCamposGrid writes it back along with the Desde/Hasta read-only state.
                    lcSeleccionado = !Convert.ToBoolean(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Selec"].Value);
                    this.ActivarCamposGrid(lcSeleccionado, e.RowIndex);
                    return;

                // Si está seleccionado, activo las columnas desde/hasta
                case "Desde":
                case "Hasta":
                    break;

                default:
                    return;
            }

            // Evento exclusivo de las columnas Desde y Hasta.
            if (lcSeleccionado == false)
            {
                this.ActivarCamposGrid(true, e.RowIndex);
                return;
            }

            DataTable loDataTable;

            // Types other than L and D get a one-column "valor" table built from the default
            // values, starting with a blank row; with no default values the table stays empty and
            // the cell editors below are used instead.
            if (tcTipo != "L" && tcTipo != "D")
            {
                var loValoresPosibles = loFiltro._ValoresDefecto;
                loDataTable = new DataTable();
                if (loValoresPosibles.Count() > 0)
                {
                    loDataTable.Columns.Add("valor");

                    DataRow blankRow = loDataTable.NewRow();
                    blankRow["valor"] = string.Empty;
                    loDataTable.Rows.InsertAt(blankRow, 0);

                    foreach (var loValorDef in loValoresPosibles._Items)
                    {
                        var dataRow = loDataTable.NewRow();
                        dataRow["valor"] = loValorDef._Valor;
                        loDataTable.Rows.Add(dataRow);
                    }
                }
            }
            else
            {
                // For L and D the filter supplies its own table; the matching loop below reads its
                // "valor" column, so that table must contain one.
                loDataTable = loFiltro.ValoresPosibles();
            }

            // A list of values takes priority over the type-specific cell editors: when the table
            // has rows the combobox is shown and the method returns.
            if (loDataTable != null && loDataTable.Rows.Count > 0)
            {
                if (columnaActiva == "Desde")
                {
                    // The column is made read-only so the grid does not start its own editor under
                    // the combobox, and its Tag marks which column SelectedValueChanged must write
                    // to.
                    this.ewgridCamposAdicionales.Columns["Desde"].ReadOnly = true;
                    this.ewgridCamposAdicionales.Columns["Desde"].Tag = true;
                }
                else
                {
                    this.ewgridCamposAdicionales.Columns["Hasta"].ReadOnly = true;
                    this.ewgridCamposAdicionales.Columns["Hasta"].Tag = true;
                }

                // While the combobox is hidden, the SelectedValueChanged events raised by this
                // binding and by the preselection below are ignored by the handler's Visible
                // check; it is only made visible after positioning.
                ewcmbValores.DataSource = loDataTable;

                tcValor = columnaActiva == "Desde" ? tcValorDesdeAsignado : tcValorHastaAsignado;

                // Preselects the first row whose trimmed value equals the assigned value for the
                // clicked column; if none matches, the selection made by the binding is kept.
                for (int i = 0; i < loDataTable.Rows.Count; i++)
                {
                    if (Convert.ToString(loDataTable.Rows[i]["valor"]).ToString().Trim() == tcValor)
                    {
                        ewcmbValores.SelectedIndex = i;
                        break;
                    }
                }

                // Cell rectangle in grid coordinates. With the designer location of the grid at
                // (12, 39) the offsets below cancel out: a cell at (250, 40) gives Top 39 + 40 -
                // 39 = 40 and Left 12 + 250 - 12 = 250, which is where the combobox belongs
                // because it is a child of the grid.
                Rectangle toRectangle = ewgridCamposAdicionales.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

#pragma warning disable CS0618 // Type or member is obsolete
                ewcmbValores.Top = ewgridCamposAdicionales.Top + toRectangle.Top - 39;
                ewcmbValores.Left = ewgridCamposAdicionales.Left + toRectangle.Left - 12;
                ewcmbValores.Width = toRectangle.Width;
                ewcmbValores.Height = toRectangle.Height;
#pragma warning restore CS0618 // Type or member is obsolete
                ewcmbValores.DisplayMember = "valor";
                ewcmbValores.ValueMember = "valor";

                ewcmbValores.Visible = true;
                // The item height is set after the combobox is made visible; reading Handle
                // creates the window handle if it does not exist yet.
                this.SetComboBoxHeight(ewcmbValores.Handle, 19);
                ewcmbValores.Refresh();
                return;
            }

            if (columnaActiva == "Desde")
            {
                // Hay que restablecer tipo de datos de la datacell a textbox si es que existe valor posible seleccionado.
                // Que no se recupere el tipo por defecto, a pesar de haberlos seleccionado.
                if (this.ewgridCamposAdicionales.Columns["Desde"].ReadOnly)
                {
                    this.ewgridCamposAdicionales.Columns["Desde"].ReadOnly = false;
                }

                ewcmbValores.Visible = false;
                // Resetting the selection while the combobox is hidden does not write anything to
                // the grid, because the change handler ignores a hidden combobox.
                ewcmbValores.SelectedValue = string.Empty;

                /* Se utiliza una celda específica para embeber el calendario */
                if (tcTipo == "D")
                {
                    /* Modificado el tipo de datos de las columnas */
                    ewgridCamposAdicionales.Columns["Desde"].ValueType = typeof(DateTime);
                    // Changing ValueType affects the whole Desde and Hasta columns, not only this
                    // row; both cells of the row are replaced with calendar cells on every click.
                    ewgridCamposAdicionales.Columns["Hasta"].ValueType = typeof(DateTime);

                    CalendarCell calendarCellInicio = new CalendarCell();
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"] = calendarCellInicio;

                    CalendarCell calendarCellFin = new CalendarCell();
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"] = calendarCellFin;

                    if (String.IsNullOrEmpty(tcValorDesdeAsignado))
                    {
                        // With nothing assigned, the "from" cell starts at today's date formatted
                        // with EW_GLOBAL._CustomFormatDate; otherwise it shows the assigned text.
                        // The "to" cell of the new calendar pair is left without a value here.
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"].Value = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
                    }
                    else
                    {
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"].Value = tcValorDesdeAsignado;
                    }
                }
                else if ((tcTipo == "N" || tcTipo == "M") && this.ewgridCamposAdicionales.CurrentCell.GetType() != typeof(DataGridViewNumericUpDownCell))
                {
                    /* Se utiliza una celda específica para embeber un textbox que mantega solo números. */
                    DataGridViewNumericUpDownCell loNumericas1 = new DataGridViewNumericUpDownCell();
                    // Both cells of the row are replaced together, but only when the current cell
                    // is not already a numeric cell, so a second click does not rebuild the editor
                    // and lose what was typed.
                    DataGridViewNumericUpDownCell loNumericas2 = new DataGridViewNumericUpDownCell();

                    if (tcTipo == "N")
                    {
                        FormatearCeldaComoNumero(ref loNumericas1,loFiltro);
                        FormatearCeldaComoNumero(ref loNumericas2, loFiltro);
                    }

                    if (tcTipo == "M")
                    {
                        FormatearCeldaComoNumeroConDecimales(ref loNumericas1, loFiltro);
                        FormatearCeldaComoNumeroConDecimales(ref loNumericas2, loFiltro);
                    }

                    // Replacing cells drops their previous values, which is why the "from" value
                    // is written again right after.
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"] = loNumericas1;
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"] = loNumericas2;

                    if (String.IsNullOrEmpty(tcValorDesdeAsignado))
                    {
                        // setear valor anterior, porque se pierde el valor con el tema del desde/hasta
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"].Value = decimal.Zero;
                    }
                    else
                    {
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"].Value = tcValorDesdeAsignado;
                    }
                }
            }
            else    // Hasta
            {
                // The Hasta column is always released here, whichever editor follows.
                ewgridCamposAdicionales.Columns["Hasta"].ReadOnly = false;

                if (tcTipo == "D")
                {
                    // Modificado el tipo de datos de las columnas.
                    ewgridCamposAdicionales.Columns["Desde"].ValueType = typeof(DateTime);
                    ewgridCamposAdicionales.Columns["Hasta"].ValueType = typeof(DateTime);

                    CalendarCell calendarCellInicio = new CalendarCell();
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"] = calendarCellInicio;

                    CalendarCell calendarCellFin = new CalendarCell();
                    ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"] = calendarCellFin;

                    if (String.IsNullOrEmpty(tcValorHastaAsignado))
                    {
                        // Same as the Desde path: today's date when nothing is assigned, otherwise
                        // the assigned text, and only the "to" cell gets a value.
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"].Value = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
                    }
                    else
                    {
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"].Value = tcValorHastaAsignado;
                    }
                }
                else if (tcTipo == "N" || tcTipo == "M")
                {
                    // As in the Desde path, the numeric cells are only created when the current
                    // cell is not already numeric.
                    if (this.ewgridCamposAdicionales.CurrentCell.GetType() != typeof(DataGridViewNumericUpDownCell))
                    {
                        DataGridViewNumericUpDownCell loNumericas1 = new DataGridViewNumericUpDownCell();
                        DataGridViewNumericUpDownCell loNumericas2 = new DataGridViewNumericUpDownCell();

                        if (tcTipo == "N")
                        {
                            FormatearCeldaComoNumero(ref loNumericas1, loFiltro);
                            FormatearCeldaComoNumero(ref loNumericas2, loFiltro);
                        }

                        if (tcTipo == "M")
                        {
                            FormatearCeldaComoNumeroConDecimales(ref loNumericas1, loFiltro);
                            FormatearCeldaComoNumeroConDecimales(ref loNumericas2, loFiltro);
                        }

                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"] = loNumericas1;
                        ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"] = loNumericas2;

                        if (String.IsNullOrEmpty(tcValorHastaAsignado))
                        {
                            ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"].Value = decimal.Zero;
                        }
                        else
                        {
                            ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"].Value = tcValorHastaAsignado;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Limits a whole-number cell to Longitud digits. For Longitud 5, max = 10^5 - 1 = 99999
        /// and min = -(10^4 - 1) = -9999, one digit fewer to leave room for the minus sign.
        /// Longitud 12 gives 999999999999, which is clamped to Int32.MaxValue; the minimum is
        /// clamped to Int32.MinValue the same way.
        /// </summary>
        private void FormatearCeldaComoNumero(ref DataGridViewNumericUpDownCell celda,CamposAdicionalesParaListados.FiltroCampoAdicional campo)
        {
            // Cálculo del máximo
            decimal max = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(campo.Longitud))-1);

            // Controlar que no se pasa del máximo
            if (max.CompareTo(Int32.MaxValue) > 0)
            {
                max = Int32.MaxValue;
            }

            // Cálculo del mínimo
            decimal min = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(campo.Longitud - 1)) - 1) * (-1);

            // Controlar que no se pasa del mínimo
            if (min.CompareTo(Int32.MinValue) < 0)
            {
                min = Int32.MinValue;
            }
            celda.ThousandsSeparator = false;
            celda.Increment = 1;
            celda.DecimalPlaces = 0;
            celda.Maximum = max;
            celda.Minimum = min;

            celda.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Treats Longitud as integer digits plus two decimals plus a separator. For Longitud 8,
        /// max = 10^(8 - 3) - 1 = 99999 and min = -(10^(8 - 4) - 1) = -9999. Math.Max keeps the
        /// exponent at least 1, so any Longitud up to 4 gives a maximum of 9 and any up to 5 gives
        /// a minimum of -9.
        /// </summary>
        private void FormatearCeldaComoNumeroConDecimales(ref DataGridViewNumericUpDownCell celda, CamposAdicionalesParaListados.FiltroCampoAdicional campo)
        {
            // Sin indicar los decimales, ya que es el número de parte entera + decimal + 1 para separador de decimal
            decimal max = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(Math.Max(campo.Longitud - 3, 1))) - 1);

            // Controlar que no se pasa del máximo
            if (max.CompareTo(Int32.MaxValue) > 0)
            {
                max = Int32.MaxValue;
            }
            decimal min = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(Math.Max(campo.Longitud - 4, 1))) - 1) * (-1);

            // Controlar que no se pasa del mínimo
            if (min.CompareTo(Int32.MinValue) < 0)
            {
                min = Int32.MinValue;
            }
            celda.ThousandsSeparator = false;
            celda.Increment = 1;
            celda.DecimalPlaces = 2;
            celda.Maximum = max;
            celda.Minimum = min;

            celda.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        #region Eventos del Control

        /// <summary>
        /// Control de celda actualizado.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwCamposAdic_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes to the header row are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            var loFiltro = (CamposAdicionalesParaListados.FiltroCampoAdicional)ewgridCamposAdicionales.Rows[e.RowIndex].DataBoundItem;
            var lcColumns = Convert.ToString(ewgridCamposAdicionales.Columns[e.ColumnIndex].Name);
            // The hidden assigned values are read before this change is copied into them below.
            var lcValorDesdeAsignado = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["DesdeAsignado"].Value).ToString().Trim();
            var lcValorHastaAsignado = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["HastaAsignado"].Value).ToString().Trim();
            var lcTipo = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Tipo"].Value).ToString().Trim();
            var lcSeleccionado = Convert.ToString(ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Selec"].Value).ToString().Trim();  // No se usa 

            // Unselected rows are not synchronised; the flag comes from the bound object.
            if (!loFiltro.Seleccionado)
            {
                return;
            }

            // The comparison objects are built from the assigned text, the row type and the live
            // cell; their > operator decides whether "from" is greater than "to".
            compararObjeto calvorDesde = new compararObjeto(lcValorDesdeAsignado, lcTipo, ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Desde"]);
            compararObjeto calvorHasta = new compararObjeto(lcValorHastaAsignado, lcTipo, ewgridCamposAdicionales.Rows[e.RowIndex].Cells["Hasta"]);

            switch (lcColumns)
            {
                case "Desde":
                    // The new "from" text, trimmed, becomes the assigned "from" value.
                    this.ewgridCamposAdicionales.Rows[e.RowIndex].Cells["DesdeAsignado"].Value = Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim();

                    // Si el campo desde se hace vacio y el campo hasta no, hay que copiar exactamente el mismo campo por el hasta.
                    // Así como si el campo desde es mayor que el hasta y ambos son valores numéricos.
                    if (!string.IsNullOrEmpty(Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim()) && (string.IsNullOrEmpty(calvorHasta.ToString()) || calvorDesde > calvorHasta))
                    {
                        string valor = Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim();
                        this.ewgridCamposAdicionales.Rows[e.RowIndex].Cells["HastaAsignado"].Value = valor;
                    }

                    break;

                case "Hasta":
                    // The new "to" text, trimmed, becomes the assigned "to" value.
                    this.ewgridCamposAdicionales.Rows[e.RowIndex].Cells["HastaAsignado"].Value = Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim();

                    // Si el campo desde se hace vacio y el campo hasta no, hay que copiar exactamente el mismo campo por el desde.
                    if (String.IsNullOrEmpty(Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim()))
                    {
                        // Emptying "to" also empties the assigned "from" value, because valor is
                        // the same empty text.
                        string valor = Convert.ToString(ewgridCamposAdicionales.CurrentCell.Value).ToString().Trim();
                        this.ewgridCamposAdicionales.Rows[e.RowIndex].Cells["DesdeAsignado"].Value = valor;
                    }
                    else if (!string.IsNullOrEmpty(calvorDesde.ToString()) && !string.IsNullOrEmpty(calvorHasta.ToString().Trim()) && calvorDesde > calvorHasta)
                    {
                        // When both values are present and "from" is greater than the new "to",
                        // the user is warned and the assigned "from" is cleared while "to" is
                        // kept; for example, "from" 50 and a new "to" of 20 leaves only 20.
                        functions.FUNCTIONS._MessageBox(
                            "El valor inicial del filtro no puede ser mayor que el final.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true,
                            "");

                        this.ewgridCamposAdicionales.Rows[e.RowIndex].Cells["DesdeAsignado"].Value = "";
                        break;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Establece la conducta del combobox de Valores cuando se esta centro de la edición del campo.
        /// MessageBox fuera de las columnas para no se dispare mas de una vez cuando hay error.
        /// El objetivo principal en este caso seria eliminar el registro.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwcmbValores_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored while the combobox is hidden or has no selection, which covers the events
            // raised by binding and by resetting it.
            if (ewcmbValores.Visible && this.ewcmbValores.SelectedValue != null)
            {
                string lcValorCombo = Convert.ToString(ewcmbValores.SelectedValue);
                // The target column comes from the Tag set by CellClick: a non-null Desde Tag
                // means Desde, anything else means Hasta.
                var columnaActiva = ewgridCamposAdicionales.Columns["Desde"].Tag != null ? "Desde" : "Hasta";

                switch (columnaActiva)
                {
                    case "Desde":
                        this.ewgridCamposAdicionales.Rows[this.ewgridCamposAdicionales.CurrentCell.RowIndex].Cells["Desde"].Value = lcValorCombo.ToString().Trim();
                        // The marker is cleared after the write, so each Tag covers a single
                        // opening of the combobox.
                        this.ewgridCamposAdicionales.Columns["Desde"].Tag = null;

                        break;

                    case "Hasta":
                        this.ewgridCamposAdicionales.Rows[this.ewgridCamposAdicionales.CurrentCell.RowIndex].Cells["Hasta"].Value = lcValorCombo.ToString().Trim();
                        this.ewgridCamposAdicionales.Columns["Hasta"].Tag = null;

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gestión de Foco del control del combobox de valores.
        /// </summary>
        /// <param name="sender">Objeto origen del evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void EwcmbValores_LostFocus(object sender, EventArgs e)
        {
            // The data source is dropped before hiding, so the next click binds a fresh table, and
            // the hidden state makes SelectedValueChanged ignore further changes.
            this.ewcmbValores.DataSource = null;
            this.ewcmbValores.Visible = false;
        }

        /// <summary>
        /// Activa o desactiva los campos del grid
        /// </summary>
        /// <param name="seleccionado">Parametro que determina si desactivar o activar</param>
        /// <param name="rowIndex">Fila activa</param>
        private void ActivarCamposGrid(bool seleccionado, int rowIndex)
        {
            ewcmbValores.Visible = false;
            // Writes the flag into the current cell, which for a click in Selec is the clicked
            // checkbox cell.
            this.ewgridCamposAdicionales.CurrentCell.Value = seleccionado;
            // Applies to the whole Desde and Hasta columns, so selecting a row locks them for
            // every row until a later Desde/Hasta click releases them again.
            this.ewgridCamposAdicionales.Columns["Desde"].ReadOnly = seleccionado;
            this.ewgridCamposAdicionales.Columns["Hasta"].ReadOnly = seleccionado;

            // Por si existen valores anteriores pasar valores desde y hasta a string.empty.
            if (!string.IsNullOrEmpty(this.ewgridCamposAdicionales["Desde", rowIndex].Value.ToString().Trim()))
            {
                // Antes de establecer, reiniciar los valores del grid.
                this.SetValorFilaActual(rowIndex, "Desde", "");
                this.SetValorFilaActual(rowIndex, "DesdeAsignado", "");
            }

            if (!string.IsNullOrEmpty(this.ewgridCamposAdicionales["Hasta", rowIndex].Value.ToString().Trim()))
            {
                this.SetValorFilaActual(rowIndex, "Hasta", "");
                this.SetValorFilaActual(rowIndex, "HastaAsignado", "");
            }
        }

        /// <summary>
        /// Establece los valores por defecto de la fila del grid.
        /// </summary>
        /// <param name="rowIndex">Fila activa</param>
        /// <param name="nombreColumna">Nombre de la columna a la que se le va a establecer el nuevo valor</param>
        /// <param name="valor">Valor</param>
        private void SetValorFilaActual(int rowIndex, string nombreColumna, string valor)
        {
            // TrimEnd only strips trailing spaces; an empty string stays empty.
            this.ewgridCamposAdicionales[nombreColumna, rowIndex].Value = valor.TrimEnd();
        }

        /// <summary>
        /// Obtener valor de la fila del grid.
        /// </summary>
        /// <param name="rowIndex">Fila activa</param>
        /// <param name="nombreColumna">Nombre de la columna a la que se le va a establecer el nuevo valor</param>
        /// <returns>Valor de la celda de la columna</returns>
        private string GetValorFilaActual(int rowIndex, string nombreColumna)
        {
            // Returns the trimmed text of the cell; the cell value must not be null for ToString
            // to succeed.
            return this.ewgridCamposAdicionales[nombreColumna, rowIndex].Value.ToString().Trim();
        }

        #endregion Eventos del Control

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Designer-built layout: a single-column table panel holds the titled panel, which holds
        /// the grid and the select-all box; the value combobox is added to the grid's own Controls
        /// and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewPanelTitulo2 = new ewPanelTitulo();
            this.ewpanel1 = new ewpanel();
            this.ewgridCamposAdicionales = new ewgrid();
            this.ewcmbValores = new ewcombobox();
            this.chkSeleccion = new CheckBox();
            this.ewToolTipCamposAdicionales = new ewToolTip();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCamposAdicionales)).BeginInit();
            this.ewgridCamposAdicionales.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(721, 458);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new EventHandler(this.EventoCancelar_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new Point(510, 205);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(596, 458);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new EventHandler(this.EventoAceptar_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 1);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Microsoft Sans Serif", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new Size(853, 509);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.AutoSize = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo2._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new Size(853, 449);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Campos adicionales";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.AutoSize = true;
            this.ewPanelTitulo2.BackColor = SystemColors.Control;
            this.ewPanelTitulo2.Dock = DockStyle.Fill;
            this.ewPanelTitulo2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTitulo2.Location = new Point(0, 0);
            this.ewPanelTitulo2.Margin = new Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new Size(853, 449);
            this.ewPanelTitulo2.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewgridCamposAdicionales);
            this.ewpanel1.Controls.Add(this.chkSeleccion);
            this.ewpanel1.Dock = DockStyle.Fill;
            this.ewpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new Point(0, 0);
            this.ewpanel1.Margin = new Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new Padding(20, 57, 20, 28);
            this.ewpanel1.Size = new Size(853, 449);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewgridCamposAdicionales
            // 
            this.ewgridCamposAdicionales._BackgroundColor = SystemColors.Window;
            this.ewgridCamposAdicionales.AllowUserToAddRows = false;
            this.ewgridCamposAdicionales.AllowUserToDeleteRows = false;
            this.ewgridCamposAdicionales.BackgroundColor = SystemColors.Window;
            this.ewgridCamposAdicionales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridCamposAdicionales.Controls.Add(this.ewcmbValores);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridCamposAdicionales.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridCamposAdicionales.EnableHeadersVisualStyles = false;
            this.ewgridCamposAdicionales.Font = new Font("Segoe UI", 9.5F);
            this.ewgridCamposAdicionales.Location = new Point(12, 39);
            this.ewgridCamposAdicionales.Name = "ewCamposAdic";
            this.ewgridCamposAdicionales.RowHeadersVisible = false;
            this.ewgridCamposAdicionales.Size = new Size(828, 371);
            this.ewgridCamposAdicionales.TabIndex = 0;
            // 
            // ewcmbValores
            // 
            this.ewcmbValores._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbValores._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbValores.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbValores.FlatStyle = FlatStyle.Flat;
            this.ewcmbValores.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbValores.FormattingEnabled = true;
            this.ewcmbValores.Location = new Point(30, 56);
            this.ewcmbValores.Name = "ewcmbValores";
            this.ewcmbValores.Size = new Size(121, 25);
            this.ewcmbValores.TabIndex = 1;
            this.ewcmbValores.Visible = false;
            // 
            // chkSeleccion
            // 
            this.chkSeleccion.AutoSize = true;
            this.chkSeleccion.Location = new Point(13, 420);
            this.chkSeleccion.Name = "chkSeleccion";
            this.chkSeleccion.Size = new Size(125, 21);
            this.chkSeleccion.TabIndex = 6;
            this.chkSeleccion.Text = "Seleccionar todo";
            this.chkSeleccion.UseVisualStyleBackColor = true;
            // 
            // frmOpcionesDefectoCamposAdic
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(853, 509);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmOpcionesDefectoCamposAdic";
            this.Text = "Campos adicionales ";
            this.Load += new EventHandler(this.frmOpcionesDefectoCamposAdic_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCamposAdicionales)).EndInit();
            this.ewgridCamposAdicionales.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
