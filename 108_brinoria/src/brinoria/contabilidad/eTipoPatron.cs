/*
 * Pattern kinds with explicit values 0 to 12, so each number stays fixed even if members are
 * reordered.
 */
namespace brinoria.contabilidad
{
    public enum eTipoPatron
    {
        PatronFacturaIva = 0,
        PatronFacturaContrapartida = 1,
        PatronMismaFacturaOtroIva = 2,
        PatronFacturaImporteRetencion = 3,
        PatronFacturaRetencion = 4,
        PatronFacturaIntracomunitaria = 5,
        PatronModificacionGastoIngreso = 6,
        PatronModificacionIvaRetencion = 7,
        PatronSueldosSalariosRetencion = 8,
        PatronSueldosSalariosTrabajador = 9,
        PatronSueldosSalariosModificacion = 10,
        /// <summary>
        /// The two IVA-no-sujeto patterns take the last values, 11 and 12.
        /// </summary>
        PatronFacturaConIvaNoSujeto = 11,
        PatronModificacionIvaNoSujeto = 12
    }
}
