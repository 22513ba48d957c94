// Written from its callers (the customer's e-invoice page, the invoice's e-invoice data and the
// e-invoice templates, which bind SelectedValue to the format number and show "nombre"): no file
// held it.
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Combo de los formatos de factura electrónica (id, nombre).
    /// </summary>
    public class ewComboFacturae : ewcombobox
    {
        public ewComboFacturae()
        {
            DataTable ldtFormatos = new DataTable();
            ldtFormatos.Columns.Add("id", typeof(int));
            ldtFormatos.Columns.Add("nombre", typeof(string));
            // The same formats the customer's e-invoice page offers.
            ldtFormatos.Rows.Add(3, "FacturaE 3.2");
            ldtFormatos.Rows.Add(4, "FacturaE 3.2.2");

            ValueMember = "id";
            DisplayMember = "nombre";
            DataSource = ldtFormatos;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
