/*
 * Shows the entries held by an AsientoCierreDeshacer object in a grid, lets the user tick which
 * ones to delete, and deletes them through a ProcessBar. The constructor first checks the global
 * "wl_normal" flag and closes the form when it is false. OnLoad builds the grid columns, loads the
 * entries and binds the visible ones. Ticking a closing, regularization or exchange-difference
 * entry also ticks its linked entries. After deletion the form lists the failures, may offer to
 * unmark closed months, and then reloads. All parts of the form read and write the `_Sel` flags on
 * the rows of that one shared object.
 */
using brinoria.@global;
using brinoria.contabilidad.Clases;
using brinoria.contabilidad.Procesos;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public class frmDeshacerCierre : FormDialog
    {
        /// <summary>
        /// Backing field for the lazy property below. The second constructor may fill it; otherwise
        /// it stays null until first use.
        /// </summary>
        private AsientoCierreDeshacer _oAsientoCierreDeshacer;
        private IContainer components;
        private ewlabel ewlabel1;
        private ewgrid ewgriddetalle;
        private ewbutton ewVerAsiento;
        private ewpanel ewpanel1;
        private ewlabel ewLabelAsientosAEliminar;

        /// <summary>
        /// Creates a default AsientoCierreDeshacer on first access, so the parameterless
        /// constructor needs no argument. Later calls return that same instance.
        /// </summary>
        private AsientoCierreDeshacer _AsientoCierreDeshacer
        {
            get
            {
                if (this._oAsientoCierreDeshacer == null)
                {
                    this._oAsientoCierreDeshacer = new AsientoCierreDeshacer();
                }
                return this._oAsientoCierreDeshacer;
            }
        }

        public frmDeshacerCierre() 
        {
            this.InitializeComponent();
            this._ContructorPrivado();
        }

        /// <summary>
        /// Returns false after showing a message and closing the form when "wl_normal" converts to
        /// false. Otherwise it turns off the shortcut and favourites options, sets the screen key,
        /// and returns true. Both constructors call it after InitializeComponent, so the controls
        /// already exist.
        /// </summary>
        private bool _ContructorPrivado() 
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"))) 
            {
                FUNCTIONS._MessageBox("Una empresa consolidada no puede deshacer cierres.", "Deshacer cierre", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                this.Close();
                return false;
            }
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._Pantalla = "DESHACERCIERRE";
            return true;
        }

        /// <summary>
        /// Assigns the field before _ContructorPrivado runs, so the lazy property returns the
        /// caller's object instead of creating a new one.
        /// </summary>
        public frmDeshacerCierre(AsientoCierreDeshacer toAsientoCierre) 
        {
            this.InitializeComponent();
            this._oAsientoCierreDeshacer = toAsientoCierre;
            this._ContructorPrivado();
        }

        /// <summary>
        /// Each access builds a new list holding only the rows whose undo definition is Visible.
        /// Every count, lookup and selection change in this form therefore ignores hidden rows.
        /// </summary>
        private List<RowAsi> _Asientos 
        {
            get 
            {
                return (from f in this._AsientoCierreDeshacer._Asientos
                        where f._DefinicionDeshacer._Visible
                        select f).ToList<RowAsi>();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e) 
        {
            // Deletion starts only if at least one visible row is ticked; otherwise the user gets
            // a warning.
            if ((from f in this._Asientos
                 where f._Sel
                 select f).ToList<RowAsi>().Count > 0) 
            {
                // A new ProcessBar is created on every click. The work and completion callbacks
                // are attached to it before `_Start` is called.
                this._AsientoCierreDeshacer._ProgressBar = new ProcessBar(true, "Eliminando asientos");
                this._AsientoCierreDeshacer._ProgressBar._Delegar_Work += new ProcessBar.Delegar_Work(() => 
                {
                    // `_Delete` works on the object's own rows, whose `_Sel` flags are bound to
                    // the grid's checkbox column.
                    this._AsientoCierreDeshacer._Delete();
                });
                // Results are shown before `_Refresh` reloads the data. `_ShowResult` reads the
                // current rows' `_Sel` flags and types, and the reload replaces those rows.
                this._AsientoCierreDeshacer._ProgressBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(() => 
                {
                    this._ShowResult();
                    this._Refresh();
                });
                this._AsientoCierreDeshacer._ProgressBar._Start();
            }
            else 
            {
                this._MessageBox("No ha seleccionado ningún registro para eliminar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // Setting DialogResult to None keeps the modal dialog open after the Eliminar button
            // is pressed.
            this.DialogResult = DialogResult.None;
        }

        private void _Refresh() 
        {
            // Clearing DataSource first makes the grid drop the old list before it binds the
            // freshly loaded one.
            this.ewgriddetalle.DataSource = null;
            this._AsientoCierreDeshacer._Load();
            this.ewgriddetalle.DataSource = this._Asientos;
            this.ewgriddetalle.Columns["SEL"].Tag = "unchecked";
            this.ewgriddetalle.Refresh();
            this._RefreshLabelAsientosEliminar();
        }

        /// <summary>
        /// The columns and data are set up here, after the base load, rather than in the
        /// constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e) 
        {
            base.OnLoad(e);
            this._ConfigurarGrid();
        }

        private void _ConfigurarGrid() 
        {
            using (ewDataGridViewCheckBoxColumn ewdatagridviewcheckboxcolumn = new ewDataGridViewCheckBoxColumn()) 
            {
                ewdatagridviewcheckboxcolumn._SelectionColumn = true;
                ewdatagridviewcheckboxcolumn._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                ewdatagridviewcheckboxcolumn.Name = "SEL";
                ewdatagridviewcheckboxcolumn.DataPropertyName = "_Sel";
                ewdatagridviewcheckboxcolumn.HeaderText = "";
                ewdatagridviewcheckboxcolumn.ToolTipText = "Seleccionar asientos";
                ewdatagridviewcheckboxcolumn.MinimumWidth = 60;
                ewdatagridviewcheckboxcolumn.Width = 60;
                ewdatagridviewcheckboxcolumn.Resizable = DataGridViewTriState.False;
                ewdatagridviewcheckboxcolumn.ValueType = typeof(bool);
                ewdatagridviewcheckboxcolumn._NoParar = true;
                ewdatagridviewcheckboxcolumn.ReadOnly = false;
                // SEL is the first column added, so its ColumnIndex is 0.
                // Ewgriddetalle_CellValueChanged relies on that index to detect checkbox edits.
                ewdatagridviewcheckboxcolumn.DisplayIndex = 1;
                this.ewgriddetalle.Columns.Add(ewdatagridviewcheckboxcolumn);
            }
            using (ewDataGridViewTextBoxColumn ewdatagridviewtextboxcolumn = new ewDataGridViewTextBoxColumn()) 
            {
                ewdatagridviewtextboxcolumn.Name = "NUMERO";
                ewdatagridviewtextboxcolumn.DataPropertyName = "_Numero";
                ewdatagridviewtextboxcolumn.HeaderText = "Número asiento";
                ewdatagridviewtextboxcolumn.ToolTipText = "Número del asiento";
                ewdatagridviewtextboxcolumn.MinimumWidth = 140;
                ewdatagridviewtextboxcolumn.Width = 140;
                ewdatagridviewtextboxcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewdatagridviewtextboxcolumn.ValueType = typeof(string);
                ewdatagridviewtextboxcolumn._NoParar = true;
                ewdatagridviewtextboxcolumn.ReadOnly = true;
                ewdatagridviewtextboxcolumn.DisplayIndex = 2;
                this.ewgriddetalle.Columns.Add(ewdatagridviewtextboxcolumn);
            }
            using (ewDataGridViewTextBoxColumn ewdatagridviewtextboxcolumn2 = new ewDataGridViewTextBoxColumn()) 
            {
                ewdatagridviewtextboxcolumn2.Name = "FECHA";
                ewdatagridviewtextboxcolumn2.DataPropertyName = "_Fecha";
                ewdatagridviewtextboxcolumn2.HeaderText = "Fecha";
                ewdatagridviewtextboxcolumn2.ToolTipText = "Fecha del asiento";
                ewdatagridviewtextboxcolumn2.MinimumWidth = 80;
                ewdatagridviewtextboxcolumn2.Width = 80;
                ewdatagridviewtextboxcolumn2.ValueType = typeof(string);
                ewdatagridviewtextboxcolumn2._NoParar = true;
                ewdatagridviewtextboxcolumn2.ReadOnly = true;
                ewdatagridviewtextboxcolumn2.DisplayIndex = 3;
                this.ewgriddetalle.Columns.Add(ewdatagridviewtextboxcolumn2);
            }
            using (ewDataGridViewTextBoxColumn ewdatagridviewtextboxcolumn3 = new ewDataGridViewTextBoxColumn()) 
            {
                ewdatagridviewtextboxcolumn3.Name = "TIPO";
                ewdatagridviewtextboxcolumn3.DataPropertyName = "_TipoAsiento";
                ewdatagridviewtextboxcolumn3.HeaderText = "Tipo de asiento";
                ewdatagridviewtextboxcolumn3.ToolTipText = "Tipo de asiento";
                ewdatagridviewtextboxcolumn3.MinimumWidth = 250;
                ewdatagridviewtextboxcolumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewdatagridviewtextboxcolumn3.ValueType = typeof(string);
                ewdatagridviewtextboxcolumn3._NoParar = true;
                ewdatagridviewtextboxcolumn3.ReadOnly = true;
                ewdatagridviewtextboxcolumn3.DisplayIndex = 4;
                this.ewgriddetalle.Columns.Add(ewdatagridviewtextboxcolumn3);
            }
            // Turning off auto-generation before binding means only the four columns defined above
            // are shown.
            this.ewgriddetalle.AutoGenerateColumns = false;
            this._AsientoCierreDeshacer._Load();
            this.ewgriddetalle.DataSource = this._Asientos;
            this.ewgriddetalle._Event_ToggleSeleccionCheck += new ewgrid._ToggleSeleccionCheck(this.Ewgriddetalle__Event_ToggleSeleccionCheck);
            this.ewgriddetalle.CellValueChanged += new DataGridViewCellEventHandler(this.Ewgriddetalle_CellValueChanged);
            // Committing on every dirty-state change makes a checkbox click raise CellValueChanged
            // at once, instead of waiting until the cell loses focus.
            this.ewgriddetalle.CurrentCellDirtyStateChanged += new EventHandler(this.Ewgriddetalle_CurrentCellDirtyStateChanged);
            // Gives the "Ver asiento" button the Eliminar button's width and makes it 4 pixels
            // shorter. The next line moves it down 2 pixels so it stays vertically centred.
            this.ewVerAsiento.Size = new Size(btDocAceptar1.Size.Width, btDocAceptar1.Size.Height - 4);
            this.ewVerAsiento.Location = new Point(this.ewVerAsiento.Location.X, this.ewVerAsiento.Location.Y + 2);
            this._RefreshLabelAsientosEliminar();
        }

        /// <summary>
        /// Lists the failed deletions in a read-only Seleccionar dialog. Afterwards it may offer to
        /// open the closed-months screen. Nothing happens when `_ResultadoOperacion` is null.
        /// </summary>
        private void _ShowResult() 
        {
            DataTable dataTable = new DataTable();
            if (this._AsientoCierreDeshacer._ResultadoOperacion != null) 
            {
                List<ResultadoOperacionEliminacionAsientos> list = this._AsientoCierreDeshacer._ResultadoOperacion.ToList<ResultadoOperacionEliminacionAsientos>();
                dataTable = new DataTable();
                // ASI is hidden through the "NoVisible" extended property. It stays in the table
                // so the chosen row can be opened by its identifier.
                dataTable.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
                dataTable.Columns.Add("NUMERO").Caption = "Asiento";
                dataTable.Columns.Add("TIPO").Caption = "Tipo";
                dataTable.Columns.Add("DESCRIPCION").Caption = "Motivo";
                // Keeps only the failed results (Resultado false), sorted by entry number.
                List<ResultadoOperacionEliminacionAsientos> list2 = list.Where((ResultadoOperacionEliminacionAsientos loError) => 
                {
                    return !loError.Resultado;
                }).OrderBy((ResultadoOperacionEliminacionAsientos loError) => 
                {
                    return loError.Numero;
                }).ToList<ResultadoOperacionEliminacionAsientos>();
                if (list2.Count > 0) 
                {
                    foreach (ResultadoOperacionEliminacionAsientos loError2 in list2) 
                    {
                        DataRow dataRow = dataTable.NewRow();
                        // Finds the entry type by matching `_Asi` against the current visible
                        // rows. It is null when no row matches.
                        dataRow["TIPO"] = this._Asientos.Where((RowAsi f) => 
                        {
                            return f._Asi == loError2.Asi;
                        }).FirstOrDefault<RowAsi>()?._TipoAsiento;
                        dataRow["NUMERO"] = loError2.Numero;
                        dataRow["ASI"] = loError2.Asi;
                        dataRow["DESCRIPCION"] = loError2.Mensaje.Trim();
                        dataTable.Rows.Add(dataRow);
                    }
                    if (dataTable.Rows.Count > 0) 
                    {
                        Seleccionar seleccionar = new Seleccionar();
                        seleccionar._Titulo = "No se han podido borrar los siguientes asientos:";
                        seleccionar.MinimumSize = new Size(550, 400);
                        seleccionar._Grid.Margin = new Padding(10);
                        seleccionar._Boto_Aceptar = true;
                        seleccionar._Width = 650;
                        seleccionar._Height = 400;
                        seleccionar._Texto_Aceptar = "Ver asiento";
                        seleccionar._Texto_Cancelar = "Salir";
                        seleccionar._Solo_lectura = true;
                        seleccionar._Redimensionable = new bool?(true);
                        seleccionar._DataTable = dataTable;
                        // Each OK press with a selected row opens that entry and then shows the
                        // list again. Salir, or OK with no selection, ends the loop.
                        while (DialogResult.OK == seleccionar.ShowDialog() && seleccionar._DataRowSelect != null) 
                        {
                            new Asientos(Convert.ToString(seleccionar._DataRowSelect["ASI"]), eTipoOrigenAsiento.Defecto)._Show();
                        }
                    }
                }
                // Asks about unmarking months only when all 12 months are closed and every ticked
                // closing and regularization entry was deleted successfully.
                if (MesesCerrados.ObtenerMesesCerrados().Count == 12 && this._AsientoCierreYRegularizaEliminadosCorrectamente(list)) 
                {
                    // Both the count and the plural endings come from list.Count, which holds
                    // every result, failed ones included. With 1 result the text reads "Se ha
                    // eliminado 1 asiento"; with 3 it reads "Se han eliminado 3 asientos".
                    string text = string.Format("Se ha{1} eliminado {0} asiento{2} correctamente.{3}{3}Todos los meses del ejercicio están marcados como cerrados. ¿Desea desmarcar algún mes?", new object[]
                    {
                        list.Count,
                        (list.Count > 1) ? "n" : "",
                        (list.Count > 1) ? "s" : "",
                        Environment.NewLine
                    });
                    if (this._MessageBox(text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes) 
                    {
                        new MesesCerrados()._ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Collects the `_Asi` of each ticked visible row whose definition is a closing or
        /// regularization type. It returns true only if that set is non-empty and the number of
        /// successful results matching it equals its size. Example: closing A and regularization B
        /// are ticked, A succeeds and B fails; 1 does not equal 2, so the result is false. With no
        /// such rows ticked, the result is false.
        /// </summary>
        private bool _AsientoCierreYRegularizaEliminadosCorrectamente(List<ResultadoOperacionEliminacionAsientos> toResultadoEliminacion) 
        {
            bool result = false;
            List<string> list = this._Asientos.Where((RowAsi loRow) => 
            {
                DefinicionTipoAsientoDeshacer definicionTipoAsientoDeshacer = loRow._DefinicionDeshacer as DefinicionTipoAsientoDeshacer;
                return definicionTipoAsientoDeshacer != null && (definicionTipoAsientoDeshacer._Tipo == eTipoMovimientoAsiento.Cierre || definicionTipoAsientoDeshacer._Tipo == eTipoMovimientoAsiento.Regularizacion) && loRow._Sel;
            }).Select((RowAsi loRow) => 
            {
                return loRow._Asi;
            }).ToList<string>();
            if (list.Count > 0) 
            {
                result = (toResultadoEliminacion.Where((ResultadoOperacionEliminacionAsientos loResultado) => 
                {
                    return loResultado.Resultado && list.Contains(loResultado.Asi);
                }).Count<ResultadoOperacionEliminacionAsientos>() == list.Count<string>());
            }
            return result;
        }

        /// <summary>
        /// Pushes a pending checkbox edit into the bound row straight away.
        /// </summary>
        private void Ewgriddetalle_CurrentCellDirtyStateChanged(object sender, EventArgs e) 
        {
            this._Commit();
        }

        /// <summary>
        /// Reacts only to the checkbox column (index 0) on data rows; RowIndex -1 is the header.
        /// </summary>
        private void Ewgriddetalle_CellValueChanged(object sender, DataGridViewCellEventArgs e) 
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0) 
            {
                RowAsi rowAsi = (RowAsi)this.ewgriddetalle.Rows[e.RowIndex].DataBoundItem;
                DefinicionTipoAsientoDeshacer definicionTipoAsientoDeshacer = rowAsi._DefinicionDeshacer as DefinicionTipoAsientoDeshacer;
                if (definicionTipoAsientoDeshacer != null) 
                {
                    // Ticking or unticking a closing row gives every closing row and every
                    // exchange-difference row the same state. A regularization row does the same
                    // with regularization rows and exchange-difference rows. For example,
                    // unticking one closing row unticks all closing rows and all three
                    // exchange-difference kinds.
                    if (definicionTipoAsientoDeshacer._Tipo == eTipoMovimientoAsiento.Cierre || definicionTipoAsientoDeshacer._Tipo == eTipoMovimientoAsiento.Regularizacion) 
                    {
                        // Given the check above, this always equals `_Tipo`; only Cierre or
                        // Regularizacion can reach it.
                        eTipoMovimientoAsiento loTipoMovimientoAsiento = definicionTipoAsientoDeshacer._Tipo == eTipoMovimientoAsiento.Cierre ? eTipoMovimientoAsiento.Cierre : eTipoMovimientoAsiento.Regularizacion;
                        (from loRowAsi in this._Asientos
                         where (loRowAsi._DefinicionDeshacer is DefinicionTipoAsientoDeshacer && ((DefinicionTipoAsientoDeshacer)loRowAsi._DefinicionDeshacer)._Tipo == loTipoMovimientoAsiento) || this.IsDiferenciaCambio(loRowAsi._DefinicionDeshacer)
                         select loRowAsi).ToList<RowAsi>().ForEach(delegate (RowAsi f) 
                         {
                             f._Sel = rowAsi._Sel;
                         });
                    }
                }
                else if (rowAsi._DefinicionDeshacer is DefinicionTipoMovAsientoDeshacer && this.IsDiferenciaCambio(rowAsi._DefinicionDeshacer))
                {
                    (from loRowAsi in this._Asientos
                     where ((loRowAsi._DefinicionDeshacer is DefinicionTipoAsientoDeshacer && (((DefinicionTipoAsientoDeshacer)loRowAsi._DefinicionDeshacer)._Tipo == eTipoMovimientoAsiento.Cierre  || ((DefinicionTipoAsientoDeshacer)loRowAsi._DefinicionDeshacer)._Tipo == eTipoMovimientoAsiento.Regularizacion)) || this.IsDiferenciaCambio(loRowAsi._DefinicionDeshacer))
                     select loRowAsi).ToList<RowAsi>().ForEach(delegate (RowAsi f) 
                     {
                         // Applies when the clicked row is an exchange-difference movement. Every
                         // closing, regularization and exchange-difference row then takes that
                         // row's state.
                         f._Sel = rowAsi._Sel;
                     });
                }
                // The counter is refreshed for any checkbox change, including rows with no linked
                // entries.
                this._RefreshLabelAsientosEliminar();
            }
        }

        /// <summary>
        /// True only for a movement-type definition whose type is one of the three
        /// exchange-difference closing kinds. Any other definition, including null, gives false.
        /// </summary>
        private bool IsDiferenciaCambio(IDefinicionDeshacer toDef) 
        {
            if (toDef is DefinicionTipoMovAsientoDeshacer)
            {
                AsientoTipoMov tipo = ((DefinicionTipoMovAsientoDeshacer)toDef)._Tipo;
                if (tipo == AsientoTipoMov.DiferenciasCambioCierreCobro || tipo == AsientoTipoMov.DiferenciasCambioCierrePago || tipo == AsientoTipoMov.DiferenciasCambioBancoCajaCierre)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the grid's select-all toggle by committing the pending edit and repainting, so
        /// all checkboxes show the new values.
        /// </summary>
        private void Ewgriddetalle__Event_ToggleSeleccionCheck(bool tlEstado) 
        {
            this._Commit();
            this.ewgriddetalle.Refresh();
        }

        /// <summary>
        /// Commits and ends the edit only when the current row or cell has uncommitted changes. Any
        /// exception thrown here is caught and discarded, so it never reaches the grid event that
        /// called it.
        /// </summary>
        private void _Commit() 
        {
            try 
            {
                if (this.ewgriddetalle.IsCurrentRowDirty || this.ewgriddetalle.IsCurrentCellDirty) 
                {
                    this.ewgriddetalle.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    this.ewgriddetalle.EndEdit();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Counts the ticked rows among the visible ones only, so hidden rows never add to the
        /// number.
        /// </summary>
        private void _RefreshLabelAsientosEliminar() 
        {
            this.ewLabelAsientosAEliminar.Text = string.Format("Número de asientos a eliminar: {0}", (from f in this._Asientos
                                                                                                      where f._Sel
                                                                                                      select f).Count<RowAsi>());
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. That row's entry is opened in the
        /// current exercise (DB.Ejercicio_EW). Nothing happens when no row is selected.
        /// </summary>
        private void ewVerAsiento_Click(object sender, EventArgs e) 
        {
            if (this.ewgriddetalle.SelectedRows.Count > 0) 
            {
                RowAsi rowAsi = (RowAsi)this.ewgriddetalle.SelectedRows[0].DataBoundItem;
                new NavegarAsientoOp(DB.Ejercicio_EW, rowAsi._Asi)._Execute();
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e) 
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && this.components != null) 
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the form's own controls, and styles and positions the btDocCancelar1, btSalir1
        /// and btDocAceptar1 buttons used here. It connects Eliminar, Cancelar and "Ver asiento" to
        /// their click handlers. The panel fills the form and is added first; SetChildIndex then
        /// moves the panel and the three buttons in the form's z-order.
        /// </summary>
        private void InitializeComponent() 
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmDeshacerCierre));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();

            this.ewlabel1 = new ewlabel();
            this.ewgriddetalle = new ewgrid();
            this.ewVerAsiento = new ewbutton();
            this.ewpanel1 = new ewpanel();
            this.ewLabelAsientosAEliminar = new ewlabel();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.ewgriddetalle)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = (Image)componentResourceManager.GetObject("btDocCancelar1.Image");
            this.btDocCancelar1.Location = new Point(627, 440);
            this.btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = (Image)componentResourceManager.GetObject("btSalir1.Image");
            this.btSalir1.Location = new Point(141, 266);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = (Image)componentResourceManager.GetObject("btDocAceptar1.Image");
            this.btDocAceptar1.Location = new Point(375, 441);
            this.btDocAceptar1.Text = "&Eliminar";
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(14, 20);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(260, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Seleccione los asientos que desea eliminar:";
            // 
            // ewgriddetalle
            // 
            this.ewgriddetalle._BackgroundColor = SystemColors.Window;
            this.ewgriddetalle._FiltrarPorColumna = false;
            this.ewgriddetalle.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.ewgriddetalle.BackgroundColor = SystemColors.Window;
            this.ewgriddetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = SystemColors.Window;
            dataGridViewCellStyle.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
            this.ewgriddetalle.DefaultCellStyle = dataGridViewCellStyle;
            this.ewgriddetalle.EnableHeadersVisualStyles = false;
            this.ewgriddetalle.Font = new Font("Segoe UI", 9.5F);
            this.ewgriddetalle.Location = new Point(14, 49);
            this.ewgriddetalle.MultiSelect = false;
            this.ewgriddetalle.Name = "ewgriddetalle";
            this.ewgriddetalle.RowHeadersVisible = false;
            this.ewgriddetalle.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewgriddetalle.Size = new Size(731, 374);
            this.ewgriddetalle.TabIndex = 5;
            // 
            // ewVerAsiento
            // 
            this.ewVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewVerAsiento._Tooltip = "";
            this.ewVerAsiento.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.ewVerAsiento.Font = new Font("Segoe UI", 9.5F);
            this.ewVerAsiento.Location = new Point(501, 440);
            this.ewVerAsiento.Name = "ewVerAsiento";
            this.ewVerAsiento.Size = new Size(120, 44);
            this.ewVerAsiento.TabIndex = 9;
            this.ewVerAsiento.Text = "Ver asiento";
            this.ewVerAsiento.UseVisualStyleBackColor = true;
            this.ewVerAsiento.Click += new EventHandler(this.ewVerAsiento_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewgriddetalle);
            this.ewpanel1.Controls.Add(this.ewLabelAsientosAEliminar);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewVerAsiento);
            this.ewpanel1.Dock = DockStyle.Fill;
            this.ewpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new Size(759, 496);
            this.ewpanel1.TabIndex = 10;
            // 
            // ewLabelAsientosAEliminar
            // 
            this.ewLabelAsientosAEliminar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.ewLabelAsientosAEliminar.AutoSize = true;
            this.ewLabelAsientosAEliminar.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelAsientosAEliminar.Location = new Point(14, 441);
            this.ewLabelAsientosAEliminar.Name = "ewLabelAsientosAEliminar";
            this.ewLabelAsientosAEliminar.Size = new Size(191, 17);
            this.ewLabelAsientosAEliminar.TabIndex = 13;
            this.ewLabelAsientosAEliminar.Text = "Número de asientos a eliminar:";
            // 
            // frmDeshacerCierre
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(759, 496);
            this.Controls.Add(this.ewpanel1);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new Size(615, 435);
            this.Name = "frmDeshacerCierre";
            this.Text = "Deshacer cierre";
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((ISupportInitialize)(this.ewgriddetalle)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
