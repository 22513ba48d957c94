/*
 * Loads libraries by reflection from a configured folder to connect to a company group and run a
 * data backup through it. A caller sets the paths with Inicializar. ConnectarGrupo then clears the
 * database library's static Conexion field and calls the executable's static entry method.
 * CargarGrupo builds the group object, and CopiaSeguridad reads that object's settings to build
 * and run the backup class from the same library. LoadAssembly and LoadClase resolve each library
 * and class, and each public method signals failure by returning false and leaving text in
 * _MsgError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach this
    /// object through a proxy instead of a copy.
    /// </summary>
    public class CopiaSeguridadAssembly : MarshalByRefObject
    {
        private Assembly _assembly = null;
        private Assembly _assemblyBase = null;
        private string _pathDll = "";
        private string _pathServidor = "";
        private string _pathTerminal = "";
        private string _cVersionExe = "";
        private string _fileNameLibreriaExe = @"sage.50.exe";
        private string _classNameLibreriaExe = "sage._50.main_s50";
        public string _MsgError = "";
        private Assembly _assemblyDB = null;
        /// <summary>
        /// Members of this object are bound at run time, so a wrong member name only fails when
        /// CopiaSeguridad runs.
        /// </summary>
        private dynamic _GrupoEmp = null;
        /// <summary>
        /// Holds the lowercased, distinct full names of every type in the executable's assembly.
        /// ConnectarGrupo fills it and ExistTypeExeAssembly searches it.
        /// </summary>
        private List<string> _listTypesExe;

        /// <summary>
        /// The version is fetched on first read and cached. An empty result is not cached, so the
        /// next read tries again.
        /// </summary>
        private string _VersionExe
        {
            get {
                if (string.IsNullOrWhiteSpace(_cVersionExe))
                {
                    _cVersionExe = GetVersionExe();
                }
                return _cVersionExe;
            }
        }

        /// <summary>
        /// A null lease makes the remoting lifetime infinite, so an idle proxy to this object does
        /// not expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Inicializar(string tcPathDll, string tcRutaServidor, string tcRutaTerminal)
        {
            _pathDll = tcPathDll;
            _pathServidor = tcRutaServidor;
            _pathTerminal = tcRutaTerminal;
        }

        public bool ConnectarGrupo(string tcComunes, string tcEmpresa)
        {
            _MsgError = string.Empty;
            Type type = null;

            // The static connection field is cleared before the entry method runs, and a failure
            // here stops the connection attempt.
            if (!ResetConexion())
            {
                return false;
            }

            if (!LoadAssembly(_fileNameLibreriaExe, _classNameLibreriaExe, ref _assembly, ref type))
            {
                return false;
            }

            // The list is rebuilt on every call. A later LoadAssembly for a class found in it
            // reuses _assembly instead of loading from disk.
            this._listTypesExe = new List<string>();
            if (_assembly != null)
            {
                this._listTypesExe = _assembly.GetTypes().AsEnumerable().Select(xy => xy.FullName.ToString().ToLower()).Distinct().ToList();
            }

            bool llRetorno = false;
            try
            {
                // Static method, so Invoke takes null as target. If GetMethod finds no match, the
                // resulting exception is caught and its message kept.
                llRetorno = (bool)type.GetMethod("_main_Sage_50_External_Entry", new Type[] { typeof(string), typeof(string), typeof(string) }).Invoke(null, new Object[] { _pathTerminal, tcComunes, tcEmpresa });
            }
            catch (Exception ex)
            {
                _MsgError = ex.Message;
            }

            // A false return or a caught exception both end here, and the database library's own
            // error text is appended to _MsgError.
            if (!llRetorno)
            {
                ObtenerErrorDb();
                return false;
            }

            return llRetorno;
        }
        
        public bool CargarGrupo(string tcGrupo)
        {
            bool llRetorno = true;
            _MsgError = string.Empty;
            _assemblyBase = null;
            Type type = null;
            String tcTipoClase = "brinoria.ewbase.GrupoEmpresa";

            // The loaded assembly stays in _assemblyBase, and CopiaSeguridad takes its backup
            // class from it.
            if (!LoadAssembly("brinoria.ewbase.dll", tcTipoClase, ref _assemblyBase, ref type))
            {
                return false;
            }

            try
            {
                // The constructor taking one argument of the group's type is chosen at run time.
                _GrupoEmp = Activator.CreateInstance(type, tcGrupo);
            }
            catch (Exception ex)
            {
                llRetorno = false;
                _MsgError = ex.Message;
            }

            return llRetorno;
        }

        public bool CopiaSeguridad()
        {
            string tcRutaCasegError = "";

            dynamic oCopiaSeg = null;

            _MsgError = string.Empty;
            bool llRetorno = true;

            // The group must already be built by CargarGrupo, because these reads happen before
            // the try. Example: a _RutaLocalCopia of D:\Copias gives D:\Copias\Actualizacion.
            if (!string.IsNullOrWhiteSpace(_GrupoEmp._RutaLocalCopia))
            {
                tcRutaCasegError = Path.Combine(_GrupoEmp._RutaLocalCopia, "Actualizacion");
            }
            else
            {
                tcRutaCasegError = Path.Combine(_pathServidor, "CopiasegSQL");
            }

            String tcTipoClase = "brinoria.ewbase.CopiaSeguridad";

            Type type = null;

            // LoadClase is used instead of LoadAssembly, so the class is read from the assembly
            // CargarGrupo left in _assemblyBase. If that is null, this returns false.
            if (!LoadClase("brinoria.ewbase.dll", tcTipoClase, ref _assemblyBase, ref type))
            {
                return false;
            }

            try
            {
                // Arguments are positional and Activator picks the constructor whose parameter
                // types fit them. Reading _VersionExe here may trigger a reflective library load.
                Object[] parametros = new Object[] { _GrupoEmp._Codigo, tcRutaCasegError, "", _GrupoEmp._CopiaReports, _GrupoEmp._CopiaImagenes, _GrupoEmp._CopiaDocumentos, _GrupoEmp._CopiaFacturasElec, 1, false, "", "", 1, _VersionExe, DB.VersionSQLServer};
                oCopiaSeg = Activator.CreateInstance(type, parametros);
                oCopiaSeg._Ejercicio = "Todos";

                oCopiaSeg._EjecutarCopia();
                // The backup reports problems through _ErrorMessage rather than by throwing, so
                // that text is copied into _MsgError.
                _MsgError = (string.IsNullOrWhiteSpace(oCopiaSeg._ErrorMessage) ? "" : oCopiaSeg._ErrorMessage);

                llRetorno = true;

            }
            catch (Exception ex)
            {
                _MsgError = ex.Message;
                llRetorno = false;
            }

            // Success needs both a normal finish and an empty error message.
            return llRetorno && string.IsNullOrWhiteSpace(_MsgError);
        }

        private string GetVersionExe()
        {
            string tcMensError = string.Empty;
            string tcVersionExe = string.Empty;

            Assembly assembly = null;
            Type type = null;
            string tcNombreDll = "brinoria.global.dll";
            String tcTipoClase = "brinoria.global.EW_GLOBAL";

            if (!LoadAssembly(tcNombreDll, tcTipoClase, ref assembly, ref type))
            {
                return "";
            }

            try
            {
                // Any failure, including a missing method, returns an empty version.
                tcVersionExe = (string)type.GetMethod("_GetVariable", new Type[] { typeof(string) }).Invoke(null, new Object[] { "wc_versionexe" });
            }
            catch (Exception ex)
            {
                tcMensError = ex.Message;
                tcVersionExe = "";
            }

            return tcVersionExe;

        }

        private bool ResetConexion()
        {
            Type type = null;

            string tcNombreDll = "brinoria.db.dll";
            String tcTipoClase = "brinoria.db.DB";

            bool llRetorno = true;

            if (!LoadAssembly(tcNombreDll, tcTipoClase, ref _assemblyDB, ref type))
            {
                return false;
            }

            try
            {
                // The static field is set to an empty string. A missing field throws inside the
                // try and returns false.
                type.GetField("Conexion").SetValue(null, "");
            }
            catch (Exception ex)
            {
                llRetorno = false;
                _MsgError = ex.Message;
            }

            return llRetorno;
        }

        private bool ObtenerErrorDb()
        {
            Type type = null;
            string errorsql = String.Empty;
            // LoadAssembly clears _MsgError, so the earlier message is saved here and restored
            // after loading.
            string tcMsgPrevio = _MsgError;

            string tcNombreDll = "brinoria.db.dll";
            String tcTipoClase = "brinoria.db.DB";

            bool llRetorno = true;

            if (!LoadAssembly(tcNombreDll, tcTipoClase, ref _assemblyDB, ref type))
            {
                if (!string.IsNullOrWhiteSpace(tcMsgPrevio))
                {
                    _MsgError = tcMsgPrevio;
                }
                return false;
            }
            _MsgError = tcMsgPrevio;

            try
            {
                errorsql = (string)type.GetField("Error_Message").GetValue(null);
            }
            catch (Exception ex)
            {
                llRetorno = false;
                string mensajeerror = ex.Message;
            }


            if (!string.IsNullOrWhiteSpace(errorsql))
            {
                // Example: _MsgError "X" and errorsql "Y" give "X", a newline, then "Error SQL:
                // Y". With an empty _MsgError, no newline is added.
                _MsgError = _MsgError + (!string.IsNullOrWhiteSpace(_MsgError) ? Environment.NewLine : "") + "Error SQL: " + errorsql;
            }

            return llRetorno;
        }

        private bool LoadAssembly(string tcNombreDll, string tcClase, ref Assembly toAssembly, ref Type toType)
        {

            // Each load clears _MsgError; ObtenerErrorDb puts back the message of a failed entry
            // call.
            this._MsgError = "";

            //Si es la clase Asociada a la del EXE, se busca desde en el assembly cargado previamente
            if (ExistTypeExeAssembly(tcClase))
            {
                // Example: on a second ConnectarGrupo, "sage._50.main_s50" is already in the list,
                // so the executable is not loaded again.
                toAssembly = _assembly;
            }
            else
            {
                try
                {
                    string pathassembly = Path.Combine(_pathDll, tcNombreDll);
                    AssemblyName an = AssemblyName.GetAssemblyName(pathassembly);
                    // If this throws, the reference keeps whatever assembly it held before. That
                    // earlier assembly is still searched below.
                    toAssembly = Assembly.Load(an);
                }
                catch (Exception ex)
                {
                    this._MsgError = "Error al cargar la libreria " + tcNombreDll + " (" + ex.Message + ")";
                }
            }

            if (toAssembly != null)
            {
                //Una vez cargado el assembly buscar el type(clase) que se necesita y cargalo

                LoadClase(tcNombreDll, tcClase, ref toAssembly, ref toType);

            }

            // The result depends only on whether a type was found, not on whether the assembly
            // load itself succeeded.
            if (toType != null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private bool LoadClase(string tcNombreDll, string tcClase, ref Assembly toAssembly, ref Type toType)
        {

            this._MsgError = "";

            if (toAssembly != null)
            {
                try
                {
                    // When the class is not in the assembly, GetType returns null without
                    // throwing. The method then returns false with _MsgError left empty.
                    toType = toAssembly.GetType(tcClase);
                }
                catch (Exception ex)
                {
                    this._MsgError = "Error al cargar la clase " + tcClase + " de la librería " + tcNombreDll + " (" + ex.Message + ")";
                    toType = null;
                }
            }

            if (toType != null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private bool ExistTypeExeAssembly(string tcTipo)
        {
            // The match ignores case because both sides are lowercased, and it is false until
            // ConnectarGrupo has loaded the executable.
            return this._assembly != null && this._listTypesExe != null && this._listTypesExe.Any() && this._listTypesExe.Contains(tcTipo.ToLower());
        }
    }
}
