/*
 * Pairs an incidence text with a supplier string; the second constructor lets the supplier default
 * to empty.
 */
namespace gardenix.idatos.Negocio.Clases
{
    public class ValidaProveedor
    {
        public string inciden = string.Empty;
        public string proveedor = string.Empty;

        public ValidaProveedor() { }

        public ValidaProveedor(string lbInciden, string lcProveedor = "")
        {
            inciden = lbInciden;
            proveedor = lcProveedor;
        }
    }
}
