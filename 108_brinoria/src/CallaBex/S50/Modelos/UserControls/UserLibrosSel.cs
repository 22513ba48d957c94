/*
 * Lists the fiscal model's books in a grid so the user can tick which ones to select. Each book
 * becomes a LibroSelEnvio row in a BindingList that is bound to the grid. Assigning a new non-null
 * model to _ModeloFiscalLibros fills that list, builds the columns and attaches the grid event
 * handlers. _Anual must be set before that, because the list is filtered by it only at that
 * moment. When a tick is started on a row, or the header check is toggled, a book with zero
 * records is loaded on demand through the _LoadLibro event so its row count can be filled in.
 * Books that are still empty are unticked and, for a single-row edit, reported with a message.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserLibrosSel : UserControl
    {
        public UserLibrosSel()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Fixes the header height at run time, replacing the AutoSize mode that
                // InitializeComponent sets.
                gridLibro.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }
        }

        #region Variables privadas
        /// <summary>
        /// True lists only books whose presentation is Anual; false lists every other book. It is
        /// read in PopulateLibros and passed to each LibroSelEnvio, so changing it after the model
        /// is assigned does not refilter the rows.
        /// </summary>
        private bool _lAnual;
        private IModeloFiscalLibros _oModeloFiscalLibros;
        /// <summary>
        /// Data source of the grid; PopulateLibros only appends to it.
        /// </summary>
        private BindingList<LibroSelEnvio> _lstLibros = new BindingList<LibroSelEnvio>();
        #endregion Fin de Variables privadas

        #region Atributos públicos
        /// <summary>
        /// Hidden so that the designer does not serialize this flag into the code of the form
        /// hosting the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Anual
        {
            get => _lAnual;
            set => _lAnual = value;
        }

        public ewgrid _Grid 
        { 
            get => gridLibro; 
        }

        public IModeloFiscalLibros _ModeloFiscalLibros
        {
            get
            {
                return _oModeloFiscalLibros;
            }

            set
            {
                // Assigning the same model again, or null, does nothing and leaves the current
                // model and grid in place.
                if (_oModeloFiscalLibros != value)
                {
                    if (value != null)
                    {
                        _oModeloFiscalLibros = value;
                        // Each new model adds the columns and rows again, so a second different
                        // model doubles columns and rows. The previous handlers are unsubscribed
                        // before subscribing again.
                        ConfigurarGrid();
                        // Removing a handler that was never attached has no effect, so this pair
                        // also works on the first assignment.
                        CancelarSubscripcionEventos();
                        SubscripcionEventos();
                    }
                }
            }
        }
        #endregion Fin de Atributos públicos

        #region Métodos privados


        /// <summary>
        /// Subscribimos los eventos del grid
        /// </summary>
        private void SubscripcionEventos()
        {
            gridLibro.CellBeginEdit += GridLibro_CellBeginEdit;
            gridLibro._Event_ToggleSeleccionCheck += GridLibro__Event_ToggleSeleccionCheck;
        }

        /// <summary>
        /// Cancelamos la subscripción de los eventos
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            gridLibro.CellBeginEdit -= GridLibro_CellBeginEdit;
            gridLibro._Event_ToggleSeleccionCheck -= GridLibro__Event_ToggleSeleccionCheck;
        }

        /// <summary>
        /// Evento de selección o deselección de un libro en barra.
        /// </summary>
        /// <param name="tlEstado">Estado que indica si la celda a seleccionar.</param>
        private void GridLibro__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            // Moves focus off the check cell before the rows are read, so the grid is not left
            // stuck on that cell.
            FocusDescripcion();
            string lcMensajeValidacion = string.Empty;

            // Cells[0] is taken to be the "sel" column, which ConfigurarGrid adds first.
            // EditedFormattedValue reads the pending tick state rather than the committed value.
            for (int lnIndRow = 0; lnIndRow < gridLibro.Rows.Count; lnIndRow++)
            {
                DataGridViewCell cell = gridLibro.Rows[lnIndRow].Cells[0];
                LibroSelEnvio loFila = (LibroSelEnvio)cell.OwningRow.DataBoundItem;

                // For each ticked row with zero records, the book is loaded without showing a
                // message. A row whose load fills in records keeps its tick. For example, if the
                // load leaves a row at 0 records, that row is set back to false and its _Seleccion
                // is also cleared.
                if (cell != null && Convert.ToBoolean(cell.EditedFormattedValue) && loFila._Registros == 0 && !InformacionLibroCell(false, cell))
                {
                    cell.Value = false;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcMensajeValidacion))
            {
                FUNCTIONS._MessageBox(lcMensajeValidacion, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
            }
        }

        /// <summary>
        /// Default focus siempre a la descripción, evitamos el bloqueo que queda al posiconarnos en la celda check solo
        /// </summary>
        private void FocusDescripcion()
        {
            // Does nothing when there are no rows, no current cell, or the focus is already past
            // the first column.
            if (gridLibro.Rows.Count == 0 || gridLibro.CurrentCell == null ||
                gridLibro.CurrentCell.ColumnIndex > 0)
            {
                return;
            }
            gridLibro.Focus();
            // Cells[1] is the description column, or the territory column when the model has two
            // territories.
            gridLibro.CurrentCell = gridLibro.Rows[gridLibro.CurrentCell.RowIndex].Cells[1];
        }

        /// <summary>
        /// Evento de inicio de la edición de una celda del grid, le comentamos que realice la validación
        /// de que tenga información, para permitir la selección del libro
        /// </summary>
        /// <param name="sender">Control que lanza el evento.</param>
        /// <param name="e">Valor de celda editada.</param>
        private void GridLibro_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int lnIndice = e.ColumnIndex;
            int lnIndRow = e.RowIndex;
            // Only an edit of the "sel" column is validated; edits in any other column pass
            // through InformacionLibro as allowed.
            bool tlInformacionLibro = InformacionLibro(lnIndice);
            
            if (!tlInformacionLibro)
            {
                // Cancelling the edit stops the checkbox from changing, so an empty book cannot be
                // ticked by clicking it.
                e.Cancel = true;

                // En caso de que no tenga información hacemos uncheck al check de la columna de seleccionar
                if (lnIndRow >= 0) 
                {
                    DataGridViewCell cell = gridLibro.Rows[lnIndRow].Cells[0];

                    if (cell != null && Convert.ToBoolean(cell.EditedFormattedValue))
                    {
                        cell.Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Recupera la información del libro, con la finalidad de permitir o no la edición de la propiedad seleccionar.
        /// </summary>
        /// <param name="lnIndice">Indice de la columna.</param>
        /// <param name="tlMensajeValidacion">Valor booleano que indica si mostrar mensaje por pantalla.</param>
        /// <returns> Valor booleano que informa si podemos seleccionar la propiedad seleccionar.</returns>
        private bool InformacionLibro(int lnIndice, bool tlMensajeValidacion = true)
        {
            bool tlInformacionLibro = true;

            if (lnIndice >= 0 && gridLibro.Columns[lnIndice].Name == "sel")
            {
                // Validation is done against the current cell rather than the event's cell. When
                // that cell is already ticked, this edit unticks it, which never needs the book
                // loaded, so it is allowed straight away.
                if (gridLibro.CurrentCell == null || Convert.ToBoolean(gridLibro.CurrentCell.EditedFormattedValue))
                {
                    return true;
                }

                tlInformacionLibro = InformacionLibroCell(tlMensajeValidacion, gridLibro.CurrentCell);
            }

            return tlInformacionLibro;
        }

        /// <summary>
        /// Recupera la información del libro, con la finalidad de permitir o no la edición de la propiedad seleccionar.
        /// </summary>
        /// <param name="tlMensajeValidacion">Valor booleano que indica si mostrar mensaje por pantalla.</param>
        /// <param name="toCell">celda con la que operar.</param>
        /// <returns>Información de libro, true para correcto o false con error.</returns>
        private bool InformacionLibroCell(bool tlMensajeValidacion, DataGridViewCell toCell)
        {
            // Every row is bound to a LibroSelEnvio in _lstLibros, so the row's bound item is that
            // book entry.
            LibroSelEnvio loFila = (LibroSelEnvio)toCell.OwningRow.DataBoundItem;
            string lcMensajeValidacion = string.Empty;

            // Una vez pintado el contenido del libro se comprueba que tenga contenido o no
            if (string.IsNullOrWhiteSpace(lcMensajeValidacion))
            {
                // The load runs only when a handler is attached and no count is known yet. Books
                // that already have a record count are not loaded again.
                if (_LoadLibro != null && loFila._Registros == 0)
                {
                    _LoadLibro(loFila._Libro);
                    if (loFila._Libro._Filas != null)
                    {
                        // For example, if the handler fills _Filas with 12 entries, _Registros
                        // becomes 12 and later ticks of that row pass without loading. If _Filas
                        // stays null, the count stays at 0 and the book is treated as empty.
                        loFila._Registros = loFila._Libro._Filas.Count;
                    }
                }

                if (loFila._Registros == 0)
                {
                    lcMensajeValidacion = "El libro " + loFila._Libro._Titulo + " no tiene movimientos.";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcMensajeValidacion))
            {
                if (tlMensajeValidacion)
                {
                    FUNCTIONS._MessageBox(lcMensajeValidacion, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                }
                // Si el libro no tiene información hacemos un unckeck automatico
                loFila._Seleccion = false;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Configura el grid con los libros disponibles del modelo fiscal,
        /// añadiendo las columnas de selección, territorio (si hay doble territorio), libro, registros, entorno y versión.
        /// </summary>
        private void ConfigurarGrid()
        {
            // Poblamos la colección
            PopulateLibros();
            // Turning off automatic columns before binding means only the columns added below are
            // shown. Each column binds to a LibroSelEnvio property through its DataPropertyName.
            gridLibro.AutoGenerateColumns = false; 
            gridLibro.DataSource = _lstLibros;
            /* En primer lugar se completan las columnas del grid, los datos en función del tipo de envío. */
            using (ewDataGridViewCheckBoxColumn dataGridViewSel = new ewDataGridViewCheckBoxColumn())
            {
                dataGridViewSel._SelectionColumn = true;
                dataGridViewSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                // InformacionLibro compares against this name to recognize the selection column.
                // Adding it first keeps it at index 0, which the row loops rely on.
                dataGridViewSel.Name = "sel";
                dataGridViewSel.DataPropertyName = "_Seleccion";
                dataGridViewSel.HeaderText = "";
                dataGridViewSel.ToolTipText = "Seleccionar";
                dataGridViewSel.Width = 20;
                dataGridViewSel.ValueType = typeof(bool);
                dataGridViewSel.ReadOnly = false;
                dataGridViewSel.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                gridLibro.Columns.Add(dataGridViewSel);
            }

            // Convert.ToBoolean of a null flag is false, so without a model or flag the territory
            // column is left out.
            if (Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
            {
                using (ewDataGridViewTextBoxColumn dataGridViewSel = new ewDataGridViewTextBoxColumn())
                {
                    dataGridViewSel.Name = "territorio";
                    dataGridViewSel.DataPropertyName = "_Territorio";
                    dataGridViewSel.HeaderText = "Territorio";
                    dataGridViewSel.ValueType = typeof(string);
                    dataGridViewSel.Visible = true;
                    dataGridViewSel._NoParar = true;
                    dataGridViewSel.ToolTipText = "Territorio";
                    dataGridViewSel.Width = 80;
                    dataGridViewSel.ReadOnly = true;
                    gridLibro.Columns.Add(dataGridViewSel);
                }
            }

            using (ewDataGridViewTextBoxColumn dataGridViewSel = new ewDataGridViewTextBoxColumn())
            {
                dataGridViewSel.Name = "descripcion";
                dataGridViewSel.DataPropertyName = "_Titulo";
                dataGridViewSel.HeaderText = "Libro";
                dataGridViewSel.ValueType = typeof(string);
                dataGridViewSel.Visible = true;
                dataGridViewSel._NoParar = true;
                dataGridViewSel.ToolTipText = "Libro";
                dataGridViewSel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewSel.ReadOnly = true;
                gridLibro.Columns.Add(dataGridViewSel);
            }

            // Record count column, filled from _Registros once a book has been loaded.
            using (DataGridViewNumericUpDownColumn dataGridViewSel = new DataGridViewNumericUpDownColumn())
            {
                dataGridViewSel.Name = "registros";
                dataGridViewSel.DataPropertyName = "_Registros";
                dataGridViewSel.HeaderText = "Registros";
                dataGridViewSel.ValueType = typeof(decimal);
                dataGridViewSel.ToolTipText = "Número de registros";
                dataGridViewSel._NoParar = true;
                dataGridViewSel.Width = 100;
                dataGridViewSel.ReadOnly = true;
                gridLibro.Columns.Add(dataGridViewSel);
            }

            using (ewDataGridViewTextBoxColumn dataGridViewSel = new ewDataGridViewTextBoxColumn())
            {
                dataGridViewSel.Name = "entorno";
                dataGridViewSel.DataPropertyName = "_Entorno";
                dataGridViewSel.HeaderText = "Entorno";
                dataGridViewSel.ValueType = typeof(string);
                dataGridViewSel._NoParar = true;
                dataGridViewSel.ToolTipText = "Entorno";
                dataGridViewSel.Width = 80;
                dataGridViewSel.ReadOnly = true;
                gridLibro.Columns.Add(dataGridViewSel);
            }

            using (ewDataGridViewTextBoxColumn dataGridViewSel = new ewDataGridViewTextBoxColumn())
            {
                dataGridViewSel.Name = "version";
                dataGridViewSel.DataPropertyName = "_Version";
                dataGridViewSel.HeaderText = "Versión";
                dataGridViewSel.ValueType = typeof(string);
                dataGridViewSel._NoParar = true;
                dataGridViewSel.ToolTipText = "Versión";
                dataGridViewSel.Width = 80;
                dataGridViewSel.ReadOnly = true;
                gridLibro.Columns.Add(dataGridViewSel);
            }

            gridLibro.Focus();
        }

        /// <summary>
        /// Carga la informacion de los libros disponibles y la cantidad de registros que tiene en el ejercicio y periodo.
        /// </summary>
        private void PopulateLibros()
        {
            if (_oModeloFiscalLibros != null && _oModeloFiscalLibros._Libros != null && _oModeloFiscalLibros._Libros.Count > 0)
            {
                // With a single territory, each book that passes the filter is added once, with no
                // territory.
                if (!Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
                {
                    // A book is kept when "its presentation is Anual" equals _lAnual. With _lAnual
                    // false, every book whose presentation is anything other than Anual is listed.
                    _oModeloFiscalLibros._Libros.AsEnumerable()
                    .Where(libro => (libro._PresentacionLibro == TipoPresentacionLibro.Anual) == _lAnual)
                    .ToList().ForEach(libro => _lstLibros.Add(new LibroSelEnvio(libro, _lAnual)));
                }
                else
                {
                    // With two territories, every matching book is added twice: first all of them
                    // with the first territory's sigla, then all of them with the second. For
                    // example, 3 matching books give 6 rows.
                    _oModeloFiscalLibros._Libros.AsEnumerable()
                        .Where(libro => (libro._PresentacionLibro == TipoPresentacionLibro.Anual) == _lAnual)
                        .ToList().ForEach(libro => _lstLibros.Add(new LibroSelEnvio(libro, _lAnual, _ModeloFiscalLibros._Territorio._Sigla)));
                    _oModeloFiscalLibros._Libros.AsEnumerable()
                        .Where(libro => (libro._PresentacionLibro == TipoPresentacionLibro.Anual) == _lAnual)
                        .ToList().ForEach(libro => _lstLibros.Add(new LibroSelEnvio(libro, _lAnual, _ModeloFiscalLibros._Territorio2._Sigla)));
                }
            }
        }
        #endregion Fin de Métodos privados

        #region Eventos

        /// <summary>
        /// Delegado que define la firma del evento posicionarse en un libro del grid.
        /// </summary>
        /// <param name="toLibro">Libro.</param>
        public delegate void _LoadLibro_Handler(ILibro toLibro);

        /// <summary>
        /// Evento Posicionarse en un libro del grid.
        /// </summary>
        public event _LoadLibro_Handler _LoadLibro;
        #endregion

        #region Código generado por el Diseñador

        private IContainer components;
        private ewgrid gridLibro;
        private ewpanel panelTitulo;
        private ewPanelTitulo ewPaneTitulo;
        private ewtablelayoutpanel ewtLibro;

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the grid handlers and drops the model reference before the base control
            // disposes its children.
            if (disposing)
            {
                CancelarSubscripcionEventos();
                _oModeloFiscalLibros = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-column table: a 24-pixel title row holding the panel titled "Selección de
        /// libros", with the grid filling the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            gridLibro = new ewgrid();
            panelTitulo = new ewpanel();
            ewPaneTitulo = new ewPanelTitulo();
            ewtLibro = new ewtablelayoutpanel();
            ((ISupportInitialize)gridLibro).BeginInit();
            panelTitulo.SuspendLayout();
            ewPaneTitulo.SuspendLayout();
            ewtLibro.SuspendLayout();
            SuspendLayout();
            // 
            // gridLibro
            // 
            gridLibro._BackgroundColor = SystemColors.Window;
            gridLibro._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            gridLibro._DescripcionOpcional = null;
            gridLibro._EditMode = false;
            gridLibro._EsOpcionalConfigUser = false;
            gridLibro._PermitirConfigUser = false;
            gridLibro._UsuarioPermiteConfigUser = false;
            gridLibro.AllowUserToAddRows = false;
            gridLibro.AllowUserToDeleteRows = false;
            gridLibro.BackgroundColor = SystemColors.Window;
            gridLibro.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            gridLibro.DefaultCellStyle = dataGridViewCellStyle1;
            gridLibro.Dock = DockStyle.Fill;
            gridLibro.EnableHeadersVisualStyles = false;
            gridLibro.Font = new Font("Segoe UI", 9.5F);
            gridLibro.Location = new Point(6, 24);
            gridLibro.Margin = new Padding(6, 0, 10, 3);
            gridLibro.Name = "gridLibro";
            gridLibro.RowHeadersVisible = false;
            gridLibro.Size = new Size(938, 438);
            gridLibro.TabIndex = 3;
            // 
            // panelTitulo
            // 
            panelTitulo.Controls.Add(ewPaneTitulo);
            panelTitulo.Dock = DockStyle.Top;
            panelTitulo.Font = new Font("Segoe UI", 9.5F);
            panelTitulo.Location = new Point(1, 0);
            panelTitulo.Margin = new Padding(1, 0, 3, 0);
            panelTitulo.Name = "panelTitulo";
            panelTitulo.Size = new Size(950, 20);
            panelTitulo.TabIndex = 0;
            // 
            // ewPaneTitulo
            // 
            ewPaneTitulo._Panel.AllowDrop = true;
            ewPaneTitulo._Panel.Dock = DockStyle.Fill;
            ewPaneTitulo._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPaneTitulo._Panel.Location = new Point(0, 0);
            ewPaneTitulo._Panel.Margin = new Padding(4);
            ewPaneTitulo._Panel.Name = "_Panel";
            ewPaneTitulo._Panel.Size = new Size(950, 20);
            ewPaneTitulo._Panel.TabIndex = 1;
            ewPaneTitulo._Titulo = "Selección de libros";
            ewPaneTitulo.AllowDrop = true;
            ewPaneTitulo.BackColor = SystemColors.Control;
            ewPaneTitulo.Dock = DockStyle.Fill;
            ewPaneTitulo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPaneTitulo.Location = new Point(0, 0);
            ewPaneTitulo.Margin = new Padding(0);
            ewPaneTitulo.Name = "ewPaneTitulo";
            ewPaneTitulo.Size = new Size(950, 20);
            ewPaneTitulo.TabIndex = 0;
            ewPaneTitulo.TabStop = false;
            // 
            // ewtLibro
            // 
            ewtLibro.ColumnCount = 1;
            ewtLibro.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtLibro.Controls.Add(panelTitulo, 0, 0);
            ewtLibro.Controls.Add(gridLibro, 0, 1);
            ewtLibro.Dock = DockStyle.Fill;
            ewtLibro.Font = new Font("Segoe UI", 9.5F);
            ewtLibro.Location = new Point(0, 0);
            ewtLibro.Margin = new Padding(3, 3, 8, 3);
            ewtLibro.Name = "ewtLibro";
            ewtLibro.RowCount = 2;
            ewtLibro.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            ewtLibro.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtLibro.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            ewtLibro.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            ewtLibro.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            ewtLibro.Size = new Size(954, 465);
            ewtLibro.TabIndex = 3;
            // 
            // UserLibrosSel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtLibro);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "UserLibrosSel";
            Size = new Size(954, 465);
            ((ISupportInitialize)gridLibro).EndInit();
            panelTitulo.ResumeLayout(false);
            ewPaneTitulo.ResumeLayout(false);
            ewtLibro.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
