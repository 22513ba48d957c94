/*
 * A user control that lists additional fields in a grid bound to the _ListaCampos of the assigned
 * list, with a read-only description column and a value column whose cell type is chosen per row
 * from the field's type code. Assigning _ListCamposAdicionales or loading the control runs
 * _LoadData, which rebuilds the columns and rebinds; DataBindingComplete then swaps in the per-row
 * cells. CellBeginEdit fills combo cells with the field's default values, and CellEndEdit
 * validates the typed text and writes it back into _Valor, while KeyDown clears it. The add,
 * delete and maintenance buttons open dialogs or delete a field and then call _Refresh, which
 * reloads the list while keeping the values already typed for each field code.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class ewCamposAdicionales : UserControl
    {
        /// <summary>
        /// Backing field for _PermitirAgregarCampo; it starts true, in line with its DefaultValue
        /// attribute.
        /// </summary>
        bool _lPermitirAgregarCampo = true;
        /// <summary>
        /// The list shown by the grid; while it is null, _LoadData binds the grid to null and the
        /// grid stays empty.
        /// </summary>
        private ListCamposAdicionalesBase _oListCamposAdicionales;

        #region Propiedades.
        [DefaultValue(true)]
        public bool _PermitirAgregarCampo
        {
            get
            {
                return _lPermitirAgregarCampo;
            }
            set
            {
                _lPermitirAgregarCampo = value;
                // Hides the whole button panel, so the add, delete and maintenance buttons all
                // disappear together.
                ewPanelAgregar.Visible = value;
            }
        }

        public bool _ReadOnly
        {
            get
            {
                return ewGrid.ReadOnly;
            }
            set
            {
                ewGrid.ReadOnly = value;
                // Only the add and delete buttons follow the read-only flag; btManteCol stays
                // enabled.
                btAnadir.Enabled = btBorrar.Enabled = !value;
            }
        }

        public ListCamposAdicionalesBase _ListCamposAdicionales
        {
            get
            {
                return _oListCamposAdicionales;
            }
            set
            {
                _oListCamposAdicionales = value;
                // Rebuilds and rebinds at once; Load calls _LoadData again, so assigning the list
                // before the control loads also works.
                _LoadData();
            }
        }
        #endregion

        public ewCamposAdicionales()
        {
            InitializeComponent();
        }

        private void ewCamposAdicionales_Load(object sender, EventArgs e)
        {
            btAnadir.Image = brinoria.images.Properties.Resources.add_line_16;
            btBorrar.Image = brinoria.images.Properties.Resources.anul_linea_16;
            btManteCol.Image = brinoria.images.Properties.Resources.maintenance_16;

            btAnadir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btBorrar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            btAnadir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btBorrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // Hides the delete button and moves the maintenance button into its slot, from 157 to
            // 79 in the designer layout, so no gap is left.
            btBorrar.Visible = false;

            btManteCol.Left = btBorrar.Left;
            _LoadData();
        }

        /// <summary>
        /// Recreates the three columns from scratch on every call: a bound read-only description,
        /// an unbound value column that the DataBindingComplete handler fills row by row, and a
        /// hidden column bound to _Valor. With AutoGenerateColumns off, only these three columns
        /// appear.
        /// </summary>
        private void _LoadData()
        {
            ewGrid.Columns.Clear();
            ewGrid.AutoGenerateColumns = false;
            ewGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            using (ewDataGridViewTextBoxColumn loDGVCol = new ewDataGridViewTextBoxColumn())
            {
                loDGVCol.Name = "_Descripcion";
                loDGVCol.HeaderText = "Campo";
                loDGVCol.DataPropertyName = "_Descripcion";
                loDGVCol.ValueType = typeof(string);
                loDGVCol.ReadOnly = true;
                loDGVCol._NoParar = true;
                ewGrid.Columns.Add(loDGVCol);
            }

            // This column has no DataPropertyName, so edits reach the bound item only through
            // CellEndEdit and KeyDown.
            using (ewDataGridViewTextBoxColumn loDGVCol = new ewDataGridViewTextBoxColumn())
            {
                loDGVCol.Name = "_Text";
                loDGVCol.HeaderText = "Valor";

                loDGVCol.ValueType = typeof(string);

                ewGrid.Columns.Add(loDGVCol);
            }

            using (ewDataGridViewTextBoxColumn loDGVCol = new ewDataGridViewTextBoxColumn())
            {
                loDGVCol.Visible = false;
                loDGVCol.Name = "_Valor";
                loDGVCol.HeaderText = "Valor";
                loDGVCol.DataPropertyName = "_Valor";
                loDGVCol.ValueType = typeof(string);
                ewGrid.Columns.Add(loDGVCol);
            }

            // Assigning the data source raises DataBindingComplete, which replaces the cells of
            // the value column.
            ewGrid.DataSource = _ListCamposAdicionales?._ListaCampos;
        }

        /// <summary>
        /// For each bound row, loads the field's default values and then picks the value cell. A
        /// field that is neither logical nor date and has default values gets a combo; every other
        /// field gets a cell chosen by its type code.
        /// </summary>
        private void ewGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow loRow in this.ewGrid.Rows)
            {
                ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)loRow.DataBoundItem;

                loCampoAdicional._Campo._TRelValoresDefecto._Load();
                if (loCampoAdicional._Campo._Tipo != "L" && loCampoAdicional._Campo._Tipo != "D" && loCampoAdicional._Campo._TRelValoresDefecto._Items.Count > 0)
                {
                    // Here the combo holds only the current value as its single item, because a
                    // combo cell value that is not among its items raises DataError; the full list
                    // is added in CellBeginEdit.
                    DataGridViewComboBoxCell loCBox = new DataGridViewComboBoxCell();
                    loCBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    string lcCampo = loCampoAdicional._Valor;
                    // Cuts the value to the field length: with _Longitud 3, a stored "ABCDE"
                    // becomes "ABC".
                    if (!string.IsNullOrEmpty(lcCampo) && lcCampo.Length > loCampoAdicional._Campo._Longitud)
                    {
                        lcCampo = loCampoAdicional._Valor.Substring(0, loCampoAdicional._Campo._Longitud);
                    }
                    loCBox.Items.Add(lcCampo);
                    loCBox.Style.Font = this.ewGrid.Font;
                    loCBox.FlatStyle = FlatStyle.Flat;
                    loRow.Cells["_Text"] = loCBox;
                    // An empty value is never assigned, so the combo cell stays blank.
                    if (!string.IsNullOrEmpty(lcCampo))
                    {
                        loRow.Cells["_Text"].Value = lcCampo;
                    }
                }
                else
                {
                    switch (loCampoAdicional._Campo._Tipo)
                    {
                        case "M":
                            // Type "M" uses a text cell limited to _Longitud characters and typed
                            // as decimal; a stored value that fails to parse leaves the cell
                            // empty, and edits that are not numbers go to the DataError handler.
                            ewDataGridViewTextBoxPasteCell loNumericUpDownCell = new ewDataGridViewTextBoxPasteCell();
                            loNumericUpDownCell.MaxInputLength = loCampoAdicional._Campo._Longitud;
                            loRow.Cells["_Text"] = loNumericUpDownCell;
                            decimal ldNumericUpDown;
                            if (decimal.TryParse(loCampoAdicional._Valor, out ldNumericUpDown))
                            {
                                loRow.Cells["_Text"].Value = ldNumericUpDown;
                            }
                            loNumericUpDownCell.ValueType = typeof(decimal);
                            break;
                        case "N":
                            DataGridViewNumericUpDownCell loNumericUpDownCell2 = new DataGridViewNumericUpDownCell();
                            // The range is ±(10^_Longitud − 1) with no decimals: _Longitud 3 gives
                            // −999 to 999.
                            loNumericUpDownCell2.Maximum = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(loCampoAdicional._Campo._Longitud)) - 1);
                            loNumericUpDownCell2.Minimum = Convert.ToDecimal(Math.Pow(10, Convert.ToInt32(loCampoAdicional._Campo._Longitud)) - 1) * -1;
                            loNumericUpDownCell2.DecimalPlaces = 0;
                            loRow.Cells["_Text"] = loNumericUpDownCell2;
                            loRow.Cells["_Text"].Value = loCampoAdicional._Valor;
                            break;
                        case "L":
                            DataGridViewCheckBoxCell loCheckBoxCell = new DataGridViewCheckBoxCell();
                            loCheckBoxCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            loRow.Cells["_Text"] = loCheckBoxCell;
                            // Any text other than a valid boolean, including null or empty, shows
                            // as unchecked.
                            loRow.Cells["_Text"].Value = bool.TryParse(loCampoAdicional._Valor, out bool ldChekBoxCell) ? ldChekBoxCell : false;
                            break;
                        case "D":
                            // The calendar cell shows the item's _Text rather than _Valor, and its
                            // null-date event is routed to _Evento_fecha_a_null.
                            CalendarCell loCalendarCell = new CalendarCell();
                            loRow.Cells["_Text"] = loCalendarCell;
                            loCalendarCell.Event_Data_a_Null += new CalendarCell._Data_a_Null_Handler(_Evento_fecha_a_null);
                            loRow.Cells["_Text"].Value = loCampoAdicional._Text;
                            break;
                        case "H":
                            UserControls.Mantegrid.DataGridViewLinkCell loLinkCell = new UserControls.Mantegrid.DataGridViewLinkCell();
                            loRow.Cells["_Text"] = loLinkCell;
                            loRow.Cells["_Text"].Value = loCampoAdicional._Valor;
                            // ReadOnly is cleared on the link cell so that a double-click can
                            // start editing the address.
                            loLinkCell.ReadOnly = false;
                            break;
                        default:
                            // Every other type code gets a plain text cell limited to the field
                            // length.
                            ewDataGridViewTextBoxPasteCell loTextBoxCell = new ewDataGridViewTextBoxPasteCell();
                            loTextBoxCell.MaxInputLength = loCampoAdicional._Campo._Longitud;
                            loRow.Cells["_Text"] = loTextBoxCell;
                            loRow.Cells["_Text"].Value = loCampoAdicional._Valor;
                            break;
                    }
                    // Non-combo cells take the grid font here; combo cells set it in their own
                    // branch.
                    loRow.Cells["_Text"].Style.Font = this.ewGrid.Font;
                }
            }
        }

        /// <summary>
        /// Handles the calendar cell's null-date event by replacing the date, through the ref
        /// parameter, with the current date and time, so a cleared date falls back to now.
        /// </summary>
        protected void _Evento_fecha_a_null(ref DateTime tdData)
        {
            tdData = System.DateTime.Now;
        }

        /// <summary>
        /// Runs only for the value column. A combo's single item is replaced with every trimmed
        /// default value, and the stored value is selected when it appears in that list; a date
        /// cell gets the raw _Valor in place of the formatted _Text before its editor opens.
        /// </summary>
        private void ewGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow loRow = ewGrid.Rows[e.RowIndex];
            ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)loRow.DataBoundItem;

            if (e.ColumnIndex == ewGrid.Columns["_Text"].Index)
            {
                if (loCampoAdicional._Campo._Tipo != "L" && loCampoAdicional._Campo._Tipo != "D" && loCampoAdicional._Campo._TRelValoresDefecto._Items.Count > 0)
                {
                    DataGridViewComboBoxCell loCBox = (DataGridViewComboBoxCell)loRow.Cells["_Text"];
                    loCBox.Items.Clear();
                    foreach (brinoria.ewbase.Clases.CamposAdicionales.ValoresDefecto.ValorDef loValorDef in loCampoAdicional._Campo._TRelValoresDefecto._Items) { loCBox.Items.Add(loValorDef._Valor.Trim()); }
                    // The untrimmed _Valor is compared with the trimmed items, so a selection
                    // happens only on an exact match.
                    if (!string.IsNullOrEmpty(loCampoAdicional._Valor) && loCBox.Items.Contains(loCampoAdicional._Valor))
                    {
                        loCBox.Value = loCampoAdicional._Valor;
                    }
                    loCBox.Style.Font = this.ewGrid.Font;
                    loCBox.FlatStyle = FlatStyle.Flat;
                }
                else
                {
                    if (loCampoAdicional._Campo._Tipo == "D")
                    {
                        loRow.Cells["_Text"].Value = loCampoAdicional._Valor;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the cell text to _ValidaValor. On success it stores the text in _Valor and
        /// redisplays the cell by type. On failure _Valor keeps its old value, and the message is
        /// shown only when the item supplies one.
        /// </summary>
        private void ewGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow loRow = ewGrid.Rows[e.RowIndex];
            ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)loRow.DataBoundItem;

            if (e.ColumnIndex == ewGrid.Columns["_Text"].Index)
            {
                if (loCampoAdicional._ValidaValor(Convert.ToString(loRow.Cells["_Text"].Value)))
                {
                    loCampoAdicional._Valor = Convert.ToString(loRow.Cells["_Text"].Value);
                    // A combo is reduced back to a single item, cut to the field length, just as
                    // DataBindingComplete builds it, so the cell value stays among its items.
                    if(loCampoAdicional._Campo._Tipo != "L" && loCampoAdicional._Campo._Tipo != "D" && loCampoAdicional._Campo._TRelValoresDefecto._Items.Count > 0)
                    {
                        DataGridViewComboBoxCell loCBox = (DataGridViewComboBoxCell)loRow.Cells["_Text"];
                        loCBox.Items.Clear();
                        string lcCampo = loCampoAdicional._Valor;
                        if (!string.IsNullOrEmpty(lcCampo) && lcCampo.Length > loCampoAdicional._Campo._Longitud)
                        {
                            lcCampo = loCampoAdicional._Valor.Substring(0, loCampoAdicional._Campo._Longitud);
                        }
                        loCBox.Items.Add(lcCampo);
                        loRow.Cells["_Text"].Value = lcCampo;
                    }
                    else
                    {
                        if (loCampoAdicional._Campo._Tipo == "M")
                        {
                            if (decimal.TryParse(loCampoAdicional._Valor, out decimal ldCampoAdicional))
                            {
                                // Type "M" is shown again as a decimal; text that does not parse
                                // keeps what the cell already holds.
                                loRow.Cells["_Text"].Value = Convert.ToDecimal(loCampoAdicional._Valor);
                            }
                        }
                        else
                        {
                            // An empty date is replaced by today, stored in _Valor with
                            // EW_GLOBAL._CustomFormatDate, and the cell then shows the item's
                            // formatted _Text.
                            if (loCampoAdicional._Campo._Tipo == "D" && string.IsNullOrWhiteSpace(loCampoAdicional._Text))
                            {
                                loCampoAdicional._Valor = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
                                loRow.Cells["_Text"].Value = loCampoAdicional._Text;
                            }
                            else
                            {
                                loRow.Cells["_Text"].Value = loCampoAdicional._Text;
                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(loCampoAdicional._ErrorMessage))
                    {
                        FUNCTIONS._MessageBox(loCampoAdicional._ErrorMessage, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        // Reopens the editor with its text selected so the user corrects the
                        // rejected value right away.
                        ewGrid.BeginEdit(true);
                    }
                }
            }
        }

        /// <summary>
        /// Handles only numeric "M" fields that have no default values: it shows a message, puts
        /// the stored _Valor back into the editor and suppresses the exception. Every other data
        /// error keeps the grid's default handling.
        /// </summary>
        private void ewGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)ewGrid.Rows[e.RowIndex].DataBoundItem;

            if (loCampoAdicional._Campo._Tipo == "M" && loCampoAdicional._Campo._TRelValoresDefecto._Items.Count == 0)
            {
                FUNCTIONS._MessageBox("Debe introducir un valor numérico", "Error en los datos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ewGrid.EditingControl.Text = loCampoAdicional._Valor;
                e.ThrowException = false;
            }
        }

        /// <summary>
        /// Delete or Backspace on a value cell clears the field while the grid is not read-only. A
        /// logical field gets a fresh unchecked checkbox and _Valor "False", the result of
        /// Convert.ToString(false); any other field gets an empty string in both the cell and
        /// _Valor.
        /// </summary>
        private void ewGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Añadimos la tecla Back para hacerlo igual que en la ficha de Contabilidad.
            if (!ewGrid.ReadOnly && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back))
            {
                if (ewGrid.CurrentCell != null)
                {
                    if (ewGrid.CurrentCell.RowIndex >= 0 && ewGrid.CurrentCell.ColumnIndex == ewGrid.Columns["_Text"].Index)
                    {
                        DataGridViewRow loRow = ewGrid.Rows[ewGrid.CurrentCell.RowIndex];
                        ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)loRow.DataBoundItem;
                        if (loCampoAdicional._Campo._Tipo == "L")
                        {
                            DataGridViewCheckBoxCell loCheckBox = new DataGridViewCheckBoxCell();
                            loCheckBox.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                            loRow.Cells["_Text"] = loCheckBox;
                            loRow.Cells["_Text"].Value = false;
                            loCampoAdicional._Valor = Convert.ToString(false);
                        }
                        else
                        {
                            loCampoAdicional._Valor = "";
                            loRow.Cells["_Text"].Value = "";
                        }

                    }
                }
            }
        }

        /// <summary>
        /// A single click on a link cell that is not being edited opens the address with
        /// Process.Start; editing it needs a double-click.
        /// </summary>
        private void ewGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ewGrid.CurrentCell != null)
            {
                if (ewGrid.CurrentCell.RowIndex >= 0 && !ewGrid.CurrentCell.IsInEditMode && ewGrid.CurrentCell.ColumnIndex == ewGrid.Columns["_Text"].Index)
                {
                    ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)ewGrid.Rows[ewGrid.CurrentCell.RowIndex].DataBoundItem;
                    if (loCampoAdicional._Campo._Tipo == "H" && _ObtenerEnlace(loCampoAdicional._Valor, out Uri loEnlace)) { Process.Start(loEnlace.AbsoluteUri); }
                }
            }
        }

        private static bool _ObtenerEnlace(string tcValor, out Uri toEnlace)
        {
            toEnlace = null;
            if (string.IsNullOrWhiteSpace(tcValor)) return false;
            string lcValor = tcValor.Trim();
            if (!Uri.TryCreate(lcValor, UriKind.Absolute, out toEnlace))
            {
                Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + lcValor, UriKind.Absolute, out toEnlace);
            }
            return toEnlace != null && (toEnlace.Scheme == Uri.UriSchemeHttp || toEnlace.Scheme == Uri.UriSchemeHttps || toEnlace.Scheme == Uri.UriSchemeMailto);
        }

        private void ewGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have a row index of -1 and are ignored.
            if (e.RowIndex < 0) return;
            ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)ewGrid.Rows[e.RowIndex ].DataBoundItem;
            if(loCampoAdicional._Campo._Tipo == "H")
            {
                // Starts editing a link cell with a double-click, because a single click opens the
                // link.
                ewGrid.BeginEdit(true);
            } 
        }

        /// <summary>
        /// Opens the field maintenance dialog on the same list and, whatever the dialog's result,
        /// refreshes to show any field it added.
        /// </summary>
        private void btAnadir_Click(object sender, EventArgs e)
        {
            CamposAdicionales loCampoAdicional = new CamposAdicionales();
            loCampoAdicional._ListCamposAdicionales = _ListCamposAdicionales;
            loCampoAdicional._ForzarShowDialog = true;
            loCampoAdicional._Show();
            _Refresh();
        }

        /// <summary>
        /// Saves each field's _Codigo and _Valor, detaches the grid, reloads the list, writes the
        /// saved values back onto fields with the same code, and rebuilds the grid. Values typed
        /// but not yet saved therefore survive a reload. A code that has gone is skipped, and a new
        /// code keeps its reloaded value. Two rows with the same _Codigo make Dictionary.Add throw,
        /// and the list must not be null.
        /// </summary>
        private void _Refresh()
        {
            Dictionary<string, string> loDictCampoAdicional = new Dictionary<string, string>();
            foreach (ListCamposAdicionalesBase.CampoAdicional loRow in _ListCamposAdicionales._ListaCampos)
            {
                loDictCampoAdicional.Add(loRow._Codigo, loRow._Valor);
            }

            // The grid is detached before the list reloads; _LoadData binds it again at the end.
            ewGrid.DataSource = null;
            _ListCamposAdicionales._Refresh();
            foreach (KeyValuePair<string, string>  loKey in loDictCampoAdicional)
            {
                List<ListCamposAdicionalesBase.CampoAdicional> items = (from loRow in _ListCamposAdicionales._ListaCampos
                                                                    where loRow._Codigo == loKey.Key
                                                                    select loRow).ToList();
                if(items != null && items.Count > 0)
                {
                    // Only the first field with a matching code receives the saved value.
                    items[0]._Valor = loKey.Value;
                }                
            }
            _LoadData();
        }

        /// <summary>
        /// Needs a current row. Asks for confirmation with No as the default, then deletes the
        /// selected field through its own _Delete. An error is shown only when the delete fails and
        /// a message is supplied, and the grid is refreshed either way.
        /// </summary>
        private void btBorrar_Click(object sender, EventArgs e)
        {
            if(ewGrid.CurrentCell?.RowIndex >= 0)
            {
                if (DialogResult.Yes == FUNCTIONS._MessageBox("¿Está seguro de eliminar el campo adicional?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                {
                    ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)ewGrid.Rows[ewGrid.CurrentCell.RowIndex].DataBoundItem;
                    loCampoAdicional._Campo._ListCamposAdicionales = _ListCamposAdicionales;

                    if(!loCampoAdicional._Campo._Delete() && !string.IsNullOrEmpty(loCampoAdicional._Campo._Error_Message))
                    {
                        FUNCTIONS._MessageBox(string.Format("No se ha podido eliminar el campo adicional {0}", loCampoAdicional._Campo._Error_Message), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }

                    _Refresh();
                }
            }
        }

        /// <summary>
        /// Opens the maintenance dialog of the selected field, linked to this list, then refreshes;
        /// without a current cell it does nothing.
        /// </summary>
        private void btManteCol_Click(object sender, EventArgs e)
        {
            if (ewGrid.CurrentCell?.RowIndex >= 0)
            {
                ListCamposAdicionalesBase.CampoAdicional loCampoAdicional = (ListCamposAdicionalesBase.CampoAdicional)ewGrid.Rows[ewGrid.CurrentCell.RowIndex].DataBoundItem;
                loCampoAdicional._Campo._ListCamposAdicionales = _ListCamposAdicionales;
                loCampoAdicional._Campo._ForzarShowDialog = true;
                loCampoAdicional._Campo._Show();

                _Refresh();
            }
        }
    }
}
