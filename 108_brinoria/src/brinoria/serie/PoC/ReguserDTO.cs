/*
 * Copies one data row into a typed object. The row constructor reads each column by name, trims
 * trailing spaces from the text and converts the line number, the flags and the timestamps. The
 * empty constructor leaves every property at its default, for code that fills them itself.
 */
namespace brinoria.serie.PoC
{
    using System;
    using System.Data;

    internal class ReguserDTO
    {
        public ReguserDTO()
        {
        }

        /// <summary>
        /// A column missing from the row throws. Text columns tolerate a database null, but the
        /// integer, boolean and Created/Modified conversions throw on one.
        /// </summary>
        public ReguserDTO(DataRow row) : this()
        {
            // TrimEnd removes only trailing whitespace, so "A1  " becomes "A1" while any leading
            // spaces stay.
            Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            Linea = Convert.ToInt32(row["Linea"]);
            Serie = Convert.ToString(row["Serie"]).TrimEnd();
            Lote = Convert.ToString(row["Lote"]).TrimEnd();
            Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            Vista = Convert.ToBoolean(row["Vista"]);
            Numero = Convert.ToString(row["Numero"]).TrimEnd();
            Modelo = Convert.ToBoolean(row["Modelo"]);
            // Fechalog is the one date allowed to be absent: DBNull maps to null instead of
            // reaching Convert.ToDateTime, which would throw on it.
            Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            Created = Convert.ToDateTime(row["Created"]);
            Modified = Convert.ToDateTime(row["Modified"]);
        }

        public string Empresa { get; set; }

        public string Albaran { get; set; }

        public string Articulo { get; set; }

        public int Linea { get; set; }

        public string Serie { get; set; }

        public string Lote { get; set; }

        public string Ubica { get; set; }

        public bool Vista { get; set; }

        public string Numero { get; set; }

        public bool Modelo { get; set; }

        public DateTime? Fechalog { get; set; }

        public string Guid_id { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }
    }
}
