/*
 * Holds the service name and description shared by the service and its installer.
 */
namespace Sage.Central.AutoUpdateManager.Service
{
    class Common
    {
        public const string ServiceName = "Sage Live Update Service";

        public const string Description = "The Sage Live Update Service";
    }
}
