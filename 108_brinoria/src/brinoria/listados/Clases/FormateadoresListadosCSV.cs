/*
 * Describes how each exported column becomes text: DefinicionCampoExportable pairs a source column
 * name with a header name and a formatter. Every formatter derives from CustomCSVFormatter, whose
 * public _ToFormatedString turns DBNull into null and then hands the value to the subclass's
 * _ToFormatedStringImpl. The text and CIF formatters trim, pad or cut to a fixed width and replace
 * semicolons with commas; the decimal formatter writes a set number of decimals with a chosen
 * separator; the date formatter handles empty values and parses strings into dates.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase que contiene la información para exportar un campo de un Datatable en formato CSV
    /// </summary>
    public class DefinicionCampoExportable
    {
        /// <summary>
        /// Must match a column of the DataTable being exported; ExportadorCSV refuses to export
        /// otherwise.
        /// </summary>
        public string NombreOrigen { get; set; }
        public string NombreDestino { get; set; }
        public CustomCSVFormatter Formateador { get; set; }

        public DefinicionCampoExportable() 
        { 
        }

        public DefinicionCampoExportable(string origen, string destino, CustomCSVFormatter formateador)
        {
            this.NombreOrigen = origen;
            this.NombreDestino = destino;
            this.Formateador = formateador;
        }
    }

    /// <summary>
    /// Clase  base abstracta para crear superclases de formateo
    /// </summary>
    public abstract class CustomCSVFormatter
    {       
        public string _ToFormatedString(object valor)
        {
            // Turning DBNull into null leaves each subclass a single empty case to handle.
            if (valor == DBNull.Value)
            {
                valor = null;
            }

            return this._ToFormatedStringImpl(valor);
        }

        protected abstract string _ToFormatedStringImpl(object valor);
    }
  
    /// <summary>
    /// Clase que formatea un campo del tipo Text
    /// </summary>
    public class CustomTextCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; }

        public CustomTextCSV(int longitud)
        {
            this._Longitud = longitud;
            // Only negative lengths throw; zero is accepted and turns fixed-width output off.
            if (this._Longitud.CompareTo(0) < 0)
            {
                throw new NotSupportedException("Longitud para el campo negativa o zero");
            }
        }

        protected override string _ToFormatedStringImpl(object valor)
        {
            string lcValor = string.Empty;
            if (valor != null)
            {
                lcValor = Convert.ToString(valor).Trim();                
            }
            
            // Padding and then cutting gives exactly _Longitud characters: with a length of 5,
            // "abc" becomes "abc  " and "abcdefg" becomes "abcde".
            if (this.UsarLongitud())
            {
                lcValor = lcValor.PadRight(this._Longitud, ' ');
                if (lcValor.Length > this._Longitud)
                {
                    lcValor = lcValor.Substring(0, this._Longitud);
                }
            }

            // Semicolons inside the value become commas because ExportadorCSV uses the semicolon
            // as its field delimiter.
            lcValor = lcValor.Replace(";", ",");                

            return lcValor;
        }

        private bool UsarLongitud()
        {
            return this._Longitud != 0 ? true : false;
        }
    }

    /// <summary>
    /// Clase que formatea un campo del tipo CIF
    /// </summary>
    public class CustomCifCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; }

        public CustomCifCSV(int longitud)
        {
            this._Longitud = longitud;
            // Unlike the text formatter, zero is rejected too, so a CIF value always has a fixed
            // width.
            if (this._Longitud.CompareTo(0) <= 0)
            {
                throw new NotSupportedException("Longitud para el campo negativa o zero");
            }
        }

        protected override string _ToFormatedStringImpl(object valor)
        {
            string lcValor = string.Empty;
            if (valor != null)
            {
                lcValor = Convert.ToString(valor).Trim();
            }

            // Characters are stripped before padding, so the width counts only kept characters:
            // "B-12.345" with a length of 9 gives "B12345" plus three spaces.
            lcValor = RemoveSpecialCharacters(lcValor);
            lcValor = lcValor.PadRight(this._Longitud, ' ');
            if (lcValor.Length > this._Longitud)
            {
                lcValor = lcValor.Substring(0, this._Longitud);                
            }

            lcValor = lcValor.Replace(";", ",");

            return lcValor;
        }

        protected string RemoveSpecialCharacters(string tcTexto)
        {
            // Keeps only ASCII letters and digits plus ñ, Ñ, ç and Ç; runs of anything else,
            // spaces and semicolons included, are removed.
            return Regex.Replace(tcTexto, "[^a-z\\u00F1çA-Z\\u00D1Ç0-9]+", "", RegexOptions.None);
        }
    }

    /// <summary>
    /// Clase que formatea un campo del tipo Decimal
    /// </summary>
    public class CustomDecimalCSV : CustomCSVFormatter
    {
        public int _Longitud { get; set; } = 12;
        public int _NumeroDeDecimales { get; set; } = 2;
        public string _SeparadorDecimal { get; set; } = ",";
        private const string _separadorDecimalDefecto = ",";
        private const int _numeroDeDecimalesDefecto = 2;
        private const int _longitudDefecto = 12;

        public CustomDecimalCSV(int longitud = _longitudDefecto, int decimales = _numeroDeDecimalesDefecto, string separador = _separadorDecimalDefecto) 
        { 
            this._Longitud = longitud;
            this._SeparadorDecimal = separador;
            this._NumeroDeDecimales = decimales;
        }

        protected override string _ToFormatedStringImpl(object valor)
        {
            // A fresh culture on each call carries the configured decimal count and separator into
            // the F format.
            CultureInfo culture = CultureInfo.CreateSpecificCulture(string.Empty);
            culture.NumberFormat.NumberDecimalDigits = this._NumeroDeDecimales;
            culture.NumberFormat.NumberDecimalSeparator = this._SeparadorDecimal;

            // Convert.ToDecimal turns null into 0, so an empty cell prints as "0,00" with the
            // defaults; with two decimals 3.456 becomes "3,46".
            var decimalValue = Convert.ToDecimal(valor);
            return decimalValue.ToString($"F", culture);
        }
    }

    /// <summary>
    /// Clase que formatea un campo del tipo Date
    /// </summary>
    public class CustomDateCSV : CustomCSVFormatter
    {
        private const string _SeparadorPorDefecto = "/";
        private const string _formatoPorDefecto = "dd-MM-yyyy";

        public string _FormatoParaFecha { get; set; } = _formatoPorDefecto;
        public string _Separador { get; set; } = _SeparadorPorDefecto;

        public CustomDateCSV(string dateFormat = _formatoPorDefecto, string separador = _SeparadorPorDefecto)
        { 
            this._FormatoParaFecha = dateFormat;
            this._Separador = separador;
        }

        protected override string _ToFormatedStringImpl(object valor)
        {
            string resultadoFinal = string.Empty;
            // Null, DBNull and blank strings all give ten spaces, the length of the default
            // dd-MM-yyyy pattern.
            if (valor == null || valor == DBNull.Value || valor is string text && string.IsNullOrWhiteSpace(text))
            {
                return resultadoFinal.PadLeft(10, ' ');
            }

            CultureInfo loCulture = CultureInfo.CreateSpecificCulture(string.Empty);
            DateTimeFormatInfo dtfi2 = new DateTimeFormatInfo
            {
                DateSeparator = _SeparadorPorDefecto,
                ShortDatePattern = this._FormatoParaFecha,
            };

            loCulture.DateTimeFormat = dtfi2;

            if (valor is string)
            {
                // String values are parsed with Convert.ToDateTime before the final conversion;
                // text that is not a date throws here.
                valor = Convert.ToDateTime(valor);
            }

            resultadoFinal = Convert.ToDateTime(valor, loCulture).ToShortDateString();

            return resultadoFinal;
        }
    } 
}
