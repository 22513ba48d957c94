/*
 * Shows the items of a balance design in an editable grid and keeps each row's editable cells
 * consistent with its type. The caller fills disenoBalances_ItemConNiveles and
 * _CodigoDisenoBalance before the form loads. On Load, _Configurar_Grid builds the combo sources
 * and columns, then binds the grid to each item's Negocio object in list order, so grid row N is
 * list item N. The value of _CodigoDisenoBalance._PbColumna (empty, "C" or "L") decides which
 * columns are visible. The cell handlers re-check it, together with the row's _Fc and _ApFila, to
 * lock or unlock cells and to reset dependent values, and printing hands the whole list to
 * _CodigoDisenoBalance.Imprimir.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.botones.Clases;
using brinoria.formul.Forms;
using brinoria.formul.Clases;

namespace brinoria.contabilidad
{
    public partial class frmDisenoBalancesDescendencia : FormSalir
    {
        /// <summary>
        /// Items shown in the grid, of which only the Negocio objects are bound. It must be set
        /// before Load, and its order defines the row indexes that every handler uses to look items
        /// up.
        /// </summary>
        internal List<DisenoBalances_ItemNiveles> disenoBalances_ItemConNiveles;
        /// <summary>
        /// Design whose _PbColumna selects the column layout and the editing rules. It must be
        /// non-null before Load, because _Configurar_Grid, CrearDataSourcesParaCombos and the cell
        /// handlers all dereference it.
        /// </summary>
        internal DisenoBalances _CodigoDisenoBalance;

        public frmDisenoBalancesDescendencia()
        {
            InitializeComponent();

            // The cell handlers can be attached before any column exists because each checks that
            // its named column is present, and the columns are only added later by
            // _Configurar_Grid.
            ewgridDescendencia.DataError += new DataGridViewDataErrorEventHandler(EwgridDescendencia_DataError);
            ewgridDescendencia.CellValueChanged += new DataGridViewCellEventHandler(EwgridDescendencia_CellValueChanged);
            ewgridDescendencia.CellEnter += new DataGridViewCellEventHandler(EwgridDescendencia_CellEnter);
            ewgridDescendencia.CurrentCellDirtyStateChanged += new EventHandler(EwgridDescendencia_CurrentCellDirtyStateChanged);
        }

        /// <summary>
        /// Commits a combo or checkbox edit as soon as the cell becomes dirty, so CellValueChanged
        /// fires at once rather than when the user leaves the cell. Without it, changing Tipo would
        /// not reset the dependent cells until focus moved.
        /// </summary>
        private void EwgridDescendencia_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (ewgridDescendencia.IsCurrentCellDirty)
                ewgridDescendencia.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Decides, each time a cell is entered, whether its column may be edited for that row.
        /// ReadOnly is a column-wide flag, so it is recomputed on every entry; the value left from
        /// the previous row does not matter because only the entered cell can be edited. Rows are
        /// found by e.RowIndex in disenoBalances_ItemConNiveles, which relies on the bound list
        /// keeping the same order.
        /// </summary>
        private void EwgridDescendencia_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // When the whole grid is read-only, nothing is unlocked here.
            if (!ewgridDescendencia.ReadOnly)
            {
                // Condición applies only to designs with an empty _PbColumna, and a row whose _Fc
                // is empty (Título) is locked out of it.
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Condicion.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Condicion.ToString()].Index == e.ColumnIndex
                        && string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna))
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Condicion.ToString()].ReadOnly =
                            string.IsNullOrWhiteSpace(disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc);
                    }
                }
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Apertura.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Apertura.ToString()].Index == e.ColumnIndex)
                    {
                        // For "L" designs, Apertura needs a Cuenta or Manual row that also has
                        // Ajuste (_ApFila) ticked. For example, _Fc "M" with _ApFila true is
                        // editable, while _Fc "F" stays locked whatever _ApFila holds.
                        if (_CodigoDisenoBalance._PbColumna == "L")
                        {
                            ewgridDescendencia.Columns[ColumnasDescendencia.Apertura.ToString()].ReadOnly =
                                (disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C"
                                    && disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "M")
                                || !disenoBalances_ItemConNiveles[e.RowIndex].Negocio._ApFila;
                        }

                        // For "C" designs, only Cuenta rows can set Apertura, and _ApFila is not
                        // consulted.
                        if (_CodigoDisenoBalance._PbColumna == "C")
                        {
                            ewgridDescendencia.Columns[ColumnasDescendencia.Apertura.ToString()].ReadOnly =
                                disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C";
                        }
                    }
                }
                // Cierre, Saldo and Ejercicio share one rule for "C" designs: they are editable
                // only on rows whose _Fc is "C".
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Cierre.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Cierre.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "C")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Cierre.ToString()].ReadOnly =
                            disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C";
                    }
                }
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Saldo.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Saldo.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "C")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Saldo.ToString()].ReadOnly =
                            disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C";
                    }
                }
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Ejercicio.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Ejercicio.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "C")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Ejercicio.ToString()].ReadOnly =
                            disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C";
                    }
                }
                // Debe, Haber and Sólo ajuste are unlocked by the row's Ajuste checkbox, which
                // binds to _ApFila. Because the check runs on entry, ticking Ajuste and then
                // moving to Debe in the same row makes Debe editable.
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Debe.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Debe.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "L")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Debe.ToString()].ReadOnly =
                            !disenoBalances_ItemConNiveles[e.RowIndex].Negocio._ApFila;
                    }
                }
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Haber.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.Haber.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "L")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.Haber.ToString()].ReadOnly =
                            !disenoBalances_ItemConNiveles[e.RowIndex].Negocio._ApFila;
                    }
                }
                if (ewgridDescendencia.Columns[ColumnasDescendencia.SoloAjuste.ToString()] != null)
                {
                    if (ewgridDescendencia.Columns[ColumnasDescendencia.SoloAjuste.ToString()].Index == e.ColumnIndex
                        && _CodigoDisenoBalance._PbColumna == "L")
                    {
                        ewgridDescendencia.Columns[ColumnasDescendencia.SoloAjuste.ToString()].ReadOnly =
                            !disenoBalances_ItemConNiveles[e.RowIndex].Negocio._ApFila;
                    }
                }
            }
        }

        /// <summary>
        /// Clears values that no longer apply after a row's Tipo changes. The decision reads _Fc
        /// from the row's bound item rather than from the cell.
        /// </summary>
        private void EwgridDescendencia_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridDescendencia.Columns[ColumnasDescendencia.Tipo.ToString()] != null)
            {
                if (ewgridDescendencia.Columns[ColumnasDescendencia.Tipo.ToString()].Index == e.ColumnIndex)
                {
                    // In an empty-_PbColumna design, a Título row gets Condición reset to 0, the
                    // empty entry of dicSignoNodo. This matches the lock that CellEnter applies to
                    // such rows.
                    if (string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna)
                        && string.IsNullOrWhiteSpace(disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc))
                    {
                        ewgridDescendencia.Rows[e.RowIndex].Cells[ColumnasDescendencia.Condicion.ToString()].Value = 0;
                        // Repaints so that the reset value shows at once.
                        ewgridDescendencia.Refresh();
                    }

                    // In "C" designs, a row that is not a Cuenta has its Ejercicio set to 0.
                    if (_CodigoDisenoBalance._PbColumna == "C"
                        && disenoBalances_ItemConNiveles[e.RowIndex].Negocio._Fc != "C")
                    {
                        ewgridDescendencia.Rows[e.RowIndex].Cells[ColumnasDescendencia.Ejercicio.ToString()].Value = 0;
                        ewgridDescendencia.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// The columns depend on _CodigoDisenoBalance, so the grid is built on Load, after the
        /// caller has set the fields, rather than in the constructor.
        /// </summary>
        private void frmDisenoBalancesHerencia_Load(object sender, EventArgs e)
        {
            _Configurar_Grid();
        }

        /// <summary>
        /// Combo sources mapping display text to a stored code: dicTipoNodo feeds _Fc, dicSignoNodo
        /// feeds _Condicion and dicEjercicioNodo feeds _Ap.
        /// </summary>
        private Dictionary<string, string> dicTipoNodo = new Dictionary<string, string>();
        private Dictionary<string, int> dicSignoNodo = new Dictionary<string, int>();
        private Dictionary<string, string> dicEjercicioNodo = new Dictionary<string, string>();
        /// <summary>
        /// Refills the three maps. Clearing first lets it run again without Add throwing on
        /// duplicate keys, and the keys, being the display texts, must stay unique.
        /// </summary>
        private void CrearDataSourcesParaCombos()
        {
            dicTipoNodo.Clear();
            dicTipoNodo.Add("Fórmula", "F");
            dicTipoNodo.Add("Cuenta", "C");
            // Manual is offered only for designs with a _PbColumna. Título is stored as an empty
            // code, which is what the handlers test with IsNullOrWhiteSpace.
            if (!string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna)) dicTipoNodo.Add("Manual", "M");
            dicTipoNodo.Add("Título", "");

            dicSignoNodo.Clear();
            // The empty entry carries 0, the value that CellValueChanged writes when a condition
            // stops applying.
            dicSignoNodo.Add("", 0);
            dicSignoNodo.Add("Siempre", 1);
            dicSignoNodo.Add("Positivo", 2);
            dicSignoNodo.Add("Negativo", 3);

            dicEjercicioNodo.Clear();
            dicEjercicioNodo.Add("", "0");
            dicEjercicioNodo.Add("Actual", "1");
            dicEjercicioNodo.Add("Anterior", "2");
            dicEjercicioNodo.Add("Anterior-1", "3");
        }

        /// <summary>
        /// Builds every column by hand, binds the list and applies the read-only state, so
        /// _CodigoDisenoBalance and disenoBalances_ItemConNiveles must already be set. Column names
        /// come from ColumnasDescendencia so the handlers can find columns by the same names, and
        /// DataPropertyName binds each column to a property of the Negocio objects.
        /// </summary>
        private void _Configurar_Grid()
        {
            // The combo columns take arrays copied from the maps, so the maps must be filled
            // before the columns are created.
            CrearDataSourcesParaCombos();

            // The identification columns (definition, code and parent) are read-only and cannot be
            // edited by the user.
            var tlDefinicionColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Definicion.ToString(),
                DataPropertyName = "_Definicio",
                HeaderText = "Definición",
                Width = 450,
                Visible = true,                
                ReadOnly = true,
                _NoParar = true,
                ValueType = typeof(string),
                ToolTipText = "Definición del epígrafe"
            };
            tlDefinicionColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var tlCodigoColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Codigo.ToString(),
                DataPropertyName = "_Clau",
                HeaderText = "Código",
                Width = 60,
                Visible = true,
                ReadOnly = true,
                _NoParar = true,
                ValueType = typeof(string),
                ToolTipText = "Código del epígrafe"
            };
            tlCodigoColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var tlCodigoPadreColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Padre.ToString(),
                DataPropertyName = "_Pare",
                HeaderText = "Padre",
                Width = 60,
                Visible = true,
                ReadOnly = true,
                _NoParar = true,
                ValueType = typeof(string),
                ToolTipText = "Código padre del epígrafe"
            };
            tlCodigoPadreColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Tipo is edited through a combo of dicTipoNodo pairs, where Key is shown and Value is
            // stored in _Fc. Its changes drive CellValueChanged.
            var tlTipoColumn = new ewDataGridViewComboBoxColumn
            {
                Name = ColumnasDescendencia.Tipo.ToString(),
                DataPropertyName = "_Fc",
                HeaderText = "Tipo",
                Width = 80,
                Visible = true,
                FlatStyle = System.Windows.Forms.FlatStyle.Flat,
                ValueType = typeof(int),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                DisplayMember = "Key",
                ValueMember = "Value",
                DataSource = dicTipoNodo.ToArray(),
                ToolTipText = "Tipo de dato del epígrafe"
            };

            // Visible only when _PbColumna is empty, though CellEnter still decides per row
            // whether it can be edited.
            var tlCondicionColumn = new ewDataGridViewComboBoxColumn
            {
                Name = ColumnasDescendencia.Condicion.ToString(),
                DataPropertyName = "_Condicion",
                HeaderText = "Condición",
                Width = 80,
                Visible = string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna),
                FlatStyle = System.Windows.Forms.FlatStyle.Flat,
                ValueType = typeof(int),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                DisplayMember = "Key",
                ValueMember = "Value",
                DataSource = dicSignoNodo.ToArray(),
                ToolTipText = "Condición del epígrafe"
            };

            // Visible only for "C" designs, and it stores the chosen dicEjercicioNodo value in
            // _Ap.
            var tlEjercicioColumn = new ewDataGridViewComboBoxColumn
            {
                Name = ColumnasDescendencia.Ejercicio.ToString(),
                DataPropertyName = "_Ap",
                HeaderText = "Ejercicio",
                Width = 80,
                Visible = _CodigoDisenoBalance._PbColumna == "C",
                FlatStyle = System.Windows.Forms.FlatStyle.Flat,
                ValueType = typeof(int),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                DisplayMember = "Key",
                ValueMember = "Value",
                DataSource = dicEjercicioNodo.ToArray(),
                ToolTipText = "Ejercicio del epígrafe"
            };

            // Fórmula binds to _Descripcion and Cálculo adicional binds to _Formula. The headers
            // do not match the property names, so keep both sides in step when changing either.
            var tlFormulaColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Formula.ToString(),
                DataPropertyName = "_Descripcion",
                HeaderText = "Fórmula",
                Width = 250,
                Visible = true,
                ReadOnly = false,
                _NoParar = false,
                ValueType = typeof(string),
                ToolTipText = "Fórmula del epígrafe"
            };
            tlFormulaColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var tlAdicionalColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Adicional.ToString(),
                DataPropertyName = "_Formula",
                HeaderText = "Cálculo adicional",
                Width = 250,
                Visible = string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna),
                ReadOnly = false,
                _NoParar = false,
                ValueType = typeof(string),
                ToolTipText = "Cálculo adicional del epígrafe"
            };
            tlAdicionalColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var tlNotasColumn = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasDescendencia.Notas.ToString(),
                DataPropertyName = "_Notas",
                HeaderText = "Notas",
                Width = 100,
                Visible = true,
                ReadOnly = false,
                _NoParar = false,
                ValueType = typeof(string),
                ToolTipText = "Notas del epígrafe"
            };
            tlNotasColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Checkbox visibility follows _PbColumna: Apertura and No imprimible show for any
            // non-empty value, Cierre and Saldo for "C", and Debe, Haber, Ajuste and Sólo ajuste
            // for "L". Título grupo always shows.
            var tlGrupoColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Grupo.ToString(),
                DataPropertyName = "_Fet",
                HeaderText = "Título grupo",
                Width = 60,
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Título grupo del epígrafe"
            };

            var tlAperturaColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Apertura.ToString(),
                DataPropertyName = "_AperturaFila",
                HeaderText = "Apertura",
                Width = 60,
                Visible = !string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Apertura del epígrafe"
            };

            var tlCierreColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Cierre.ToString(),
                DataPropertyName = "_Cierre",
                HeaderText = "Cierre",
                Width = 60,
                Visible = (_CodigoDisenoBalance._PbColumna == "C"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Cierre del epígrafe"
            };

            var tlSaldoColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Saldo.ToString(),
                DataPropertyName = "_Saldo",
                HeaderText = "Saldo",
                Width = 60,
                Visible = (_CodigoDisenoBalance._PbColumna == "C"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Saldo del epígrafe"
            };

            var tlDebeColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Debe.ToString(),
                DataPropertyName = "_DebeFila",
                HeaderText = "Debe",
                Width = 60,
                Visible = (_CodigoDisenoBalance._PbColumna == "L"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Debe del epígrafe"
            };

            var tlHaberColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Haber.ToString(),
                DataPropertyName = "_HaberFila",
                HeaderText = "Haber",
                Width = 60,
                Visible = (_CodigoDisenoBalance._PbColumna == "L"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Haber del epígrafe"
            };

            // Ajuste binds to _ApFila, the flag that CellEnter reads to unlock Apertura, Debe,
            // Haber and Sólo ajuste in "L" designs.
            var tlAjusteColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.Ajuste.ToString(),
                DataPropertyName = "_ApFila",
                HeaderText = "Ajuste",
                Width = 60,
                Visible = (_CodigoDisenoBalance._PbColumna == "L"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Ajuste del epígrafe"
            };

            var tlSoloAjusteColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.SoloAjuste.ToString(),
                DataPropertyName = "_SoloAjusteFila",
                HeaderText = "Sólo ajuste",
                Width = 100,
                Visible = (_CodigoDisenoBalance._PbColumna == "L"),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "Sólo ajuste del epígrafe"
            };

            var tlNoImprimibleColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasDescendencia.NoImprimible.ToString(),
                DataPropertyName = "_NoImprimibleFila",
                HeaderText = "No imprimible",
                Width = 100,
                Visible = !string.IsNullOrWhiteSpace(_CodigoDisenoBalance._PbColumna),
                ValueType = typeof(bool),
                _NoParar = true,
                ReadOnly = false,
                ToolTipText = "No imprimir el epígrafe"
            };

            // Turning AutoGenerateColumns off limits the grid to the columns below. Adding and
            // deleting rows is also off, so rows stay one-to-one with
            // disenoBalances_ItemConNiveles.
            ewgridDescendencia.AutoGenerateColumns = false;
            ewgridDescendencia.AllowUserToAddRows = false;
            ewgridDescendencia.AllowUserToDeleteRows = false;
            ewgridDescendencia.ScrollBars = ScrollBars.Both;
            // The order of these Add calls gives the left-to-right column order.
            ewgridDescendencia.Columns.Add(tlDefinicionColumn);
            ewgridDescendencia.Columns.Add(tlCodigoColumn);
            ewgridDescendencia.Columns.Add(tlCodigoPadreColumn);
            ewgridDescendencia.Columns.Add(tlTipoColumn);
            ewgridDescendencia.Columns.Add(tlCondicionColumn);
            ewgridDescendencia.Columns.Add(tlEjercicioColumn);
            ewgridDescendencia.Columns.Add(tlFormulaColumn);
            ewgridDescendencia.Columns.Add(tlAdicionalColumn);
            ewgridDescendencia.Columns.Add(tlNotasColumn);
            ewgridDescendencia.Columns.Add(tlGrupoColumn);
            ewgridDescendencia.Columns.Add(tlAperturaColumn);
            ewgridDescendencia.Columns.Add(tlCierreColumn);
            ewgridDescendencia.Columns.Add(tlSaldoColumn);
            ewgridDescendencia.Columns.Add(tlDebeColumn);
            ewgridDescendencia.Columns.Add(tlHaberColumn);
            ewgridDescendencia.Columns.Add(tlAjusteColumn);
            ewgridDescendencia.Columns.Add(tlSoloAjusteColumn);
            ewgridDescendencia.Columns.Add(tlNoImprimibleColumn);

            // The grid is bound to a new list of the Negocio objects in the same order as the item
            // list. This is what lets the handlers use e.RowIndex as an index into
            // disenoBalances_ItemConNiveles.
            ewgridDescendencia.DataSource = disenoBalances_ItemConNiveles.Select(x => x.Negocio).ToList();

            // _ReadOnly comes from the base form, and a read-only grid also makes CellEnter skip
            // its per-row unlocking.
            ewgridDescendencia.ReadOnly = _ReadOnly;

            // In read-only mode, the print button is explicitly enabled.
            if (_ReadOnly)
                btImprimir1.Enabled = true;

            // Matches the exit button's width to the print button placed beside it.
            btSalir1.Width = btImprimir1.Width;
        }

        /// <summary>
        /// Handling DataError keeps the grid from showing its default error dialog when a cell
        /// value fails to format, parse or commit. The event is also marked cancelled.
        /// </summary>
        private void EwgridDescendencia_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Runs before the print button's own click work. It prints every row through
        /// _CodigoDisenoBalance.Imprimir with an empty selection list, then sets the by-ref tlOk to
        /// false, which is the only result the button gets back from this handler.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            IEnumerable<DisenoBalances_Anuales> tlDisenoBalances = disenoBalances_ItemConNiveles.Select(x => x.Negocio).ToList();
            IEnumerable<DisenoBalances_Anuales> tlDisenoBalancesSeleccionado = new List<DisenoBalances_Anuales>();

            _CodigoDisenoBalance.Imprimir(tlDisenoBalances, tlDisenoBalancesSeleccionado);

            tlOk = false;
        }
    }
}
