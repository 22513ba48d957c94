/*
 * Declares a note line of read-write members whose int _Asiento and _LineaFichero match those on
 * ILineaAsiento.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    using gardenix.imexasi.Negocio.Enums;

    public interface ILineaAsientoObservaciones
    {
        int _LineaFichero { get; set; }
        int _Asiento { get; set; }
        int _Linea { get; set; }
        string _Texto { get; set; }
        TipoValidacion _Validacion { get; set; }
    }
}
