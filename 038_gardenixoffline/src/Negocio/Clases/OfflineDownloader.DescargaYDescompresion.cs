/*
 * Fetches the offline configuration package configura_offline.zip into the temp folder, confirms
 * it is there, and checks interchange file names against a fixed pattern. Download_UnZip_File
 * drives the sequence: it attaches the progress handler, makes sure the temp folder exists, calls
 * UnZip_File to fetch the file, then calls ExistsFile to look for it on disk. A missing file is
 * reported through the caller's callback. The static fields are shared by every caller of this
 * class in the process.
 */
namespace gardenix.offline.Negocio.Clases
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using gardenix.offline.DataAccess.Model;
    using gardenix.offline.DataAccess.UnitOfWork;
    using gardenix.offline.Negocio;
    using brinoria.@global;
    using brinoria.@global.DependencyInjection;

    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        internal static string _tablaOld { get; set; } = string.Empty;
        internal static string _ejercicioActual { get; set; } = string.Empty;
        internal static string _ejercicioNew { get; set; } = string.Empty;
        internal static System.Data.DataTable _dtStockLotesOffline = new System.Data.DataTable();
        internal static OfflineInfoConfig ficheroInfoConfig = null;
        internal static bool conCargaInicial = false;
        internal static bool conDatosStock = false;
        internal static bool Download_UnZip_File(clsOfflineUtils.ReportProgress progressReporter, Action<string> callback)
        {
            bool _ResultOk = true;
            // Removing the handler before adding it keeps exactly one subscription, even when this
            // method runs repeatedly.
            _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;
            _Mostrar_Progreso_Async += OfflineDownloader__Mostrar_Progreso_Async;

            _cTempFolderName = string.Empty;
            if (!Directory.Exists(TempFolderName))
            {
                Directory.CreateDirectory(TempFolderName);
            }
            string sFileName = "configura_offline.zip";
            // The fetch result is kept, but the on-disk check below is tested first: a missing
            // file returns false whatever the fetch reported.
            _ResultOk = UnZip_File(sFileName);
            if (!ExistsFile(TempFolderName, sFileName, callback))
            {
                return false;
            }
            //Nos desconectamos del evento puesto que no termina hasta que no termina la Task asincrona
            _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;

            return _ResultOk;
        }

        private static bool UnZip_File(string cFile)
        {
            var navisionMigrationRepo = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>().Log_comoffRepository;
            // Only the boolean from Descargar_Fichero matters here; the file name is passed
            // unchanged, with TempFolderName as the target folder.
            if (!UploadManager.Descargar_Fichero(TempFolderName, cFile, "", 0, false))
            {
                return (false);
            }
            return (true);
        }
        private static bool ExistsFile(string path, string fileName, Action<string> callback)
        {
            if (!File.Exists(Path.Combine(path, fileName)))
            {
                if (callback != null)
                    callback("No se ha encontrado el fichero de configuración en el FTP o OneDrive configurado." +
                             "Revise que haya configurado correctamente los datos de conexión o bien asegurese que se ha realizado una Carga inicial o Envío de datos desde la Central.");
                return false;
            }
            return true;
        }
        /**
         * Returns if the filename interchange file name selected has the structure expected
         */
        internal static bool ValidarPatronNombreArchivo(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) return false;
            // Example: 20240115093000_0001_AB1.zip matches. A name with 13 leading digits, a
            // 3-digit middle group or an upper-case .ZIP extension does not, because the match is
            // case-sensitive and anchored at both ends.
            Regex hotRegex = new Regex(@"^\d{14}_\d{4}_[a-zA-Z0-9]{3}\.zip$");//14 dig;1 braja;4 digits;Barra baja;3 alfa numericos
            return hotRegex.IsMatch(fileName);
        }
    }
}
