// Written from its callers (TipoIvaPaginaGeneral): the kinds of supported-tax account a tax type
// names, told to the check of each account box.
namespace brinoria.formul.UserControls
{
    public static class DatosIva
    {
        public enum TipoCuenta
        {
            SOPORTADO,
            RECARGO_SOPORTADO,
            PTE_SOPORTADO,
            PTE_RECARGO_SOPORTADO
        }
    }
}
