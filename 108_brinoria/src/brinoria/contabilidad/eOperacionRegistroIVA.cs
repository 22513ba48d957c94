// Written from its callers (DatosFacturaContabilizacion compares the invoice's operation code,
// _DatosGenerales._Operacion, with it; the codes are those of eOperacionesAsientos: 13 is the
// received non-subject invoice, 28 the invoice that replaces a simplified one).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Operaciones del registro de IVA que cambian la causa de exención o de no sujeción propuesta.
    /// </summary>
    public enum eOperacionRegistroIVA
    {
        Compra = eOperacionesAsientos.ReglasLocalizacion,
        RectificativaSimplificada = eOperacionesAsientos.FacturaSustitucionSimplificada
    }
}
