/*
 * Turns one data row into a typed object by reading each named column, trimming trailing spaces
 * from text and converting the line number, flags and timestamps. The parameterless constructor
 * leaves all properties at their defaults for code that sets them by hand.
 */
namespace brinoria.serie.PoC
{
    using System;
    using System.Data;

    internal class TraspserDTO
    {
        public TraspserDTO()
        {
        }

        /// <summary>
        /// Throws if any named column is absent. For a database null, the text columns do not
        /// throw, while the integer, boolean and Created/Modified conversions do.
        /// </summary>
        public TraspserDTO(DataRow row) : this()
        {
            Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            Linea = Convert.ToInt32(row["Linea"]);
            Modelo = Convert.ToBoolean(row["Modelo"]);
            Numero = Convert.ToString(row["Numero"]).TrimEnd();
            Serie = Convert.ToString(row["Serie"]).TrimEnd();
            Vista = Convert.ToBoolean(row["Vista"]);
            Lote = Convert.ToString(row["Lote"]).TrimEnd();
            Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            // Ubidest, like every text column here, is trimmed only at the end, so "B-02   "
            // becomes "B-02".
            Ubidest = Convert.ToString(row["Ubidest"]).TrimEnd();
            // The DBNull test runs first because Convert.ToDateTime would throw on a database
            // null; a missing Fechalog becomes null instead.
            Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            // Created and Modified have no such check, so every row must carry both.
            Created = Convert.ToDateTime(row["Created"]);
            Modified = Convert.ToDateTime(row["Modified"]);
        }

        public string Albaran { get; set; }

        public string Articulo { get; set; }

        public string Empresa { get; set; }

        public int Linea { get; set; }

        public bool Modelo { get; set; }

        public string Numero { get; set; }

        public string Serie { get; set; }

        public bool Vista { get; set; }

        public string Lote { get; set; }

        public string Ubica { get; set; }

        public string Ubidest { get; set; }

        public DateTime? Fechalog { get; set; }

        public string Guid_id { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }
    }
}
