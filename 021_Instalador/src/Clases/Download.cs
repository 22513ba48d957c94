/*
 * Downloads installer files either over HTTP from a fixed server path or, when a configuration
 * points at Azure blob storage, through a blob Downloader, and reports the local path and any
 * error text to the caller. _GetFileFTP builds both the remote URL and the local target path that
 * every download method starts from. The asynchronous HTTP path shares instance state with the
 * WebClient event handlers and a 45 second watchdog timer: the flags reset before each download
 * are set by those handlers and read back once the client is idle. Size checks and a license check
 * against a web service fill _MsgError the same way.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Net;
using Newtonsoft.Json;
using Sage.Azure.Storage.Blobs;
using System.Web;
using System.Linq;
using System.Xml.Serialization;

namespace Instalador.Clases
{
    public class Download
    {
        /// <summary>
        /// Remote file size seen at the previous watchdog tick; it starts at 0, so a file still
        /// empty after the first 45 seconds counts as stalled.
        /// </summary>
        private double MbDownload;
        private System.Timers.Timer aTimer;
        /// <summary>
        /// Replaced on every asynchronous HTTP download so the watchdog can cancel the download
        /// that is running.
        /// </summary>
        WebClient webClient = new WebClient();
        /// <summary>
        /// Local path watched by the watchdog; set just before the timer starts.
        /// </summary>
        private string FileDownload = "";

        public string _FtpServer = "descargas.example//programa50";
        public string _MsgError = "";
        private bool ErrorDescarga;
        private Exception ErrorCompletado;
        /// <summary>
        /// Volatile because the completed handler sets it on another thread while
        /// _DownloadFileAsync waits for it.
        /// </summary>
        private volatile bool Completado;

        /// <summary>
        /// Loaded on demand by EsConfigAzure and kept once it is not null.
        /// </summary>
        private ConfigCDDTO loConfigAzure;

        protected internal delegate void _Donwload_Complete_Handler(AsyncCompletedEventArgs evento);
        protected internal delegate void _Donwload_Progress_Handler(DownloadProgressChangedEventArgs evento);
        protected internal event _Donwload_Progress_Handler _Download_Progress_Even_Async;
        protected internal event _Donwload_Complete_Handler _Download_Complete_Even_Async;

        public bool _DownloadFile(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileDownload, bool tlDescargaCD = false)
        {
            string lcFileFtp = string.Empty;
            string lcFileLocal = string.Empty;
            tcFileDownload = "";
            _MsgError = "";
            // Only lcFileLocal is used on the Azure branch; the URL in lcFileFtp serves the HTTP
            // branch.
            _GetFileFTP(tcRuta, tcFile, tcCarpetaLocal, ref lcFileFtp, ref lcFileLocal);

            try
            {
                if (tlDescargaCD && EsConfigAzure())
                {
                    // Blob names use forward slashes, so the combined path has its backslashes
                    // replaced; for example "a", "b", "c.zip" gives "a/b/c.zip".
                    string lcBlobPath = System.IO.Path.Combine(loConfigAzure._InitialPath, tcRuta, tcFile).Replace("\\", "/");
                    var lo = new Downloader(new Uri(loConfigAzure._Url), loConfigAzure._ContainerName, loConfigAzure._TenantId, loConfigAzure._ClientId, loConfigAzure._ClientSecret);
                    // Blocks on the async blob download so this method stays synchronous.
                    lo.DownloadAsync(lcBlobPath, lcFileLocal).GetAwaiter().GetResult();
                }
                else
                {
                    using (var webClient = new WebClient())
                    {
                        webClient.DownloadFile(lcFileFtp, lcFileLocal);
                    }
                }
            }
            catch (Exception ex)
            {
                tcFileDownload = "";
                _MsgError = "Se ha producido un error en la descarga de " + tcFile + " (" + ex.Message + ")";
                return false;
            }


            // A download that threw nothing but left no file still counts as a failure.
            if (!File.Exists(lcFileLocal))
            {
                lcFileLocal = "";
                _MsgError = "No se ha podido descargar el fichero " + tcFile;
                return false;
            }

            tcFileDownload = lcFileLocal;
            return true;

        }

        public bool _DownloadFileAsync(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileDownload, bool tlDescargaCD = false)
        {
            string lcFileFtp = string.Empty;
            string lcFileLocal = string.Empty;
            tcFileDownload = "";
            _MsgError = "";
            // Unlike _DownloadFile, the local path goes straight into tcFileDownload, so the
            // caller already has it before the download ends.
            _GetFileFTP(tcRuta, tcFile, tcCarpetaLocal, ref lcFileFtp, ref tcFileDownload);

            if (tlDescargaCD && EsConfigAzure())
            {
                string tcLocalFile = tcFileDownload;
                try
                {
                    string lcBlobPath = System.IO.Path.Combine(loConfigAzure._InitialPath, tcRuta, tcFile).Replace("\\", "/");
                    var lo = new Downloader(new Uri(loConfigAzure._Url), loConfigAzure._ContainerName, loConfigAzure._TenantId, loConfigAzure._ClientId, loConfigAzure._ClientSecret);
                    lo.DownloadAsync(lcBlobPath, tcLocalFile).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    _MsgError = "Error en la descarga del fichero " + tcFile + " ( " + ex.Message + ")";
                    tcFileDownload = "";
                    return false;
                }
            }
            else
            {
                // Everything the handlers and the watchdog touch is reset here, before the timer
                // starts and the client is created.
                FileDownload = tcFileDownload;
                this.ErrorDescarga = false;
                this.ErrorCompletado = null;
                this.Completado = false;
                SetTimer();
                try
                {
                    webClient = new WebClient();
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFileCompleted);
                    webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressCallback);
                    // Progress and completion are raised on other threads; the loop below blocks
                    // until the client is no longer busy.
                    webClient.DownloadFileAsync(new Uri(lcFileFtp), tcFileDownload);
                    do { }
                    while (webClient.IsBusy);
                    // IsBusy turns false before the completed event is raised on another thread.
                    System.Threading.SpinWait.SpinUntil(() => this.Completado, 5000);
                }
                catch (Exception ex)
                {
                    _MsgError = "Error en la descarga del fichero " + lcFileFtp + " ( " + ex.Message + ")";
                    tcFileDownload = "";
                    CloseTimer();
                    return false;
                }

                // Set when the watchdog found that the file had stopped growing and cancelled the
                // client.
                if (this.ErrorDescarga)
                {
                    _MsgError = "Se ha detectado un problema en el proceso de descarga, por favor, revisa la conexión.";
                    tcFileDownload = "";
                    CloseTimer();
                    return false;
                }

                // Error carried by the completed event, such as a server or network failure.
                if (this.ErrorCompletado != null)
                {
                    _MsgError = "Error en la descarga del fichero " + lcFileFtp + " ( " + this.ErrorCompletado.Message + ")";
                    tcFileDownload = "";
                    CloseTimer();
                    return false;
                }

                CloseTimer();
            }
            return true;

        }

        /// <summary>
        /// Forwards WebClient progress to subscribers of _Download_Progress_Even_Async.
        /// </summary>
        private void DownloadProgressCallback(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (_Download_Progress_Even_Async != null)
                _Download_Progress_Even_Async(e);
        }

        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The error is stored before the volatile flag is written, so a thread that sees
            // Completado true also sees the error.
            this.ErrorCompletado = e.Error;
            this.Completado = true;
            if (_Download_Complete_Even_Async != null)
                _Download_Complete_Even_Async(e);
        }

        private void SetTimer()
        {
            // Create a timer with a 45 second interval.
            aTimer = new System.Timers.Timer(45000);
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(ATimer_Elapsed);
            aTimer.Enabled = true;
        }

        private void CloseTimer()
        {
            aTimer.Enabled = false;
        }
        /// <summary>
        /// Runs every 45 seconds during an HTTP download; if the local file size has not changed
        /// since the last tick, it stops the timer, cancels the client and flags the failure.
        /// </summary>
        private void ATimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            double lnTam = Functions._GetFileSize(FileDownload);
            if (MbDownload == lnTam)
            {
                CloseTimer();
                webClient.CancelAsync();
                this.ErrorDescarga = true;
            }
            else
                MbDownload = lnTam;
        }

        /// <summary>
        /// With an Azure configuration it returns 1 or 0 to say whether the blob exists, not a
        /// size. Otherwise it sends an HTTP HEAD request and returns ContentLength in megabytes
        /// rounded to two decimals (5,242,880 bytes gives 5), or -1 with _MsgError set on failure.
        /// </summary>
        public double _FileFtpSize(string tcRuta, string tcFile, ref String tcFileDownload)
        {
            if (EsConfigAzure())
            {
                return ExistFileAzure(tcRuta, tcFile, ref tcFileDownload) ? 1 : 0;
            }

            string lcFileFtp = string.Empty;
            string lcFileLocal = string.Empty;
            string lcCarpetaLocal = "";
            double lntam = 0;

            _GetFileFTP(tcRuta, tcFile, lcCarpetaLocal, ref lcFileFtp, ref lcFileLocal);
            if (EsConfigAzure())
            {
                tcFileDownload = lcFileLocal;
            }

            try
            {
                System.Net.WebRequest request = System.Net.WebRequest.Create(lcFileFtp);
                request.Method = "HEAD";

                using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    lntam = Math.Round(Convert.ToDouble(response.ContentLength) / 1024 / 1024, 2);
                }
            }
            catch (Exception ex)
            {
                _MsgError = "Error en la obtención del tamaño del fichero " + lcFileFtp + " ( " + ex.Message + ")";
                lntam = -1;
            }

            return lntam;
        }
        public void _GetFileFTP(string tcRuta, string tcFile, string tcCarpetaLocal, ref string tcFileFTP, ref string tcFileLocal)
        {
            string lcCarpetaLocal = "";

            string lcServidor = string.Format("http://{0}", _FtpServer);
            tcRuta = string.IsNullOrEmpty(tcRuta) ? "//" : "//" + tcRuta + "//";
            tcFile = string.IsNullOrEmpty(tcFile) ? Params._NombreSage50Zip : tcFile;

            tcFileFTP = lcServidor + tcRuta + tcFile;

            if (string.IsNullOrEmpty(tcCarpetaLocal))
            {
                lcCarpetaLocal = Functions._CreateFolderTemp("");
            }
            else
            {
                lcCarpetaLocal = tcCarpetaLocal;
            }

            tcFileLocal = Path.Combine(lcCarpetaLocal, tcFile);

        }

        /// <summary>
        /// Returns false only when both sizes are known and differ. Azure configurations, a remote
        /// size of zero or less (failed or missing) and a local size of zero or less all pass.
        /// </summary>
        public bool _CheckFileSize(string tcRuta, string tcFile, string tcFileDownload)
        {

            double lnSizeLocal = 0;
            double lnSizeFTP = 0;
            string lcFileFtp = "";
            if (EsConfigAzure())
            {
                return true;
            }
            lnSizeFTP = _FileFtpSize(tcRuta, tcFile, ref lcFileFtp);
            if (lnSizeFTP <= 0)
            {
                return true;
            }

            lnSizeLocal = Functions._GetFileSize(tcFileDownload);
            if (lnSizeLocal <= 0)
            {
                return true;
            }

            if (lnSizeFTP != lnSizeLocal)
            {
                _MsgError = "El fichero no se ha descargado correctamente, el tamaño es incorrecto (" + lnSizeFTP.ToString() + " -> " + lnSizeLocal.ToString() + ").";
                return false;
            }

            return true;

        }

        /// <summary>
        /// Asks the web service about a company id and license, sending an MD5 hash of the license
        /// plus a fixed suffix. The answer is JSON with a "resultado" field. The check passes only
        /// when that field matches, ignoring case, the MD5 of "SI" + license + the same suffix.
        /// </summary>
        public bool _CheckLicenciaCarencia(string tcId, string tcLicencia)
        {

            var tcError = string.Empty;
            if (string.IsNullOrEmpty(tcId))
            {
                _MsgError = "No existe código de empresa.";
                return false;
            }
            var tcMd5 = Functions._Md5(tcLicencia + "<SALT_PLACEHOLDER>").ToLower().Trim();

            var tcResultado = Functions.Realizar_Peticion_Web(string.Format(Params._GetValueGlobal("wc_ServicesSage50_WS").ToString() + "alliances/empresas/{0}/{1}/{2}", tcId, tcLicencia, tcMd5), ref tcError, true);

            // An empty reply or the literal "error" fails, using the request's error text when
            // there is any.
            if (string.IsNullOrEmpty(tcResultado.Trim()) || tcResultado.Trim().ToLower() == "error")
            {
                _MsgError = string.IsNullOrWhiteSpace(tcError) ? "Error en la comprobación de la licencia:" : tcError;
                return false;
            }

            var llOk = true;
            // Set in advance so that a false return below carries this message; a deserialization
            // error is appended to it.
            _MsgError = "Se ha superado el periodo máximo de vigencia para activar una licencia de carencia.";
            var oCarencia = new Carencia();

            try
            {
                oCarencia = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Carencia>(tcResultado);
            }
            catch (Exception ex)
            {
                _MsgError += ex.Message;
                llOk = false;
            }

            if (!llOk)
            {
                return false;
            }

            tcMd5 = Functions._Md5("SI" + tcLicencia + "<SALT_PLACEHOLDER>").ToLower().Trim();

            if (oCarencia.resultado.ToLower() == tcMd5)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Loads the configuration only while the cached value is null, and accepts it only when
        /// the URL contains "blob.core.windows.net".
        /// </summary>
        private bool EsConfigAzure()
        {
            if (loConfigAzure == null)
            {
                loConfigAzure = Functions._GetConfigDescargaCD();
            }

            return loConfigAzure != null
                && !String.IsNullOrEmpty(loConfigAzure._Url)
                && loConfigAzure._Url.Contains("blob.core.windows.net");
        }

        /// <summary>
        /// Lists the blobs under the path's folder prefix and looks for an exact name match,
        /// ignoring case. On a match it returns true and puts only the file name, not the blob
        /// path, into tcFileDownload. A listing failure sets _MsgError and returns false.
        /// </summary>
        private bool ExistFileAzure(string tcRuta, string tcFile, ref string tcFileDownload)
        {
            var fileName = string.Empty;
            try
            {
                string lcBlobPath = System.IO.Path.Combine(loConfigAzure._InitialPath, tcRuta, tcFile).Replace("\\", "/");

                var lo = new Downloader(new Uri(loConfigAzure._Url), loConfigAzure._ContainerName, loConfigAzure._TenantId, loConfigAzure._ClientId, loConfigAzure._ClientSecret);

                var list = lo.ListBlobsAsync(GetFolderPrefix(lcBlobPath));
                list.Wait();

                var result = list.Result
                                 .AsEnumerable()
                                 .Where(s => s.Equals(lcBlobPath, StringComparison.OrdinalIgnoreCase))
                                 .FirstOrDefault();
                if (!string.IsNullOrEmpty(result))
                {
                    fileName = System.IO.Path.GetFileName(result);
                }
            }
            catch (Exception ex)
            {
                _MsgError = "Error en la obtención del tamaño del fichero " + tcRuta + "/" + tcFile + " ( " + ex.Message + ")";
                return false;
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                tcFileDownload = fileName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the path up to and including its last slash ("a/b/c.zip" gives "a/b/"). It
        /// returns null when there is no slash, or when the only slash is at index 0, as in
        /// "/c.zip".
        /// </summary>
        private string GetFolderPrefix(string blobPath)
        {
            if (string.IsNullOrEmpty(blobPath))
            {
                return null;
            }

            int lastSlashIndex = blobPath.LastIndexOf('/');
            if (lastSlashIndex > 0)
            {
                return blobPath.Substring(0, lastSlashIndex + 1);
            }
            return null;
        }

    }

    public class Carencia
    {
        public string resultado = "";

    }
}
