/*
 * Adds to the partial form class a private three-value enum, OperativaFrm, visible only inside
 * that class.
 */
using brinoria.formul.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmVencimientosCompra : FormDialog
    {
        private enum OperativaFrm
        {
            DocumentoFra,
            PrevisionesFra,
            NoDeterminada
        }
    }
}
