// Texts of the mail client's messages (LanguageResources.resx beside it); the first commit lacks both files.
namespace Sage.Core.Email.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LanguageResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LanguageResources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sage.Core.Email.Properties.LanguageResources", typeof(LanguageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AUTHCODE_EMPTY
        {
            get
            {
                return ResourceManager.GetString("AUTHCODE_EMPTY", resourceCulture);
            }
        }

        internal static string ERROR_ACCESS_TOKEN
        {
            get
            {
                return ResourceManager.GetString("ERROR_ACCESS_TOKEN", resourceCulture);
            }
        }

        internal static string ERROR_AUTHCODE
        {
            get
            {
                return ResourceManager.GetString("ERROR_AUTHCODE", resourceCulture);
            }
        }

        internal static string ERROR_SEND_DENIED
        {
            get
            {
                return ResourceManager.GetString("ERROR_SEND_DENIED", resourceCulture);
            }
        }

        internal static string ERROR_SEND_NOT_AUTHORIZED
        {
            get
            {
                return ResourceManager.GetString("ERROR_SEND_NOT_AUTHORIZED", resourceCulture);
            }
        }

        internal static string FROM_EMPTY
        {
            get
            {
                return ResourceManager.GetString("FROM_EMPTY", resourceCulture);
            }
        }

        internal static string TRY_AGAIN_INITSESSION
        {
            get
            {
                return ResourceManager.GetString("TRY_AGAIN_INITSESSION", resourceCulture);
            }
        }

        internal static string UPDATE_EMAIL_PROVIDER
        {
            get
            {
                return ResourceManager.GetString("UPDATE_EMAIL_PROVIDER", resourceCulture);
            }
        }
    }
}
