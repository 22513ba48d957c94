/*
 * Provides helper routines for the Live Update service: reading values from an INI-style config
 * file, writing timestamped log lines, managing folders and files, and loading or writing XML.
 * Logging relies on state held in the instance. _ficheroLog must be called with a base path to set
 * _logFileName before TractarMensaje can write anything, and _writeLogFile gates each write.
 * _RutaServidor finds a terminal's server folder by reading its config.ini through _LeerConfigIni.
 * Several helpers catch exceptions and report them through TractarMensaje or a return value rather
 * than throwing.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Data;
using CallaBex.AutoUpdateClient.Enums;
using System.Windows.Forms;

namespace CallaBex.LiveUpdate.General
{
	class Functions
	{
        /// <summary>
        /// Reassigned on every log write and disposed by the using block right after, so no file
        /// handle stays open between messages.
        /// </summary>
        private System.IO.StreamWriter _logFile = null;
        /// <summary>
        /// Gates writing to the log file; TractarMensaje forces it back to true whenever the
        /// process is not interactive or _noMessage is set.
        /// </summary>
        public bool _writeLogFile = true;
        /// <summary>
        /// When true, error message boxes are suppressed even in an interactive session.
        /// </summary>
        public bool _noMessage = false;
        /// <summary>
        /// Stays empty until _ficheroLog receives a non-blank path, and while it is empty nothing
        /// is logged.
        /// </summary>
        public string _logFileName = "";
		
		#region Funciones de Fichero

        /// <summary>
        /// Scans the file line by line for a line equal, after trimming, to the tag (for example
        /// "[SERVIDOR]"), then returns the trimmed line that follows it. The value is the next
        /// line, not a key=value pair. The result is empty when the file is missing, the tag is
        /// absent or a read fails, so callers cannot tell these cases apart.
        /// </summary>
        public string _LeerConfigIni(string tcEtiqueta, string tcRuta, string tcFile)
        {
            StreamReader oFichero;
            string lcRuta = string.Empty;
            string lcLineaLeida = string.Empty;
            Boolean lcEncontrado = false;

            try
            {
                tcEtiqueta = tcEtiqueta.Trim();
                // A null or empty tcRuta falls back to the folder of the running assembly.
                lcRuta = (string.IsNullOrEmpty(tcRuta) ? _GetRutaActual() : tcRuta);
                lcRuta = Path.Combine(lcRuta, tcFile);

                if (File.Exists(lcRuta))
                {
                    oFichero = File.OpenText(lcRuta);

                    while ((lcLineaLeida = oFichero.ReadLine()) != null)
                    {
                        lcLineaLeida = lcLineaLeida.Trim();
                        if (lcLineaLeida == tcEtiqueta)
                        {
                            lcLineaLeida = oFichero.ReadLine().Trim();
                            lcEncontrado = true;
                            // The first matching tag wins, and any later duplicates of the same
                            // tag are ignored.
                            break;
                        }
                    }
                    oFichero.Close();
                }

                if (!lcEncontrado) lcLineaLeida = "";
            }
            catch (Exception ex)
            {
                // Reported as an error, so an interactive session also shows a message box.
                TractarMensaje("Error al leer fichero " + tcFile + "." + Environment.NewLine + ex.Message, true);
                lcLineaLeida = "";
            }

            return lcLineaLeida;
        }

        #endregion

        #region Funciones de Mensaje

        /// <summary>
        /// Prefixes the text with "(Error) " or "(Registro) " and passes it to _textLog. Only
        /// errors can raise a message box, and informational messages go to the log alone.
        /// </summary>
        public void TractarMensaje(string tcMsg, Boolean tlError = false)
        {
            // Without a user session a message box cannot be seen, so logging is switched on to
            // make sure the message is kept somewhere.
            if ((!Environment.UserInteractive) || (_noMessage))
            {
                _writeLogFile = true;
            }
            else
            {
                if (tlError) MessageBox.Show("Error:" + tcMsg, "Servicio Live Update");
            }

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
                // _ficheroLog with no arguments returns at once, so _logFileName stays empty and
                // the message is not written. Callers must set a path first.
                if (string.IsNullOrEmpty(_logFileName)) _ficheroLog();
                if (string.IsNullOrEmpty(_logFileName)) return;

                // Append mode creates the file if needed and adds to its end; each call opens and
                // closes the file and writes in ISO-8859-1.
                using (_logFile = new System.IO.StreamWriter(System.IO.File.Open(_logFileName, FileMode.Append),
                                                             Encoding.GetEncoding("iso-8859-1")))
                {
                    // Each line is written as "dd/MM/yyyy HH:mm:ss : " followed by the prefixed
                    // message.
                    _logFile.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), logMessage);
                }
            }
        }

        public void _ficheroLog(string lcPath="", string lcFichero="")
        {

            if (string.IsNullOrEmpty(lcPath.Trim())) 
                return;

            lcPath = lcPath + "\\LOGS\\";

            if (!Directory.Exists(lcPath)) 
                Directory.CreateDirectory(lcPath);

            if (string.IsNullOrEmpty(lcFichero.Trim())) 
                _logFileName = lcPath + "LiveUpdate.txt";
            else
                _logFileName = lcPath + lcFichero;
        }      
        #endregion

        #region Funciones de Carpeta

		/// <summary>
		/// Reads the server folder from config.ini in the terminal folder and prefers the
		/// [SERVIDOR_2] entry. It falls back to [SERVIDOR] when that entry is empty, and returns an
		/// empty string when the terminal path is blank or neither tag is found.
		/// </summary>
		public string _RutaServidor(string tcTerminal)
		{
            string lcDir = "";

            if (!string.IsNullOrEmpty(tcTerminal.Trim()))
            {
                // buscamos primero el servidor_2 por si esta configurada la aplicación
                lcDir = _LeerConfigIni("[SERVIDOR_2]", tcTerminal, "config.ini");
                if (string.IsNullOrEmpty(lcDir.Trim()))
                {
                    // Si no está configurada la aplicación cogemos el servidor.
                    lcDir = _LeerConfigIni("[SERVIDOR]", tcTerminal, "config.ini");
                }
            }
            return lcDir;
        }

        /// <summary>
        /// Builds &lt;temp&gt;\&lt;tcKey&gt;\&lt;random name&gt; using the extension-less part of a
        /// random file name. CreateDirectory also creates the tcKey level, so the full new folder
        /// path is returned.
        /// </summary>
        public string _CarpetaTemporal (string tcKey)
        {
             string tcPath = Path.Combine(Path.Combine(Path.GetTempPath(), tcKey),
                                            Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            Directory.CreateDirectory(tcPath);

            return tcPath;
        }

        public void _CrearCarpeta(string tcCarpeta)
        {
            // Creamos la carpeta si no existe
            if (!Directory.Exists(tcCarpeta)) 
                Directory.CreateDirectory (tcCarpeta);            
        }

        /// <summary>
        /// Returns the running assembly's folder with a trailing backslash, which callers can join
        /// a file name onto.
        /// </summary>
        public string _GetRutaActual()
        {
            string tcPath;

            tcPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            tcPath = _AddBS(tcPath);

            return tcPath;
        }

        /// <summary>
        /// Trims the path and makes sure it ends in exactly one trailing backslash, so "C:\App "
        /// becomes "C:\App\" and "C:\App\" is returned trimmed. Null or empty input gives an empty
        /// string.
        /// </summary>
        public string _AddBS(string tcPath)
        {
            if (string.IsNullOrEmpty(tcPath))
                return string.Empty;
            else
                if (tcPath.Trim().EndsWith("\\"))
                    return tcPath.Trim();
                else
                    return tcPath.Trim() + "\\";
        }

        /// <summary>
        /// Joins the string form of the first entry from GetDirectories onto tcFolder. It returns
        /// an empty string when there are no subfolders and throws if tcFolder does not exist.
        /// </summary>
        public string _GetSubFolder (string tcFolder)
        {
            string lcSubFolder = "";

            DirectoryInfo tdFolder = new DirectoryInfo(tcFolder); 
            DirectoryInfo[] dirs = tdFolder.GetDirectories();

            if (dirs.Length  > 0)
                 lcSubFolder = Path.Combine(tcFolder, Convert.ToString(dirs[0]));

            return lcSubFolder;
        }
        #endregion

        #region Funciones Xml

        /// <summary>
        /// Loads the file into the caller's document. It returns false with tcMsg set when the file
        /// is missing or cannot be parsed, and leaves tcMsg untouched on success.
        /// </summary>
        public Boolean _CargarTextoXml(string tcFitxerXml, ref XmlDocument toDoc, ref string tcMsg)
		{
            if (!File.Exists(tcFitxerXml))
            {
                tcMsg = "No existe el fichero " + tcFitxerXml + ".";
                return false;
            }

			Boolean llResult = true;

			try
			{
				toDoc.Load(tcFitxerXml);                
			}
            catch (Exception ex)
            {
				tcMsg = "Error al leer el fichero " + tcFitxerXml + "." + Environment.NewLine + ex.Message;
				llResult = false;
			}

			return llResult;
		}
        #endregion

        #region Funciones de Ficheros

        /// <summary>
        /// Deletes the folder and everything under it. Any failure is ignored, so callers that must
        /// know the result have to check Directory.Exists afterwards.
        /// </summary>
        public void _DeleteFolder(string tcCarpeta)
        {
            try
            {
                if (Directory.Exists(tcCarpeta))
                    Directory.Delete(tcCarpeta, true);
            }
            catch (Exception) 
            {
            }
        }

        public void _DeleteFile(string tcFile)
        {
            try
            {
                // Borramos el fichero si existe
                if (File.Exists(tcFile))
                    File.Delete(tcFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A missing folder is logged as information and returns false, the same result as a
        /// missing file, so the return value alone does not say which case happened.
        /// </summary>
        public Boolean _ExisteFicheroCarpeta(string tcCarpeta, string tcFile)
        {
            if (!Directory.Exists(tcCarpeta))
            {
                TractarMensaje("La carpeta " + tcCarpeta + " no existe.", false);
                return false;
            }

            string lcFile;
            lcFile = Path.Combine(tcCarpeta, tcFile);

            return File.Exists(lcFile);
        }

        /// <summary>
        /// Deletes any existing file, then writes the table's rows as XML without a schema. It
        /// returns false after logging an error when the write fails.
        /// </summary>
        public Boolean _CrearXml(System.Data.DataTable tdtTable, string tcFile)
        {
            Boolean llCreado = true;

            // Borramos el fichero si existe
            _DeleteFile(tcFile);

            try
            {
                tdtTable.WriteXml(tcFile, System.Data.XmlWriteMode.IgnoreSchema);
            }
            catch (Exception ex)
            {
                TractarMensaje("Error al crear el fichero " + tcFile + " (" + ex.Message + ").", true);
                llCreado = false;
            }

            return llCreado;

        }
        #endregion
    }
}
