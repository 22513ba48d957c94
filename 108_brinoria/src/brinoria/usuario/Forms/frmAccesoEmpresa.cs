/*
 * Lets the user switch the session to another company their account can access. _Init loads that
 * list once; if it is null or empty it shows a notice and closes the form. OnLoad then binds the
 * list to six read-only grid columns, selects the first row and starts with the filter side
 * collapsed. The Accept button, Enter inside the grid and a double-click all go through
 * btDocAceptar1_Click, which passes the current row's code to _Cambiar_Empresa. The filter panel
 * copies its text boxes into _oDicFiltros, builds a DataView RowFilter from them and rebinds the
 * grid to a freshly queried, filtered copy.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using brinoria.objetos;
using brinoria.empresa;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

#endregion

namespace brinoria.usuario.Forms
{
    public partial class frmAccesoEmpresa : FormDialog
    {
        #region Propiedades

        /// <summary>
        /// Account whose companies are listed and through which the switch is made; set once in
        /// _Init.
        /// </summary>
        private Usuario _oUser;
        /// <summary>
        /// Opaque light grey (alpha 255, RGB 245) painted behind the filter side of splitBase.
        /// </summary>
        Color _oColorPanelFiltros = Color.FromArgb(255, 245, 245, 245);
        /// <summary>
        /// splitBase width used while only the Filtros button pane is visible; btCloseFiltros_Click
        /// and ConfiguracionPaneles restore it.
        /// </summary>
        int _nSplitterDistanceBase = 75;
        /// <summary>
        /// splitBase width used while the filter text boxes are visible; applied by
        /// btFiltros_Click.
        /// </summary>
        int _nSplitterDistanceFiltros = 255;
        /// <summary>
        /// Filter values by logical key. Keys are added in ConfiguracionPaneles, values are
        /// overwritten in btAplicar_Click and read in FiltrarGridEmpresas.
        /// </summary>
        Dictionary<string, string> _oDicFiltros = new Dictionary<string, string>();
        /// <summary>
        /// Last filtered copy bound to the grid; rebuilt on every filter, never edited in place.
        /// </summary>
        private DataTable _oDtEmpresasFiltro = new DataTable();
        /// <summary>
        /// Unfiltered list loaded in _Init and bound in OnLoad; filtering re-queries instead of
        /// narrowing this table.
        /// </summary>
        private DataTable _oDtEmpresas = new DataTable();

        #endregion

        #region Constructores

        public frmAccesoEmpresa()
        {
            InitializeComponent();
            // Passes a fresh Usuario, so the list shown is whatever that default object returns.
            _Init(new Usuario());
        }

        public frmAccesoEmpresa(Usuario toUser)
        {
            InitializeComponent();
            _Init(toUser);
        }

        private void _Init(Usuario toUser)
        {
            _Pantalla = "SEL_EMP";
            _oUser = toUser;
            _MenuOpcionesBoton = false;
            // FiltrarGridEmpresas repeats this call with the same two flags, so filtered results
            // come from the same query.
            _oDtEmpresas = _oUser._GetEmpresasUsuario(true, true);
            // Si no hay más empresas, no dejamos pasar a este formulario
            if (_oDtEmpresas is null || _oDtEmpresas.Rows.Count <= 0)
            {
                _MessageBox(
                    "Está trabajando con la única empresa a la que su usuario tiene acceso."
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation
                    , MessageBoxDefaultButton.Button1, DialogResult.OK);
                // OnLoad repeats the null/empty check, so no columns or panels are configured when
                // this path is taken.
                this.Close();
            }
        }

        #endregion

        #region Métodos

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Returns before reading global state or the user's data while the form is hosted in
            // the designer.
            if (DesignMode)
            {
                return;
            }

            // The ?. yields null when no global company is set, and the text box then shows empty.
            // A value of another type would make the cast throw.
            ewtextbox1.Text = ((Empresa)@global.EW_GLOBAL._Empresa)?._Nombre;

            if (_oDtEmpresas is not null && _oDtEmpresas.Rows.Count > 0)
            {
                // With auto-generation off, only the six columns defined below appear, whatever
                // other columns the table holds.
                ewgrid1.AutoGenerateColumns = false;
                ewgrid1.AllowUserToAddRows = false;
                {
                    // Each column Name must match a column of the companies table, because the
                    // loops below copy Name into DataPropertyName for binding.
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Codigo";
                    col.HeaderText = "Empresa";
                    col.ValueType = typeof(string);
                    col.Width = 70;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

                    ewgrid1.Columns.Add(col);
                }
                {
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Nombre";
                    col.HeaderText = "Nombre";
                    col.ValueType = typeof(string);
                    col.Width = 200;
                    col.MinimumWidth = 180;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid1.Columns.Add(col);
                }
                {
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Cif";
                    col.HeaderText = "CIF";
                    col.ValueType = typeof(string);
                    col.Width = 65;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid1.Columns.Add(col);
                }
                {
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Nombre2";
                    col.HeaderText = "Razón social";
                    col.ValueType = typeof(string);
                    col.Width = 200;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid1.Columns.Add(col);
                }
                {
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Telefono";
                    col.HeaderText = "Teléfono";
                    col.ValueType = typeof(string);
                    col.Width = 55;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid1.Columns.Add(col);
                }
                {
                    var col = new ewDataGridViewTextBoxColumn();
                    col.Name = "Email";
                    col.HeaderText = "Email";
                    col.ValueType = typeof(string);
                    col.Width = 100;
                    col.Visible = true;
                    col._NoParar = false;
                    col.ReadOnly = true;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgrid1.Columns.Add(col);
                }

                // The mapping is set before DataSource so binding fills the predefined columns by
                // name. It is applied again after binding.
                foreach (DataGridViewColumn dataGridViewColumn in ewgrid1.Columns)
                    dataGridViewColumn.DataPropertyName = dataGridViewColumn.Name;

                ewgrid1.DataSource = _oDtEmpresas;

                foreach (DataGridViewColumn dataGridViewColumn in ewgrid1.Columns)
                    dataGridViewColumn.DataPropertyName = dataGridViewColumn.Name;

                // Safe because the table has at least one row and AllowUserToAddRows is off, so
                // row 0 is a data row.
                ewgrid1.Rows[0].Selected = true;
                // Runs only for a non-empty list, so the dictionary keys are added once per form
                // instance; a second call would throw on the duplicate Add.
                ConfiguracionPaneles();
            }
        }

        /// <summary>
        /// Shows only the Filtros button pane at the narrow 75 width. It also seeds every filter
        /// key with an empty value, so the first filter matches all rows.
        /// </summary>
        private void ConfiguracionPaneles()
        {
            btCloseFiltros.FlatAppearance.BorderSize = 0;
            btCloseFiltros.Image = images.Properties.Resources.close;
            btFiltros.FlatAppearance.BorderSize = 0;
            btFiltros.Image = images.Properties.Resources.filter;
            splitBase.Panel1.BackColor = _oColorPanelFiltros;
            ewSplitFiltros.Panel1Collapsed = false;
            ewSplitFiltros.Panel2Collapsed = true;
            splitBase.SplitterDistance = _nSplitterDistanceBase;
            _oDicFiltros.Add("codigoEmpresa", "");
            _oDicFiltros.Add("nombreEmpresa", "");
            _oDicFiltros.Add("cif", "");
            _oDicFiltros.Add("nombre2", "");
            _oDicFiltros.Add("telefono", "");
            _oDicFiltros.Add("email", "");
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (ewgrid1.CurrentRow is not null)
            {
                // The "codigo" lookup finds the "Codigo" column because DataGridView column-name
                // lookup ignores case. A DBNull value becomes an empty string and takes the error
                // branch.
                string sCodigoEmpresa = ewgrid1.CurrentRow.Cells["codigo"].Value.ToString().Trim();
                if (!string.IsNullOrWhiteSpace(sCodigoEmpresa))
                {
                    if (_oUser._Cambiar_Empresa(sCodigoEmpresa))
                    {
                        // Setting DialogResult on a modal form closes it, so a successful switch
                        // ends the dialog with OK.
                        DialogResult = DialogResult.OK;
                        return;
                    }
                    else
                    {
                        _MessageBox(
                            "Se ha producido un error intentando cambiar a la empresa " + sCodigoEmpresa + "."
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand
                            , MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }else{
                    _MessageBox(
                        "No se ha podido recuperar el código de la empresa seleccionada."
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand
                        , MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                _MessageBox(
                    "Debe seleccionar una empresa de la lista"
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation
                    , MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            // Every failure path shows its message and then lands here; when the form is shown
            // modally, this also ends the dialog with Cancel.
            DialogResult = DialogResult.Cancel;// evitar entrar por el OnClosing 
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;// evitar entrar por el OnClosing
            this.Close();
        }

        /// <summary>
        /// Enter in the grid would normally move to the next row. Here it triggers Accept on the
        /// current row instead, and returning true stops the grid from handling the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ewgrid1.ContainsFocus && keyData == Keys.Enter)
            {
                btDocAceptar1.Focus();
                btDocAceptar1.PerformClick();
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Any double-click in the grid, header included, accepts whichever row is current.
        /// </summary>
        private void ewgrid1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            btDocAceptar1.PerformClick();
        }

        #endregion
        #region Metodos de PanelFilters

        /// <summary>
        /// Swaps the button pane for the filter text boxes and widens the left side to 255.
        /// </summary>
        private void btFiltros_Click(object sender, EventArgs e)
        {
            ewSplitFiltros.Panel1Collapsed = true;
            ewSplitFiltros.Panel2Collapsed = false;
            splitBase.SplitterDistance = _nSplitterDistanceFiltros;
        }

        private void btCloseFiltros_Click(object sender, EventArgs e)
        {
            ewSplitFiltros.Panel1Collapsed = false;
            ewSplitFiltros.Panel2Collapsed = true;
            splitBase.SplitterDistance = _nSplitterDistanceBase;
        }

        /// <summary>
        /// Only these assignments feed the filter; typing in a text box has no effect until this
        /// button is pressed.
        /// </summary>
        private void btAplicar_Click(object sender, EventArgs e)
        {
            _oDicFiltros["codigoEmpresa"] = txtFiltroCodigoEmpresa.Text;
            _oDicFiltros["nombreEmpresa"] = txtFiltroNombreEmpresa.Text;
            _oDicFiltros["cif"] = txtFiltroCif.Text;
            _oDicFiltros["nombre2"] = txtFiltroRazon.Text;
            _oDicFiltros["telefono"] = txtFiltroTelefono.Text;
            _oDicFiltros["email"] = txtFiltroEmail.Text;
            FiltrarGridEmpresas();
        }

        /// <summary>
        /// Clearing every box and re-applying produces an empty RowFilter, which shows every
        /// company again.
        /// </summary>
        private void btResetFiltros_Click(object sender, EventArgs e)
        {
            txtFiltroCodigoEmpresa.Text = "";
            txtFiltroNombreEmpresa.Text = "";
            txtFiltroCif.Text = "";
            txtFiltroRazon.Text = "";
            txtFiltroTelefono.Text = "";
            txtFiltroEmail.Text = "";
            btAplicar.PerformClick();
        }

        /// <summary>
        /// Example: codigoEmpresa "01" and nombreEmpresa "A'B", with other values blank, give
        /// "codigo LIKE '%01%' AND nombre LIKE '%A''B%'". Blank values add no clause, and " AND "
        /// is inserted only once a clause exists.
        /// </summary>
        private void FiltrarGridEmpresas()
        {
            string sFiltro = "";
            string sKey;
            foreach (KeyValuePair<string, string> keyValuePair in _oDicFiltros)
            {
                sKey = keyValuePair.Key;
                switch (keyValuePair.Key)
                {
                    case "codigoEmpresa":
                    case "nombreEmpresa":
                    case "cif":
                    case "nombre2":
                    case "telefono":
                    case "email":
                        // Only the two company keys are renamed; cif, nombre2, telefono and email
                        // are used directly as table column names.
                        if (keyValuePair.Key == "codigoEmpresa")
                        {
                            sKey = "codigo";
                        }
                        if (keyValuePair.Key == "nombreEmpresa")
                        {
                            sKey = "nombre";
                        }
                        if (!string.IsNullOrWhiteSpace(keyValuePair.Value))
                        {
                            sFiltro += (!string.IsNullOrWhiteSpace(sFiltro) ? " AND " : "") + sKey + " LIKE '%" + EscaparFiltroLike(keyValuePair.Value) + "%'";
                        }
                        break;
                    default:
                        break;
                }
            }

            // Filtering a freshly queried table each time keeps filters from stacking on the
            // previous result.
            DataView dataView = _oUser._GetEmpresasUsuario(true, true).DefaultView;
            dataView.RowFilter = sFiltro;
            // ToTable copies only the rows that pass the filter, and the copy becomes the grid's
            // new source.
            _oDtEmpresasFiltro = dataView.ToTable();
            ewgrid1.DataSource = _oDtEmpresasFiltro;
            // A filter can match nothing, so row 0 is selected only when it exists.
            if (ewgrid1.Rows.Count > 0)
            {
                ewgrid1.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// In DataView LIKE, * and % are wildcards and [ ] bracket a literal character, so each of
        /// these four characters is wrapped in brackets. A single quote is doubled so it cannot end
        /// the string literal. Example: "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string EscaparFiltroLike(string tcValor)
        {
            StringBuilder sbValor = new StringBuilder();
            foreach (char cCaracter in tcValor)
            {
                if (cCaracter == '[' || cCaracter == ']' || cCaracter == '*' || cCaracter == '%')
                    sbValor.Append('[').Append(cCaracter).Append(']');
                else if (cCaracter == '\'')
                    sbValor.Append("''");
                else
                    sbValor.Append(cCaracter);
            }
            return sbValor.ToString();
        }
        #endregion

        private void btnEmpresas_Click(object sender, EventArgs e)
        {
            // Opens an Empresa for the current row's code, or with no code set when no row is
            // current; _ForzarShowDialog is set before _Show.
            var oEmpresa = new Empresa();
            if (ewgrid1.CurrentRow is not null)
            {
                oEmpresa._Codigo = ewgrid1.CurrentRow.Cells["codigo"].Value.ToString().Trim();
            }
            oEmpresa._ForzarShowDialog = true;
            oEmpresa._Show();
        }
    }
}
