/*
 * Finds an installed Skype client through the registry and starts it to call a number or user. A
 * single shared instance is created lazily through Instance; its constructor runs isSkypeUser,
 * which fills _SkypePath and _SkypeBusiness. _Call reads both to choose the command-line format,
 * and shows a message box instead of starting a process when no client was found or the start
 * fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.skype
{
    public class SkypePlugin
    {
        /// <summary>
        /// Set once by the constructor and never refreshed, so a client installed later is not
        /// detected.
        /// </summary>
        public bool _SkypeExists;
        private bool _SkypeBusiness;

        private static SkypePlugin instance = null;
        public static SkypePlugin Instance
        {
            get
            { 
                // Created on first read and reused afterwards.
                if (instance == null)
                    instance = new SkypePlugin(); 
                return instance; 
            }
        }

        private string _SkypePath = string.Empty;
        public SkypePlugin()
        {
            _SkypeExists = isSkypeUser(ref _SkypePath);
        }

        /// <summary>
        /// Checks the per-user Skype Phone key first and falls back to the callto protocol
        /// handler's command line.
        /// </summary>
        private bool isSkypeUser(ref string tcPath)
        {
            tcPath = "";
            RegistryKey lo_regpath = Registry.CurrentUser.OpenSubKey(@"Software\Skype\Phone");

            if (lo_regpath != null && lo_regpath.GetValue("SkypePath") != null) tcPath = lo_regpath.GetValue("SkypePath").ToString();

            // The fallback also runs when the registry path points to a file that no longer
            // exists.
            if (string.IsNullOrWhiteSpace(tcPath) || !File.Exists(tcPath))
            {
                RegistryKey businessPath = Registry.ClassesRoot.OpenSubKey(@"callto\shell\open\command");

                if (businessPath != null && businessPath.GetValue(null) != null)
                {
                    // Marks the business client as soon as a handler command is found, even if the
                    // extracted path fails the final file check.
                    _SkypeBusiness = true;
                    string path = businessPath.GetValue(null).ToString();
                    // Extracts the quoted executable, e.g. "C:\app\x.exe" "%1" matches
                    // `"C:\app\x.exe" `, then trim and quote removal leave C:\app\x.exe.
                    Regex rx = new Regex(@"\"".+\""\s");
                    Match m = rx.Match(path);
                    if (m.Success)
                    {
                        tcPath = m.Value.Trim();
                        tcPath = tcPath.Replace(@"""", "");
                    }
                    else
                        tcPath = path;
                }
            }

            // Either source counts only if the file actually exists.
            if (!string.IsNullOrWhiteSpace(tcPath) && File.Exists(tcPath))
                return true;

            return false;
        }

        public void _Call(string tcNumberOrUser)
        {
            if (!_SkypeExists)
            {
                FUNCTIONS._MessageBox("Atención, no se ha encontrado ningún cliente de Skype instalado." + Environment.NewLine + Environment.NewLine +
                                                    " Puede instalar el cliente de Skype en la siguiente dirección: http://www.skype.com/download-skype/skype-for-computer/"
                                                    , "Conexión con Skype", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                try
                {
                    ProcessStartInfo sinfo = new ProcessStartInfo();
                    sinfo.FileName = _SkypePath; 

                    // Eliminamos cualquier cosa que venga despues del numero tal como (casa).
                    string[] sinfoArr = Regex.Split(tcNumberOrUser, " \\(");
                    // "600123456 (casa)" becomes "600123456"; text with no " (" is kept whole.
                    if (sinfoArr.Length >= 2)
                        tcNumberOrUser = sinfoArr[0];

                    // Quotes are stripped because the destination is wrapped in quotes inside the
                    // argument.
                    string lcDestino = tcNumberOrUser.Replace("\"", "");
                    
                    if (!_SkypeBusiness)
                        sinfo.Arguments = "\"/callto:" + lcDestino + "\"";
                    else
                    {
                        // A leading "+" selects a telephone URI, anything else a SIP address, e.g.
                        // +34600123456 → "Callto:Tel:+34600123456". An empty destination makes
                        // Substring throw, which the catch turns into an error message.
                        if (tcNumberOrUser.Substring(0, 1) == "+")
                            sinfo.Arguments = "\"Callto:Tel:" + lcDestino + "\"";
                        else
                            sinfo.Arguments = "\"Callto:Sip:" + lcDestino + "\"";

                    }

                    Process.Start(sinfo);
                }
                catch (Exception ex)
                {
                    FUNCTIONS._MessageBox("Error intentando llamar a contacto " + tcNumberOrUser +
                                                                              Environment.NewLine + Environment.NewLine +
                                                                              ex.Message, "Error!", MessageBoxButtons.OK,
                                                                              MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
