/*
 * Produces JSON manifests of files with their SHA1 checksums, using JavaScriptSerializer. One
 * overload fills in the name and checksum for a given list of entries and writes them to a chosen
 * path. The other scans a folder recursively through _ReadFiles and writes files.json into it
 * once. Both return the path of the manifest, or an empty string when an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web.Script.Serialization;

namespace Instalador.Clases
{
    public class CreateJSON
    {
        public static string _GenerarFichero(List<ProcesFileInfo> toFiles, string tcPathOrigen, string tcPathJSON)
        {
            List<string> laSalida = new List<string>();
            List<ProcesFileInfo> lstInfoFiles = new List<ProcesFileInfo>();
            try
            {
                foreach (var info in toFiles)
                {
                    // _Origen is relative to tcPathOrigen.
                    string lcRutaArchivoLocal = Path.Combine(tcPathOrigen, info._Origen);
                    FileInfo lFile = new FileInfo(lcRutaArchivoLocal);
                    // Entries whose file is missing are still written, keeping the _Archivo and
                    // _CheckSum they already had.
                    if (File.Exists(lcRutaArchivoLocal))
                    {
                        info._Archivo = lFile.Name;
                        // The checksum is taken from the file read as text, not from its raw
                        // bytes.
                        info._CheckSum = Functions._SHA1(File.ReadAllText(lFile.FullName));
                    }
                    lstInfoFiles.Add(info);
                }

                string lcJSONActualizacion = new JavaScriptSerializer().Serialize(lstInfoFiles);

                // An existing manifest at the target path is replaced.
                if (File.Exists(tcPathJSON))
                    File.Delete(tcPathJSON);

                File.WriteAllText(tcPathJSON, lcJSONActualizacion);
            }
            catch (Exception ex)
            {
                var mensaje = ex.Message;
                // An empty return value is how callers learn that generation failed.
                tcPathJSON = "";
            }
            return tcPathJSON;
        }


        public static string _GenerarFichero(string tcPathOrigen)
        {
            List<string> laSalida = new List<string>();
            List<ProcesFileInfo> lstInfoFiles = new List<ProcesFileInfo>();
            string lcArchivo;
            string lcOrigen;
            string lcDestino;
            string lcCheckSum;
            string lcJsonFiles = Path.Combine(tcPathOrigen, "files.json");
            try
            {
                // The manifest is written only once. If files.json already exists, its path is
                // returned without rescanning.
                if (!File.Exists(lcJsonFiles) && Directory.Exists(tcPathOrigen))
                { 
                    foreach (var item in _ReadFiles(tcPathOrigen))
                    {
                        FileInfo lFile = new FileInfo(item);
                        lcArchivo = lFile.Name;
                        // Origin and destination are the full path with the root removed; for
                        // example, root "C:\a" and file "C:\a\b\c.txt" give "\b\c.txt".
                        lcOrigen = lFile.FullName.Replace(tcPathOrigen, "");
                        lcDestino = lFile.FullName.Replace(tcPathOrigen, "");
                        lcCheckSum = Functions._SHA1(File.ReadAllText(lFile.FullName));
                        lstInfoFiles.Add(new ProcesFileInfo { _Archivo = lcArchivo, _Origen = lcOrigen, _RutaDestino = lcDestino, _CheckSum = lcCheckSum });
                    }

                    string lcJSONActualizacion = new JavaScriptSerializer().Serialize(lstInfoFiles);
                    File.WriteAllText(Path.Combine(tcPathOrigen, "files.json"), lcJSONActualizacion);
                }
            }
            catch (Exception ex)
            {
                var mensaje = ex.Message;
                lcJsonFiles = "";
            }
            return lcJsonFiles;
        }

        public static string _GenerarFicheroProcesos(string tcPathOrigen)
        {
            List<ProcessInfo> lstProcessInfos = new List<ProcessInfo>();
            // Returns the path of actprocesos.json without writing anything.
            return Path.Combine(tcPathOrigen, "actprocesos.json");
        }


        /// <summary>
        /// Lists files depth-first: the folder's own files, then each subfolder's files. A folder
        /// that does not exist gives an empty list.
        /// </summary>
        public static List<string> _ReadFiles(string tcPathOrigen)
        {
            List<string> laDirs = new List<string>();
            if (Directory.Exists(tcPathOrigen))
            {
                laDirs.AddRange(Directory.GetFiles(tcPathOrigen));
                List<string> laSubdirs = Directory.GetDirectories(tcPathOrigen).ToList();
                if (laSubdirs.Count > 0)
                {
                    foreach (var item in laSubdirs)
                    {
                        laDirs.AddRange(_ReadFiles(item));
                    }
                }
            }
            return laDirs;
        }
    }
}
