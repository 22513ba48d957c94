/*
 * Writes a two-column table to a semicolon-separated file. The export first picks the target path,
 * either through a save dialog or as a temporary name with a .csv extension. It then appends one
 * "description;value" line for each row whose value is not blank, and writes the whole text at
 * once as UTF-8. The chosen path stays in _RutaFicheroGenerado for the caller to read.
 */
using brinoria.db;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.rgpd
{
    class RgpdFileExportToCSV : IRgpdFileExportOperations
    {
        const string DELIMITADOR = ";";

        string _cRutaFicheroGenerado = string.Empty;
        public string _RutaFicheroGenerado { get { return _cRutaFicheroGenerado; } set { _cRutaFicheroGenerado = value; } }


        StringBuilder _oCsv;

        /// <summary>
        /// Returns false for a null or empty table or a cancelled dialog. Otherwise it returns
        /// true, even when writing the file fails, because that error is only logged.
        /// </summary>
        bool IRgpdFileExportOperations._Exportar(DataTable tdtDatos, bool tlPreguntarRuta)
        {
            if (tdtDatos == null || tdtDatos.Rows.Count == 0)
            {
                return false;
            }

            if (tlPreguntarRuta)
            {
                if (!preguntarDondeCrearElFichero())
                {
                    return false;
                }
            }
            else
            {
                obtenerRutaTemporalParaGenerarElFichero();
            }

            // Created fresh for each export so lines from an earlier call are not carried over.
            _oCsv = new StringBuilder();

            tdtDatos.AsEnumerable().Cast<DataRow>().ToList().ForEach(loRow =>
            {
                adjuntarAlCsvLosDatosDeLaFila(loRow);
            });

            grabarFicheroConLasLineasDeDatosObtenidas(_oCsv.ToString());

            return true;
        }

        private void adjuntarAlCsvLosDatosDeLaFila(DataRow toRow)
        {
            var lcDescripcion = Convert.ToString(toRow["DESCRIPCIONCAMPO"]).TrimEnd();
            var lcValorCampo = Convert.ToString(toRow["VALORCAMPO"]).TrimEnd();

            // Rows with blank values are skipped, so a table that has rows can still produce an
            // empty file.
            if (string.IsNullOrWhiteSpace(lcValorCampo))
                return;

            // E.g. description "Telefono" and value "600" give the line "Telefono;600".
            var linea = string.Format("{0}{1}{2}", lcDescripcion, DELIMITADOR, lcValorCampo);

            _oCsv.AppendLine(linea);
        }

        private void grabarFicheroConLasLineasDeDatosObtenidas(string tcCsv)
        {
            try
            {
                // Encoding.UTF8 makes WriteAllText write a byte order mark before the text.
                System.IO.File.WriteAllText(_cRutaFicheroGenerado, tcCsv, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        private void obtenerRutaTemporalParaGenerarElFichero()
        {
            try
            {
                // GetTempFileName creates an empty .tmp file. ChangeExtension only changes the
                // returned string, so the CSV is written to a sibling path ending in .csv.
                _cRutaFicheroGenerado = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), "csv");
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        private bool preguntarDondeCrearElFichero()
        {
            _cRutaFicheroGenerado = string.Empty;
            SaveFileDialog sfdDialogo = new SaveFileDialog();
            sfdDialogo.Filter = "CSV (delimitado por comas)|*.csv";
            sfdDialogo.Title = "Guardar fichero CSV";
            // The dialog result is not read; an empty FileName is what marks a cancelled dialog.
            sfdDialogo.ShowDialog();

            if (sfdDialogo.FileName != "")
            {
                _cRutaFicheroGenerado = sfdDialogo.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
