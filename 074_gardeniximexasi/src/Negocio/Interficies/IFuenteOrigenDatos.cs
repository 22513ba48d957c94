/*
 * Contract for a source that reads accounts, entries and entry notes from a file path and detects
 * a file's structure. Failures are reported through an error message and an int-keyed dictionary.
 */
using System.Collections.Generic;
using gardenix.imexasi.Negocio.Enums;

namespace gardenix.imexasi.Negocio.Interficies
{
    public interface IFuenteOrigenDatos
    {
        List<ILineaCuenta> _LoadFicheroCuentas(string tcRutaFichero);
        List<ILineaAsiento> _LoadFicheroAsientos(string tcRutaFichero);
        List<ILineaAsientoObservaciones> _LoadFicheroAsientosObservaciones(string tcRutaFichero);
        TipoFicheroEstructura _TipoFicheroEstructura(string tcRutaFichero, TipoFichero teTipoFichero);
        string _Mensaje_Error { get; set; }
        Dictionary<int, string> _ErroresImportacion { get; set; }
        string _ChecksumAsientos { get; }
    }
}
