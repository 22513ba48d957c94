/*
 * Starts the WinForms viewer and logs the raw arguments when logging is on. ParseParams fills the
 * static flags and file list, and frmVisorSEPA opens with them only when parsing succeeds.
 * ParseParams must run before the form is created because the form receives those static values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sage.visorSEPA
{
    static class Program
    {
        #region Fields and Properties

        static readonly string EXTENSION = ".XML";
        static readonly string NORENAME_PARAM = "-NORENAME";
        static readonly string VIEWONLY_PARAM = "-VIEWONLY";

        /// <summary>
        /// These are the defaults when no -NORENAME or -VIEWONLY flag is given.
        /// </summary>
        static bool renameXmlFiles = true;
        static bool viewOnly = false;
        static List<string> fileXmlToOpen = new List<string>();
        #endregion

        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (Logger.IsLogEnable)
            {
                string sArg = string.Empty;
                // Arguments are joined with no separator, so boundaries between them are lost in
                // the log.
                for (int i = 0; i < args.Length; i++) sArg += args[i];
                Logger.Write("Main: Parameters: " + sArg);
            }

            // A false result ends Main without showing any window.
            if (ParseParams(args))
            {
                Application.Run(new frmVisorSEPA(renameXmlFiles, viewOnly, fileXmlToOpen.ToArray()));
            }
        }

        #region Version Change Control An
        /// <summary>
        /// Data input validation
        /// </summary>
        /// <param name="args">Data entry with input parameters</param>
        /// <returns>
        /// true: valid data
        /// false: invalid input
        /// </returns>
        static bool ParseParams(string[] args)
        {
            bool fileToOpen = false;

            // No arguments at all opens the viewer with an empty file list, while a null array
            // returns false.
            if (args != null && args.Length == 0)
            {
                return true;
            }

            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Upper-casing makes flags case-insensitive, and StartsWith accepts anything
                    // beginning with a flag, e.g. -NORENAMEX. File paths passed to the form are
                    // upper-cased too.
                    string p = args[i].Trim().ToUpper();

                    if (p.StartsWith(NORENAME_PARAM))
                    {
                        renameXmlFiles = false;
                    }
                    else if (p.ToUpper().StartsWith(VIEWONLY_PARAM))
                    {
                        viewOnly = true;
                    }
                    else if (p.ToUpper().EndsWith(EXTENSION))
                    {
                        // Quotes are removed only after the .XML test, so an argument still ending
                        // in a quote is ignored like any unrecognised one.
                        if (p.Contains("\""))
                        {
                            p = p.Replace("\"", "");
                        }
                        fileXmlToOpen.Add(p);
                    }
                }
                // The result is true only when at least one .XML path was given, so flags alone
                // stop the application.
                fileToOpen = fileXmlToOpen != null && fileXmlToOpen.Count > 0;
            }

            return fileToOpen;
        }

        #endregion

    }

}
