// Written from its caller (Proveedor.Direcciones in Proveedor.DireccionesYDatosBancarios.cs names it as its maintenance
// form): the supplier's addresses, kept in the grid of FormManteTRel that the address columns of
// Proveedor.Direcciones define, as frmDireccionesCliente does for customers.
namespace brinoria.docscompra.Forms
{
    public class frmDireccionesProveedor : brinoria.formul.Forms.FormManteTRel
    {
        public frmDireccionesProveedor() : base()
        {
        }
    }
}
