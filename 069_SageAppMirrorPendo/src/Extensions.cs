/*
 * Gives the rest of the library small helpers that mostly return false, an empty string, zero or
 * null instead of throwing. They cover case-insensitive string tests, read-only registry access
 * under the current user, launching a URL through the shell, and reading first values out of a
 * NameValueCollection with parse defaults. They also classify navigation URIs by scheme and host,
 * format log timestamps, fade a form in, and check WebView2 request headers for the API key header
 * named by OPFactory.
 */
using System;
using System.Web;
using System.Linq;
using System.Diagnostics;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Sage.AppMirror.Pendo;

namespace Sage.AppMirror.Pendo
{
  internal static class Extensions
  {
    private const string EMPTY_STRING = "";
    private const string APP_MIRROR_PREFIX = "sage-app-mirror";
    private const string APP_MIRROR_ACTION = "action";
    /// <summary>
    /// Twelve-hour clock with milliseconds and an AM/PM designator; used by every OPFactory trace
    /// line as the first tab-separated column.
    /// </summary>
    private const string APP_MIRROR_LOGGER_DATE_FORMAT = "MM/dd/yyyy hh:mm:ss.fff tt";
    private const string HTTP_SCHEME = "http";
    private const string MAILTO_SCHEME = "mailto";

    internal static bool StartsWithInvariant(this string subject, string value)
    {
      return subject?.StartsWith(value, StringComparison.InvariantCultureIgnoreCase) ?? false;
    }

    internal static bool EqualsInvariant(this string subject, string value)
    {
      return subject?.Equals(value, StringComparison.InvariantCultureIgnoreCase) ?? false;
    }

    internal static bool Something(this string subject)
    {
      return !string.IsNullOrEmpty(subject);
    }

    internal static bool Nothing(this string subject)
    {
      return string.IsNullOrEmpty(subject);
    }

    internal static RegistryKey FromCurrentUser(this string subject)
    {
      RegistryKey result = null;
      try
      {
        // Opens read-only; a missing key gives null and any exception is also turned into null, so
        // callers must check for null.
        result = Registry.CurrentUser.OpenSubKey(subject, false);
      }
      catch (Exception)
      {
      }
      return result;
    }

    internal static void BrowseToURL(this string subject)
    {
      try
      {
        if (subject.Something())
        {
          // The null-conditional covers Process.Start returning null when no new process is
          // started; any failure, including from WaitForInputIdle, is swallowed.
          System.Diagnostics.Process.Start(subject)?.WaitForInputIdle();
        }
      }
      catch (Exception)
      {
      }
    }

    internal static bool Something(this RegistryKey subject, string value)
    {
      bool result = false;
      try
      {
        // A missing value comes back as the "" default, so its length is 0 and the result is
        // false.
        result = subject != null && subject.GetValue(value, "").ToString().Length != 0;
      }
      catch (Exception)
      {
      }
      return result;
    }

    internal static string TryGetValue(this RegistryKey subject, string value)
    {
      string result = "";
      try
      {
        result = subject?.GetValue(value, "").ToString() ?? "";
      }
      catch (Exception)
      {
      }
      return result;
    }

    internal static string TryGetValue(this NameValueCollection subject, string name)
    {
      if (subject != null)
      {
        string[] values = subject.GetValues(name);
        if (values != null)
        {
          // Only the first value of a repeated name is used, so "?a=1&a=2" gives "1"; a missing
          // name gives "".
          return string.IsNullOrEmpty(values[0]) ? "" : values[0];
        }
      }
      return "";
    }

    internal static int TryGetIntValue(this NameValueCollection subject, string name)
    {
      int result;
      // TryParse leaves 0 on failure, so a missing or non-numeric value such as "abc" reads as 0.
      int.TryParse(subject.TryGetValue(name), out result);
      return result;
    }

    internal static bool TryGetBoolValue(this NameValueCollection subject, string name)
    {
      bool result;
      // Only "true" or "false" in any case parse; "1" or a missing value reads as false.
      bool.TryParse(subject.TryGetValue(name), out result);
      return result;
    }

    internal static IEnumerable<string> FindKeyStartsWith(this NameValueCollection subject, string name)
    {
      // The subject must not be null here. Because this is an iterator, a null subject fails only
      // when the result is enumerated. A null key never matches, since StartsWithInvariant returns
      // false on null.
      foreach (string key in subject.AllKeys)
      {
        if (key.StartsWithInvariant(name))
        {
          yield return key;
        }
      }
    }

    public static bool IsFromAppMirror(this Uri subject)
    {
      if (subject == null) { return false; }
      return subject.Scheme.EqualsInvariant(APP_MIRROR_PREFIX);
    }

    public static bool IsAppMirrorActionNotification(this Uri subject)
    {
      return subject.IsFromAppMirror() && subject.Host.EqualsInvariant(APP_MIRROR_ACTION);
    }

    public static bool IsAppMirrorCustom(this string url)
    {
      // Anything not starting with "http" (which also covers "https") or "mailto" counts as
      // custom, including a null url.
      return !url.StartsWithInvariant(HTTP_SCHEME) && !url.StartsWithInvariant(MAILTO_SCHEME);
    }

    internal static string ToAppMirrorLogger(this DateTime subject)
    {
      return subject.ToString(APP_MIRROR_LOGGER_DATE_FORMAT);
    }

    internal static void FadeIn(this Form subject)
    {
      Timer Fader = new Timer { Interval = Convert.ToInt32(30) };
      Fader.Tick += (ts, te) =>
      {
        if (subject.Opacity != 1d)
        {
          // Each 30 ms tick adds 0.1 until Opacity equals 1, and then the timer disposes itself;
          // starting from 0, the fade takes about ten ticks, roughly 300 ms.
          subject.Opacity += 0.1f;
        }
        else
        {
          Fader.Dispose();
        }
      };
      Fader.Start();
    }

    public static bool IsInvalid(this CoreWebView2HttpRequestHeaders subject)
    {
      // True when the request lacks the API key header.
      return !(subject.Contains(OPFactory.HEADER_API_KEY_NAME));
    }
  }
}
