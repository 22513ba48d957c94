/*
 * Lets the user give each group 8/9 account an adjustment account, or mark it as having none, and
 * limits the adjustment-account lookup to chosen level-2 prefixes. On Load, Inicializar fills the
 * status combo, wires events and binds two grids: mantegridAjuste to _dtCuentas from
 * _ObtenerCuentas, and mantegridFiltros to _dtFiltros from _ObtenerCuentasNivel2. Rows in the
 * prefix grid are turned by ObtenerFiltros into the _Condicion of the adjustment lookup button.
 * Edits in the adjustment grid are checked against groups 8 and 9 and set _lModificado. Accept
 * passes _dtCuentas to _Save only after a confirmation, and only when _lModificado is set.
 */
using brinoria.@global;
using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.contabilidad.Clases.AsientoCierreGrupo89;
using brinoria.contabilidad.Clases;
using UserControls = brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmCuentasAjuste : brinoria.formul.Forms.FormDialog
    {
        //Atributos privados
        private System.Data.DataTable _dtCuentas;
        /// <summary>
        /// Level-2 prefixes bound to mantegridFiltros; its non-deleted, non-blank "cuenta" rows
        /// become the OR terms built by ObtenerFiltros.
        /// </summary>
        private System.Data.DataTable _dtFiltros;

        /// <summary>
        /// Supplies the data for both grids, the account names shown after each edit, and the save
        /// of _dtCuentas.
        /// </summary>
        private AsignacionCtasAjuste89 _oCtasAjuste = new AsignacionCtasAjuste89();
        /// <summary>
        /// Set by any cell value change in mantegridAjuste; Accept and Cancel ask for confirmation
        /// only when it is true. Changes in the prefix grid never set it.
        /// </summary>
        private bool _lModificado = false;

        //Diccionario de campos
        private int _lnDigitos = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        //Botones de cuentas
        private btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        /// <summary>
        /// These two buttons are bound to the "ajuste" column as its F4 and F5 actions in
        /// ConfigurarGrid.
        /// </summary>
        private btManteCuentas _btManteCuentas = new btManteCuentas();

        /// <summary>
        /// These two buttons are bound to the prefix grid's "cuenta" column as its F4 and F5
        /// actions in ConfigurarGridFiltros.
        /// </summary>
        private btBrowCuentaNivel2 _btBrowCuentaNivel2 = new btBrowCuentaNivel2();
        private btManteCuentasNivel2 _btManteCuentasNivel2 = new btManteCuentasNivel2();

        public frmCuentasAjuste()
        {
            InitializeComponent();

            _Pantalla = "CAJUSTE89";
            _MostrarCrearTareaProgramada = false;
        }

        #region Eventos del formulario

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        private void frmCuentasAjuste_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        /// <summary>
        /// The combo is filled and set to index 0 before any grid is bound, so the
        /// SelectedIndexChanged that this raises finds _dtCuentas still null and returns early.
        /// Events are wired before the grids get their columns and data.
        /// </summary>
        private void Inicializar()
        {
            ewcmbFiltro.Items.Add("Todas");
            ewcmbFiltro.Items.Add("Asignadas");
            ewcmbFiltro.Items.Add("No asignadas");
            ewcmbFiltro.Items.Add("Sin ajuste");

            ewcmbFiltro.SelectedIndex = 0;

            ConfigurarEventos();

            ConfigurarGrid();
            ConfigurarGridFiltros();
        }

        private void ConfigurarGrid()
        {
            mantegridAjuste._Grid.AutoGenerateColumns = false;
            mantegridAjuste._Grid.AllowUserToResizeRows = false;
            mantegridAjuste._Grid.AllowUserToAddRows = false;
            mantegridAjuste._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Each column Name is later copied into DataPropertyName, so these names must match
            // the columns of the table that _ObtenerCuentas returns.
            var oCodigo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "cuenta89",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Cuenta 8-9",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 85,
                ToolTipText = "Cuenta"
            };
            mantegridAjuste._Grid.Columns.Add(oCodigo);

            var oNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "nomcuen89",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Nombre",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 280,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ToolTipText = "Descripción"
            };
            mantegridAjuste._Grid.Columns.Add(oNombre);

            // The only editable text column in this grid; its input length is capped by the
            // account-digit length read into _lnDigitos.
            var oValor = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "ajuste",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Cuenta ajuste",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = false,
                Width = 100,
                MaxInputLength = _lnDigitos,
                ToolTipText = "Valor"
            };
            mantegridAjuste._TeclaF4(oValor.Name, _btBrowCuenta);
            mantegridAjuste._TeclaF5(oValor.Name, _btManteCuentas);
            mantegridAjuste._Grid.Columns.Add(oValor);

            var oObservaciones = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "nomajuste",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Nombre",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ToolTipText = "Nombre"
            };
            mantegridAjuste._Grid.Columns.Add(oObservaciones);

            // The editable checkbox column. CellEndEdit keeps it exclusive with "ajuste": ticking
            // it clears the adjustment account, and entering an account unticks it.
            var oSinAjuste = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn
            {
                Name = "sinajuste",
                HeaderText = "Sin ajuste",
                ValueType = typeof(bool),
                ToolTipText = "Indica si la cuenta tiene cuenta de ajuste",
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Width = 85
            };
            oSinAjuste.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            mantegridAjuste._Grid.Columns.Add(oSinAjuste);

            //Obtenemos las cuentas
            _dtCuentas = new System.Data.DataTable();
            // Replaces the empty table created on the line above; the filter combo and the save
            // both work on this instance.
            _dtCuentas = _oCtasAjuste._ObtenerCuentas(eTipoCtasAjuste.Todas);

            // Only a warning is shown; the grid is still bound even when the table is null or
            // empty.
            if (_dtCuentas == null || _dtCuentas.Rows.Count == 0)
            {
                MessageBox.Show("No existe cuentas del grupo 8 y 9 que ajustar.", "Asignación cuentas ajuste",MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            foreach (DataGridViewColumn col in mantegridAjuste._Grid.Columns)
                col.DataPropertyName = col.Name;

            mantegridAjuste._Grid.DataSource = _dtCuentas;
            mantegridAjuste._Grid.Refresh();

            // The grid is bound to existing accounts only, so the insert, delete and add buttons
            // are hidden; MantegridAjuste__Row_New_Before also refuses new rows.
            mantegridAjuste._MostrarBrowMante = true;
            mantegridAjuste._Insertar_Visible = false;
            mantegridAjuste._Borrar_Visible = false;
            mantegridAjuste._Anadir_Visible = false;
        }

        private void ConfigurarGridFiltros()
        {
            mantegridFiltros._Grid.AutoGenerateColumns = false;
            mantegridFiltros._Grid.AllowUserToResizeRows = false;
            mantegridFiltros._Grid.AllowUserToAddRows = false;

            // Input is capped at two characters because each entry is compared with LEFT(codigo,2)
            // in ObtenerFiltros.
            var oCodigo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "cuenta",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Cuenta",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = false,
                Width = 60,
                MaxInputLength = 2,
                ToolTipText = "Cuenta"
            };
            mantegridFiltros._TeclaF4(oCodigo.Name, _btBrowCuentaNivel2);
            mantegridFiltros._TeclaF5(oCodigo.Name, _btManteCuentasNivel2);

            mantegridFiltros._Grid.Columns.Add(oCodigo);

            var oNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
            {
                Name = "nombre",
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleLeft },
                HeaderText = "Nombre",
                ValueType = typeof(System.String),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ToolTipText = "Cuenta"
            };
            mantegridFiltros._Grid.Columns.Add(oNombre);

            foreach (DataGridViewColumn col in mantegridFiltros._Grid.Columns)
                col.DataPropertyName = col.Name;
            
            _dtFiltros = _oCtasAjuste._ObtenerCuentasNivel2();

            mantegridFiltros._Grid.DataSource = _dtFiltros;
            mantegridFiltros._Grid.Refresh();

            mantegridFiltros._MostrarBrowMante = true;
            mantegridFiltros._Insertar_Visible = false;
            // Users may add and delete prefixes here; deletions go through
            // mantegridFiltros__Row_Delete_Before, and additions through
            // MantegridFiltros__Row_New_Before.
            mantegridFiltros._Borrar_Visible = true;
            mantegridFiltros._Anadir_Visible = true;
        }

        private void ConfigurarEventos()
        {
            // The Before handler rebuilds the lookup condition just before the browse opens, so it
            // always reflects the current prefix rows.
            _btBrowCuenta._Click_Before += BtBrowCuenta__Click_Before;
            _btBrowCuenta._Click_After += BtBrowCuenta__Click_After;

            _btBrowCuentaNivel2._Click_After += BtBrowCuentaNivel2__Click_After;
            // The level-2 browse uses NOT applied to the expression that _FiltroGrupos8y9 builds
            // for CODIGO.
            _btBrowCuentaNivel2._Condicion = " NOT " + _FiltroGrupos8y9("", "CODIGO") + " ";

            mantegridAjuste._Grid.CellEndEdit += mantegridAjuste_CellEndEdit;
            mantegridAjuste._Grid.CellContentClick += _Grid_CellContentClick;
            mantegridAjuste._Grid.CellValueChanged += mantegridAjuste_CellValueChanged;
            mantegridAjuste._Row_New_Before += MantegridAjuste__Row_New_Before;

            mantegridFiltros._Grid.CellEndEdit += mantegridFiltros_CellEndEdit;
            mantegridFiltros._Row_New_Before += MantegridFiltros__Row_New_Before;
        }       

        /// <summary>
        /// A new filter row is allowed only when no non-deleted row has a blank CUENTA, so at most
        /// one empty row can be pending. For example, rows "60" and "" give a count of 1 and tlOk
        /// becomes false. If _dtFiltros is null, tlOk is left as the caller passed it.
        /// </summary>
        private void MantegridFiltros__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (_dtFiltros != null)
            {
                tlOk = _dtFiltros.AsEnumerable().Where(loRow => loRow.RowState != DataRowState.Deleted).Where(loRow =>
                {
                    string lcCuenta = Convert.ToString(loRow["CUENTA"]).Trim();
                    return string.IsNullOrEmpty(lcCuenta);

                }).Count() == 0;
            }
        }

        /// <summary>
        /// Rows in the adjustment grid come only from the loaded accounts, so new rows are always
        /// refused.
        /// </summary>
        private void MantegridAjuste__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = false;
        }

        private void mantegridAjuste_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _lModificado = true;
        }

        /// <summary>
        /// When a "sinajuste" checkbox is clicked while in edit mode, the edit is committed at
        /// once. This makes the value change and the clearing logic in CellEndEdit run on the click
        /// rather than when the cell is left.
        /// </summary>
        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((ewgrid)sender).CurrentCell.OwningColumn.Name == "sinajuste" && 
                mantegridAjuste._Grid.CurrentCell.IsInEditMode)
            {
                mantegridAjuste._Grid.EndEdit();
            }
        }

        /// <summary>
        /// Runs before the adjustment-account browse opens and refreshes its condition from the
        /// prefix grid.
        /// </summary>
        private void BtBrowCuenta__Click_Before(ref bool tlOk)
        {
            _btBrowCuenta._Condicion = ObtenerFiltros();
        }

        /// <summary>
        /// The chosen code is written into the prefix grid's current cell, which is the "cuenta"
        /// column that F4 is bound to, together with its level-2 name. A blank code, or one
        /// rejected by _ValidaCuentas8y9, changes nothing.
        /// </summary>
        private void BtBrowCuentaNivel2__Click_After(bool tlAceptar)
        {
            string lcCodigo = _btBrowCuentaNivel2._Codigo;

            if (!string.IsNullOrWhiteSpace(lcCodigo) && _ValidaCuentas8y9(lcCodigo))
            {
                mantegridFiltros._Grid.CurrentCell.Value = lcCodigo;
                mantegridFiltros._Grid.CurrentRow.Cells["nombre"].Value = _oCtasAjuste._ObtenerNombreCuentaNivel2(lcCodigo);
            }
        }

        /// <summary>
        /// After the chosen account and its name are written, ProcessEnterKey moves on from the
        /// cell. A non-blank "ajuste" then unticks "sinajuste" so the two stay exclusive.
        /// </summary>
        private void BtBrowCuenta__Click_After(bool tlAceptar)
        {
            string lcCodigo = _btBrowCuenta._Codigo;

            if (!string.IsNullOrWhiteSpace(lcCodigo) && _ValidaCuentas8y9(lcCodigo))
            {
                mantegridAjuste._Grid.CurrentCell.Value = lcCodigo;

                DataGridViewRow row = mantegridAjuste._Grid.CurrentRow;
                row.Cells["nomajuste"].Value = _oCtasAjuste._ObtenerNombreCuenta(lcCodigo);

                mantegridAjuste.ProcessEnterKey(true);

                if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["ajuste"].Value)))
                {
                    row.Cells["sinajuste"].Value = false;
                }
            }
        }

        /// <summary>
        /// For "ajuste", the value is first normalized by _Punto_Por_Ceros and then validated. A
        /// valid value gets its name looked up; a blank name means no such account, and both cells
        /// are cleared. A rejected value clears the cell. For "sinajuste", a ticked box clears the
        /// account and its name.
        /// </summary>
        private void mantegridAjuste_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCurCell = ((ewgrid)sender).CurrentCell;
            DataGridViewRow oCurRow = ((ewgrid)sender).CurrentRow;

            if (oCurCell.Value != null && oCurCell.OwningColumn.Name == "ajuste")
            {
                oCurCell.Value = FUNCTIONS._Punto_Por_Ceros(oCurCell.Value.ToString(), 0);

                if (_ValidaCuentas8y9(oCurCell.Value.ToString()))
                {
                    oCurRow.Cells["nomajuste"].Value = _oCtasAjuste._ObtenerNombreCuenta(oCurCell.Value.ToString());

                    if (string.IsNullOrWhiteSpace(oCurRow.Cells["nomajuste"].Value.ToString()))
                    {
                        oCurRow.Cells["ajuste"].Value = "";
                        oCurRow.Cells["nomajuste"].Value = "";
                    }

                    // This is reached with a blank value when the lookup above has just cleared
                    // the account; in that case "sinajuste" is left as it is.
                    if (!string.IsNullOrWhiteSpace(oCurCell.Value.ToString()))
                    {
                        oCurRow.Cells["sinajuste"].Value = false;
                    }
                }
                else
                {
                    oCurCell.Value = "";
                }
            }

            if (oCurCell.Value != null && oCurCell.OwningColumn.Name == "sinajuste")
            {
                if (Convert.ToBoolean(oCurRow.Cells["sinajuste"].Value))
                {
                    oCurRow.Cells["ajuste"].Value = "";
                    oCurRow.Cells["nomajuste"].Value = "";
                }
            }
        }

        /// <summary>
        /// Returns false and shows a warning when the value starts with the text of _CuentaGrupo8
        /// or _CuentaGrupo9; otherwise returns true. Both grids and both browse callbacks use it,
        /// so group 8/9 codes are never accepted as adjustment or prefix accounts.
        /// </summary>
        private bool _ValidaCuentas8y9(string tcValue)
        {
            if (tcValue.StartsWith(AsientoCierreGrupo89._CuentaGrupo8) || tcValue.StartsWith(AsientoCierreGrupo89._CuentaGrupo9))
            {
                string lcMsg = string.Format("No se pueden utilizar cuentas que empiecen por {0} o por {1} como cuentas de ajuste.", AsientoCierreGrupo89._CuentaGrupo8, AsientoCierreGrupo89._CuentaGrupo9);

                _MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return false;
            }

            return true;
        }

        /// <summary>
        /// A valid prefix gets its level-2 name; a prefix whose name comes back blank is cleared
        /// together with its name. A rejected prefix is blanked.
        /// </summary>
        private void mantegridFiltros_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCurCell = ((ewgrid)sender).CurrentCell;
            DataGridViewRow oCurRow = ((ewgrid)sender).CurrentRow;

            if (oCurCell.Value != null && oCurCell.OwningColumn.Name == "cuenta")
            {

                if (_ValidaCuentas8y9(oCurCell.Value.ToString()))
                {
                    oCurRow.Cells["nombre"].Value = _oCtasAjuste._ObtenerNombreCuentaNivel2(oCurCell.Value.ToString());

                    if (string.IsNullOrWhiteSpace(oCurRow.Cells["nombre"].Value.ToString()))
                    {
                        oCurRow.Cells["nombre"].Value = "";
                        oCurRow.Cells["cuenta"].Value = "";
                    }
                }
                else
                {
                    oCurCell.Value = "";
                }
            }

            // The condition is rebuilt after every edit in this grid, so ObtenerFiltros can show
            // its warning here whenever no prefix is left.
            _btBrowCuenta._Condicion = ObtenerFiltros();
        }

        /// <summary>
        /// Filtering goes through the DefaultView that the grid shows, so the table rows and save
        /// data are unaffected. Index 1 keeps rows with a non-empty "ajuste", index 2 keeps rows
        /// with an empty one, and index 3 keeps rows with "sinajuste" ticked.
        /// </summary>
        private void ewcombobox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_dtCuentas == null)
            {
                return;
            }

            switch (ewcmbFiltro.SelectedIndex)
            {
                case 0:
                    _dtCuentas.DefaultView.RowFilter = "";
                    break;
                case 1:
                    _dtCuentas.DefaultView.RowFilter = "ajuste <> ''";
                    break;
                case 2:
                    _dtCuentas.DefaultView.RowFilter = "ajuste = ''";
                    break;
                case 3:
                    _dtCuentas.DefaultView.RowFilter = "sinajuste = 1";
                    break;
                default:
                    break;
            }

            mantegridAjuste._Grid.Refresh();
        }

        #endregion

        /// <summary>
        /// Builds one OR term per usable prefix row, doubling any single quote. For example,
        /// prefixes "60" and "62" give "LEFT(codigo,2) = '60' or LEFT(codigo,2) = '62'" followed by
        /// the AND NOT clause. With no usable prefix, a warning is shown and the fixed 'xx'
        /// comparison is used instead, so the result is never empty.
        /// </summary>
        private string ObtenerFiltros()
        {
            string lcResultado = string.Empty;

            foreach (DataRow loRow in _dtFiltros.Rows)
            {
                if (loRow.RowState != DataRowState.Deleted && !string.IsNullOrWhiteSpace(loRow["cuenta"].ToString()))
                {
                    // The " or " separator is added only after the first term has been written.
                    lcResultado += !string.IsNullOrWhiteSpace(lcResultado) ? " or " : "";
                    lcResultado += "LEFT(codigo,2) = '" + loRow["cuenta"].ToString().Trim().Replace("'", "''") + "' ";
                }
            }

            if (string.IsNullOrWhiteSpace(lcResultado))
            {
                _MessageBox("Debe indicar las cuentas de ajuste (nivel 2) que desea utilizar.", "Asignación cuentas de ajuste", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lcResultado = "LEFT(codigo, 2) = 'xx'";
            }

            lcResultado += string.Format(" AND NOT {0}", _FiltroGrupos8y9("", "CODIGO"));

            return lcResultado;
        }

        /// <summary>
        /// When nothing was modified, the form closes without saving. On Yes, only _dtCuentas is
        /// passed to _Save, because prefix rows are not part of the save. On No, DialogResult is
        /// reset to None and the method returns, so the form stays open with its edits.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_lModificado)
            {
                DialogResult dlgResult = _MessageBox("Se van a guardar todos los cambios realizados. ¿ Está seguro ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.Yes);

                if (dlgResult == DialogResult.Yes)
                {
                    _oCtasAjuste._Save(_dtCuentas);
                }
                else
                {
                    DialogResult = DialogResult.None;

                    return;
                }
            }

            Close();
        }

        /// <summary>
        /// When there are edits, No keeps the form open by resetting DialogResult to None.
        /// Otherwise the result is Cancel and the form closes without calling _Save.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_lModificado)
            {
                DialogResult dlgResult = _MessageBox("Se van a perder todos los cambios realizados. ¿ Está seguro ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.Yes);

                if (dlgResult == DialogResult.No)
                {
                    this.DialogResult = DialogResult.None;

                    return;
                }
            }

            this.DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// Blocks deleting a prefix that is still in use. The code counts the rows of _dtCuentas
        /// whose "ajuste" starts with that prefix; for example, deleting "60" while one row has
        /// ajuste "6000001" gives 1, and the delete is refused. A blank prefix counts nothing.
        /// Prefixes "11" and "13" are refused as default accounts. Rows not bound to a DataRowView
        /// pass through with tlOk unchanged.
        /// </summary>
        private void mantegridFiltros__Row_Delete_Before(System.Windows.Forms.DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete.DataBoundItem is System.Data.DataRowView)
            {
                DataRow loRow = ((System.Data.DataRowView)(tdgvRowDelete.DataBoundItem)).Row;
                string lcCuentaNivel2 = Convert.ToString(loRow["cuenta"]);

                int lnResult = _dtCuentas.AsEnumerable().Where(loRowAjuste =>
                {
                    string lcAjuste = Convert.ToString(loRowAjuste["ajuste"]);
                    return !string.IsNullOrWhiteSpace(lcCuentaNivel2) && lcAjuste.StartsWith(lcCuentaNivel2);

                }).Count();
                
                if (lnResult > 0)
                {
                    _MessageBox("La cuenta se está asignada como cuenta de ajuste, no se puede eliminar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    tlOk = false;
                }
                else if (lcCuentaNivel2 == "11" || lcCuentaNivel2 == "13") //Proteger las cuentas 11 y 13
                {
                    _MessageBox("No se pueden eliminar las cuentas por defecto.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    tlOk = false;
                }
            }
        }
    }
}
