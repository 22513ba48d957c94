/*
 * Holds one row that ties a Serie and Numero to an Albaran line (Empresa, Albaran, Linea,
 * Articulo) with the Modelo, Traspaso, Compra and Vista flags. Its fields overlap those of
 * DepserDTO, but Albaran and Compra take the place of Deposito and Letra. The DataRow constructor
 * fills every property and maps only a NULL Fechalog to null.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
    internal class DepsercDTO
    {
        #region Propiedades
        public string Empresa { get; set; }
        public string Albaran { get; set; }
        public int Linea { get; set; }
        public string Articulo { get; set; }
        public bool Modelo { get; set; }
        public string Numero { get; set; }
        public string Serie { get; set; }
        public bool Traspaso { get; set; }
        public string Ubica { get; set; }
        public string Lote { get; set; }
        public DateTime? Fechalog { get; set; }
        /// <summary>
        /// Read with Convert.ToBoolean, so a numeric column works as 0 for false and non-zero for
        /// true, while a NULL throws InvalidCastException.
        /// </summary>
        public bool Compra { get; set; } 
        public bool Vista { get; set; }
        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        #endregion
        public DepsercDTO()
        { }
        /// <summary>
        /// Columns are read in a different order from the property declarations. The order has no
        /// effect, since each value is looked up by name.
        /// </summary>
        public DepsercDTO(DataRow row):this()
        {
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Modelo = Convert.ToBoolean(row["Modelo"]);
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Traspaso = Convert.ToBoolean(row["Traspaso"]);
            this.Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            this.Lote = Convert.ToString(row["Lote"]).TrimEnd();
            this.Fechalog = row["Fechalog"] is DBNull ? null : Convert.ToDateTime(row["Fechalog"]);
            this.Compra = Convert.ToBoolean(row["Compra"]);
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
        }
    }
}
