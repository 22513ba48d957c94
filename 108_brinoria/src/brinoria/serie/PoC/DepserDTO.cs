/*
 * Holds one row keyed by Empresa, Deposito, Articulo and Linea that records a Serie with its
 * Numero, flags, location and Lote. The DataRow constructor trims trailing spaces from text and
 * converts the rest with Convert. Fechalog is the only column that may be NULL; a NULL in any
 * other non-text column throws.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
	internal class DepserDTO
    {
        #region Propiedades
        public string Empresa { get; set; }
        public string Deposito { get; set; }
        public string Articulo { get; set; }
        public int Linea { get; set; }
        public string Serie { get; set; }
        public bool Vista { get; set; }
        public string Numero { get; set; }
        public bool Modelo { get; set; }
        public bool Traspaso { get; set; }
        public string Letra { get; set; }
        public string Ubica { get; set; }
        public string Lote { get; set; }
        /// <summary>
        /// Null only when the source column is DBNull. Any other value must convert to a date, or
        /// the constructor throws.
        /// </summary>
        public DateTime? Fechalog { get; set; }
        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        #endregion
        public DepserDTO()
        { }
        public DepserDTO(DataRow row):this()
        {
            // A NULL text column becomes an empty string rather than null, because
            // Convert.ToString returns an empty string for DBNull.
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Deposito = Convert.ToString(row["Deposito"]).TrimEnd();
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Modelo = Convert.ToBoolean(row["Modelo"]);
            this.Traspaso = Convert.ToBoolean(row["Traspaso"]);
            this.Letra = Convert.ToString(row["Letra"]).TrimEnd();
            this.Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            this.Lote = Convert.ToString(row["Lote"]).TrimEnd();
            this.Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
        }

    }
}
