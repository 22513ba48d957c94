/*
 * Turns a DataTable into a semicolon-separated text file. Its columns are described by a list of
 * DefinicionCampoExportable entries, each naming a source column, a header text and a
 * CustomCSVFormatter. Exportar checks the inputs, builds all lines in a StringBuilder, writes them
 * as UTF-8 to a temporary .csv and then moves that file onto the requested name. Each formatter
 * subclass turns one cell value into text, and the base class maps DBNull to null before calling
 * it. Errors while writing or moving are logged through DB.Registrar_Error and make Exportar
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Text;

namespace Instalador.Clases
{
    public class ExportadorCSV
    {
        private const string DELIMITADOR = ";";
        private const string COMILLAS = "\"";
        /// <summary>
        /// Holds the lines of the current export and is recreated at each Exportar call.
        /// </summary>
        private StringBuilder? _oCsv;
        private DataTable _datos;
        private List<DefinicionCampoExportable> _definiciones;
        private readonly string _nombreFicheroDeseado;
        public bool FilaDeEncabezados { get; set; } = true;
        public bool UsarComillas { get; set; } = true;
        public string NombreFichero { get; private set; }

        private string _cRutaFicheroTemporal = string.Empty;
        /// <summary>
        /// Set by the write and move steps when they fail, and reset by Exportar before each
        /// export.
        /// </summary>
        private bool _bErrorAlGenerarFichero;

        public ExportadorCSV(DataTable datos, List<DefinicionCampoExportable> definiciones, string nombreFichero)
        {
            _datos = datos;
            _definiciones = definiciones;
            _nombreFicheroDeseado = nombreFichero;
        }


        public bool Exportar()
        {
            // No rows means no file at all, not even a header-only file.
            if ( ( _datos == null ) || (_datos.Rows.Count == 0 ) )
            {
                return false;
            }
            if ( ( _definiciones == null ) || (_definiciones.Count == 0 ) )
            {
                return false;
            }
            // Every definition's NombreOrigen must be a column of the DataTable; otherwise nothing
            // is written.
            if (FaltanNombresOrigenEnDatos())
            {
                return false;
            };

            _oCsv = new StringBuilder();
            _bErrorAlGenerarFichero = false;
            ObtenerRutaTemporalParaGenerarElFichero();

            if (FilaDeEncabezados)
            {
                AdjuntarAlCsvLosDatosDeCabecera();
            }

            // Rows are written in DataTable order, one line each, with columns in the order of
            // _definiciones.
            _datos.AsEnumerable().Cast<DataRow>().ToList().ForEach(loRow =>
                {
                    AdjuntarAlCsvLosDatosDeLaFila(loRow);
                }
            );

            // Write and move errors are logged, and Exportar returns false when the target file
            // was not produced.
            GrabarFicheroConLasLineasDeDatosObtenidas(_oCsv.ToString());
            if (_bErrorAlGenerarFichero)
            {
                return false;
            }
            // The move runs only after a successful write, so a failed write leaves any existing
            // target file untouched.
            CopiarFicheroGenerado();
            return !_bErrorAlGenerarFichero;
        }

        private void CopiarFicheroGenerado()
        {
            try
            {
                // File.Move does not overwrite an existing file, so the target is deleted first.
                if (File.Exists(_nombreFicheroDeseado))
                {
                    File.Delete(_nombreFicheroDeseado);
                }
                File.Move(_cRutaFicheroTemporal, _nombreFicheroDeseado);
            } 
             catch(Exception loError)
            {
                _bErrorAlGenerarFichero = true;
                DB.Registrar_Error(loError);
            }
        }

        private void ObtenerRutaTemporalParaGenerarElFichero()
        {
            try
            {
                // Takes a unique temp name and swaps its extension to csv.
                _cRutaFicheroTemporal = Path.ChangeExtension( Path.GetTempFileName(), "csv" );
            } catch (Exception loError)
            {
                DB.Registrar_Error(loError);
            }
        }

        private void GrabarFicheroConLasLineasDeDatosObtenidas(string contenido)
        {
            try
            {
                File.WriteAllText(_cRutaFicheroTemporal, contenido, System.Text.Encoding.UTF8);
            }
            catch (Exception loError)
            {
                _bErrorAlGenerarFichero = true;
                DB.Registrar_Error( loError );
            }
        }

        private bool FaltanNombresOrigenEnDatos()
        {
            return _definiciones.Any(d => !_datos.Columns.Contains(d.NombreOrigen));
        }

        private void AdjuntarAlCsvLosDatosDeCabecera()
        {
            // Every field, the last one included, is followed by the delimiter, so two columns
            // give a header line like "Cif";"Nombre"; when quotes are on.
            string newLine = string.Empty;
            _definiciones.ForEach(d =>
                newLine += TratamientoComillas(d.NombreDestino) + DELIMITADOR
            );
            _oCsv.AppendLine(newLine);
        }

        private void AdjuntarAlCsvLosDatosDeLaFila(DataRow row)
        {
            string newLine = string.Empty;

            foreach (DefinicionCampoExportable definicion in _definiciones)
            {
                // The cell is read by its source column name, formatted, and then wrapped in
                // quotes when UsarComillas is set.
                var valorFormateado = TratamientoComillas(definicion.Formateador._ToFormatedString(row[definicion.NombreOrigen]));
                newLine += valorFormateado + DELIMITADOR;
            }

            _oCsv.AppendLine(newLine);
        }

        private string TratamientoComillas(string texto)
        {
            if (UsarComillas)
            {
                texto = COMILLAS + texto + COMILLAS;
            }

            return texto;
        }
        
        }



    /// <summary>
    /// Describes one output column: the DataTable column to read, its header text and the formatter
    /// for its values. Its position in the list gives the column position.
    /// </summary>
    public class DefinicionCampoExportable
    {
        public string NombreOrigen { get; set; }
        public string NombreDestino { get; set; }
        public CustomCSVFormatter Formateador { get; set; }

        public DefinicionCampoExportable()
        {
            
        }

        public DefinicionCampoExportable(string origen, string destino, CustomCSVFormatter formateador)
        {
            NombreOrigen = origen;
            NombreDestino = destino;
            Formateador = formateador;
        }

    }

    public abstract class CustomCSVFormatter
    {
        public CustomCSVFormatter()
        {
        }

        #pragma warning disable CS8632, CS8603
        /// <summary>
        /// DBNull from the DataTable becomes null, so subclasses only need to handle null.
        /// </summary>
        public string _ToFormatedString(object? valor)
        {
            if (valor == DBNull.Value) { valor = null; }
            return _ToFormatedStringImpl(valor);
        }

        #pragma warning disable CS8632, CS8632
        protected abstract string _ToFormatedStringImpl(object? valor);
        #pragma warning restore CS8632, CS8632


    }

    public class CustomTextCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; }

        /// <summary>
        /// Zero is accepted and means no fixed width; a negative length throws.
        /// </summary>
        public CustomTextCSV(int longitud)
        {
            _Longitud = longitud;
            if (_Longitud.CompareTo(0) < 0)
            {
                throw new NotSupportedException("Longitud para el campo negativa o zero");
            }
        }

#pragma warning disable CS8602, CS8632

        protected override string _ToFormatedStringImpl(object? valor)
        {
            string tcTexto = string.Empty;
            if ( valor != null) {
                tcTexto = Convert.ToString(valor).Trim();
            }
            // With a width, the text is padded or cut to exactly that size. With width 5, ab gives
            // "ab   " and abcdefg gives abcde.
            if (UsarLongitud())
            {
                tcTexto = tcTexto.PadRight(_Longitud,' ');
                if (tcTexto.Length > _Longitud)
                {
                    tcTexto = tcTexto.Substring(0, _Longitud);
                }
            }
            // Semicolons become commas so a value cannot add a field to the line. The swap keeps
            // the length unchanged.
            tcTexto = tcTexto.Replace(";", ",");
            return tcTexto;
        }
#pragma warning restore CS8602, CS8632

        private bool UsarLongitud()
        {
            return _Longitud != 0;
        }
    }

    public class CustomBooleanCSV : CustomCSVFormatter
    {

        public CustomBooleanCSV()
        {
        }

#pragma warning disable CS8602, CS8632

        protected override string _ToFormatedStringImpl(object? valor)
        {
            // The text True or False, in any case, becomes Si or No. Any other text is returned
            // unchanged, and null gives an empty string.
            string tcSn = string.Empty;
            if ( valor != null) 
            {
                tcSn = Convert.ToString(valor).Trim();
            }
            tcSn = tcSn.Replace(";", ",");
            if (!string.IsNullOrWhiteSpace(tcSn))
            {
                if ( tcSn.ToLower() == "true")
                {
                    tcSn = "Si";
                }
                else if (tcSn.ToLower() == "false")
                {
                    tcSn = "No";
                }
            }
            return tcSn;
        }
#pragma warning restore CS8602, CS8632

    }

    public class CustomCifCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; }

        public CustomCifCSV(int longitud)
        {
            _Longitud = longitud;
            // Unlike the text formatter, this one needs a width greater than zero.
            if (_Longitud.CompareTo(0) <= 0)
            {
                throw new NotSupportedException("Longitud para el campo negativa o zero");
            }
        }

#pragma warning disable CS8602, CS8632

        protected override string _ToFormatedStringImpl(object? valor)
        {
            string tcCif = string.Empty;
            if ( valor != null)
            {
                tcCif = Convert.ToString(valor).Trim();
            }
            // Quitamos los caracteres especiales
            tcCif = RemoveSpecialCharacters(tcCif);
            // The filtered value is padded with spaces or cut to _Longitud. With width 9,
            // B12345678 fills the width exactly.
            tcCif = tcCif.PadRight(_Longitud,' ');
            if (tcCif.Length > _Longitud)
            {
                tcCif = tcCif.Substring(0, _Longitud);
            }
            tcCif = tcCif.Replace(";", ",");
            return tcCif;
        }
#pragma warning restore CS8602, CS8632

        protected string RemoveSpecialCharacters( string tcTexto)
        {
            // Keeps only ASCII letters, digits, ñ, Ñ, ç and Ç, so B-12.345.678 becomes B12345678.
            string filteredName = System.Text.RegularExpressions.Regex.Replace(tcTexto, @"[^a-z\u00F1çA-Z\u00D1Ç0-9]+", "" );
            return filteredName;
        }
    }

    public class CustomDecimalCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; } = 12;
        public int _NumeroDeDecimales { get; set; } = 2;
        public string _SeparadorDecimal { get; set; } = ",";

        private const string _separadorDecimalDefecto = ",";
        private const int _numeroDeDecimalesDefecto = 2;
        private const int _longitudDefecto = 12;

        public CustomDecimalCSV(int longitud = _longitudDefecto, int decimales = _numeroDeDecimalesDefecto,
                                string separador = _separadorDecimalDefecto)
        {
            _Longitud = longitud;
            _SeparadorDecimal = separador;
            _NumeroDeDecimales = decimales;
        }

#pragma warning disable CS8602, CS8632

        protected override string _ToFormatedStringImpl(object? valor)
        {
            string tcNumeroConFormato = string.Empty;
            // Builds a culture that carries the configured decimal digits and separator. The F
            // format uses those digits because no precision is given.
            System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.CreateSpecificCulture("");
            Culture.NumberFormat.NumberDecimalDigits = _NumeroDeDecimales;
            Culture.NumberFormat.NumberDecimalSeparator = _SeparadorDecimal;

            // With the defaults, 1234.5 gives 1234,50, with no group separator. Convert.ToDecimal
            // turns null into 0, so an empty cell gives 0,00, and text that is not a number throws
            // FormatException.
            tcNumeroConFormato = Convert.ToDecimal(valor).ToString("F", Culture);
            return tcNumeroConFormato;
        }
#pragma warning restore CS8602, CS8632

    }

    public class CustomDateCSV : CustomCSVFormatter
    {
        public string _FormatoParaFecha { get; set; } = "dd-mm-yyyy";
        public string _Separador { get; set; } = "/";

        private const string _SeparadorPorDefecto = "/";
        private const string _formatoPorDefecto = "dd-mm-yyyy";

        public CustomDateCSV(string dateFormat = _formatoPorDefecto, string separador = _SeparadorPorDefecto)
        {
            _FormatoParaFecha = dateFormat;
            _Separador = separador;
        }

#pragma warning disable CS8602, CS8632

        protected override string _ToFormatedStringImpl(object? valor)
        {
            string tcFecha = string.Empty;
            // Null, DBNull or blank text yields ten spaces.
            if (valor == null || valor == DBNull.Value || (valor is string && string.IsNullOrWhiteSpace((string)valor)))
            {
                return tcFecha.PadLeft(10, ' ');
            }

            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("");
            System.Globalization.DateTimeFormatInfo dif = new System.Globalization.DateTimeFormatInfo()
            {
                DateSeparator = _SeparadorPorDefecto,
                ShortDatePattern = _FormatoParaFecha
            };
            culture.DateTimeFormat = dif;
            if (valor is string)
            {
                // Text is first parsed by Convert.ToDateTime without a culture argument, so it
                // follows the current culture.
                valor = Convert.ToDateTime(valor);
            }

            tcFecha = Convert.ToDateTime(valor, culture).ToShortDateString();
            return tcFecha;
        }
#pragma warning restore CS8602, CS8632

    }

}
