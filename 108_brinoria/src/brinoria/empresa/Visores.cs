/*
 * Keeps locally installed visor packages in line with the versions published remotely. It reads a
 * JSON configuration through FUNCTIONS._GetConfigFTP and the stored rows through IVisoresDA, then
 * merges both into _Visores, marking an entry selected when its recorded version differs from the
 * remote version.ini. An update run walks the selected entries one at a time. For each, it
 * downloads the remote version.ini and, when needed, the zip package from blob storage or FTP into
 * a temp folder, unzips and copies it into the destination folders, optionally runs an installer
 * in the terminal folder, and stores the new version. The current item travels between the private
 * helpers in shared fields (_oVisorActua, _oVisorTablaActua, _cCarpetaTemp), so calls on one
 * instance must run one after another. Every step is appended to a log file, and some steps also
 * raise _Mostrar_Progreso_Async.
 */
using sage._50;
using sage._50.Clases;
using brinoria.db;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.functions;
using brinoria.global;
using Sage.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace brinoria.empresa
{

    public class Visores
    {
        #region _DECLARACIONES
        /// <summary>
        /// Set once in the constructor. When true, the PRE server entry and the VisoresPre list are
        /// used instead of the production ones.
        /// </summary>
        private bool _lVisorPruebas;
        /// <summary>
        /// Chosen lazily by the first GuardarLog call, so all messages of one instance go to a
        /// single file named after the time of that first write.
        /// </summary>
        private string _FileLog = string.Empty;
        private string lcNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        private string _cCarpetaTemp = string.Empty;
        /// <summary>
        /// Key passed to FUNCTIONS._GetConfigFTP to obtain the JSON visor configuration.
        /// </summary>
        private readonly string _IdUrl = "8";
        /// <summary>
        /// Cleared by _ActualizarVisores and set by any step that logs an error, so an empty value
        /// after a run means no step reported failure.
        /// </summary>
        private string _ErrorMessage = string.Empty;
        /// <summary>
        /// Name of the ini file holding the [VERSION] and [FECHA] keys, both remotely next to each
        /// package and locally in each destination folder.
        /// </summary>
        private readonly string _FicheroVersion = "version.ini";
        /// <summary>
        /// Stamped once at the start of each update run, so every visor updated in that run gets
        /// the same date in the database and in its ini file.
        /// </summary>
        private DateTime _FechaActualizacion = DateTime.MinValue;
        /// <summary>
        /// Rebuilt from the database on every _Load; _sel marks entries pending update and
        /// _actualizado marks entries changed during the current run.
        /// </summary>
        public List<VisorTabla> _Visores = new List<VisorTabla>();
        private string _ComunesPripal = string.Empty;
        private string _RutaTerminal = string.Empty;
        /// <summary>
        /// Dotted executable version from wc_versionexe; its first three parts form the version
        /// folder used in blob storage paths.
        /// </summary>
        private string _cVersionExe = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
        /// <summary>
        /// Progress counters; GuardarLog increments _Step whenever it is asked to report progress.
        /// </summary>
        private int _StepTotal;
        private int _Step;
        private VisorJson _oVisoresConfig;
        private VisorServer _oVisorServer;
        /// <summary>
        /// Config entry and table row of the visor being processed; set by ObtenerVersionFTP and
        /// ActualizarVisoresSel and read by all download, copy and install helpers.
        /// </summary>
        private VisorId _oVisorActua;
        private VisorTabla _oVisorTablaActua;
        private AddonConfigDTO _oConnectionConfigDTO;
        private string[] _cVersionExeList;
        private string _cCarpetaVersFTP = string.Empty;
        /// <summary>
        /// Created only after a successful config parse; when it reports an Azure connection,
        /// downloads use blob storage, otherwise FTP.
        /// </summary>
        private AddonConnection _Connection;
        private IVisoresDA accesoDatos;
        /// <summary>
        /// The DefaultValue text is the id matched against table rows and config ids, for example
        /// SEPA yields "SEPA". GetTipoVisor instead parses rows by member name.
        /// </summary>
        public enum TipoVisor
        {
            [Description("ninguno"), DefaultValue("")] Ninguno = 0,
            [Description("SII"), DefaultValue("SII")] SII = 1,
            [Description("EFactura"), DefaultValue("EFactura")] EFactura = 2,
            [Description("Babel"), DefaultValue("Babel")] Babel = 3,
            [Description("Sepa"), DefaultValue("SEPA")] SEPA = 4,
        }

        /// <summary>
        /// DefaultValue is the key read from or written to version.ini, "[VERSION]" or "[FECHA]".
        /// </summary>
        public enum TipoEtiqueta
        {
            [Description("version"), DefaultValue("[VERSION]")] Version = 1,
            [Description("fecha"), DefaultValue("[FECHA]")] Fecha = 2
        }
        #endregion _DECLARACIONES

        /// <summary>
        /// The first read triggers the remote fetch. If the fetch returns nothing the field stays
        /// null, so the next read tries again.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private VisorJson _VisoresConfig
        {
            get
            {
                if (_oVisoresConfig == null)
                {
                    ObtenerConfigJson();
                }

                return _oVisoresConfig;
            }
        }

        /// <summary>
        /// Reads _oVisoresConfig directly, so it is only reached after the configuration is loaded,
        /// as on the path from ObtenerConfigJson through DescargarFicheroFTP. The chosen entry is
        /// cached, and a null entry is re-evaluated on the next read.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private VisorServer _VisorServer
        {
            get
            {
                if (_oVisorServer == null)
                {
                    _oVisorServer = _lVisorPruebas ? _oVisoresConfig.UrlPre : _oVisoresConfig.UrlPro;
                }

                return _oVisorServer;
            }
        }

        [ExcludeFromCodeCoverage]
        private AddonConfigDTO oConnectionConfigDTO
        {
            get { return _oConnectionConfigDTO; }
            set { _oConnectionConfigDTO = value; }
        }


        /// <summary>
        /// Splits the executable version on first use and caches the parts.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private String[] _VersionExeList
        {
            get
            {
                if (_cVersionExeList == null)
                {
                    GetVersionExeList();
                }

                return _cVersionExeList;
            }
        }

        [ExcludeFromCodeCoverage]
        private String _CarpetaVersionFTP
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cCarpetaVersFTP))
                {
                    _cCarpetaVersFTP = GetFolderFTPVersion(3);
                }

                return _cCarpetaVersFTP;

            }
        }


        /// <summary>
        /// Raised only through ActualizarProgreso, when GuardarLog is called with tlActuaProgres
        /// set; handlers run synchronously on the updating thread.
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;
        protected internal delegate void _Mostrar_Progreso(VisorProgres toProgres);
        [ExcludeFromCodeCoverage]
        public Visores() : this(new VisoresDA())
        {
        }
        /// <summary>
        /// Only reads local settings; nothing remote is fetched until _Load or an update needs the
        /// configuration.
        /// </summary>
        internal Visores(IVisoresDA dataAccess)
        {
            accesoDatos = dataAccess;
            // Only "SI", after trimming and upper-casing, enables PRE mode; any other value,
            // including an empty one, means production.
            _lVisorPruebas = Convert.ToString(FUNCTIONS.LeerConfigIni("[VISOR_PRUEBAS]", "", "")).Trim().ToUpper() == "SI";
            _ComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
        }


        /// <summary>
        /// Reloads the table rows and, for every configured visor, seeds an empty destination,
        /// reads the local version.ini and merges it into _Visores. Rows without a config entry
        /// keep their stored state. For example, local "1.2" against remote "1.3" is selected,
        /// while "1.3" against " 1.3 " is not, because Comparar trims.
        /// </summary>
        public void _Load()
        {
            CargarVisoresTabla();
            // When the configuration could not be fetched or parsed, _Visores holds only the
            // database rows.
            if (_VisoresConfig?.Visores == null)
            {
                return;
            }

            foreach (VisorId loVisor in _VisoresConfig.Visores)
            {
                // Must run before the version is read, so a freshly seeded version.ini is what
                // gets compared.
                CrearEstructuraVisor(loVisor);
                var lcVersion = ObtenerVersionLocal(loVisor);
                var oVisorTabla = _Visores.AsEnumerable().Where(x => Comparar(x._id, loVisor.Id)).FirstOrDefault();
                if (oVisorTabla == null)
                {
                    // The install date is read from the ini only for visores that have no database
                    // row yet.
                    var lcFecha = ObtenerVersionLocal(loVisor, TipoEtiqueta.Fecha);
                    _Visores.Add(new VisorTabla(loVisor.Id, loVisor.Nombre, ConvertirFecha(lcFecha), lcVersion, loVisor.Version, !Comparar(lcVersion, loVisor.Version)));
                }
                else
                {
                    // A stored database version wins over the local ini; the ini value is used
                    // only when the row has none.
                    oVisorTabla._version = !String.IsNullOrWhiteSpace(oVisorTabla._version) ? oVisorTabla._version : lcVersion;
                    oVisorTabla._nombre = loVisor.Nombre;
                    oVisorTabla._versionActua = loVisor.Version;
                    // Selection compares the kept version with the remote one, so a row whose
                    // stored version differs is selected even if the ini already matches.
                    oVisorTabla._sel = !Comparar(oVisorTabla._version, loVisor.Version);
                }
            }

        }


        /// <summary>
        /// Ninguno returns at once without loading anything. Otherwise it reloads, clears every
        /// selection, selects only the row whose id equals the enum's DefaultValue and updates it.
        /// The result is true on every path, so the update outcome shows only in the log.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _ComprobarVisor(TipoVisor teTipoVisor)
        {
            if (teTipoVisor == TipoVisor.Ninguno)
            {
                return true;
            }

            // Desactivamos todos los visores
            string lcId = GetEnumDefaultValue(teTipoVisor);
            _Load();
            _Visores.AsEnumerable().ToList().ForEach(s => s._sel = false);
            // If no row matches the id, nothing is updated.
            var oVisorTabla = _Visores.AsEnumerable().Where(x => Comparar(x._id, lcId)).FirstOrDefault();
            if (oVisorTabla != null)
            {
                oVisorTabla._sel = true;
                ActualizarVisoresSel();
            }
            return true;
        }
        /// <summary>
        /// Loads only when the list is empty, so selections already made on _Visores are kept. A
        /// non-empty tcRutaTerminal replaces wc_pathinicio as the terminal root used by
        /// FormatearRuta. Returns true when no step set _ErrorMessage.
        /// </summary>
        public bool _ActualizarVisores(string tcRutaTerminal = "")
        {
            _ErrorMessage = string.Empty;
            if (_Visores == null || _Visores.Count == 0) _Load();
            _RutaTerminal = tcRutaTerminal;
            ActualizarVisoresSel();
            return string.IsNullOrWhiteSpace(_ErrorMessage);
        }

        /// <summary>
        /// Maps every selected row to its enum; ids that are not enum names still appear, as
        /// Ninguno.
        /// </summary>
        public List<TipoVisor> _ObtenerVisoresDesactualizados()
        {
            if (_Visores == null || _Visores.Count == 0) _Load();
            List<TipoVisor> oList = new List<TipoVisor>();
            foreach (VisorTabla oVisordesact in _Visores.AsEnumerable().Where(x => x._sel).ToList())
            {
                oList.Add(GetTipoVisor(oVisordesact));
            }

            return oList;
        }

        private TipoVisor GetTipoVisor(VisorTabla toVisorTabla)
        {
            TipoVisor eReturn = TipoVisor.Ninguno;

            try
            {
                // Enum.Parse matches member names case-sensitively and also accepts numeric text:
                // "SII" gives SII, "Sepa" throws and is caught, and "0" parses but fails the > 0
                // check, so both end as Ninguno.
                int lnTipoVisor = (int)Enum.Parse(typeof(TipoVisor), toVisorTabla._id);
                if (lnTipoVisor > 0)
                {
                    eReturn = (TipoVisor)lnTipoVisor;
                }
            }
            catch
            {
                //No es un visor
            }

            return eReturn;
        }

        #region PRIVADOS
        /// <summary>
        /// Fills _oVisoresConfig from the remote JSON, applies Babel filtering and PRE selection,
        /// builds the blob connection, and asks for each visor's remote version, which means one
        /// version.ini download per visor at load time.
        /// </summary>
        private void ObtenerConfigJson()
        {
            string datos = FUNCTIONS._GetConfigFTP(_IdUrl);

            // Leaves the field null so the lazy getter retries on its next read.
            if (string.IsNullOrWhiteSpace(datos))
            {
                return;
            }

            // Assigned before parsing so a failed parse still leaves a non-null object, and the
            // getter does not fetch again for this instance.
            _oVisoresConfig = new VisorJson();
            try
            {
                _oVisoresConfig = new JavaScriptSerializer().Deserialize<VisorJson>(datos);
                //Si el production babel no quitamos esa función.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_showbabel")))
                {
                    _oVisoresConfig.VisoresPre = _oVisoresConfig.VisoresPre?.Where(x => x.Id != "Babel").ToList();
                    _oVisoresConfig.Visores = _oVisoresConfig.Visores.Where(x => x.Id != "Babel").ToList();
                }
            }
            catch (Exception e)
            {
                // Parse failures are recorded through the data access layer and not rethrown.
                accesoDatos.RegistrarErrorVisor(new Exception("Consulta visores " + e.Message));
            }

            if (_oVisoresConfig != null && _oVisoresConfig.Visores != null)
            {
                // Must precede the per-visor version lookup so DescargarFichero can already choose
                // blob storage.
                ConfigAzure();
                // The PRE list replaces the main list only in PRE mode and only when the config
                // provides it.
                if (_lVisorPruebas && _oVisoresConfig.VisoresPre != null)
                {
                    _oVisoresConfig.Visores = _oVisoresConfig.VisoresPre;
                }

                foreach (VisorId oVisorTmp in _oVisoresConfig.Visores)
                {
                    // Splits RutaFile into name and folder: "/visores/sii/sii.zip" gives
                    // FicheroFtp "sii.zip" and CarpetaFtp "/visores/sii/". Replace removes every
                    // occurrence of the name, not only the trailing one.
                    oVisorTmp.FicheroFtp = Path.GetFileName(oVisorTmp.RutaFile);
                    oVisorTmp.CarpetaFtp = oVisorTmp.RutaFile.Replace(oVisorTmp.FicheroFtp, "");
                    // Uses its own temp folder, which ObtenerVersionFTP deletes afterwards; an
                    // empty result means the remote version.ini could not be read.
                    oVisorTmp.Version = ObtenerVersionFTP(oVisorTmp);
                }
            }

        }

        [ExcludeFromCodeCoverage]
        private void ConfigAzure()
        {
            // Copies the blob settings from the JSON. Both folder fields receive the same _Folder
            // value.
            _oConnectionConfigDTO = new AddonConfigDTO();
            _oConnectionConfigDTO._Url = _oVisoresConfig._Url;
            _oConnectionConfigDTO._ClientId = _oVisoresConfig._ClientId;
            _oConnectionConfigDTO._ClientSecret = _oVisoresConfig._ClientSecret;
            _oConnectionConfigDTO._ContainerName = _oVisoresConfig._ContainerName;
            _oConnectionConfigDTO._InitialPath = _oVisoresConfig._InitialPath;
            _oConnectionConfigDTO._TenantId = _oVisoresConfig._TenantId;
            _oConnectionConfigDTO._CarpetaPRE = _oVisoresConfig._Folder;
            _oConnectionConfigDTO._Carpeta = _oVisoresConfig._Folder;

            CreateConnection();
        }

        /// <summary>
        /// Updates the selected rows in list order. The progress total allows five steps per visor
        /// and each visor starts at lnVisor * 4; with two selected, the total is 10 and the second
        /// visor starts at step 4.
        /// </summary>
        private void ActualizarVisoresSel()
        {
            int lnVisor = 0;
            _FechaActualizacion = DateTime.Now;

            GuardarLog("Inicio actualización visores...");
            if (_lVisorPruebas)
            {
                GuardarLog("Activado configuración PRE");
            }

            // Reset first so that, after the run, _actualizado reflects only this run.
            _Visores.AsEnumerable().ToList().ForEach(s => s._actualizado = false);
            // Snapshot taken before iterating, because ActualizarInformacion clears _sel on rows
            // while the loop runs.
            var oVisoresSel = _Visores.AsEnumerable().Where(x => x._sel).ToList();
            _StepTotal = oVisoresSel.Count() * 5;
            _Step = 0;
            foreach (VisorTabla oVisorTabla in oVisoresSel)
            {
                _oVisorTablaActua = oVisorTabla;
                _Step = lnVisor * 4;
                GuardarLog("Actualizando visor " + oVisorTabla._id.Trim() + "...", false, true);
                ActualizarVisorTabla();
                lnVisor += 1;
            }
        }

        /// <summary>
        /// Replaces _Visores with one VisorTabla per row; a null or empty table leaves an empty
        /// list. The table is disposed afterwards in either case.
        /// </summary>
        private void CargarVisoresTabla()
        {
            DataTable oDataTable = new DataTable();
            _Visores = new List<VisorTabla>();

            oDataTable = accesoDatos.CargarVisoresTabla(_ComunesPripal);

            if (oDataTable != null && oDataTable.Rows.Count > 0)
            {
                foreach (DataRow oDataRow in oDataTable.Rows)
                {
                    _Visores.Add(new VisorTabla(oDataRow));
                }

            }

            FUNCTIONS._DisposeDatatable(oDataTable);
        }

        [ExcludeFromCodeCoverage]
        private void ActualizarVisorTabla()
        {
            string lcVersionFtp = string.Empty;
            // Matches ids trimmed and case-insensitively; a row without a config entry is skipped
            // and left selected.
            _oVisorActua = _VisoresConfig.Visores.AsEnumerable().Where(x => string.Compare(x.Id.Trim(), _oVisorTablaActua._id.Trim(), true) == 0).FirstOrDefault();
            if (_oVisorActua == null)
            {
                return;
            }
            // One temp folder holds both version.ini and the package; it is removed when the visor
            // is done.
            _cCarpetaTemp = FUNCTIONS._CrearCarpetaTemp();
            // Passing the folder tells ObtenerVersionFTP not to delete it, because the downloaded
            // version.ini is needed later by CopiarFicheroVersion.
            lcVersionFtp = ObtenerVersionFTP(_oVisorActua, _cCarpetaTemp);
            GuardarLog("Versión FTP : " + lcVersionFtp + ", versión local: " + _oVisorTablaActua._version);

            // Descargamos los ficheros en una carpeta temporal y copiamos el visor en el destino indicado
            if (!Comparar(lcVersionFtp, _oVisorTablaActua._version))
            {
                // A failed version.ini download gives an empty remote version, which differs from
                // any non-blank local one, so the package download is attempted anyway.
                GuardarLog("Descargando visor " + _oVisorActua.Id.Trim() + "...", false, true);
                string lcFicheroVisor = string.Empty;
                // The database record and _actualizado change only when the package download and
                // every copy and install step succeed; otherwise the row stays selected.
                if (DescargarFichero(_oVisorActua.FicheroFtp, ref lcFicheroVisor) && ActualizarVisor(lcFicheroVisor, _cCarpetaTemp))
                {
                    ActualizarInformacion(lcVersionFtp);
                    _oVisorTablaActua._actualizado = true;
                }
            }
            else
            {
                // Versions already match, so only the installer step runs; it acts only when the
                // terminal copy lags behind the server copy.
                InstalarVisor();
            }

            // Eliminamos la carpeta temporal
            FUNCTIONS._EliminarCarpeta(_cCarpetaTemp);
        }

        /// <summary>
        /// Sets _oVisorActua and _cCarpetaTemp as a side effect, which the download helpers read.
        /// Returns an empty string when version.ini cannot be downloaded.
        /// </summary>
        private string ObtenerVersionFTP(VisorId toVisor, string tcCarpetaTemp = "")
        {
            _oVisorActua = toVisor;
            string lcVersionFtp = string.Empty;
            string lcFicheroVisor = string.Empty;
            if (string.IsNullOrWhiteSpace(tcCarpetaTemp))
            {
                _cCarpetaTemp = FUNCTIONS._CrearCarpetaTemp();
            }
            else
            {
                _cCarpetaTemp = tcCarpetaTemp;
            }

            if (DescargarFichero(_FicheroVersion, ref lcFicheroVisor))
            {
                lcVersionFtp = ObtenerVersionFichero(_cCarpetaTemp, TipoEtiqueta.Version, lcFicheroVisor);
            }
            // Removes the temp folder only when it was created here; a folder supplied by the
            // caller stays for the caller to delete.
            if (string.IsNullOrWhiteSpace(tcCarpetaTemp))
            {
                // Eliminamos la carpeta temporal
                FUNCTIONS._EliminarCarpeta(_cCarpetaTemp);
            }
            return lcVersionFtp;
        }

        /// <summary>
        /// Uses blob storage when an Azure connection exists, otherwise FTP; both write into
        /// _cCarpetaTemp and return the local path through the ref parameter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool DescargarFichero(string tcFile, ref string tcFicheroVisor)
        {

            if (_Connection != null && _Connection.IsAzureConnection())
            {
                return DescargarFicheroAzure(tcFile, ref tcFicheroVisor);
            }
            else
            {
                return DescargarFicheroFTP(tcFile, ref tcFicheroVisor);
            }
        }

        [ExcludeFromCodeCoverage]
        private bool DescargarFicheroAzure(string tcFile, ref string tcFileAddon)
        {
            // The local copy keeps the requested name, while the blob path below uses it
            // lower-cased.
            string lcFicheroDestino = Path.Combine(_cCarpetaTemp, tcFile);
            // Slashes are trimmed so the segment is not rooted; a rooted segment would make
            // Path.Combine drop the segments before it.
            string lcOrigen = _oVisorActua.CarpetaFtp.Trim(new char[] { '/' });
            // With InitialPath "base", version folder "5.2.1", Folder "visores", CarpetaFtp
            // "/sii/" and file "Version.ini", the source is "base/5.2.1/visores/sii/version.ini".
            string lcSource = Path.Combine(_Connection.InitialPath, _CarpetaVersionFTP, _Connection.Folder, lcOrigen, tcFile.ToLower()).Replace("\\", "/");

            GuardarLog($"Inicio descarga fichero del visor {_oVisorActua.Id} del blob storage: {_Connection.Server} archivo: {lcSource}");

            try
            {

                var azDownload = new Sage.Azure.Storage.Blobs.Downloader(
                                                    new Uri(_Connection.Server),
                                                    _Connection.ContainerName,
                                                    _Connection.TenantId,
                                                    _Connection.ClientId,
                                                    _Connection.ClientSecret);
                // Blocks until the asynchronous download finishes, so the update stays sequential.
                azDownload.DownloadAsync(lcSource, lcFicheroDestino).GetAwaiter().GetResult();

            }
            catch (Exception ex)
            {
                // Logging as an error also replaces _ErrorMessage, so _ActualizarVisores reports
                // failure.
                var message = $"Se ha producido un error en la descarga del visor {_oVisorActua.Id} ({ex.Message}).";
                GuardarLog(message, true);
                tcFileAddon = "";
                return false;
            }

            GuardarLog("Finalizada la descarga del fichero del visor " + _oVisorActua.Id);

            tcFileAddon = lcFicheroDestino;
            return true;
        }


        private bool DescargarFicheroFTP(string tcFile, ref string tcFicheroVisor)
        {
            // Cleared first so every failure path returns an empty path.
            tcFicheroVisor = "";
            string lcFicheroVisor = "";
            GuardarLog("Descargando fichero " + tcFile);
            if (_VisorServer == null)
            {
                _ErrorMessage = "No existe el servidor de datos.";
                GuardarLog(_ErrorMessage, true);
                return false;
            }

            // Creamos la ruta completa del fichero descargado
            string lcUriFichero = _VisorServer._Server + _oVisorActua.CarpetaFtp + tcFile;

            try
            {
                // Descargamos los ficheros desde el servidor al temp
                WebClient req = new WebClient();
                // User and password come from the server entry selected for PRE or production.
                req.Credentials = new NetworkCredential(_VisorServer._User, _VisorServer._Password);
                lcFicheroVisor = Path.Combine(_cCarpetaTemp, tcFile);
                req.DownloadFile(lcUriFichero, lcFicheroVisor);
                req.Dispose();
            }
            catch (Exception oEx)
            {
                _ErrorMessage = "Se ha producido un error en la descarga del fichero." + oEx.Message;
                GuardarLog(_ErrorMessage, true);
                return false;
            }

            // Checked after the download, so the method succeeds only when the file is actually on
            // disk.
            if (!File.Exists(lcFicheroVisor))
            {
                _ErrorMessage = "No se encuentra el fichero descargado.";
                GuardarLog(_ErrorMessage, true);
                return false;
            }
            tcFicheroVisor = lcFicheroVisor;
            GuardarLog("Fichero descargado: " + tcFicheroVisor);
            return true;
        }

        /// <summary>
        /// Unzips into a "zip" subfolder of the temp folder, then copies version.ini, the files to
        /// the server destination, the library copies and finally the installer. The &amp;&amp;
        /// chain stops at the first failing step; the version.ini copy result does not stop it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ActualizarVisor(string tcFicheroZip, string tcCarpeta)
        {
            GuardarLog("Descomprimiendo visor " + _oVisorActua.Id.Trim() + "...", false, true);
            string lcCarpetaDescomprimir = Path.Combine(tcCarpeta, "zip");

            if (!DescomprimirVisor(tcFicheroZip, lcCarpetaDescomprimir))
            {
                return false;
            }

            CopiarFicheroVersion(tcCarpeta);

            GuardarLog("Copiando ficheros del visor " + _oVisorActua.Id.Trim() + "...", false, true);
            return CopiarCarpeta(lcCarpetaDescomprimir, FormatearRuta(_oVisorActua.Destino), true) && CopiarEnLibrerias(lcCarpetaDescomprimir) && InstalarVisor();
        }

        /// <summary>
        /// Updates the in-memory row before persisting, so a failed database write is only logged,
        /// as an info line, and the row already shows the new version and is deselected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ActualizarInformacion(string tcVersionFtp)
        {
            _oVisorTablaActua._version = tcVersionFtp;
            _oVisorTablaActua._fechaUlt = _FechaActualizacion;
            _oVisorTablaActua._sel = false;

            string message = string.Empty;
            if (!accesoDatos.ActualizarInformacionVisor(_ComunesPripal, _oVisorActua, tcVersionFtp, _FechaActualizacion, ref message))
            {
                GuardarLog(message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites any existing files and restores the archive timestamps; any exception becomes
        /// a logged error and false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool DescomprimirVisor(string tcFicheroZip, string tcCarpetaDescomprimir)
        {
            try
            {
                SageZip lzip = new SageZip
                {
                    FileName = tcFicheroZip,
                    RestoreDateTimeOnExtract = true
                };
                lzip.Extract(tcCarpetaDescomprimir, (byte)ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, string.Empty, string.Empty);
            }
            catch
            {
                _ErrorMessage = "Se ha producido un error al descomprimir el fichero " + tcFicheroZip;
                GuardarLog(_ErrorMessage, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the downloaded version.ini into the server destination, so later local reads see
        /// the new version. Returns false, with an error logged, when the temp copy is missing or
        /// the copy fails.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CopiarFicheroVersion(string tcCarpeta)
        {
            string lcMsg = string.Empty;
            bool llret = true;
            string lcFicheroVersion = Path.Combine(tcCarpeta, _FicheroVersion);
            if (File.Exists(lcFicheroVersion))
            {
                string lcDestino = Path.Combine(FormatearRuta(_oVisorActua.Destino), _FicheroVersion);
                llret = FUNCTIONS._CopyFile(lcFicheroVersion, lcDestino, true, out lcMsg);
                if (!llret)
                {
                    GuardarLog("Error al copiar fichero de la versión " + lcMsg, true);
                }
                else
                {
                    GuardarLog("Se ha copiado el fichero de la versión " + lcDestino);
                }
            }
            else
            {
                GuardarLog("No existe el fichero de la versión", true);
                llret = false;
            }
            return llret;
        }

        /// <summary>
        /// When the config entry asks for it, copies the unzipped files into a "librerias" folder
        /// and a folder named by VersionNumber.DirectoryNameVersion under wc_iniservidor, and again
        /// under wc_pathinicio when that is set. Copy results are only logged; the method returns
        /// true on every path.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CopiarEnLibrerias(string tcCarpetaZip)
        {
            if (_oVisorActua.CopiarLibrerias)
            {
                GuardarLog("Copiar los ficheros en carpeta librerias ...");
                string lcFolderPrimario = string.Empty;
                string lcFolderCliente = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));

                string lcFolderPath = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")));

                string lcFolderCli = VersionNumber.DirectoryNameVersion(lcFolderCliente);
                lcFolderPrimario = string.IsNullOrWhiteSpace(lcFolderPath) ? string.Empty : VersionNumber.DirectoryNameVersion(lcFolderPath);
                CopiarCarpeta(tcCarpetaZip, Path.Combine(lcFolderCliente, "librerias"), true);
                CopiarCarpeta(tcCarpetaZip, Path.Combine(lcFolderCliente, lcFolderCli), true);
                if (!string.IsNullOrWhiteSpace(lcFolderPrimario))
                {
                    CopiarCarpeta(tcCarpetaZip, Path.Combine(lcFolderPath, "librerias"), true);
                    CopiarCarpeta(tcCarpetaZip, Path.Combine(lcFolderPath, lcFolderPrimario), true);
                }
            }
            return true;
        }

        /// <summary>
        /// Without an Install entry it returns true at once. Otherwise the server folder is copied
        /// to the terminal whenever the two version.ini values differ in any way, not only when one
        /// is higher, and only then is the installer run. Returns true on every path.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool InstalarVisor()
        {
            bool lret = true;
            if (string.IsNullOrWhiteSpace(_oVisorActua.Install))
            {
                return true;
            }

            // Si la versión no es estrictamente mayor nos saltamos la actualización
            string lcCarpetaServr = FormatearRuta(_oVisorActua.Destino);
            // The terminal root is _RutaTerminal when given, otherwise wc_pathinicio.
            string lcCarpetaTerm = FormatearRuta(_oVisorActua.Destino, "terminal");
            if (CopiarVisorTerminal(lcCarpetaServr, lcCarpetaTerm))
            {
                GuardarLog("Instalando visor " + _oVisorActua.Id.Trim() + "...", false, true);
                // A fixed argument string appended to the installer command line.
                string lcParametro = string.Format(" /qb /norestart /qn");

                // On a successful start, the run date is written as [FECHA] into the terminal
                // version.ini, which _Load later reads as the install date.
                if (Execute(lcCarpetaTerm, _oVisorActua.Install, lcParametro))
                {
                    FUNCTIONS._GuardarConfigIni("[FECHA]", Convert.ToString(_FechaActualizacion), lcCarpetaTerm, _FicheroVersion);
                    _oVisorTablaActua._actualizado = true;
                }
            }
            else
            {
                GuardarLog("La versión el visor no ha cambiado.");
            }

            return lret;
        }

        /// <summary>
        /// Returns true only when the versions differ and the copy succeeds. Equal versions and a
        /// failed copy both return false. A missing terminal ini reads as "", so server "1.4"
        /// against terminal "" triggers the copy.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CopiarVisorTerminal(string tcRutaServ, string tcRutaTerm)
        {
            bool llret = false;

            string lcVersionServr = ObtenerVersionFichero(tcRutaServ, TipoEtiqueta.Version, "version.ini");
            string lcVersionTerm = ObtenerVersionFichero(tcRutaTerm, TipoEtiqueta.Version, "version.ini");
            if (!Comparar(lcVersionServr, lcVersionTerm))
            {
                GuardarLog("Copiar los ficheros del visor al terminal");
                if (!CopiarCarpeta(tcRutaServ, tcRutaTerm, true))
                {
                    llret = false;
                }
                else
                {
                    llret = true;
                }
            }
            return llret;
        }

        /// <summary>
        /// Uses wc_iniservidor when it names an existing folder, otherwise the system temp path. It
        /// makes sure the LOGS folder and its fixed subfolder exist, then names the file by date
        /// and time. The time comes from ToLongTimeString, which depends on culture, with colons
        /// removed, so "14:05:09" becomes "140509".
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string ObtenerFicheroLog()
        {
            string lcFileLOg = EW_GLOBAL._GetVariable("wc_iniservidor").ToString();
            if (string.IsNullOrEmpty(lcFileLOg) || !Directory.Exists(lcFileLOg))
            {
                lcFileLOg = Path.GetTempPath();
            }

            if (!lcFileLOg.EndsWith("\\"))
            {
                lcFileLOg += "\\";
            }
            lcFileLOg = lcFileLOg + @"\LOGS";
            if (!Directory.Exists(lcFileLOg))
            {
                Directory.CreateDirectory(lcFileLOg);
            }
            lcFileLOg = lcFileLOg + @"\Sage50Visores";
            if (!Directory.Exists(lcFileLOg))
            {
                Directory.CreateDirectory(lcFileLOg);
            }

            DateTime ldtDate = DateTime.Now.Date;
            var lcFecha = ldtDate.ToString("yyyyMMdd");
            ldtDate = DateTime.Now;
            var lcHora = ldtDate.ToLongTimeString().Replace(":", "");
            lcFileLOg = lcFileLOg + "\\log_visores_" + lcFecha + "_" + lcHora + ".txt";
            return lcFileLOg;
        }

        /// <summary>
        /// Reports progress first when asked, then appends one timestamped line tagged ERROR or
        /// INFO with the wc_nameproducto value, opening and closing the file each call in
        /// ISO-8859-1. An error message replaces _ErrorMessage rather than adding to it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void GuardarLog(string tcMsg, bool tlError = false, bool tlActuaProgres = false)
        {
            if (tlActuaProgres)
            {
                _Step += 1;
                ActualizarProgreso(new VisorProgres(true, _Step, _StepTotal, tcMsg));
            }

            if (string.IsNullOrWhiteSpace(_FileLog))
            {
                _FileLog = ObtenerFicheroLog();
            }

            tcMsg = (tlError ? "ERROR " : "INFO  ") + lcNameProd + "  - " + tcMsg;
            StreamWriter _file = null;
            using (_file = new StreamWriter(File.Open(_FileLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
            {
                _file.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcMsg);
            }
            if (tlError)
            {
                _ErrorMessage = tcMsg + Environment.NewLine;
            }
        }

        /// <summary>
        /// A missing source folder is logged as an error and returns false; exceptions from
        /// FUNCTIONS.DirectoryCopy are logged and also return false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CopiarCarpeta(string tcOrigen, string tcDestino, bool tlCopySubFolders = true)
        {
            bool llret = true;
            GuardarLog("Copiar carpeta a " + tcDestino);
            DirectoryInfo odir = new DirectoryInfo(tcOrigen);
            if (!odir.Exists)
            {
                GuardarLog("No existe la carpeta descargada del visor", true);
                return false;
            }
            try
            {
                FUNCTIONS.DirectoryCopy(tcOrigen, tcDestino, tlCopySubFolders);
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido un error al copiar la carpeta " + ex.Message, true);
                llret = false;
            }

            return llret;
        }

        /// <summary>
        /// Seeds an empty destination with the configured executable and a version.ini holding that
        /// executable's file version, so later comparisons have a local version. It does nothing
        /// when no executable is configured, the destination is blank or already holds files, or no
        /// version can be read.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void CrearEstructuraVisor(VisorId loVisor)
        {
            string lcMensajeErr = string.Empty;
            if (string.IsNullOrWhiteSpace(loVisor.FicheroExe))
            {
                return;
            }
            // Si la carpeta no ha estado vacía no continuamos. Es que el visor ya instalado
            string lcDestino = FormatearRuta(loVisor.Destino);
            if (string.IsNullOrWhiteSpace(lcDestino) || !CarpetaVacia(lcDestino))
            {
                return;
            }

            string lcFichExe = FormatearRuta(loVisor.FicheroExe);
            string lcVersion = ObtenerVersionEjecutable(lcFichExe);
            if (string.IsNullOrWhiteSpace(lcVersion))
            {
                return;
            }

            try
            {
                FUNCTIONS._CrearCarpetaTemp(lcDestino);
                FUNCTIONS._CopyFile(lcFichExe, Path.Combine(lcDestino, Path.GetFileName(lcFichExe)), true, out lcMensajeErr);
                // Written empty first so FUNCTIONS._GuardarConfigIni writes the version key into a
                // fresh file.
                File.WriteAllText(Path.Combine(lcDestino, _FicheroVersion), "");
                FUNCTIONS._GuardarConfigIni("[VERSION]", lcVersion, lcDestino, _FicheroVersion);
            }
            catch (Exception ex)
            {
                // Any failure while seeding is recorded and not rethrown, so _Load continues with
                // the next visor.
                accesoDatos.RegistrarErrorVisor(ex);
            }
        }

        /// <summary>
        /// True when the folder does not exist or has no files at its top level; subfolders are not
        /// counted.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CarpetaVacia(string lcDestino)
        {
            return !Directory.Exists(lcDestino) || Directory.GetFiles(lcDestino).Count() == 0;
        }

        /// <summary>
        /// Reads the file version from the executable's version resource. A read error is recorded
        /// and gives "", and a missing resource gives a blank value that the caller also treats as
        /// no version.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string ObtenerVersionEjecutable(string tcFichero)
        {
            string lcVersion = string.Empty;
            try
            {
                lcVersion = FileVersionInfo.GetVersionInfo(tcFichero).FileVersion;
            }

            catch (Exception ex)
            {
                accesoDatos.RegistrarErrorVisor(ex);
                lcVersion = string.Empty;
            }

            return lcVersion;
        }

        /// <summary>
        /// Visores with an installer are tracked by the terminal copy, the others by the server
        /// copy.
        /// </summary>
        private string ObtenerVersionLocal(VisorId loVisor, TipoEtiqueta toEtiqueta = TipoEtiqueta.Version)
        {
            string lcTipo = string.IsNullOrWhiteSpace(loVisor.Install) ? "servidor" : "terminal";
            return ObtenerVersionFichero(FormatearRuta(loVisor.Destino, lcTipo), toEtiqueta, _FicheroVersion);
        }
        /// <summary>
        /// Returns "" when the folder or file name is blank or the file does not exist; otherwise
        /// the value of the requested key.
        /// </summary>
        private string ObtenerVersionFichero(string tcCarpeta, TipoEtiqueta toEtiqueta = TipoEtiqueta.Version, string tcFile = "version.ini")
        {
            string lcVersion = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcFile) && !string.IsNullOrWhiteSpace(tcCarpeta) && File.Exists(Path.Combine(tcCarpeta, tcFile)))
            {
                lcVersion = FUNCTIONS.LeerConfigIni(GetEnumDefaultValue(toEtiqueta), tcCarpeta, tcFile);
            }
            return lcVersion;
        }

        /// <summary>
        /// Replaces the "&lt;servidor&gt;" token with the server root (wc_iniservidor) or the
        /// terminal root. With wc_iniservidor "C:\srv", "&lt;servidor&gt;\visores\sii" becomes
        /// "C:\srv\visores\sii". The token match is case-sensitive, and paths without it are
        /// returned unchanged.
        /// </summary>
        private string FormatearRuta(string tcRuta, string tcTipo = "servidor")
        {

            string lcRuta = string.Empty;
            if (tcTipo.ToLower() == "servidor")
            {
                lcRuta = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            }
            else
            {
                lcRuta = (!string.IsNullOrWhiteSpace(_RutaTerminal)) ? _RutaTerminal : Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            }
            return tcRuta.Replace("<servidor>", lcRuta);
        }

        /// <summary>
        /// Both arguments must be non-null; they are compared trimmed and without regard to case,
        /// so "1.3 " equals "1.3".
        /// </summary>
        private bool Comparar(string tcOrigen, string tcDestino)
        {
            return string.Equals(tcOrigen.Trim(), tcDestino.Trim(), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Starts the file in the given folder with a hidden window and waits: indefinitely when
        /// tnTime is 0, otherwise at most tnTime milliseconds. The result is whether the process
        /// started; the exit code is not read, and an exception is logged and gives false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool Execute(string tcFolder, string tcFile, string tcParams, int tnTime = 0)
        {
            bool llret = true;
            Process proceso = new Process
            {
                EnableRaisingEvents = false
            };
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(tcFolder, tcFile))
            {
                WorkingDirectory = tcFolder,
                Arguments = tcParams
            };
            proceso.StartInfo = startInfo;
            proceso.StartInfo.CreateNoWindow = true;
            proceso.EnableRaisingEvents = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                llret = proceso.Start();

                if (tnTime == 0)
                {
                    proceso.WaitForExit();
                }
                else
                {
                    proceso.WaitForExit(tnTime);
                }
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido un error en la instalación de " + tcFile + " (" + ex.Message + ")");
                llret = false;
            }

            return llret;
        }

        /// <summary>
        /// Looks up the enum member's field by reflection and returns its DefaultValue text, or the
        /// member name when it has none; TipoEtiqueta.Fecha gives "[FECHA]".
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string GetEnumDefaultValue(Object value)
        {
            DefaultValueAttribute[] attributes = (DefaultValueAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DefaultValueAttribute), false);
            return attributes.Length > 0
                ? Convert.ToString(attributes[0].Value)
                : value.ToString();
        }

        /// <summary>
        /// Blank or unparseable text gives null. Parsing uses the current culture.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DateTime? ConvertirFecha(string tcFecha)
        {
            DateTime ldFecha;
            if (string.IsNullOrWhiteSpace(tcFecha))
            {
                return null;
            }

            return !DateTime.TryParse(tcFecha, out ldFecha) ? null : ldFecha;
        }


        [ExcludeFromCodeCoverage]
        private void ActualizarProgreso(VisorProgres toProgres)
        {
            if (_Mostrar_Progreso_Async != null)
            {
                _Mostrar_Progreso_Async(toProgres);
            }
        }

        /// <summary>
        /// Returns false when ConfigAzure has not supplied settings yet; otherwise builds the
        /// connection for the current PRE or production mode.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool CreateConnection()
        {

            if (oConnectionConfigDTO == null)
            {
                return false;
            }

            _Connection = new AddonConnection(_lVisorPruebas, _oConnectionConfigDTO);

            return true;
        }

        /// <summary>
        /// Joins the first tnParts version parts with dots; 1 to 3 give that many parts and any
        /// other value gives four.
        /// </summary>
        private string GetFolderFTPVersion(int tnParts = 2)
        {
            switch (tnParts)
            {
                case 1:
                    return GetVersionListPar(0);
                case 2:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1);
                case 3:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1) + "." + GetVersionListPar(2);
                default:
                    return GetVersionListPar(0) + "." + GetVersionListPar(1) + "." + GetVersionListPar(2) + "." + GetVersionListPar(3);

            }
        }

        /// <summary>
        /// An index past the end of the parts throws and is caught, giving "0", so short versions
        /// are padded.
        /// </summary>
        private string GetVersionListPar(int tnPart)
        {
            string lcResult = "0";
            try
            {
                lcResult = _VersionExeList[tnPart].Trim();
            }
            catch
            {
                lcResult = "0";
            }
            return lcResult;
        }

        /// <summary>
        /// If the split throws, the cached list stays null and is replaced by four "0" parts. An
        /// empty version string instead splits into one empty part, and GetVersionListPar pads the
        /// rest with "0".
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void GetVersionExeList()
        {
            try
            {
                _cVersionExeList = _cVersionExe.Split(new char[] {'.'});
            }
            catch
            {
            }

            if (_cVersionExeList == null)
            {
                _cVersionExeList = new string[] { "0", "0", "0", "0" };
            }

        }
        #endregion PRIVADOS




    }
}
