/*
 * Holds one row recording a Serie and Numero for an Articulo at an Empresa, Almacen and Fecha,
 * with Baja, Deposito, Modelo and Vista flags. The DataRow constructor trims text and converts the
 * rest. No column is nullable, so a NULL Fecha, Linea, flag or date throws.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
	internal class InicialserDTO
    {
        #region Propiedades
        public string Empresa { get; set; }
        public string Almacen { get; set; }
        public DateTime Fecha { get; set; }
        public int Linea { get; set; }
        public string Articulo { get; set; }
        public string Serie { get; set; }
        public string Numero { get; set; }
        /// <summary>
        /// A bool here, unlike the text Baja of ComprasDTO. Convert.ToBoolean reads 0 as false and
        /// any other number as true.
        /// </summary>
        public bool Baja { get; set; }
        public bool Deposito { get; set; }
        public bool Modelo { get; set; }

        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        /// <summary>
        /// Declared as Boolean, which is the same type as bool.
        /// </summary>
        public Boolean Vista { get; set; }
        #endregion
        public InicialserDTO()
        { }
        public InicialserDTO(DataRow row):this()
        {
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Almacen = Convert.ToString(row["Almacen"]).TrimEnd();
            this.Fecha = Convert.ToDateTime(row["Fecha"]);
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Baja = Convert.ToBoolean(row["Baja"]);
            this.Deposito = Convert.ToBoolean(row["Deposito"]);
            this.Modelo = Convert.ToBoolean(row["Modelo"]);
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
            this.Vista = Convert.ToBoolean(row["Vista"]);
        }
    }
}
