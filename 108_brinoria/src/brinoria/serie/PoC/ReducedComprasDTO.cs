/*
 * Holds a subset of the ComprasDTO columns plus a selection flag, with the same names and types
 * for the shared properties. The DataRow constructor expects a Selected column besides the
 * purchase columns. Garantia and Fec_venta are the only columns that may be NULL, and a missing
 * column throws ArgumentException.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
    internal class ReducedComprasDTO
    {
		#region Propiedades
		/// <summary>
		/// Filled from the column named Selected, not Seleccionado, so a row without that column
		/// fails the constructor.
		/// </summary>
		public bool Seleccionado { get; set; }
        public string Serie { get; set; }
        public string Articulo { get; set; }
        public string Nombre { get; set; }
        public decimal Coste { get; set; }
        /// <summary>
        /// Kept as text and copied as-is after trimming, as in ComprasDTO.
        /// </summary>
        public string Baja { get; set; }
        public DateTime? Garantia { get; set; }
        public decimal Venta { get; set; }
        public string Modelo { get; set; }
        public DateTime Fecha { get; set; }
        public string Albaran { get; set; }
        public string Proveedor { get; set; }
        public string Alb_venta { get; set; }
        public DateTime? Fec_venta { get; set; }
        public string Devolucion { get; set; }
        public string Tecnico { get; set; }
        public string Empresa { get; set; }
        #endregion
        public ReducedComprasDTO()
        { }
        /// <summary>
        /// Unlike ComprasDTO, no Usuario, Familia or other extra columns are read, so a row holding
        /// only these seventeen columns is enough.
        /// </summary>
        public ReducedComprasDTO(DataRow row):this()
        {
            this.Seleccionado = Convert.ToBoolean(row["Selected"]);
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Nombre = Convert.ToString(row["Nombre"]).TrimEnd();
            this.Coste = Convert.ToDecimal(row["Coste"]);
            this.Baja = Convert.ToString(row["Baja"]).TrimEnd();
            this.Garantia = row["Garantia"] is DBNull ? null : Convert.ToDateTime(row["Garantia"]);
            this.Venta = Convert.ToDecimal(row["Venta"]);
            this.Modelo = Convert.ToString(row["Modelo"]).TrimEnd();
            this.Fecha = Convert.ToDateTime(row["Fecha"]);
            this.Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            this.Proveedor = Convert.ToString(row["Proveedor"]).TrimEnd();
            this.Alb_venta = Convert.ToString(row["Alb_venta"]).TrimEnd();
            this.Fec_venta = row["Fec_venta"] is DBNull ? null : Convert.ToDateTime(row["Fec_venta"]);
            this.Devolucion = Convert.ToString(row["Devolucion"]).TrimEnd();
            this.Tecnico = Convert.ToString(row["Tecnico"]).TrimEnd();
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
       }
    }
}
