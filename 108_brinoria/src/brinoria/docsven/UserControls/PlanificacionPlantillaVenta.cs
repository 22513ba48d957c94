/*
 * Shows a sales template's planning lines in a Mantegrid and lets the user add planned dates,
 * generate documents for pending lines through a report listing, open the documents or notices
 * behind a line, and delete lines or their generated documents. Assigning _PlantillaVenta runs
 * _Binding, which rebuilds the grid columns with the grid events detached, binds the template's
 * _Planificacion BindingList and paints eye icons from hidden flag columns. The public
 * planificadas and realizadas lists are shared scratch state: ObtenerLineasSeleccionadas fills
 * them from the checked rows, or the current row, and the two delete handlers clear them first and
 * then consume them. Adding and deleting are gated on the template's maintenance state through
 * ComprobarEstado, and _BloquearControles enables the buttons from that same state.
 */
using brinoria.docsven.Clases;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.perfiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using brinoria.objetos.UserControls;

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Handlers such as the new-row event and the button clicks dereference the _oPlantillaVenta
    /// field directly instead of the lazy property, so a template should be assigned through
    /// _PlantillaVenta before the user can act on the grid.
    /// </summary>
    public class PlanificacionPlantillaVenta : UserControl
    {
        #region Private Attributes

        /// <summary>
        /// Read once when the control is created; ewbuttonDocumentos_Click uses it to shift the
        /// document type index it passes to the report.
        /// </summary>
        private bool EsAsesorContable = ((EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable));
        /// <summary>
        /// Read once at construction from the global variable; when false, document types of 4 or
        /// more are shifted down by one in ewbuttonDocumentos_Click.
        /// </summary>
        private bool TrabajaConDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));
        //lista de linea de planifiaciones planificadas
        public List<clsPlanificacionPlantillaVenta> planificadas = new List<clsPlanificacionPlantillaVenta>();
        //lista de linea de planifiaciones realizadas
        public List<clsPlanificacionPlantillaVenta> realizadas = new List<clsPlanificacionPlantillaVenta>();
        /// <summary>
        /// Start and end of the working period, both read once at construction; CellEndEdit rejects
        /// planned dates outside this inclusive range, so a period changed later is not seen by an
        /// existing control.
        /// </summary>
        DateTime loFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime loFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// Text of the planned date captured in CellBeginEdit, written back by CellEndEdit when the
        /// new date falls outside the period.
        /// </summary>
        private String _CellOldVal = "";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its Enabled state also acts as a mode switch: the sel checkbox toggles only while it is
        /// enabled, and a planned date becomes editable only while it is disabled.
        /// </summary>
        private ewbutton ewbtnDocumentos;
        private ewbutton ewbtnPlanificaciones;
        protected Mantegrid mantePlanificacion;
        private ewPanelTitulo ewPanelTituloPlanificacion;
        private ewLine ewLinea1;
        private ewbutton ewbtnEliminarDoc;
        #endregion

        #region Private Properties
        #endregion

        #region Public Attributes

        /// <summary>
        /// Backing field for _PlantillaVenta; unlike the property it can be null, and several
        /// handlers read it directly.
        /// </summary>
        private PlantillasVenta _oPlantillaVenta;
        #endregion

        #region Public Properties
        public PlantillasVenta _PlantillaVenta
        {
            get
            {
                // Reading the property never returns null: an empty template is created on first
                // read, though reading does not bind it to the grid.
                if (_oPlantillaVenta == null) { _oPlantillaVenta = new PlantillasVenta(); }
                return _oPlantillaVenta;
            }
            set
            {
                _oPlantillaVenta = value;
                // Every assignment rebuilds all columns and rebinds, so assigning the same
                // template again also resets the unbound sel checkboxes.
                _Binding();
            }
        }
        #endregion
        #region Constructores de clase
        public PlanificacionPlantillaVenta()
        {
            InitializeComponent();
            //SUBSSCRIPCION SOLO SE DEBE REALIZAR 1 VEZ POR CADA MANTEGRID
            CancelarSubscripcionEventosMantegrid();
            // Removing before adding keeps each handler attached once; ConfigurarGrid repeats the
            // same remove-then-add pair around its column rebuild.
            SubscripcionEventosMantegrid();
        }
        #endregion
        #region Private Functions

        /// <summary>
        /// Rebuilds the ten columns in a fixed order: sel, TipoEstado, FechaPlanificada,
        /// FechaDocumento, TipoDocumento, the two image columns, then the hidden VerDocumentos,
        /// VerAvisos and Linea. Handlers find columns by these names, so renaming one means
        /// changing every lookup. Events stay detached until the end so the rebuild does not fire
        /// them.
        /// </summary>
        private void ConfigurarGrid()
        {
            CancelarSubscripcionEventosMantegrid();
            mantePlanificacion._Grid.Columns.Clear();
            // With generation off, only the columns defined below appear when the
            // clsPlanificacionPlantillaVenta list is bound.
            mantePlanificacion._Grid.AutoGenerateColumns = false;
            mantePlanificacion._Grid.AllowUserToResizeRows = false;
            mantePlanificacion._Grid.AllowUserToOrderColumns = false;
            mantePlanificacion._Grid.Refresh();

            foreach (DataGridViewColumn oColumn in mantePlanificacion._Grid.Columns) { oColumn.Visible = false; }

            // Selection checkbox with no DataPropertyName, so its state lives only in the grid
            // cells and is not part of the bound objects; CellClick and the header click control
            // which rows may stay checked.
            using (Mantegrid.ewDataGridViewCheckBoxColumn oColCheck = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                oColCheck.Name = "sel";
                oColCheck.HeaderText = " ";
                oColCheck._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                oColCheck._SelectionColumn = true;
                oColCheck.ValueType = typeof(bool);
                oColCheck.Width = 40;
                oColCheck.ReadOnly = false;
                oColCheck.Visible = true;
                oColCheck.Tag = "unchecked";
                oColCheck.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColCheck.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColCheck.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantePlanificacion._Grid.Columns.Add(oColCheck);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                // Shows the state description; later code compares this text with the Planificada
                // description and with literal state names, so those texts must match exactly.
                oCol.Name = "TipoEstado";
                oCol.DataPropertyName = "_TipoEstadoDescrip";
                oCol.HeaderText = "Estado";
                oCol.ValueType = typeof(string);
                oCol.Width = 210;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Bound to _Fecha and read-only by default; ColChange unlocks a single cell only for
            // planned rows, and CellEndEdit range-checks any edit.
            using (Mantegrid.CalendarColumn oCol = new Mantegrid.CalendarColumn())
            {
                oCol.Name = "FechaPlanificada";
                oCol.DataPropertyName = "_Fecha";
                oCol.HeaderText = "Fec. planificada";
                oCol.ValueType = typeof(DateTime?);
                oCol.Width = 150;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                // Shown as day/month/year regardless of the machine's short date format.
                oCol.CellTemplate.Style.Format = "dd/MM/yyyy";
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Document date is bound as text, so no date format is applied here.
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "FechaDocumento";
                oCol.DataPropertyName = "_Fecha_doc";
                oCol.HeaderText = "Fec. documento";
                oCol.ValueType = typeof(string);
                oCol.Width = 150;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "TipoDocumento";
                oCol.DataPropertyName = "_TipoDocumentoDescrip";
                oCol.HeaderText = "Tipo documento";
                oCol.ValueType = typeof(string);
                oCol.Width = 210;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Holds the eye icon that _RevisarDatos sets when the row has documents; a click on a
            // non-empty cell here opens the documents dialog in CellClick.
            using (Mantegrid.ewDataGridViewImageColumn oCol = new Mantegrid.ewDataGridViewImageColumn())
            {
                oCol.Name = "VerDocumentosImagen";
                oCol.DataPropertyName = "_VerDocumentosImagen";
                oCol.HeaderText = "Ver documentos";
                oCol.ValueType = typeof(ewbutton);
                oCol.Width = 210;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = false;
                oCol.DefaultCellStyle.NullValue = null;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Same pattern as the documents column, driven by the VerAvisos flag and opening the
            // notices/incidents view.
            using (Mantegrid.ewDataGridViewImageColumn oCol = new Mantegrid.ewDataGridViewImageColumn())
            {
                oCol.Name = "VerAvisosImagen";
                oCol.DataPropertyName = "_VerAvisosImagen";
                oCol.HeaderText = "Ver avisos/incidencias";
                oCol.ValueType = typeof(ewbutton);
                oCol.Width = 210;
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = false;
                oCol.DefaultCellStyle.NullValue = null;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Hidden flag that decides the documents icon in _RevisarDatos and, in ObtenerLineas,
            // whether a done line counts as having documents.
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "VerDocumentos";
                oCol.HeaderText = "HeaderText";
                oCol.DataPropertyName = "_VerDocumentos";
                oCol.ValueType = typeof(bool);
                oCol.Visible = false;
                oCol.Width = 1;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "VerAvisos";
                oCol.HeaderText = "HeaderText";
                oCol.DataPropertyName = "_VerAvisos";
                oCol.ValueType = typeof(bool);
                oCol.Visible = false;
                oCol.Width = 1;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Hidden line number; numLineaMante takes its maximum plus one for new lines, and
            // CellClick passes it to LoadRegistro.
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "Linea";
                oCol.DataPropertyName = "_Linea";
                oCol.HeaderText = "Linea";
                oCol.ValueType = typeof(int);
                oCol.Width = 1;
                oCol.Visible = false;
                mantePlanificacion._Grid.Columns.Add(oCol);
            }

            // Reattached only after all columns exist, since the handlers look columns up by name.
            SubscripcionEventosMantegrid();
        }

        /// <summary>Revisa que datos se cargarán cargándolos según sea necesario</summary>       
        private void _RevisarDatos()
        {
            // The flag columns are forced hidden before and after the loop so setting cell values
            // cannot leave them shown.
            mantePlanificacion._Grid.Columns["VerDocumentos"].Visible = false;
            mantePlanificacion._Grid.Columns["VerAvisos"].Visible = false;

            // For each row a true flag shows the eye icon and anything else clears the image;
            // Convert.ToBoolean turns a null flag into false, so rows without a value get no icon.
            foreach (DataGridViewRow oRow in mantePlanificacion._Grid.Rows)
            {
                if (Convert.ToBoolean(oRow.Cells["VerDocumentos"].Value))
                { oRow.Cells["VerDocumentosImagen"].Value = brinoria.images.Properties.Resources.icon_eye16; }
                else                
                { oRow.Cells["VerDocumentosImagen"].Value = null; }

                if (Convert.ToBoolean(oRow.Cells["VerAvisos"].Value))
                { oRow.Cells["VerAvisosImagen"].Value = brinoria.images.Properties.Resources.icon_eye16; }
                else
                { oRow.Cells["VerAvisosImagen"].Value = null; }
            }

            mantePlanificacion._Grid.Columns["VerDocumentos"].Visible = false;
            mantePlanificacion._Grid.Columns["VerAvisos"].Visible = false;
        }

        #endregion Private Functions
        /// <summary>
        /// Attaches the ten grid handlers; it must stay symmetric with
        /// CancelarSubscripcionEventosMantegrid, or the remove-then-add pairs would leave a handler
        /// attached twice.
        /// </summary>
        private void SubscripcionEventosMantegrid()
        {
            mantePlanificacion._DataSource_Row_New_Event += mantePlanificacionPlantillaVenta__DataSource_Row_New_Event;
            mantePlanificacion._Row_New_Before += MantePlanificacion__Row_New_Before;
            mantePlanificacion._DataSource_Row_Delete_Event += mantePlanificacionPlantillaVenta__DataSource_Row_Delete_Event;
            mantePlanificacion._Row_Delete_Before += MantePlanificacion__Row_Delete_Before;
            mantePlanificacion._RowChange += mantePlanificacionPlantillaVenta__RowChange;
            mantePlanificacion._ColChange += mantePlanificacionPlantillaVenta__ColChange;
            mantePlanificacion._CellClick += mantePlanificacionPlantillaVenta__CellClick;
            mantePlanificacion._Grid.CellBeginEdit += mantePlanificacionPlantillaVenta__CellBeginEdit;
            mantePlanificacion._Grid.CellEndEdit += mantePlanificacionPlantillaVenta__CellEndEdit;
            mantePlanificacion._Grid.ColumnHeaderMouseClick += mantePlanificacionPlantillaVenta_ColumnHeaderMouseClick;
        }

        /// <summary>
        /// Detaches exactly the handlers attached by SubscripcionEventosMantegrid.
        /// </summary>
        private void CancelarSubscripcionEventosMantegrid()
        {
            mantePlanificacion._DataSource_Row_New_Event -= mantePlanificacionPlantillaVenta__DataSource_Row_New_Event;
            mantePlanificacion._Row_New_Before -= MantePlanificacion__Row_New_Before;
            mantePlanificacion._DataSource_Row_Delete_Event -= mantePlanificacionPlantillaVenta__DataSource_Row_Delete_Event;
            mantePlanificacion._Row_Delete_Before -= MantePlanificacion__Row_Delete_Before;
            mantePlanificacion._RowChange -= mantePlanificacionPlantillaVenta__RowChange;
            mantePlanificacion._ColChange -= mantePlanificacionPlantillaVenta__ColChange;
            mantePlanificacion._CellClick -= mantePlanificacionPlantillaVenta__CellClick;
            mantePlanificacion._Grid.CellBeginEdit -= mantePlanificacionPlantillaVenta__CellBeginEdit;
            mantePlanificacion._Grid.CellEndEdit -= mantePlanificacionPlantillaVenta__CellEndEdit;
            mantePlanificacion._Grid.ColumnHeaderMouseClick -= mantePlanificacionPlantillaVenta_ColumnHeaderMouseClick;
        }

        #region Subscripción eventos Mantegrid

        /// <summary>
        /// When the current cell moves onto the planned date while the template is not just being
        /// shown, the cell is unlocked only if the row's state is Planificada and the documents
        /// button is disabled. Every other case keeps the column's read-only default. The current
        /// cell is read from the grid, not from the parameter.
        /// </summary>
        private void mantePlanificacionPlantillaVenta__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            //Para todas las columnas de TextBox
            if (tdgvCurrentCel != null && (_PlantillaVenta._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) && mantePlanificacion._Grid.Columns[mantePlanificacion._Grid.CurrentCell.ColumnIndex].Name == "FechaPlanificada")
            {
                if ((Convert.ToString(mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["TipoEstado"].Value) == clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.Planificada.__GetDescription()) && !ewbtnDocumentos.Enabled)
                {
                    mantePlanificacion._Grid.CurrentCell.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Saves the date text before editing so CellEndEdit can restore it.
        /// </summary>
        private void mantePlanificacionPlantillaVenta__CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (mantePlanificacion._Grid.Columns[mantePlanificacion._Grid.CurrentCell.ColumnIndex].Name == "FechaPlanificada")
            {
                _CellOldVal = Convert.ToString(mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["FechaPlanificada"].Value);
            }
        }

        /// <summary>
        /// After editing a planned date, a value before loFechaIni or after loFechaFin is replaced
        /// by the saved text and a message is shown. For a period of 01/01 to 31/12, entering 15/01
        /// of the next year restores the previous date; both bounds are themselves accepted.
        /// </summary>
        private void mantePlanificacionPlantillaVenta__CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (mantePlanificacion._Grid.Columns[mantePlanificacion._Grid.CurrentCell.ColumnIndex].Name == "FechaPlanificada")
            {
                if (Convert.ToDateTime(mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["FechaPlanificada"].Value) < loFechaIni || Convert.ToDateTime(mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["FechaPlanificada"].Value) > loFechaFin)
                {
                    mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["FechaPlanificada"].Value = _CellOldVal;
                    FUNCTIONS._MessageBox("Las planificaciones han de estar dentro del ejercicio.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// The Mantegrid add action: it is refused with a message when the template has no clients;
        /// otherwise one line dated today is appended and the list is bound again.
        /// </summary>
        private void mantePlanificacionPlantillaVenta__DataSource_Row_New_Event(int tnInsertLinea)
        {
            if (_oPlantillaVenta._Clientes.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existen clientes dados de alta en la plantilla. Imposible crear planificaciones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The time part is dropped so the line holds a date only.
            AddRegistro(DateTime.Now.Date);

            //DataSource
            mantePlanificacion._Grid.DataSource = _oPlantillaVenta._Planificacion;
            mantePlanificacion._Grid.Refresh();
        }

        private void mantePlanificacionPlantillaVenta__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (trRowDelete != null && trRowDelete.DataBoundItem != null)
            {
                bool train = true;
                // The lists are cleared because ObtenerLineasSeleccionadas only appends; its
                // return value counts every selected row, including rows that were put in neither
                // list.
                planificadas.Clear();
                realizadas.Clear();

                //Comparo si el número de lineas son iguales
                if (ObtenerLineasSeleccionadas().Equals(planificadas.Count))
                {
                    // No is both the default button and the result treated as refusal, so
                    // dismissing the box keeps the lines.
                    if (FUNCTIONS._MessageBox("¿Desea borrar todas las planificaciones seleccionadas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                    {
                        train = false;
                    }
                }
                else
                {
                    // Custom captions for the Yes, No and Cancel buttons of the FormBase message
                    // box.
                    Dictionary<eBotonesMessagebox, string> dtNames = new Dictionary<eBotonesMessagebox, string>();
                    dtNames.Add(eBotonesMessagebox.Yes, "Todo");
                    dtNames.Add(eBotonesMessagebox.No, "Sólo planificación");
                    dtNames.Add(eBotonesMessagebox.Cancel, "Cancelar");
                    string question = "Ha seleccionado registros de planificaciones, con estado: Realizada, existen registros históricos de documentos generados. " + Environment.NewLine + "¿Qué desea eliminar?";
                    FormBase oForm = new FormBase();
                    // Cancel is the default button, so confirming without choosing deletes
                    // nothing.
                    var resul = oForm._MessageBox(question, "Marcar imágenes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, dtNames);
                    switch (resul)
                    {
                        case DialogResult.Cancel:
                            train = false;
                            break;
                        case DialogResult.Yes:
                            _oPlantillaVenta._DeletePLANTHDOC = true;
                            break;
                        default:
                            _oPlantillaVenta._DeletePLANTHDOC = false;
                            break;
                    }
                }
                // Both lists are processed the same way; the dialog choice only affects the flag
                // stored on the template.
                if (train)
                {
                    //Borrar planificadas
                    foreach (var oPla in planificadas)
                    {
                        // Each line is added to _PlanificacionBorradas before being removed, so
                        // the template keeps a record of what was deleted.
                        _oPlantillaVenta._PlanificacionBorradas.Add(oPla);
                        _oPlantillaVenta._Planificacion.Remove(oPla);
                    }
                    foreach (var oPla in realizadas)
                    {
                        _oPlantillaVenta._PlanificacionBorradas.Add(oPla);
                        _oPlantillaVenta._Planificacion.Remove(oPla);
                    }

                    //Refrescar grid
                    mantePlanificacion._Grid.DataSource = null;
                    // Following the null assignment just above, this forces the grid to rebind
                    // even though it is the same list instance.
                    mantePlanificacion._Grid.DataSource = _oPlantillaVenta._Planificacion;
                    mantePlanificacion._Grid.Refresh();
                }
            }
        }

        private void mantePlanificacionPlantillaVenta__RowChange(DataGridViewRow tdgvCurrentRow)
        {

        }

        /// <summary>
        /// Evento onclick en celdas de tipo imagen del grid 
        /// </summary>       
        private void mantePlanificacionPlantillaVenta__CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                DataGridViewRow dgvRow = mantePlanificacion._Grid.Rows[e.RowIndex];
            }
        }

        /// <summary>
        /// Runs three independent checks on the clicked cell: image columns open the related
        /// records, the sel column toggles selection, and the planned date is locked while the
        /// record is only being shown.
        /// </summary>
        private void mantePlanificacionPlantillaVenta__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            if (mantePlanificacion._Grid.Columns["VerDocumentosImagen"].Index == mantePlanificacion._Grid.CurrentCell.ColumnIndex ||
                mantePlanificacion._Grid.Columns["VerAvisosImagen"].Index == mantePlanificacion._Grid.CurrentCell.ColumnIndex)
            {
                //Si se ha clickado en el botón de ver documentos de una fila se inicia un proceso con las planificaciones de la fila, el plantillacode y la línea para buscar los hdoc
                int indexRowFilaSelec = mantePlanificacion._Grid.CurrentCell.RowIndex;
                // Column indexes are looked up by name because the column order is defined in
                // ConfigurarGrid.
                int indexColLinea = mantePlanificacion._Grid.Columns["Linea"].Index;
                int indexColFechaPlanif = mantePlanificacion._Grid.Columns["FechaPlanificada"].Index;
                int indexColVerDocumentosImagen = mantePlanificacion._Grid.Columns["VerDocumentosImagen"].Index;
                int indexColVerAvisosImagen = mantePlanificacion._Grid.Columns["VerAvisosImagen"].Index;

                //Datos de la planificacion
                int Linea = Convert.ToInt32(mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColLinea].Value.ToString().Trim());
                // The planned date is nullable; an empty cell passes null to LoadRegistro.
                DateTime? Fecha = mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColFechaPlanif].Value != null ? Convert.ToDateTime(mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColFechaPlanif].Value.ToString().Trim()) : null;
                // The image cell's ToString text only serves as a has-content marker: it is
                // non-empty when an icon was put in the cell, and empty cells stop the click
                // below.
                string strDocumento = mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColVerDocumentosImagen].Value != null ? Convert.ToString(mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColVerDocumentosImagen].Value.ToString().Trim()) : null;
                string strAvisos = mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColVerAvisosImagen].Value != null ? Convert.ToString(mantePlanificacion._Grid.Rows[indexRowFilaSelec].Cells[indexColVerAvisosImagen].Value.ToString().Trim()) : null;

                // True when the documents column was clicked, false for the notices column; it
                // selects which marker is tested and what LoadRegistro returns.
                bool loVerDoc = mantePlanificacion._Grid.Columns["VerDocumentosImagen"].Index == mantePlanificacion._Grid.CurrentCell.ColumnIndex;

                if (!String.IsNullOrEmpty(loVerDoc ? strDocumento : strAvisos))
                {
                    DataTable dtDocumnetos = new DataTable();
                    clsPlanificacionPlantillaVenta planificacion = new clsPlanificacionPlantillaVenta();

                    // Loads the related records for this template code, line and planned date,
                    // documents or notices depending on loVerDoc.
                    dtDocumnetos = planificacion.LoadRegistro(_oPlantillaVenta._Codigo, Linea, Fecha, loVerDoc);
                    if (dtDocumnetos != null && dtDocumnetos.Rows.Count > 0)
                    {
                        if (!loVerDoc)
                        {
                            // For notices, rows whose aviso is empty or DBNull are deleted and
                            // AcceptChanges commits the removal, so the dialog only lists real
                            // notices.
                            var aviso = dtDocumnetos.Rows.Cast<DataRow>().Where(r => r.Field<string>("aviso") == string.Empty || r["aviso"] == DBNull.Value).ToList();
                            aviso.ForEach(r => r.Delete());
                            dtDocumnetos.AcceptChanges();
                        }

                        //Abrir un grid genérico con los datos en dataset e imagenes
                        new frmPlanificacionesDocGenerados(dtDocumnetos, loVerDoc)._ShowDialog();
                        // After the modal dialog closes, the planning is reloaded from the
                        // template and rebound so the icons reflect the reloaded data.
                        _oPlantillaVenta._LoadPlanificacion();
                        RefrescarMantegrid(_oPlantillaVenta._Planificacion);
                    }
                    else FUNCTIONS._MessageBox("No existen " + ((strAvisos == null) ? "documentos" : "avisos/incidencias") + " a mostrar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // Selection only works while the documents button is enabled; focus is moved to that
            // button before the cell value is changed.
            if (mantePlanificacion._Grid.Columns["sel"].Index == mantePlanificacion._Grid.CurrentCell.ColumnIndex && mantePlanificacion._Grid.Rows.Count > 0 && ewbtnDocumentos.Enabled)
            {
                ewbtnDocumentos.Focus();

                // Rows whose state is not Planificada are always unchecked, so only planned lines
                // can be selected for document generation.
                if ((Convert.ToString(mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["TipoEstado"].Value) != clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.Planificada.__GetDescription()))
                {
                    mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["sel"].Value = false;
                }
                else
                {
                    // Planned rows flip to the opposite of the clicked cell's current value.
                    mantePlanificacion._Grid.Rows[mantePlanificacion._Grid.CurrentCell.RowIndex].Cells["sel"].Value = !Convert.ToBoolean(tdgvCurrentCel.Value);
                }
            }
            // While the template is only being shown, the planned date cell is locked again even
            // if ColChange had unlocked it.
            if (mantePlanificacion._Grid.Columns["FechaPlanificada"].Index == mantePlanificacion._Grid.CurrentCell.ColumnIndex && _PlantillaVenta._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                mantePlanificacion._Grid.CurrentCell.ReadOnly = true;
            }
        }

        /// <summary>
        /// Clicking any column header runs the clean-up that unchecks rows that are not planned.
        /// </summary>
        private void mantePlanificacionPlantillaVenta_ColumnHeaderMouseClick(System.Object sender, DataGridViewCellMouseEventArgs e)
        {
            logrid__Event_ToggleSeleccionCheck(false);
        }

        /// <summary>
        /// While the documents button is enabled, every row whose state is not Planificada is
        /// unchecked; checked planned rows keep their state. "Sel" finds the sel column because
        /// DataGridView name lookups ignore case.
        /// </summary>
        private void logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            //Seleccionar todas las líneas
            if (mantePlanificacion._Grid.Rows.Count > 0 && ewbtnDocumentos.Enabled)
            {
                ewbtnDocumentos.Focus();

                for (var index = 0; index < mantePlanificacion._Grid.Rows.Count; index++)
                {
                    if ((Convert.ToString(mantePlanificacion._Grid.Rows[index].Cells["TipoEstado"].Value) != clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.Planificada.__GetDescription()))
                    {
                        mantePlanificacion._Grid.Rows[index].Cells["Sel"].Value = false;
                    }
                }
                mantePlanificacion._Grid.Refresh();
            }
        }

        /// <summary>
        /// Deletion goes ahead only if earlier checks passed and the template is in an editable
        /// state.
        /// </summary>
        private void MantePlanificacion__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tlOk)
            {
                tlOk = ComprobarEstado(false);
            }
        }

        /// <summary>
        /// Same gate as for deletion, with the message worded for adding.
        /// </summary>
        private void MantePlanificacion__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (tlOk)
            {
                tlOk = ComprobarEstado(true);
            }
        }

        /// <summary>
        /// Returns false and tells the user to edit the template while it is only being shown or
        /// waiting for a code; every other state allows the change.
        /// </summary>
        private bool ComprobarEstado(bool lbInsert)
        {
            switch (_PlantillaVenta._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    string loTexto = lbInsert == true ? "añadir" : "borrar";
                    FUNCTIONS._MessageBox("Para poder " + loTexto + " un registro debe de editar el mantenimiento de plantillas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;

                default:
                    return true;
            }
        }
        #endregion

        #region Eventos objetos visuales

        /// <summary>
        /// Requires at least one client on the template, then opens the generation dialog with the
        /// template code. On OK with at least one date, a line is added for each returned date and
        /// the list is rebound.
        /// </summary>
        private void ewbuttonPlanificaciones_Click(object sender, EventArgs e)
        {
            if (_oPlantillaVenta._Clientes.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existen clientes dados de alta en la plantilla. Imposible crear planificaciones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            List<DateTime> dates = new List<DateTime>();
            frmPlantillasGenerarPlanificaciones frm = new frmPlantillasGenerarPlanificaciones(_oPlantillaVenta._Codigo, ref dates);
            frm._ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                if (frm._lstFechas.Count > 0)
                {
                    foreach (var fecha in frm._lstFechas)
                    {
                        // AddRegistro numbers each new line from the highest Linea found in the
                        // grid, and the time part of each date is dropped.
                        AddRegistro(fecha.Date);
                    }
                    //DataSource
                    mantePlanificacion._Grid.DataSource = _oPlantillaVenta._Planificacion;
                    mantePlanificacion._Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Collects the pending planned lines and, if there are any, opens the GENDOCPLA listing
        /// with XML filters for their dates and template codes plus a document type parameter.
        /// After the listing closes, the planning is reloaded and rebound. With nothing pending it
        /// only shows an error message.
        /// </summary>
        private void ewbuttonDocumentos_Click(object sender, EventArgs e)
        {
            DataTable dt = GetPlanificacionesGenerarDocumentos();
            if (dt != null && dt.Rows.Count > 0)
            {
                string filtros = "";
                string _parRepDataSource = "";
                frmPlanificacionesPendientes frm;
                var paramFiltros = new List<Tuple<string, object>>();


                frm = new frmPlanificacionesPendientes(dt);
                // Every collected row is treated as checked, so the filters cover all of them.
                frm._CheckedRows = dt.AsEnumerable().ToList();


                if (frm._CheckedRows.Any())
                {
                    // Distinct values become the filter: one date gives FechaUnico with a single
                    // string, two different dates give FechaLista with both. Dates are text from
                    // ToShortDateString, so their format follows the current culture.
                    paramFiltros.Add(GetFiltro("Fecha", frm._CheckedRows.Select(f => Convert.ToDateTime(f["FECHA"]).ToShortDateString()).Distinct().ToList()));
                    paramFiltros.Add(GetFiltro("PlantillasDocumentos", frm._CheckedRows.Select(f => Convert.ToString(f["PLANTILLA"])).Distinct().ToList()));

                    // The two keys are always different, so ToDictionary cannot meet a duplicate
                    // here.
                    filtros = FUNCTIONS._SerializeDictionary2XML(paramFiltros.Select(f => new { f.Item1, f.Item2 }).ToDictionary(f => f.Item1, f => f.Item2));

                    // The reference line is the one with the highest _Linea among those that have
                    // a document type description; with none, the parameter stays 0.
                    var hlt = _oPlantillaVenta._Planificacion.Where(item => !string.IsNullOrEmpty(item._TipoDocumentoDescrip)).OrderByDescending(item => item._Linea).FirstOrDefault();
                    int tipoDocu = 0;
                    if (hlt != null)
                    {
                        // Example: _Tipo_doc 5 gives 4; for an accounting adviser it becomes 1;
                        // without deposits it drops to 0. Type 3 always gives 2, and type 4
                        // without deposits gives 2.
                        tipoDocu = hlt._Tipo_doc - 1;
                        if (EsAsesorContable && hlt._Tipo_doc == 5)
                            tipoDocu = tipoDocu - 3;

                        if (!TrabajaConDepositos && hlt._Tipo_doc >= 4)
                            tipoDocu--;
                    }

                    // Passed to the listing as the report data source parameter under the key
                    // nPresupuestosPedid.
                    _parRepDataSource = FUNCTIONS._SerializeDictionary2XML(new Dictionary<string, object>
                    {
                        { "nPresupuestosPedid", tipoDocu }
                    });
                }


                // Runs as a modal dialog, so the reload below happens only after the listing is
                // closed.
                new formul.Forms.FormListado("GENDOCPLA", filtros, _parRepDataSource)._ShowDialog();
                _oPlantillaVenta._LoadPlanificacion();
                RefrescarMantegrid(_oPlantillaVenta._Planificacion);
            }
            else
                FUNCTIONS._MessageBox(" Para poder generar documentos de planificaciones, seleccione una o varias planificaciones pendientes.",
                    "Plantilla documentos", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
        }

        /// <summary>
        /// Counts the rows whose sel cell is true and sorts each one into planificadas or
        /// realizadas through ObtenerLineas. If none is checked and there is a current cell, that
        /// row alone is used and counts as 1. It returns 0 only when nothing is checked and there
        /// is no current cell. Results are appended, so callers clear both lists first.
        /// </summary>
        private int ObtenerLineasSeleccionadas()
        {
            int filaseleccionada = mantePlanificacion._Grid.CurrentCell != null ? mantePlanificacion._Grid.CurrentCell.RowIndex : -1;
            int numCheckeado = 0;
            int indexColSel = mantePlanificacion._Grid.Columns["Sel"].Index;
            int indexColEstado = mantePlanificacion._Grid.Columns["TipoEstado"].Index;
            int indexColDocumento = mantePlanificacion._Grid.Columns["VerDocumentos"].Index;

            foreach (DataGridViewRow rows in mantePlanificacion._Grid.Rows)
            {
                // Null and DBNull are excluded before Convert.ToBoolean is called.
                if (mantePlanificacion._Grid[indexColSel, rows.Index].Value != DBNull.Value &&
                    mantePlanificacion._Grid[indexColSel, rows.Index].Value != null &&
                    Convert.ToBoolean(mantePlanificacion._Grid[indexColSel, rows.Index].Value))
                {
                    numCheckeado++;
                    ObtenerLineas(indexColEstado, indexColDocumento, rows.Index);
                }
            }

            if (numCheckeado == 0 && filaseleccionada >= 0)
            {
                //Si no hay ninguno checkeado cojo la línea seleccionada
                numCheckeado++;
                ObtenerLineas(indexColEstado, indexColDocumento, filaseleccionada);
            }

            return numCheckeado;
        }

        /// <summary>
        /// Sorts one row by its displayed state text. Planificada goes to planificadas. Realizada
        /// and Realizada con avisos go to realizadas only when the VerDocumentos flag is true.
        /// Realizada con incidencias goes to realizadas with documents and to planificadas without.
        /// Any other text is ignored.
        /// </summary>
        private void ObtenerLineas(int indexColEstado, int indexColDocumento, int lineaseleccionada)
        {
            string estado = Convert.ToString(mantePlanificacion._Grid[indexColEstado, lineaseleccionada].Value);
            bool documento = Convert.ToBoolean(mantePlanificacion._Grid[indexColDocumento, lineaseleccionada].Value);

            switch (estado)
            {
                case "Planificada":

                    planificadas.Add((clsPlanificacionPlantillaVenta)mantePlanificacion._Grid.Rows[lineaseleccionada].DataBoundItem);
                    break;

                case "Realizada":
                case "Realizada con avisos":

                    if (documento)
                        realizadas.Add((clsPlanificacionPlantillaVenta)mantePlanificacion._Grid.Rows[lineaseleccionada].DataBoundItem);
                    break;

                case "Realizada con incidencias":

                    if (!documento)//si no tiene documento, por defecto en las que provienen del histórico se pone a true, para que no entren aqui, siempre llega de parsear el XML, si no tiene histórico es falsa por cascaras nuevas
                        planificadas.Add((clsPlanificacionPlantillaVenta)mantePlanificacion._Grid.Rows[lineaseleccionada].DataBoundItem);
                    else
                        realizadas.Add((clsPlanificacionPlantillaVenta)mantePlanificacion._Grid.Rows[lineaseleccionada].DataBoundItem);

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a CHECK/PLANTILLA/FECHA/ESTADO/NOMBRE table with one row for each checked row
        /// that is still Planificada. If that leaves the table empty, including when only
        /// non-planned rows were checked, the current row is tried instead. The result can still be
        /// empty, which the caller reports as nothing selected.
        /// </summary>
        private DataTable GetPlanificacionesGenerarDocumentos()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("CHECK", typeof(bool)).DefaultValue = true;
            dt.Columns.Add("PLANTILLA", typeof(string)).DefaultValue = string.Empty;
            dt.Columns.Add("FECHA", typeof(DateTime)).DefaultValue = DateTime.Now.Date;
            dt.Columns.Add("ESTADO", typeof(string)).DefaultValue = "Planificada";
            dt.Columns.Add("NOMBRE", typeof(string)).DefaultValue = string.Empty;

            int numCheckeado = 0;
            int indexColSel = mantePlanificacion._Grid.Columns["Sel"].Index;
            int indexColEstado = mantePlanificacion._Grid.Columns["TipoEstado"].Index;
            int indexColFecha = mantePlanificacion._Grid.Columns["FechaPlanificada"].Index;

            foreach (DataGridViewRow rows in mantePlanificacion._Grid.Rows)
            {
                if (mantePlanificacion._Grid[indexColSel, rows.Index].Value != DBNull.Value &&
                    mantePlanificacion._Grid[indexColSel, rows.Index].Value != null &&
                    Convert.ToBoolean(mantePlanificacion._Grid[indexColSel, rows.Index].Value))
                {
                    numCheckeado++;

                    DataTable dtPla = new DataTable();
                    AddPlanificada(indexColEstado, indexColFecha, rows.Index, out dtPla);
                    if (dtPla != null && dtPla.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtPla.Rows)
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["CHECK"] = row["CHECK"];
                            newRow["PLANTILLA"] = row["PLANTILLA"];
                            newRow["FECHA"] = row["FECHA"];
                            newRow["ESTADO"] = row["ESTADO"];
                            newRow["NOMBRE"] = row["NOMBRE"];
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }

            if (dt == null || dt.Rows.Count == 0)
            {
                //Si no hay ninguna checkeada cojo la línea seleccionada
                if (mantePlanificacion._Grid.Rows.Count > 0)
                {
                    int filaseleccionada = mantePlanificacion._Grid.CurrentCell.RowIndex;
                    numCheckeado++;

                    // The out parameter replaces dt with AddPlanificada's table, which has one row
                    // if the current row is planned and none otherwise.
                    AddPlanificada(indexColEstado, indexColFecha, filaseleccionada, out dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Produces a new five-column table holding one row with this template's code, name and the
        /// row's planned date when the row's state is Planificada, and no rows for any other state.
        /// </summary>
        private void AddPlanificada(int indexColEstado, int indexColFecha, int seleccionada, out DataTable dt)
        {
            dt = new DataTable();
            dt.Columns.Add("CHECK", typeof(bool)).DefaultValue = true;
            dt.Columns.Add("PLANTILLA", typeof(string)).DefaultValue = string.Empty;
            dt.Columns.Add("FECHA", typeof(DateTime)).DefaultValue = DateTime.Now.Date;
            dt.Columns.Add("ESTADO", typeof(string)).DefaultValue = "Planificada";
            dt.Columns.Add("NOMBRE", typeof(string)).DefaultValue = string.Empty;

            string estado = Convert.ToString(mantePlanificacion._Grid[indexColEstado, seleccionada].Value); ;
            DateTime fecha = Convert.ToDateTime(mantePlanificacion._Grid[indexColFecha, seleccionada].Value);

            if (estado == "Planificada")
            {
                //Si está planificada, añade una fila con la planificación
                //En estado realizadas no hace nada.                
                DataRow newRow = dt.NewRow();
                newRow["CHECK"] = true;
                newRow["PLANTILLA"] = _PlantillaVenta._Codigo;
                newRow["FECHA"] = fecha;
                newRow["ESTADO"] = "Planificada";
                newRow["NOMBRE"] = _PlantillaVenta._Nombre;

                dt.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// One value gives the key suffix Unico with that single value; two or more give Lista with
        /// the whole list. Callers pass at least one value, because First would throw on an empty
        /// list.
        /// </summary>
        private Tuple<string, object> GetFiltro(string tcKey, List<string> toData)
        {
            if (toData.Count <= 1) return new Tuple<string, object>($"{tcKey}Unico", toData.First());
            else return new Tuple<string, object>($"{tcKey}Lista", toData);
        }

        /// <summary>
        /// Añade una planificación a la plantilla
        /// </summary>
        /// <param name="fecha">Fecha de la planificación a añadir</param>
        private void AddRegistro(DateTime fecha)
        {
            // The line number is computed from the grid rows, so it depends on the grid being
            // bound to the same list.
            int linea = numLineaMante();
            clsPlanificacionPlantillaVenta planificacion = new clsPlanificacionPlantillaVenta();
            planificacion.Valores(linea, _oPlantillaVenta._Codigo, fecha);
            // The list is a BindingList, and the grid is bound to it again right after the callers
            // finish adding lines.
            _oPlantillaVenta._Planificacion.Add(planificacion);
        }

        private Int32 numLineaMante()
        {
            int i = 1;
            if (mantePlanificacion._Grid.Rows.Count > 0)
            {
                i = mantePlanificacion._Grid.Rows.Cast<DataGridViewRow>().Max(x => Convert.ToInt32(x.Cells["linea"].Value)) + 1;
            }
            return i;
        }

        /// <summary>
        /// Binds the given list and repaints the eye icons; it is used after reloading the planning
        /// from the template.
        /// </summary>
        private void RefrescarMantegrid(System.ComponentModel.BindingList<clsPlanificacionPlantillaVenta> Planificacion)
        {
            mantePlanificacion._Grid.DataSource = Planificacion;
            mantePlanificacion._Grid.Refresh();

            //Cargar BitMaps
            _RevisarDatos();
        }

        /// <summary>
        /// Resets lines that have generated documents so they count as pending again. After
        /// confirmation, each selected done line with documents gets its guid added to
        /// _GuidPlantilla and is added to _PlanificacionBorradas. Its document date, type, state
        /// and icons are then cleared, and it is removed from the list. When the selection holds
        /// anything besides plain planned lines, _DeletePLANTHDOC is set.
        /// </summary>
        private void ewbtnEliminarDoc_Click(object sender, EventArgs e)
        {
            planificadas.Clear();
            realizadas.Clear();

            // A zero result only occurs when nothing is checked and there is no current cell.
            int seleccionadas = ObtenerLineasSeleccionadas();
            if (seleccionadas == 0)
            {
                FUNCTIONS._MessageBox("No existen planificaciones seleccionadas para eliminar documentos generados",
                                      "Plantilla documentos", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
            else
            {
                if (DialogResult.Yes == FUNCTIONS._MessageBox("¿Desea eliminar los documentos y avisos realizados con las planificaciones seleccionadas?", MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No))
                {

                    // Example: two planned lines and one done line selected gives 3 against 2, so
                    // the flag is set; with only planned lines selected it is left unchanged.
                    if (seleccionadas != planificadas.Count)
                    {
                        _oPlantillaVenta._DeletePLANTHDOC = true;
                    }

                    foreach (var rele in realizadas)
                    {
                        _oPlantillaVenta._GuidPlantilla.Add(rele._Guid);
                        _oPlantillaVenta._PlanificacionBorradas.Add(rele);
                        rele._Fecha_doc = null;
                        // The previous type is kept in _Tipo_doc_Old before _Tipo_doc is set to 0.
                        rele._Tipo_doc_Old = rele._Tipo_doc;
                        rele._Tipo_doc = 0;
                        //Actualizo estado para que calcule el pendiente
                        rele._Estado = 0;
                        rele._VerAvisosImagen = null;
                        rele._VerDocumentosImagen = null;
                        _oPlantillaVenta._Planificacion.Remove(rele);
                    }
                    mantePlanificacion._Grid.DataSource = _oPlantillaVenta._Planificacion;
                    mantePlanificacion._Grid.Refresh();
                }
            }
        }
        #endregion

        #region Públicos

        public void _BloquearControles()
        {
        }

        /// <summary>
        /// Controla los controles que estan activos, desactivos en base al tipo de alta/mantenimiento.Estado
        /// </summary>
        public void _BloquearControles(bool tbEnabled)
        {
            // The grid is read-only only while the template waits for a code; while a record is
            // shown, edits are blocked instead by ComprobarEstado and the read-only date cells.
            mantePlanificacion._ReadOnly = _PlantillaVenta._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo;
            bool blBloquear = false;
            // The showing-record and waiting-for-code states both count as locked.
            switch (_PlantillaVenta._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    blBloquear = true;
                    break;

                default:
                    blBloquear = false;
                    break;
            }

            ewbtnPlanificaciones.Enabled = !blBloquear;
            // The documents button works the other way round: it is enabled only while a record is
            // being shown. Waiting for a code gives !true, showing a record gives true, and any
            // other state gives false.
            ewbtnDocumentos.Enabled = ((_PlantillaVenta._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) ? (!blBloquear) : (blBloquear));
            ewbtnEliminarDoc.Enabled = !blBloquear;
        }

        /// <summary>
        /// Binds the list only when the grid has no data source yet, so later calls leave the
        /// current binding and the unbound selection checkboxes untouched.
        /// </summary>
        public void AsignarMantegrid(System.ComponentModel.BindingList<clsPlanificacionPlantillaVenta> Planificacion)
        {
            if (mantePlanificacion._Grid.DataSource == null)
            {
                /*
                    Sistería para que no cargue dos veces la lista plantillaenvio.
                    en unos casos se hacia antes y en otras despues.
                    Varios sitios ponian _Limpiar(); para eso
                    Se ha creado esta funcion para que rellene linkedlist y que mantegrid
                    no carge nada hasta que no se lo digamos.
                */
                mantePlanificacion._Grid.DataSource = Planificacion;
                mantePlanificacion._Grid.Refresh();

                //Cargar BitMaps
                _RevisarDatos();
            }
        }

        /// <summary>
        /// Unlike AsignarMantegrid, this always rebinds the given list and repaints the icons.
        /// </summary>
        public void _Limpiar(System.ComponentModel.BindingList<clsPlanificacionPlantillaVenta> Planificacion)
        {
            mantePlanificacion._Grid.DataSource = Planificacion;
            mantePlanificacion._Grid.Refresh();

            //Cargar BitMaps
            _RevisarDatos();
        }

        #endregion

        #region eventos controles

        #endregion

        /// <summary>
        /// Skipped in the designer. It rebuilds the columns, creates an empty planning list on the
        /// template when it has none, binds that list and paints the icons; the _PlantillaVenta
        /// setter calls it after each assignment.
        /// </summary>
        public void _Binding()
        {
            if (!this.DesignMode)
            {
                //Configurar grid
                ConfigurarGrid();

                //Crear dato en la clase para que cargue
                if (_oPlantillaVenta._Planificacion == null) { _oPlantillaVenta._Planificacion = new System.ComponentModel.BindingList<clsPlanificacionPlantillaVenta>(); }
                // The grid is bound to the template's own list, so lines added or removed through
                // _oPlantillaVenta._Planificacion are the ones shown.
                mantePlanificacion._Grid.DataSource = _oPlantillaVenta._Planificacion;
                mantePlanificacion._Grid.Refresh();

                //Cargar BitMaps
                _RevisarDatos();
            }
        }

        /// <summary>
        /// Disposes the designer component container, when there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the title panel, separator line, grid and three buttons, and wires
        /// each button's Click handler; the grid's own events are attached separately by
        /// SubscripcionEventosMantegrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewbtnDocumentos = new ewbutton();
            this.ewbtnPlanificaciones = new ewbutton();
            this.ewPanelTituloPlanificacion = new ewPanelTitulo();
            this.mantePlanificacion = new Mantegrid();
            this.ewLinea1 = new ewLine();
            this.ewbtnEliminarDoc = new ewbutton();
            this.ewPanelTituloPlanificacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewbtnDocumentos
            // 
            this.ewbtnDocumentos._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtnDocumentos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnDocumentos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnDocumentos._Tooltip = "";
            this.ewbtnDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnDocumentos.Location = new System.Drawing.Point(318, 36);
            this.ewbtnDocumentos.Name = "ewbtnDocumentos";
            this.ewbtnDocumentos.Size = new System.Drawing.Size(157, 25);
            this.ewbtnDocumentos.TabIndex = 13;
            this.ewbtnDocumentos.Text = "Generar documentos";
            this.ewbtnDocumentos.UseVisualStyleBackColor = true;
            this.ewbtnDocumentos.Click += new System.EventHandler(this.ewbuttonDocumentos_Click);
            // 
            // ewbtnPlanificaciones
            // 
            this.ewbtnPlanificaciones._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtnPlanificaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnPlanificaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnPlanificaciones._Tooltip = "";
            this.ewbtnPlanificaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnPlanificaciones.Location = new System.Drawing.Point(157, 36);
            this.ewbtnPlanificaciones.Name = "ewbtnPlanificaciones";
            this.ewbtnPlanificaciones.Size = new System.Drawing.Size(157, 25);
            this.ewbtnPlanificaciones.TabIndex = 12;
            this.ewbtnPlanificaciones.Text = "Generar planificaciones";
            this.ewbtnPlanificaciones.UseVisualStyleBackColor = true;
            this.ewbtnPlanificaciones.Click += new System.EventHandler(this.ewbuttonPlanificaciones_Click);
            // 
            // ewPanelTituloPlanificacion
            // 
            this.ewPanelTituloPlanificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPlanificacion._Panel.Name = "_Panel";
            this.ewPanelTituloPlanificacion._Panel.Size = new System.Drawing.Size(200, 24);
            this.ewPanelTituloPlanificacion._Panel.TabIndex = 1;
            this.ewPanelTituloPlanificacion._Titulo = "Planificación/Históricos";
            this.ewPanelTituloPlanificacion.AllowDrop = true;
            this.ewPanelTituloPlanificacion.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewPanelTituloPlanificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPlanificacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPlanificacion.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTituloPlanificacion.Margin = new Padding(5, 0, 5, 0);
            this.ewPanelTituloPlanificacion.Name = "ewPanelTituloPlanificacion";
            this.ewPanelTituloPlanificacion.Size = new System.Drawing.Size(966, 27);
            this.ewPanelTituloPlanificacion.TabIndex = 14;
            // 
            // mantePlanificacion
            // 
            this.mantePlanificacion._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantePlanificacion._Anadir_Text = "Añadir";
            this.mantePlanificacion._Anadir_Tooltip = "";
            this.mantePlanificacion._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantePlanificacion._Borrar_Text = "Borrar";
            this.mantePlanificacion._Borrar_Tooltip = "";
            this.mantePlanificacion._CurrentCel = null;
            this.mantePlanificacion._Insertar_Text = "Insertar";
            this.mantePlanificacion._Insertar_Tooltip = "";
            this.mantePlanificacion._InsertarConIntro = true;
            this.mantePlanificacion._ManteTRel = null;
            this.mantePlanificacion._MostrarBrowMante = true;
            this.mantePlanificacion._PrintTitle = null;
            this.mantePlanificacion._ReadOnly = false;
            this.mantePlanificacion._RecuadroVisible = false;
            this.mantePlanificacion._Tactil = false;
            this.mantePlanificacion._Texto_Borrar_Registro = "";
            this.mantePlanificacion.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.mantePlanificacion.Location = new System.Drawing.Point(0, 32);
            this.mantePlanificacion.Name = "mantePlanificacion";
            this.mantePlanificacion.Size = new System.Drawing.Size(956, 416);
            this.mantePlanificacion.TabIndex = 10;
            // 
            // ewLinea1
            // 
            this.ewLinea1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewLinea1.BackColor = System.Drawing.Color.Gainsboro;
            this.ewLinea1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.ewLinea1.Location = new System.Drawing.Point(0, 30);
            this.ewLinea1.Name = "ewLinea1";
            this.ewLinea1.Size = new System.Drawing.Size(980, 1);
            this.ewLinea1.TabIndex = 15;
            // 
            // ewbtnEliminarDoc
            // 
            this.ewbtnEliminarDoc._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtnEliminarDoc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnEliminarDoc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnEliminarDoc._Tooltip = "";
            this.ewbtnEliminarDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnEliminarDoc.Location = new System.Drawing.Point(481, 36);
            this.ewbtnEliminarDoc.Name = "ewbtnEliminarDoc";
            this.ewbtnEliminarDoc.Size = new System.Drawing.Size(206, 25);
            this.ewbtnEliminarDoc.TabIndex = 16;
            this.ewbtnEliminarDoc.Text = "Eliminar documentos generados";
            this.ewbtnEliminarDoc.UseVisualStyleBackColor = true;
            this.ewbtnEliminarDoc.Click += new System.EventHandler(this.ewbtnEliminarDoc_Click);
            // 
            // PlanificacionPlantillaVenta
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewbtnEliminarDoc);
            this.Controls.Add(this.ewLinea1);
            this.Controls.Add(this.ewbtnDocumentos);
            this.Controls.Add(this.ewbtnPlanificaciones);
            this.Controls.Add(this.ewPanelTituloPlanificacion);
            this.Controls.Add(this.mantePlanificacion);
            this.Name = "PlanificacionPlantillaVenta";
            this.Size = new System.Drawing.Size(959, 453);
            this.ewPanelTituloPlanificacion.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
