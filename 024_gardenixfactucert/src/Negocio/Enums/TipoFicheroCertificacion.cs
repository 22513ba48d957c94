/*
 * Kinds of certification file: 0 undetermined, then registration, substitute registration,
 * annulment, substitute annulment, and annulment without record at 5.
 */
namespace gardenix.factucert.Negocio.Enums
{
    public enum TipoFicheroCertificacion
    {
        Indeterminado = 0,
        Alta = 1,
        AltaSustitutiva = 2,
        Anulacion = 3,
        AnulacionSustitutiva = 4,
        AnulacionSinRegistro = 5,
    }
}
