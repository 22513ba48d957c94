/*
 * Reads a setting from a plain text ini file in which each key sits alone on one line and its
 * value is on the next line.
 */
using System;
using System.IO;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Utilidades basicas para el update
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Devuelve la variable config.ini asociada o cadena vacia
        /// </summary>
        /// <param name="etiqueta">Nombre de la variable</param>
        /// <param name="rutaIni">Ruta al config.ini si es diferente al directorio raiz</param>
        /// <param name="ficheroIni">Ficheroini sino es config.ini</param>
        /// <returns></returns>
        public static string LeerConfigIni(string etiqueta, string rutaIni = "", string ficheroIni = "")
        {
            StreamReader oFile;
            string lcIni = string.Empty;
            string lcline = string.Empty;
            bool lbEncotrada = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(etiqueta))
                {
                    etiqueta = etiqueta.Trim();
                    // With no folder and no file name given, this is config.ini relative to the
                    // current directory.
                    lcIni = Path.Combine(rutaIni, !string.IsNullOrWhiteSpace(ficheroIni) ? ficheroIni : "config.ini");
                    if (File.Exists(lcIni))
                    {
                        oFile = File.OpenText(lcIni);
                        while ((lcline = oFile.ReadLine()) != null)
                        {
                            lcline = lcline.Trim();
                            // Lines are compared after trimming and are case-sensitive. For
                            // example, with a line "Server" followed by " host ", asking for
                            // Server returns "host".
                            if (lcline == etiqueta)
                            {
                                // If the key is the last line, ReadLine returns null, Trim throws,
                                // and the catch returns an empty string.
                                lcline = oFile.ReadLine().Trim();
                                lbEncotrada = true;
                                break;
                            }
                        }
                        oFile.Close();
                    }
                    // A missing file or a missing key gives an empty string, and so does a blank
                    // etiqueta, which leaves the initial empty value.
                    if (!lbEncotrada)
                    {
                        lcline = "";
                    }
                }
            }
            catch
            {
                lcline = "";
            }

            return lcline;
        }
    }
}
