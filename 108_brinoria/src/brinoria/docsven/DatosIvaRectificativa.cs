/*
 * Value type grouping a VAT base, its VAT amount and its Recargo amount, set together through the
 * constructor or one by one.
 */
namespace brinoria.docsven
{
    public struct DatosIvaRectificativa
    {
        public decimal BaseIva { get; set; }
        public decimal Iva { get; set; }
        public decimal Recargo { get; set; }

        public DatosIvaRectificativa(decimal baseIva, decimal iva, decimal recargo)
        {
            BaseIva = baseIva;
            Iva = iva;
            Recargo = recargo;
        }
    }
}
