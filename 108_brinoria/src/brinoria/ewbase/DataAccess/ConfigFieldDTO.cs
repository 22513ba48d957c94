/*
 * Holds one row of the length/collation mismatch query: a configured char field with its actual
 * length and collation, paired with the values of the principal field for the same key.
 */
using System;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public class ConfigFieldDTO
    {
        public ConfigFieldDTO()
        {

        }

        /// <summary>
        /// Needs a row containing every column named below, including PPALLONG and PPALCOLLATION.
        /// Text values are trimmed at the end because char columns come back space-padded.
        /// Principal and Izquierda are not read here and stay false.
        /// </summary>
        public ConfigFieldDTO(DataRow row)
            : this()
        {
            Clave = Convert.ToString(row["CLAVE"]).TrimEnd();
            DB = Convert.ToString(row["DB"]).TrimEnd();
            Fichero = Convert.ToString(row["FICHERO"]).TrimEnd();
            Nombre = Convert.ToString(row["NOMBRE"]).TrimEnd();
            Conexion = Convert.ToString(row["CONEXION"]).TrimEnd();
            MinLong = Convert.ToInt32(row["MINLONG"]);
            MaxLong = Convert.ToInt32(row["MAXLONG"]);
            Defecto = Convert.ToString(row["DEFECTO"]).TrimEnd();
            Longitud = Convert.ToInt32(row["LONGITUD"]);
            Collation = Convert.ToString(row["COLLATION"]).TrimEnd();
            // This row comes from a LEFT JOIN, so a missing principal yields DBNull, and
            // LongitudEsperada then keeps its default value.
            if (!row.IsNull("PPALLONG"))
                LongitudEsperada = Convert.ToInt32(row["PPALLONG"]);
            // Convert.ToString turns DBNull into an empty string, so a missing principal collation
            // becomes "".
            CollationEsperado = Convert.ToString(row["PPALCOLLATION"]).TrimEnd();
        }

        public string Clave { get; set; }
        public bool Principal { get; set; }
        public string DB { get; set; }
        public string Fichero { get; set; }
        public string Nombre { get; set; }
        public string Conexion { get; set; }
        public int MinLong { get; set; }
        public int MaxLong { get; set; }
        public string Defecto { get; set; }
        public bool Izquierda { get; set; }

        public int Longitud { get; set; }

        public int LongitudEsperada { get; set; }

        public string Collation { get; set; }

        public string CollationEsperado { get; set; }
    }
}
