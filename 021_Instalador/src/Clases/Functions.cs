using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace Instalador.Clases
{
    /// <summary>
    /// Written from its callers: the installer's helpers (Clases.Functions), which no file of the
    /// part holds. install.ini (Params._FileInterno, beside the executable) and config.ini (in the
    /// terminal folder) are read as the program reads them elsewhere: a label line, its value on the
    /// next line.
    /// </summary>
    public static class Functions
    {
        #region Tipos

        /// <summary>Lo que se instala: el servidor, un terminal, un módulo (addon) o el modo avanzado.</summary>
        public enum OpcionInstal { No, Servidor, Terminal, Avanzado, Addon }

        /// <summary>Tipo de instalación, del nombre del ejecutable (InstalarSage50_trial_e, _trialpartner_p...).</summary>
        public enum TipoInstal { Normal, Trial, TrialPartner }

        /// <summary>Sabor de la prueba, la letra final del nombre del ejecutable (e, p, s, a).</summary>
        public enum OpcionSabor { No, Premium, Standard, Esencial, Asesor }

        #endregion

        /// <summary>Último error de las funciones que lo guardan.</summary>
        public static string _MsgError = "";

        #region Mensajes y log

        public static DialogResult _MessageBox(string tcTexto, string tcTitulo = "", MessageBoxButtons teBotones = MessageBoxButtons.OK,
            MessageBoxIcon teIcono = MessageBoxIcon.Information, MessageBoxDefaultButton teDefecto = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(tcTexto, string.IsNullOrEmpty(tcTitulo) ? Params._NombreProducto : tcTitulo, teBotones, teIcono, teDefecto);
        }

        /// <summary>Añade una línea al log, con la fecha y la hora si tlTime y el tipo de aviso delante; las de ERROR y AVISO del log del proceso, también al log de errores.</summary>
        public static void _SaveLog(string tcFile, string tcMsg, bool tlError = false, bool tlTime = false, eTiposAviso teAviso = eTiposAviso.SinAviso)
        {
            if (string.IsNullOrWhiteSpace(tcFile)) return;
            try
            {
                string lcAviso = tlError ? _GetEnumDescription(eTiposAviso.Error) : _GetEnumDescription(teAviso);
                string lcLinea = (tlTime ? DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " : "") + (string.IsNullOrEmpty(lcAviso) ? "" : "(" + lcAviso + ") ") + tcMsg;
                File.AppendAllText(tcFile, lcLinea + Environment.NewLine, Encoding.UTF8);
                if ((!string.IsNullOrEmpty(lcAviso) || tcMsg.StartsWith("(ERROR)")) && tcFile == Params._LogFile && !string.IsNullOrWhiteSpace(Params._LogFileError))
                    File.AppendAllText(Params._LogFileError, lcLinea + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception) { }
        }

        /// <summary>Añade el texto tal cual al fichero (el log de sentencias SQL).</summary>
        public static void _SaveLogFile(string tcFile, string tcTexto)
        {
            if (string.IsNullOrWhiteSpace(tcFile)) return;
            try { File.AppendAllText(tcFile, tcTexto + Environment.NewLine, Encoding.UTF8); } catch (Exception) { }
        }

        /// <summary>Sube el log a la carpeta tcCarpeta del almacenamiento de la descarga (ConfigCDDTO).</summary>
        public static void _SaveLogAzure(string tcFile, string tcCarpeta)
        {
            if (string.IsNullOrWhiteSpace(tcFile) || !File.Exists(tcFile)) return;
            try
            {
                ConfigCDDTO loConfig = _GetConfigDescargaCD();
                if (loConfig == null || string.IsNullOrWhiteSpace(loConfig._Url)) return;
                new Azure.Storage.Blobs.BlobContainerClient(new Uri(loConfig._Url.TrimEnd('/') + "/" + loConfig._ContainerName),
                    new Azure.Identity.ClientSecretCredential(loConfig._TenantId, loConfig._ClientId, loConfig._ClientSecret))
                    .GetBlobClient(tcCarpeta.Replace("\\", "/") + "/" + Path.GetFileName(tcFile)).Upload(tcFile, true);
            }
            catch (Exception) { }
        }

        /// <summary>Nombre de fichero de log nuevo en la carpeta: prefijo, fecha y hora.</summary>
        public static string _GetFileLog(string tcCarpeta, string tcPrefijo = "")
        {
            string lcFile = (string.IsNullOrEmpty(tcPrefijo) ? "install" : tcPrefijo) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
            return Path.Combine(tcCarpeta, lcFile);
        }

        public static string _ReadFile(string tcFile, Encoding toEncoding = null)
        {
            try { return File.Exists(tcFile) ? File.ReadAllText(tcFile, toEncoding ?? Encoding.UTF8) : ""; } catch (Exception) { return ""; }
        }

        /// <summary>Fichero de resultado del modo automático: líneas "etiqueta=valor" (proceso, porcentage, resultado, error).</summary>
        public static void _CrearFicheroResultado(string tcFile, string tcProceso, string tcPorcentaje, string tcResultado, string tcError = "")
        {
            if (string.IsNullOrWhiteSpace(tcFile)) return;
            try
            {
                File.WriteAllText(tcFile, "proceso=" + tcProceso + Environment.NewLine + "porcentage=" + tcPorcentaje + Environment.NewLine +
                    "resultado=" + tcResultado + Environment.NewLine + "error=" + tcError + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception) { }
        }

        /// <summary>El valor de la línea "etiqueta=valor" del texto de un fichero de resultado.</summary>
        public static string _GetFileLabel(string tcTexto, string tcEtiqueta)
        {
            foreach (string lcLinea in (tcTexto ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                int lnIgual = lcLinea.IndexOf('=');
                if (lnIgual > 0 && string.Equals(lcLinea.Substring(0, lnIgual).Trim(), tcEtiqueta, StringComparison.OrdinalIgnoreCase)) return lcLinea.Substring(lnIgual + 1).Trim();
            }
            return "";
        }

        /// <summary>Guarda la última instalación (carpetas del servidor y del terminal, COMUNES) en lastinstall.ini de los datos de programa.</summary>
        public static void _CreateLastInstallation(string tcCarpetaServidor, string tcCarpetaTerminal, string tcComunes)
        {
            try
            {
                string lcRuta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Params._FolderAlliance);
                Directory.CreateDirectory(lcRuta);
                GuardarConfigIni("[SERVIDOR]", tcCarpetaServidor, lcRuta, "lastinstall.ini");
                GuardarConfigIni("[TERMINAL]", tcCarpetaTerminal, lcRuta, "lastinstall.ini");
                GuardarConfigIni("[COMUNES]", tcComunes, lcRuta, "lastinstall.ini");
            }
            catch (Exception ex) { _MsgError = ex.Message; }
        }

        public static string _GetEnumDescription(Enum teValor)
        {
            FieldInfo loCampo = teValor.GetType().GetField(teValor.ToString());
            DescriptionAttribute loDesc = loCampo == null ? null : loCampo.GetCustomAttribute<DescriptionAttribute>();
            return loDesc == null ? teValor.ToString() : loDesc.Description;
        }

        public static T _GetValueFromDescription<T>(string tcDescripcion)
        {
            foreach (FieldInfo loCampo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute loDesc = loCampo.GetCustomAttribute<DescriptionAttribute>();
                if ((loDesc != null && loDesc.Description == tcDescripcion) || loCampo.Name == tcDescripcion) return (T)loCampo.GetValue(null);
            }
            return default(T);
        }

        #endregion

        #region Ficheros de configuración

        /// <summary>El valor de la línea que sigue a la etiqueta; la ruta vacía es la carpeta del ejecutable, el fichero vacío config.ini.</summary>
        public static string LeerConfigIni(string tcEtiqueta, string tcRutaIni, string tcFicheroIni = "")
        {
            try
            {
                string lcFile = Path.Combine(string.IsNullOrEmpty(tcRutaIni) ? _GetFolderName() : tcRutaIni, string.IsNullOrEmpty(tcFicheroIni) ? "config.ini" : tcFicheroIni);
                if (!File.Exists(lcFile)) return "";
                string[] laLineas = File.ReadAllLines(lcFile, Encoding.Default);
                for (int i = 0; i < laLineas.Length - 1; i++)
                {
                    if (string.Equals(laLineas[i].Trim(), tcEtiqueta.Trim(), StringComparison.OrdinalIgnoreCase)) return laLineas[i + 1].Trim();
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>En la sección tcSeccion, el valor de la línea "clave=valor" de tcClave.</summary>
        public static string LeerConfigIni(string tcSeccion, string tcClave, string tcRutaIni, string tcFicheroIni)
        {
            try
            {
                string lcFile = Path.Combine(string.IsNullOrEmpty(tcRutaIni) ? _GetFolderName() : tcRutaIni, tcFicheroIni);
                if (!File.Exists(lcFile)) return "";
                bool llSeccion = false;
                foreach (string lcLinea in File.ReadAllLines(lcFile, Encoding.Default).Select(x => x.Trim()))
                {
                    if (lcLinea.StartsWith("[")) { llSeccion = string.Equals(lcLinea, tcSeccion, StringComparison.OrdinalIgnoreCase); continue; }
                    int lnIgual = lcLinea.IndexOf('=');
                    if (llSeccion && lnIgual > 0 && string.Equals(lcLinea.Substring(0, lnIgual).Trim(), tcClave, StringComparison.OrdinalIgnoreCase)) return lcLinea.Substring(lnIgual + 1).Trim();
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>Escribe el valor en la línea que sigue a la etiqueta (la añade si no está).</summary>
        public static bool GuardarConfigIni(string tcEtiqueta, string tcValor, string tcRutaIni, string tcFicheroIni = "")
        {
            try
            {
                string lcFile = Path.Combine(string.IsNullOrEmpty(tcRutaIni) ? _GetFolderName() : tcRutaIni, string.IsNullOrEmpty(tcFicheroIni) ? "config.ini" : tcFicheroIni);
                List<string> llsLineas = File.Exists(lcFile) ? File.ReadAllLines(lcFile, Encoding.Default).ToList() : new List<string>();
                int lnPos = llsLineas.FindIndex(x => string.Equals(x.Trim(), tcEtiqueta.Trim(), StringComparison.OrdinalIgnoreCase));
                if (lnPos < 0) { llsLineas.Add(tcEtiqueta); llsLineas.Add(tcValor); }
                else if (lnPos == llsLineas.Count - 1) llsLineas.Add(tcValor);
                else llsLineas[lnPos + 1] = tcValor;
                File.WriteAllLines(lcFile, llsLineas, Encoding.Default);
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Valor de la etiqueta en el config.ini de la carpeta; con tlRuta se le añade la barra final.</summary>
        public static bool _GetLabelConfig(string tcRuta, string tcEtiqueta, bool tlRuta, ref string tcValor)
        {
            tcValor = LeerConfigIni(tcEtiqueta, tcRuta, "config.ini");
            if (string.IsNullOrWhiteSpace(tcValor)) { _MsgError = "El fichero de configuración no tiene la estructura esperada. No contiene el tag " + tcEtiqueta + "."; return false; }
            if (tlRuta) tcValor = _AddBS(tcValor);
            return true;
        }

        /// <summary>Si la etiqueta de install.ini vale tcValor.</summary>
        public static bool _GetLabelConfigValue(string tcEtiqueta, string tcValor)
        {
            return string.Equals(LeerConfigIni(tcEtiqueta, "", Params._FileInterno), tcValor, StringComparison.OrdinalIgnoreCase);
        }

        public static string _GetFileLabelIntern(string tcEtiqueta) => LeerConfigIni(tcEtiqueta, "", Params._FileInterno);

        public static string _GetFolderFtp(string tcEtiqueta) => LeerConfigIni(tcEtiqueta, "", Params._FileInterno);

        /// <summary>Dirección de los servicios web ([services] de install.ini; sin ella, este equipo), con la barra final.</summary>
        public static string _GetEntornoServices()
        {
            string lcUrl = LeerConfigIni("[services]", "", Params._FileInterno);
            if (string.IsNullOrWhiteSpace(lcUrl)) lcUrl = "http://127.0.0.1/";
            return lcUrl.EndsWith("/") ? lcUrl : lcUrl + "/";
        }

        /// <summary>Valor de configuración tcId (ConfigFTPIds) que dan los servicios web; "" si no se obtiene.</summary>
        public static string _GetConfigFTP(string tcId)
        {
            string lcError = "";
            string lcValor = Realizar_Peticion_Web(Params._GetValueGlobal("wc_ServicesSage50_WS").ToString() + "configftp/" + tcId, ref lcError, true);
            return string.IsNullOrWhiteSpace(lcError) ? (lcValor ?? "").Trim().Trim('"') : "";
        }

        /// <summary>Configuración del almacenamiento de la descarga (ConfigFTPIds.DescargaCD, un JSON).</summary>
        public static ConfigCDDTO _GetConfigDescargaCD()
        {
            string lcJson = _GetConfigFTP(ConfigFTPIds.DescargaCD);
            if (string.IsNullOrWhiteSpace(lcJson)) return null;
            try { return Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigCDDTO>(lcJson); } catch (Exception) { return null; }
        }

        public static bool _ConvertJsonDiccionario(string tcJson, ref Dictionary<string, object> tdicValores)
        {
            try
            {
                tdicValores = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(tcJson);
                return tdicValores != null;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static bool _Xml2Datatable(string tcFile, ref DataTable tdtTabla)
        {
            try
            {
                if (!File.Exists(tcFile)) return false;
                DataSet lds = new DataSet();
                lds.ReadXml(tcFile);
                if (lds.Tables.Count == 0) return false;
                tdtTabla = lds.Tables[0];
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        #endregion

        #region Ejecutable, tipo de instalación y alianza

        public static string _GetFolderName() => Path.GetDirectoryName(_GetEjecutableFile());

        /// <summary>La carpeta del ejecutable.</summary>
        public static string _GetEjecutablePath() => _GetFolderName();

        private static string _GetEjecutableFile() => Assembly.GetEntryAssembly()?.Location ?? Assembly.GetExecutingAssembly().Location;

        /// <summary>Nombre del ejecutable, con o sin la extensión.</summary>
        public static string _GetEjecutableName(bool tlExtension)
        {
            string lcFile = _GetEjecutableFile();
            return tlExtension ? Path.GetFileName(lcFile) : Path.GetFileNameWithoutExtension(lcFile);
        }

        /// <summary>Trial o TrialPartner cuando el nombre del ejecutable lleva "_trial" o "_trialpartner".</summary>
        public static TipoInstal _GetTypeInstal()
        {
            string lcNombre = _GetEjecutableName(false).ToLower();
            if (lcNombre.Contains("_trialpartner")) return TipoInstal.TrialPartner;
            if (lcNombre.Contains("_trial")) return TipoInstal.Trial;
            return TipoInstal.Normal;
        }

        public static OpcionSabor _GetSaborInstal()
        {
            if (_GetTypeInstal() == TipoInstal.Normal) return OpcionSabor.No;
            switch (_GetEjecutableName(false).ToLower().Last())
            {
                case 'e': return OpcionSabor.Esencial;
                case 'p': return OpcionSabor.Premium;
                case 's': return OpcionSabor.Standard;
                case 'a': return OpcionSabor.Asesor;
            }
            return OpcionSabor.No;
        }

        public static bool _EsInstalacionTrial() => _GetTypeInstal() != TipoInstal.Normal;

        /// <summary>El id de la empresa de alianza: el número que sigue al último "_" del nombre del ejecutable.</summary>
        public static bool _GetIdAlliance(string tcFile, ref string tcIdEmpresa)
        {
            string lcNombre = Path.GetFileNameWithoutExtension(tcFile ?? "");
            int lnPos = lcNombre.LastIndexOf('_');
            string lcId = lnPos < 0 ? "" : lcNombre.Substring(lnPos + 1);
            if (lcId.Length == 0 || !lcId.All(char.IsDigit)) return false;
            tcIdEmpresa = lcId;
            return true;
        }

        public static string ObtenerEmpresaAlianza()
        {
            string lcId = "";
            return _GetIdAlliance(_GetEjecutableFile(), ref lcId) ? lcId : "";
        }

        public static bool _EsEmpresaAlianza(Params.eAlianzas teAlianza) => ObtenerEmpresaAlianza() == ((int)teAlianza).ToString();

        /// <summary>Si el ejecutable es el de la migración (CallaBex.Migrations.EW.S50).</summary>
        public static bool _IsDTSZallavia() => string.Equals(_GetEjecutableName(false), Params._NombreDTSExe, StringComparison.OrdinalIgnoreCase);

        /// <summary>Si la actualización llega por LiveUpdate (argumento "liveupdate" de la línea de órdenes).</summary>
        public static bool _ActualizacionLiveUpdate() => Environment.GetCommandLineArgs().Any(x => x.ToLower().Contains("liveupdate"));

        public static Assembly _LoadAssemblyFrom(string tcFile)
        {
            try { return File.Exists(tcFile) ? Assembly.LoadFrom(tcFile) : null; } catch (Exception ex) { _MsgError = ex.Message; return null; }
        }

        /// <summary>Las referencias de la librería: su nombre y si están firmadas (tienen clave pública).</summary>
        public static List<Tuple<string, bool>> _LibreriaReferencias(string tcFile)
        {
            Assembly loAssembly = Assembly.ReflectionOnlyLoadFrom(tcFile);
            return loAssembly.GetReferencedAssemblies().Select(x => Tuple.Create(x.FullName, (x.GetPublicKeyToken() ?? new byte[0]).Length > 0)).ToList();
        }

        #endregion

        #region Versiones

        public static string _GetFileVersion(string tcFile)
        {
            try { return File.Exists(tcFile) ? (FileVersionInfo.GetVersionInfo(tcFile).FileVersion ?? "") : ""; } catch (Exception) { return ""; }
        }

        /// <summary>La parte tnParte (0 la primera) de "2026.3.0.0"; 0 si no hay.</summary>
        public static int _GetVersionPart(string tcVersion, int tnParte)
        {
            string[] laPartes = (tcVersion ?? "").Split('.');
            int lnValor;
            return (tnParte < laPartes.Length && int.TryParse(laPartes[tnParte], out lnValor)) ? lnValor : 0;
        }

        /// <summary>Las tnPartes primeras partes de la versión.</summary>
        public static string _GetVersionList(string tcVersion, int tnPartes) => string.Join(".", (tcVersion ?? "").Split('.').Take(tnPartes));

        /// <summary>La versión como la guarda la licencia: sus tres primeras partes.</summary>
        public static string _GetVersionLicencia(string tcVersion) => _GetVersionList(tcVersion, 3);

        /// <summary>Número para ordenar versiones: cada parte en cuatro cifras.</summary>
        public static long _ConvertVersionToNumber(string tcVersion)
        {
            long lnNumero = 0;
            foreach (string lcParte in (tcVersion ?? "").Split('.').Take(4).Concat(Enumerable.Repeat("0", 4)).Take(4))
            {
                int lnParte;
                lnNumero = lnNumero * 10000 + (int.TryParse(lcParte, out lnParte) ? lnParte : 0);
            }
            return lnNumero;
        }

        /// <summary>Si la versión nueva es mayor que la actual.</summary>
        public static bool CompareVersion(string tcActual, string tcNueva) => _ConvertVersionToNumber(tcNueva) > _ConvertVersionToNumber(tcActual);

        /// <summary>Si la versión instalada (su segunda parte, 7830...) es menor que tnVersion.</summary>
        public static bool _IsVersionLower(int tnVersion) => _GetVersionPart(Params._versionInstalacion, 1) < tnVersion;

        /// <summary>Si la versión del CD (su segunda parte) es mayor o igual que tnVersion.</summary>
        public static bool _IsVersionCDUpper(int tnVersion) => _GetVersionPart(Params._versionCd, 1) >= tnVersion;

        #endregion

        #region Ficheros y carpetas

        /// <summary>Quita la barra final de la ruta, o la pone si tlPoner.</summary>
        public static string _AddRemoveBar(string tcRuta, bool tlPoner = false)
        {
            if (string.IsNullOrEmpty(tcRuta)) return tcRuta;
            return tlPoner ? _AddBS(tcRuta) : tcRuta.TrimEnd('\\');
        }

        /// <summary>Borra la carpeta temporal de las librerías de la actualización (librerias\update.temp del servidor).</summary>
        public static void _EliminarTemporalesLibrerias()
        {
            if (!string.IsNullOrWhiteSpace(Params._Rutaservidor)) _EliminarCarpeta(Path.Combine(Params._Rutaservidor, "librerias", "update.temp"));
        }

        public static string _AddBS(string tcRuta) => string.IsNullOrEmpty(tcRuta) || tcRuta.EndsWith("\\") ? tcRuta : tcRuta + "\\";

        public static bool _DirectorioExiste(string tcRuta) => !string.IsNullOrWhiteSpace(tcRuta) && Directory.Exists(tcRuta);

        /// <summary>Crea la carpeta tcRuta (sin ruta, una carpeta temporal nueva) y devuelve su ruta; "" si no se ha podido (motivo en _MsgError).</summary>
        public static string _CreateFolderTemp(string tcRuta)
        {
            try
            {
                string lcRuta = string.IsNullOrWhiteSpace(tcRuta) ? Path.Combine(Path.GetTempPath(), "tmp" + Guid.NewGuid().ToString("N").Substring(0, 8)) : tcRuta;
                Directory.CreateDirectory(lcRuta);
                return lcRuta;
            }
            catch (Exception ex) { _MsgError = ex.Message; return ""; }
        }

        /// <summary>La carpeta, creada si falta; "" si no se ha podido (motivo en _MsgError).</summary>
        public static string _GetEmptyFolder(string tcRuta) => string.IsNullOrWhiteSpace(tcRuta) ? "" : _CreateFolderTemp(tcRuta);

        public static bool _CopyFile(string tcOrigen, string tcDestino, bool overwrite = true, bool tlCrearCarpeta = false)
        {
            try
            {
                string lcCarpeta = Path.GetDirectoryName(tcDestino);
                if (tlCrearCarpeta && !string.IsNullOrEmpty(lcCarpeta)) Directory.CreateDirectory(lcCarpeta);
                File.Copy(tcOrigen, tcDestino, overwrite);
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static bool _CopyFolder(string tcOrigen, string tcDestino, bool tlSobreescribir)
        {
            try
            {
                if (!Directory.Exists(tcOrigen)) return false;
                Directory.CreateDirectory(tcDestino);
                foreach (string lcFile in Directory.GetFiles(tcOrigen))
                {
                    string lcDestino = Path.Combine(tcDestino, Path.GetFileName(lcFile));
                    if (tlSobreescribir || !File.Exists(lcDestino)) File.Copy(lcFile, lcDestino, true);
                }
                foreach (string lcDir in Directory.GetDirectories(tcOrigen))
                {
                    if (!_CopyFolder(lcDir, Path.Combine(tcDestino, Path.GetFileName(lcDir)), tlSobreescribir)) return false;
                }
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static bool _RenameFolder(string tcOrigen, string tcDestino)
        {
            try { Directory.Move(tcOrigen, tcDestino); return true; } catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static bool _EliminarFichero(string tcFile)
        {
            try { if (File.Exists(tcFile)) File.Delete(tcFile); return true; } catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Borra la carpeta con su contenido (o el fichero, si la ruta es un fichero).</summary>
        public static bool _EliminarCarpeta(string tcRuta)
        {
            try
            {
                if (Directory.Exists(tcRuta)) Directory.Delete(tcRuta, true);
                else if (File.Exists(tcRuta)) File.Delete(tcRuta);
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Tamaño del fichero en megabytes, redondeado a 2 decimales (como Download._FileFtpSize).</summary>
        public static double _GetFileSize(string tcFile) => File.Exists(tcFile) ? Math.Round(new FileInfo(tcFile).Length / 1024d / 1024d, 2) : 0;

        public static DateTime _GetFileModified(string tcFile) => File.Exists(tcFile) ? File.GetLastWriteTime(tcFile) : DateTime.MinValue;

        /// <summary>Espacio libre de la unidad, en gigabytes.</summary>
        public static double _DiskSpace(string tcUnidad)
        {
            try
            {
                DriveInfo loUnidad = DriveInfo.GetDrives().FirstOrDefault(x => x.Name.StartsWith(tcUnidad, StringComparison.OrdinalIgnoreCase))
                    ?? new DriveInfo(Path.GetPathRoot(Path.GetTempPath()));
                return loUnidad.AvailableFreeSpace / 1024d / 1024d / 1024d;
            }
            catch (Exception) { return 0; }
        }

        public static bool IsPathInProgramFiles(string tcRuta)
        {
            if (string.IsNullOrWhiteSpace(tcRuta)) return false;
            foreach (Environment.SpecialFolder leCarpeta in new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 })
            {
                string lcCarpeta = Environment.GetFolderPath(leCarpeta);
                if (!string.IsNullOrEmpty(lcCarpeta) && tcRuta.StartsWith(lcCarpeta, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>Si la carpeta es la de un CD de instalación: tiene la carpeta LIBRERIAS_NET o el fichero del programa.</summary>
        public static bool _EsRutaCd(string tcRuta)
        {
            return _DirectorioExiste(tcRuta) && (Directory.Exists(Path.Combine(tcRuta, "LIBRERIAS_NET")) || File.Exists(Path.Combine(tcRuta, Params._NombreSage50Zip)));
        }

        /// <summary>La ruta del CD que guarda el config.ini de la carpeta ([RUTACD]).</summary>
        public static bool _GetRutaCD(string tcRuta, ref string tcRutaCd)
        {
            string lcRuta = LeerConfigIni("[RUTACD]", tcRuta, "config.ini");
            if (!_EsRutaCd(lcRuta)) return false;
            tcRutaCd = lcRuta;
            return true;
        }

        /// <summary>La carpeta del CD que contiene la ruta dada (ella misma o una superior).</summary>
        public static string _GetRutaBase(string tcRuta)
        {
            DirectoryInfo loDir = string.IsNullOrWhiteSpace(tcRuta) ? null : new DirectoryInfo(tcRuta);
            while (loDir != null && !_EsRutaCd(loDir.FullName)) loDir = loDir.Parent;
            return loDir == null ? tcRuta : loDir.FullName;
        }

        /// <summary>Ruta de instalación válida (la carpeta en la que se instala): no vacía y sin caracteres no válidos.</summary>
        public static bool _CheckRutaInstall(string tcRuta)
        {
            if (string.IsNullOrWhiteSpace(tcRuta) || tcRuta.IndexOfAny(Path.GetInvalidPathChars()) >= 0) { _MsgError = "La ruta de instalación no es válida."; return false; }
            return true;
        }

        /// <summary>Carpeta del servidor válida: existe y se puede escribir en ella.</summary>
        public static bool _CheckRutaServidor(string tcRuta)
        {
            if (string.IsNullOrWhiteSpace(tcRuta)) { _MsgError = "No se ha indicado la carpeta del servidor."; return false; }
            if (!Directory.Exists(tcRuta)) { _MsgError = "No existe la carpeta del servidor " + tcRuta + "."; return false; }
            try
            {
                string lcPrueba = Path.Combine(tcRuta, "~" + Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(lcPrueba, "");
                File.Delete(lcPrueba);
                return true;
            }
            catch (Exception ex) { _MsgError = "No se puede escribir en la carpeta del servidor " + tcRuta + ": " + ex.Message; return false; }
        }

        /// <summary>Carpeta del terminal válida; con tlCrear se crea si falta.</summary>
        public static bool _CheckRutaTerminal(string tcRuta, bool tlCrear)
        {
            if (string.IsNullOrWhiteSpace(tcRuta)) { _MsgError = "No se ha indicado la carpeta del terminal."; return false; }
            if (!Directory.Exists(tcRuta))
            {
                if (!tlCrear) { _MsgError = "No existe la carpeta del terminal " + tcRuta + "."; return false; }
                return _CreateFolderTemp(tcRuta) != "" && _CheckRutaServidor(tcRuta);
            }
            return true;
        }

        /// <summary>Si la carpeta del terminal tiene ya el programa (sage50.exe y config.ini).</summary>
        public static bool _CheckRutaTerminalFicheros(string tcRuta)
        {
            return _DirectorioExiste(tcRuta) && File.Exists(Path.Combine(tcRuta, Params._NombreSage50Exe)) && File.Exists(Path.Combine(tcRuta, "config.ini"));
        }

        /// <summary>Si la carpeta del servidor está en este equipo (no es una ruta de red).</summary>
        public static bool _EsMaquinaServidor(string tcRuta)
        {
            if (string.IsNullOrWhiteSpace(tcRuta)) return false;
            if (!tcRuta.StartsWith("\\\\")) return true;
            string lcEquipo = tcRuta.TrimStart('\\').Split('\\')[0];
            return string.Equals(lcEquipo, _GetNameMachine(), StringComparison.OrdinalIgnoreCase) || lcEquipo == "127.0.0.1" || lcEquipo.ToLower() == "localhost";
        }

        /// <summary>Da control total sobre la carpeta al servicio de red (NETWORK SERVICE).</summary>
        public static bool _PermisosServicioRedCarpeta(string tcRuta)
        {
            try
            {
                System.Security.AccessControl.DirectorySecurity loSeguridad = Directory.GetAccessControl(tcRuta);
                loSeguridad.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                    new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.NetworkServiceSid, null),
                    System.Security.AccessControl.FileSystemRights.FullControl,
                    System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                    System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow));
                Directory.SetAccessControl(tcRuta, loSeguridad);
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static void _OpenExplorerFile(string tcFile)
        {
            try { Process.Start("explorer.exe", "/select,\"" + tcFile + "\""); } catch (Exception ex) { _MsgError = ex.Message; }
        }

        /// <summary>Acceso directo al programa en el escritorio (un .url que apunta al ejecutable).</summary>
        public static bool _AppShortcutToDesktop(string tcNombre, string tcRuta, string tcEjecutable)
        {
            try
            {
                string lcFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), tcNombre + ".url");
                string lcExe = Path.Combine(tcRuta, tcEjecutable);
                File.WriteAllText(lcFile, "[InternetShortcut]\r\nURL=file:///" + lcExe.Replace('\\', '/') + "\r\nIconIndex=0\r\nIconFile=" + lcExe + "\r\n");
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Descomprime el zip tcFile de tcCarpetaOrigen en tcCarpetaDestino.</summary>
        public static bool _Decompress_IC(string tcCarpetaOrigen, string tcFile, string tcCarpetaDestino)
        {
            try
            {
                string lcFile = Path.Combine(tcCarpetaOrigen, tcFile);
                using (Ionic.Zip.ZipFile loZip = Ionic.Zip.ZipFile.Read(lcFile))
                {
                    loZip.ExtractAll(tcCarpetaDestino, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        #endregion

        #region Procesos

        /// <summary>Número de procesos en marcha con ese nombre (sin ".exe"), este incluido.</summary>
        public static int _CheckPrevInstance(string tcProceso)
        {
            string lcNombre = tcProceso.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? tcProceso.Substring(0, tcProceso.Length - 4) : tcProceso;
            return Process.GetProcesses().Count(x => { try { return string.Equals(x.ProcessName, lcNombre, StringComparison.OrdinalIgnoreCase); } catch (Exception) { return false; } });
        }

        /// <summary>
        /// Ejecuta el programa y espera a que acabe; true si acaba con código 0 (tnEsperar 0 espera sin límite, en otro caso milisegundos).
        /// Un .msi se instala con msiexec y sus parámetros; una línea de órdenes dada como fichero se parte en programa y argumentos.
        /// </summary>
        public static bool _Execute(string tcCarpeta, string tcFile, string tcParametros = "", int tnEsperar = 0)
        {
            try
            {
                ProcessStartInfo loInfo = new ProcessStartInfo(Path.Combine(tcCarpeta, tcFile), tcParametros) { WorkingDirectory = tcCarpeta, UseShellExecute = false };
                if (tcFile.EndsWith(".msi", StringComparison.OrdinalIgnoreCase))
                {
                    loInfo.Arguments = "/i \"" + loInfo.FileName + "\" " + tcParametros;
                    loInfo.FileName = "msiexec.exe";
                }
                else if (tcFile.Contains(" ") && !File.Exists(loInfo.FileName))
                {
                    loInfo.FileName = tcFile.Substring(0, tcFile.IndexOf(' '));
                    loInfo.Arguments = tcFile.Substring(tcFile.IndexOf(' ') + 1) + tcParametros;
                }
                using (Process loProceso = Process.Start(loInfo))
                {
                    if (tnEsperar > 0) { if (!loProceso.WaitForExit(tnEsperar)) return false; }
                    else loProceso.WaitForExit();
                    return loProceso.ExitCode == 0;
                }
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Ejecuta el instalador con sus parámetros y espera; true si acaba con código 0 (o 3010, reinicio pendiente).</summary>
        public static bool _LaunchInstal(string tcFile, string tcParametros)
        {
            try
            {
                using (Process loProceso = Process.Start(new ProcessStartInfo(tcFile, tcParametros) { WorkingDirectory = Path.GetDirectoryName(tcFile), UseShellExecute = false }))
                {
                    loProceso.WaitForExit();
                    return loProceso.ExitCode == 0 || loProceso.ExitCode == 3010;
                }
            }
            catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Arranca el programa instalado y no espera.</summary>
        public static bool _ExecuteAplication(string tcCarpeta, string tcFile)
        {
            try { Process.Start(new ProcessStartInfo(tcFile) { WorkingDirectory = tcCarpeta }); return true; } catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Desbloquea los ficheros descargados de la carpeta (Unblock-File de PowerShell).</summary>
        public static bool _Powershell(string tcCarpeta)
        {
            return _Execute("", "powershell.exe", "-NoProfile -Command \"Get-ChildItem -LiteralPath '" + tcCarpeta + "' -Recurse | Unblock-File\"");
        }

        /// <summary>Si un programa con ese nombre está instalado: su clave de desinstalación y su código de producto (MSI).</summary>
        public static bool _GetProgramInstalled(string tcNombre, ref string tcClave, ref string tcCodigoMsi)
        {
            foreach (string lcRaiz in new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall" })
            {
                try
                {
                    using (RegistryKey loRaiz = Registry.LocalMachine.OpenSubKey(lcRaiz))
                    {
                        if (loRaiz == null) continue;
                        foreach (string lcSub in loRaiz.GetSubKeyNames())
                        {
                            using (RegistryKey loClave = loRaiz.OpenSubKey(lcSub))
                            {
                                if (!Convert.ToString(loClave?.GetValue("DisplayName")).StartsWith(tcNombre, StringComparison.OrdinalIgnoreCase)) continue;
                                tcClave = lcRaiz + "\\" + lcSub;
                                tcCodigoMsi = lcSub;
                                return true;
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            return false;
        }

        public static bool _UninstallMSI(string tcCodigoMsi) => _Execute("", "msiexec.exe", "/x " + tcCodigoMsi + " /qn /norestart");

        public static bool IsAdministrator()
        {
            try { return new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator); }
            catch (Exception) { return false; }
        }

        /// <summary>Lanza el instalador descargado y no espera.</summary>
        public static void _LaunchInstal(string tcFile)
        {
            try { Process.Start(new ProcessStartInfo(tcFile) { WorkingDirectory = Path.GetDirectoryName(tcFile) }); } catch (Exception ex) { _MsgError = ex.Message; }
        }

        public static bool OpenUrl(string tcUrl)
        {
            try { Process.Start(tcUrl); return true; } catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        public static bool _ServiceExist(string tcServicio)
        {
            try { return System.ServiceProcess.ServiceController.GetServices().Any(x => string.Equals(x.ServiceName, tcServicio, StringComparison.OrdinalIgnoreCase)); }
            catch (Exception) { return false; }
        }

        /// <summary>Abre (true) o cierra (false) la transacción de la conexión.</summary>
        public static bool _ControlTransacciones(bool tlIniciar) => tlIniciar ? DB.SQLBegin() : DB.SQLCommit();

        #endregion

        #region Equipo

        public static string _GetNameMachine() => Environment.MachineName;

        public static string _GetNameUser() => Environment.UserName;

        public static bool _GetWindows64bits() => Environment.Is64BitOperatingSystem;

        public static ulong _GetTotalMemoryInBytes() => new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;

        /// <summary>Si el sistema es de la plataforma y versión dadas, o posterior.</summary>
        public static bool _RequisitosVersionSO(PlatformID tePlataforma, int tnMayor, int tnMenor, int tnBuild)
        {
            OperatingSystem loSO = Environment.OSVersion;
            return loSO.Platform == tePlataforma && loSO.Version >= new Version(tnMayor, tnMenor == 1 ? 0 : tnMenor, tnBuild);
        }

        /// <summary>Windows 10 (build 17763) o posterior, salvo que install.ini diga [REQUISITO_SO] NO.</summary>
        public static bool _RequisitivoVersionMinimaWindows() => _GetLabelConfigValue("[REQUISITO_SO]", "NO") || _RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 17763);

        public static object _GetRegistryKey(string tcClave, string tcValor)
        {
            try { using (RegistryKey loClave = Registry.LocalMachine.OpenSubKey(tcClave)) { return loClave?.GetValue(tcValor); } } catch (Exception) { return null; }
        }

        /// <summary>Escribe el valor DWORD en la clave (HKEY_LOCAL_MACHINE\... o HKEY_CURRENT_USER\...).</summary>
        public static bool _ModifyRegistryKey(string tcClave, string tcNombre, int tnValor)
        {
            try { Registry.SetValue(tcClave, tcNombre, tnValor, RegistryValueKind.DWord); return true; } catch (Exception ex) { _MsgError = ex.Message; return false; }
        }

        /// <summary>Si la versión de .NET Framework está instalada (NET Framework Setup\NDP).</summary>
        public static bool _CheckFramework(string tcVersion)
        {
            try { using (RegistryKey loClave = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + tcVersion)) { return loClave != null && Convert.ToInt32(loClave.GetValue("Install", 0)) == 1; } }
            catch (Exception) { return false; }
        }

        /// <summary>Si .NET Framework 4.8 ("Framework48": release 528040 o posterior) está instalado.</summary>
        public static bool _GetFrameworkInstalled(string tcFramework)
        {
            object loRelease = _GetRegistryKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Release");
            return loRelease != null && Convert.ToInt32(loRelease) >= (tcFramework == "Framework48" ? 528040 : 0);
        }

        /// <summary>Instancias de SQL Server del equipo (Microsoft SQL Server\Instance Names\SQL).</summary>
        public static List<string> _GetInstanciasSQL()
        {
            try
            {
                using (RegistryKey loClave = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
                {
                    return loClave == null ? new List<string>() : loClave.GetValueNames().Select(x => x == "MSSQLSERVER" ? _GetNameMachine() : _GetNameMachine() + "\\" + x).ToList();
                }
            }
            catch (Exception) { return new List<string>(); }
        }

        /// <summary>La versión de SQL Server que se instala según el sistema (la de sqlServer._TipoSqlserver).</summary>
        public static void _VersionSqlserverSO(ref Sqlserver toSqlServer)
        {
            toSqlServer._TipoSqlserver = _RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 17763) ? Sqlserver.VersionSql.Sql2025 : Sqlserver.VersionSql.Sql2019;
        }

        public static string _VersionSqlserverNombre(Sqlserver.VersionSql teTipo) => "Microsoft SQL Server " + teTipo.ToString().Replace("Sql", "") + " Express";

        #endregion

        #region Red

        public static void _EstablecerProtocoloTLS()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        public static bool _InternetOk(string tcUrl)
        {
            try
            {
                HttpWebRequest loPeticion = (HttpWebRequest)WebRequest.Create(tcUrl);
                loPeticion.Method = "HEAD"; loPeticion.Timeout = 5000;
                using (loPeticion.GetResponse()) { return true; }
            }
            catch (Exception) { return false; }
        }

        public static bool _InternetOk2(string tcUrl)
        {
            try { using (WebClient loCliente = new WebClient()) { loCliente.DownloadString(tcUrl); return true; } } catch (Exception) { return false; }
        }

        /// <summary>GET a los servicios web con su usuario; el error queda en tcError.</summary>
        public static string Realizar_Peticion_Web(string tcUrl, ref string tcError, bool tlAutenticar)
        {
            tcError = "";
            try
            {
                using (WebClient loCliente = new WebClient())
                {
                    loCliente.Encoding = Encoding.UTF8;
                    if (tlAutenticar) loCliente.Credentials = new NetworkCredential(Params._GetValueGlobal("wc_ServicesSage50_WS_User").ToString(), Params._GetValueGlobal("wc_ServicesSage50_WS_Pass").ToString());
                    return loCliente.DownloadString(tcUrl);
                }
            }
            catch (Exception ex) { tcError = ex.Message; return ""; }
        }

        /// <summary>POST del JSON a los servicios web con su usuario.</summary>
        public static bool _WebServicePost(string tcUrl, string tcJson, out string tcResultado, out string tcMensaje, bool tlAutenticar)
        {
            tcResultado = ""; tcMensaje = "";
            try
            {
                using (WebClient loCliente = new WebClient())
                {
                    loCliente.Encoding = Encoding.UTF8;
                    loCliente.Headers[HttpRequestHeader.ContentType] = "application/json";
                    if (tlAutenticar) loCliente.Credentials = new NetworkCredential(Params._GetValueGlobal("wc_ServicesSage50_WS_User").ToString(), Params._GetValueGlobal("wc_ServicesSage50_WS_Pass").ToString());
                    tcResultado = loCliente.UploadString(tcUrl, "POST", tcJson);
                    return true;
                }
            }
            catch (Exception ex) { tcMensaje = ex.Message; return false; }
        }

        #endregion

        #region Datos y cifrado

        public static void _DisposeDatatable(DataTable tdt)
        {
            if (tdt != null) tdt.Dispose();
        }

        /// <summary>Las filas, o los objetos (una columna por propiedad), en una tabla nueva.</summary>
        public static DataTable __CopyToDataTable<T>(IEnumerable<T> toFilas)
        {
            List<T> llsFilas = toFilas == null ? new List<T>() : toFilas.ToList();
            if (typeof(DataRow).IsAssignableFrom(typeof(T))) return llsFilas.Count == 0 ? new DataTable() : llsFilas.Cast<DataRow>().CopyToDataTable();
            DataTable ldt = new DataTable();
            PropertyInfo[] laProps = typeof(T).GetProperties();
            foreach (PropertyInfo loProp in laProps) ldt.Columns.Add(loProp.Name, Nullable.GetUnderlyingType(loProp.PropertyType) ?? loProp.PropertyType);
            foreach (T loFila in llsFilas) ldt.Rows.Add(laProps.Select(x => x.GetValue(loFila) ?? DBNull.Value).ToArray());
            return ldt;
        }

        public static DataTable __CopyToDataTable(DataTable tdt) => tdt == null ? new DataTable() : tdt.Copy();

        /// <summary>La tabla como texto (cabecera y filas separadas por tabuladores).</summary>
        public static bool _DataTableToString(DataTable tdt, out string tcResultado, out string tcError, bool tlCabecera)
        {
            tcResultado = ""; tcError = "";
            try
            {
                StringBuilder loTexto = new StringBuilder();
                if (tlCabecera) loTexto.AppendLine(string.Join("\t", tdt.Columns.Cast<DataColumn>().Select(x => x.ColumnName)));
                foreach (DataRow ldr in tdt.Rows) loTexto.AppendLine(string.Join("\t", ldr.ItemArray.Select(x => Convert.ToString(x))));
                tcResultado = loTexto.ToString();
                return true;
            }
            catch (Exception ex) { tcError = ex.Message; return false; }
        }

        /// <summary>La cuenta con ceros entre el prefijo y el resto hasta la longitud dada ("43." a "430000000"; sin punto, el prefijo son sus 4 primeras cifras).</summary>
        public static string _CuentaRellenarConCeros(string tcCuenta, int tnLongitud)
        {
            tcCuenta = (tcCuenta ?? "").Trim();
            int lnPunto = tcCuenta.IndexOf('.');
            if (lnPunto < 0) return tcCuenta.Length < 4 ? tcCuenta : tcCuenta.Substring(0, 4) + tcCuenta.Substring(4).PadLeft(Math.Max(0, tnLongitud - 4), '0');
            string lcPrefijo = tcCuenta.Substring(0, lnPunto), lcResto = tcCuenta.Substring(lnPunto + 1);
            return lcPrefijo + lcResto.PadLeft(Math.Max(0, tnLongitud - lcPrefijo.Length), '0');
        }

        public static string _Md5(string tcTexto)
        {
            using (MD5 loMd5 = MD5.Create()) return string.Concat(loMd5.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")).Select(x => x.ToString("x2")));
        }

        public static string _SHA1(string tcTexto)
        {
            using (SHA1 loSha = SHA1.Create()) return string.Concat(loSha.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")).Select(x => x.ToString("x2")));
        }

        /// <summary>Checksum de una fila: SHA1 de la licencia y los valores de los campos, ordenados por nombre (como el programa).</summary>
        public static string _GetValidCheck(Dictionary<string, object> tdicCampos)
        {
            StringBuilder loSb = new StringBuilder((Params._Licencia ?? "").Trim());
            foreach (KeyValuePair<string, object> loCampo in tdicCampos.OrderBy(k => k.Key, StringComparer.OrdinalIgnoreCase))
            {
                object loValor = loCampo.Value;
                if (loValor is DateTime) loSb.Append(((DateTime)loValor).ToString("yyyyMMddHHmmss"));
                else if (loValor is decimal) loSb.Append(((decimal)loValor).ToString(System.Globalization.CultureInfo.InvariantCulture));
                else loSb.Append(Convert.ToString(loValor).Trim());
            }
            return _SHA1(loSb.ToString());
        }

        /// <summary>
        /// Codifica o descodifica una contraseña guardada con la clave, como el programa
        /// (brinoria.functions.FUNCTIONS._Encripta): cada carácter imprimible se refleja en ese rango.
        /// </summary>
        public static string _Encripta(string tcTexto, string tcClave)
        {
            if (string.IsNullOrEmpty(tcTexto) || string.IsNullOrEmpty(tcClave)) return tcTexto ?? "";
            StringBuilder loSb = new StringBuilder(tcTexto.Length);
            for (int i = 0; i < tcTexto.Length; i++)
            {
                char lcChar = tcTexto[i];
                if (lcChar < 32 || lcChar >= 127) { loSb.Append(lcChar); continue; }
                int lnClave = (tcClave[i % tcClave.Length] + i) % 95;
                loSb.Append((char)(32 + ((lnClave - (lcChar - 32)) % 95 + 95) % 95));
            }
            return loSb.ToString();
        }

        /// <summary>Formato de la licencia: no vacía, sólo letras, cifras y guiones.</summary>
        public static bool _CheckLicencia(string tcLicencia)
        {
            tcLicencia = (tcLicencia ?? "").Trim();
            bool llOk = tcLicencia.Length > 0 && tcLicencia.All(x => char.IsLetterOrDigit(x) || x == '-');
            if (!llOk) _MsgError = "La licencia " + tcLicencia + " no es válida.";
            return llOk;
        }

        #endregion
    }
}
