/*
 * Ends the WinINet browser session and deletes files in the user's Cookies folder that were
 * created since this helper was constructed. When containers have been registered with
 * AddContainer, only files holding a cookie that matches one of their cookies are deleted;
 * otherwise every newer file is deleted. GetUriCookieContainer builds a CookieContainer from
 * WinINet's cookies for a URI, ready to be registered.
 */
namespace CallaBex.Repository.Cookies.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using CallaBex.Repository.Cookies.Entities;
    using mshtml;

    public class CookiesHelper
    {
        /// <summary>
        /// WinINet option that ends the browser session, so session cookies are dropped.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        /// <summary>
        /// Flag that makes InternetGetCookieEx return HttpOnly cookies too.
        /// </summary>
        private const int InternetCookieHttponly = 0x2000;

        private List<CookieContainerExt> _cookieContainers;

        #region APIs
        
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetGetCookieEx(String url, String cookieName, StringBuilder cookieData, ref int size, int dwFlags, IntPtr lpReserved);
        
        #endregion APIS

        public CookiesHelper()
        {
            // Cookie files created at or after this moment are the ones GetCookies selects.
            this.StartTime = DateTime.Now;
        }

        #region PROPERTIES
        
        public static string Path
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Cookies); }
        }

        public DateTime StartTime
        {
            get;
            internal set;
        }

        public List<CookieContainerExt> CookieContainers
        {
            get 
            {
                if (this._cookieContainers == null)
                {
                    this._cookieContainers = new List<CookieContainerExt>();
                }

                return this._cookieContainers; 
            }
        }

        #endregion PROPERTIES

        #region METHODS - PUBLIC

        public void ClearBrowserSession(Object webBrowser, string url)
        {
            // A zero handle applies the option to the whole process. Navigating to url afterwards
            // reloads the page under the cleared session.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);


            // refresh page
            if (!string.IsNullOrEmpty(url))
            {
                // refresh the information in the browser
                this.GetHtmlDocument(webBrowser).parentWindow.navigate(url);
            }
        }

        /// <summary>
        /// Reaches the MSHTML document of a browser control by reflection, or returns null if a
        /// property is missing. For System.Windows.Forms.WebBrowser, Document is a managed wrapper,
        /// so its DomDocument is read. For any other type, the Document value is cast directly.
        /// </summary>
        private HTMLDocument GetHtmlDocument(Object webBrowser)
        {
            Type type = webBrowser.GetType();

            PropertyInfo info = type.GetProperty("Document", BindingFlags.Public | BindingFlags.Instance);
            if (info == null)
            {
                return null;
            }

            Object document = info.GetValue(webBrowser, null);
            if (String.Compare(type.ToString(), "System.Windows.Forms.WebBrowser", true) == 0)
            {
                info = document.GetType().GetProperty("DomDocument", BindingFlags.Public | BindingFlags.Instance);
                if (info == null)
                {
                    return null;
                }

                document = info.GetValue(document, null);
            }

            return (HTMLDocument)document;
        }

        public static List<string> GetAllCookies()
        {
            var files = Directory.GetFiles(Path);


            return files.ToList<string>();
        }

        public List<string> GetCookies()
        {
            var info = new DirectoryInfo(Path);

            List<string> files = new List<string>();

            // Files are selected by creation time, so a file created before StartTime and
            // rewritten later is excluded.
            foreach (FileInfo file in info.GetFiles().Where(x => x.CreationTime.CompareTo(this.StartTime) >= 0))
            {
                files.Add(file.FullName);
            }

            return files;
        }

        public void ClearCookies()
        {
            var files = this.GetCookies();

            // With registered containers, deletion is limited to matching files; with none, every
            // file from GetCookies is deleted.
            if (this.CookieContainers.Count > 0)
            {
                this.DeleteCookieFilesFromContainers(files);
            }
            else
            {
                foreach (string file in files)
                {
                    this.DeleteCookieFile(file);
                }
            }
        }

        public static CookieContainer GetUriCookieContainer(Uri uri)
        {
            CookieContainer cookies = null;
            // Determine the size of the cookie
            int datasize = 0x20000;
            // datasize is passed by ref, so a failed first call can leave the needed size there,
            // which sizes the buffer for the second attempt.
            StringBuilder cookieData = new StringBuilder(datasize);


            if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, InternetCookieHttponly, IntPtr.Zero))
            {
                if (datasize < 0)
                {
                    return null;
                }

                // Allocate stringbuilder large enough to hold the cookie
                cookieData = new StringBuilder(datasize);
                if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, InternetCookieHttponly, IntPtr.Zero))
                {
                    return null;
                }
            }

            if (cookieData.Length > 0)
            {
                cookies = new CookieContainer();
                // WinINet returns a Cookie header such as "a=1; b=2". SetCookies expects
                // comma-separated values, so the text becomes "a=1, b=2", which yields two
                // cookies.
                cookies.SetCookies(uri, cookieData.ToString().Replace(';', ','));
            }

            // Also null when the URI has no cookies.
            return cookies;
        }

        public void AddContainer(Uri url, CookieContainer container)
        {
            var containerExt = new CookieContainerExt();

            containerExt.Url = url;
            containerExt.Container = container;

            this.CookieContainers.Add(containerExt);
        }

        /// <summary>
        /// Each file is parsed once and checked against the containers in order. The loop breaks
        /// after the delete, so a file is deleted at most once and recorded only in the first
        /// matching container's Files.
        /// </summary>
        public void DeleteCookieFilesFromContainers(List<string> files)
        {
            foreach (var fileName in files)
            {
                CookieParser file = new CookieParser(fileName);

                foreach (var container in this.CookieContainers)
                {
                    if (file.ContainsCookie(container))
                    {
                        this.DeleteCookieFile(fileName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Delete failures, such as a locked file, are swallowed, so one file cannot stop a clear.
        /// </summary>
        public void DeleteCookieFile(string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch
            {
            }
        }

        public void TraceCookiesFromContainers()
        {
            foreach (var containerEx in this.CookieContainers)
            {
                foreach (Cookie cookie in containerEx.GetCookies())
                {
                }
            }
        }

        public void TraceCookiesFromFiles(List<string> files)
        {
            foreach (var fileName in files)
            {
                CookieParser file = new CookieParser(fileName);

                this.TraceCookiesFromFile(file);
            }
        }

        public void TraceCookiesFromFile(CookieParser cookieFile)
        {
            foreach (Cookie cookie in cookieFile.Cookies)
            {
            }
        }

        #endregion METHODS - PUBLIC

    }
}
