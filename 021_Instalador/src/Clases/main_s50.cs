/*
 * Connects an installer process to an installed application and then drives that application's own
 * libraries through reflection. `_Validar_ConfigINI` reads config.ini under the start folder to
 * find the server folder and the COMUNES name. `_Validar_CfgCliSrv` then reads cfgclisrv.xml in
 * that server folder for SQL credentials and opens the database through `DB`. The later update
 * methods load a type with `CargarLibreria`, which goes through `GetAssembly`. `GetAssembly` first
 * checks the types of the main executable and otherwise loads the named DLL; the method found is
 * then invoked. All state is static and shared: paths, COMUNES name and credentials set during
 * validation feed `_ConnectDirec` and the `DB` calls. Failures are reported through
 * `_ErrorString`, which most entry points clear first and test at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Reflection;

namespace Instalador.Clases
{
    public static class main_s50
    {
        /// <summary>
        /// Start folder given to the connect methods. `_Validar_ConfigINI` passes it through
        /// `Functions._AddBS` before reading config.ini values from it.
        /// </summary>
        public static string _cPathInicio = "";

        /// <summary>
        /// Last error message shared by every method here. Most public methods reset it on entry
        /// and return true only if it is still empty afterwards. `ObtenerErrorDb` appends database
        /// errors to whatever is already here.
        /// </summary>
        public static string _ErrorString = "";

        /// <summary>
        /// Cached answer from `LicenciaInterna`. `NoComprobado` means the library has not been
        /// asked yet. Any other value makes later `LicenciaInterna` calls return at once, for the
        /// life of the process.
        /// </summary>
        public static EstadoLicInternalUser _LicenciaInternalUser = EstadoLicInternalUser.NoComprobado;

        /// <summary>
        /// Holds a caller-supplied server folder only while `_Connect_Zallavia` runs.
        /// `_Validar_ConfigINI` prefers it over the [SERVIDOR_2] entry of config.ini.
        /// </summary>
        private static string _cRutaServZallaviaConnect = string.Empty;

        /// <summary>
        /// Server folder resolved by `_Validar_ConfigINI`. `_Validar_CfgCliSrv` looks for
        /// cfgclisrv.xml here.
        /// </summary>
        private static string _cRutaServ = "";

        /// <summary>
        /// COMUNES name, taken from the caller or from the [COMUNES] entry of config.ini. It
        /// selects the matching cfgclisrv entry, is passed to `DB.SQLConnect`, and is the default
        /// COMUNES for `_ConnectDirec`.
        /// </summary>
        private static string _cComunes = "";

        /// <summary>
        /// `_cIp`, `_cUser`, `_cPassword` and `_lAutWin` are filled from the cfgclisrv entry that
        /// matches `_cComunes`. `_Validar_CfgCliSrv` clears all four before it reads the XML, so no
        /// value from an earlier call survives.
        /// </summary>
        private static string _cIp = "";

        private static string _cUser = "";

        /// <summary>
        /// After a successful `_Validar_CfgCliSrv` this holds the output of `Functions._Encripta`,
        /// trimmed and lowercased, not the text stored in the XML.
        /// </summary>
        private static string _cPassword = "";

        private static bool _lAutWin = false;

        /// <summary>
        /// Exposes the SQL user from the last validation. It can be empty when the matching entry
        /// uses Windows authentication.
        /// </summary>
        public static string _UsuarioSql
        {
            get { return _cUser; }
        }

        public static bool _AutWin
        {
            get { return _lAutWin; }
        }

        /// <summary>
        /// Main executable, loaded once into `_assemblyExe`. `GetAssembly` checks its types before
        /// it loads any separate library.
        /// </summary>
        private static string _fileNameExe = "sage.50.exe";

        /// <summary>
        /// Copy of the executable under the libraries folder, together with the class whose
        /// external entry point `_ConnectDirec` calls.
        /// </summary>
        private static string _fileNameLibreriaExe = "librerias\\sage.50.exe";

        private static string _classNameLibreriaExe = "sage._50.main_s50";

        /// <summary>
        /// Addon objects created once and reused. `_AddonsMethod` keys them by the addon's
        /// `_Nombre`, and `CargarAddonsVirtuales` keys them by type name.
        /// </summary>
        private static Dictionary<string, object> _dicAssembly = new Dictionary<string, object>();

        /// <summary>
        /// Addons manager instance, created on first use by `CargarAddonsManager`. It is dynamic,
        /// so `_GetAddonsModulos` and `_RegisterDependency` are bound at run time.
        /// </summary>
        private static dynamic _ObjetoAddonsManager = null;

        /// <summary>
        /// True only while `_AddonsMethod` runs. While it is set, `CargarLibreria` hands every
        /// assembly it resolves to the addons manager through `CargarDependency`.
        /// </summary>
        private static bool _RegisterDependency = false;

        /// <summary>
        /// Used only by `_ObtenerLicencia`, which creates it named after the COMUNES argument.
        /// </summary>
        private static AppDomain _appDomain;

        /// <summary>
        /// Cached executable assembly and the lowercased full names of its types. If the load
        /// fails, `_assemblyExe` stays null and the next `GetAssembly` call tries the load again.
        /// </summary>
        private static Assembly _assemblyExe = null;

        private static List<string> _listTypesExe = null;

        /// <summary>
        /// The setter lets callers replace the SQL instance. Each `_Validar_CfgCliSrv` run
        /// overwrites it from the XML.
        /// </summary>
        public static string _SqlInstancia
        {
            get { return _cIp; }
            set { _cIp = value; }
        }

        public static string _SqlPassword
        {
            get { return _cPassword; }
            set { _cPassword = value; }
        }
        //---------------------------------------------------------
        //METODOS PARA CONECTARNOS CON LOS EXE
        //---------------------------------------------------------
        public static bool _Connect_Sage50(string tcRutaPathInicio, string tcComunes = "", string tcEmpresa = "")
        {
            return Connect_Sage50(tcRutaPathInicio, tcComunes, tcEmpresa);
        }

        public static bool _Connect_Zallavia(string tcRutaPathInicio, string tcRutaServidor, string tcComunes = "", string tcEmpresa = "")
        {
            // The server folder lives in the static field only for this one call. Clearing it
            // afterwards keeps a later `_Connect_Sage50` from picking it up.
            _cRutaServZallaviaConnect = tcRutaServidor;
            bool llConectar = Connect_Sage50(tcRutaPathInicio, tcComunes, tcEmpresa);
            _cRutaServZallaviaConnect = string.Empty;
            return llConectar;
        }

        /// <summary>
        /// Checks the start folder, stores it in `_cPathInicio`, then runs `_Validar_ConfigINI`.
        /// `_Validar_CfgCliSrv` runs only if that succeeds, because the `&amp;&amp;`
        /// short-circuits. The order matters: the XML lookup reads `_cRutaServ` and `_cComunes`,
        /// which the INI step sets.
        /// </summary>
        private static bool Connect_Sage50(string tcRutaPathInicio, string tcComunes = "", string tcEmpresa = "")
        {
            // A blank or missing folder returns false without writing `_ErrorString`.
            if (string.IsNullOrWhiteSpace(tcRutaPathInicio))
                return false;

            if (!Directory.Exists(tcRutaPathInicio))
                return false;
            //Establecer values globales
            _cPathInicio = tcRutaPathInicio;

            //Process instalacion
            return _Validar_ConfigINI(tcComunes) && _Validar_CfgCliSrv();
        }

        /// <summary>
        /// Resolves `_cRutaServ` and `_cComunes`. Each stage runs only while `llReturn` is still
        /// true, so `_ErrorString` holds the message of the first failure.
        /// </summary>
        public static bool _Validar_ConfigINI(string tcComunes = "")
        {
            bool llReturn = true;

            //Conectar al server
            //-------------------
            string lcRutaFicheroINI = Path.Combine(_cPathInicio, "config.ini");
            // The config.ini path is built from `_cPathInicio` before `_AddBS` is applied. The
            // normalized value is what `LeerConfigIni` receives below.
            _cPathInicio = Functions._AddBS(_cPathInicio);
            if (!File.Exists(lcRutaFicheroINI))
            {
                _ErrorString = "No se ha encontrado el fichero de configuración en el directorio actual.";
                llReturn = false;
            }

            if (llReturn)
            {
                // For the Zallavia update type the explicit server path wins, then [SERVIDOR_2]; a
                // path that does not exist is discarded so the fallback to [SERVIDOR] below still
                // applies.
                if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
                {
                    if (!string.IsNullOrWhiteSpace(_cRutaServZallaviaConnect))
                    {
                        _cRutaServ = _cRutaServZallaviaConnect;
                    }
                    else
                    {
                        //En este caso la ruta del servidor la miramos en el entorno 2
                        _cRutaServ = Functions._AddBS(Functions.LeerConfigIni("[SERVIDOR_2]", _cPathInicio));
                    }

                    if (!string.IsNullOrWhiteSpace(_cRutaServ))
                    {
                        if (!Directory.Exists(_cRutaServ))
                        {
                            _cRutaServ = string.Empty;
                        }
                    }
                }
                else
                {
                    // For any other update type, the [SERVIDOR] entry read just below is the only
                    // source of the server folder.
                    _cRutaServ = string.Empty;
                }

                // Reached when the update-type branch left the path empty: another update type, a
                // missing [SERVIDOR_2] entry, or a folder that did not exist.
                if (string.IsNullOrWhiteSpace(_cRutaServ))
                {
                    _cRutaServ = Functions._AddBS(Functions.LeerConfigIni("[SERVIDOR]", _cPathInicio));
                }

                // An empty value here means [SERVIDOR] is absent or blank. A non-empty value must
                // still name an existing folder.
                if (string.IsNullOrWhiteSpace(_cRutaServ))
                {
                    _ErrorString = "El fichero de configuración no tiene la estructura esperada. No contiene el tag [SERVIDOR].";
                    llReturn = false;
                }
                else if (!Directory.Exists(_cRutaServ))
                {
                    _ErrorString = "La ruta del servidor encontrada en el fichero de configuración no es válida." + Environment.NewLine + _cRutaServ;
                    llReturn = false;
                }
            }

            if (llReturn)
            {
                // An argument made only of spaces counts as absent, so the [COMUNES] entry of
                // config.ini is used instead. A non-blank argument is stored as given, without
                // trimming.
                if (string.IsNullOrEmpty(tcComunes.Trim()))
                {
                    _cComunes = Functions.LeerConfigIni("[COMUNES]", _cPathInicio);
                }
                else
                {
                    _cComunes = tcComunes;
                }

                if (string.IsNullOrWhiteSpace(_cComunes))
                {
                    _ErrorString = "El fichero de configuración no tiene la estructura esperada. No contiene el tag [COMUNES].";
                    llReturn = false;
                }
            }

            return llReturn;
        }

        /// <summary>
        /// Reads cfgclisrv.xml from `_cRutaServ` and takes credentials from the first cfgclisrv
        /// child of VFPData whose comunes value equals `_cComunes`, comparing trimmed and
        /// case-insensitively. For example, " Comun01 " matches "COMUN01". It then transforms the
        /// password and calls `DB.SQLConnect`.
        /// </summary>
        public static bool _Validar_CfgCliSrv()
        {
            bool llReturn = true;

            //Buscar el fichero de configuración del servidor
            //-----------------------------------------------
            _lAutWin = false;
            // The credentials are cleared first, so an empty `_cUser` after the loop means no
            // entry matched, unless Windows authentication was set.
            _cUser = "";
            _cPassword = "";
            _cIp = "";
            string lcRutaFicheroCfgCliSrv = Path.Combine(_cRutaServ, "cfgclisrv.xml");
            if (!File.Exists(lcRutaFicheroCfgCliSrv))
            {
                _ErrorString = "No se ha encontrado el fichero de configuración del servidor.";
                llReturn = false;
            }

            if (llReturn)
            {
                XmlDocument lXmlDocument = new XmlDocument();
                lXmlDocument.Load(lcRutaFicheroCfgCliSrv);
                foreach (XmlNode lXmlNode in lXmlDocument["VFPData"].ChildNodes)
                {
                    // The `break` below stops at the first match, so any later entries with the
                    // same comunes are never read.
                    if (lXmlNode.Name.ToLower().Trim() == "cfgclisrv" &&
                        lXmlNode["comunes"].InnerText.Trim().ToLower() == _cComunes.Trim().ToLower())
                    {
                        _cUser = lXmlNode["user"].InnerText;
                        _cPassword = lXmlNode["password"].InnerText;
                        _cIp = lXmlNode["ip"].InnerText;

                        //Añadiendo soporte de autenticación windows en base de datos sql
                        if (lXmlNode.SelectSingleNode("autwin") != null)
                        {
                            // The autwin element is optional, and leaving it out keeps `_lAutWin`
                            // false. `Convert.ToBoolean` accepts only true/false text, in any
                            // case; any other value throws, and the exception leaves this method.
                            _lAutWin = Convert.ToBoolean(lXmlNode["autwin"].InnerText);
                        }

                        break;
                    }
                }
            }

            // An empty user is accepted only with Windows authentication; _cUser stays empty if
            // no entry matched this time.
            if (llReturn && string.IsNullOrWhiteSpace(_cUser))
            {
                if (!_lAutWin)
                {
                    _ErrorString = "No se ha encontrado el valor de COMUNES del fichero de configuración del terminal en el fichero de configuración del servidor.";
                    llReturn = false;
                }
            }

            if (llReturn)
            {
                // The stored password is replaced by the `_Encripta` result, trimmed and
                // lowercased. That transformed value is what reaches `SQLConnect` and what
                // `_SqlPassword` returns afterwards.
                _cPassword = Functions._Encripta(_cPassword, "<clave-cifrado>").Trim().ToLower();
                if (!DB.SQLConnect(_cIp, _cUser, _cPassword, _cComunes, "master", 0, "sqlserver", "zallavia", 1800, _lAutWin))
                {
                    _ErrorString = "No ha sido posible realizar la conexión con el servidor de datos.";
                    llReturn = false;
                }
            }

            return llReturn;
        }

        /// <summary>
        /// Connects using a server folder given by the caller. It takes the first cfgclisrv entry
        /// whatever its comunes value and returns that value through `tcComunes`. User, password
        /// and ip stay local, so `_cUser`, `_cIp` and `_cPassword` are not changed; only `_lAutWin`
        /// is shared.
        /// </summary>
        public static bool _Conectar_CfgCliSrv(string tcRutaServidor, ref string tcComunes)
        {
            bool llReturn = true;

            //Buscar el fichero de configuración del servidor
            //-----------------------------------------------
            _lAutWin = false;
            string lcUser = "";
            string lcPassword = "";
            string lcIp = "";
            string lcRutaFicheroCfgCliSrv = Path.Combine(tcRutaServidor, "cfgclisrv.xml");
            if (!File.Exists(lcRutaFicheroCfgCliSrv))
            {
                _ErrorString = "No se ha encontrado el fichero de configuración del servidor.";
                llReturn = false;
            }

            if (llReturn)
            {
                XmlDocument lXmlDocument = new XmlDocument();
                lXmlDocument.Load(lcRutaFicheroCfgCliSrv);
                foreach (XmlNode lXmlNode in lXmlDocument["VFPData"].ChildNodes)
                {
                    if (lXmlNode.Name.ToLower().Trim() == "cfgclisrv")
                    {
                        // `tcComunes` is overwritten only when an entry is found; otherwise the
                        // caller's value is passed to `SQLConnect` unchanged.
                        tcComunes = lXmlNode["comunes"].InnerText;
                        lcUser = lXmlNode["user"].InnerText;
                        lcPassword = lXmlNode["password"].InnerText;
                        lcIp = lXmlNode["ip"].InnerText;
                        //Añadiendo soporte de autenticación windows en base de datos sql
                        if (lXmlNode.SelectSingleNode("autwin") != null)
                        {
                            _lAutWin = Convert.ToBoolean(lXmlNode["autwin"].InnerText);
                        }
                        break;
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(lcUser))
            {
                if (!_lAutWin)
                {
                    _ErrorString = "No se ha encontrado el valor de COMUNES del fichero de configuración del terminal en el fichero de configuración del servidor.";
                    llReturn = false;
                }
            }

            if (llReturn)
            {
                lcPassword = Functions._Encripta(lcPassword, "<clave-cifrado>").Trim().ToLower();
                if (!DB.SQLConnect(lcIp, lcUser, lcPassword, tcComunes, "master", 0, "sqlserver", "zallavia", 1800, _lAutWin))
                {
                    _ErrorString = "No ha sido posible realizar la conexión con el servidor de datos.";
                    llReturn = false;
                }
            }

            return llReturn;
        }

        public static bool _AddNotificacion(Notificacion nuevaNotificacion, string tcComunes = "")
        {
            // With no COMUNES given, the table is resolved through the `DB` alias COMUNES;
            // otherwise it is resolved in the named database.
            string lcNotificationTableName = string.IsNullOrWhiteSpace(tcComunes) ? DB.SQLDatabase("COMUNES", "NOTIFICA") : DB.SQLDatabaseReal(tcComunes, "NOTIFICA");

            string lcNombreComunes = string.Empty;
            if (string.IsNullOrWhiteSpace(tcComunes))
            {
                DB._oAliasDB.TryGetValue("COMUNES", out lcNombreComunes);
                // Strips the alias text down to a bare upper-case name. For example,
                // "[comun01].dbo." loses its brackets, giving "comun01.dbo.", then ".dbo.", giving
                // "comun01", and becomes "COMUN01".
                lcNombreComunes = lcNombreComunes.Replace("[", "").Replace("]", "").Replace(".dbo.", "").ToUpper();
            }
            else
            {
                lcNombreComunes = tcComunes;
            }

            // When the table does not qualify, the method reports success without inserting
            // anything, so callers carry on as if the notification were stored.
            if (!TablaNotificaOk(lcNotificationTableName))
            {
                return true;
            }

            // Obtener el nuevo id de notificación
            DataTable dt = new DataTable();
            // The new ID is `MAX(ID) + 1`, or 1 on an empty table; with IDs up to 7 the
            // notification gets 8. If the query returns no row, `_Id` keeps the value it came in
            // with.
            DB.SQLExec(GetNewIdQuery(lcNotificationTableName), ref dt, 0);
            if (dt is not null && dt.Rows.Count > 0)
                nuevaNotificacion._Id = Convert.ToInt32(dt.Rows[0][0]);

            // Insertar en tabla notificación
            var result = DB.SQLExec("INSERT INTO  " + lcNotificationTableName + "  ([ID],[FECHA],[CATEGORIA],[NOMBRE],[DESCRIP],[LIBRERIA],[CLASE],[ICONO],[DATOS],[accion],[imagen],[permanente],[VISTO],[USUARIO]) " +
                                    " VALUES ( " +
                                            DB.SQLString(nuevaNotificacion._Id) + ", " +
                                            DB.SQLString(nuevaNotificacion._Fecha) + ", " +
                                            DB.SQLString(nuevaNotificacion._Categoria) + ", " +
                                            DB.SQLString(nuevaNotificacion._Nombre) + ", " +
                                            DB.SQLString(nuevaNotificacion._Descrip) + ", " +
                                            DB.SQLString(nuevaNotificacion._Libreria) + ", " +
                                            DB.SQLString(nuevaNotificacion._Clase) + ", " +
                                            DB.SQLString(nuevaNotificacion._Icono) + ", " +
                                            DB.SQLString(nuevaNotificacion._Datos) + ", " +
                                            DB.SQLString(nuevaNotificacion._Accion) + ", " +
                                            DB.SQLString(nuevaNotificacion._Imagen) + ", " +
                                            DB.SQLString(nuevaNotificacion._Permanente) + ", " +
                                            DB.SQLString(nuevaNotificacion._Visto) + ", " +
                                            DB.SQLString(nuevaNotificacion._Usuario) +
                                        ")");

            // Si la notificación ha sido insertada en el comunes, revisamos las notificaciones anteriores de versión
            if (result)
            {
                // Both follow-up steps run only after a successful insert, because they refer to
                // the row by the new `_Id`.
                NotificacionInfoAdicional(nuevaNotificacion, lcNotificationTableName);
                // Receives the bare COMUNES name, not the table name; `InsertNoticia` builds its
                // URL text from it.
                InsertNoticia(nuevaNotificacion, lcNombreComunes);
            }

            return result;
        }

        /// <summary>
        /// Same pattern as the other update methods: clear `_ErrorString`, load the type, create an
        /// instance, invoke one method. The boolean the invoked method returns is cast but not
        /// kept, so only an exception turns the result false.
        /// </summary>
        public static bool _ActualizarDatosLimiteCredito(string tcRuta, string tcEmpresa = "")
        {
            _ErrorString = "";

            Type ltLimiteCredito = null;
            // A load failure returns false. `_ErrorString` is set only if loading threw; a type
            // that is simply not found leaves it empty.
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.cliente.dll", "brinoria.cliente.Clases.clsLimiteCredito", out ltLimiteCredito))
                return false;

            try
            {
                object loLimiteCredito = Activator.CreateInstance(ltLimiteCredito);
                var _ = (bool)ltLimiteCredito.GetMethod("_RecalcularRiesgoCliente", new Type[] { typeof(string) }).Invoke(loLimiteCredito, new object[] { tcEmpresa });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Creates the class and passes the terminal folder to its `_ActualizarVisores`. As above,
        /// only an exception makes the result false.
        /// </summary>
        public static bool _ActualizarVisores(string tcRuta, string tcRutaTerminal)
        {
            _ErrorString = "";

            Type ltVisores = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.ewbase.dll", "brinoria.empresa.Visores", out ltVisores))
                return false;

            try
            {
                object loVisores = Activator.CreateInstance(ltVisores);
                var _ = (bool)ltVisores.GetMethod("_ActualizarVisores", new Type[] { typeof(string) }).Invoke(loVisores, new object[] { tcRutaTerminal });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Passes the version text to `_CheckFeatures`. That method's return value is not read at
        /// all.
        /// </summary>
        public static bool _ActualizarFeatures(string tcRuta, string tcVersion)
        {
            _ErrorString = "";

            Type ltLibreria = null;
            if (!CargarLibreria(tcRuta, "librerias\\CallaBex.S50.Features.dll", "CallaBex.S50.Features.FeaturesController", out ltLibreria))
                return false;

            try
            {
                object loLibreria = Activator.CreateInstance(ltLibreria);
                ltLibreria.GetMethod("_CheckFeatures", new Type[] { typeof(string) }).Invoke(loLibreria, new object[] { tcVersion });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Opens a direct connection first, using `_cComunes` and company "01" by default, before
        /// asking the stock library for its adjustment.
        /// </summary>
        public static bool _AjusteStockInicial(string tcRuta)
        {
            _ErrorString = "";
            if (!_ConnectDirec(tcRuta))
                return false;

            Type ltStockInventario = null;
            if (!CargarLibreria(tcRuta, "librerias\\velnetor.dll", "velnetor.StockInventario", out ltStockInventario))
                return false;

            try
            {
                object loStockInventario = Activator.CreateInstance(ltStockInventario);
                var _ = (bool)ltStockInventario.GetMethod("_AjusteStockInicial").Invoke(loStockInventario, null);
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Lets a caller that repeats this call keep the object and `MethodInfo` between calls.
        /// When either is null, both are rebuilt and handed back through the refs; later calls with
        /// both set skip loading and only invoke, passing an empty string.
        /// </summary>
        public static bool _ActualizarUltimoCoste(string tcRuta, ref object instance, ref MethodInfo info)
        {
            _ErrorString = "";

            Type ltUltimosCostesActualizar = null;
            if (instance == null || info == null)
            {
                if (!CargarLibreria(tcRuta, "librerias\\brinoria.articulo.dll", "brinoria.articulo.UltimosCostesActualizar", out ltUltimosCostesActualizar))
                    return false;
            }

            try
            {
                if (instance == null || info == null)
                {
                    instance = Activator.CreateInstance(ltUltimosCostesActualizar);
                    info = ltUltimosCostesActualizar.GetMethod("ActualizarUltimosCostes", new Type[] { typeof(string) });
                }

                var _ = (bool)info.Invoke(instance, new object[] { "" });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Connects directly, then calls the static LICENCIAS methods `_ActualizarAccesolic` and
        /// `_SincronizarLicencia` in that order. If either throws, the database library's last
        /// error is appended to the message.
        /// </summary>
        public static bool _ActualizarDatos(string tcRuta, string tcComunes = "", string tcEmpresa = "")
        {
            _ErrorString = "";
            if (!_ConnectDirec(tcRuta, tcComunes, tcEmpresa))
                return false;

            Type ltLicencias = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.ewbase.dll", "brinoria.ewbase.LICENCIAS", out ltLicencias))
                return false;

            try
            {
                ltLicencias.GetMethod("_ActualizarAccesolic").Invoke(null, new object[] { });
                ltLicencias.GetMethod("_SincronizarLicencia", new Type[] { typeof(int), typeof(int) }).Invoke(null, new object[] { 0, 0 });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            if (!string.IsNullOrWhiteSpace(_ErrorString))
            {
                ObtenerErrorDb(tcRuta);
            }

            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// `tcMetodo` must name a public static method of FUNCTIONS that takes no arguments and
        /// returns a string; that string becomes `tcLog`. An unknown name makes `GetMethod` return
        /// null, and the resulting exception from `Invoke` is caught and reported.
        /// </summary>
        public static bool _ActualizarPersonalizadosFtp(string tcRuta, string tcMetodo, ref string tcLog)
        {
            _ErrorString = "";
            tcLog = "";
            Type ltWorkTables = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.functions.dll", "brinoria.functions.FUNCTIONS", out ltWorkTables))
                return false;

            try
            {
                MethodInfo result = ltWorkTables.GetMethod(tcMetodo);
                tcLog = (string)result.Invoke(null, new object[] { });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }

        /// <summary>
        /// Returns the trimmed licence code from the static `_CodigoLicencia`. It returns an empty
        /// string when connecting, loading or the call fails.
        /// </summary>
        public static string _ObtenerLicencia(string tcRuta, string tcComunes, string tcEmpresa)
        {
            string licencia = string.Empty;
            var tipo = default(Type);

            _appDomain = AppDomain.CreateDomain(tcComunes);

            if (!_ConnectDirec(tcRuta, tcComunes, tcEmpresa))
                return "";

            if (!CargarLibreria(tcRuta, "librerias\\brinoria.ewbase.dll", "brinoria.ewbase.LICENCIAS", out tipo))
                return "";

            try
            {
                licencia = (string)tipo.GetMethod("_CodigoLicencia").Invoke(null, new object[] { });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
                licencia = "";
            }

            AppDomain.Unload(_appDomain);
            
            return licencia.Trim();
        }
        /// <summary>
        /// Prepares the installed application in-process. It resets the database library's
        /// connection, calls the external entry point with route, COMUNES and company, switches off
        /// the `wl_nomessagebox` global, and records the internal-user licence state once. A blank
        /// COMUNES falls back to `_cComunes`, and a blank company falls back to "01".
        /// </summary>
        public static bool _ConnectDirec(string tcRuta, string tcComunes = "", string tcEmpresa = "")
        {
            _ErrorString = "";

            //Intentamos conectar via ensamblado
            Type ltConect1 = null;
            bool llOk = false;
            string lcComunes = string.IsNullOrWhiteSpace(tcComunes) ? _cComunes : tcComunes;
            tcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? "01" : tcEmpresa;

            // Runs before the entry point, so the entry point starts from an empty `Conexion`
            // value in the database library.
            if (!ResetConexion(tcRuta))
                return false;

            if (!CargarLibreria(tcRuta, _fileNameLibreriaExe, _classNameLibreriaExe, out ltConect1))
                return false;
            try
            {
                llOk = (bool)ltConect1.GetMethod("_main_Sage_50_External_Entry", new Type[] { typeof(string), typeof(string), typeof(string) }).Invoke(null, new object[] { tcRuta, lcComunes, tcEmpresa });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }

            // Covers both a false return and an exception from the entry point. The database
            // library's own error text is appended before returning.
            if (!llOk)
            {
                ObtenerErrorDb(tcRuta);
                return false;
            }

            Type ltGlobales = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.global.dll", "brinoria.global.EW_GLOBAL", out ltGlobales))
                return false;

            try
            {
                // Failure here is ignored on purpose: the connection still counts as successful
                // even if this global cannot be set.
                ltGlobales.GetMethod("ValorEnClave_VarGlob").Invoke(null, new object[] { "wl_nomessagebox", true });
            }
            catch { }

            // Its result is ignored; it only fills `_LicenciaInternalUser` the first time it runs.
            LicenciaInterna(tcRuta);

            return true;
        }

        /// <summary>
        /// Forwards the old and new year codes to the static `CambiarEjercicio`; only an exception
        /// is reported as failure.
        /// </summary>
        public static bool _CambiarEjercicio(string tcRuta, string lcOldEjercicio, string lcNewEjercicio)
        {
            _ErrorString = "";

            Type toTipo = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.functions.dll", "brinoria.functions.FUNCTIONS", out toTipo))
                return false;

            try
            {
                toTipo.GetMethod("CambiarEjercicio", new Type[] { typeof(string), typeof(string) }).Invoke(null, new object[] { lcOldEjercicio, lcNewEjercicio });
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
            }
            return string.IsNullOrWhiteSpace(_ErrorString);
        }


        /// <summary>
        /// Runs one addon's `_Update`. The instance is reused from `_dicAssembly` when present;
        /// otherwise it is loaded from `tcRuta`\Librerias. The library is `_Libreria_modulo`, or
        /// `_Libreria` when that is blank, and the type is the library name plus "." plus `_Clase`.
        /// For example, library "x.mod" with class "Upd" resolves x.mod.dll and type x.mod.Upd.
        /// </summary>
        public static bool _AddonsMethod(string tcRuta, DB._ModuloSchema toAddon)
        {
            _ErrorString = "";

            dynamic loAssembly = null;
            Type toTipo = null;
            bool llReturn = false;

            _dicAssembly.TryGetValue(toAddon._Nombre, out loAssembly);

            // Set before the manager and addon are loaded, so every assembly resolved during this
            // call is registered with the addons manager; it is cleared again at the end.
            _RegisterDependency = true;

            //Cargamos el administrador de ensamblados (librerias)
            CargarAddonsManager(tcRuta);
            if (loAssembly == null)
            {
                //Carga la funcion (asi nos evitamos tener en sage-50-installer.exe todas las librerias del botón _AddonsMethod)
                string lcLibreria = string.IsNullOrWhiteSpace(toAddon._Libreria_modulo) ? toAddon._Libreria : toAddon._Libreria_modulo;
                CargarLibreria(Path.Combine(tcRuta, "Librerias"), lcLibreria + ".dll", lcLibreria + "." + toAddon._Clase, out toTipo);
                CargarInstancia(toTipo, out loAssembly);
                // Only a created instance is cached. A failed load is tried again on the next
                // call, and the method then returns false, possibly with an empty `_ErrorString`.
                if (loAssembly != null)
                {
                    _dicAssembly.Add(toAddon._Nombre, loAssembly);
                }
            }

            if (loAssembly != null)
            {
                try
                {
                    // `_Update` and `_Error_Message` are bound at run time, so an addon without
                    // them throws, and the catch below records that.
                    llReturn = loAssembly._Update();
                    if (!llReturn)
                    {
                        //Si devolvio falso, cogemos el valor de la propiedad _Error_Message
                        _ErrorString = loAssembly._Error_Message;
                    }
                }
                catch (Exception ex)
                {
                    llReturn = false;
                    _ErrorString = ex.Message;
                }

                if (!llReturn)
                {
                    //Hay error, añadimos el error de la base de datos
                    ObtenerErrorDb(tcRuta);
                }
            }
            _RegisterDependency = false;
            return llReturn;
        }

        /// <summary>
        /// Loads `lcLibreria`.dll from `tcRuta`\Librerias, creates `lcLibreria` plus "." plus
        /// `lcClase`, and returns it through `toObjeto`. The result is true only when an object was
        /// created.
        /// </summary>
        public static bool _CargarLibreriaInstancia(string tcRuta, string lcLibreria, string lcClase, ref object toObjeto)
        {
            toObjeto = null;
            Type toTipo = null;
            if (CargarLibreria(Path.Combine(tcRuta, "Librerias"), lcLibreria + ".dll", lcLibreria + "." + lcClase, out toTipo))
            {
                CargarInstancia(toTipo, out toObjeto);
            }
            return toObjeto != null;
        }
        //---------------------------------------------------------

        //---------------------------------------------------------
        //METODOS VARIOS
        //---------------------------------------------------------
        public static string _ObtenerEmpresa(string tcConexEjerReal = "")
        {
            // Returns the lowest company code by ascending order. It returns "01" when the query
            // returns no row.
            string lcReturn = "01";
            string lcQry = "";
            DataTable dt = new DataTable();

            if (!string.IsNullOrWhiteSpace(tcConexEjerReal))
                lcQry = "select codigo from " + DB.SQLDatabaseReal(tcConexEjerReal, "empresa") + " order by codigo";
            else
                lcQry = "select codigo from " + DB.SQLDatabase("GESTION", "empresa") + " order by codigo";

            DB.SQLExec(lcQry, ref dt);
            if (dt is not null && dt.Rows.Count > 0)
                lcReturn = Convert.ToString(dt.Rows[0]["codigo"]);

            return lcReturn;
        }

        /// <summary>
        /// Asks the addons manager for its module table. It returns an empty table when the manager
        /// cannot be created or the call throws; in the second case `_ErrorString` holds the
        /// exception message.
        /// </summary>
        public static DataTable _ObtenerAddonsManager(string tcRuta)
        {
            DataTable dtAddons = new DataTable();

            //Cargamos el administrador de ensamblados
            CargarAddonsManager(tcRuta);

            if (_ObjetoAddonsManager != null)
            {
                try
                {
                    dtAddons = _ObjetoAddonsManager._GetAddonsModulos();
                }
                catch (Exception ex)
                {
                    _ErrorString = ex.Message;
                }
            }
            return dtAddons;
        }

        public static DataTable _ObtenerAddonsVirtuales(string tcRuta)
        {
            DataTable dtAddons = new DataTable();
            DataTable dtAddonsManager = _ObtenerAddonsManager(tcRuta);
            // The column name alone serves as the `DataTable.Select` filter, so only rows whose
            // addon_virtual value evaluates true are copied.
            if (dtAddonsManager is not null && dtAddonsManager.Rows.Count > 0)
            {
                //Filtrar addons virtuales
                dtAddons = Functions.__CopyToDataTable(dtAddonsManager.Select("addon_virtual"));
            }

            return dtAddons;
        }
        //---------------------------------------------------------

        //---------------------------------------------------------
        //METODOS PRIVADOS
        //---------------------------------------------------------
        public static bool _CargarLibreriaTabla(string tcRuta, eTipoDocumento toTipoDoc, ref Type toTipo)
        {
            // Maps a document type to the library and class of its table object. Paths are
            // relative to `tcRuta` and already include the libraries subfolder.
            toTipo = null;
            string lcLibreria = string.Empty, lcTabla = string.Empty;

            switch (toTipoDoc)
            {
                case eTipoDocumento.AlbaranCompra:
                    lcLibreria = "librerias\\brinoria.docscompra.dll";
                    lcTabla = "brinoria.docscompra.ewDocCompraALBARAN";
                    break;
                case eTipoDocumento.PedidoCompra:
                    lcLibreria = "librerias\\brinoria.docscompra.dll";
                    lcTabla = "brinoria.docscompra.ewDocCompraPEDIDO";
                    break;
                case eTipoDocumento.DepositoCompra:
                    lcLibreria = "librerias\\brinoria.docscompra.dll";
                    lcTabla = "brinoria.docscompra.ewDocCompraDEPOSITO";
                    break;
                case eTipoDocumento.PropuestaCompra:
                    lcLibreria = "librerias\\brinoria.docscompra.dll";
                    lcTabla = "brinoria.docscompra.ewDocCompraPROPUESTA";
                    break;
                case eTipoDocumento.AlbaranVenta:
                    lcLibreria = "librerias\\brinoria.docventatpv.dll";
                    lcTabla = "brinoria.docventatpv.obveVanTPV";
                    break;
                case eTipoDocumento.PedidoVenta:
                    lcLibreria = "librerias\\brinoria.docsven.dll";
                    lcTabla = "brinoria.docsven.obveVanPED";
                    break;
                case eTipoDocumento.DepositoVenta:
                    lcLibreria = "librerias\\brinoria.docsven.dll";
                    lcTabla = "brinoria.docsven.obveVanDEPOSITO";
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    lcLibreria = "librerias\\brinoria.docsven.dll";
                    lcTabla = "brinoria.docsven.obveVanPRESUP";
                    break;
            }

            // Document types without a case in the switch leave both names empty and return false
            // without an error message.
            if (string.IsNullOrWhiteSpace(lcLibreria) || string.IsNullOrWhiteSpace(lcTabla))
                return false;

            if (!CargarLibreria(tcRuta, lcLibreria, lcTabla, out toTipo))
                return false;

            return toTipo != null;
        }

        /// <summary>
        /// Loads the database class from `tcRuta`\Librerias and sets its static `Conexion` field to
        /// an empty string. If that field cannot be set, the exception message goes to
        /// `_ErrorString` and the result is false.
        /// </summary>
        public static bool ResetConexion(string tcRuta)
        {
            Type ltDB = null;
            string lcLibreriaDB = "brinoria.db.dll";
            string lcClaseDB = "brinoria.db.DB";
            bool llResetConex = true;
            if (!CargarLibreria(Path.Combine(tcRuta, "Librerias"), lcLibreriaDB, lcClaseDB, out ltDB))
                return false;

            try
            {
                ltDB.GetField("Conexion").SetValue(null, "");
            }
            catch (Exception ex)
            {
                llResetConex = false;
                _ErrorString = ex.Message;
            }

            return llResetConex;
        }

        /// <summary>
        /// Reads the static `Error_Message` field of the database library and appends it, prefixed
        /// "Error SQL: ". A newline is added only when `_ErrorString` already has text: "X" plus
        /// "Y" becomes X, a newline, then "Error SQL: Y".
        /// </summary>
        private static bool ObtenerErrorDb(string tcRuta)
        {
            Type ltDB = null;
            string lcErrorMsg = string.Empty;
            string lcLibreriaDB = "brinoria.db.dll";
            string lcClaseDB = "brinoria.db.DB";
            bool llReturn = true;
            if (!CargarLibreria(Path.Combine(tcRuta, "Librerias"), lcLibreriaDB, lcClaseDB, out ltDB))
                return false;
            try
            {
                lcErrorMsg = (string)ltDB.GetField("Error_Message").GetValue(null);
            }
            catch (Exception ex)
            {
                llReturn = false;
                _ = ex.Message;
            }

            if (!string.IsNullOrWhiteSpace(lcErrorMsg))
            {
                _ErrorString += (string.IsNullOrWhiteSpace(_ErrorString) ? "" : Environment.NewLine) + "Error SQL: " + lcErrorMsg;
            }

            return llReturn;
        }

        //--------------------------------------------------------
        //CargarLibreria
        //   - tcLibreria: librerias\zallavia.exe, librerias\ewcli.dll, librerias\ewpro.dll
        //   - tcClase: Clase a cargar
        //--------------------------------------------------------
        private static bool CargarLibreria(string tcRuta, string tcLibreria, string tcClase, out Type toTipo)
        {
            // Resolves `tcClase` from the executable or from `tcLibreria`. `Assembly.GetType`
            // returns null for an unknown name instead of throwing, so a missing class gives false
            // with no message. When `_RegisterDependency` is set, the resolved assembly is also
            // registered with the addons manager.
            toTipo = null;
            Assembly loAssembly = GetAssembly(tcRuta, tcLibreria, tcClase);
            if (loAssembly != null)
            {
                try
                {
                    toTipo = loAssembly.GetType(tcClase);
                }
                catch (Exception ex)
                {
                    _ErrorString = ex.Message;
                    toTipo = null;
                }
            }

            if (_RegisterDependency && loAssembly != null && toTipo != null)
            {
                CargarDependency(loAssembly);
            }

            return toTipo != null;
        }
        //--------------------------------------------------------

        private static Assembly CargarLibreriaAssembly(string tcRuta, string tcLibreria)
        {
            Assembly loAssembly = null;
            string lcLibreria = Path.Combine(tcRuta, tcLibreria);

            //Intentamos cargar la dll en su propio dominio
            try
            {
                AppDomain AppChild = AppDomain.CreateDomain(lcLibreria);
                loAssembly = AppChild.Load(File.ReadAllBytes(lcLibreria));
            }
            catch (Exception ex)
            {
                _ = ex.Message;
                loAssembly = null;
            }

            try
            {
                // The assembly returned is the one from `Assembly.LoadFrom` on `tcRuta` combined
                // with `tcLibreria`. A failure stores the exception message and returns null.
                loAssembly = Assembly.LoadFrom(lcLibreria);
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
                loAssembly = null;
            }

            return loAssembly;
        }


        //--------------------------------------------------------
        //CargarInstancia
        //--------------------------------------------------------
        public static bool CargarInstancia(Type toTipo, out object toObjeto)
        {
            // A null type returns false without a message. A type without a public parameterless
            // constructor, or one whose constructor throws, stores the exception message.
            toObjeto = null;
            try
            {
                if (toTipo != null)
                {
                    toObjeto = Activator.CreateInstance(toTipo);
                }
            }
            catch (Exception ex)
            {
                _ErrorString = ex.Message;
                toObjeto = null;
            }

            return toObjeto != null;
        }
        //--------------------------------------------------------

        private static string GetNewIdQuery(string tcComunesTabla)
        {
            // Produces a parenthesized subquery. `COALESCE` turns the NULL maximum of an empty
            // table into 1; a maximum of 41 gives 42.
            return "(select COALESCE(MAX(ID) + 1, 1) AS ID from " +
                        tcComunesTabla +
                   " )";
        }

        /// <summary>
        /// Loads the virtual-addons DLL only if it exists and creates every type that implements an
        /// interface named IAddonVirtual. Each instance is stored under its type name unless that
        /// key is already present. Errors per type and for the whole load are swallowed, so one bad
        /// type does not stop the others.
        /// </summary>
        private static void CargarAddonsVirtuales(string tcRuta)
        {
            string lcRutaDllAddonsVirtuales = Path.Combine(tcRuta, "librerias\\CallaBex.S50.AddonsVirtuales.dll");
            try
            {
                if (File.Exists(lcRutaDllAddonsVirtuales))
                {
                    Assembly assembly = Assembly.LoadFrom(lcRutaDllAddonsVirtuales);

                    foreach (var tipo in assembly.GetTypes())
                    {
                        try
                        {
                            if (tipo.GetInterface("IAddonVirtual") != null)
                            {
                                object instance = Activator.CreateInstance(tipo);

                                if (!_dicAssembly.ContainsKey(tipo.Name))
                                {
                                    _dicAssembly.Add(tipo.Name, instance);
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true at once when installing or when the update type is `Sage50`. Otherwise it
        /// reads the table schema with a zero-row select and requires the DATOS and USUARIO
        /// columns.
        /// </summary>
        private static bool TablaNotificaOk(string tcComunesTabla)
        {
            // Si no es Zallavia, no hay que hacer nada
            if (Params._AssemblyTipo == TipoProceso.Instalar || Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                return true;
            }

            // Comprobamos que la tabla de notificaciones está actualizada para evitar errores desconocidos.
            DataTable tableColumns = new();
            // `llTablaActualizada` is true when the query fails, yields no table, or lacks DATOS
            // or USUARIO; the method returns its negation.
            bool llTablaActualizada = !DB.SQLExec(" select * from " + tcComunesTabla + " where 1=0", ref tableColumns)
                || tableColumns is null
                || !tableColumns.Columns.Contains("DATOS")
                || !tableColumns.Columns.Contains("USUARIO");

            // Nos aseguramos de dipose de la tabla
            Functions._DisposeDatatable(tableColumns);
            return !llTablaActualizada;
        }

        /// <summary>
        /// Reads the schema, then sets PRESENTAR and REINICIAR on the new row only for columns the
        /// table has. REINICIAR is skipped when the value is blank. When both columns exist, it
        /// clears PRESENTAR on every other presented row whose REINICIAR starts with "VERSION=", so
        /// only the newest version notice stays presented.
        /// </summary>
        private static bool NotificacionInfoAdicional(Notificacion nuevaNotificacion, string tcComunesTabla)
        {
            // Comprobamos los campos de la tabla, para que actualice ok
            DataTable tableColumns = new DataTable();
            bool llExec = DB.SQLExec(" select * from " + tcComunesTabla + " where 1=0", ref tableColumns);

            if (llExec && tableColumns is not null)
            {
                string lcSetQuery = string.Empty;
                if (tableColumns.Columns.Contains("PRESENTAR"))
                {
                    lcSetQuery = "PRESENTAR = " + (nuevaNotificacion._Presentar ? DB.SQLTrue() : DB.SQLFalse()) + " ";
                }

                if (tableColumns.Columns.Contains("REINICIAR") && !string.IsNullOrWhiteSpace(nuevaNotificacion._Reiniciar))
                {
                    // Joins the second assignment with a comma only when PRESENTAR was already
                    // added, giving for example "PRESENTAR = … , REINICIAR = …".
                    lcSetQuery += (string.IsNullOrWhiteSpace(lcSetQuery) ? " " : ", ") + " REINICIAR = " + DB.SQLString(nuevaNotificacion._Reiniciar) + " ";
                }

                if (!string.IsNullOrWhiteSpace(lcSetQuery))
                {
                    llExec = DB.SQLExec(" UPDATE " + tcComunesTabla + " SET " + lcSetQuery + " WHERE ID = " + DB.SQLString(nuevaNotificacion._Id));
                }

                // Modificamos la presentacion de las notificaciones anteriores
                if (tableColumns.Columns.Contains("PRESENTAR") && tableColumns.Columns.Contains("REINICIAR"))
                {
                    llExec = DB.SQLExec(" UPDATE " + tcComunesTabla + " SET PRESENTAR = " + DB.SQLFalse() + " WHERE ID != " + DB.SQLString(nuevaNotificacion._Id) +
                       "       and PRESENTAR = " + DB.SQLTrue() +
                       "       and REINICIAR LIKE 'VERSION=%'");
                }
            }

            Functions._DisposeDatatable(tableColumns);
            return llExec;
        }

        /// <summary>
        /// Adds an onboarding entry for the notification, but only when the notification is flagged
        /// `_OnBoarding` and ONBORDNOT exists in ZALLAVIASYS. The domain is 2 when
        /// `Params._IsAsesorContable()` is true and 1 otherwise. The row ID comes from
        /// `_GetMaxIdOnbordnot` with its next-ID behaviour.
        /// </summary>
        private static bool InsertNoticia(Notificacion nuevaNotificacion, string tcComunesTabla)
        {
            bool lcExec = false;

            // Si no es una notificación de Onboarding, no hay que hacer nada
            if (nuevaNotificacion is null || !nuevaNotificacion._OnBoarding || !DB._SQLExisteTabla("ONBORDNOT", "ZALLAVIASYS"))
            {
                return false;
            }

            int lcDominio = Params._IsAsesorContable() ? 2 : 1;

            // Obtenemos max id onbordnot
            int lcMaxId = _GetMaxIdOnbordnot(lcDominio);

            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @"
                    (DOMINIO, ID, TITULO, DESCRIP, URL, VISIBLE, IDCAT, IDKEY, DIASNUEVA, TEMATICA, POPUP) 
                    VALUES (
                        " + DB.SQLString(lcDominio) + @",
                        " + DB.SQLString(lcMaxId) + @",
                        " + DB.SQLString(nuevaNotificacion._Categoria) + @",
                        " + DB.SQLString(nuevaNotificacion._Nombre) + @",
                        " + DB.SQLString(tcComunesTabla + ";IDNOTIFICA=" + nuevaNotificacion._Id) + @",
                        " + DB.SQLString(true) + @",
                        " + DB.SQLString("53") + @",
                        " + DB.SQLString("WIDGET_GEST") + @",
                        " + DB.SQLString(7) + @",
                        " + DB.SQLString("General") + @",
                        " + DB.SQLString(true) + @"
                    )");

            return lcExec;
        }

        /// <summary>
        /// Considers only IDs of at least 100000, and only within the given domain when `dominio`
        /// is greater than 0. `COALESCE` yields 100000 when no row qualifies. With `llNext` set, no
        /// rows gives 100001 and a maximum of 100007 gives 100008. It returns 0 when the query
        /// fails or returns no row.
        /// </summary>
        public static int _GetMaxIdOnbordnot(int dominio = 0, bool llNext = true)
        {
            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            parametros.Add(new DB.QueryParams("@dominio", Convert.ToString(dominio), SqlDbType.Int));
            parametros.Add(new DB.QueryParams("@id", Convert.ToString("100000"), SqlDbType.Int));
            string lcFiltroDominio = dominio > 0 ? "DOMINIO = @dominio AND " : "";
            int lcMaxId = 0;
            DataTable lcTabla = new();
            if (DB.SQLExecParams(@"SELECT COALESCE(MAX(ID), 100000) AS MAXID FROM " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @"
                            WHERE " + lcFiltroDominio + @" ID >= @id", ref lcTabla, parametros) && lcTabla.Rows.Count > 0)
            {
                lcMaxId = Convert.ToInt32(lcTabla.Rows[0]["MAXID"]);

                if (llNext)
                    lcMaxId++;
            }

            // Nos aseguramos de dipose de la tabla
            Functions._DisposeDatatable(lcTabla);
            return lcMaxId;
        }

        /// <summary>
        /// Creates the addons manager only once. If loading fails the field stays null, so each
        /// later call tries again.
        /// </summary>
        private static void CargarAddonsManager(string tcRuta)
        {
            object loAddonsManager = null;
            Type ltAddonsManager = null;

            if (_ObjetoAddonsManager == null)
            {
                if (!CargarLibreria(tcRuta, "librerias\\CallaBex.S50.Addons.dll", "CallaBex.S50.Addons.AddonsManager", out ltAddonsManager))
                    return;
                CargarInstancia(ltAddonsManager, out loAddonsManager);
                _ObjetoAddonsManager = loAddonsManager;
            }
        }

        /// <summary>
        /// Passes a freshly resolved assembly to the manager's `_RegisterDependency`. It does
        /// nothing unless a manager exists and registration is switched on; an exception only sets
        /// `_ErrorString`.
        /// </summary>
        private static void CargarDependency(Assembly assemblyAddon)
        {
            if (_ObjetoAddonsManager != null && _RegisterDependency)
            {
                try
                {
                    _ObjetoAddonsManager._RegisterDependency(assemblyAddon);
                }
                catch (Exception ex)
                {
                    _ErrorString = ex.Message;
                }
            }
        }

        /// <summary>
        /// `NoComprobado` is -1, and `Interna` takes the next value, 1.
        /// </summary>
        public enum EstadoLicInternalUser
        {
            NoComprobado = -1,
            NoInterna = 0,
            Interna
        }

        /// <summary>
        /// Marks the state `NoInterna` before asking the library, so a load failure still counts as
        /// checked and later calls return immediately. The static property `_EsInternalUser`
        /// decides between `Interna` and `NoInterna`.
        /// </summary>
        private static bool LicenciaInterna(string tcRuta)
        {
            if (_LicenciaInternalUser != EstadoLicInternalUser.NoComprobado)
                return true;

            _LicenciaInternalUser = EstadoLicInternalUser.NoInterna;

            Type ltLicencias = null;
            if (!CargarLibreria(tcRuta, "librerias\\brinoria.ewbase.dll", "brinoria.ewbase.LICENCIAS", out ltLicencias))
                return false;

            try
            {
                _LicenciaInternalUser = Convert.ToBoolean(ltLicencias.GetProperty("_EsInternalUser").GetValue(ltLicencias, null)) ? EstadoLicInternalUser.Interna : EstadoLicInternalUser.NoInterna;
            }
            catch (Exception ex)
            {
                _LicenciaInternalUser = EstadoLicInternalUser.NoInterna;
                _ = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Loads the executable if it is not cached. If `tcClase` matches one of its type names,
        /// compared in lower case, the executable assembly is returned and `tcLibreria` is never
        /// opened. Otherwise the library file is loaded.
        /// </summary>
        private static Assembly GetAssembly(string tcRuta, string tcLibreria, string tcClase)
        {
            //Cargamos el assembly (si existe ya no hace nada)
            CargarAssemblyExe(tcRuta);

            //Buscamos el type en el assembly del exe
            if (ExistTypeExeAssembly(tcClase))
            {
                return _assemblyExe;
            }

            return CargarLibreriaAssembly(tcRuta, tcLibreria);
        }

        /// <summary>
        /// Always returns true. After a successful load the cache holds the distinct, lowercased
        /// full names of every executable type; after a failed load the list is empty.
        /// </summary>
        private static bool CargarAssemblyExe(string tcRuta)
        {
            if (_assemblyExe != null)
                return true;

            //Cargamos el assembly del exe
            _assemblyExe = CargarLibreriaAssembly(tcRuta, _fileNameExe);

            //Cargamos la lista de Type que contiene
            _listTypesExe = new List<string>();
            if (_assemblyExe != null)
            {
                _listTypesExe = _assemblyExe.GetTypes().AsEnumerable().Select(xy => xy.FullName.ToString().ToLower()).Distinct().ToList();
            }

            return true;
        }

        private static bool ExistTypeExeAssembly(string tcTipo)
        {
            // A null or empty list means the executable did not load, so every class falls through
            // to its separate library.
            return _listTypesExe != null && _listTypesExe.Any() && _listTypesExe.Contains(tcTipo.ToLower());
        }
        //---------------------------------------------------------
    }
}
