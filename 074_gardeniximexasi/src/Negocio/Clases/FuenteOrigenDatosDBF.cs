/*
 * Reads DBF tables by first converting them to CSV and then reusing the semicolon parsing it
 * inherits. cargaFicheroBefore runs the conversion and points loading at the .CSV it produces.
 * cargaFicheroAfter copies that file to a temporary folder, then deletes it along with any .txt
 * message file.
 */
using System;
using gardenix.imexasi;
using System.Collections.Generic;
using System.IO;
using gardenix.imexasi.Negocio.Clases;
using brinoria.netvfp;

using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    using File = System.IO.File;

    public class FuenteOrigenDatosDBF : FuenteOrigenDatosCSV
    {
        public FuenteOrigenDatosDBF()
        {
            // Sets _FormatoFecha to the pattern day/month/four-digit year.
            _FormatoFecha = "dd/MM/yyyy";
        }

        #region FuenteOrigenDatosCSV

        /// <summary>
        /// Asks NETVFP to run CONVERTDBFTOCSV on the path. If a .CSV with the same base name
        /// appears beside the table, the ref path is replaced so loading continues on that file,
        /// and the result is true. Otherwise a .txt with that base name, if present, is read as
        /// ISO-8859-1 into the error text, and the result is false.
        /// </summary>
        protected override bool cargaFicheroBefore(ref string tcRutaFichero, ref string tcMsgError)
        {
            tcMsgError = "";
            Object[] toArray = {tcRutaFichero};
            NETVFP._Ejecutar_Funcion_VFP("CONVERTDBFTOCSV", toArray, false);

            string lcRutaFicheroConv = Path.Combine(Path.GetDirectoryName(tcRutaFichero), Path.GetFileNameWithoutExtension(tcRutaFichero) + ".CSV");
            if (File.Exists(lcRutaFicheroConv))
            {
                tcRutaFichero = lcRutaFicheroConv;
                return true;
            }

            lcRutaFicheroConv = Path.Combine(Path.GetDirectoryName(tcRutaFichero), Path.GetFileNameWithoutExtension(tcRutaFichero) + ".txt");
            if (File.Exists(lcRutaFicheroConv))
            {
                try
                {
                    tcMsgError = File.ReadAllText(lcRutaFicheroConv, System.Text.Encoding.GetEncoding("ISO-8859-1"));
                }
                catch
                {}
            }
            return false;
        }

        /// <summary>
        /// Keeps an overwriting copy of the loaded file in a temp subfolder and then deletes the
        /// original. Failures in the copy or the delete are ignored.
        /// </summary>
        protected override void cargaFicheroAfter(string tcRutaFichero, ref List<string> tstFileLines, ref string tcMsgError)
        {
            if (File.Exists(tcRutaFichero))
            {
                string lcCopyTo = Path.Combine(Path.GetTempPath(), "Sage50Imexasi");
                try
                {
                    if (!Directory.Exists(lcCopyTo))
                    {
                        Directory.CreateDirectory(lcCopyTo);
                    }
                    File.Copy(tcRutaFichero, Path.Combine(lcCopyTo, Path.GetFileName(tcRutaFichero)), true);
                }
                catch
                {}
                 
                try
                {
                    File.Delete(tcRutaFichero);
                }
                catch
                {}
            }
            
            // Removes the .txt beside the file; this delete is not wrapped in a try block.
            string lcRutaFichero = Path.Combine(Path.GetDirectoryName(tcRutaFichero), Path.GetFileNameWithoutExtension(tcRutaFichero) + ".txt");
            if (File.Exists(lcRutaFichero))
            {
                File.Delete(lcRutaFichero);
            }
        }

        #endregion
    }
}
