/*
 * Runs when the phone box loses focus and no supplier code is set yet. It looks up suppliers by
 * that phone and takes a single exact match directly, or lets the user pick one in a selection
 * dialog. The chosen supplier code is then applied to the bound document. For purchase delivery
 * notes this creates the document, or reopens an empty one under the new supplier, and then
 * refreshes the form. For other types it only sets the header supplier. The Tag of the phone box
 * must be non-null.
 */
using brinoria.docsven;
using brinoria.formul;
using brinoria.global;
using System.Data;
using System;
using System.Data.Common;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.docscompra.UserControls
{
    public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
    {
        private void ewtextboxTelefono_Leave(object sender, EventArgs e)
        {
            // An unchanged phone, equal to the Tag value, triggers no lookup at all.
            if (ewtextboxTelefono.Tag.ToString() == ewtextboxTelefono.Text)
                return;
            string str = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Only phone-driven selection is handled: a supplier already chosen in txtProveed1 or
            // an empty phone box means nothing happens.
            if (string.IsNullOrWhiteSpace(txtProveed1._Codigo) && !string.IsNullOrWhiteSpace(ewtextboxTelefono.Text))
            {
                DataTable table = new DataTable();
                DataRow selectedRow = null;
                string phone = ewtextboxTelefono.Text.Trim();
                string codigo = string.Empty;
                Proveedor proveedor = new Proveedor();
                table = proveedor._Proveedores_Por_Telefono(phone);
                if (table != null && table.Rows.Count > 0)
                {
                    // A lone row is accepted without asking only when its trimmed phone equals the
                    // typed one exactly, e.g. typing "555" with one row "5551234" still opens the
                    // dialog.
                    if (table.Rows.Count == 1 && table.Rows[0].Field<string>("telefono").Trim().Equals(phone))
                    {
                        codigo = table.Rows[0].Field<string>("codigo");
                    }
                    else
                    {
                        Seleccionar seleccionar = new Seleccionar();
                        seleccionar._DataTable = table;
                        seleccionar._Titulo = "Proveedores relacionados con el teléfono " + phone;
                        seleccionar.Height = 500;
                        seleccionar.Width = 600;
                        if (_Tactil)
                            seleccionar._TipoFormulario = _TiposFormulario.Tactil;
                        seleccionar._ShowDialog();
                        if (seleccionar.DialogResult == DialogResult.OK)
                            selectedRow = seleccionar._DataRowSelect;
                        seleccionar = null;
                        if (selectedRow != null)
                        {
                            codigo = Convert.ToString(selectedRow["codigo"]);
                        }
                        else
                        {
                            // Cancelling or picking nothing clears the box and refocuses it,
                            // leaving codigo empty so nothing below runs.
                            ewtextboxTelefono.Text = "";
                            ewtextboxTelefono.Focus();
                        }
                    }
                }
                else
                {
                    // No supplier for this phone: the same reset as a cancelled dialog.
                    ewtextboxTelefono.Text = "";
                    ewtextboxTelefono.Focus();
                }
                if (!string.IsNullOrWhiteSpace(codigo))
                {
                    if (_oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra)
                    {
                        if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
                        {
                            // A document with no number yet is created fresh for this supplier,
                            // with an empty number.
                            _oDocumento._New(str, "", codigo);
                        }
                        else if (_oDocumento._Documento_Vacio() && !string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(codigo))
                        {
                            // The number is kept so an empty document can be reloaded or recreated
                            // under it for the new supplier; the same supplier returns early
                            // without any refresh.
                            string numero = _oDocumento._Numero;
                            if (codigo == _oDocumento._Cabecera._Proveedor)
                                return;
                            if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor) && _oDocumento._Documento_Vacio() && _oDocumento._Cabecera._Proveedor != codigo)
                                _oDocumento._Delete();
                            // Loading that number for the new supplier comes first; if that and
                            // creating both fail, the number is cleared, which skips the refresh
                            // below.
                            if (!_oDocumento._Load(str, numero, codigo))
                            {
                                if (!_oDocumento._New(str, numero, codigo))
                                    _oDocumento._Numero = "";
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(codigo))
                        {
                            // Any error text left by the load or create calls is shown before the
                            // form refresh.
                            if (!string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
                                _oDocumento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            _oDocumento._Refrescar_Form();
                        }
                    }
                    else
                    {
                        // Other document types only swap the header supplier and redraw this
                        // control.
                        _oDocumento._Cabecera._Proveedor = codigo;
                        _Refresh("");
                    }
                }
            }
        }
    }
}
