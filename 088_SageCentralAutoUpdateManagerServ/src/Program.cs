/*
 * Entry point: hands one service instance to the service control manager, which then drives its
 * OnStart, OnStop and other callbacks.
 */
using System.ServiceProcess;
using Sage.Central.AutoUpdateManager;

namespace Sage.Central.AutoUpdateManager.Service
{
    static class Program
    {

        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new AutoUpdateManagerService()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
