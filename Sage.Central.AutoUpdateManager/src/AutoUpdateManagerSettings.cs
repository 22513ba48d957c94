namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// Settings of the auto update manager, one instance per process.
    /// </summary>
    public class AutoUpdateManagerSettings
    {
        private static readonly AutoUpdateManagerSettings _instance = new AutoUpdateManagerSettings();

        public static AutoUpdateManagerSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Off until a caller turns it on; AutoUpdateManagerLogger writes nothing while it is off.
        /// </summary>
        public bool LogEnabled { get; set; }
    }
}
