using Microsoft.Extensions.Configuration;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CallaBex.S50.MCP.Code
{
    /// <summary>
    /// Initializes the Sage 50 connection
    /// </summary>
    public class Sage50Initializer
    {
        private readonly IConfiguration _configuration;
        private readonly string _grupo;
        private readonly string _empresa;
        /// <summary>
        /// Starts from the connection string, but Initialize overwrites it with the assembly's
        /// parent folder before it is used.
        /// </summary>
        private string _rutaSage50Term = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public Sage50Initializer(IConfiguration configuration, string grupo = "", string empresa = "")
        {
            _configuration = configuration;
            // Null arguments become empty strings so logging and the connection call never receive
            // null.
            _grupo = grupo ?? "";
            _empresa = empresa ?? "";
            LoadConfiguration();
        }

        /// <summary>
        /// Load configuration from connection strings
        /// </summary>
        private void LoadConfiguration()
        {
            // Every "@" is stripped from the connection string; a missing entry yields an empty
            // path.
            _rutaSage50Term = _configuration.GetConnectionString("S50Euroterm")?.Replace("@", "") ?? "";
        }

        /// <summary>
        /// Initialize Sage 50 connection
        /// </summary>
        /// <returns>True if successful, false otherwise</returns>
        public bool Initialize()
        {
            try
            {
                FileLogger.Log($"Initializing Sage50 connection - Terminal: {_rutaSage50Term}, Grupo: {_grupo}, Empresa: {_empresa}", "INFO");

                // Get the actual Sage 50 data path (parent of the bin directory)
                var assemblyDir = Path.GetDirectoryName(string.IsNullOrEmpty(Assembly.GetExecutingAssembly().Location) ? AppContext.BaseDirectory : Assembly.GetExecutingAssembly().Location);
                // Uses the parent of the folder holding this assembly; if there is no parent, the
                // assembly folder itself is used.
                _rutaSage50Term = Directory.GetParent(assemblyDir)?.FullName ?? assemblyDir;

                // Establish Sage 50 connection
                bool result = sage._50.main_s50._main_Sage_50_External_Entry(_rutaSage50Term, _grupo, _empresa);
                if (!result)
                {
                    // The error is logged and false is returned, so callers only ever see a
                    // boolean.
                    FileLogger.LogError(new InvalidOperationException("Sage50 connection failed"), $"Error connecting to Sage 50. Terminal: {_rutaSage50Term}, Grupo: {_grupo}, Empresa: {_empresa}");
                    return false;
                }

                // Create the company object if it is not loaded yet
                if (brinoria.global.EW_GLOBAL._Empresa == null)
                {
                    // The company code comes from the "wc_empresa" global variable, so this relies
                    // on the connection call above having set it.
                    brinoria.global.EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
                }

                FileLogger.Log("Sage50 connection initialized successfully", "INFO");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception becomes false after logging, so a failure here never reaches the
                // caller.
                FileLogger.LogError(ex, "Error initializing Sage 50");
                return false;
            }
        }

        /// <summary>
        /// Get Sage 50 terminal path
        /// </summary>
        public string RutaSage50Term => _rutaSage50Term;

        /// <summary>
        /// Get group name
        /// </summary>
        public string Grupo => _grupo;

        /// <summary>
        /// Get empresa name
        /// </summary>
        public string Empresa => _empresa;
    }
}
