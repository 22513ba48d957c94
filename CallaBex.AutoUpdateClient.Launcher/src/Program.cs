using System;
using System.Windows.Forms;
using CallaBex.AutoUpdateClient.Configuration.UI;

namespace CallaBex.AutoUpdateClient.Launcher
{
    /// <summary>
    /// Written from its callers (108's LiveUpdate._EjecutarConfiguracion, 042's FrmLiveUpdate):
    /// -CONFIG opens the update options (049's FrmConfiguration), -WIZARD the configuration
    /// wizard (049's WizardConfigurationMainForm).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 1 && args[0].Equals("-CONFIG", StringComparison.InvariantCultureIgnoreCase))
                Application.Run(new FrmConfiguration());
            else if (args.Length == 1 && args[0].Equals("-WIZARD", StringComparison.InvariantCultureIgnoreCase))
                Application.Run(new WizardConfigurationMainForm());
        }
    }
}
