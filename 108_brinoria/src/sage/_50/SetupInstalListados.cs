/*
 * Finds customizable reports that carry update information, downloads each one's file and
 * re-imports it, logging every step. _ActualizarListados gets the filtered report table and walks
 * it row by row. For each row, a fresh ListadosPersonalizables loads the update descriptor,
 * DescargarListado saves the file to a temp subfolder, ActualizarListado imports it, and the file
 * is then deleted. _oListadoPers and _RutaFicheroListado pass state from the download step to the
 * import step, so each row must be downloaded before it is imported.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using brinoria.functions;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.@global;


namespace sage._50
{
    public class SetupInstalListados
    {
        /// <summary>
        /// Replaced for every row that has update data; ActualizarListado works on whichever
        /// instance was assigned last.
        /// </summary>
        ListadosPersonalizables _oListadoPers;

        /// <summary>
        /// Empty until the first GuardarLog call, which creates the path once per instance, so all
        /// messages from one run share a single file.
        /// </summary>
        private string _FileLog = string.Empty;
        /// <summary>
        /// Holds the text returned by _ActualizarListados: result-flagged log lines, or the query
        /// error set in ObtenerListados.
        /// </summary>
        private string _Result = string.Empty;

        /// <summary>
        /// Non-empty only after a download that left the file on disk; every failure path in
        /// DescargarListado empties it again.
        /// </summary>
        private string _RutaFicheroListado = string.Empty;
        private string _NameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Error messages are appended here with no separator between them.
        /// </summary>
        public string _tcMsgError;

        #region Constructor

        public SetupInstalListados()
        {
        }

        #endregion


        #region Public Methods

        public string _ActualizarListados()
        {
            DataTable tdtListados = ObtenerListados();
            // An empty table, including one left empty by a failed query, returns an empty string
            // instead of _Result.
            if (tdtListados == null || tdtListados.Rows.Count == 0) return "";

            ActualizarListados(tdtListados);

            return _Result;
        }

        private void ActualizarListados(DataTable tdtListados)
        {
            foreach (DataRow row in tdtListados.Rows)
            {
                string tcNombre = Convert.ToString(row["nombre"]).Trim();
                string tcPantalla = Convert.ToString(row["pantalla"]).Trim();
                string tcUpdate = Convert.ToString(row["update"]);

                // The update text is not trimmed, but whitespace-only values are still skipped.
                if (!string.IsNullOrWhiteSpace(tcUpdate))
                {
                    GuardarLog(string.Format("Cargar el listado {0}({1})", tcNombre, tcPantalla), false, true);

                    _oListadoPers = new ListadosPersonalizables();
                    _oListadoPers._LoadUpdate(tcUpdate);

                    // The URL and the file name are both required; the folder, user and password
                    // are optional.
                    if (String.IsNullOrWhiteSpace(_oListadoPers._oListadoPersonalizableActualizacion._Url) || String.IsNullOrWhiteSpace(_oListadoPers._oListadoPersonalizableActualizacion._Fichero))
                    {
                        GuardarLog("No existe información para su actualización.", false, true);
                    }
                    else
                    {
                        if (DescargarListado(_oListadoPers._oListadoPersonalizableActualizacion))
                        {
                            ActualizarListado();
                            // The file is deleted whatever the import outcome, because
                            // ActualizarListado's return value is not checked.
                            FUNCTIONS._EliminarFichero(_RutaFicheroListado); 
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns false only when _Importar throws; an import that reports failure is logged as an
        /// error but still returns true.
        /// </summary>
        private bool ActualizarListado()
        {
            bool llRet = true;

            string actualiza = string.Empty;

            GuardarLog("Actualizar listado", false, true);
            _oListadoPers._ImportarAutomatico = true;
            _oListadoPers._Error_Message = "";
            _oListadoPers._ActualizaListado = true;

            try
            {
                if (_oListadoPers._Importar(_RutaFicheroListado, ref actualiza))
                {
                    GuardarLog("El listado se ha actualizado con éxito.", false, true);
                    // Detail text filled by _Importar goes to the log file only, not to _Result.
                    GuardarLog(actualiza);
                }
                else
                {
                    GuardarLog(String.Format("El listado no se ha actualizado {0}", _oListadoPers._Error_Message), true, true);
                }
            }
            catch (Exception ge)
            {
                GuardarLog(string.Format("Se ha producido una incidencia al actualizar el listado ({0})", ge.Message), true, true);
                llRet = false;
            }
          
            return llRet;
        }

        #endregion

        #region Private Methods
        private bool DescargarListado(brinoria.listados.Clases.ListadosPersonalizablesActualizacion oUpdate )
        {
           
            _RutaFicheroListado = string.Empty;

            string url = (oUpdate._Url.ToLower().StartsWith("http") || oUpdate._Url.ToLower().StartsWith("ftp"))
                            ? oUpdate._Url
                            : string.Format("ftp://{0}", oUpdate._Url);

            string tcRutaListado = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sage50Listados");
            FUNCTIONS._CrearCarpetaTemp(tcRutaListado);

            // The resolved path must stay inside the temp folder, so a file name such as
            // "..\x.xml" or an absolute path is rejected. The trailing separator on the base stops
            // a sibling folder such as "Sage50ListadosX" from passing the prefix test.
            string tcRutaFichero = Path.GetFullPath(Path.Combine(tcRutaListado, oUpdate._Fichero));
            string tcRutaBase = Path.GetFullPath(tcRutaListado).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!tcRutaFichero.StartsWith(tcRutaBase, StringComparison.OrdinalIgnoreCase))
            {
                GuardarLog(string.Format("Nombre de fichero del listado no válido: {0}", oUpdate._Fichero), true, true);
                return false;
            }
            // Any earlier copy is removed first, so the File.Exists check below reflects only this
            // download.
            FUNCTIONS._EliminarFichero(tcRutaFichero);

            string Uri = string.Empty;

            GuardarLog(string.Format("Descarga listado, fichero: {0}", oUpdate._Fichero), false, true);

            try
            {
                WebClient wc = new WebClient();
                
                Uri = CreateUrl(url, oUpdate._Carpeta, oUpdate._Fichero);
               
                GuardarLog(string.Format("Descarga listado, url: {0}", Uri), false, true);
                // Credentials are set when either the user or the password is present; otherwise
                // WebClient keeps its defaults.
                if (!string.IsNullOrWhiteSpace(oUpdate._Usuario) || !string.IsNullOrWhiteSpace(oUpdate._Password))
                {
                    wc.Credentials = new NetworkCredential(oUpdate._Usuario, oUpdate._Password);
                }

                wc.DownloadFile(Uri, tcRutaFichero);
                wc.Dispose();
            }
            catch (Exception ex)
            {
                GuardarLog(string.Format("Incidencia en la descarga del listado ({0}).", ex.Message), true, true);
                this._RutaFicheroListado = string.Empty;
                return false;
            }

            // A download that returned without an exception still has to leave the file on disk
            // before the path is published.
            if (File.Exists(tcRutaFichero))
            {
                this._RutaFicheroListado = tcRutaFichero;
                GuardarLog(string.Format("Fichero del listado descargado: {0}", this._RutaFicheroListado), false, true);
                return true;
            }
            else
            {
                GuardarLog("No se ha podido descargar el listado.", true, true);
                this._RutaFicheroListado = string.Empty;
                return false;
            }
            
            
        }

        /// <summary>
        /// Keeps rows whose "pers" flag is set and true, whose "update" text is non-blank, and
        /// whose "clase" does not contain "gardenix" in any letter case. A null "clase" throws
        /// inside the try, and that error is recorded in _Result.
        /// </summary>
        private DataTable ObtenerListados()
        {
            DataTable ltdtTemp = new DataTable();
            DataTable ltdtListados = new DataTable();
            FUNCTIONS._GetListados(ref ltdtTemp, "1");
            try
            {
                ltdtListados = ltdtTemp.AsEnumerable().Where(x => !DBNull.Value.Equals(x["pers"])
                 && x.Field<Boolean>("pers") 
                 && !DBNull.Value.Equals(x["update"]) 
                 && !string.IsNullOrWhiteSpace(x.Field<string>("update"))
                 && !x.Field<string>("clase").ToLower().Contains("gardenix")).__CopyToDataTable();
            }
            catch (Exception ex)
            {
                _Result = "Se ha producido un error al consultar los listados (" + ex.Message + ")";
            }
            
            // The source table is disposed whether or not the filter succeeded.
            FUNCTIONS._DisposeDatatable(ref ltdtTemp);

            // Callers always receive a table, never null.
            if (ltdtListados == null)
            {
                ltdtListados = new DataTable();
            }

            return ltdtListados;
        }

        /// <summary>
        /// Opens the log in append mode with ISO-8859-1 for each message and closes it again. Lines
        /// look like "&lt;timestamp&gt; ERROR &lt;product&gt; - &lt;text&gt;"; the padded "INFO "
        /// keeps both levels the same width.
        /// </summary>
        private void GuardarLog(string tcMsg, bool tlError = false, bool tlResult = false)
        {
            if (string.IsNullOrWhiteSpace(_FileLog))
            {
                _FileLog = ObtenerFicheroLog();
            }

            tcMsg = string.Format("{0} {1} - {2}", tlError ? "ERROR" : "INFO ", _NameProd, tcMsg);

            using (StreamWriter oFile = new StreamWriter(File.Open(_FileLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
            {
                oFile.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcMsg);
            }

            if (tlError)
            {
                _tcMsgError += tcMsg;
            }

            if (tlResult)
            {
                _Result += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + tcMsg + Environment.NewLine;
            }

        }
              

        /// <summary>
        /// Uses the server folder from the "wc_iniservidor" variable when it exists, otherwise the
        /// temp folder. Missing LOGS and Sage50Listados subfolders are created.
        /// </summary>
        private string ObtenerFicheroLog()
        {
            
            //carpeta
            string ruta = DB._GetVariable("wc_iniservidor").ToString();
            if (string.IsNullOrEmpty(ruta) || !Directory.Exists(ruta))
            {
                ruta = System.IO.Path.GetTempPath();
            }
            if (!ruta.EndsWith("\\")) ruta += "\\";

            ruta += "\\LOGS";
            if (!Directory.Exists(ruta))
            {
                Directory.CreateDirectory(ruta);
            }

            ruta += "\\Sage50Listados";
            if (!Directory.Exists(ruta))
            {
                Directory.CreateDirectory(ruta);
            }

            //fichero
            string fecha = DateTime.Now.Date.ToString("yyyyMMdd");
            // Colons are removed from the current long time format, so the name holds the date
            // plus the time down to the second.
            string hora = DateTime.Now.ToLongTimeString().Replace(":", "");
            ruta += "\\log_listados_" + fecha + "_" + hora + ".txt";

            return ruta;
        }

        private string CreateUrl(string tcUrl, string tcFolder, string tcFile)
        {
            if (string.IsNullOrWhiteSpace(tcUrl) || string.IsNullOrWhiteSpace(tcFile)) return string.Empty;

            string tcRet = tcUrl;

            if (!string.IsNullOrWhiteSpace(tcFolder))
            {
                tcRet = CreateUrlUnion(tcUrl, tcFolder);
            }

            tcRet = CreateUrlUnion(tcRet, tcFile);
            return tcRet;
        }

        private string CreateUrlUnion(string tcPart1, string tcPart2)
        {
            string tcSepar = @"/";
            //aqui tendremos en cuenta la posibilidad de que las / esten duplicadas, triplicadas...
            if (tcPart1.Trim().EndsWith("/") || tcPart1.Trim().EndsWith("//") || tcPart2.Trim().StartsWith("/") || tcPart2.Trim().StartsWith("//"))
            {
                tcSepar = string.Empty;                
            }

            return tcPart1 + tcSepar + tcPart2;
        }
        #endregion

 


    }
    }
