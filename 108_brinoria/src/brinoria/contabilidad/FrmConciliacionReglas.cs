/*
 * Shows a list of candidate bank-reconciliation rules in an editable grid, lets the user tick
 * which ones to create, and saves each ticked one as a Reglas record. The grid is bound directly
 * to the list passed to the constructor, so ticks, cell edits and the codes assigned on save end
 * up in the caller's list objects. Every row is validated on load, after each cell validation and
 * before saving, and any failure appears as error text on the grid's second column. Closing is
 * blocked whenever DialogResult is Abort, which the accept handler uses to keep the dialog open
 * after a refusal or an empty selection.
 */
using brinoria.botones;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmConciliacionReglas : FormDialog
    {
        /// <summary>
        /// The caller's list, held by reference: it is the grid's data source and the set the
        /// accept handler filters by _Sel.
        /// </summary>
        private List<ConciliacionReglas> _oDtConciliacionReglas;
        /// <summary>
        /// Picker and maintenance buttons that _ConfigurarGrid attaches to F4 and F5 on the code
        /// and account columns.
        /// </summary>
        private btBrowConceptosComunes _btBrowConceptosComunes = new btBrowConceptosComunes();
        private btManteConceptosComunes _btManteConceptosComunes = new btManteConceptosComunes();
        private btBrowCuenta _btBrowCuentasContables = new btBrowCuenta();
        /// <summary>
        /// A separate picker instance for the bank column, so the _Condicion filter set on it does
        /// not also restrict the debit and credit account pickers.
        /// </summary>
        private btBrowCuenta _btBrowCuentasContablesBanco = new btBrowCuenta();
        private btManteCuentas _btManteCuentas = new btManteCuentas();
        private btManteCuentas _btManteCuentasBanco = new btManteCuentas();

        /// <summary>
        /// The list is stored without copying, so every change made through the grid is visible to
        /// the caller after the dialog closes.
        /// </summary>
        public frmConciliacionReglas(ref List<ConciliacionReglas> toDtConciliacionReglas)
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _oDtConciliacionReglas = toDtConciliacionReglas;

            _Pantalla = "SELCONREG";

            // When every row already arrives selected (also true for an empty list, since 0 == 0),
            // the Shown handler is hooked so the selection toggle runs once on the SEL column
            // after the form appears.
            if (_oDtConciliacionReglas.Where(x => x._Sel).Select(x => x).Count() == _oDtConciliacionReglas.Count())
            { Shown += _frmConciliacionReglas_Shown; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _ConfigurarGrid();
        }


        /// <summary>
        /// Adds nine columns in a fixed order that other methods rely on: SEL is index 0, the
        /// target of the simulated header click, and the unbound ERROR column is index 1, whose
        /// ErrorText carries each row's validation message. The other columns bind by
        /// DataPropertyName to ConciliacionReglas properties, and AutoGenerateColumns is off so
        /// only these appear.
        /// </summary>
        private void _ConfigurarGrid()
        {
            using (Mantegrid.ewDataGridViewCheckBoxColumn oCol = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                oCol._SelectionColumn = true;
                oCol._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                oCol.Name = "SEL";
                // Bound to _Sel, the flag read by the constructor and by the accept handler.
                oCol.DataPropertyName = "_Sel";
                oCol.HeaderText = "";
                oCol.ToolTipText = "Seleccionar";
                oCol.Width = 5;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.ValueType = typeof(Boolean);
                oCol._NoParar = true;
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 1;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._Grid.Columns.Add(oCol);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "ERROR";
                // An empty DataPropertyName leaves this column unbound; it only shows the
                // ErrorText set by ValidarColumnas.
                oCol.DataPropertyName = "";
                oCol.HeaderText = "";
                oCol.ToolTipText = "";
                oCol.Width = 5;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol._NoParar = true;
                oCol.ReadOnly = true;
                oCol.DisplayIndex = 2;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "TIPO";
                oCol.DataPropertyName = "_Tipo";
                oCol.HeaderText = "Tipo";
                oCol.ToolTipText = "Tipo";
                oCol.Width = 20;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol._NoParar = true;
                oCol.ReadOnly = true;
                oCol.DisplayIndex = 2;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "CODIGO";
                oCol.DataPropertyName = "_CodigoConcepto";
                oCol.HeaderText = "Concepto común";
                oCol.ToolTipText = "Código concepto común";
                oCol.Width = 30;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol._NoParar = true;
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 3;
                // Typed concept codes are capped at two characters; F4 opens the common-concept
                // picker and F5 its maintenance screen.
                oCol.MaxInputLength = 2;
                oCol.Resizable = DataGridViewTriState.True;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._TeclaF4("CODIGO", _btBrowConceptosComunes);
                ewgriddetalle._TeclaF5("CODIGO", _btManteConceptosComunes);
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "NOMBRE";
                oCol.DataPropertyName = "_NombreConcepto";
                oCol.HeaderText = "Nombre concepto";
                oCol.ToolTipText = "Nombre concepto";
                oCol.MinimumWidth = 20;
                oCol.FillWeight = 80F;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(Decimal);
                oCol._NoParar = true;
                oCol.ReadOnly = true;
                oCol.DisplayIndex = 4;
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "DEFINICION";
                oCol.DataPropertyName = "_Definicion";
                oCol.HeaderText = "Texto a buscar";
                oCol.ToolTipText = "Texto a buscar";
                oCol.Width = 80;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 5;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "CTADEBE";
                oCol.DataPropertyName = "_CtaDebe";
                oCol.HeaderText = "Cta. Debe";
                oCol.ToolTipText = "Cuenta Debe";
                oCol.Width = 60;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 6;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._TeclaF4("CTADEBE", _btBrowCuentasContables);
                ewgriddetalle._TeclaF5("CTADEBE", _btManteCuentas);
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "CTAHABER";
                oCol.DataPropertyName = "_CtaHaber";
                oCol.HeaderText = "Cta. Haber";
                oCol.ToolTipText = "Cuenta Haber";
                oCol.Width = 60;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 7;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._TeclaF4("CTAHABER", _btBrowCuentasContables);
                ewgriddetalle._TeclaF5("CTAHABER", _btManteCuentas);
                ewgriddetalle._Grid.Columns.Add(oCol);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oCol = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "BANCO";
                oCol.DataPropertyName = "_Banco";
                oCol.HeaderText = "Banco";
                oCol.ToolTipText = "Banco";
                oCol.Width = 60;
                oCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oCol.ValueType = typeof(string);
                oCol.ReadOnly = false;
                oCol.DisplayIndex = 8;
                oCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgriddetalle._TeclaF4("BANCO", _btBrowCuentasContablesBanco);
                ewgriddetalle._TeclaF5("BANCO", _btManteCuentas);
                // Limits the bank picker to accounts whose code starts with the first three
                // characters of the trimmed wc_banco global. Substring(0, 3) throws if that value
                // has fewer than three characters, so it needs at least three. Example: "5720001"
                // gives the condition codigo like '572%'.
                _btBrowCuentasContablesBanco._Condicion = "codigo like '" + EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Substring(0, 3) + "%'";
                ewgriddetalle._Grid.Columns.Add(oCol);
            }

            // Every finished cell edit reruns the whole-row check in ValidarColumnas.
            ewgriddetalle._Grid.CellValidated += ValidarColumnas;
            ewgriddetalle._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgriddetalle._Grid.AutoGenerateColumns = false;
            ewgriddetalle._Grid.DataSource = _oDtConciliacionReglas;
            ewgriddetalle._Grid._Event_ToggleSeleccionCheck += Ewgriddetalle__Event_ToggleSeleccionCheck;
            ewgriddetalle._Grid.CurrentCellDirtyStateChanged += Ewgriddetalle_CurrentCellDirtyStateChanged;
            ewgriddetalle._MostrarBrowMante = true;
            // With the add, delete and insert buttons hidden, the grid keeps exactly the rows
            // passed in and only their cells can be edited.
            ewgriddetalle._Anadir_Visible = false;
            ewgriddetalle._Borrar_Visible = false;
            ewgriddetalle._Insertar_Visible = false;

            // The result is ignored; the call is made so that every bound row's ERROR cell is
            // marked before the user edits anything.
            hayIncidenciasEnGrid();
        }

        private void Ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pushes any pending checkbox edit into the bound _Sel property before repainting, so the
        /// list the accept handler filters matches what the grid shows.
        /// </summary>
        private void Ewgriddetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            _Commit();
            ewgriddetalle.Refresh();
        }

        /// <summary>
        /// Commits only when the current row or cell has uncommitted changes; any exception is
        /// caught and discarded, so the caller carries on either way.
        /// </summary>
        private void _Commit()
        {
            try
            {
                // Detectar si hay ediciones pendientes y confirmarlas al instante
                if (ewgriddetalle._Grid.IsCurrentRowDirty || ewgriddetalle._Grid.IsCurrentCellDirty)
                {
                    // Fuerza la validación/commit de la celda/fila antes de proceder
                    ewgriddetalle._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    // Terminar edición en grid para evitar marcas de suciedad
                    ewgriddetalle._Grid.EndEdit();
                }
            }
            catch
            { }
        }

        private void btDocAceptar1_Click_1(object sender, EventArgs e)
        {
            List<string> lst_NoEncontradas = new List<string>();
            // Filters the shared list rather than the grid rows, so the result depends on checkbox
            // edits having been committed to _Sel.
            List<ConciliacionReglas> reglasAceptar = _oDtConciliacionReglas.Where(x => x._Sel).Select(x => x).ToList();
            if (reglasAceptar.Count > 0)
            {
                string erroresconciliacion = "";

                // Revalidates every row, selected or not, so the incidence warning can also come
                // from rows that are not ticked.
                if (hayIncidenciasEnGrid())
                {
                    erroresconciliacion = "Hay registros con incidencias, estos no van a generar reglas nuevas. " + char.ConvertFromUtf32(13) + " ¿Está seguro de continuar con la creación de reglas ? ";
                }
                else
                {
                    erroresconciliacion = "¿Está seguro de continuar con la creación de reglas?";
                }

                if (DialogResult.No == _MessageBox(erroresconciliacion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.Cancel))
                {
                    // Abort makes OnFormClosing cancel the close, so the dialog stays open for
                    // further changes.
                    DialogResult = DialogResult.Abort;
                    return;
                }

                foreach (ConciliacionReglas regla in reglasAceptar)
                {
                    Reglas oRegla = new Reglas();
                    // A rule is built only when _Suma_Numero returns true; otherwise a message
                    // naming the row's definition is collected instead.
                    if (oRegla._Suma_Numero())
                    {
                        // Example: definition "  TRANSF NOMINA " gives "REGLA AUTOMÁTICA TRANSF
                        // NOMINA"; a null or empty definition gives "REGLA AUTOMÁTICA " with a
                        // trailing space.
                        oRegla._Nombre = "REGLA AUTOMÁTICA " + (string.IsNullOrEmpty(regla._Definicion) ? "" : regla._Definicion.Trim());
                        oRegla._Ctadebe = regla._CtaDebe;
                        oRegla._Ctahaber = regla._CtaHaber;
                        oRegla._Textbus = regla._Definicion;
                        oRegla._Concepto = regla._CodigoConcepto;
                        oRegla._Banco = regla._Banco;

                        // A rule that fails Validar is skipped: nothing is added to the message
                        // list and DialogResult is not set for it.
                        if (oRegla.Validar())
                        {
                            if (oRegla._Save())
                            {
                                // Writes the saved code back into the caller's list item, which is
                                // how the caller learns which rules were created.
                                regla._Codigo = oRegla._Codigo;
                            }
                            else
                            {
                                lst_NoEncontradas.Add(oRegla._Error_Save);
                            }
                            // OK is set as soon as any selected rule passes Validar, even if its
                            // save then fails; if none passes, this loop leaves DialogResult
                            // unchanged.
                            DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        lst_NoEncontradas.Add("No se ha podido dar un código de forma automática " + regla._Definicion);
                    }
                }
                if (lst_NoEncontradas.Count > 0)
                {
                    // All collected messages are shown in one box, one per line separated by
                    // carriage returns.
                    _MessageBox(string.Join(char.ConvertFromUtf32(13), lst_NoEncontradas), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                _MessageBox("No se han seleccionado reglas para su creación.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Abort keeps the dialog open through OnFormClosing, so the user can tick rows and
                // accept again.
                DialogResult = DialogResult.Abort;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any close attempt while DialogResult is Abort is cancelled, including the one
            // triggered by setting that value in the accept handler.
            if (DialogResult == DialogResult.Abort)
            {
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds a standalone ConciliacionReglas from the row's cell values and asks its loaded
        /// rule whether it could be saved, passing true to _Save_Before_noEsperaCodigo. The column
        /// index is read but not used, so editing any cell rechecks the whole row. The error text
        /// is cleared first so that a row which now passes loses its old mark.
        /// </summary>
        private void ValidarColumnas(object sender, EventArgs e)
        {
            int ColumnIndex = ((DataGridViewCellEventArgs)e).ColumnIndex;
            int RowIndex = ((DataGridViewCellEventArgs)e).RowIndex;
            // sender must be the DataGridView and e a DataGridViewCellEventArgs;
            // hayIncidenciasEnGrid builds such arguments itself to reuse this check.
            DataGridViewRow DgvRow = ((DataGridView)sender).Rows[RowIndex];
            DgvRow.Cells[1].ErrorText = "";

            ConciliacionReglas regla = new ConciliacionReglas();
            // Convert.ToString turns an empty (null) cell into an empty string.
            regla._CodigoConcepto = Convert.ToString(DgvRow.Cells["CODIGO"].Value);
            regla._Definicion = Convert.ToString(DgvRow.Cells["DEFINICION"].Value);
            regla._CtaDebe = Convert.ToString(DgvRow.Cells["CTADEBE"].Value);
            regla._CtaHaber = Convert.ToString(DgvRow.Cells["CTAHABER"].Value);
            regla._Banco = Convert.ToString(DgvRow.Cells["BANCO"].Value);
            regla.CargarRegla();

            if (!regla.regla._Save_Before_noEsperaCodigo(true))
            {
                DgvRow.Cells[1].ErrorText = regla.regla._Error_Message;
            }
        }

        /// <summary>
        /// Runs ValidarColumnas on each row with column 0 and reports whether any ERROR cell ended
        /// up with text; an empty grid gives false. All rows are checked even after the first
        /// failure, so every mark is refreshed.
        /// </summary>
        private bool hayIncidenciasEnGrid()
        {
            bool haycoincidencias = false;
            foreach (DataGridViewRow DgvRow in ewgriddetalle._Grid.Rows)
            {
                DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(0, DgvRow.Index);
                ValidarColumnas(ewgriddetalle._Grid, e);
                haycoincidencias = haycoincidencias || !(string.IsNullOrEmpty(DgvRow.Cells[1].ErrorText));
            }
            return haycoincidencias;
        }

        /// <summary>
        /// Simulates a left click on the header of column 0 at row 0; nothing happens when the grid
        /// has no rows.
        /// </summary>
        private void _frmConciliacionReglas_Shown(object sender, EventArgs e)
        {
            ewgrid miGrid = ewgriddetalle._Grid;
            if (miGrid != null && miGrid.Rows.Count > 0)
            {
                // Llamada al gridViewList con los valores de la función del evento del click mouse.
                MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                DataGridViewCellMouseEventArgs dg = new DataGridViewCellMouseEventArgs(0, 0, 0, 0, me);
                gridViewList1_ColumnHeaderMouseClick(sender, dg, miGrid);
            }
        }

        /// <summary>
        /// Passes the column to _ToggleSeleccionChecks only when its name contains "SEL". A
        /// non-negative row index also moves the current cell to that row and column, so the call
        /// from Shown leaves row 0's SEL cell current.
        /// </summary>
        public void gridViewList1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e, ewgrid miGrid)
        {
            if (miGrid.Columns[e.ColumnIndex].Name.Contains("SEL"))
            {
                miGrid._ToggleSeleccionChecks(e.ColumnIndex);
            }
            if (e.RowIndex >= 0)
            {
                miGrid.CurrentCell = miGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }
    }
}
