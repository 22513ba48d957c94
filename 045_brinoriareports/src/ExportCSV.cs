using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;

namespace brinoria.reports
{
    /// <summary>
    /// Holds the report's column captions. They are saved as XML in the temp folder and later
    /// written as the first line of an exported CSV.
    /// </summary>
    public class ExportCSV
    {
        //Clase EN C# Desde EW.NET que exporta un CSV (creada para los Informes App. Cuando se exporta a CSv se le añade las cabeceras del informe y no los captions de la tabla)

        private List<string> _oColumnNames = new List<string>();
        private string _cFileName;

        public List<string> _ColumnNames
        {
            get
            {
                return _oColumnNames;
            }
            set
            {
                _oColumnNames = value;
            }
        }

        public void _AddColumnName(String tcText)
        {
            // Line breaks are removed so each caption stays on the single header line:
            // "Total\r\nneto" becomes "Totalneto".
            _oColumnNames.Add(Regex.Replace(tcText, @"\r\n?|\n|\r", ""));
        }

        /// <summary>
        /// Añade las cabeceras al documento csv
        /// </summary>
        /// <param name="tcPathFile"></param>
        /// <returns></returns>
        public Boolean _AddCaptions(String tcPathFile)
        {
            if (!String.IsNullOrEmpty(tcPathFile))
            {
                FileInfo loFileInfo = new FileInfo(tcPathFile);
                // The extension check is case-sensitive, so ".CSV" is rejected. _GetCaptionsCSV
                // runs only after the other checks pass, and it replaces _ColumnNames with the
                // saved list.
                if (loFileInfo.Exists && loFileInfo.Extension == ".csv" && this._GetCaptionsCSV())
                {
                    try
                    {
                        // Comprobamos si es un CSV válido
                        if (_oColumnNames.Count > 0)
                        {
                            string lcValuesHeader;
                            string lcValues = File.ReadAllText(tcPathFile, Encoding.Default);
                            lcValuesHeader = "";
                            foreach (string lcNValue in _oColumnNames)
                            {
                                // Captions are joined with ";", so {"A","B","C"} gives "A;B;C".
                                lcValuesHeader += String.IsNullOrEmpty(lcValuesHeader) ? lcNValue : String.Format(";{0}", lcNValue);
                            }
                            // The whole file is read into memory and rewritten. The header always
                            // ends with "\n", whatever line endings the data uses.
                            File.WriteAllText(tcPathFile, lcValuesHeader + "\n" + lcValues,
                                Encoding.Default);
                        }
                        return true;
                    }
                    catch
                    { }
                }
            }
            // This is reached for an empty path, a missing file, a non-".csv" extension, no saved
            // captions, or any exception while rewriting.
            return false;
        }

        /// <summary>
        /// Guarda el archivo de las cabecereas
        /// </summary>
        public void _SaveFileCaptions()
        {
            try
            {
                //Obtenemos la ruta
                string lcFolderDir = Path.Combine(Path.GetTempPath(), String.Format(@"{0}_csv.file", this._cFileName));

                //Añadimos el archivo actual
                XmlSerializer loSerializer = new XmlSerializer(typeof(ExportCSV));
                // Any existing file at this path is overwritten.
                StreamWriter loStream = new StreamWriter(lcFolderDir);
                loSerializer.Serialize(loStream, this);
                loStream.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Obtiene las cabeceras del CSV de un archivo XML anterior
        /// </summary>
        /// <returns></returns>
        private bool _GetCaptionsCSV()
        {
            Stream loStreamfile = null;
            ExportCSV loSerializerCSV = null;
            try
            {
                //Rutas
                string lcFolderDir = Path.Combine(Path.GetTempPath(), String.Format(@"{0}_csv.file", this._cFileName));

                if (File.Exists(lcFolderDir))
                {
                    //Generamos el serializador para leer el documento
                    XmlSerializer loSerializer = new XmlSerializer(typeof(ExportCSV));
                    loStreamfile = new FileStream(lcFolderDir, FileMode.Open);
                    loSerializerCSV = (ExportCSV)loSerializer.Deserialize(loStreamfile);

                    // The saved captions replace any captions added in this instance.
                    this._ColumnNames = loSerializerCSV._ColumnNames;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The stream is closed even when reading or deserializing fails.
                if (loStreamfile != null)
                    loStreamfile.Close();
            }
            return false;
        }

        #region Constructores
        /// <summary>
        /// The name selects which temp captions file is saved and read.
        /// </summary>
        public ExportCSV(String tcName)
        {
            this._cFileName = tcName;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public ExportCSV()
        {

        }
        #endregion
    }
}
