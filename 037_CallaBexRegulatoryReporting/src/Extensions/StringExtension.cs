using System;
using System.Text.RegularExpressions;

namespace CallaBex.RegulatoryReporting.Extensions
{
    public static class StringExtension
    {
        public static bool IsNullOrEmpty(this string str)
        {
            return String.IsNullOrEmpty(str);
        }

        public static bool NotNullNorEmpty(this string str)
        {
            return !String.IsNullOrEmpty(str);
        }

        public static bool IsNullOrWhiteSpace(this string str)
        {
            return String.IsNullOrWhiteSpace(str);
        }

        public static bool NotNullNorWhiteSpace(this string str)
        {
            return !String.IsNullOrWhiteSpace(str);
        }

        /// <summary>
        /// Maps null to an empty string; other values pass through.
        /// </summary>
        public static string SuppressNull(this string str)
        {
            return (str != null) ? str : String.Empty;
        }

        /// <summary>
        /// The "+" character is reserved and it is used on the x-api-sig creation for URL encoding.
        /// This function removes all unwanted characters allowing the usage of "+' character on the strings
        /// </summary>
        public static string SanitizeString(this string str)
        {
            str = SuppressNull(str);
            // Drops every run of characters outside the listed class, so spaces and accented
            // letters disappear.
            return Regex.Replace(str, @"[^0-9a-zA-Z.@+\-_]+", "");
        }
    }
}
