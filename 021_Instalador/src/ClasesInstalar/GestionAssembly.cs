/*
 * Loads an external application's executable and its companion libraries by reflection and drives
 * them from the installer: it checks add-on libraries for unsigned references, connects to a
 * company group, loads that group and runs a backup of it. Inicializar must run first, because
 * every load builds its path from the stored DLL folder. ConnectarGrupo loads the executable and
 * caches its lowercased type names, and later loads take a class from that executable when the
 * name is cached. CargarGrupo stores the group object that CopiaSeguridad reads, so it must run
 * before the backup. Methods reset _MsgError and leave the latest failure there for the caller.
 */
namespace Instalador.ClasesInstalar
{
    using Instalador.Clases;
    using static Instalador.Clases.DB;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Derives from MarshalByRefObject so instances can be used across application domain
    /// boundaries through a proxy.
    /// </summary>
    public class GestionAssembly : MarshalByRefObject
    {
        //Ruta del ejecutable del ERP, así como de las dll propias del ERP (brinoria.global.dll, brinoria.ewbase.dll, brinoria.db.dll)
        private string _pathDll = "", _pathServidor = "", _pathTerminal = "";
        //Assemblies que cargados de los ejecutables del erp
        private Assembly _assembly, _assemblyBase, _assemblyDB;
        /// <summary>
        /// Group object created by CargarGrupo. CopiaSeguridad reads its properties outside any try
        /// block, so it must be set before a backup.
        /// </summary>
        private dynamic _GrupoEmp;

        //Lista de todos los tipos del ejecutable del erp (para que en futuras coexistencias de agentes no falle al crear el assembly)
        private List<string> _listTypesExe;
        
        /// <summary>
        /// Cache behind _VersionExe. Because GetVersionExe returns "" on failure, a failed lookup
        /// is tried again on the next read.
        /// </summary>
        private string _cVersionExe = "";

        //Controlar que la DLL a cargar es la misma que la inicial
        private string _fileNameLibreriaExe = "sage.50.exe", _classNameLibreriaExe = "sage._50.main_s50";

        //Mensaje de error para guardarlo en LOG
        public string _MsgError = "";

        //Version del exe como propiedad
        private string _VersionExe
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cVersionExe))
                    _cVersionExe = GetVersionExe();

                return _cVersionExe;
            }
        }

        /// <summary>
        /// Devuelve referencia para los tipos creados en Assemblys puros,
        /// sin tiempo de espera.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // A null lease means the proxied object never expires by timeout and lives as long as
            // its application domain.
            return null;
        }

        public void Inicializar(string tcPathDll, string tcRutaServidor, string tcRutaTerminal)
        {
            _pathDll = tcPathDll;
            _pathServidor = tcRutaServidor;
            _pathTerminal = tcRutaTerminal;
        }

        public List<string> ReferenciasAssemblyGrupo(List<_ModuloSchema> lstAddons)
        {
            _MsgError = string.Empty;

            // Collects the names of modules with at least one unsigned reference. A module whose
            // references could not be read is not listed.
            List<string> lstClasesNoSeguras = new List<string>();

            foreach (var _modulo in lstAddons)
            {
                if (!ReferenciasAssembly(_modulo._Libreria, _modulo._Clase))
                    lstClasesNoSeguras.Add(_modulo._Nombre);
            }

            return lstClasesNoSeguras;
        }

        public bool ReferenciasAssembly(string tcLibreria, string tcClase)
        {
            _MsgError = string.Empty;

            if (!tcLibreria.EndsWith(".dll"))
                tcLibreria += ".dll";

            string lcLibreria = Path.Combine(_pathDll, tcLibreria);
            List<Tuple<string, bool>> lstInfoReferecias = null;
            try
            {
                // Each tuple pairs a reference with a flag, where false marks an unsigned
                // reference. A read failure is logged and leaves the list null.
                lstInfoReferecias = Functions._LibreriaReferencias(lcLibreria);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, $"Se ha producido una incidencia al cargar las referencias de la librería {tcLibreria} ({ex.Message})", false, true, eTiposAviso.SinAviso);
            }

            // When the references cannot be read, the library is reported as having no unsigned
            // references.
            if (lstInfoReferecias == null)
                return true;

            List<Tuple<string, bool>> lstInfoReferecias_NoSigned = lstInfoReferecias.Where(x => x.Item2 == false).ToList();

            // The result is true only if every flag is true. For example, three references with
            // one false flag give a count of 1 and a result of false.
            if (lstInfoReferecias_NoSigned.Count() == 0)
            {
                Functions._SaveLog(Params._LogFile, $"Todas las referencias de la librería {tcLibreria} están firmadas.", false, true, eTiposAviso.SinAviso);
                return true;
            }
            else
                return false;

        }

        public bool ConnectarGrupo(string tcComunes, string tcEmpresa)
        {
            _MsgError = string.Empty;

            Type toType = null;
            // Clears the DB library's connection field before connecting, so the new connection
            // does not reuse the previous session and lock.
            if (!ResetConexion())
                return false;

            if (!LoadAssembly(_fileNameLibreriaExe, _classNameLibreriaExe, ref _assembly, ref toType))
                return false;

            //Obtener la lista de Tipos del assembly, así si en futuras versiones del agente intenta usarse una coexistencia falla al obtener el método
            _listTypesExe = new List<string>();
            // Names are lowercased and deduplicated so ExistTypeExeAssembly can match them
            // case-insensitively. Any class listed here is taken from the executable instead of
            // loading its DLL again.
            if (_assembly != null)
                _listTypesExe = _assembly.GetTypes().AsEnumerable().Select(xy => xy.FullName.ToString().ToLower()).Distinct().ToList();

            bool lisConnect = false;
            try
            {
                // The static entry point is looked up by its exact three-string signature. If it
                // is missing, GetMethod gives null and Invoke throws, which is caught below. Both
                // an exception and a false result lead to ObtenerErrorDb.
                lisConnect = (bool)toType.GetMethod("_main_Sage_50_External_Entry", new[] { typeof(string), typeof(string), typeof(string) }).Invoke(null, new object[] { _pathTerminal, tcComunes, tcEmpresa });
            }
            catch (Exception exception)
            {
                _MsgError = exception.Message;
            }


            if (!lisConnect)
            {
                // Adds the DB library's own error text to the message before reporting failure.
                ObtenerErrorDb();
                return false;
            }

            return lisConnect;
        }

        public bool CargarGrupo(string tcGrupo)
        {
            bool llCargar = true;
            _MsgError = string.Empty;
            // Cleared so LoadAssembly loads it anew. CopiaSeguridad later reuses this assembly
            // through LoadClase.
            _assemblyBase = null;
            Type _tipo = null;

            if (!LoadAssembly("brinoria.ewbase.dll", "brinoria.ewbase.GrupoEmpresa", ref _assemblyBase, ref _tipo))
                return false;

            try
            {
                // The group class is constructed from the group code alone.
                _GrupoEmp = Activator.CreateInstance(_tipo, tcGrupo);
            }
            catch (Exception ex)
            {
                llCargar = false;
                _MsgError = ex.Message;
            }

            return llCargar;
        }

        public bool CopiaSeguridad()
        {
            dynamic oCopia = null;
            _MsgError = string.Empty;
            bool llCopia = true;

            // Uses the group's local copy path plus "Actualizacion" when that path is set, and
            // otherwise the server path plus "CopiasegSQL". For example, an empty local path and
            // server "C:\Srv" give "C:\Srv\CopiasegSQL".
            string lcPathCopia = (string.IsNullOrWhiteSpace(_GrupoEmp._RutaLocalCopia)) ?
                                    Path.Combine(_pathServidor, "CopiasegSQL") : Path.Combine(_GrupoEmp._RutaLocalCopia, "Actualizacion");
            Type _tipo = null;
            // LoadClase does not load anything itself; it depends on _assemblyBase from
            // CargarGrupo and fails while that is null.
            if (!LoadClase("brinoria.ewbase.dll", "brinoria.ewbase.CopiaSeguridad", ref _assemblyBase, ref _tipo))
                return false;

            try
            {
                // Constructor arguments are positional, so their order and types must match the
                // CopiaSeguridad constructor exactly. _VersionExe loads brinoria.global.dll lazily
                // on first use.
                object[] _aoParams = { _GrupoEmp._Codigo, lcPathCopia, "", _GrupoEmp._CopiaReports, _GrupoEmp._CopiaImagenes, _GrupoEmp._CopiaDocumentos, _GrupoEmp._CopiaFacturasElec, 1, false, "", "", 1, _VersionExe, DB.VersionSQLServer };
                oCopia = Activator.CreateInstance(_tipo, _aoParams);

                // Selects every fiscal period before the copy runs.
                oCopia._Ejercicio = "Todos";
                oCopia._EjecutarCopia();

                // The copy reports problems through _ErrorMessage rather than by throwing, so a
                // run that completes can still fail.
                _MsgError = (string.IsNullOrWhiteSpace(oCopia._ErrorMessage)) ? "" : (string)oCopia._ErrorMessage;

                llCopia = true;
            }
            catch (Exception exception)
            {
                _MsgError = exception.Message;
                llCopia = false;
            }

            // Success requires both no exception and an empty message.
            return (llCopia && string.IsNullOrWhiteSpace(_MsgError));
        }

        /// <summary>
        /// Devuelve los parametros de conexion con el FTP
        /// </summary>
        public void ObtenerAccesFTP(string tcLibreria, string tcClase, ref string tcUrl, ref string tcUser, ref string tcPassword, ref string tcCarpetaFTP)
        {
            string lcRetVal = string.Empty;

            Assembly loAssembly = null;
            Type toType = null;
            object loResult = null;
            _MsgError = string.Empty;
            // The class name is built before ".dll" is appended. For example, "Modulo" and
            // "Config" give type "Modulo.Config" in "Modulo.dll". If the load fails, the ref
            // parameters keep their incoming values.
            tcClase = tcLibreria + "." + tcClase;

            if (!tcLibreria.EndsWith(".dll"))
                tcLibreria += ".dll";

            if (!LoadAssembly(tcLibreria, tcClase, ref loAssembly, ref toType))
                return;

            try
            {
                //Instancia la clase
                var loInstance = Activator.CreateInstance(toType, null);

                //Obtiene el método _GetNewVersion y lo invoca
                loResult = toType.GetMethod("_GetNewVersion").Invoke(loInstance, null);
            }
            catch (Exception exception)
            {
                _MsgError = "Error al crear la instancia de la libreria " + tcClase + " (" + exception.Message + ")";
            }

            // Each value is copied only when a result exists. A missing property yields "" through
            // GetPropValue.
            if (loResult != null)
            {
                tcUrl = GetPropValue(loResult, "_Url");
                tcUser = GetPropValue(loResult, "_User");
                tcPassword = GetPropValue(loResult, "_Password");
                tcCarpetaFTP = GetPropValue(loResult, "_Carpeta");
            }
        }

        private string GetPropValue(object src, string propName)
        {
            string lcRetVal = "";
            try
            {
                // GetProperty returns null for an unknown name, so the call throws and the result
                // is "". A null value becomes "" through Convert.ToString.
                lcRetVal = Convert.ToString(src.GetType().GetProperty(propName).GetValue(src, null));
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                lcRetVal = "";
            }

            return lcRetVal;
        }


        private string GetVersionExe()
        {
            string lcRetVal = string.Empty;

            string lcVersionExe = string.Empty;
            Assembly loAssembly = null;
            Type toType = null;

            if (!LoadAssembly("brinoria.global.dll", "brinoria.global.EW_GLOBAL", ref loAssembly, ref toType))
                return "";

            try
            {
                // Calls the static _GetVariable(string) with the key "wc_versionexe". Any failure
                // yields "".
                lcVersionExe = (string)toType.GetMethod("_GetVariable", new[] { typeof(string) }).Invoke(null, new object[] { "wc_versionexe" });
            }
            catch (Exception ex)
            {
                string lcerr = ex.Message;
                lcVersionExe = "";
            }

            return lcVersionExe;
        }

        /// <summary>
        /// Borrar el valor de la variable DB.Conexion, así no coge el mismo SPID y no
        /// produce lock
        /// </summary>
        private bool ResetConexion()
        {
            Type toType = null;

            string tcNombreDll = "brinoria.db.dll", tcClase = "brinoria.db.DB";
            bool lcRetVal = true;

            if (!LoadAssembly(tcNombreDll, tcClase, ref _assemblyDB, ref toType))
                return false;

            try
            {
                // Writes "" into the static Conexion field of the DB class.
                toType.GetField("Conexion").SetValue(null, "");
            }
            catch (Exception ex)
            {
                lcRetVal = false;
                _MsgError = ex.Message;
            }

            return lcRetVal;
        }

        /// <summary>
        /// Recoger el error que haya producido la clase DB y mostrerlo para poder hacer debug
        /// </summary>
        private bool ObtenerErrorDb()
        {
            Type toType = null;
            string lcErrorDB = string.Empty;

            string tcNombreDll = "brinoria.db.dll", tcClase = "brinoria.db.DB";
            bool lcRetVal = true;

            if (!LoadAssembly(tcNombreDll, tcClase, ref _assemblyDB, ref toType))
                return false;

            try
            {
                // Reads the static Error_Message field that the DB class fills on failure.
                lcErrorDB = (string)toType.GetField("Error_Message").GetValue(null);
            }
            catch (Exception ex)
            {
                string lcErr = ex.Message;
                lcRetVal = false;
            }

            // Appends the SQL text on a new line after any existing message. For example,
            // "Timeout" plus DB error "Login failed" gives "Timeout", a newline, then "Error SQL:
            // Login failed". The return value reflects only whether the field could be read.
            if (!string.IsNullOrWhiteSpace(lcErrorDB))
                _MsgError += (!string.IsNullOrWhiteSpace(_MsgError) ? Environment.NewLine : "") + "Error SQL: " + lcErrorDB;


            return lcRetVal;
        }

        /// <summary>
        /// Cargar una dll (assembly) y el tipo especificado
        /// </summary>
        /// <param name="tcNombreDll"></param>
        /// <param name="tcClase"></param>
        /// <param name="toAssembly"></param>
        /// <param name="toType"></param>
        /// <returns></returns>
        private bool LoadAssembly(string tcNombreDll, string tcClase, ref Assembly toAssembly, ref Type toType)
        {
            // Every load clears _MsgError first, so only the latest load's error survives,
            // including loads made while gathering error text.
            _MsgError = "";

            // Once ConnectarGrupo has cached the executable's types, any class found there is
            // taken from the executable and not from the named DLL.
            if (ExistTypeExeAssembly(tcClase))
                toAssembly = _assembly;
            else
            {
                try
                {
                    string p = Path.Combine(_pathDll, tcNombreDll);

                    // Reads the assembly identity from the file and loads by that identity. If
                    // this throws, toAssembly keeps whatever the caller passed in, which may be an
                    // assembly loaded earlier.
                    toAssembly = Assembly.Load(AssemblyName.GetAssemblyName(p));
                }
                catch (Exception ex)
                {
                    _MsgError = "Error al cargar la libreria " + tcNombreDll + " (" + ex.Message + ")";
                }
            }

            if (toAssembly != null)
                LoadClase(tcNombreDll, tcClase, ref toAssembly, ref toType);

            // Success means the class was found, not merely that the assembly loaded.
            return (toType != null) ? true : false;
        }


        /// <summary>
        /// Carga la clase especificada del asembly ya inicializado
        /// </summary>
        /// <param name="tcNombreDll"></param>
        /// <param name="tcClase"></param>
        /// <param name="toAssembly"></param>
        /// <param name="toType"></param>
        /// <returns></returns>
        private bool LoadClase(string tcNombreDll, string tcClase, ref Assembly toAssembly, ref Type toType)
        {
            _MsgError = "";

            if (toAssembly != null)
            {
                try
                {
                    // Assembly.GetType(string) returns null for an unknown name without throwing,
                    // so that case gives false with an empty message.
                    toType = toAssembly.GetType(tcClase);
                }
                catch (Exception ex)
                {
                    _MsgError = "Error al cargar la clase " + tcClase + " de la librería " + tcNombreDll + " (" + ex.Message + ")";
                    toType = null;
                }
            }

            return (toType != null) ? true : false;
        }


        /// <summary>
        /// Compruebar si en el assembly cargado existen tipos que se quieren cargar
        /// </summary>
        /// <param name="tcTipo"></param>
        /// <returns></returns>
        private bool ExistTypeExeAssembly(string tcTipo)
        {
            // Always false before ConnectarGrupo has loaded the executable. The lowercased lookup
            // makes the match case-insensitive.
            bool lcRetVal = (_assembly != null && _listTypesExe is object && _listTypesExe.Any() && _listTypesExe.Contains(tcTipo.ToLower()));
            return lcRetVal;
        }



    }
}
