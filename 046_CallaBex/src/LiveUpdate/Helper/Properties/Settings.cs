/*
 * Declares an internal settings class whose constructor and two handlers for setting-changing and
 * saving events all have empty bodies.
 */
using System.ComponentModel;
using System.Configuration;

namespace CallaBex.LiveUpdate.Helper.Properties
{
    internal sealed class Settings
    {
        public Settings()
        {
        }
        
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
