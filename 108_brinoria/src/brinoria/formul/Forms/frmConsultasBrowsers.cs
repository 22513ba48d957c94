using brinoria.ewbase;
using brinoria.db;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.images;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmConsultasBrowsers : FormMante
    {
        /// <summary>
        /// Natural width of each preview column by name, recorded when the grid is loaded so
        /// _ResizeGridPreview can put it back after Fill mode has stretched the columns.
        /// </summary>
        private Dictionary<string, int> _oWidthColumns = new Dictionary<string, int>();
        /// <summary>
        /// Sum of the natural preview column widths; compared with the grid width to choose between
        /// Fill and fixed widths.
        /// </summary>
        private int _nWidthColumns;
        /// <summary>
        /// Key of the last query loaded into the column list, built as record code + "@" +
        /// upper-case query text; when it is unchanged, _LoadColumns skips rebuilding the list.
        /// </summary>
        private string _cLoadConsulta;
        private ConsultasBrowsers _oConsultasBrowsers;
        /// <summary>
        /// Set while _Refresh sets the default-query checkbox, so its CheckedChanged handler only
        /// updates the caption and does not save or delete the user's default.
        /// </summary>
        private bool _bNoGuardar;

        public frmConsultasBrowsers()
        {
            // The variable list and the clear-keys image are only set up when running as the
            // executable, so the form still opens in the designer.
            InitializeComponent();
            if (EW_GLOBAL._EsEjecutable)
            {
                ewbuttonVaciarClaves.Image = brinoria.images.Properties.Resources.mant_delete_16;
                FillVariablesGlobales();
            }
            ewPropertyColumns.PropertySort = PropertySort.Categorized;
        }

        /// <summary>
        /// Builds a query record if none exists and fills it from positional parameters: database,
        /// table, browser title and code, in that order. Parameters that are not passed are left as
        /// they are, so a call with only two values sets the database and table. The record is then
        /// shown as a forced dialog. The method always returns false.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (_oConsultasBrowsers == null)
            {
                _oConsultasBrowsers = new ConsultasBrowsers();
            }
            if (taParams.Length != 0)
            {
                _oConsultasBrowsers._DataBaseConsulta = taParams[0].ToString();
            }
            if (taParams.Length > 1)
            {
                _oConsultasBrowsers._TablaConsulta = taParams[1].ToString();
            }
            if (taParams.Length > 2)
            {
                _oConsultasBrowsers._TituloBrowser = taParams[2].ToString();
            }
            if (taParams.Length > 3)
            {
                _oConsultasBrowsers._Codigo = taParams[3].ToString();
            }
            _oConsultasBrowsers._ForzarShowDialog = true;
            _oConsultasBrowsers._Show();
            return false;
        }

        /// <summary>
        /// Rebinds the query and key text boxes to the current record after the base binding.
        /// Bindings are cleared first so a repeated call does not add a second binding to Text. It
        /// then rebuilds the column configuration tab for the newly bound query.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            // Clears any field left selected in the key combo so it does not carry over to the new
            // record.
            ewcomboboxCamposClave.SelectedIndex = -1;
            ewtextboxConsulta.DataBindings.Clear();
            ewtextboxConsulta.DataBindings.Add("Text", _ewMante, "_Consulta");
            ewtextboxCamposClave.DataBindings.Clear();
            ewtextboxCamposClave.DataBindings.Add("Text", _ewMante, "_Claves");
            _LoadColumns();
        }

        /// <summary>
        /// Editing is blocked when the record belongs to a different table than the browser this
        /// editor was opened for. When the query has filters with saved configuration, the user
        /// must confirm, because changing the query discards them; answering No returns before the
        /// base edit starts.
        /// </summary>
        protected override void _Editar()
        {
            if (_oConsultasBrowsers._TablaConsulta != _oConsultasBrowsers._FieldTabla)
            {
                _MessageBox("Este registro no pertenece al browser." + Environment.NewLine +
                    "Para editar este registro es necesario que se situe en el browser correspondiente."
                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (_oConsultasBrowsers._HayFiltrosPermanentes())
            {
                if (_MessageBox("Existen filtros con configuración guardada para la consulta " + _oConsultasBrowsers._Codigo + " " + _oConsultasBrowsers._Nombre +
                    ". Al modificar la consulta, se perderá la configuración de estos filtros. " + "¿Deseas continuar?"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    return;
                }
            }
            base._Editar();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // True unless the record is being created or edited; every editable control below
            // follows this one flag.
            bool lbReadOnly = _GetReadOny();

            ewtextboxConsulta.ReadOnly = lbReadOnly;
            ewbuttonComprobar.Enabled = !lbReadOnly;
            ewbuttonDB.Enabled = !lbReadOnly;
            ewbuttonTabla.Enabled = !lbReadOnly;
            ewbuttonPredeterminar.Enabled = !lbReadOnly;
            ewbuttonInsertarVariableGlobal.Enabled = !lbReadOnly;


            // The key text box stays read-only even while editing, since keys are only added
            // through the combo and removed with the clear button.
            ewtextboxCamposClave.ReadOnly = true;
            ewbuttonVaciarClaves.Enabled = !lbReadOnly;
            ewcomboboxCamposClave.Enabled = !lbReadOnly;
            ewtextboxRequiredFields.ReadOnly = true;

            ewPropertyColumns.Enabled = !lbReadOnly;
            ewGridPreview.ReadOnly = true;
        }


        /// <summary>
        /// Maps the record state to read-only: only EntrandoNuevo and EditandoRegistro allow
        /// changes, and every other state, including any added later, is read-only.
        /// </summary>
        private bool _GetReadOny()
        {
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    return false;
                default:
                    return true;
            }
        }

        protected override bool _Guardar()
        {
            // Saving needs at least one key field; without it the save is refused with a message
            // and returns false before anything is written.
            if (string.IsNullOrWhiteSpace(ewtextboxCamposClave.Text))
            {
                _MessageBox("Debe indicar el campo o campos clave del resultado de la consulta."
                    , "Campos clave", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Brings the stored column configuration up to date before the base save persists the
            // record.
            _oConsultasBrowsers._RefreshBrowserColumnsConfig();
            return base._Guardar();
        }

        public override void _Refresh()
        {
            // Returns after the base refresh when no query record is cached yet, since every step
            // below reads it.
            base._Refresh();
            if (_oConsultasBrowsers == null)
            {
                return;
            }
            ewlabelConsulta.Text = "Consulta para " + _oConsultasBrowsers._FieldTabla.ToLowerInvariant();
            ewbuttonDB.Text = _oConsultasBrowsers._DataBaseConsulta.ToUpper();
            ewbuttonTabla.Text = _oConsultasBrowsers._FieldTabla.ToUpper();
            // The key label names the browser's own key, and the required fields box is filled,
            // only when the record's table matches the browser's table; for a record of another
            // table both are left blank.
            if (_oConsultasBrowsers._TablaConsulta != _oConsultasBrowsers._FieldTabla)
            {
                ewlabelClaves.Text = "Indicar los campo/s para formar la clave: ";
                ewtextboxRequiredFields.Text = "";
            }
            else
            {
                ewlabelClaves.Text = "Indicar los campo/s para formar la clave: " + _oConsultasBrowsers._BrowserClave;
                ewtextboxRequiredFields.Text = _oConsultasBrowsers._RequiredFieldsForBrowserExtensions;
            }
            // Checking the default box below raises CheckedChanged; this flag stops that handler
            // from saving or deleting the default while the form only reflects stored data.
            _bNoGuardar = true;
            // Reads the query code stored as the current user's default for this table and ticks
            // the box when it equals this record's code.
            if (DB.SQLValor("usrbrowser",
                new string[] { "usuario", "Tabla" },
                new object[] { EW_GLOBAL._GetVariable("wc_usuario").ToString(), _oConsultasBrowsers._FieldTabla },
                "Codigo", "COMUNES").ToString() == _oConsultasBrowsers._Codigo)
            {
                ewbuttonPredeterminar.Checked = true;
            }
            else
            {
                ewbuttonPredeterminar.Checked = false;
            }
            string consulta = ewtextboxConsulta.Text;
            string error = "";

            // The data source is detached before clearing Items, because a combo with a data
            // source does not allow its items to be cleared; the result fields are offered only
            // when the current query passes the check.
            ewcomboboxCamposClave.DataSource = null;
            ewcomboboxCamposClave.Items.Clear();
            if (_oConsultasBrowsers._ComprobarConsulta(ref consulta, out error, true))
            {
                ewcomboboxCamposClave.DataSource = _oConsultasBrowsers._CamposResultado;
            }

            _bNoGuardar = false;
        }

        private void ewbuttonComprobar_Click(object sender, EventArgs e)
        {
            ComprobarConsulta(true, false);
        }

        /// <summary>
        /// Before the list opens, the query is checked silently and the combo is filled again with
        /// the result fields, so it offers the columns of the query as it is now typed.
        /// </summary>
        private void ewcomboboxCamposClave_DropDown(object sender, EventArgs e)
        {
            ComprobarConsulta(false, false);
            ewcomboboxCamposClave.DataSource = null;
            ewcomboboxCamposClave.Items.Clear();
            if (_oConsultasBrowsers != null)
            {
                ewcomboboxCamposClave.DataSource = _oConsultasBrowsers._CamposResultado;
            }
        }

        /// <summary>
        /// Outside MostrandoRegistro, any change to the query clears the chosen keys, both on
        /// screen and in the record, together with the combo, because keys must be columns of the
        /// current query result.
        /// </summary>
        private void ewtextboxConsulta_TextChanged(object sender, EventArgs e)
        {
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                ewtextboxCamposClave.Text = "";
                ((ConsultasBrowsers)_ewMante)._Claves = "";
                ewcomboboxCamposClave.DataSource = null;
                ewcomboboxCamposClave.Items.Clear();
            }
        }

        /// <summary>
        /// Returns true when there is nothing to report. An empty query or one rejected by
        /// _ComprobarConsulta produces a message; with no record cached no check runs, and the
        /// result is true. tbShowmessages shows the outcome in a message box, and tbOnlyErrors
        /// suppresses the "correct" message so only failures interrupt.
        /// </summary>
        private bool ComprobarConsulta(bool tbShowmessages = true, bool tbOnlyErrors = false)
        {
            string lcQuery;
            string lcMessages = "";
            string lcError = "";

            if (_oConsultasBrowsers != null)
            {
                lcQuery = ewtextboxConsulta.Text;
                if (string.IsNullOrWhiteSpace(lcQuery))
                {
                    lcMessages = "La consulta está vacia.";
                }
                else if (!_oConsultasBrowsers._ComprobarConsulta(ref lcQuery, out lcError, true))
                {
                    lcMessages = "La consulta introducida no es correcta." + Environment.NewLine + Environment.NewLine + lcError;
                }
            }
            if (tbShowmessages)
            {
                if (!string.IsNullOrEmpty(lcMessages))
                {
                    _MessageBox(lcMessages, "Comprobar consulta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else if (!tbOnlyErrors)
                {
                    _MessageBox("La consulta es correcta.", "Comprobar consulta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            return string.IsNullOrEmpty(lcMessages);
        }

        private void frmManteF4_Load(object sender, EventArgs e)
        {
            // From here on _oConsultasBrowsers is the record the form edits; handlers such as the
            // database and table buttons use it without a null check and rely on Load having run.
            _oConsultasBrowsers = (ConsultasBrowsers)_ewMante;
        }

        private void ewbuttonDB_Click(object sender, EventArgs e)
        {
            // The database name is inserted followed by "!", before the table name.
            InsertarTextConsulta(_oConsultasBrowsers._DataBaseConsulta + "!");
        }

        private void ewbuttonTabla_Click(object sender, EventArgs e)
        {
            InsertarTextConsulta(_oConsultasBrowsers._FieldTabla);
        }

        /// <summary>
        /// Inserts text at the caret and leaves the caret just after it. Example: text "SELECT *
        /// FROM " with caret 14 and text "CLI" gives "SELECT * FROM CLI" with caret 17. Caret 0
        /// prepends, caret at the end appends, and any other position splits the text in two.
        /// </summary>
        private void InsertarTextConsulta(string lcText)
        {
            int lnPosicion = ewtextboxConsulta.SelectionStart;
            if (lnPosicion == 0)
            {
                ewtextboxConsulta.Text = lcText + ewtextboxConsulta.Text;
            }
            else if (lnPosicion == ewtextboxConsulta.Text.Length)
            {
                ewtextboxConsulta.Text = ewtextboxConsulta.Text + lcText;
            }
            else
            {
                ewtextboxConsulta.Text = ewtextboxConsulta.Text.Substring(0, lnPosicion) +
                    lcText + ewtextboxConsulta.Text.Substring(lnPosicion);
            }
            // The record's query is set directly as well, so it matches the box without waiting
            // for the binding to push the new text.
            _oConsultasBrowsers._Consulta = ewtextboxConsulta.Text;
            ewtextboxConsulta.SelectionStart = lnPosicion + lcText.Length;
        }

        /// <summary>
        /// Ticking makes this query the user's default and unticking deletes that default; while
        /// _Refresh sets the box only the caption changes.
        /// </summary>
        private void ewbuttonPredeterminar_CheckedChanged(object sender, EventArgs e)
        {
            if (ewbuttonPredeterminar.Checked)
            {
                if (!_bNoGuardar)
                {
                    _oConsultasBrowsers._Predeterminar();
                }
                ewbuttonPredeterminar.Text = "Consulta predeterminada";
            }
            else
            {
                if (!_bNoGuardar)
                {
                    _oConsultasBrowsers._Borrar_Predeterminada();
                }
                ewbuttonPredeterminar.Text = "Predeterminar consulta";
            }
        }

        private void frmConsultasBrowsers_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose(true);
        }

        private void frmConsultasBrowsers_Shown(object sender, EventArgs e)
        {
            // Reloads the record once the form is visible, but only when it already has a code, so
            // a new empty record is not refreshed.
            if (!string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                _ewMante._Refresh();
            }
        }

        /// <summary>
        /// Adds the picked result field to the comma-separated key list. The duplicate check
        /// ignores case: with keys "Id,Fecha", picking "fecha" is refused with a message, while
        /// picking "Nombre" gives "Id,Fecha,Nombre". Resetting the selection to -1 lets the same
        /// field be picked again and raises this event with a null value, which the first check
        /// ignores.
        /// </summary>
        private void ewcomboboxCamposClave_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ewcomboboxCamposClave.SelectedValue == null)
            {
                return;
            }
            string lcValue = ewcomboboxCamposClave.SelectedValue.ToString();
            if (!string.IsNullOrWhiteSpace(lcValue))
            {
                if (!string.IsNullOrWhiteSpace(ewtextboxCamposClave.Text))
                {
                    if (ewtextboxCamposClave.Text.ToLower().Split(',').Contains(lcValue.ToLower()))
                    {
                        _MessageBox("Ya se ha añadido la clave seleccionada", "Añadir clave"
                            , MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        ewcomboboxCamposClave.SelectedIndex = -1;
                        return;
                    }
                    else
                    {
                        ewtextboxCamposClave.Text += ",";
                    }
                }
                ewtextboxCamposClave.Text += lcValue;
                // Writes the list to the record directly as well as to the bound box.
                _oConsultasBrowsers._Claves = ewtextboxCamposClave.Text;
            }
            ewcomboboxCamposClave.SelectedIndex = -1;
        }


        #region Variables Globales

        /// <summary>Fuerzo a que la primera letra se analizada, sea { </summary>
        private string initialcharacter = "";

        //Variable global
        private DataTable variablesDataTable = EW_GLOBAL._GetAllVariable();
        /// <summary>
        /// Limits the variable list to names starting with wc_, wd_, wl_ or wn_; every filter built
        /// later starts from this expression.
        /// </summary>
        private string variablesfilter = "(Variable like 'wc_%' Or Variable like 'wd_%' Or Variable like 'wl_%' Or Variable like 'wn_%')";


        //Botón para inserta la actual buscada
        private void ewbuttonInsertarVariableGlobal_Click(object sender, EventArgs e)
        {
            // The button toggles the list: a second click hides it.
            if (ewlistboxVariablesGlobales.Visible)
            {
                ewlistboxVariablesGlobales.Visible = false;
            }
            else
            {
                variablesDataTable.DefaultView.RowFilter = variablesfilter;

                // A "{" here tells InsertarVaribleGlobal that no braces exist in the text yet, so
                // it wraps the chosen name as {name}.
                initialcharacter = "{";
                ShowListVariablesGlobales(
                    ewbuttonInsertarVariableGlobal.Left + 2,
                    ewbuttonInsertarVariableGlobal.Top + ewbuttonInsertarVariableGlobal.Height,
                    true);
            }
        }

        /// <summary>
        /// Shows the list at the given position with its first item selected. Focus only moves to
        /// the list when opened from the button; when opened by typing, the caret stays in the
        /// query so the user can keep typing to filter.
        /// </summary>
        private void ShowListVariablesGlobales(int left, int top, bool setfocuslist)
        {
            ewlistboxVariablesGlobales.SelectedIndex = 0;
            ewlistboxVariablesGlobales.Left = left;
            ewlistboxVariablesGlobales.Top = top;
            ewlistboxVariablesGlobales.Visible = true;

            if (setfocuslist)
            {
                ewlistboxVariablesGlobales.Focus();
            }
        }

        //Oculto la lista en que han clickado en otro sitio
        private void ewlistboxVariablesGlobales_Leave(object sender, EventArgs e)
        {
            // Closing on Leave means a click anywhere else dismisses the list.
            ewlistboxVariablesGlobales.Visible = false;
        }

        private char lastchar = (char)0;

        //Al pulsan la tecla { automáticamente añado la }, muestro la lista de las variables globales y filtro la misma
        private void ewtextboxConsulta_KeyPress(object sender, KeyPressEventArgs e)
        {
            lastchar = e.KeyChar;

            // Typing "{" inserts the closing "}" at the caret and puts the caret back at pos.
            // Because the key press is not marked handled, the text box then types the "{" at pos,
            // leaving the caret between the pair, and the list opens at the caret.
            if (e.KeyChar == '{')
            {
                int pos = ewtextboxConsulta.SelectionStart;
                ewtextboxConsulta.Text = ewtextboxConsulta.Text.Insert(pos, "}");
                ewtextboxConsulta.SelectionStart = pos;
                Point point = SetListVariablesPosition();
                // An empty value tells InsertarVaribleGlobal that the braces are already in the
                // text and only their content is replaced.
                initialcharacter = "";
                ShowListVariablesGlobales(point.X, point.Y, false);
            }
        }


        //Al pulsar cualquier tecla, si la list está visible, filtro por lo que está escrito en la consulta
        private void ewtextboxConsulta_KeyUp(object sender, KeyEventArgs e)
        {
            // While the list is open, Return and Tab do not reach the multiline box, which accepts
            // both as text; other keys narrow the list to what has been typed inside the braces.
            if (ewlistboxVariablesGlobales.Visible)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    e.SuppressKeyPress = true;
                }
                else
                {
                    FilterVariablesDataTable();
                }
            }
        }

        /// <summary>
        /// Suppresses Return and Tab on key down too, while the list is open, so no newline or tab
        /// is typed into the query.
        /// </summary>
        private void ewtextboxConsulta_KeyDown(object sender, KeyEventArgs e)
        {
            if (ewlistboxVariablesGlobales.Visible)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        //Filtro el origen de los datos de la lista para que muestre las posibles adecuadas en base a lo que ha escrito el usuario
        private void FilterVariablesDataTable()
        {
            // Narrows the list to variables containing the text between the nearest "{" at or
            // before the caret and the next "}". Example: text "x={wc}" with caret 5 finds "{" at
            // 2 and "}" at 5, adding " And Variable like '%wc%'". Single quotes are doubled so the
            // typed text cannot break the filter expression.
            string filter = variablesfilter;
            string lastfilter = variablesDataTable.DefaultView.RowFilter;

            // With the caret at the end of the text there is no closing brace after it, so the
            // list is hidden.
            if (ewtextboxConsulta.SelectionStart >= ewtextboxConsulta.Text.Length)
            {
                ewlistboxVariablesGlobales.Visible = false;
                return;
            }
            else
            {
                int newpoint = ewtextboxConsulta.Text.LastIndexOf('{', ewtextboxConsulta.SelectionStart);
                if (newpoint > -1)
                {
                    int newpointend = ewtextboxConsulta.Text.IndexOf('}', newpoint);
                    if (newpointend > -1)
                    {
                        filter += " And Variable like '%" + ewtextboxConsulta.Text.Substring(newpoint + 1, newpointend - newpoint - 1).Replace("'", "''") + "%'";
                    }
                }
                else
                {
                    ewlistboxVariablesGlobales.Visible = false;
                }
            }

            variablesDataTable.DefaultView.RowFilter = filter;

            // When nothing matches, the previous filter is put back so the list keeps its last
            // entries, and the selection is cleared, so Return then inserts nothing.
            if (variablesDataTable.DefaultView.Count == 0)
            {
                variablesDataTable.DefaultView.RowFilter = lastfilter;
                ewlistboxVariablesGlobales.SelectedIndex = -1;
            }
            else
            {
                ewlistboxVariablesGlobales.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// While the list is open, these keys are handled before the form's own handling: Escape
        /// hides it and returns focus to the query, Return or Tab inserts the selected variable,
        /// and Down or Up move the selection within range. Example: with 3 items and index 2, Down
        /// gives Min(3, 2) = 2; Up at index 0 stays at 0.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ewlistboxVariablesGlobales.Visible)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    ewlistboxVariablesGlobales.Visible = false;
                    ewtextboxConsulta.Focus();
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    InsertarVaribleGlobal((string)ewlistboxVariablesGlobales.SelectedValue);
                    return;

                }
                if (e.KeyCode == Keys.Down)
                {       //Si la lista del los items esta activa, con las tecla arriba y baja, muevo la lista
                    ewlistboxVariablesGlobales.SelectedIndex = Math.Min(ewlistboxVariablesGlobales.SelectedIndex + 1, ewlistboxVariablesGlobales.Items.Count - 1);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Up)
                {
                    ewlistboxVariablesGlobales.SelectedIndex = Math.Max(ewlistboxVariablesGlobales.SelectedIndex - 1, 0);
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }


        /// <summary>
        /// Swallows the key up of the same keys while the list is open, so the base form does not
        /// act on them.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (ewlistboxVariablesGlobales.Visible)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Up)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyUp(e);
        }

        //Desde el origen y lo muestro en la lista            
        private void FillVariablesGlobales()
        {           //La dejo ordenada para cuando añado
            // Sorted by name so the list reads alphabetically; Variable is both display and value,
            // so SelectedValue is the name as a string.
            variablesDataTable.DefaultView.Sort = "Variable";
            variablesDataTable.DefaultView.RowFilter = variablesfilter;
            ewlistboxVariablesGlobales.DataSource = variablesDataTable;
            ewlistboxVariablesGlobales.DisplayMember = "Variable";
            ewlistboxVariablesGlobales.ValueMember = "Variable";
        }

        #endregion

        //Botón vaciar las claves
        private void ewbuttonVaciarClaves_Click(object sender, EventArgs e)
        {
            // Clears the keys on screen and in the record alike.
            ewtextboxCamposClave.Text = "";
            ((ConsultasBrowsers)_ewMante)._Claves = "";
        }


        /// <summary>
        /// Win32 GetCaretPos gives the caret position in client coordinates of the window that owns
        /// the caret; the library is only looked up in System32.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        [System.Runtime.InteropServices.DefaultDllImportSearchPaths(System.Runtime.InteropServices.DllImportSearchPath.System32)]
        private static extern bool GetCaretPos(out Point lpPoint);


        //Calcula la posicion del cara para poder dibujar la lista de las variables Globales
        private Point SetListVariablesPosition()
        {
            // Turns the caret point into a list position by adding the left and top of the query
            // box, its parent and the next parent, plus 3 pixels across and 20 down so the list
            // opens just below the line being typed. An already visible list is moved there as
            // well.
            Point curLocation = GetCorrectCaretPos();
            int intLeft = curLocation.X + ewtextboxConsulta.Left + ewtextboxConsulta.Parent.Left + ewtextboxConsulta.Parent.Parent.Left + 3;
            int intTop = curLocation.Y + ewtextboxConsulta.Top + ewtextboxConsulta.Parent.Top + ewtextboxConsulta.Parent.Parent.Top + 20;

            Point lPoint = new Point(intLeft, intTop);
            if (ewlistboxVariablesGlobales.Visible)
            {
                ewlistboxVariablesGlobales.Location = lPoint;
            }

            return lPoint;
        }

        //Click en la lista, le añado la variable
        private void ewlistboxVariablesGlobales_MouseDown(object sender, MouseEventArgs e)
        {
            // A click inserts whatever value is selected in the list.
            InsertarVaribleGlobal((string)ewlistboxVariablesGlobales.SelectedValue);
        }

        private void ewlistboxVariablesGlobales_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter.
            if (e.KeyValue == 13)
            {
                InsertarVaribleGlobal(ewlistboxVariablesGlobales.SelectedValue as string);
            }
        }


        /// <summary>
        /// Inserts the chosen name and closes the list; a null value, as when nothing is selected,
        /// does nothing. Braces already typed: the text between the nearest "{" and its "}" is
        /// removed, the name is inserted there and the caret moves past the "}". Example: "a={wc}"
        /// with caret 5 becomes "a={}", then "a={wc_usuario}", caret 14. Opened from the button,
        /// "{name}" is inserted at the caret instead.
        /// </summary>
        private void InsertarVaribleGlobal(string variable)
        {
            if (variable == null)
            {
                return;
            }
            ewlistboxVariablesGlobales.Focus();

            //Si no es la variable { pongo adelantado el punto de edición porque ya aparece
            if (string.IsNullOrWhiteSpace(initialcharacter))
            {

                //Desde el punto actual localizo el anterior signo y lo sustituyo por la variable
                int endpoint = ewtextboxConsulta.Text.LastIndexOf('{', ewtextboxConsulta.SelectionStart);
                if (endpoint > -1)
                {
                    int newpointend = ewtextboxConsulta.Text.IndexOf('}', endpoint);
                    if (newpointend > -1)
                    {                   //Remove el espacio dentro de los signos {}
                        ewtextboxConsulta.Text = ewtextboxConsulta.Text.Remove(endpoint + 1, newpointend - endpoint - 1);
                        ewtextboxConsulta.SelectionStart = endpoint + 1;
                    }
                }

                //Inserto la variable
                InsertarTextConsulta(variable);

                //Posiciono el punto de edición
                int newpointend2 = ewtextboxConsulta.Text.LastIndexOf('}', ewtextboxConsulta.SelectionStart);
                if (newpointend2 > -1)
                {
                    ewtextboxConsulta.SelectionStart = newpointend2 + 1;
                }
            }
            else
            {
                InsertarTextConsulta(initialcharacter + variable + "}");
            }

            ewlistboxVariablesGlobales.Visible = false;
            //Poner el foco en el control de texto
            ewtextboxConsulta.Focus();
        }


        #region Cara Position

        /// <summary>
        /// Returns Point.Empty when the call fails, so the list then opens near the query box's own
        /// corner.
        /// </summary>
        public Point GetCorrectCaretPos()
        {
            Point lpPoint = Point.Empty;
            if (GetCaretPos(out lpPoint))
            {
                return lpPoint;
            }

            return Point.Empty;
        }
        #endregion

        private void ewtextboxCamposClave_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switching to the column tab is only allowed when the query passes the check; only
        /// failures are shown, and returning false keeps the current page.
        /// </summary>
        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            if (toTabPage == tpConfiguracion)
            {
                return ComprobarConsulta(true, true);
            }
            return true;
        }

        protected override void _CambiarPaginaAfter(TabPage toTabPage)
        {
            if (toTabPage == tpConfiguracion)
            {
                _LoadColumns();
            }
        }

        /// <summary>
        /// Clearing the load key makes the next _LoadColumns rebuild the column list instead of
        /// keeping the one from the canceled edit.
        /// </summary>
        protected override void _Cancelar()
        {
            _cLoadConsulta = "";
            base._Cancelar();
        }

        /// <summary>
        /// Runs the query, limited by _GetConsulta, and rebuilds the column list, column
        /// configuration and preview from its result. Special properties of every configured column
        /// are reset first. The list is rebuilt only when the record or query text has changed, or
        /// when the number of configured columns differs from the result. On an empty or failing
        /// query the list, preview and property grid are all cleared.
        /// </summary>
        private void _LoadColumns()
        {
            string lcConsulta, lcConsultaModif, lcError;
            DataTable loDt = new DataTable();
            lcConsulta = ewtextboxConsulta.Text;
            lcConsultaModif = _GetConsulta(lcConsulta);
            _oConsultasBrowsers._ColumnsConfig._BrowserColumnsConfig.ForEach((f) =>
            {
                f._ResetSpecialProperties(false);
            });

            if (!string.IsNullOrEmpty(lcConsulta)
                && _oConsultasBrowsers._ComprobarConsulta(ref lcConsultaModif, out lcError, ref loDt))
            {
                if (_cLoadConsulta != _ewMante._Codigo + "@" + lcConsulta.ToUpper()
                || _oConsultasBrowsers._ColumnsConfig._BrowserColumnsConfig.Count != loDt.Columns.Count)
                {
                    _cLoadConsulta = _ewMante._Codigo + "@" + lcConsulta.ToUpper();
                    ewListColumns.Items.Clear();
                    _oConsultasBrowsers._ColumnsConfig._Combine(loDt);
                    _oConsultasBrowsers._ColumnsConfig._BrowserColumnsConfig.ForEach((f) =>
                    {
                        ewListColumns.Items.Add(f._Codigo);
                    });
                    _LoadGridPreview(loDt);
                    // Setting SelectedIndex to 0 raises SelectedValueChanged, which fills the
                    // property grid; when index 0 is already selected that event does not fire, so
                    // the first column is shown directly.
                    if (ewListColumns.Items.Count > 0
                        && ewListColumns.SelectedIndex == 0)
                    {
                        _SetPropertyGrid(_oConsultasBrowsers._ColumnsConfig._BrowserColumnsConfig.First(), !_GetReadOny());
                    }
                    else if (ewListColumns.Items.Count > 0
                        && ewListColumns.SelectedIndex < 0)
                    {
                        ewListColumns.SelectedIndex = 0;
                    }
                    else if (ewListColumns.Items.Count == 0)
                    {
                        _SetPropertyGrid(null, !_GetReadOny());
                    }
                }
            }
            else
            {
                ewListColumns.Items.Clear();
                _LoadGridPreview(null);
                _SetPropertyGrid(null, !_GetReadOny());
            }
        }



        private void ewBtRefresh_Click(object sender, EventArgs e)
        {
            _RefreshDataGridPreview();
        }

        /// <summary>
        /// Reloads only the preview grid with the current query. With no record cached a null table
        /// is passed, which empties the grid.
        /// </summary>
        private void _RefreshDataGridPreview()
        {
            DataTable loDt = null;
            if (_oConsultasBrowsers != null)
            {
                loDt = new DataTable();
                string lcConsulta = _GetConsulta(ewtextboxConsulta.Text);
                string lcError;
                string lcMessages;
                if (string.IsNullOrWhiteSpace(lcConsulta))
                {
                    lcMessages = "La consulta está vacia.";
                }
                else if (!_oConsultasBrowsers._ComprobarConsulta(ref lcConsulta, out lcError, ref loDt))
                {
                    lcMessages = "La consulta introducida no es correcta." + Environment.NewLine + Environment.NewLine + lcError;
                }
            }
            _LoadGridPreview(loDt);
            _ResizeGridPreview();

        }


        /// <summary>
        /// Unless "all records" is ticked, adds TOP 100 after the first SELECT, after DISTINCT when
        /// present. Example: "SELECT DISTINCT a FROM t" becomes "SELECT DISTINCT TOP 100  a FROM
        /// t". The search for SELECT is case-sensitive, so text without an upper-case SELECT is
        /// returned unchanged.
        /// </summary>
        private string _GetConsulta(string tcSQL)
        {
            if (!ewCkTodos.Checked)
            {
                int newpoint = tcSQL.IndexOf("SELECT");
                if (newpoint >= 0)
                {
                    string lcResto = tcSQL.Substring(newpoint + 6);
                    string lcDistinct = "";
                    if (lcResto.TrimStart().StartsWith("DISTINCT", StringComparison.OrdinalIgnoreCase))
                    {
                        int lnDistinct = lcResto.IndexOf("DISTINCT", StringComparison.OrdinalIgnoreCase) + 8;
                        lcDistinct = lcResto.Substring(0, lnDistinct);
                        lcResto = lcResto.Substring(lnDistinct);
                    }
                    tcSQL = tcSQL.Substring(0, newpoint) + "SELECT" + lcDistinct + " TOP 100 " + lcResto;
                }
            }
            return tcSQL;
        }

        private void _LoadGridPreview(DataTable loDt)
        {
            // Auto sizing is turned off before binding so the widths summed and recorded below are
            // the columns' own widths, not stretched ones.
            ewGridPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewGridPreview.DataSource = loDt == null ? null : loDt;

            _nWidthColumns = ewGridPreview.Columns.Cast<DataGridViewColumn>().Sum(f => f.Width);

            _oWidthColumns.Clear();
            ewGridPreview.Columns.Cast<DataGridViewColumn>().ToList().ForEach((f) =>
            {
                _PrepareGrid(f);
            });
            _ResizeGridPreview();
        }

        /// <summary>
        /// Records the column's width under its name, then applies the stored column configuration
        /// to it.
        /// </summary>
        private void _PrepareGrid(DataGridViewColumn toColumn)
        {
            _oWidthColumns.Add(toColumn.Name, toColumn.Width);
            _oConsultasBrowsers._ColumnsConfig._ConfigureColumn(toColumn);
        }

        private void ewCkTodos_CheckedChanged(object sender, EventArgs e)
        {
            _RefreshDataGridPreview();
        }

        /// <summary>
        /// Columns whose total width is smaller than the grid are stretched with Fill; otherwise
        /// fixed widths are restored from _oWidthColumns. Example: columns of 100 and 150 in a grid
        /// 450 wide are stretched; in a grid 200 wide they go back to 100 and 150 and the grid
        /// scrolls.
        /// </summary>
        private void _ResizeGridPreview()
        {
            if (ewGridPreview.Columns.Count > 0)
            {
                if (_nWidthColumns < ewGridPreview.Width)
                {
                    ewGridPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                }
                else
                {
                    ewGridPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    ewGridPreview.Columns.Cast<DataGridViewColumn>().ToList().ForEach((f) =>
                    {
                        f.Width = _oWidthColumns.ContainsKey(f.Name) ? _oWidthColumns[f.Name] : f.Width;
                    });
                }
            }
        }

        private void ewGridPreview_SizeChanged(object sender, EventArgs e)
        {
            _ResizeGridPreview();
        }

        /// <summary>
        /// Shows the configuration whose code matches the selected column. The grid is editable
        /// only when a match exists and the record is editable; with nothing selected it shows
        /// nothing but is left enabled.
        /// </summary>
        private void ewListColumns_SelectedValueChanged(object sender, EventArgs e)
        {
            string lcCodigo;
            bool lbEnabled = true;
            BrowserColumnsConfig.BrowserColumnConfig loBrowserColumnConfig = null;
            if (ewListColumns.SelectedItems.Count > 0)
            {
                lcCodigo = Convert.ToString(ewListColumns.SelectedItem);
                loBrowserColumnConfig = _oConsultasBrowsers._ColumnsConfig._BrowserColumnsConfig.Where((f) => { return f._Codigo == lcCodigo; }).FirstOrDefault();
                if (loBrowserColumnConfig != null)
                {
                    lbEnabled = !_GetReadOny();
                }
            }
            _SetPropertyGrid(loBrowserColumnConfig, lbEnabled);
        }

        /// <summary>
        /// Does nothing once the property grid is disposed. Special properties are reset only when
        /// the object is shown for editing.
        /// </summary>
        private void _SetPropertyGrid(BrowserColumnsConfig.BrowserColumnConfig toBrownserColumnConfig, bool tlEnabled)
        {
            if (ewPropertyColumns != null && !ewPropertyColumns.IsDisposed)
            {
                if (toBrownserColumnConfig != null && tlEnabled)
                {
                    toBrownserColumnConfig._ResetSpecialProperties(true);
                }
                ewPropertyColumns.SelectedObject = toBrownserColumnConfig;
                ewPropertyColumns.Enabled = tlEnabled;
            }
        }

        /// <summary>
        /// Changing "Tipo" resets the type-dependent properties. A custom mask that fails
        /// validation is reported and its row is selected again for correction. The title and both
        /// masks are then copied to the column of the same code held in the record's configuration,
        /// which is what gets saved.
        /// </summary>
        private void ewPropertyColumns_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (ewPropertyColumns.SelectedObject is BrowserColumnsConfig.BrowserColumnConfig)
            {
                BrowserColumnsConfig.BrowserColumnConfig loBrowserColumnConfig = (BrowserColumnsConfig.BrowserColumnConfig)ewPropertyColumns.SelectedObject;
                switch (e.ChangedItem.Label)
                {
                    case "Tipo":
                        loBrowserColumnConfig._ResetSpecialProperties(true);
                        break;
                    case "Personalizada":
                        if (!loBrowserColumnConfig._IsValidMask())
                        {
                            _MessageBox("La máscara \"" + loBrowserColumnConfig._MascaraPersonalizada + "\" no es válida."
                                , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            e.ChangedItem.Select();
                        }
                        break;
                }
                var loBrowserColumnConfigOfList = _oConsultasBrowsers._ColumnsConfig._GetColumByName(loBrowserColumnConfig._Codigo);
                if (loBrowserColumnConfigOfList != null)
                {
                    loBrowserColumnConfigOfList._Titulo = loBrowserColumnConfig._Titulo;
                    loBrowserColumnConfigOfList._Mascara = loBrowserColumnConfig._Mascara;
                    loBrowserColumnConfigOfList._MascaraPersonalizada = loBrowserColumnConfig._MascaraPersonalizada;
                }
            }
        }
    }
}
