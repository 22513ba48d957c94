/*
 * Provides the helpers used by the installation: reading a value from a config.ini-style file,
 * file-system and XML utilities, and message handling. Each message is logged to a per-server text
 * file, and errors are also shown in a message box in interactive sessions. The log path stays
 * empty until _ficheroLog receives a non-blank folder, and until then messages are not written to
 * any file. Each log line opens, appends to and closes the file, so no handle is held between
 * calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace CallaBex.LiveUpdate.Plugin.Installation
{
    class Functions
    {
        #region fields
        /// <summary>
        /// Public flags read by TractarMensaje; _writeLogFile starts true and this class only ever
        /// sets it to true.
        /// </summary>
        public bool _writeLogFile = true;
        public bool _noMessage = false;
        public string _logFileName = "";

        private StreamWriter _logFile;
        #endregion

        /// <summary>
        /// Finds the first line that equals tcEtiqueta after trimming, case-sensitively, and
        /// returns the following line trimmed. For example, tag [SERVIDOR] followed by "  D:\Srv "
        /// gives D:\Srv. No match, a missing file or any error gives an empty string, and errors
        /// are also reported through TractarMensaje.
        /// </summary>
        public string _LeerConfigIni(string tcEtiqueta, string tcRuta, string tcFile)
        {
            StreamReader lcFile;
            string lcTerminal = String.Empty;
            string lcLinea = String.Empty;
            bool lcLocalizado = false;

            try
            {
                tcEtiqueta = tcEtiqueta.Trim();

                // An empty folder argument means the folder of the executing assembly.
                if (string.IsNullOrEmpty(tcRuta))
                    lcTerminal = _GetRutaActual();
                else
                    lcTerminal = tcRuta;

                lcTerminal = Path.Combine(lcTerminal, tcFile);

                if (File.Exists(lcTerminal))
                {
                    lcFile = File.OpenText(lcTerminal);
                    while ((lcLinea = lcFile.ReadLine()) != null)
                    {
                        lcLinea = lcLinea.Trim();

                        if (lcLinea == tcEtiqueta)
                        {
                            // If the tag is the last line, ReadLine returns null and Trim throws.
                            // The catch then reports it and returns an empty string.
                            lcLinea = lcFile.ReadLine().Trim();
                            lcLocalizado = true;
                            break;
                        }
                    }
                    lcFile.Close();
                }

                if (!lcLocalizado)
                    lcLinea = "";
            }
            catch (Exception ex)
            {
                TractarMensaje("Error al leer fichero " + tcFile + "." + Environment.NewLine + ex.Message, true);
                lcLinea = "";
            }

            return lcLinea;
        }

        /// <summary>
        /// Error messages are shown in a message box only when the process is interactive and
        /// _noMessage is false; a non-interactive run forces _writeLogFile on. Every message is
        /// then prefixed with (Error) or (Registro) and passed to the file log.
        /// </summary>
        public void TractarMensaje(string tcMsg, bool tlError = false)
        {
            if (Environment.UserInteractive && _noMessage == false)
            {
                if (tlError)
                    MessageBox.Show("Error:" + tcMsg, "Servicio Live Update");
            }
            else _writeLogFile = true;

            if (tlError)
                tcMsg = "(Error) " + tcMsg;
            else
                tcMsg = "(Registro) " + tcMsg;

            _textLog(tcMsg);
        }

        private void _textLog(string logMessage)
        {
            if (_writeLogFile)
            {
                // _ficheroLog with an empty path returns at once, so this call cannot set a file
                // name. Without an earlier non-blank _ficheroLog call, the message is dropped.
                if (String.IsNullOrEmpty(_logFileName))
                    _ficheroLog("");

                if (String.IsNullOrEmpty(_logFileName))
                    return;

                 // Lines are appended in ISO-8859-1 and prefixed with a dd/MM/yyyy HH:mm:ss
                 // timestamp.
                 _logFile = new StreamWriter(System.IO.File.Open(_logFileName, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1"));
                 try
                 {
                     _logFile.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), logMessage);
                 }
                 finally
                 {
                     _logFile.Dispose();
                 }
            }
        }

        public void _ficheroLog(String lcPath = "")
        {
             // A blank path leaves the current log file name unchanged. Otherwise D:\Srv becomes
             // D:\Srv\LOGS\LiveUpdate.txt, and the LOGS folder is created if needed.
             if (String.IsNullOrEmpty(lcPath.Trim())) return;

                 lcPath += "\\LOGS\\";
                 if (!Directory.Exists(lcPath))
                     Directory.CreateDirectory(lcPath);

                 _logFileName = lcPath + "LiveUpdate.txt";
        }

        /// <summary>
        /// The secondary server entry wins, and the primary is read only when the secondary is
        /// missing or blank. A blank terminal folder returns an empty string.
        /// </summary>
        public string _RutaServidor(string tcTerminal)
        {
            string lcRuta = "";
            if (!string.IsNullOrEmpty(tcTerminal.Trim()))
            {
                lcRuta = _LeerConfigIni("[SERVIDOR_2]", tcTerminal, "config.ini");
                // Si no localiza la ruta del servidor secundario, buscará la ruta del servidor principal
                if (string.IsNullOrEmpty(lcRuta.Trim()))
                    lcRuta = _LeerConfigIni("[SERVIDOR]", tcTerminal, "config.ini");
            }
            return lcRuta;
        }

        public string _CarpetaTemporal(string tcKey)
        {
           // A random name such as abcd1234.xyz is cut to abcd1234, so each call returns a new
           // folder under %TEMP%\LiveUpdate. CreateDirectory also creates the LiveUpdate parent.
           string lcResul = Path.Combine(Path.Combine(Path.GetTempPath(), tcKey), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
           Directory.CreateDirectory(lcResul);
           return lcResul;
        }


        public string _GetRutaActual()
        {
            string lcPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            lcPath = _AddBS(lcPath);
            return lcPath;
        }

        public string _AddBS(string tcPath)
        {
            if (string.IsNullOrEmpty(tcPath))
                return string.Empty;

            // Adds exactly one trailing backslash: C:\App becomes C:\App\ and C:\App\ stays as it
            // is. The returned path is trimmed in both cases.
            if (tcPath.Trim().EndsWith("\\"))
            {
                return tcPath.Trim();
            }
            else
            {
                return tcPath.Trim() + "\\";
            }
        }

        /// <summary>
        /// Returns the path of the first subfolder that GetDirectories lists, or an empty string
        /// when there is none. Any other subfolders are ignored.
        /// </summary>
        public string _GetSubFolder(string tcFolder)
        {
            string lcRelease = "";

            var loDir = new DirectoryInfo(tcFolder);
            var loSubDirs = loDir.GetDirectories();
            if (loSubDirs.Length > 0)
                lcRelease = Path.Combine(tcFolder, Convert.ToString(loSubDirs[0]));

            return lcRelease;
        }

        /// <summary>
        /// Loads the file into the caller's document. A missing file or a load error returns false
        /// with the reason in tcMsg.
        /// </summary>
        public bool _CargarTextoXml(string tcFitxerXml, ref XmlDocument toDoc, ref string tcMsg)
        {
            if (!File.Exists(tcFitxerXml))
                {
                    tcMsg = "No existe el fichero " + tcFitxerXml + ".";
                    return false;
                }

            bool lOk = true;

            try
            {
                // With no resolver, loading does not fetch external DTDs or entities the document
                // refers to.
                toDoc.XmlResolver = null;
                toDoc.Load(tcFitxerXml);
                
            }
            catch (Exception ex)
            {
                tcMsg = "Error al leer el fichero " + tcFitxerXml + "." + Environment.NewLine + ex.Message;
                lOk = false;
            }

            return lOk;
        }

        /// <summary>
        /// Deletes the folder and all its contents, swallowing errors, so a locked or missing
        /// folder does not stop the caller.
        /// </summary>
        public void _DeleteFolder(string tcCarpeta)
        {
            try
            {
                if (Directory.Exists(tcCarpeta))
                    Directory.Delete(tcCarpeta, true);
                    
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Delete errors are swallowed, so a file that stays in place is not reported.
        /// </summary>
        public void _DeleteFile(string tcFile)
        {
            try
            {
                if (File.Exists(tcFile))
                    File.Delete(tcFile);
            }
            catch (Exception)
            { }
        }    
    }
}
