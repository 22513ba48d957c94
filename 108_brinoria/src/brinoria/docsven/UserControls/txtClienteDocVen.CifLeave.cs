/*
 * Looks up the customer whose CIF was typed into the CIF box when that box loses focus, and sets
 * it on the current document. Customers are searched by CIF prefix. For sales quotations, unless
 * the global accountant flag is set, rows from prclient are also searched and flagged as futuro.
 * One exact match is assigned directly, while other results go through a Seleccionar dialog. The
 * chosen code goes to the document or its header and _Refresh redraws the control, but no match or
 * a cancelled dialog clears the box.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        private void ewtextboxCIF_Leave(object sender, System.EventArgs e)
        {
            this.ewtextboxCIF.Select(0, 0);
            // If the text still equals the string held in Tag, nothing has changed, so no lookup
            // runs.
            if (this.ewtextboxCIF.Tag.ToString() == this.ewtextboxCIF.Text)
            {
                return;
            }
            // For customer-data documents and non-quotation documents, a search runs only when no
            // customer code is set. For quotations, it runs when either the customer or the
            // future-customer code is empty. A blank CIF never triggers a search.
            if ((EsDocumentoDatosCliente || (this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta)) ? (string.IsNullOrWhiteSpace(this.txtCliente1._Codigo) && (!string.IsNullOrWhiteSpace(this.ewtextboxCIF.Text))) : ((string.IsNullOrWhiteSpace(this.txtCliente1._Codigo) || string.IsNullOrWhiteSpace(this.txtFuturoCliente1._Codigo)) && (!string.IsNullOrWhiteSpace(this.ewtextboxCIF.Text))))
            {
                DataTable table;
                DataRow obj;
                string str;

                table = new DataTable();
                obj = null;
                str = this.ewtextboxCIF.Text.Trim();
                // The accountant flag limits even quotations to the clientes table.
                if (EsDocumentoDatosCliente || (this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta) || EW_GLOBAL._EsAsesorContable)
                {
                    // The match is a case-insensitive prefix match, so "b12" finds "B123". Single
                    // quotes are doubled to keep the literal intact.
                    DB.SQLExec((" Select codigo,nombre,cif, 0 as futuro  From " + DB.SQLDatabase("clientes")) + " Where upper(CIF) Like '" + str.ToUpper().Replace("'", "''") + "%'", ref table, 0, false);
                }
                else
                {
                    // prclient codes pass through str() so both halves of the union return a text
                    // codigo, and futuro = 1 marks those rows.
                    DB.SQLExec(((" Select codigo,nombre,cif, 0 as futuro  From " + DB.SQLDatabase("clientes")) + " Where upper(CIF) Like '" + str.ToUpper().Replace("'", "''") + "%' union all " + " Select str(codigo) as codigo, nombre, cif, 1 as futuro " + " From " + DB.SQLDatabase("prclient")) + " Where upper(CIF) Like '" + str.ToUpper().Replace("'", "''") + "%'", ref table, 0, false);
                }
                if ((table == null) || (table.Rows.Count <= 0))
                {
                    FUNCTIONS._MessageBox("No existe ningún cliente que contenga este CIF.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    this.ewtextboxCIF.Text = "";
                    return;
                }
                // The CIF is assigned without a dialog only when exactly one row comes back and
                // its trimmed CIF equals the typed text exactly. For example, typing "B123"
                // against a single row "B1234" still opens the dialog.
                if ((table.Rows.Count == 1) && (table.Rows[0].Field<string>("cif").Trim() == str))
                {
                    if (EsDocumentoDatosCliente)
                    {
                        this._oDocumento._Cliente = table.Rows[0].Field<string>("codigo");
                    }
                    else if (this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta)
                    {
                        this._oDocumento._Cabecera._Cliente = table.Rows[0].Field<string>("codigo");
                    }
                    else
                    {
                        // The futuro flag decides whether the code goes to the future-customer
                        // field or the customer field.
                        this._oDocumento._Cabecera._Futuro = System.Convert.ToBoolean(table.Rows[0]["futuro"]);
                        if (System.Convert.ToBoolean(table.Rows[0]["futuro"]))
                        {
                            this._oDocumento._Cabecera._Futuro_Cliente = table.Rows[0]["codigo"].ToString();
                        }
                        else
                        {
                            this._oDocumento._Cabecera._Cliente = table.Rows[0]["codigo"].ToString();
                        }
                    }
                    this._Refresh();
                    return;
                }
                // The dialog handles several matches, or a single partial match.
                Seleccionar form = new Seleccionar();
                form._DataTable = table;
                form._Titulo = "Clientes relacionados con el CIF " + str;
                form.Height = 500;
                form.Width = 600;
                if (this._Tactil)
                {
                    form._TipoFormulario = _TiposFormulario.Tactil;
                }
                if (table.Rows.Count == 0)
                {
                    form._Boto_Aceptar = false;
                }
                // These column properties set the dialog's header, show CIF in upper case and hide
                // the futuro flag.
                form._DataTable.Columns["cif"].Caption = "CIF";
                form._DataTable.Columns["cif"].ExtendedProperties["Mayusc"] = true;
                form._DataTable.Columns["futuro"].ExtendedProperties["NoVisible"] = true;
                form._ShowDialog();
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    obj = form._DataRowSelect;
                }
                form = null;
                // obj stays null when the dialog is not closed with OK.
                if (obj != null)
                {
                    if (EsDocumentoDatosCliente)
                    {
                        this._oDocumento._Cliente = System.Convert.ToString(obj["codigo"]);
                    }
                    else if (this._oDocumento._TipoDocumento != eTipoDocumento.PresupuestoVenta)
                    {
                        this._oDocumento._Cabecera._Cliente = System.Convert.ToString(obj["codigo"]);
                    }
                    else
                    {
                        this._oDocumento._Cabecera._Futuro = System.Convert.ToBoolean(obj["futuro"]);
                        if (System.Convert.ToBoolean(obj["futuro"]))
                        {
                            this._oDocumento._Cabecera._Futuro_Cliente = System.Convert.ToString(obj["codigo"]);
                        }
                        else
                        {
                            this._oDocumento._Cabecera._Cliente = System.Convert.ToString(obj["codigo"]);
                        }
                    }
                    this._Refresh();
                    return;
                }
                // After a cancelled selection, the box is cleared and focus returns so the user
                // can type again.
                this.ewtextboxCIF.Text = "";
                this.ewtextboxCIF.Focus();
            }
        }
    }
}
