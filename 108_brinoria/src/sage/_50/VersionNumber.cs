/*
 * Works out version information for the installation. Most members read the Win32 file version of
 * FICHERO_VERSION, either in the application base directory or in the server library folder, and
 * format its parts in several ways. DirectoryNameVersion picks the newest version-named subfolder
 * that contains that file, and it is also used to locate the .inf JSON file holding the publish
 * date. A [RELEASE] config value, cached lazily in _lcSage50VersionReleaseConfig, can replace the
 * installed release when it is higher. A private instance, created only by
 * _ObtenerVersionDelPrograma, takes the highest file version among the prefixed DLLs in the base
 * directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.netvfp;

namespace sage._50
{
    /// <summary>
    /// The private constructor means only _ObtenerVersionDelPrograma creates instances; every other
    /// member is static.
    /// </summary>
    public sealed class VersionNumber
    {
        private const string PREFIJO = "brinoria";

        private const string EXTENSION = ".dll";

        /// <summary>
        /// Used in three ways: as the file whose version is read, as the marker a version folder
        /// must contain, and as the stem of the .inf publish-date file.
        /// </summary>
        private const string FICHERO_VERSION = "sage.50.exe";

        /// <summary>
        /// Set by the constructor to the application base directory and scanned by
        /// ObtenerFicherosParaElCalculo.
        /// </summary>
        private DirectoryInfo directorio;

        /// <summary>
        /// Null means not yet read. VersionReleaseConfig leaves it null when the key is blank or
        /// reading fails, so the config is read again on each access. IsSuperiorVersion sets it to
        /// empty on error, which stops further reads.
        /// </summary>
        private static string _cSage50VersionReleaseConfig
        {
            get
            {
                if (_lcSage50VersionReleaseConfig == null)
                {
                    VersionReleaseConfig();
                }

                return _lcSage50VersionReleaseConfig;
            }
        }

        private VersionNumber()
        {
            EstablecerRutaDelTerminal();
        }

        /// <summary>
        /// Formatted by Sage50Version. A file version of 50.0.3 gives "50.3.0", 1234.5.6 gives
        /// "1234.5.6", and a missing file gives "50.0.0".
        /// </summary>
        public static string _Sage50Version
        {
            get
            {
                return Sage50Version(_ObtenerFileVersionInfo());
            }
        }


        public static string _Sage50ProductVersion
        {
            get
            {
                FileVersionInfo fileVersionInfo = _ObtenerFileVersionInfo();
                if (fileVersionInfo == null)
                    return "";
                return fileVersionInfo.ProductVersion;
            }
        }

        /// <summary>
        /// Takes the text after the last '-' in the product version, title-cased and trimmed. For
        /// example, "50.3.0-beta" gives "Beta". Returns "" when there is no dash or the dash is the
        /// first character.
        /// </summary>
        public static string _Sage50ProductVersionType
        {
            get
            {
                string lcProdVer = _Sage50ProductVersion;
                if (string.IsNullOrWhiteSpace(lcProdVer))
                    return "";

                int positionToCutAt = lcProdVer.LastIndexOf("-");
                if (positionToCutAt < 1)
                    return "";

                string productVersionType = lcProdVer.Substring(positionToCutAt + 1); //a partir de la posicion siguiente a la detectada
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(productVersionType).Trim();
            }
        }

        /// <summary>
        /// Reads the .inf JSON from the newest version folder under wc_pathinicio. Returns empty
        /// when the file is missing or deserializes to null.
        /// </summary>
        public static string _FechaVersion
        {
            get
            {
                string directoryName;
                string filePath;
                VersionJSON versionJSON = null;
                directoryName = Path.Combine(DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim()), string.Format("{0}.inf", FICHERO_VERSION));
                if (File.Exists(directoryName))
                {
                    filePath = directoryName;
                    versionJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<VersionJSON>(File.ReadAllText(filePath));
                }
                if (versionJSON == null)
                {
                    return string.Empty;
                }

                return versionJSON.VersionPublishDate;
            }
        }

        /// <summary>
        /// Uses the configured release only when it is non-blank and the installed release compares
        /// lower. For example, installed 50.3.0 against config 50.4.0 differs in the second part (3
        /// &lt; 4), so "50.4.0" is returned.
        /// </summary>
        public static string _Sage50VersionRelease
        {
            get
            {
                string lcVersionInstalada = Sage50VersionRelease(_ObtenerFileVersionInfo());
                if (!string.IsNullOrWhiteSpace(_cSage50VersionReleaseConfig)
                    && IsSuperiorVersion(lcVersionInstalada))
                    return _cSage50VersionReleaseConfig;
                return lcVersionInstalada;
            }
        }
        /// <summary>
        /// True only when the config value is non-blank, differs from the argument and compares
        /// higher. Any exception during the comparison clears the cached config to empty and
        /// returns false, so later reads report the installed version.
        /// </summary>
        private static bool IsSuperiorVersion(string tcSage50VersionRelease)
        {
            bool lbRetorno = false;

            //Si no es null, está rellena en el config.ini y no es igual a la versión instalada, es que tenemos que comprobar si es superior
            if (!string.IsNullOrWhiteSpace(_cSage50VersionReleaseConfig)
                && _cSage50VersionReleaseConfig != tcSage50VersionRelease)
            {
                try
                {
                    string[] taVersion = null;
                    ParsearTexto(tcSage50VersionRelease, ref taVersion);
                    string[] taVersionFTP = null;
                    ParsearTexto(_cSage50VersionReleaseConfig, ref taVersionFTP);
                    lbRetorno = CompareVersion(taVersion, taVersionFTP);
                }
                catch (Exception)
                {
                    _lcSage50VersionReleaseConfig = string.Empty;
                    return false;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Compares part by part, numerically and in order, and returns true only when the first
        /// array is strictly lower. A later part is read only when all earlier parts are equal, so
        /// an array with fewer than four parts is indexed past its end only in that case, and the
        /// caller catches the resulting exception.
        /// </summary>
        private static bool CompareVersion(string[] taVersion, string[] taVersionFTP)
        {
            if (ConvertNumero(taVersion[0]) < ConvertNumero(taVersionFTP[0])
                || (ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) < ConvertNumero(taVersionFTP[1]))
                || (ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) == ConvertNumero(taVersionFTP[1]) && ConvertNumero(taVersion[2]) < ConvertNumero(taVersionFTP[2]))
                || (ConvertNumero(taVersion[0]) == ConvertNumero(taVersionFTP[0]) && ConvertNumero(taVersion[1]) == ConvertNumero(taVersionFTP[1]) && ConvertNumero(taVersion[2]) == ConvertNumero(taVersionFTP[2])
                                                                           && ConvertNumero(taVersion[3]) < ConvertNumero(taVersionFTP[3])))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Text that is not an integer becomes 0, so "3b" compares as 0.
        /// </summary>
        private static int ConvertNumero(string lcVersion)
        {
            int lnResultado = 0;
            int.TryParse(lcVersion, out lnResultado);
            return lnResultado;

        }

        /// <summary>
        /// The return value reports whether Split ran; a null input leaves the array unchanged.
        /// </summary>
        private static bool ParsearTexto(string tcVersion, ref string[] taVersion)
        {
            try
            {
                taVersion = tcVersion.Split('.');
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Build number as text, or "0" when the file is missing.
        /// </summary>
        public static string _Sage50VersionBuildPart
        {
            get
            {
                FileVersionInfo fileVersionInfo = _ObtenerFileVersionInfo();
                if (fileVersionInfo == null)
                    return "0";
                return Convert.ToString(fileVersionInfo.FileBuildPart).Trim();
            }
        }

        private static decimal ConvertToDecimal(string tcVersion)
        {
            decimal lnDecimal;
            lnDecimal = 0.0M;
            try
            {
                // Removes dots and commas before parsing, so "50.3.1" gives 5031. A parse failure
                // is logged and gives 0.
                lnDecimal = Convert.ToDecimal(tcVersion.Replace(".", "").Replace(",", ""));
            }
            catch (System.Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return lnDecimal;
        }




        /// <summary>
        /// Same formatting as _Sage50Version, applied to the copy in the server library folder.
        /// </summary>
        public static string _Sage50VersionServidor()
        {
            return Sage50Version(_ObtenerFileVersionInfoServidor());
        }

        public static string _Sage50VersionShort
        {
            get
            {
                FileVersionInfo fileVersionInfo = _ObtenerFileVersionInfo();
                if (fileVersionInfo == null)
                    return "0.0"; //Ajustar para quitar excepción cuando no existe ejecutable

                // When the minor part is 0 the build part takes its place, so 50.0.3 gives "50.3".
                return string.Format("{0}.{1}", fileVersionInfo.FileMajorPart, Convert.ToString(fileVersionInfo.FileMinorPart == 0 ? fileVersionInfo.FileBuildPart : fileVersionInfo.FileMinorPart), fileVersionInfo.FileBuildPart);
            }
        }


        public static string _Sage50VersionNumber
        {
            get
            {
                FileVersionInfo fileVersionInfo = _ObtenerFileVersionInfo();
                if (fileVersionInfo == null)
                    return "0";

                // Plain concatenation without a separator, so 50.3 gives "503".
                return Convert.ToString(fileVersionInfo.FileMajorPart.ToString() + fileVersionInfo.FileMinorPart.ToString());
            }
        }

        public static string _Sage50VersionNumberWithBuildAtTwoDigits
        {
            get
            {
                FileVersionInfo fileVersionInfo = _ObtenerFileVersionInfo();
                if (fileVersionInfo == null)
                    return "0";

                // The build part is padded to two digits, so 50.3.7 gives "50307".
                return Convert.ToString(fileVersionInfo.FileMajorPart.ToString() + fileVersionInfo.FileMinorPart.ToString() + fileVersionInfo.FileBuildPart.ToString("D2"));
            }
        }

        public static string _Sage50VersionCompilacion
        {
            get
            {
                // An empty result, such as from a missing file, is not cached, so the file is read
                // again on the next access.
                if (string.IsNullOrEmpty(_cSage50Version))
                {
                    _cSage50Version = _ObtenerVersionFichero();
                }

                return _cSage50Version;
            }
        }

        // Funciones estaticas
        // ==============================================

        // Funcion que calcula la version de la libreria actual de zallavia
        public static string _ObtenerVersionDelPrograma()
        {
            // The constructor captures the base directory before CalcularVersion scans it.
            return new VersionNumber().CalcularVersion();
        }

        // Funcion que obtiene la version desde un fichero dll concreto
        public static string _ObtenerVersionFichero(string tcFichero = FICHERO_VERSION)
        {
            string lcVersion = string.Empty;
            // Looks only in the application base directory and writes progress lines to the
            // console. Returns empty when the file is missing or has no FileVersion.
            var currentExecutableFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString().Trim(), tcFichero);

            Console.WriteLine("Obtener version desde fichero: " + currentExecutableFilePath);

            if (File.Exists(currentExecutableFilePath))
            {
                Console.WriteLine("Existe fichero");

                lcVersion = FileVersionInfo.GetVersionInfo(currentExecutableFilePath).FileVersion;

                Console.WriteLine("Version: " + lcVersion);

                if (lcVersion == null)
                    return "";
            }

            return lcVersion;
        }


        // Función que obtiene la versión desde el fichero especificado de servidor
        public static string _ObtenerVersionFicheroServidor(string tcFichero = FICHERO_VERSION)
        {
            var lcVersion = string.Empty;

            // The newest version folder under the wc_iniservidor path; returns empty when the file
            // is absent there.
            var directoryPath = RutaServidorLibrerias;

            var tcFicheroDestino = Path.Combine(directoryPath, tcFichero);
            if (System.IO.File.Exists(tcFicheroDestino))
            {
                lcVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(tcFicheroDestino).FileVersion;
            }

            return lcVersion;
        }

        // Función que obtiene la versión de zallavia anterior
        public static string _ObtenerVersionAnterior()
        {
            string lcVersion = "";
            DataTable dtVersion = new DataTable();
            // Reads only the first row of the result. version_tm may carry extra text after a
            // space, which is cut off below.
            DB.SQLExec("select version, version_tm from " + DB.SQLDatabase("comunes", "codcom"), ref dtVersion, 0, false);

            if (dtVersion.Rows.Count > 0)
            {
                // Mirar en la tabla de versiones si la version ya existe o no
                lcVersion = Convert.ToString(dtVersion.Rows[0]["version_tm"]).Trim();
                
                // si la versión finaliza con la fecha de compilacion eliminarla.
                if (!string.IsNullOrWhiteSpace(lcVersion) && lcVersion.IndexOf(" ") >= 0)
                {
                    lcVersion = lcVersion.Substring(0, lcVersion.IndexOf(" ")).Trim();
                    // A 9-character value with ".0." at index 2 loses the zero part. For example,
                    // "50.0.3001" becomes "50.3001".
                    if (lcVersion.Length == 9 && lcVersion.Substring(2, 3) == ".0.")
                        lcVersion = lcVersion.Substring(0, 3) + lcVersion.Substring(5, 4);

                }
            }

            FUNCTIONS._DisposeDatatable(dtVersion);

            return lcVersion;

        }

        public static Version _VersionConvert(string tcVersion)
        {
            Version loVersion = null;

            try
            {
                // Returns null and logs the error when the normalized text is not a valid Version.
                loVersion = new Version(_VersionNormalizar(tcVersion));
            }
            catch (System.Exception ex)
            {
                loVersion = null;
                DB.Registrar_Error(new Exception("Error al convertir la versión " + tcVersion + ". Mensaje " + ex.Message));
            }

            return (loVersion);
        }

        public static string _VersionNormalizar(string tcVersion)
        {
            if (string.IsNullOrWhiteSpace(tcVersion))
                return ("0.0.0.0");

            var lcVersion = tcVersion.Split('.');

            while (lcVersion.Length < 4)
            {
                tcVersion += ".0";
                lcVersion = tcVersion.Split('.');
            }

            return (tcVersion);
        }




        private static FileVersionInfo _ObtenerFileVersionInfo(string tcFichero = FICHERO_VERSION)
        {
            // La variable AppDomain del Assembly actual, con el BaseDirectory es la carpeta que contiene el ejecutable
            var currentExecutableFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString().Trim(), tcFichero);
            // Null lets each caller choose its own fallback string.
            if (File.Exists(currentExecutableFilePath) == false)
                return null;
            return FileVersionInfo.GetVersionInfo(currentExecutableFilePath);
        }

        private static string RutaServidorLibrerias => DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim());

        private static FileVersionInfo _ObtenerFileVersionInfoServidor(string tcFichero = FICHERO_VERSION)
        {
            string directoryPath = RutaServidorLibrerias;
            var currentServerExecutableFilePath = Path.Combine(directoryPath, tcFichero);
            if (File.Exists(currentServerExecutableFilePath) == false)
                return null;
            return FileVersionInfo.GetVersionInfo(currentServerExecutableFilePath);
        }

        private static string Sage50Version(FileVersionInfo toFileVersion)
        {
            // When the minor part is 0 it swaps places with the build part; otherwise the order is
            // major.minor.build.
            if (toFileVersion == null)
                return "50.0.0";

            var lcSubVersion1 = "";
            var lcSubVersion2 = "";

            if (toFileVersion.FileMinorPart != 0)
            {
                lcSubVersion1 = Convert.ToString(toFileVersion.FileMinorPart);
                lcSubVersion2 = Convert.ToString(toFileVersion.FileBuildPart);
            }
            else
            {
                lcSubVersion1 = Convert.ToString(toFileVersion.FileBuildPart);
                lcSubVersion2 = Convert.ToString(toFileVersion.FileMinorPart);
            }

            return string.Format("{0}.{1}.{2}", toFileVersion.FileMajorPart, lcSubVersion1, lcSubVersion2);
        }


        private static string Sage50VersionRelease(FileVersionInfo toFileVersion)
        {
            // Unlike Sage50Version, the parts are never swapped, so 50.0.3 stays "50.0.3".
            if (toFileVersion == null)
                return "50.0.0";

            var lcSubVersion1 = "";
            var lcSubVersion2 = "";

            lcSubVersion1 = Convert.ToString(toFileVersion.FileMinorPart);
            lcSubVersion2 = Convert.ToString(toFileVersion.FileBuildPart);

            return string.Format("{0}.{1}.{2}", toFileVersion.FileMajorPart, lcSubVersion1, lcSubVersion2);
        }

        private void EstablecerRutaDelTerminal()
        {
            try
            {
                directorio = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            }
            catch (Exception Ex)
            {
                DB.Registrar_Error(Ex);
                // The exception is logged and rethrown, so the constructor fails with it.
                throw;
            }
        }

        private static void VersionReleaseConfig()
        {
            try
            {
                // A blank value is not stored, which keeps the cache null.
                string lcSage50VersionRelease = Convert.ToString(FUNCTIONS.LeerConfigIni("[RELEASE]", "", "")).Trim();
                if (!string.IsNullOrWhiteSpace(lcSage50VersionRelease))
                    _lcSage50VersionReleaseConfig = lcSage50VersionRelease;
            }
            catch (Exception exception)
            {
                DB.Registrar_Error(exception);
            }
        }
        // Funciones no estaticas
        // ==============================================

        private IEnumerable<FileInfo> ObtenerFicherosParaElCalculo()
        {
            try
            {
                // Where is deferred: GetFiles runs inside this try, but the filtering runs later
                // when the caller enumerates.
                return directorio.GetFiles().Where(cumpleCriterioSeleccion);
            }
            catch (Exception excepcion)
            {
                DB.Registrar_Error(excepcion);
                throw;
            }
        }

        /// <summary>
        /// A case-insensitive match on the "brinoria" prefix and the ".dll" extension.
        /// </summary>
        private bool cumpleCriterioSeleccion(FileInfo toFileInfo)
        {
            var lbCumpleInicioPrefijo = toFileInfo.Name.ToLower().StartsWith(PREFIJO);
            var lbCumpleExtension = toFileInfo.Extension.ToLower().CompareTo(EXTENSION) == 0;

            // Both the name and the extension are lower-cased, so matching ignores case.
            return lbCumpleInicioPrefijo & lbCumpleExtension;
        }

        /// <summary>
        /// Gives the highest file version among the brinoria*.dll files. With no such files it gives
        /// wc_versionexe followed by " [*]". A DLL whose FileVersion is null or not parseable makes
        /// new Version throw.
        /// </summary>
        private string CalcularVersion()
        {
            // The fallback is wc_versionexe with " [*]" appended, used when no matching DLL
            // exists.
            var laVersiones = EW_GLOBAL._GetVariable("wc_versionexe").ToString() + " [*]";
            IEnumerable<FileInfo> laFicheros = ObtenerFicherosParaElCalculo();

            if (laFicheros.Any())
            {
                // Orders by major, minor, build and revision, descending, and returns the highest
                // Version as text.
                laVersiones = laFicheros.Select(f => ToVersion(f))
                                        .OrderByDescending(v => v.Major)
                                        .ThenByDescending(v => v.Minor)
                                        .ThenByDescending(v => v.Build)
                                        .ThenByDescending(v => v.Revision).First().ToString();
            }

            return laVersiones;
        }

        private FileVersionInfo ToFileVersionInfo(FileInfo toFileInfo)
        {
            return FileVersionInfo.GetVersionInfo(toFileInfo.FullName);
        }

        private Version ToVersion(FileInfo toFileInfo)
        {
            return ToVersion(FileVersionInfo.GetVersionInfo(toFileInfo.FullName));
        }

        private Version ToVersion(FileVersionInfo toFileVersionInfo)
        {
            return new Version(toFileVersionInfo.FileVersion);
        }


        /// <summary>
        /// First looks for subfolders named like 1234.5.67, then falls back to names like
        /// 50.1234.56. Candidates are ordered descending by _ConvertVersionToNumber of the name,
        /// and only those containing FICHERO_VERSION qualify. When neither pattern yields a folder,
        /// the name "librerias" is returned.
        /// </summary>
        public static string DirectoryNameVersion(string path)
        {
            var lcVersion = "";

            var tcDirs = Directory.GetDirectories(path, "*.*");
            if (tcDirs.Length > 0)
            {
                //Ordenar por versión y buscar la primera carpeta que cumpla formato correcto
                lcVersion = tcDirs.Select(lcDirName => new DirectoryInfo(lcDirName))
                    .OrderByDescending(x => FUNCTIONS._ConvertVersionToNumber(x.Name))
                    .ToList()
                    .Where(loDir => Regex.IsMatch(loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$") &&
                        File.Exists(Path.Combine(loDir.FullName, FICHERO_VERSION)))
                    .Select(loDir => loDir.Name).FirstOrDefault();
            }

            //Control de nuevo formato
            if (string.IsNullOrEmpty(lcVersion))
            {
                // The second naming pattern is searched only when the first finds no qualifying
                // folder.
                tcDirs = Directory.GetDirectories(path, "50.*");
                if (tcDirs.Length > 0)
                {
                    //Ordenar por versión y buscar la primera carpeta que cumpla formato correcto
                    lcVersion = tcDirs.Select(lcDirName => new DirectoryInfo(lcDirName))
                    .OrderByDescending(x => FUNCTIONS._ConvertVersionToNumber(x.Name))
                    .ToList()
                    .Where(loDir => Regex.IsMatch(loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$") &&
                        File.Exists(Path.Combine(loDir.FullName, FICHERO_VERSION)))
                    .Select(loDir => loDir.Name).FirstOrDefault();
                }
            }

            if (string.IsNullOrEmpty(lcVersion))
            {
                lcVersion = "librerias";
            }

            return lcVersion;
        }

        public static string DirectoryFullNameVersion(string path)
        {
            return Path.Combine(path, DirectoryNameVersion(path));
        }
        public static string _ObtenerFechaVersion(string tcPath)
        {
            string directoryName;
            string filePath;
            VersionJSON versionJSON = null;
            // Falls back to wc_pathinicio when tcPath is blank or does not exist; after that it
            // behaves like _FechaVersion.
            tcPath = !string.IsNullOrWhiteSpace(tcPath) && Directory.Exists(tcPath) ? tcPath : Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim();
            directoryName = Path.Combine(DirectoryFullNameVersion(tcPath), string.Format("{0}.inf", FICHERO_VERSION));
            if (File.Exists(directoryName))
            {
                filePath = directoryName;
                versionJSON = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<VersionJSON>(File.ReadAllText(filePath));
            }
            if (versionJSON == null)
            {
                return string.Empty;
            }

            return versionJSON.VersionPublishDate;
        }

        /// <summary>
        /// Cache for _Sage50VersionCompilacion; empty means not yet found.
        /// </summary>
        private static string _cSage50Version = "";
        private static string _lcSage50VersionReleaseConfig = null;

    }
}
