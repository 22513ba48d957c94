using System.Diagnostics;
using System.Reflection;
using System.IO;
using log4net;
using log4net.Config;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// It is used to log in a specialized way, logs are initialized only once, and it does not throw any exception.
/// </summary>
static class LogHelper
{
    internal static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    internal static bool logInitialized = false;

    /// <summary>
    /// Initialize the Log component
    /// </summary>
    internal static void Initialize()
    {
        // The flag is not thread-safe, so two first calls racing can configure log4net twice.
        // Later calls do nothing once it is set.
        if (!logInitialized)
        {
            // The config file is looked up beside the module of this assembly, not the host
            // process's working directory.
            XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\log4net.config"));
            log.Debug("Started");
            logInitialized = true;
        }
    }
}
