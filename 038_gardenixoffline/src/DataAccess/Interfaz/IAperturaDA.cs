/*
 * Declares the data access used when opening an ejercicio. It reads index metadata, fetches rows
 * for the previous and current ejercicios, and processes records one key at a time. It also
 * creates, validates and transfers ejercicios.
 */
#region USING
using System.Data;
using brinoria.interficies;
#endregion USING

namespace gardenix.offline.DataAccess.Interfaz
{
    public interface IAperturaDA : IBaseDA
    {
        /// <summary>
        /// tdtIndices is passed by ref, so the implementation can replace the caller's table. The
        /// table it fills has the DataTable type that ProcesarRegistro takes as dtIndices.
        /// </summary>
        bool DbIndicesCampos(string tcNombreBd, ref DataTable tdtIndices);
        
        DataTable AperturaObtenerDatos(string tcTabla, string comunes, string ejerAnt, string ejerAct);

        DataTable AperturaObtenerDatosMantenimientos(string ejerAnt, string ejerAct, string dataBase,
                                                     string tabla, System.Collections.Generic.List<string> claves);

        DataTable AperturaObtenerDatosDocumentos(string ejerAnt, string ejerAct, string dataBase,
                                                 string tcTabla, string comunes);

        /// <summary>
        /// convertirLinea and filtroEjercicio both default to true, so a caller must pass false
        /// explicitly to turn either one off.
        /// </summary>
        bool ProcesarRegistro(string tcEjerOrigen, string tcEjerDestino, string tcClave, string tcTablaGestion, string tcTablaOffline,
                              DataTable dtIndices, bool convertirLinea = true, bool filtroEjercicio = true);

        bool CrearEjercicio(string ejercicioAnterior, string ejercicioActual);
        bool ValidaEjercicio(string ejercicioActual);
        bool TraspasoEjercicio(string ejercicioAnterior, string ejercicioActual);
    }
}
