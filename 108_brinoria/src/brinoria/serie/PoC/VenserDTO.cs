/*
 * Builds a typed object from one data row by looking up each column by name. Text is trimmed of
 * trailing spaces, and the line number, flags and timestamps are converted to their property
 * types. The empty constructor leaves every property unset so callers can assign values directly.
 */
namespace brinoria.serie.PoC
{
    using System;
    using System.Data;

    internal class VenserDTO
    {
        public VenserDTO()
        {
        }

        /// <summary>
        /// An absent column throws. A database null is tolerated in the text columns and in
        /// Fechalog, but makes the integer, boolean, Created and Modified conversions throw.
        /// </summary>
        public VenserDTO(DataRow row) : this()
        {
            Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            Linea = Convert.ToInt32(row["Linea"]);
            Serie = Convert.ToString(row["Serie"]).TrimEnd();
            Vista = Convert.ToBoolean(row["Vista"]);
            Numero = Convert.ToString(row["Numero"]).TrimEnd();
            Modelo = Convert.ToBoolean(row["Modelo"]);
            // Letra is trimmed at the end like the other text columns, so a padded "C " is stored
            // as "C".
            Letra = Convert.ToString(row["Letra"]).TrimEnd();
            Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            Lote = Convert.ToString(row["Lote"]).TrimEnd();
            // Only Fechalog may be empty: DBNull is caught before conversion and stored as null.
            Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            // Created and Modified skip any null test, so a row lacking either value throws here.
            Created = Convert.ToDateTime(row["Created"]);
            Modified = Convert.ToDateTime(row["Modified"]);
        }

        public string Empresa { get; set; }

        public string Albaran { get; set; }

        public string Articulo { get; set; }

        public int Linea { get; set; }

        public string Serie { get; set; }

        public bool Vista { get; set; }

        public string Numero { get; set; }

        public bool Modelo { get; set; }

        public string Letra { get; set; }

        public string Ubica { get; set; }

        public string Lote { get; set; }

        public DateTime? Fechalog { get; set; }

        public string Guid_id { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }
    }
}
