/*
 * When the phone box gains focus, it saves its text in Tag and, once a supplier code is set, moves
 * focus on toward the invoice number.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
    {
        private void ewtextboxTelefono_Enter(object sender, EventArgs e)
        {
            ewtextboxTelefono.Tag = ewtextboxTelefono.Text;
            if (!string.IsNullOrWhiteSpace(txtProveed1._Codigo))
            {
                // SendKeys.Send queues a Tab keystroke for the focused control rather than moving
                // focus at once.
                SendKeys.Send("{TAB}");
                PasarFocoNumeroFacturaCompra();
            }
        }
    }
}
