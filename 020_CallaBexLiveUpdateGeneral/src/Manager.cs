/*
 * Serves as the entry points the update client calls to report a new update and to get an
 * application's installed version. Both methods start from keyFile's folder and look up a server
 * folder through config.ini, then point the shared log at that server's LOGS folder before
 * logging. AddNofity records each notified version as a one-row XML file under LOGS\NOTIFICA and
 * skips versions already recorded. GetVersion prefers the file version of the copy under the
 * server's terminal folder and falls back to keyFile itself.
 */
using System;
using System.IO;
using System.Diagnostics;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.LiveUpdate.General;
using Notifications = CallaBex.AutoUpdateClient.Enums.Notifications;
using Configuration = CallaBex.AutoUpdateClient.Enums.Configuration;

namespace CallaBex.LiveUpdate.General
{
    public class Manager
    {
        /// <summary>
        /// A single static instance shared by all calls, so _logFileName set by one call stays in
        /// effect for later calls that find no server folder.
        /// </summary>
        static Functions _oFunctions = new Functions();

        // <summary>
        /// NOTIFICACION DE ACTUALIZACIONES
        /// </summary>
        /// <param name="productId">Aplicación</param>
        /// <param name="keyFile">Key</param>
        /// <param name="notificationDateTime">Fecha</param>
        /// <param name="updateType">updateType</param>
        /// <param name="friendlyName">Friendlyname</param>
        /// <param name="version">Versión</param>
        /// <param name="description">Descripción</param>
        /// <param name="size">Tamaño</param>
        /// <param name="installMode">Modo de Instalación</param>
        /// <param name="installTime">Hora de descarga</param>
        public static void AddNofity(string productId,
            string keyFile,
            DateTime notificationDateTime,
            Notifications.UpdateType updateType,
            string friendlyName,
            string version,
            string description,
            long size,
            Configuration.UpdateModes installMode,
            AtTimeOfDay installTime)
        {
            // The server folder comes from config.ini in keyFile's directory; when no server
            // folder is found, _ficheroLog returns at once and the log path stays as it was.
            string tcMsg = string.Empty;
            string lcKeyFile = Path.GetFileName(keyFile);
            string lcPath = Path.GetDirectoryName(keyFile);


            string tcRutaServer = _oFunctions._RutaServidor(lcPath);
            _oFunctions._ficheroLog(tcRutaServer,"");


            _oFunctions.TractarMensaje("Nueva actualización Live Update", false);
            _oFunctions.TractarMensaje("ProductId: " + productId, false);
            _oFunctions.TractarMensaje("KeyFile: " + keyFile, false);
            _oFunctions.TractarMensaje("NotificationDateTime: " + Convert.ToString(notificationDateTime), false);
            _oFunctions.TractarMensaje("FriendlyName:" + friendlyName, false);
            _oFunctions.TractarMensaje("Version: " + version, false);
            _oFunctions.TractarMensaje("Description: " + description, false);
            _oFunctions.TractarMensaje("Size: " + Convert.ToString(size), false);

            // Si no existe la carpeta LOGS->NOTIFICA debemos crearla
            _oFunctions._CrearCarpeta(tcRutaServer + "\\LOGS");

			// Notification files live in <server>\LOGS\NOTIFICA, one file per version.
			string lcIniKeysDir = tcRutaServer + "\\LOGS\\NOTIFICA";

            _oFunctions._CrearCarpeta(lcIniKeysDir);

            // Comprobamos si ya existe el fichero para la versión de la aplicación.
			string lcTempXmlFile = "notifica_" + version + ".xml";
			// The file name is keyed only by version, so for example version "2.1.0" checks
			// "notifica_2.1.0.xml".
			Boolean llExisteFile = _oFunctions._ExisteFicheroCarpeta(lcIniKeysDir, lcTempXmlFile);

			if (!llExisteFile)
			{
				// Puede ser que el fichero esté marcado como borrado
				lcTempXmlFile = "_notifica_" + version + ".xml";
				// A leading underscore variant, "_notifica_<version>.xml", also counts as already
				// notified, so renaming a file this way stops the version from being recorded
				// again.
				llExisteFile = _oFunctions._ExisteFicheroCarpeta(lcIniKeysDir, lcTempXmlFile);
			}


            // Si existe ya la actualización añadida salimos sin hacer nada
			if (llExisteFile)
			{
                // Nothing is written when either file exists, so each version is notified at most
                // once.
                _oFunctions.TractarMensaje("Nueva actualización ya notificada.", false);
			}
			else
			{
                //Crear XML con los datos de la actualización
				string tcNombreTabla = "notifica";
                string tcCategoria = "Live Update";
                // The texts trim friendlyName and version, while the file names use version
                // untrimmed.
                String tcNombre = "Nueva actualización de " + friendlyName.Trim() + ", versión " + version.Trim();
                String tcDesc = "El servició de Live Update ha detectado una nueva actualización de " + friendlyName.Trim() + ", versión " + version.Trim();

				System.Data.DataTable tdtTable = new System.Data.DataTable();
				// If building the table fails the method returns without writing, and the error
				// has already been logged.
				if (!Crear_tabla_Notifica(ref tdtTable, tcNombreTabla, tcCategoria, tcNombre, tcDesc, "true")) return;

                // Crear el fichero xml nuevo
				lcTempXmlFile = Path.Combine(lcIniKeysDir, "notifica_" + version + ".xml");

				// Borramos el fichero si existe
				if (_oFunctions._CrearXml(tdtTable, lcTempXmlFile))
                        _oFunctions.TractarMensaje("Se ha añadido la nueva actualización.", false);
            }

        }

        //Crear la tabla con los datos de la actualización
        private static Boolean Crear_tabla_Notifica(ref System.Data.DataTable tdtTable,
                                                    string tcNombreTabla,
                                                    string tcCategoria,
                                                    string tcNombre,
                                                    string tcDesc,
                                                    string tcPermanente = "true")
        {
            // Creacion de la tabla
            tdtTable = new System.Data.DataTable();
            // Replaces the caller's table through ref, then builds four string columns and adds a
            // single row. The TableName becomes the element name for each row when _CrearXml
            // writes the XML. It returns false after logging if either stage throws.
            try
            {

                tdtTable.Columns.Add("categoria", typeof(String));
                tdtTable.Columns.Add("nombre", typeof(String));
                tdtTable.Columns.Add("descrip", typeof(String));
                // permanente is stored as text, so the caller's "true" is written literally.
                tdtTable.Columns.Add("permanente", typeof(String));

            }
            catch (Exception ex)
            {
                _oFunctions.TractarMensaje("Error en la creación de la tabla (" + ex.Message + ").", true);
                return false;
            }

            // Insertar datos en la tabla
            try
            {
                System.Data.DataRow tdrFila = tdtTable.NewRow();
                tdrFila["categoria"] = tcCategoria;
                tdrFila["nombre"] = tcNombre;
                tdrFila["descrip"] = tcDesc;
                tdrFila["permanente"] = tcPermanente;

                tdtTable.Rows.Add(tdrFila);

                // Setting the name after adding the row is enough, because it only needs to be set
                // before the table is serialised.
                tdtTable.TableName = tcNombreTabla;
            }
            catch (Exception ex)
            {
                _oFunctions.TractarMensaje("Error al insertar datos en la tabla (" + ex.Message + ").", true);
                return false;
            }

            return true;
        }

        // <summary>
        /// OBTENER VERSIÓN
        /// </summary>
        /// <param name="productId">Aplicación</param>
        /// <param name="keyFile">Key</param>
        /// <returns>Versión de la aplicación</returns>
        public static string GetVersion(string productId, string keyFile)
        {
            // The version is empty when keyFile does not exist, even if the server's terminal copy
            // was found.
            string lcVersion = string.Empty;
            Boolean llUsarServidorTerminal = false;

            string lcSubKeyFile = "";

            string lcKeyFile = Path.GetFileName(keyFile);
            string lcPath = Path.GetDirectoryName(keyFile);

            // Logging happens only when a server folder is found, since only then is the log path
            // set by this call.
            if (!string.IsNullOrEmpty(lcPath))
            {
                string tcRutaServer = _oFunctions._RutaServidor(lcPath);
                if (!string.IsNullOrEmpty(tcRutaServer))
                {
                   _oFunctions._ficheroLog(tcRutaServer, "");
                    _oFunctions.TractarMensaje("Obtener versión aplicación", false);
                    _oFunctions.TractarMensaje("ProductId: " + productId, false);
                    _oFunctions.TractarMensaje("KeyFile: " + keyFile, false);
                    // For example, keyFile "C:\App\app.exe" with server "\\srv\share" checks
                    // "\\srv\share\terminal\app.exe".
                    lcSubKeyFile = Path.Combine(tcRutaServer,@"terminal\" + lcKeyFile);
                    // FileVersion can be null or empty when the file has no version resource, and
                    // the empty check below then falls back to the local file.
                    if (File.Exists(lcSubKeyFile)) lcVersion = FileVersionInfo.GetVersionInfo(lcSubKeyFile).FileVersion;
                    llUsarServidorTerminal = true;
                }
            }

            // This check runs after the server lookup, so a missing local keyFile returns an empty
            // string and discards any version read from the server.
            if (!File.Exists(keyFile))
            {
                if (llUsarServidorTerminal) _oFunctions.TractarMensaje("No existe el fichero " + keyFile, false);
                return "";
            }

            // The local file's version is used only when no server copy was found or it had no
            // version.
            if (string.IsNullOrEmpty(lcVersion))
                lcVersion = FileVersionInfo.GetVersionInfo(keyFile).FileVersion;

            if (llUsarServidorTerminal) _oFunctions.TractarMensaje("Versión: " + lcVersion, false);

            return lcVersion;
        }
    }
}
