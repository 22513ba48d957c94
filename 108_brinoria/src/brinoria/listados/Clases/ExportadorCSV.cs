/*
 * Writes a DataTable to a semicolon-separated text file, one line per row, with an optional header
 * line. The list of DefinicionCampoExportable decides which columns are written, in what order,
 * under which header text and through which formatter. Exportar drives the run: it validates the
 * inputs, builds every line in a StringBuilder, writes the text as UTF-8 to a temporary .csv path,
 * then moves that file onto the requested name. Errors from the file operations are passed to
 * DB.Registrar_Error rather than thrown.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase para exportar datos de un formato DataTable en CSV
    /// </summary>
    public class ExportadorCSV
    {

        private const string DELIMITADOR = ";";
        private const string COMILLAS = "\"";
        private string _cRutaFicheroTemporal = string.Empty;
        private StringBuilder _oCsv;
        private DataTable _datos;
        private List<DefinicionCampoExportable> _definiciones;
        /// <summary>
        /// Final destination path; any file already there is deleted before the temporary file is
        /// moved onto it.
        /// </summary>
        private readonly string _nombreFicheroDeseado;
        public string NombreFichero { get; private set; }
        /// <summary>
        /// Both switches are read during Exportar, so they must be set before it is called.
        /// </summary>
        public bool FilaDeEncabezados { get; set;  } = true;
        public bool UsarComillas { get; set; } = true;
        public ExportadorCSV(DataTable datos, List<DefinicionCampoExportable> definiciones, string nombreFichero)
        {
            this._datos = datos;
            this._definiciones = definiciones;
            this._nombreFicheroDeseado = nombreFichero;
        }

        public bool Exportar()
        {
            // Validation is the only path that returns false; file errors further on are logged
            // inside the helpers and do not change the result.
            if (!ValidacionBasica())
            {
                return false;
            }           

            // A new buffer on each call, so a second Exportar does not repeat earlier lines.
            this._oCsv = new StringBuilder();          

            ObtenerRutaTemporalParaGenerarElFichero();
          
            if (FilaDeEncabezados)
            {
                AdjuntarAlCsvLosDatosDeCabecera(); 
            }

            _datos.AsEnumerable().Cast<DataRow>().ToList().ForEach((row) =>
            {
                AdjuntarAlCsvLosDatosDeLaFila(row);
            });

            GrabarFicheroConLasLineasDeDatosObtenidas(_oCsv.ToString());

            CopiarFicheroGenerado();

            return true;
        }

        private void CopiarFicheroGenerado()
        {
            try
            {
                if (File.Exists(_nombreFicheroDeseado))
                {
                    File.Delete(this._nombreFicheroDeseado);
                }                  

                // The destination receives the file only after all lines have been written to the
                // temporary path.
                File.Move(this._cRutaFicheroTemporal, this._nombreFicheroDeseado);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }            
        }

        private void ObtenerRutaTemporalParaGenerarElFichero()
        {
            try
            {
                this._cRutaFicheroTemporal = Path.ChangeExtension(Path.GetTempFileName(), "csv");  
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }           
        }

        private void GrabarFicheroConLasLineasDeDatosObtenidas(string contenido)
        {            
            try
            {
                File.WriteAllText(this._cRutaFicheroTemporal, contenido, Encoding.UTF8);             
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }            
        }
        
        private bool FaltanNombresOrigenEnDatos()
        {
            return this._definiciones.Any(d => !this._datos.Columns.Contains(d.NombreOrigen));
        }

        private void AdjuntarAlCsvLosDatosDeCabecera()
        {
            string newLine = string.Empty;
            // Each header cell is followed by the delimiter, so the line ends with a trailing
            // semicolon: two definitions give "A";"B";.
            this._definiciones.ForEach(d => newLine += TratamientoComillas(d.NombreDestino) + DELIMITADOR);
            this._oCsv.AppendLine(newLine);          
        }

        private void AdjuntarAlCsvLosDatosDeLaFila(DataRow row)
        {
            string newLine = string.Empty;
            foreach (var d in this._definiciones)
            {
                // Indexing by NombreOrigen cannot miss a column here because ValidacionBasica
                // rejected any definition naming one absent from the table.
                string value = TratamientoComillas(d.Formateador._ToFormatedString(row[d.NombreOrigen]));
                newLine += value + DELIMITADOR;
            }
            this._oCsv.AppendLine(newLine);           
        }

        private string TratamientoComillas(string texto)
        {
            // With quoting on, a null text becomes an empty quoted pair, since concatenating null
            // yields an empty string; with quoting off the value passes through unchanged, null
            // included.
            if (this.UsarComillas)
            {
                // Embedded quote characters are doubled so the field keeps its quoting.
                texto = COMILLAS + texto?.Replace(COMILLAS, COMILLAS + COMILLAS) + COMILLAS;
            }

            return texto;
        }

        private bool ValidacionBasica()
        {
            // An empty table is rejected, so zero rows produce no file at all, not even a
            // header-only one.
            if (this._datos is null || _datos.Rows.Count == 0)
            {
                return false;
            }

            if (this._definiciones is null || _definiciones.Count == 0)
            {
                return false;
            }

            if (FaltanNombresOrigenEnDatos())
            {
                return false;
            }

            return true;
        }
    }
}
