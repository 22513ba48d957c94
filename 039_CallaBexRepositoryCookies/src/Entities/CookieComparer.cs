/*
 * Decides whether a cookie matches another cookie or any member of a List or a CookieCollection.
 * The collection overloads scan in order, return true at the first hit and return false for null,
 * so all three share the single pairwise rule.
 */
namespace CallaBex.Repository.Cookies.Entities
{
    using System.Collections.Generic;
    using System.Net;
    using System;

    public class CookieComparer
    {
        public static bool CompareCookie(Cookie cookie1, List<Cookie> cookies)
        {
            if (cookies != null)
            {
                foreach (Cookie cookie2 in cookies)
                {
                    if (CookieComparer.CompareCookie(cookie1, cookie2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool CompareCookie(Cookie cookie1, CookieCollection cookies)
        {
            if (cookies != null)
            {
                foreach (Cookie cookie2 in cookies)
                {
                    if (CookieComparer.CompareCookie(cookie1, cookie2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        public static bool CompareCookie(Cookie cookie1, Cookie cookie2)
        {
            if (string.Compare(cookie1.Name, cookie2.Name, true) == 0 && string.Compare(cookie1.Value, cookie2.Value, true) == 0)
            {
                string domain1 = string.IsNullOrEmpty(cookie1.Domain) ? "" : cookie1.Domain.Replace("/", "");
                string domain2 = string.IsNullOrEmpty(cookie2.Domain) ? "" : cookie2.Domain.Replace("/", "");

                return string.Compare(domain1, domain2, true) == 0 || domain1.IndexOf(domain2, StringComparison.InvariantCultureIgnoreCase) >= 0 || domain2.IndexOf(domain1, StringComparison.InvariantCultureIgnoreCase) >= 0; 
            }

            return false;
        }
    }
}
