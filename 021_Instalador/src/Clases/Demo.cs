/*
 * Builds a demo package from SQL Server data: backups of the common database, the current
 * exercise's database and each add-on database, plus a copia.ini listing them, all zipped into one
 * file. _CrearDemo stores the arguments and CrearFicherosDemo runs the steps in a fixed order,
 * stopping at the first one that returns false. CreateLogFile must run first, because it sets the
 * temp and backup folders and the log path that every later step uses. Each successful backup adds
 * an alias and a database name to _dicBds, which CrearFicheroConfig then writes out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace Instalador.Clases
{
    public class Demo
    ///****************************************
    /// Clase que se encarga de crear la demo
    /// ***************************************
    {
        /// <summary>
        /// Empty until CreateLogFile sets it.
        /// </summary>
        private string _logFile = "";
        private string _RutaTerm = "";
        private string _Comunes = "";
        private string _RutaTmp = "";
        private string _RutaBackup = "";
        private string _RutaSql = "";
        private string _FileZip = "";

        private string[] _params;
        /// <summary>
        /// Alias-to-value pairs written to copia.ini. EJERCICIO holds the exercise id and every
        /// other entry holds a database name. Dictionary.Add throws on a repeated key, so aliases
        /// must be unique and an instance can run _CrearDemo only once.
        /// </summary>
        private Dictionary<string, string> _dicBds = new Dictionary<string, string>();


        public void _CrearDemo(string[] args)
        {
            _params = args;

            CrearFicherosDemo();
        }

        private void CrearFicherosDemo()
        {
            // Creamos el fichero de log
            CreateLogFile();

            // Validar las entradas
            if ( !Validar() ) { return; }
            // Entered after a successful Validar and before any backup, so it precedes every
            // database entry.
            _dicBds.Add("EJERCICIO", DB.Ejercicio_EW);

            // Crear el backup de la bbdd de Comunes
            if (!CrearComunes()) { return; }

            // Crear el backup de la bbdd del ejercicio
            if (!CrearEjercicio()) { return; }

            // Crear el backup de las bbdd de los Add-ons
            if ( !CrearAddons() ) { return; }

            // Crear el fichero de configuración
            if (!CrearFicheroConfig()) { return; }

            //Crear el fichero Zip
            if (!CrearFicheroZip()) { return; }

            // Finalizar proceso
            Functions._SaveLog(_logFile, "Proceso finalizado correctamente.", false, true, eTiposAviso.SinAviso);
        }

        private bool CreateLogFile(string tcLog = "")
        {
            // All work happens under a fixed folder in the user's temp path. The backup subfolder
            // is deleted and recreated so .bak files from an earlier run are not zipped again.
            _RutaTmp = Path.Combine(Path.GetTempPath(), "Sage50demo");
            Functions._CreateFolderTemp(_RutaTmp);
            _RutaBackup = Path.Combine(_RutaTmp, "backup");
            Functions._EliminarCarpeta(_RutaBackup);
            Functions._CreateFolderTemp(_RutaBackup);
            // The log name carries the date as yyyyMMdd and the long time without colons, so
            // 14:05:09 becomes 140509 and each run gets its own log.
            string lcdataprocess = DateTime.Now.Date.ToString( "yyyyMMdd");
            string lcTimeProcess = DateTime.Now.ToLongTimeString().Replace(":","");
            _logFile = Path.Combine(_RutaTmp, "ProcesDemo_" + lcdataprocess + "_" + lcTimeProcess + ".txt");
            return true;
        }

        /// <summary>
        /// Arguments are read by position: 0 is the terminal path, 1 the common database and 2 the
        /// optional zip path. Missing ones stay empty.
        /// </summary>
        private bool Validar()
        {
            Functions._SaveLog(_logFile, "Inicio proceso demo" , false , true, eTiposAviso.SinAviso);
            // 1.- Comprobamos que an llegado los parámetros
            if (_params == null)
                {
                PresentarMensaje("No existen parámetros", true);
                return false;
            }
            // Recogemos parámetros
            if (_params.Length > 0)
            {
                _RutaTerm = _params[0];
                Functions._SaveLog(_logFile, "Parámetro 1: " + _RutaTerm, false, true, eTiposAviso.SinAviso);
            }
            if (_params.Length > 1)
            {
                _Comunes = _params[1];
                Functions._SaveLog(_logFile, "Parámetro 2: " + _Comunes, false, true, eTiposAviso.SinAviso);
            }
            if (_params.Length > 2)
            {
                _FileZip = _params[2];
                Functions._SaveLog(_logFile, "Parámetro 2: " + _FileZip, false, true, eTiposAviso.SinAviso);
            }
            // 2.- Comprobar que existe sage 50 en la ruta indicada
            if ( !main_s50._Connect_Sage50( _RutaTerm,  _Comunes, ""))
            {
                PresentarMensaje("No se ha podido conectar a Sage 50 " + main_s50._ErrorString, true);
                return false;
            }
            _RutaSql = DB._SQLRutaData();
            return true;
        }

        // ---------------------------------------------------------------------------------
        // Metodo que crear la copia de seguridad de la bbdd de comunes
        // --------------------------------------------------------------------------------- 
        private bool CrearComunes()
        {
            Functions._SaveLog(_logFile, "Crear copia de COMUNES", false, true, eTiposAviso.SinAviso);

            // These clean-up statements run before the backup so the copy includes their effect.
            // Their results are not checked; only the backup decides the return value.
            DB.SQLExec("delete from " + DB.SQLDatabase(DB.DbComunes, "actua"));
            DB.SQLExec("delete from " + DB.SQLDatabase(DB.DbComunes, "variable") + " where variable = 'ASIS_EMPRESA'");
            DB.SQLExec("UPDATE " + DB.SQLDatabase(DB.DbComunes, "codcom") + " SET version = '', version_tm = ''");

            return CrearBackup("COMUNES", DB.DbComunes,  _RutaBackup);
        }


        // ---------------------------------------------------------------------------------
        // Metodo que crear la copia de seguridad de la bbdd de gestión
        // --------------------------------------------------------------------------------- 
        private bool CrearEjercicio()
        {
            Functions._SaveLog(_logFile, "Crear copia de GESTION", false, true, eTiposAviso.SinAviso);

            DataTable ldt = new DataTable();
            // The exercise row whose [any] column, bracketed because ANY is a T-SQL keyword,
            // matches DB.Ejercicio_EW gives the management database name in conexion. No row, or
            // an empty name, returns false.
            if ( DB.SQLExec( "select conexion from " + DB.SQLDatabase( DB.DbComunes, "ejercici") + @" where [any] = " + DB.SQLString(DB.Ejercicio_EW), ref ldt ) && ldt != null && ldt.Rows.Count > 0 )
            {
                string tcDbGestion = Convert.ToString(ldt.Rows[0]["conexion"]);
                Functions._DisposeDatatable(ldt);
                if (!string.IsNullOrWhiteSpace(tcDbGestion))
                {
                    // A failed GESTION backup stops the process before copia.ini is written.
                    return CrearBackup("GESTION", tcDbGestion,  _RutaBackup);
                }
            }
            return false;
        }        
        // ---------------------------------------------------------------------------------
        // Metodo que crear la copia de seguridad de la bbdd de los Add-ons
        // --------------------------------------------------------------------------------- 
        private bool CrearAddons()
        {
            bool resul = false;
            Functions._SaveLog(_logFile, "Crear copia de los ADD-ONS", false, true, eTiposAviso.SinAviso);
            DataTable ldt = new DataTable();
            // Each row of modulos describes one add-on: nombre becomes the alias and tablas the
            // database name.
            resul = DB.SQLExec("select * from " + DB.SQLDatabase(DB.DbComunes, "modulos"), ref ldt);
            // No module rows is not a failure; an install without add-ons has nothing to back up.
            if (!resul || ldt == null)
            {
                return false;
            }
            foreach (DataRow ldr in ldt.Rows)
            {
                string tcNombreAddon = Convert.ToString(ldr["nombre"]);
                string tcNombreBd = Convert.ToString(ldr["tablas"]);
                // The && short-circuits: after the first failed backup, the remaining add-ons are
                // skipped and the method returns false.
                resul = resul && CrearBackup( tcNombreAddon, tcNombreBd, _RutaBackup);
            }
            Functions._DisposeDatatable(ldt);
            return resul;
        }

        private bool CrearBackup( string tcAlias, string tcNombreBd, string tcCarpetaBackup)
        {
            Functions._SaveLog(_logFile, "Crear copia de seguridad de " + tcNombreBd, false, true, eTiposAviso.SinAviso);
            // The trimmed name is used both for the backup and in _dicBds.
            tcNombreBd = tcNombreBd.Trim();
            if (string.IsNullOrWhiteSpace(tcNombreBd))
            {
                PresentarMensaje("El nombre de la base de datos no es correcto.", true);
                return false;
            }

            // The name is quoted two ways: ] is doubled inside the [ ] identifier, and ' is
            // doubled inside the N'...' literals for the file path and the backup name.
            string lcNombreBdSql = tcNombreBd.Replace("]", "]]");
            string lcNombreBdTexto = tcNombreBd.Replace("'", "''");
            string lcCarpetaTexto = tcCarpetaBackup.Replace("'", "''");
            // Writes the folder, a backslash, the database name and .bak, so database Gestion in
            // folder X goes to X\Gestion.bak. INIT overwrites any backup sets already in that
            // file, and STATS = 10 reports progress every 10 percent.
            if (! DB.SQLExec("BACKUP DATABASE [" + lcNombreBdSql + "] TO  DISK = N'" + lcCarpetaTexto + "\\" + lcNombreBdTexto + ".bak' WITH NOFORMAT, INIT, NAME = N'" + lcNombreBdTexto + "-Completa Base de datos Copia de seguridad', SKIP, NOREWIND, NOUNLOAD,  STATS = 10 "))
            {
                PresentarMensaje("No se ha podido crear el backup de la base de datos " + tcNombreBd + " " + DB.Error_Message, true);
                return false;
            }
            // Only a successful backup registers its alias, so copia.ini lists just the databases
            // whose .bak was written.
            _dicBds.Add(tcAlias, tcNombreBd);
            return true;
        }

        private bool CrearFicheroConfig()
        {
            Functions._SaveLog(_logFile, "Crear fichero copia.ini", false, true, eTiposAviso.SinAviso);
            if (_dicBds == null || _dicBds.Count == 0)
            {
                PresentarMensaje("No existen base de datos para añadir al fichero de configuración.", true);
                return false;
            }

            // copia.ini goes into the backup folder so that it is zipped together with the .bak
            // files.
            string lcFile = Path.Combine(_RutaBackup, "copia.ini");

            Functions._EliminarFichero(_RutaBackup);

            Functions._SaveLog(lcFile, "[CONFIG]", false, false, eTiposAviso.SinAviso);
            Functions._SaveLog(_logFile, "Añadir etiqueta CONFIG", false, true, eTiposAviso.SinAviso);
            foreach ( KeyValuePair< string , string > loKeyValue in _dicBds )
            {
                // Writes one KEY=value line per entry, both parts trimmed, for example COMUNES
                // followed by the common database name, under the [CONFIG] header written above.
                string lcLineText = loKeyValue.Key.Trim() + "=" + loKeyValue.Value.Trim();
                Functions._SaveLog(_logFile, "Añadir etiqueta " + lcLineText, false, true, eTiposAviso.SinAviso);
                Functions._SaveLog(lcFile, lcLineText, false, false, eTiposAviso.SinAviso);
            }
            return true;    
         }

        private bool CrearFicheroZip()
        {
            Functions._SaveLog(_logFile, "Crear fichero Zip", false, true, eTiposAviso.SinAviso);
            // Comprimimos la carpeta con el backup y el archivo copia.ini
            if (!Compress())
            {
                PresentarMensaje("No se ha podido comprimir la carpeta.", true);
                return false;
            }
            return true;
        }

        private bool Compress()
        {
            Functions._SaveLog(_logFile, "Comprimir fichero Zip", false, true, eTiposAviso.SinAviso);

            // La capeta donde se creará el archivo
            string zipFile = string.IsNullOrWhiteSpace(_FileZip) ? Path.Combine(_RutaTmp ,"backup.zip") : _FileZip;
            Functions._SaveLog(_logFile, "Fichero zip:" + zipFile, false, true, eTiposAviso.SinAviso);
            // Without a third argument the zip is backup.zip in the temp folder, outside the
            // folder being compressed. Any existing zip is deleted first, so the final File.Exists
            // check reflects this run.
            Functions._EliminarFichero(zipFile);

            try
            {
                // Instanciamos el motor que comprimirá la carpeta y su contenido
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                {
                    // Adds the contents of the backup folder, the .bak files and copia.ini, to the
                    // archive.
                    zip.AddDirectory(_RutaBackup);
                    zip.Save(zipFile);
                }
            }
            catch (Exception loError)
            {
                PresentarMensaje("Error al comprimir archivo " + loError.Message + ".", true);
                return false;
            }
            return File.Exists(zipFile);
        }

        private void PresentarMensaje( string tcMsg, bool tlError = false)
        {
            // A message box appears only when a debugger is attached. Otherwise the message goes
            // only to the log, so an unattended run never waits for input.
            if (Debugger.IsAttached)
            {
                Functions._MessageBox(tcMsg, "Proceso demo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            Functions._SaveLog(_logFile, tcMsg, tlError, true, eTiposAviso.SinAviso);
        }

    }
}
