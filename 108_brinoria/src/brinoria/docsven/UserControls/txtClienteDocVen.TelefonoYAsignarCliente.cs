/*
 * Lets the user pick the document's customer by typing a phone number. On entering the phone box,
 * the current text is saved in its Tag so that Leave can tell whether it was edited. A changed
 * number is looked up by prefix, and a single exact match is assigned at once; several candidates
 * go to a selection dialog, and no match shows a message and clears the box. The chosen code goes
 * into the document or its header, depending on the document type and the futuro flag, and the
 * control is then refreshed through _Refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.db;
using brinoria.cliente;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen
    {
        private void ewtextboxTelefono_Enter(object sender, EventArgs e)
        {
            // Snapshot of the text on entry; ewtextboxTelefono_Leave compares against it to decide
            // whether a lookup is needed.
            this.ewtextboxTelefono.Tag = this.ewtextboxTelefono.Text;
            if (!string.IsNullOrWhiteSpace(this.CodigoCliente()))
            {
                // A customer is already set, so focus skips past the phone box.
                SendKeys.Send("{TAB}");
            }
        }
        private string CodigoCliente()
        {
            // Reads the code from whichever of the two customer boxes is active, so callers need
            // not check EsFuturoCliente themselves.
            if (this.EsFuturoCliente)
                return this.txtFuturoCliente1._Codigo;
            else
                return txtCliente1._Codigo;
        }
        private DataTable ConsultarTelefonosCliente(string tcTelefono)
        {
            DataTable ldtTelefonos = new DataTable();

            // Doubling single quotes keeps the typed value inside the quoted SQL literal; for
            // example, O'Neil becomes O''Neil.
            string lcTelefono = tcTelefono.Replace("'", "''");
            string lcSql = "";
            // Only a sales quote (PresupuestoVenta) that is neither EsDocumentoDatosCliente nor
            // under _EsAsesorContable also searches prclient.
            if (EsDocumentoDatosCliente || this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta || EW_GLOBAL._EsAsesorContable)
            {
                lcSql = " Select c.codigo,c.nombre,t.telefono,t.observa as texto, 0 as futuro " +
                " From " + DB.SQLDatabase("clientes") + " c " +
                " Inner Join " + DB.SQLDatabase("contlf_cli") + " t On c.codigo = t.cliente " +
                " Where t.telefono Like '" + lcTelefono + "%'";
            }
            else
            {
                // The second query is converted with str(codigo) so its column lines up with the
                // first in the union, and it returns futuro = 1, which tells
                // AsignarClienteDocumento where to store the code.
                lcSql = " Select c.codigo,c.nombre,t.telefono,t.observa as texto, 0 as futuro " +
                " From " + DB.SQLDatabase("clientes") + " c " +
                " Inner Join " + DB.SQLDatabase("contlf_cli") + " t On c.codigo = t.cliente " +
                " Where t.telefono Like '" + lcTelefono + "%' " +
                " union all " +
                " Select str(codigo) as codigo, nombre, telefono,'Teléfono' as texto, 1 as futuro " +
                " From " + DB.SQLDatabase("prclient") + " Where telefono Like '" + lcTelefono + "%'";
            }
            DB.SQLExec(lcSql, ref ldtTelefonos);
            return ldtTelefonos;
        }
        private void AsignarClienteDocumento(string tcCliente, Boolean tlFuturo)
        {
            // A document with its own customer data takes the code directly; other documents store
            // it in the header.
            if (EsDocumentoDatosCliente)
                this._oDocumento._Cliente = tcCliente;
            else
            {
                if (this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta)
                {
                    this._oDocumento._Cabecera._Cliente = tcCliente;
                }
                else
                {
                    // Only quotes record the futuro flag; the code then goes to _Futuro_Cliente or
                    // to _Cliente.
                    this._oDocumento._Cabecera._Futuro = tlFuturo;

                    if (tlFuturo)
                    {
                        this._oDocumento._Cabecera._Futuro_Cliente = tcCliente;
                    }
                    else
                    {
                        this._oDocumento._Cabecera._Cliente = tcCliente;
                    }
                }
            }
            _Refresh();
        }
        private void ewtextboxTelefono_Leave(object sender, EventArgs e)
        {
            // The text is unchanged, so no search is made; focus moves on only when no customer is
            // set yet.
            if (this.ewtextboxTelefono.Tag.ToString() == this.ewtextboxTelefono.Text)
            {
                if (string.IsNullOrWhiteSpace(this.CodigoCliente()))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            else
            {
                // The search runs only when txtCliente1 has no code and something was typed.
                if (string.IsNullOrWhiteSpace(this.txtCliente1._Codigo) && !string.IsNullOrWhiteSpace(this.ewtextboxTelefono.Text))
                {
                    string lcTelefono = this.ewtextboxTelefono.Text.Trim();
                    DataTable ldtTelefonos = this.ConsultarTelefonosCliente(lcTelefono);

                    DataRow ldrCliente = null;

                    if (ldtTelefonos != null && ldtTelefonos.Rows.Count > 0)
                    {
                        // A match is automatic only when there is exactly one row and its trimmed
                        // phone equals the typed text. Typing 600 with a single stored 600123
                        // still opens the dialog.
                        if (ldtTelefonos.Rows.Count == 1 && ldtTelefonos.Rows[0].Field<string>("telefono").Trim() == lcTelefono)
                        {
                            AsignarClienteDocumento(ldtTelefonos.Rows[0].Field<string>("codigo"), Convert.ToBoolean(ldtTelefonos.Rows[0]["futuro"]));
                        }
                        else
                        {
                            Seleccionar loForm = new Seleccionar();
                            loForm._DataTable = ldtTelefonos;
                            loForm._Titulo = "Clientes relacionados con el teléfono " + lcTelefono;
                            loForm.Height = 500;
                            loForm.Width = 600;
                            if (this._Tactil)
                                loForm._TipoFormulario = _TiposFormulario.Tactil;

                            // Hides the futuro column in the grid, while the selected row still
                            // carries it for the assignment below.
                            loForm._DataTable.Columns["futuro"].ExtendedProperties["NoVisible"] = true;
                            loForm._ShowDialog();

                            if (loForm.DialogResult == DialogResult.OK)
                            {
                                ldrCliente = loForm._DataRowSelect;
                            }
                            loForm = null;

                            if (ldrCliente != null)
                            {
                                AsignarClienteDocumento(Convert.ToString(ldrCliente["codigo"]), Convert.ToBoolean(ldrCliente["futuro"]));
                            }
                            else
                                this.PasarFocoTelefono();
                        }
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No existe ningún cliente que contenga este Teléfono", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        // The Tag is reset to match the cleared text, so that leaving the empty
                        // box is treated as unchanged.
                        this.ewtextboxTelefono.Tag = "";
                        this.PasarFocoTelefono();
                    }
                }
            }
        }

        private void PasarFocoTelefono()
        {
            this.ewtextboxTelefono.Text = "";
            this.ewtextboxTelefono.Focus();
        }

        private void btObserva_Click(object sender, EventArgs e)
        {
            // The message shows when there is no customer object or _Show_Observaciones returns
            // false.
            if (this._oCliente == null || !this._oCliente._Show_Observaciones())
            {
                FUNCTIONS._MessageBox("El cliente no tiene observaciones asignadas.", "Información", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, (FormBase)this.FindForm());
            }          
        }

        private void Refrescar_Informacion()
        {
            // Picks the refresh routine that matches the active customer box.
            if (this.EsFuturoCliente)
            {
                Refrescar_Informacion_Cliente_Potencial();
                return;
            }
            Refrescar_Informacion_Cliente();
        }
    }
}
