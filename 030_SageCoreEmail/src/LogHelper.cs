/*
 * Configures log4net once per process from a log4net.config file beside the executing assembly,
 * and exposes the shared EmailLogger.
 */
using System.IO;
using System.Reflection;
using log4net.Config;

namespace Sage.Core.Email
{
    internal class LogHelper
    {
        internal static readonly log4net.ILog log =
            log4net.LogManager.GetLogger("EmailLogger");

        internal static bool logInitialized = false;

        #region Functions
        internal static void Initialize()
        {
            // The static flag turns later calls into no-ops, so every EmailTemplates instance can
            // call Initialize without reconfiguring.
            if (!logInitialized)
            {
                System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.GetDirectoryName(a.GetModules()[0].FullyQualifiedName) + "\\log4net.config"));
                log.Debug("Started");
                logInitialized = true;
            }
        }
        #endregion
    }
}
