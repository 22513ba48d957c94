/*
 * Holds one row that links a Serie and Articulo to an Albaran, Proveedor and Linea. The DataRow
 * constructor trims trailing spaces from text and converts the rest with Convert. No column here
 * is nullable, so a NULL in Linea, the three flags or the two dates throws.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
    internal class ComserDTO
    {
        #region Propiedades
        public string Empresa { get; set; }
        public string Albaran { get; set; }
        public string Proveedor { get; set; }
        public string Serie { get; set; }
        public string Articulo { get; set; }
        public int Linea { get; set; }
        /// <summary>
        /// A bool here, while ComprasDTO keeps Modelo as text. A text column holding "1" would
        /// throw in Convert.ToBoolean.
        /// </summary>
        public bool Modelo { get; set; }
        public bool Vista { get; set; }
        public string Numero { get; set; }
        public bool Compra { get; set; }

        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        #endregion
        public ComserDTO()
        { }
        /// <summary>
        /// Convert.ToString gives an empty string for a NULL text column, so Empresa, Albaran,
        /// Proveedor, Serie, Articulo, Numero and Guid_id are never null after this constructor.
        /// </summary>
        public ComserDTO(DataRow row):this()
        {
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            this.Proveedor = Convert.ToString(row["Proveedor"]).TrimEnd();
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Modelo = Convert.ToBoolean(row["Modelo"]);
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Compra = Convert.ToBoolean(row["Compra"]);
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
        }
    }
}
