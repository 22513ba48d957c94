/*
 * Pairs a CookieContainer with the Uri whose cookies are read from it, and records which cookie
 * file matched one of those cookies. CookieParser.ContainsCookie reads the cookies through
 * GetCookies and stores the matching file path in Files, keyed by cookie name.
 */
namespace CallaBex.Repository.Cookies.Entities
{
    using System;
    using System.Collections;
    using System.Net;

    public class CookieContainerExt
    {
        private Hashtable _files;

        public Uri Url
        {
            get;
            set;
        }

        public CookieContainer Container
        {
            get;
            set;
        }

        public Hashtable Files
        {
            get
            {
                if (this._files == null)
                {
                    this._files = new Hashtable();
                }

                return this._files;
            }
        }

        public CookieCollection GetCookies()
        {
            // With no container an empty collection comes back, so callers can iterate it without
            // a null check.
            if (this.Container == null)
            {
                return new CookieCollection();
            }

            return this.Container.GetCookies(this.Url);
        }

        public void SetCookieFile(string name, string file)
        {
            this.Files[name] = file;
        }
    }
}
