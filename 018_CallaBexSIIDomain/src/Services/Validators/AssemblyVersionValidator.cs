using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CallaBex.SII.Domain.Services.Validators;

namespace CallaBex.SII.Domain.Services.Validators
{
    /// <summary>
    ///     Validator para car gar el Assembly que recibe por el constructor la direccion local
    /// </summary>
    public class AssemblyVersionValidator : IValidator
    {
        #region Fields

        /// <summary>
        ///     Assembly name
        /// </summary>
        private readonly string _assemblyName;

        /// <summary>
        /// This is used only to turn an exception caught in Validate into the error text.
        /// </summary>
        private readonly ExceptionXmlString _exceptionXmlString;

        /// <summary>
        ///     Assemblies directory path 
        /// </summary>
        private readonly string _pathAssemblies;

        /// <summary>
        ///     Error message.
        /// </summary>
        private string _errorMessage;

        #endregion

        /// <summary>
        /// Constructor default con la path directory del Assembly y el nombre del Assembly a cargar
        /// </summary>
        /// <param name="assemblyName"></param>
        public AssemblyVersionValidator(string assemblyName)
        {
            _assemblyName = assemblyName;
            // Local copies are searched next to the file of the assembly that contains this
            // validator.
            _pathAssemblies = Path.GetDirectoryName(GetType().Assembly.Location);
            _exceptionXmlString = new ExceptionXmlString();
        }

        #region Properties

        /// <summary>
        ///     Path directory for assemblies
        /// </summary>
        public string PathAssemblies
        {
            get { return _pathAssemblies; }
        }

        /// <summary>
        ///     Determines if Assembly <see cref="_assemblyName"/> is valid
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        ///     Assembly error message
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Valida Assembly
        /// </summary>
        public void Validate()
        {
            // An already loaded assembly is matched when its simple name or full name equals the
            // given text. Assembly.Load is tried only when nothing matches, and
            // if it throws, the catch records the error.
            try
            {
                //Error, el nombre del Assembly es obligatorio
                if (string.IsNullOrEmpty(_assemblyName))
                {
                    // A null or empty name is rejected before anything is loaded.
                    _errorMessage = string.Format("Assembly name is mandatory. Name: '{0}'", _assemblyName);
                    IsValid = false;
                }
                else
                {
                    //Load assembly as two ways, just for avoid any problems

                    //From current domain assemblies
                    Assembly dllLoaded = AppDomain.CurrentDomain.GetAssemblies()
                        .FirstOrDefault(x => string.Equals(x.GetName().Name, _assemblyName, StringComparison.OrdinalIgnoreCase)
                                             || string.Equals(x.FullName, _assemblyName, StringComparison.OrdinalIgnoreCase));

                    //From general Assembly class
                    if (dllLoaded == null)
                        dllLoaded = Assembly.Load(_assemblyName);


                    //Validate results
                    if (dllLoaded != null)
                    {
                        //Get file name for constructed fullpath and see if exists
                        string filePath = GetLocalAssemblyFileName(dllLoaded);

                        //File exists, there is possibility to be overrided, compare versions
                        if (File.Exists(filePath))
                        {
                            //Load DLL from directory
                            var dll = Assembly.LoadFile(filePath);

                            //Get file versions
                            string versionLoaded = GetAssemblyFileVersion(dllLoaded);
                            // Both versions come from AssemblyFileVersionAttribute. An assembly
                            // without it yields an empty string, so two such assemblies compare as
                            // equal.
                            string fileVersion = GetAssemblyFileVersion(dll);

                            //As default if invalid case
                            IsValid = string.Equals(versionLoaded, fileVersion, StringComparison.OrdinalIgnoreCase);

                            if (!IsValid)
                                _errorMessage =
                                    string.Format(
                                        "Versions must be equals. Assembly '{0}' : Version loaded '{1}' !=  Version local '{2}'",
                                        _assemblyName, versionLoaded, fileVersion);
                        }
                        else //File doesn't exists, there is not possibility to be overrided, OK
                        {
                            // Without a local file there is nothing to compare against, and this
                            // counts as valid.
                            IsValid = true;
                        }
                    }
                    else //Assembly doesn't exists, Error
                    {
                        _errorMessage = string.Format("Assembly '{0}' doesn't exist.", _assemblyName);
                        IsValid = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the error text is set here. IsValid keeps whatever value it had before.
                _errorMessage = _exceptionXmlString.GetXmlString(ex);
            }
        }

        /// <summary>
        /// Gets contructed file name to see if exists in directory
        /// </summary>
        /// <param name="dllLoaded">Loaded Assembly from your name</param>
        /// <returns>Fuulpath constructed name</returns>
        private string GetLocalAssemblyFileName(Assembly dllLoaded)
        {
            //Get Assembly name relly
            AssemblyName assemblyName = dllLoaded.GetName();

            //Construct full path with assembly name
            string filePath = Path.Combine(_pathAssemblies, assemblyName.Name);

            //Name concat with extension
            if (!filePath.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                filePath += ".dll";

            // The name is the assembly's simple name plus ".dll". An assembly stored under another
            // extension is therefore not found and passes as valid.
            return filePath;
        }

        /// <summary>
        /// Gets file version for Assembly
        /// </summary>
        /// <param name="assembly">Assembly to get version</param>
        /// <returns>File Version</returns>
        private string GetAssemblyFileVersion(Assembly assembly)
        {
            //get Assemly version file
            var attribute =
                (AssemblyFileVersionAttribute)
                    assembly.GetCustomAttributes(typeof (AssemblyFileVersionAttribute), true).FirstOrDefault();

            //file version
            return attribute != null ? attribute.Version : string.Empty;
        }
        #endregion
    }
}
