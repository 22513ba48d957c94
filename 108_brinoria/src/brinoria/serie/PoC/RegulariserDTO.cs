/*
 * Holds one row recording a Serie and Numero for an Articulo line at an Empresa, Almacen, Fecha
 * and Documento, with Baja, Vista and Modelo flags. The DataRow constructor trims text and
 * converts the rest; only Fechalog may be NULL.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
	internal class RegulariserDTO
    {
		#region Propiedades

		public string Empresa { get; set; }
        public string Almacen { get; set; }
        public DateTime Fecha { get; set; }
        /// <summary>
        /// Text trimmed at the end, so values that differ only in trailing spaces end up equal.
        /// </summary>
        public string Documento { get; set; }
        public string Articulo { get; set; }
        public int Linea { get; set; }
        public string Serie { get; set; }
        public bool Baja{ get; set; }
        public bool Vista { get; set; }
        public string Numero { get; set; }
        public bool Modelo { get; set; }
        /// <summary>
        /// Becomes null only for DBNull. Fecha, by contrast, is required, and a NULL there throws.
        /// </summary>
        public DateTime? Fechalog { get; set; }
        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        #endregion
        public RegulariserDTO()
        { }
        public RegulariserDTO(DataRow row):this()
        {
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Almacen = Convert.ToString(row["Almacen"]).TrimEnd();
            this.Fecha = Convert.ToDateTime(row["Fecha"]);
            this.Documento = Convert.ToString(row["Documento"]).TrimEnd();
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            // Convert.ToInt32 also parses numeric text, so "12" gives 12, while "12.5" as text
            // throws FormatException.
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Baja = Convert.ToBoolean(row["Baja"]);
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Modelo = Convert.ToBoolean(row["Modelo"]);
            this.Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
        }

    }
}
