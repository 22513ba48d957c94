/*
 * Offline-communication helpers. They encrypt and decrypt files and strings, build and extract
 * password-protected zip archives, and create and delete Windows scheduled tasks. Most public
 * methods in clsOffLine catch exceptions, turn them into false or an empty string, and record the
 * outcome with clsFuncs.Generate_Xml_Return. Crear_Tarea_Programada reads back, through
 * Get_Xml_Value and Cadena_Desencriptar, the same keys that its success branch writes encrypted,
 * and reuses them only within _TimeExpirationTask seconds of the stored time stamp. Sucursales
 * keeps a branch as one row in SUCURSALES plus one linked row in each of four child tables, and
 * ImagenesOffline loads article images keyed by the main record's code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using brinoria.db;
using brinoria.interficies;
using Sage.Zip;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using gardenix.offline.Visual.Forms;
using ew = brinoria;

namespace gardenix.offline.Negocio.Clases
{
    public class clsOffLine
    {
        public string _SkydriveUser;
        public string _SkydrivePassword;
        /// <summary>
        /// When this is 0, stored credentials never expire. When it is positive, they are reused
        /// only while the age of the stored time stamp is below this many seconds. Example: with
        /// 30, a time stamp 45 seconds old counts as expired, and the user is asked again.
        /// </summary>
        public double _TimeExpirationTask = 30; // (Segundos). Establezca un valor superior a 0 para que la tarea de segundo plano 
                                                // siempre se vuelva a generar tras el tiempo indicado.
        public string _ErrorMessage;

        // Funciones agendas
        // -------------------------------------------------------------------------------
        public bool Config_Tarea_Programada_Envio(string tcHora)
        {
            return true;
        }
        public bool Config_Tarea_Programada_Recepcion(string tcHora)
        {
            return true;
        }

        // -------------------------------------------------------------------------------

        public bool Fichero_Encriptar(string tcFichero, string tcNombreOut)
        {
            // Reads the whole file into memory, turns it into Base64 text with line breaks,
            // encrypts that text and writes it to tcNombreOut as text. Fichero_Desencriptar
            // reverses these steps.
            bool lRet = true;
            string lcError = "";

            try
            {
                FileStream objFs = new FileStream(tcFichero, FileMode.Open, FileAccess.Read);
                byte[] objBuff = new byte[objFs.Length];
                objFs.Read(objBuff, 0, Convert.ToInt32(objFs.Length));

                // Convert.FromBase64String ignores whitespace, so the line breaks added here do
                // not stop Fichero_Desencriptar from decoding the text.
                string cadenaEncriptar = ENCRIPTAR.RijndaelSimple.Encriptar(Convert.ToBase64String(objBuff, Base64FormattingOptions.InsertLineBreaks), "<file-passphrase>", "<salt>");
                StreamWriter objFwrite = new StreamWriter(tcNombreOut);
                objFwrite.Write(cadenaEncriptar);
                objFwrite.Close();
            }
            catch (Exception ex)
            {
                lRet = false;
                lcError = ex.Message;
            }

            // The result is recorded as the text "True" or "False", together with any exception
            // message.
            clsFuncs.Generate_Xml_Return("Fichero_Encriptar", lRet.ToString(), lcError, "");
            return lRet;
        }

        public bool Fichero_Desencriptar(string tcFichero, string tcNombreOut)
        {
            bool lRet = true;
            string lcError = "";

            try
            {
                // Leer y desencriptar el contenido del fichero
                StreamReader objFread = new StreamReader(tcFichero);
                string cadenaRead = objFread.ReadToEnd();
                objFread.Close();

                // Desciptar contenido con la frase de paso
                string strDesencriptar = ENCRIPTAR.RijndaelSimple.Desencriptar(cadenaRead, "<file-passphrase>", "<salt>");
                byte[] buffer = Convert.FromBase64String(strDesencriptar);

                // FileMode.CreateNew throws when tcNombreOut already exists. The catch then turns
                // that into false, so the caller must remove an existing output file first.
                FileStream objFwrite = new FileStream(tcNombreOut, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                objFwrite.Write(buffer, 0, buffer.Length);
                objFwrite.Close();
            }
            catch (Exception ex)
            {
                lRet = false;
                lcError = ex.Message;
            }

            clsFuncs.Generate_Xml_Return("Fichero_Desencriptar", lRet.ToString(), lcError, "");
            return lRet;
        }

        public string Cadena_Encriptar(string tcCadena)
        {
            string lRet = "";
            string lcError = "";

            try
            {
                lRet = ENCRIPTAR.RijndaelSimple.Encriptar(tcCadena, "<string-passphrase>", "<salt>");
            }
            catch (Exception ex)
            {
                // On failure the caller gets an empty string, and the XML record holds an empty
                // value and the error text.
                lRet = "";
                lcError = ex.Message;
            }

            clsFuncs.Generate_Xml_Return("Cadena_Encriptar", lRet, lcError, "");
            return lRet;
        }

        public string Cadena_Desencriptar(string tcCadenaEncriptada)
        {
            string lRet = "";
            string lcError = "";

            // Empty or whitespace input returns "" at once and writes no XML record.
            // Crear_Tarea_Programada relies on this, so a stored value that is missing stays
            // empty.
            if (string.IsNullOrWhiteSpace(tcCadenaEncriptada)) return "";

            try
            {
                lRet = ENCRIPTAR.RijndaelSimple.Desencriptar(tcCadenaEncriptada, "<string-passphrase>", "<salt>");
            }
            catch (Exception ex)
            {
                lRet = "";
                lcError = ex.Message;
            }

            clsFuncs.Generate_Xml_Return("Cadena_Desencriptar", lRet, lcError, "");
            return lRet;
        }

        /// <summary>
        /// tcCarpeta may name a file or a folder. The return value is only the name of the work
        /// folder, not a full path, and it is "" on any exception.
        /// </summary>
        public string Fichero_Comprimir(string tcCarpeta, string tcNombreOutZIP)
        {
            string lcFileOutEncripted = "";
            string lcError = "";
            string carpetaTrabajo = "";
            
            try
            {
                DirectoryInfo DirInfo;
                FileInfo flInfo = new FileInfo(tcCarpeta);
                // FileInfo.Exists is false for a directory, so a folder path falls through to the
                // folder branch.
                bool esFichero = flInfo.Exists;

                if (!esFichero)
                {
                    DirInfo = new DirectoryInfo(tcCarpeta);
                }
                else
                {
                    DirInfo = flInfo.Directory;
                }

                // ZIP: ProyectoNX.ZIP
                string nameOutZIP_NX = Path.GetFileName(tcNombreOutZIP);

                // Extensión del Fichero
                string extFile = Path.GetExtension(tcNombreOutZIP);
                // The comparison is case-sensitive. "Copia.zip" keeps its name, "Copia" becomes
                // "Copia.zip", and "COPIA.ZIP" becomes "COPIA.ZIP.zip".
                if (extFile != ".zip")
                {
                    extFile = ".zip";
                }
                else
                {
                    extFile = "";
                }

                // Carpeta de trabajo único
                carpetaTrabajo = nameOutZIP_NX + "_Zip";

                // Adding "\\" and then taking GetDirectoryName yields the folder itself for a
                // folder input, and the file's folder for a file input. Example: tcCarpeta
                // "C:\Datos" with tcNombreOutZIP "Copia" gives the work folder
                // "C:\Datos\Copia_Zip" and the archive "C:\Datos\Copia_Zip\Copia.zip".
                lcFileOutEncripted = Path.GetDirectoryName(DirInfo.FullName + "\\") + "\\" + carpetaTrabajo;

                if (Directory.Exists(lcFileOutEncripted))
                {
                    // For a folder input the work folder sits inside the folder being zipped.
                    // Deleting it here, before GetDirectories runs, and creating it again only
                    // after all entries are added, keeps an older archive out of the new one.
                    Directory.Delete(lcFileOutEncripted, true);
                }
                
                SageZip ZIP = new SageZip();
                ZIP.Password = "<zip-password>";
                // Entries are stored with relative paths, so extraction rebuilds the structure
                // under the target folder.
                ZIP.CompressionFolderInfo = CompressionFolderInfo.SaveRelativePath;

                if (!esFichero)
                {
                    // Empaquetar todos los directorios y ficheros escogidos por el usuario
                    DirectoryInfo DirInfoMain = new DirectoryInfo(tcCarpeta);

                    // Añadir todos los subdirectorios de la ruta principal 
                    DirectoryInfo[] Subdirectorios = DirInfoMain.GetDirectories();
                    for (int i = 0; i < Subdirectorios.Length; i++)
                    {
                        // Subfolders are added through AddPath, and files at the top level are
                        // added one by one in the next loop.
                        ZIP.AddPath(Subdirectorios[i].FullName, true);
                    }

                    // Añadir todos los ficheros de la ruta principal 
                    FileInfo[] Ficheros = DirInfoMain.GetFiles();
                    for (int i = 0; i < Ficheros.Length; i++)
                    {
                        // Añadir fichero
                        ZIP.AddFile(Ficheros[i].FullName);
                    }
                }
                else
                {
                    ZIP.AddFile(flInfo.FullName);
                }

                // Crear la carpeta de trabajo único        
                clsFuncs._CreateDirectory(lcFileOutEncripted);

                ZIP.FileName = Path.Combine(lcFileOutEncripted, nameOutZIP_NX + extFile);                
                ZIP.Compress();
            }
            catch (Exception ex)
            {
                carpetaTrabajo = "";
                lcError = ex.Message;
            }

            // The recorded value is the work-folder name, or "" after an error.
            clsFuncs.Generate_Xml_Return("Comprimir", carpetaTrabajo, lcError, "");

            return carpetaTrabajo;
        }

        /// <summary>
        /// Returns the total size in bytes of all files in dir and, recursively, in every
        /// subfolder.
        /// </summary>
        private static long DirSize(DirectoryInfo dir)
        {
            return dir.GetFiles().Sum(fi => fi.Length) +
                   dir.GetDirectories().Sum(di => DirSize(di));
        }

        public bool Fichero_Descomprimir(string tcNombreZIP, string tcNombreCarpetaOut, bool limpiarCarpetaDestino)
        {
            bool lRet = true;
            string lcError = "";

            // A missing archive gives false without any exception, and the XML record holds the
            // message in its place.
            if (!File.Exists(tcNombreZIP))
            {
                lRet = false;
                lcError = "No se ha encontrado el fichero para descomprimir.";
            }
            else
            {
                try
                {
                    // Limpieza de la carpeta de destino antes de descomprimir
                    if (limpiarCarpetaDestino && Directory.Exists(tcNombreCarpetaOut))
                    {
                        Directory.Delete(tcNombreCarpetaOut, true);
                    }

                    clsFuncs._CreateDirectory(tcNombreCarpetaOut); // Crear carpeta si no existe

                    // Configurar el SageZip para extraer el archivo
                    SageZip zip = new SageZip();
                    zip.FileName = tcNombreZIP;
                    zip.Password = "<zip-password>";
                    // Extracted files keep the time stamps stored in the archive rather than the
                    // extraction time.
                    zip.RestoreDateTimeOnExtract = true;

                    zip.Extract(tcNombreCarpetaOut, (byte)ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, "", ""); // Extraer archivos descomprimidos en la carpeta destino
                }
                catch (Exception ex)
                {
                    lRet = false;
                    lcError = ex.Message;
                }
            }

            clsFuncs.Generate_Xml_Return("Descomprimir", lRet.ToString(), lcError, "");
            return lRet;
        }

        /// <summary>
        /// tcTipoTarea must not be null, because it is read before any try block. A value other
        /// than "envio" (trimmed, any case) only changes the error text to the reception wording.
        /// It is also added unchanged to the key of the final XML record.
        /// </summary>
        public bool Crear_Tarea_Programada(string tcRutaEXE, string tcNombreTarea, string tcHora, string tcRutaServ, string tcTipoTarea)
        {
            bool lRet = true;
            string lcError = "";
            string lcUser = "";
            string lcOrdenador = "";
            string lcUserMachine = "";
            string lcDomain = "";
            string lcPassword = "";
            bool lsActivarDesactivarTarea = false;
            string lcTexto = "";

            if (tcTipoTarea.ToLower().Trim() == "envio") lcTexto = "el envío de datos de Comunicaciones Offline";
            else lcTexto = "la recepción de datos de Comunicaciones Offline";

            // Descripción de la tarea para el programador de tareas de Windows
            string lcDescription = "Automatización del envío y de la recepción de datos de Sage Zallavia Comunicaciones Offline";

            // Consultar si se ha establecido una tarea programada
            if (Convert.ToBoolean(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "value", "Boolean")))
            {
                // An empty time stamp skips reuse entirely, so the dialog below is shown.
                string tsDate = clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "time_stamp", "DateTime");

                if (!string.IsNullOrWhiteSpace(tsDate))
                {
                    // Convertir la fecha en formato registro
                    DateTime lastGroundTask = DateTime.Parse(tsDate);

                    // Limitar el tiempo de vida de la tarea programada en segundo plano
                    // =============================================================================
                    bool tareaCaducada = false;
                    if (_TimeExpirationTask != 0)
                    {
                        TimeSpan runGroundTask = System.DateTime.Now - lastGroundTask;

                        // The limit is exclusive. With 30, an age of exactly 30.0 seconds already
                        // counts as expired.
                        tareaCaducada = !(runGroundTask.TotalSeconds < _TimeExpirationTask);
                    }
                    // =============================================================================

                    if (!tareaCaducada)
                    {
                        // These keys match the ones written encrypted in the success branch
                        // further down, and each value is decrypted back to plain text.
                        lcOrdenador = Cadena_Desencriptar(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "Machine", "String"));
                        lcUserMachine = Cadena_Desencriptar(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "UserMachine", "String"));
                        lcDomain = Cadena_Desencriptar(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "Domain", "String"));
                        lcPassword = Cadena_Desencriptar(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "Password", "String"));
                        lcUser = Cadena_Desencriptar(clsFuncs.Get_Xml_Value("Crear_Tarea_Programada", "WindowsUser", "String"));
                    }
                }
            }

            // Crear la tarea programada
            if (string.IsNullOrWhiteSpace(lcUser) && string.IsNullOrWhiteSpace(lcOrdenador))
            {
                // The dialog appears only when neither a session user nor a machine is known. This
                // happens when nothing valid is stored, the stored values have expired, or they
                // decrypt to empty.
                frmUserDialog frm = new frmUserDialog();

                // A server path starting with two backslashes is offered in full as the default
                // machine.
                if (!string.IsNullOrWhiteSpace(tcRutaServ) && tcRutaServ.Substring(0, 2) == "\\\\") frm._Ordenador = tcRutaServ;
                else frm._Ordenador = "";

                frm.ShowDialog();

                // The values are read back whatever way the dialog was closed. The user-name check
                // that follows returns false when the name is left empty.
                lcOrdenador = frm._Ordenador;
                lcUserMachine = frm._Usuario;
                lcDomain = frm._Dominio;
                lcPassword = frm._Password;
            }

            // Usuario de la sesión
            if (string.IsNullOrWhiteSpace(lcOrdenador))
            {
                // Local case: the account is the bare user name, and an empty password is passed
                // as null to the registration call.
                if (string.IsNullOrWhiteSpace(lcUser)) lcUser = lcUserMachine;
                if (string.IsNullOrWhiteSpace(lcPassword)) lcPassword = null;
            }
            else
            {
                // Usuario del dominio
                if (lcOrdenador.Substring(0, 2) != "\\\\") lcOrdenador = "\\\\" + lcOrdenador;

                if (string.IsNullOrWhiteSpace(lcDomain)) lcUser = lcOrdenador + "\\" + lcUserMachine;
                else lcUser = lcDomain + "\\" + lcUserMachine;
            }

            // Verificar que el usuario no sea nulo
            if (string.IsNullOrWhiteSpace(lcUserMachine)) return false;


            // Crear el programador de tareas de Windows
            try
            {
                // Hora de ejecución de la tarea
                int posHora = tcHora.IndexOf(':', 0);
                // tcHora must be "HH:MM" or "HH:MM:SS". "21:30" gives 21 and 30, and "08:15:00"
                // gives 8 and 15, with the seconds ignored. Input with no colon makes Substring
                // throw, and the catch turns that into false.
                short shouer = Convert.ToInt16(tcHora.Substring(0, posHora));
                posHora++;
                int posMinuto = tcHora.IndexOf(':', posHora);
                short sminute = 0;
                if (posMinuto == -1) sminute = Convert.ToInt16(tcHora.Substring(posHora));
                else sminute = Convert.ToInt16(tcHora.Substring(posHora, posMinuto - posHora));

                // Gestor del programador de tareas
                TaskService ts;
                // A TaskService is opened on the remote machine with the given credentials when
                // one is set, and on the local machine otherwise.
                if (string.IsNullOrWhiteSpace(lcOrdenador)) ts = new TaskService();
                else
                {
                    ts = new TaskService(lcOrdenador, lcUserMachine, lcDomain, lcPassword, lsActivarDesactivarTarea);
                }

                // Eliminar la tarea programada anterior si existe
                if (!Borrar_Tarea_Programada(tcNombreTarea)) return false;

                // Crear la tarea
                TaskDefinition tdNew = ts.NewTask();

                // Descripción de la tarea
                tdNew.RegistrationInfo.Description = lcDescription;

                // Activador diario
                DailyTrigger dt = new DailyTrigger(1); // todos

                // Hora de inicio de la tarea
                dt.StartBoundary = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, shouer, sminute, 0);
                // A zero interval and zero duration mean no repeat within the day, so the trigger
                // fires once daily at the start time. Each run is stopped after 2 hours.
                dt.Repetition.Interval = new TimeSpan(0, 0, 0);
                dt.Repetition.Duration = new TimeSpan(0, 0, 0);
                dt.ExecutionTimeLimit = new TimeSpan(2, 0, 0); // 2 horas

                tdNew.Triggers.Add(dt);

                // Ejecutable
                ExecAction ac = new ExecAction();
                // tcRutaEXE must contain '/'. Everything before the first '/' is the executable,
                // and everything from the '/' on is the argument string, with '$' turned into '|'.
                // Example: "C:\App\sync.exe/envio$A" gives path "C:\App\sync.exe" and arguments
                // "/envio|A". Without a '/', Substring throws and the method returns false.
                string fichero = tcRutaEXE.Substring(0, tcRutaEXE.IndexOf('/'));
                string directorio = Path.GetDirectoryName(fichero);

                ac.Path = fichero;
                ac.WorkingDirectory = directorio;
                ac.Arguments = tcRutaEXE.Substring(tcRutaEXE.IndexOf('/')); // Parámetro para lanzar el envío de datos a la nube
                ac.Arguments = ac.Arguments.Replace('$', '|');

                tdNew.Actions.Add(ac);

                // Establecer la tarea en el planificador de windows
                ts.RootFolder.RegisterTaskDefinition(tcNombreTarea, tdNew, TaskCreation.CreateOrUpdate, lcUser, lcPassword, TaskLogonType.Password, null);
            }
            catch (Exception ex)
            {
                lRet = false;
                lcError = ex.Message;
            }

            // Guardar configuración para siguiente
            if (!lRet)
            {
                // The failure is shown to the user, and the general record is set to "False", so
                // the next call does not reuse stored credentials.
                MessageBox.Show("No ha sido posible crear la tarea programada para " + lcTexto + "." + Environment.NewLine + Environment.NewLine + "(" + lcError + ")", "Crear Tarea Programada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", lRet.ToString(), "", "");
            }
            else
            {
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", lRet.ToString(), "", "");
                // These encrypted values are what the next call reads back and decrypts while they
                // are still within the time limit.
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", Cadena_Encriptar(lcUser), "", "WindowsUser");
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", Cadena_Encriptar(lcPassword), "", "Password");
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", Cadena_Encriptar(lcOrdenador), "", "Machine");
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", Cadena_Encriptar(lcUserMachine), "", "UserMachine");
                clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada", Cadena_Encriptar(lcDomain), "", "Domain");
            }
            // A separate record per task type keeps the result and error text for sending and for
            // receiving apart.
            clsFuncs.Generate_Xml_Return("Crear_Tarea_Programada_" + tcTipoTarea, lRet.ToString(), lcError, "");
            return lRet;
        }

        /// <summary>
        /// A task that does not exist counts as success. Only an exception from the scheduler
        /// returns false.
        /// </summary>
        public bool Borrar_Tarea_Programada(string tcNombreTarea)
        {
            bool lRet = true;
            string lcError = "";

            try
            {
                // This always works against the local machine's scheduler, even when
                // Crear_Tarea_Programada has opened a remote one.
                using (TaskService ts = new TaskService())
                {
                    Microsoft.Win32.TaskScheduler.Task existingTask = ts.FindTask(tcNombreTarea, true);
                    if (existingTask != null)
                    {
                        // Eliminar la tarea existente
                        ts.RootFolder.DeleteTask(tcNombreTarea, true);
                    }
                }

            }
            catch (Exception ex)
            {
                lRet = false;
                lcError = ex.Message;
            }

            // The task name is part of the key, so each task gets its own result record.
            clsFuncs.Generate_Xml_Return("Borrar_Tarea_Programada_" + tcNombreTarea, lRet.ToString(), lcError, "");
            return lRet;
        }

        /// <summary>
        /// Builds len characters, each picked from 26 uppercase letters and 10 digits. A len of 0
        /// gives an empty string, and a negative len makes Enumerable.Repeat throw.
        /// </summary>
        public static string GetRandomString(int len)
        {
            Random random = new Random();
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Repeat(chars, len)
                                        .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        private static readonly HashSet<Type> NumericTypes = new HashSet<Type>
        {
            typeof(int),  typeof(double),  typeof(decimal),
            typeof(long), typeof(short),   typeof(sbyte),
            typeof(byte), typeof(ulong),   typeof(ushort),
            typeof(uint), typeof(float)
        };

        public static bool IsNumeric(Type myType)
        {
            // Nullable types are unwrapped first, so int? counts as numeric. char, bool, enums and
            // any type not in the set return false.
            return NumericTypes.Contains(Nullable.GetUnderlyingType(myType) ?? myType);
        }
    }

    public class clsSkydrive
    {
        protected string _User;
        protected string _Password;
        internal bool _Connected;
        protected string _RootWebFolder = "ew.offline";
        internal string _ErrorMessage = "";
    }

    /// <summary>
    /// A branch that is stored as one SUCURSALES row plus one line each in SUCURALM, SUCURCONF,
    /// SUCURLET and SUCURCAJA, all linked by the branch code.
    /// </summary>
    public class Sucursales
    {
        public string _codigo { get; set; } = "";
        public string _descripcion { get; set; } = "";
        public string _almacen { get; set; } = "";
        public string _serie { get; set; } = "";
        public string _caja { get; set; } = "";
        public bool _seleccionado { get; set; }

        public Sucursales(DataRow tdrItem)
        {
            // Column names differ from the properties: NOMBRE fills _descripcion and LETRA fills
            // _serie. ACTIVA must convert to bool, or the constructor throws.
            _codigo = Convert.ToString(tdrItem["CODIGO"]);
            _descripcion = Convert.ToString(tdrItem["NOMBRE"]);
            _almacen = Convert.ToString(tdrItem["ALMACEN"]);
            _serie = Convert.ToString(tdrItem["LETRA"]);
            _caja = Convert.ToString(tdrItem["CAJA"]);
            _seleccionado = Convert.ToBoolean(tdrItem["ACTIVA"]);
        }

        public Sucursales(string tcCodigo, string tcDescripcion, string tcAlmacen, string tcSerie, string tcCaja, bool tlSel)
        {
            _codigo = tcCodigo;
            _descripcion = tcDescripcion;
            _almacen = tcAlmacen;
            _serie = tcSerie;
            _caja = tcCaja;
            _seleccionado = tlSel;
        }

        /// <summary>
        /// Only the code is set, and the other text properties keep their "" defaults. That is
        /// enough for _Delete, while _Insert would write empty values.
        /// </summary>
        public Sucursales(String tcCodigo)
        {
            _codigo = tcCodigo;
        }

        public Sucursales()
        {
        }

        public Boolean _Delete()
        {
            bool lRet = true;

            // Each step runs only while every earlier one has succeeded, so after a failed delete
            // the remaining tables are left untouched.
            lRet = lRet && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURSALES") + " WHERE CODIGO = " + DB.SQLString(_codigo));
            lRet = lRet && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURALM") + " WHERE SUCURSAL = " + DB.SQLString(_codigo));
            lRet = lRet && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURCONF") + " WHERE SUCURSAL = " + DB.SQLString(_codigo));
            lRet = lRet && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET") + " WHERE SUCURSAL = " + DB.SQLString(_codigo));
            lRet = lRet && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURCAJA") + " WHERE SUCURSAL = " + DB.SQLString(_codigo));

            return lRet;
        }

        public Boolean _Insert(int idConf)
        {
            bool lRet = true;
            String lcSql = String.Empty;

            lcSql = String.Format("INSERT INTO {0} (CODIGO, NOMBRE, SERIE, VISTA, LICENCIA, ACTIVA, DELDOCS) VALUES ({1}, {2}, '', 1, '', {3}, 0) ", DB.SQLDatabase("OFFLINE", "SUCURSALES"), DB.SQLString(_codigo), DB.SQLString(this._descripcion), this._seleccionado ? 1 : 0);
            // The first insert sets the result on its own, and each later insert runs only if
            // everything before it succeeded. The series is stored in SUCURLET, not in the main
            // table's SERIE column, which is written empty.
            lRet = DB.SQLExec(lcSql);

            lcSql = String.Format("INSERT INTO {0} (LINIA, SUCURSAL, ALMACEN, VISTA) VALUES (1, {1}, {2}, 1)", DB.SQLDatabase("OFFLINE", "SUCURALM"), DB.SQLString(this._codigo), DB.SQLString(this._almacen));
            lRet = lRet && DB.SQLExec(lcSql);

            lcSql = String.Format("INSERT INTO {0} (SUCURSAL, IDCONF, VALOR, VISTA) VALUES ({1}, {2}, 1, 1)", DB.SQLDatabase("OFFLINE", "SUCURCONF"), DB.SQLString(this._codigo), idConf);
            lRet = lRet && DB.SQLExec(lcSql);

            lcSql = String.Format("INSERT INTO {0} (LINIA, SUCURSAL, LETRA, VISTA) VALUES (1, {1}, {2}, 1)", DB.SQLDatabase("OFFLINE", "SUCURLET"), DB.SQLString(this._codigo), DB.SQLString(this._serie));
            lRet = lRet && DB.SQLExec(lcSql);

            lcSql = String.Format("INSERT INTO {0} (LINIA, SUCURSAL, CAJA, VISTA) VALUES (1, {1}, {2}, 1)", DB.SQLDatabase("OFFLINE", "SUCURCAJA"), DB.SQLString(this._codigo), DB.SQLString(this._caja));
            lRet = lRet && DB.SQLExec(lcSql);

            return lRet;
        }

        /// <summary>
        /// Saving replaces the branch by deleting all its rows and inserting them again. When the
        /// delete fails, no insert is attempted.
        /// </summary>
        public Boolean _Save(int idConf)
        {
            bool lRet = true;
            lRet = lRet && this._Delete();
            lRet = lRet && this._Insert(idConf);

            return lRet;
        }
    }

    public class ImagenesOffline : Imagenes
    {
        public ImagenesOffline()
            : base()
        { }

        public override void _Load()
        {
            if (_ewMantePrincipal != null)
            {
                // When a main record is attached, its code becomes the article key before the base
                // class loads the images. Otherwise the key keeps whatever value it already held.
                _Claves._Articulo._Valor = _ewMantePrincipal._Codigo;
            }

            base._Load();
        }
    }
}
