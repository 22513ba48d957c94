// Written from its caller (Cliente.Direcciones names it as its maintenance form): the customer's
// addresses, kept in the grid of FormManteTRel that the address columns of Cliente.Direcciones define.
namespace brinoria.cliente.Forms
{
    public class frmDireccionesCliente : brinoria.formul.Forms.FormManteTRel
    {
        public frmDireccionesCliente() : base()
        {
        }
    }
}
