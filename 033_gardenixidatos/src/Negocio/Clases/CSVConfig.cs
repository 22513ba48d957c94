/*
 * Plain settings holder for delimited-text handling, kept in public mutable fields. Unassigned
 * fields keep the defaults shown: semicolon delimiter, comma decimal mark, dot thousands mark.
 */
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class CSVConfig
    {
        public bool _DelimitadorTabulador;
        public string _DelimitadorCaracter = ";";
        public string _SeparadorDecimal = ",";
        public string _SeparadorMiles = ".";
        public bool _PrimeraFilaDatos;
        /// <summary>
        /// Both format selectors are ints that start at zero.
        /// </summary>
        public int _FormatoFechas;
        public int _FormatoHoras;
        /// <summary>
        /// Boolean text defaults to the literal words False and True.
        /// </summary>
        public string _BooleanoFalse = "False";
        public string _BooleanoTrue = "True";
    }
}
