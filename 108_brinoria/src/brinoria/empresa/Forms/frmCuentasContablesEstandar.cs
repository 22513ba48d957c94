/*
 * Edits, in a grid, the list of standard accounting accounts held by a CuentasEstandar object, one
 * account code per entry. The list is loaded when the form is shown unless the caller set
 * _CuentasEstandar first. The search box rebinds the grid on every key release, and the
 * binding-complete handler then hides the rows that do not match. Cell edits, the browse button
 * (F4) and the maintenance button (F5) all act on the current row's _Cuenta. Accept will not close
 * while any entry lacks an account; otherwise it saves, then reloads the dictionaries and the VFP
 * side.
 */
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.netvfp;
using System.Data;

namespace brinoria.empresa.Forms
{
    public partial class frmCuentasContablesEstandar : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// May be set by the caller before the form is shown; otherwise the Shown handler creates
        /// and loads it.
        /// </summary>
        private CuentasEstandar _oCuentasEstandar;

        public CuentasEstandar _CuentasEstandar
        {
            get
            {
                return _oCuentasEstandar;
            }
            set
            {
                _oCuentasEstandar = value;
            }
        }

        public frmCuentasContablesEstandar()
        {
            InitializeComponent();

            _Pantalla = "CODCOM";

        }

        /// <summary>
        /// Filters by row visibility rather than by changing the bound list. A row stays visible
        /// when the search is empty, or when its title or its account contains the text, ignoring
        /// case. For example, "caja" becomes "CAJA" and matches "Caja general".
        /// </summary>
        private void ewCuentasEstandar_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            string lcBuscar = txtBuscador.Text.Trim().ToUpper();
            // A bound grid refuses to hide the row at its current position, so the current cell is
            // cleared before any row is hidden.
            ewCuentasEstandar.CurrentCell = null;

            foreach (DataGridViewRow loRowView in ewCuentasEstandar.Rows)
            {
                CuentasEstandar.CuentaContable loRow = (CuentasEstandar.CuentaContable)loRowView.DataBoundItem;
                if (string.IsNullOrEmpty(lcBuscar) || loRow._TituloCuenta.ToUpper().Contains(lcBuscar) || loRow._Cuenta.ToUpper().Contains(lcBuscar))
                {
                    ewCuentasEstandar.Rows[loRowView.Index].Visible = true;
                }

                else
                {
                    ewCuentasEstandar.Rows[loRowView.Index].Visible = false;
                }
            }
        }

        private void txtBuscador_KeyUp(object sender, KeyEventArgs e)
        {
            // Assigning the same list again would be ignored. Swapping in an empty table first
            // forces a real rebind, and that rebind raises DataBindingComplete, which applies the
            // filter.
            ewCuentasEstandar.DataSource = new DataTable();
            ewCuentasEstandar.DataSource = _CuentasEstandar._Cuentas;
        }

        /// <summary>
        /// Runs once an edit is committed. Rows at index -1 (the header) are skipped.
        /// </summary>
        private void ewCuentasEstandar_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                CuentasEstandar.CuentaContable loRow = (CuentasEstandar.CuentaContable)ewCuentasEstandar.Rows[e.RowIndex].DataBoundItem;
                DataGridViewTextBoxCell loCelda = (DataGridViewTextBoxCell)ewCuentasEstandar.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // A pending error message on the bound row is reported once and then cleared.
                if (!string.IsNullOrEmpty(loRow._Error_Message))
                {
                    _MessageBox(
                       "La cuenta contable introducida no existe.",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error,
                       MessageBoxDefaultButton.Button1,
                       DialogResult.OK);

                    loRow._Error_Message = string.Empty;
                }

                // An empty cell is stored as "" rather than null.
                loRow._Cuenta = loCelda.Value != null ? loCelda.Value.ToString() : "";
            }
           
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string lcCuentasVacias = "";

            // lcCuentasVacias is filled with the entries that still lack an account, and it is
            // shown in the message.
            if (_CuentasEstandar._ExistenCuentasVacias(ref lcCuentasVacias))
            {
                _MessageBox(
                  "Revise la configuración de cuentas contables estándar. Debe indicarse una cuenta contable existente para cada una de las opciones de la pantalla."
                      + Environment.NewLine + Environment.NewLine + "Cuentas contables sin definición: " + Environment.NewLine + lcCuentasVacias,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Exclamation,
                  MessageBoxDefaultButton.Button1,
                  DialogResult.OK);

                // None keeps the dialog open so the user can correct the entries.
                DialogResult = DialogResult.None;
                return;
            }

            _CuentasEstandar._Save();

            // The refreshes run after the save, so that other screens pick up the new accounts.
            DiccionariosLoader.ReCargarDiccionarios();
            NETVFP._Ejecutar_Funcion_VFP("RefrescarCuentasNET", null, false);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmCuentasContables_Shown(object sender, EventArgs e)
        {
            if (_CuentasEstandar == null)
            {
                _CuentasEstandar = new CuentasEstandar();
                _CuentasEstandar._Load();
            }

            // Only the designer columns are shown, bound through their DataPropertyName.
            ewCuentasEstandar.AutoGenerateColumns = false;
            ewCuentasEstandar.DataSource = _CuentasEstandar._Cuentas;
        }

        private void btBrowCuenta__Click_After(bool tlAceptar)
        {
            // After a browse, the chosen code is copied into the current row.
            clickf4f5("f4");
        }

        private void btManteCuentas__Click_Before(ref bool tlOk)
        {
            // Before the maintenance screen opens, it receives the current row's account.
            clickf4f5("f5");
        }

        /// <summary>
        /// tcTipo is "f4" or "f5". With no current row, "f4" does nothing and "f5" passes an empty
        /// code.
        /// </summary>
        private void clickf4f5(string tcTipo)
        {
            string sCodigoAntes = string.Empty;
            if (ewCuentasEstandar.CurrentRow != null)
            {
                int iNumFila = ewCuentasEstandar.CurrentRow.Index;
                if (iNumFila == -1) return;

                CuentasEstandar.CuentaContable loRow = (CuentasEstandar.CuentaContable)ewCuentasEstandar.Rows[iNumFila].DataBoundItem;

                if (tcTipo == "f4")
                {
                    if (!string.IsNullOrWhiteSpace(btBrowCuenta._Codigo))
                    {
                        loRow._Cuenta = btBrowCuenta._Codigo;
                    }
                }
                else
                {
                    sCodigoAntes = Convert.ToString(loRow._Cuenta);
                }
            }

            if (tcTipo == "f5")
            {
                btManteCuentas._Codigo = sCodigoAntes;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            DataGridViewColumn loColumnaSelect = null;

            // In read-only mode the shortcuts are skipped and the key is not handled here.
            if (_ReadOnly) return false;

            if (ewCuentasEstandar.CurrentCell != null)
            {
                loColumnaSelect = ewCuentasEstandar.CurrentCell.OwningColumn;
            }

            // F4 and F5 act only while a grid cell is current. The key is then still passed on to
            // base handling.
            if ((!object.Equals(loColumnaSelect, null)))
            {
                switch (keyData)
                {
                    case Keys.F4:
                        btBrowCuenta.PerformClick();
                        break;
                    case Keys.F5:
                        btManteCuentas.PerformClick();
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
