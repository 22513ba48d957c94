using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using brinoria.@global;

namespace brinoria.functions
{
    /// <summary>
    /// Ficheros y carpetas, red y servicios web, procesos, impresoras y carga de librerías.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region Rutas de la aplicación

        /// <summary>
        /// Carpeta de instalación de la aplicación (la del ejecutable), acabada en barra.
        /// </summary>
        public static string GetSage50Path()
        {
            return _AddBS(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Carpeta de librerías de la aplicación: "librerias" dentro de la carpeta de inicio, o la
        /// propia carpeta del ejecutable cuando ya se está ejecutando desde ella.
        /// </summary>
        public static string GetSage50PathLibrerias()
        {
            string lcBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            if (string.Equals(Path.GetFileName(lcBase), "librerias", StringComparison.OrdinalIgnoreCase))
                return _AddBS(lcBase);

            return _AddBS(Path.Combine(lcBase, "librerias"));
        }

        /// <summary>
        /// Versión del ejecutable principal de la aplicación.
        /// </summary>
        public static string GetSage50Version()
        {
            Assembly loAssembly = Assembly.GetEntryAssembly() ?? typeof(FUNCTIONS).Assembly;
            return loAssembly.GetName().Version.ToString();
        }

        #endregion Rutas de la aplicación

        #region Ficheros y carpetas

        /// <summary>Ruta acabada en barra invertida (vacío queda vacío).</summary>
        public static string _AddBS(string tcRuta)
        {
            if (string.IsNullOrEmpty(tcRuta))
                return tcRuta ?? "";
            string lcRuta = tcRuta.TrimEnd();
            return lcRuta.EndsWith("\\") || lcRuta.EndsWith("/") ? lcRuta : lcRuta + "\\";
        }

        /// <summary>
        /// Crea la carpeta indicada, o una carpeta temporal nueva si no se indica, y devuelve su ruta
        /// ("" si no se ha podido crear).
        /// </summary>
        public static string _CrearCarpetaTemp(string tcRuta = "")
        {
            string lcRuta = string.IsNullOrWhiteSpace(tcRuta) ? Path.Combine(Path.GetTempPath(), "S50_" + Guid.NewGuid().ToString("N")) : tcRuta;
            try
            {
                Directory.CreateDirectory(lcRuta);
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return "";
            }
            return lcRuta;
        }

        /// <summary>Borra una carpeta (con su contenido si se pide). True si ya no existe.</summary>
        public static bool _EliminarCarpeta(string tcRuta, bool tlRecursivo = true)
        {
            try
            {
                if (Directory.Exists(tcRuta))
                    Directory.Delete(tcRuta, tlRecursivo);
                return !Directory.Exists(tcRuta);
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>Borra un fichero (aunque sea de sólo lectura). True si ya no existe.</summary>
        public static bool _EliminarFichero(string tcFichero)
        {
            try
            {
                if (File.Exists(tcFichero))
                {
                    File.SetAttributes(tcFichero, FileAttributes.Normal);
                    File.Delete(tcFichero);
                }
                return !File.Exists(tcFichero);
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// True si el fichero existe. Con segundos de espera lo sigue buscando hasta ese tiempo
        /// (por ejemplo, un PDF que otro proceso está generando).
        /// </summary>
        public static bool _Existe_Fichero(string tcFichero, int tnSegundos = 0)
        {
            if (string.IsNullOrWhiteSpace(tcFichero))
                return false;
            DateTime ldLimite = DateTime.Now.AddSeconds(Math.Max(0, tnSegundos));
            while (!File.Exists(tcFichero))
            {
                if (DateTime.Now >= ldLimite)
                    return false;
                System.Threading.Thread.Sleep(250);
            }
            return true;
        }

        /// <summary>
        /// Copia un fichero creando la carpeta de destino; con tlSobrescribir reemplaza el que haya
        /// (aunque sea de sólo lectura). El error queda en tcError.
        /// </summary>
        public static bool _CopyFile(string tcOrigen, string tcDestino, bool tlSobrescribir, out string tcError)
        {
            tcError = "";
            try
            {
                string lcCarpeta = Path.GetDirectoryName(tcDestino);
                if (!string.IsNullOrEmpty(lcCarpeta))
                    Directory.CreateDirectory(lcCarpeta);
                if (tlSobrescribir && File.Exists(tcDestino))
                    File.SetAttributes(tcDestino, FileAttributes.Normal);
                File.Copy(tcOrigen, tcDestino, tlSobrescribir);
                return true;
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return false;
            }
        }

        /// <summary>Copia una carpeta (con sus subcarpetas si se pide), sobrescribiendo ficheros.</summary>
        public static void DirectoryCopy(string tcOrigen, string tcDestino, bool tlSubcarpetas)
        {
            DirectoryInfo loOrigen = new DirectoryInfo(tcOrigen);
            if (!loOrigen.Exists)
                throw new DirectoryNotFoundException("No existe la carpeta de origen: " + tcOrigen);
            Directory.CreateDirectory(tcDestino);
            foreach (FileInfo loFichero in loOrigen.GetFiles())
                loFichero.CopyTo(Path.Combine(tcDestino, loFichero.Name), true);
            if (tlSubcarpetas)
                foreach (DirectoryInfo loCarpeta in loOrigen.GetDirectories())
                    DirectoryCopy(loCarpeta.FullName, Path.Combine(tcDestino, loCarpeta.Name), true);
        }

        /// <summary>Contenido de un fichero de texto ("" si no existe o no se puede leer).</summary>
        public static string _ReadFile(string tcFichero)
        {
            try
            {
                return File.Exists(tcFichero) ? File.ReadAllText(tcFichero, _GetEncodingFile(tcFichero)) : "";
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return "";
            }
        }

        /// <summary>Escribe un texto en un fichero (lo crea o lo reemplaza).</summary>
        public static void _StrToFile(string tcTexto, string tcFichero)
        {
            string lcCarpeta = Path.GetDirectoryName(tcFichero);
            if (!string.IsNullOrEmpty(lcCarpeta))
                Directory.CreateDirectory(lcCarpeta);
            File.WriteAllText(tcFichero, tcTexto ?? "", Encoding.UTF8);
        }

        /// <summary>
        /// Codificación de un fichero de texto según su marca inicial (UTF-8, UTF-16, UTF-32); sin
        /// marca, UTF-8 si su contenido es UTF-8 válido y si no la de Windows occidental (1252).
        /// </summary>
        public static Encoding _GetEncodingFile(string tcFichero)
        {
            byte[] laBytes = File.ReadAllBytes(tcFichero);
            if (laBytes.Length >= 3 && laBytes[0] == 0xEF && laBytes[1] == 0xBB && laBytes[2] == 0xBF) return Encoding.UTF8;
            if (laBytes.Length >= 4 && laBytes[0] == 0xFF && laBytes[1] == 0xFE && laBytes[2] == 0 && laBytes[3] == 0) return Encoding.UTF32;
            if (laBytes.Length >= 2 && laBytes[0] == 0xFF && laBytes[1] == 0xFE) return Encoding.Unicode;
            if (laBytes.Length >= 2 && laBytes[0] == 0xFE && laBytes[1] == 0xFF) return Encoding.BigEndianUnicode;
            try
            {
                new UTF8Encoding(false, true).GetString(laBytes);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1252);
            }
        }

        /// <summary>Versión de fichero de una librería o ejecutable ("" y el error si no se puede leer).</summary>
        public static string _GetFileVersion(string tcFichero, out string tcError)
        {
            tcError = "";
            try
            {
                if (!File.Exists(tcFichero))
                {
                    tcError = "No existe el fichero " + tcFichero;
                    return "";
                }
                return FileVersionInfo.GetVersionInfo(tcFichero).FileVersion ?? "";
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return "";
            }
        }

        /// <summary>True si el fichero está abierto por otro proceso.</summary>
        public static bool IsFileLocked(FileInfo toFichero)
        {
            try
            {
                using (toFichero.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Parte un fichero en el número de trozos dado (nombre.001, nombre.002...) junto al
        /// original y devuelve sus rutas.
        /// </summary>
        public static void SplitFile(string tcFichero, int tnTrozos, out List<string> toFicheros)
        {
            toFicheros = new List<string>();
            long lnLongitud = new FileInfo(tcFichero).Length;
            int lnTrozos = Math.Max(1, tnTrozos);
            long lnTamano = (lnLongitud + lnTrozos - 1) / lnTrozos;
            byte[] laBuffer = new byte[81920];
            using (FileStream loOrigen = File.OpenRead(tcFichero))
            {
                for (int i = 1; i <= lnTrozos && loOrigen.Position < lnLongitud; i++)
                {
                    string lcTrozo = tcFichero + "." + i.ToString("000");
                    using (FileStream loDestino = File.Create(lcTrozo))
                    {
                        long lnPendiente = lnTamano;
                        int lnLeidos;
                        while (lnPendiente > 0 && (lnLeidos = loOrigen.Read(laBuffer, 0, (int)Math.Min(laBuffer.Length, lnPendiente))) > 0)
                        {
                            loDestino.Write(laBuffer, 0, lnLeidos);
                            lnPendiente -= lnLeidos;
                        }
                    }
                    toFicheros.Add(lcTrozo);
                }
            }
        }

        /// <summary>True si el fichero tiene extensión de imagen.</summary>
        public static bool _Es_Imagen(string tcFichero)
        {
            string lcExtension = Path.GetExtension(tcFichero ?? "").ToLower();
            return _ObtenerTiposImagenes().Split('|').Last().Split(';').Any(t => t.TrimStart('*') == lcExtension && lcExtension.Length > 0);
        }

        /// <summary>
        /// Filtro del diálogo de ficheros para las imágenes admitidas ("Todo tipo de imagenes|*.bmp;*.jpg;..."),
        /// como lo pone el selector de ficheros (txtSelFichero) en su diálogo.
        /// </summary>
        public static string _ObtenerTiposImagenes()
        {
            return "Todo tipo de imagenes|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff;*.ico";
        }

        /// <summary>
        /// Ruta completa de una imagen de la empresa: una ruta absoluta se deja; un nombre suelto va
        /// a la carpeta de imágenes (_GetDefaultDestinationPath), donde ewpicturebox la carga.
        /// </summary>
        public static string _GetDefaultFullPathFilenameImage(string tcImagen, bool tlServidor)
        {
            if (string.IsNullOrWhiteSpace(tcImagen) || Path.IsPathRooted(tcImagen))
                return tcImagen ?? "";
            return Path.Combine(_GetDefaultDestinationPath(), Path.GetFileName(tcImagen.Trim()));
        }

        /// <summary>
        /// Carpeta donde se guardan las imágenes que se eligen (COMUNES\FOTOS del servidor, o de la
        /// carpeta temporal si no hay servidor), como la ponen las pantallas de artículos y familias.
        /// </summary>
        public static string _GetDefaultDestinationPath()
        {
            string lcRuta = _Var("wc_iniservidor");
            return Path.Combine(string.IsNullOrWhiteSpace(lcRuta) ? Path.GetTempPath().TrimEnd() : lcRuta, @"COMUNES\FOTOS\");
        }

        /// <summary>
        /// Carpeta donde se guardan las facturas electrónicas de venta de la empresa activa (la de
        /// su configuración, CFGFACT.EF_PATHVEN, que se carga en wc_rutafactventa); "" si no existe.
        /// </summary>
        public static string _Consultar_Ruta_Factura_Electronica(bool tlCrear)
        {
            string lcRuta = _Var("wc_rutafactventa");
            if (string.IsNullOrWhiteSpace(lcRuta))
                return "";
            if (tlCrear && !Directory.Exists(lcRuta))
                Directory.CreateDirectory(lcRuta);
            return Directory.Exists(lcRuta) ? lcRuta : "";
        }

        /// <summary>Abre un documento de Word con el texto dado (un fichero .rtf temporal).</summary>
        public static void ExportarTextoAWord(string tcTexto)
        {
            string lcFichero = Path.Combine(Path.GetTempPath(), "S50_" + Guid.NewGuid().ToString("N") + ".rtf");
            using (System.Windows.Forms.RichTextBox loRtf = new System.Windows.Forms.RichTextBox())
            {
                loRtf.Text = tcTexto ?? "";
                loRtf.SaveFile(lcFichero);
            }
            _OpenUrl(lcFichero);
        }

        #endregion Ficheros y carpetas

        #region Red y servicios web

        /// <summary>True si el equipo tiene alguna conexión de red activa.</summary>
        public static bool InternetOk()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>Activa TLS 1.2 (y 1.1) para las conexiones seguras.</summary>
        public static void EstablecerProtocoloTLS()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }

        /// <summary>
        /// Dirección de los servicios web de la aplicación (wc_ServicesSage50_WS): la de los
        /// servicios (_GetEntornoServices) con "WS/", como la monta el cargador de globales.
        /// </summary>
        private static string _UrlServicios()
        {
            return _GetEntornoServices() + "WS/";
        }

        /// <summary>Valor de configuración publicado por los servicios web de la aplicación.</summary>
        public static string _GetConfig(string tcId)
        {
            string lcError = "";
            return Realizar_Peticion_Web(_UrlServicios() + "configVar/" + Uri.EscapeDataString(tcId ?? "") + "/?entorno=PRO", ref lcError);
        }

        /// <summary>Configuración de descargas (FTP o almacenamiento) del índice dado.</summary>
        public static string _GetConfigFTP(string tcIndice)
        {
            return _GetConfig(tcIndice);
        }

        /// <summary>
        /// Petición GET; devuelve la respuesta o "" con el error en tcError. Con tlJson pide JSON.
        /// </summary>
        public static string Realizar_Peticion_Web(string tcUrl, ref string tcError, bool tlJson = false)
        {
            tcError = "";
            if (!InternetOk())
            {
                tcError = "No hay conexión a internet.";
                return "";
            }
            try
            {
                EstablecerProtocoloTLS();
                using (WebClient loCliente = new WebClient { Encoding = Encoding.UTF8 })
                {
                    if (tlJson)
                        loCliente.Headers[HttpRequestHeader.Accept] = "application/json";
                    return loCliente.DownloadString(tcUrl);
                }
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Envía un POST (JSON por defecto) y deja el error en tcError y la respuesta en
        /// tcRespuesta. True si el servidor respondió bien.
        /// </summary>
        public static bool _WebServicePost(string tcUrl, string tcDatos, out string tcError, out string tcRespuesta, bool tlJson = true)
        {
            tcRespuesta = "";
            tcError = "";
            if (!InternetOk())
            {
                tcError = "No hay conexión a internet.";
                return false;
            }
            try
            {
                EstablecerProtocoloTLS();
                using (WebClient loCliente = new WebClient { Encoding = Encoding.UTF8 })
                {
                    loCliente.Headers[HttpRequestHeader.ContentType] = tlJson ? "application/json" : "application/x-www-form-urlencoded";
                    tcRespuesta = loCliente.UploadString(tcUrl, "POST", tcDatos ?? "");
                }
                return true;
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return false;
            }
        }

        /// <summary>POST que deja el error en tcError (la respuesta se descarta).</summary>
        public static bool _WebServicePost(string tcUrl, string tcDatos, out string tcError, bool tlJson)
        {
            string lcRespuesta;
            return _WebServicePost(tcUrl, tcDatos, out tcError, out lcRespuesta, tlJson);
        }

        /// <summary>POST en JSON que devuelve la respuesta ("" si falla, con el error en tcError).</summary>
        public static string _WebServicePost(string tcUrl, string tcDatos, out string tcError)
        {
            string lcRespuesta;
            _WebServicePost(tcUrl, tcDatos, out tcError, out lcRespuesta, true);
            return lcRespuesta;
        }

        /// <summary>Abre una dirección web o un fichero con el programa asociado.</summary>
        public static void _OpenUrl(string tcUrl)
        {
            if (string.IsNullOrWhiteSpace(tcUrl))
                return;
            try
            {
                Process.Start(new ProcessStartInfo(tcUrl.Trim()) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>Abre el perfil de Twitter (usuario o dirección).</summary>
        public static void _ShowTwitter(string tcUsuario)
        {
            string lcUsuario = (tcUsuario ?? "").Trim();
            if (lcUsuario.Length > 0)
                _OpenUrl(_Es_URL(lcUsuario) ? lcUsuario : "https://twitter.com/" + lcUsuario.TrimStart('@'));
        }

        /// <summary>Abre la página de Facebook (usuario o dirección).</summary>
        public static void _ShowFacebook(string tcUsuario)
        {
            string lcUsuario = (tcUsuario ?? "").Trim();
            if (lcUsuario.Length > 0)
                _OpenUrl(_Es_URL(lcUsuario) ? lcUsuario : "https://www.facebook.com/" + lcUsuario);
        }

        /// <summary>
        /// Texto para el usuario de un error de envío de correo, según el estado que devolvió el
        /// servidor.
        /// </summary>
        public static string _CheckSmtpException(System.Net.Mail.SmtpClient toCliente, System.Net.Mail.SmtpException toError)
        {
            if (toError == null)
                return "";
            string lcServidor = toCliente == null ? "" : toCliente.Host + ":" + toCliente.Port;
            switch (toError.StatusCode)
            {
                case System.Net.Mail.SmtpStatusCode.MustIssueStartTlsFirst:
                    return "El servidor de correo " + lcServidor + " requiere una conexión segura (SSL/TLS).";
                case System.Net.Mail.SmtpStatusCode.MailboxUnavailable:
                case System.Net.Mail.SmtpStatusCode.MailboxNameNotAllowed:
                    return "La dirección de correo no es válida o el buzón no está disponible.";
                case System.Net.Mail.SmtpStatusCode.ClientNotPermitted:
                    return "El usuario o la contraseña del correo no son correctos.";
                case System.Net.Mail.SmtpStatusCode.ServiceNotAvailable:
                    return "El servidor de correo " + lcServidor + " no está disponible.";
                default:
                    return "Error al enviar el correo (" + toError.StatusCode + "): " + toError.Message;
            }
        }

        /// <summary>Certificados válidos (con clave privada) del almacén dado.</summary>
        public static List<X509Certificate2> _GetCertificatesList(X509Store toAlmacen)
        {
            List<X509Certificate2> loLista = new List<X509Certificate2>();
            if (toAlmacen == null)
                return loLista;
            bool llAbierto = false;
            try
            {
                toAlmacen.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                llAbierto = true;
                foreach (X509Certificate2 loCertificado in toAlmacen.Certificates)
                {
                    if (loCertificado.HasPrivateKey && loCertificado.NotAfter >= DateTime.Now && loCertificado.NotBefore <= DateTime.Now)
                        loLista.Add(loCertificado);
                }
            }
            finally
            {
                if (llAbierto)
                    toAlmacen.Close();
            }
            return loLista;
        }

        #endregion Red y servicios web

        #region Sistema

        /// <summary>True si el proceso se ejecuta como administrador.</summary>
        public static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Versión del sistema operativo en texto.</summary>
        public static string _GetOSVersion()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " (64 bits)" : " (32 bits)");
        }

        /// <summary>
        /// True si el sistema operativo es de la plataforma dada y de esa versión (mayor.menor) o
        /// posterior; si no, el motivo en tcMensaje.
        /// </summary>
        public static bool _RequisitosVersionSO(out string tcMensaje, PlatformID toPlataforma, int tnMayor, int tnMenor)
        {
            tcMensaje = "";
            OperatingSystem loSo = Environment.OSVersion;
            if (loSo.Platform != toPlataforma || loSo.Version < new Version(tnMayor, tnMenor))
            {
                tcMensaje = "El sistema operativo (" + loSo.VersionString + ") no cumple los requisitos mínimos (" + toPlataforma + " " + tnMayor + "." + tnMenor + ").";
                return false;
            }
            return true;
        }

        /// <summary>True si el proceso se ejecuta dentro de un ejecutor de pruebas unitarias.</summary>
        public static bool _EjecutandoTestosUnitarios()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Any(a =>
            {
                string lcNombre = a.GetName().Name.ToLower();
                return lcNombre.StartsWith("xunit") || lcNombre.StartsWith("nunit") || lcNombre.StartsWith("microsoft.visualstudio.testplatform");
            });
        }

        /// <summary>Número de serie del equipo (placa base; "" si no se puede leer).</summary>
        public static string _GetTerminalSerialNumber()
        {
            try
            {
                using (System.Management.ManagementObjectSearcher loBuscador = new System.Management.ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (System.Management.ManagementObject loObjeto in loBuscador.Get())
                    {
                        string lcSerie = Convert.ToString(loObjeto["SerialNumber"]).Trim();
                        if (lcSerie.Length > 0)
                            return lcSerie;
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// True si el programa está instalado (registro de desinstalación de 64 o 32 bits según
        /// tl64Bits), con su editor y versión.
        /// </summary>
        public static bool _GetProgramInstalledFolder(bool tl64Bits, string tcPrograma, ref string tcEditor, ref string tcVersion)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey loBase = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, tl64Bits ? Microsoft.Win32.RegistryView.Registry64 : Microsoft.Win32.RegistryView.Registry32))
                using (Microsoft.Win32.RegistryKey loClave = loBase.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall"))
                {
                    if (loClave == null)
                        return false;
                    foreach (string lcSub in loClave.GetSubKeyNames())
                    {
                        using (Microsoft.Win32.RegistryKey loPrograma = loClave.OpenSubKey(lcSub))
                        {
                            string lcNombre = Convert.ToString(loPrograma?.GetValue("DisplayName"));
                            if (!string.IsNullOrEmpty(lcNombre) && lcNombre.IndexOf(tcPrograma ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                tcEditor = Convert.ToString(loPrograma.GetValue("Publisher"));
                                tcVersion = Convert.ToString(loPrograma.GetValue("DisplayVersion"));
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
            return false;
        }

        /// <summary>Reproduce un fichero de sonido WAV.</summary>
        public static void PlaySound(string tcFichero)
        {
            if (!File.Exists(tcFichero))
                return;
            try
            {
                using (System.Media.SoundPlayer loSonido = new System.Media.SoundPlayer(tcFichero))
                    loSonido.Play();
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>Ejecuta un programa con sus argumentos (en la carpeta dada, si se indica).</summary>
        public static void _Ejecutar_Aplicacion(string tcPrograma, string tcArgumentos, string tcCarpeta = "")
        {
            ProcessStartInfo loInicio = new ProcessStartInfo(tcPrograma, tcArgumentos ?? "") { UseShellExecute = true };
            if (!string.IsNullOrWhiteSpace(tcCarpeta))
                loInicio.WorkingDirectory = tcCarpeta;
            Process.Start(loInicio);
        }

        /// <summary>Cierra la aplicación.</summary>
        public static void _CerrarAplicacion()
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>Reinicia la aplicación.</summary>
        public static void _ReiniciarAplicacion()
        {
            System.Windows.Forms.Application.Restart();
        }

        #endregion Sistema

        #region Impresoras

        /// <summary>
        /// Nombre de la impresora indicada tal como la tiene instalada el sistema, con el que se
        /// imprime en ella ("" si no está instalada).
        /// </summary>
        public static string _GetPrinterDriver(string tcImpresora)
        {
            try
            {
                using (System.Management.ManagementObjectSearcher loBuscador = new System.Management.ManagementObjectSearcher("SELECT Name FROM Win32_Printer"))
                {
                    foreach (System.Management.ManagementObject loImpresora in loBuscador.Get())
                    {
                        if (string.Equals(Convert.ToString(loImpresora["Name"]), tcImpresora, StringComparison.OrdinalIgnoreCase))
                            return Convert.ToString(loImpresora["Name"]);
                    }
                }
            }
            catch (Exception)
            {
            }
            return PrinterSettings.InstalledPrinters.Cast<string>().Contains(tcImpresora ?? "") ? tcImpresora : "";
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFOW
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string src, out IntPtr hPrinter, IntPtr pd);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFOW di);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Envía texto sin formato (códigos de control incluidos) a una impresora, por ejemplo la
        /// de tickets. True si se ha enviado; el error queda en tcError.
        /// </summary>
        public static bool SendStringToPrinter(string tcImpresora, string tcTexto, ref string tcError)
        {
            tcError = "";
            IntPtr lhImpresora;
            if (!OpenPrinter(tcImpresora, out lhImpresora, IntPtr.Zero))
            {
                tcError = "No se puede abrir la impresora " + tcImpresora + ".";
                return false;
            }
            try
            {
                byte[] laBytes = Encoding.GetEncoding(850).GetBytes(tcTexto ?? "");
                int lnEscritos;
                bool llOk = StartDocPrinter(lhImpresora, 1, new DOCINFOW { pDocName = "Sage 50", pDataType = "RAW" }) &&
                            StartPagePrinter(lhImpresora) &&
                            WritePrinter(lhImpresora, laBytes, laBytes.Length, out lnEscritos);
                EndPagePrinter(lhImpresora);
                EndDocPrinter(lhImpresora);
                if (!llOk)
                    tcError = "Error al enviar los datos a la impresora " + tcImpresora + ".";
                return llOk;
            }
            finally
            {
                ClosePrinter(lhImpresora);
            }
        }

        #endregion Impresoras

        #region Librerías y reflexión

        /// <summary>
        /// Tipo por su nombre completo, buscándolo en la librería dada (carpeta de librerías) o en
        /// las cargadas; un nombre corto ("ewbutton") se busca por el nombre de la clase en la
        /// librería dada o, sin ella, en las cargadas. Con tbImprimirMensages avisa si no se encuentra.
        /// </summary>
        public static Type _GetType(string tcNombre, bool tbImprimirMensages = true, string tcLibreria = "")
        {
            if (string.IsNullOrWhiteSpace(tcNombre))
                return null;
            Type loTipo = null;
            Assembly loLibreria = string.IsNullOrWhiteSpace(tcLibreria) ? null : _LoadAssembly(tcLibreria);
            if (loLibreria != null)
                loTipo = loLibreria.GetType(tcNombre, false, true);
            if (loTipo == null)
                loTipo = Type.GetType(tcNombre, false, true);
            if (loTipo == null)
            {
                foreach (Assembly loAssembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    loTipo = loAssembly.GetType(tcNombre, false, true);
                    if (loTipo != null)
                        break;
                }
            }
            if (loTipo == null && tcNombre.IndexOf('.') < 0)
                loTipo = (loLibreria != null ? new[] { loLibreria } : AppDomain.CurrentDomain.GetAssemblies()).SelectMany(_TiposLibreria).FirstOrDefault(t => string.Equals(t.Name, tcNombre.Trim(), StringComparison.OrdinalIgnoreCase));
            if (loTipo == null && tbImprimirMensages)
                _MessageBox("No se ha encontrado la clase " + tcNombre + ".", "Clase no encontrada", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return loTipo;
        }

        private static IEnumerable<Type> _TiposLibreria(Assembly toLibreria)
        {
            try
            {
                return toLibreria.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
            catch (Exception)
            {
                return new Type[0];
            }
        }

        /// <summary>
        /// Carga una librería por su nombre (con o sin .dll) o ruta: primero las ya cargadas (por su
        /// ruta, la de ese nombre y versión), luego la carpeta de librerías y la del ejecutable. Un
        /// fichero se carga desde sus bytes: la versión nueva de un add-on que se actualiza, aunque
        /// la anterior esté cargada.
        /// </summary>
        public static Assembly _LoadAssembly(string tcLibreria)
        {
            if (string.IsNullOrWhiteSpace(tcLibreria))
                return null;
            string lcRuta = _RutaLibreria(tcLibreria);
            bool llFichero = File.Exists(tcLibreria.Trim());
            string lcNombre = llFichero ? AssemblyName.GetAssemblyName(lcRuta).FullName : Path.GetFileNameWithoutExtension(tcLibreria.Trim());
            Assembly loCargada = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(llFichero ? a.FullName : a.GetName().Name, lcNombre, StringComparison.OrdinalIgnoreCase));
            if (loCargada != null)
                return loCargada;
            return string.IsNullOrEmpty(lcRuta) ? null : llFichero ? Assembly.Load(File.ReadAllBytes(lcRuta)) : Assembly.LoadFrom(lcRuta);
        }

        /// <summary>
        /// Nombre del ensamblado de una librería, para el nombre de un tipo ("Clase,ensamblado") que
        /// busca Type.GetType: el de la librería si está cargada o en la carpeta de librerías; si no,
        /// el de la aplicación (sage.50), que reúne las librerías brinoria.* ("" sin librería).
        /// </summary>
        public static string ResolveAssembly(string tcLibreria)
        {
            if (string.IsNullOrWhiteSpace(tcLibreria))
                return "";
            Assembly loCargada = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, tcLibreria.Trim(), StringComparison.OrdinalIgnoreCase));
            string lcNombre = Path.GetFileNameWithoutExtension(_RutaLibreria(tcLibreria));
            return loCargada != null ? loCargada.GetName().Name : lcNombre.Length > 0 ? lcNombre : typeof(FUNCTIONS).Assembly.GetName().Name;
        }

        /// <summary>
        /// Ruta del fichero de una librería: la dada si existe, si no en la carpeta de librerías o
        /// en la del ejecutable ("" si no se encuentra).
        /// </summary>
        private static string _RutaLibreria(string tcLibreria)
        {
            if (string.IsNullOrWhiteSpace(tcLibreria))
                return "";
            string lcFichero = tcLibreria.Trim();
            if (File.Exists(lcFichero))
                return Path.GetFullPath(lcFichero);
            string lcNombre = Path.GetFileName(lcFichero);
            if (!lcNombre.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !lcNombre.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                lcNombre += ".dll";
            foreach (string lcCarpeta in new[] { GetSage50PathLibrerias(), GetSage50Path() })
            {
                string lcRuta = Path.Combine(lcCarpeta, lcNombre);
                if (File.Exists(lcRuta))
                    return lcRuta;
            }
            return "";
        }

        /// <summary>Nombre y versión de una librería ("nombre (versión)").</summary>
        public static string GetDllNameInfo(string tcLibreria)
        {
            Assembly loLibreria = _LoadAssembly(tcLibreria);
            return loLibreria == null ? "" : loLibreria.GetName().Name + " (" + loLibreria.GetName().Version + ")";
        }

        /// <summary>
        /// Carga la librería de un complemento para ejecutarla (las de otro dominio, AnotherDomain,
        /// como _LoadAssembly: desde bytes, para no dejar el fichero bloqueado y poder actualizarlo).
        /// </summary>
        public static Assembly _CreateAssemblyDomain(string tcLibreria, brinoria.enumerations.AssemblyType teTipo)
        {
            string lcRuta = _RutaLibreria(tcLibreria);
            if (string.IsNullOrEmpty(lcRuta))
                return null;
            return teTipo == brinoria.enumerations.AssemblyType.AnotherDomain ? _LoadAssembly(lcRuta) : Assembly.LoadFrom(lcRuta);
        }

        /// <summary>Librerías a las que hace referencia una librería (nombre completo), y si están firmadas.</summary>
        public static List<Tuple<string, bool>> _LibreriaReferencias(string tcLibreria)
        {
            List<Tuple<string, bool>> loLista = new List<Tuple<string, bool>>();
            string lcRuta = _RutaLibreria(tcLibreria);
            if (string.IsNullOrEmpty(lcRuta))
                return loLista;
            foreach (AssemblyName loReferencia in Assembly.ReflectionOnlyLoadFrom(lcRuta).GetReferencedAssemblies())
                loLista.Add(Tuple.Create(loReferencia.FullName, (loReferencia.GetPublicKeyToken() ?? new byte[0]).Length > 0));
            return loLista;
        }

        /// <summary>True si la librería está firmada con la clave pública dada (en hexadecimal).</summary>
        public static bool _LibreriaFirmada(string tcLibreria, string tcClavePublica)
        {
            string lcRuta = _RutaLibreria(tcLibreria);
            if (string.IsNullOrEmpty(lcRuta))
                return false;
            byte[] laToken = AssemblyName.GetAssemblyName(lcRuta).GetPublicKeyToken();
            if (laToken == null || laToken.Length == 0)
                return false;
            string lcToken = string.Concat(laToken.Select(b => b.ToString("x2")));
            return string.IsNullOrWhiteSpace(tcClavePublica) || string.Equals(lcToken, tcClavePublica.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Llama a un método estático de una clase de una librería con parámetros separados por
        /// ";" y devuelve su resultado en texto. Otras librerías la llaman por reflexión.
        /// </summary>
        public static string _EjecutarMetodo(string tcLibreria, string tcClase, string tcMetodo, string tcParametros)
        {
            Type loTipo = _GetType(tcClase, false, tcLibreria);
            MethodInfo loMetodo = loTipo?.GetMethod(tcMetodo, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (loMetodo == null)
                return "";
            object loResultado = loMetodo.Invoke(null, _ArgumentosMetodo(loMetodo, tcParametros));
            return Convert.ToString(loResultado);
        }

        /// <summary>
        /// Crea un objeto de una clase (nombre completo) y llama a uno de sus métodos; devuelve su
        /// resultado en texto. Así lo piden los campos EJECUTARMETODO('formulario','trans','clase',
        /// 'metodo') de las plantillas de factura electrónica (FirmaElectronica).
        /// </summary>
        public static string _EjecutarMetodoNoEstatico(string tcFormulario, string tcTrans, string tcClase, string tcMetodo)
        {
            Type loTipo = _GetType(tcClase, false);
            if (loTipo == null)
                return "";
            object loObjeto = Activator.CreateInstance(loTipo);
            MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (loMetodo == null)
                return "";
            object loResultado = loMetodo.Invoke(loObjeto, _ArgumentosMetodo(loMetodo, ""));
            return Convert.ToString(loResultado);
        }

        private static object[] _ArgumentosMetodo(MethodInfo toMetodo, string tcParametros)
        {
            ParameterInfo[] laParametros = toMetodo.GetParameters();
            string[] laValores = string.IsNullOrEmpty(tcParametros) ? new string[0] : tcParametros.Split(';');
            object[] laArgumentos = new object[laParametros.Length];
            for (int i = 0; i < laParametros.Length; i++)
            {
                if (i < laValores.Length)
                    laArgumentos[i] = Convert.ChangeType(laValores[i], laParametros[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                else
                    laArgumentos[i] = laParametros[i].HasDefaultValue ? laParametros[i].DefaultValue : null;
            }
            return laArgumentos;
        }

        /// <summary>
        /// Ejecuta un método público (sin parámetros) de la clase indicada por su nombre completo
        /// ("ns.Clase", "Metodo"), como las acciones S50.FUNC de las notificaciones: estático si lo
        /// es, o de un objeto nuevo.
        /// </summary>
        public static void _Ejecutar_Metodo(string tcClase, string tcMetodo)
        {
            Type loTipo = _GetType(tcClase, false);
            MethodInfo loMetodo = loTipo?.GetMethod(tcMetodo, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
            if (loMetodo == null)
                return;
            loMetodo.Invoke(loMetodo.IsStatic ? null : Activator.CreateInstance(loTipo), null);
        }

        /// <summary>
        /// Abre la pantalla .NET que FORMSNET da al código de pantalla (columna FORMVFP), como la
        /// piden al iniciar un acceso directo o una tarea programada (frmPrincipal.After_Login), y
        /// como EjecutarFormularioCommand lo hace con la FORMSNET de cada módulo, que es donde se
        /// busca si el grupo no la tiene: _Init con los parámetros salvo que el primero sea
        /// AUTOMATICO o ACCESODIRECTO, los del acceso directo (_InitAccesoDirecto), y modal sólo un
        /// acceso directo que no es tarea programada. Los miembros de FUNCTIONS que nombran la
        /// clase (sin fila en FORMSNET) la abren igual. Devuelve 1 si se ha abierto, 0 si no.
        /// </summary>
        public static int _Ejecutar_Formulario(string tcPantalla, object[] taParametros, bool tlAccesoDirecto, bool tlTareaProgramada)
        {
            System.Data.DataRow loFila = _GetFormsnet(tcPantalla);
            Type loTipo = _GetType(loFila == null ? tcPantalla : Convert.ToString(loFila["FORMNET"]).Trim(), false);
            if (loTipo == null)
                return CallaBex.S50.Addons.AddonsController.Instance.Commands.EjecutarFormulario(tcPantalla, r => !string.IsNullOrWhiteSpace(Convert.ToString(r["formnet"])),
                                                                                                (f, p) => f._InitAccesoDirecto(p), taParametros, tlAccesoDirecto, tlTareaProgramada);
            dynamic loForm = Activator.CreateInstance(loTipo);
            bool llMostrar = true;
            if (taParametros != null && taParametros.Length > 0)
            {
                string lcPrimero = Convert.ToString(taParametros[0]).Trim().ToUpper();
                if (loTipo.GetMethod("_Init") != null && lcPrimero != "AUTOMATICO" && lcPrimero != "ACCESODIRECTO")
                    llMostrar = loForm._Init(taParametros);
                (loForm as brinoria.interficies.IFormBase)?._InitAccesoDirecto(taParametros);
            }
            if (!llMostrar)
                ((System.Windows.Forms.Form)loForm).Close();
            else if (!(loForm is brinoria.interficies.IFormBase))
                loForm._ShowDialog();
            else if (tlAccesoDirecto && !tlTareaProgramada)
                ((System.Windows.Forms.Form)loForm).ShowDialog();
            else
                ((System.Windows.Forms.Form)loForm).Show();
            return 1;
        }

        /// <summary>
        /// Crea un objeto de la clase indicada y hace con él lo que el programa: un botón se pulsa
        /// (p.ej. btTPV_Arqueo abre el arqueo), una clase con _Show se muestra así (p.ej.
        /// AsientoApertura) y un formulario se muestra. True si se ha podido.
        /// </summary>
        public static bool _Ejecutar_Clase(string tcClase, bool tlMostrarMensaje = true)
        {
            Type loTipo = _GetType(tcClase, tlMostrarMensaje);
            if (loTipo == null)
                return false;
            object loObjeto = Activator.CreateInstance(loTipo);
            MethodInfo loShow = loTipo.GetMethod("_Show", Type.EmptyTypes);
            if (loObjeto is System.Windows.Forms.Button)
                ((System.Windows.Forms.Button)loObjeto).PerformClick();
            else if (loShow != null)
                loShow.Invoke(loObjeto, null);
            else
                (loObjeto as System.Windows.Forms.Form)?.Show();
            return true;
        }

        #endregion Librerías y reflexión
    }
}
