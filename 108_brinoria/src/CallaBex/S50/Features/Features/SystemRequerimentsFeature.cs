/*
 * Declares the SYSREQ feature as one that cannot be removed: _CanBeUninstalled and _CanUninstall
 * both return false, while _CanInstall and _Install return true without doing any work.
 */
namespace CallaBex.S50.Features.Features
{
    public class SystemRequerimentsFeature : Feature
    {
        public override string _Id
        {
            get
            {
                return "SYSREQ";
            }
        }

        public override string _Name
        {
            get
            {
                return "Validación de requisitos mínimos de Contoso Gestión";
            }
        }

        public override string _Version
        {
            get
            {
                return "50.7790.0";
            }
        }
        public override bool _CanBeUninstalled
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns an empty string, whereas SIIFeature returns "0" for the same property.
        /// </summary>
        public override string _NotificacionId
        {
            get
            {
                return "";
            }
        }

        public override bool _CanInstall()
        {
            return true;
        }

        public override bool _CanUninstall()
        {
            return false;
        }

        public override bool _Install()
        {
            return true;
        }

        /// <summary>
        /// Returns false; since _CanUninstall also returns false, this is not expected to run after
        /// a successful uninstall check.
        /// </summary>
        public override bool _UnInstall()
        {
            return false;
        }
    }
}
