/*
 * Holds a user's id, demo and new flags, consent flags and a session id as string entries, and
 * exposes them to COM as typed properties. The constructor stores every value as text and creates
 * a new GUID session, and each getter reads the text back, parsing the flags as booleans.
 * CreateKey prefixes every entry key with 'user_', which keeps user entries apart from the
 * 'account_' entries written into the same URL.
 */
using Sage.AppMirror.Pendo.Properties;
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [Guid("4E47FFA1-4C9A-4A9D-BDA4-4057727CBE76")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IOPUser))]
    [ComVisible(true)]
    public class OPUser : OPDictionary<string, string>, IOPUser
    {
        /// <summary>
        /// OPWorker.SetUser uses this when it is given null: a demo user that is not new, has both
        /// consents false and has a resource-defined id.
        /// </summary>
        internal static OPUser CreateAnonymous()
        {
            return
                new OPUser(Resources.DEFAULT_USER_ID, true, false);
        }

        /// <summary>
        /// Initialize an instance of OPUser
        /// </summary>
        /// <param name="id"><see cref="IOPUser.Id" /></param>
        /// <param name="isDemo"><see cref="IOPUser.IsDemo" /></param>
        /// <param name="isNew"><see cref="IOPUser.IsNew" /></param>
        /// <param name="hasAnalyticsConsent"><see cref="IOPUser.HasAnalyticsConsent" /></param>
        /// <param name="hasMarketingConsent"><see cref="IOPUser.HasMarketingConsent" /></param>
        public OPUser(string id, bool isDemo, bool isNew, bool hasAnalyticsConsent = false, bool hasMarketingConsent = false)
        {
            Add("Id", id);
            // Each new OPUser gets its own session GUID, so a new instance starts a new session
            // even when the id is the same.
            Add("Session", Guid.NewGuid().ToString());
            // Flags are stored as the text "True" or "False" from bool.ToString.
            Add("IsDemo", isDemo.ToString());
            Add("IsNew", isNew.ToString());
            Add("HasAnalyticsConsent", hasAnalyticsConsent.ToString());
            Add("HasMarketingConsent", hasMarketingConsent.ToString());
        }

        /// <summary>
        /// <see cref="IOPUser.Id" />
        /// </summary>
        public string Id
        {
            get
            {
                return TryGetValue("Id");
            }
        }

        /// <summary>
        /// <see cref="IOPUser.Session" />
        /// </summary>
        public string Session
        {
            get
            {
                return TryGetValue("Session");
            }
        }

        /// <summary>
        /// <see cref="IOPUser.IsDemo" />
        /// </summary>
        public bool IsDemo
        {
            get
            {
                // Nothing is cached; the stored text is parsed on every read.
                return TryParseBool("IsDemo");
            }
        }

        /// <summary>
        /// <see cref="IOPUser.IsNew" />
        /// </summary>
        public bool IsNew
        {
            get
            {
                return TryParseBool("IsNew");
            }
        }

        /// <summary>
        /// <see cref="IOPUser.HasAnalyticsConsent" />
        /// </summary>
        public bool HasAnalyticsConsent
        {
            get
            {
                return TryParseBool("HasAnalyticsConsent");
            }
        }

        /// <summary>
        /// <see cref="IOPUser.HasMarketingConsent" />
        /// </summary>
        public bool HasMarketingConsent
        {
            get
            {
                return TryParseBool("HasMarketingConsent");
            }
        }

        internal override string CreateKey(string name)
        {
            // Adds the prefix on top of the base key built by OPDictionary.
            return string.Concat("user_", base.CreateKey(name));
        }
    }
}
