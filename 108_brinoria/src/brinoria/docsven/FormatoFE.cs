/*
 * Electronic-invoice formats numbered 0 to 3, with SinFormato last at 4.
 */
namespace brinoria.docsven
{
    public enum FormatoFE
    {
        FacturaE3_0,
        FacturaE3_1,
        FacturaE3_2,
        FacturaE3_2_2,
        SinFormato
    }
}
