// Written from its callers: no file held these enums. ewDocCompraLin.Validar_Precio takes the
// value ValidarPrecioDescuentoSegmentado returns (0 = nothing to say, then
// ValidarPrecioReferpro is asked, which returns 0, 10, 11 or 12) and MensajeValidacion words
// the question by it, so the two enums share their numbers.
namespace brinoria.docscompra
{
    /// <summary>
    /// Price found for a purchase line in the supplier's segmented discounts.
    /// </summary>
    public enum ciDescDocuProvCliPrecioReservado
    {
        SinPrecioPrevio = 0,
        PrecioRecuperadoCeroDtos = 1,
        PrecioNoRecuperadoConDtoMantenidos = 2,
        PrecioRecuperado = 3,
    }

    /// <summary>
    /// Where a purchase line's price came from: segmented discounts (DtoSeg...) or the supplier's
    /// references (RefPro...). Tal: the discounts changed (no price block in the question); the
    /// last of each family: price and discounts changed.
    /// </summary>
    public enum TiposTarifasPrecios
    {
        DtoSeg = 1,
        DtoSegTal = 2,
        RefPro = 10,
        RefProTal = 11,
        RefProTalCol = 12,
    }
}
