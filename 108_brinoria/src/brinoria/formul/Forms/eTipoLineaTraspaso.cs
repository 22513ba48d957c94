/*
 * Lists the kinds of transfer line; Indeterminada takes the implicit value 0, so it is also the
 * enum's default value.
 */
#pragma warning disable 1591
namespace brinoria.formul.Forms
{
    internal enum eTipoLineaTraspaso
    {
        Indeterminada,
        Normal,
        Cajas,
        Peso,
        Series,
        Lotes,
        Modelo,
        ModeloLinea,
        Escandallo,
        EscandalloLinea
    }
}
#pragma warning restore 1591
