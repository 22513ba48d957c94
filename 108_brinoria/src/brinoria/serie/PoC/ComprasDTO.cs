/*
 * Carries one purchase row read from the COMPRAS table, which SeriesChain.Calculate loads by
 * serie. The DataRow constructor copies each column by name into its property. Text is trimmed at
 * the end, and amounts, counters and flags go through Convert. Only Garantia, Fec_venta, Fec_depo,
 * Fbaja and Exportar accept a database NULL as null. A NULL in any other numeric, flag or date
 * column, or a column missing from the row, throws, and no object is returned.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
    /// <summary>
    /// Data Transfer Object
    /// </summary>
    internal class ComprasDTO
    {
        #region Propiedades
        public string Usuario { get; set; }
        public string Serie { get; set; }
        public string Articulo { get; set; }
        public string Nombre { get; set; }
        public decimal Coste { get; set; }
        /// <summary>
        /// Kept as text here, while InicialserDTO and RegulariserDTO hold Baja as bool. The value
        /// is copied as trimmed text and is not interpreted.
        /// </summary>
        public string Baja { get; set; }
        public string Familia { get; set; }
        public DateTime? Garantia { get; set; }
        public decimal Venta { get; set; }
        public string Modelo { get; set; }
        /// <summary>
        /// Not nullable: a NULL Fecha column throws in the row constructor instead of becoming a
        /// default date.
        /// </summary>
        public DateTime Fecha { get; set; }
        public string Albaran { get; set; }
        public string Proveedor { get; set; }
        public string Alb_venta { get; set; }
        public DateTime? Fec_venta { get; set; }
        public string Devolucion { get; set; }
        public string Tecnico { get; set; }
        public string Any { get; set; }
        public string Alb_depo { get; set; }
        public DateTime? Fec_depo { get; set; }
        public string Empresa { get; set; }
        /// <summary>
        /// Filled with Convert.ToInt32, which rounds a fractional source value at a half to the
        /// nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public int Linea { get; set; }
        /// <summary>
        /// Convert.ToBoolean treats any non-zero number as true and accepts the strings "True" and
        /// "False". A string such as "1" throws FormatException.
        /// </summary>
        public bool Vista { get; set; }
        public string Almacen { get; set; }
        public string Codemp { get; set; }
        public string Codempcom { get; set; }
        public string Talla { get; set; }
        public string Color { get; set; }
        public DateTime? Fbaja { get; set; }
        public string Deposito { get; set; }
        public string Almaini { get; set; }
        public int Tipo { get; set; }
        public string Cliente { get; set; }
        public int Orden { get; set; }
        public string Libre_1 { get; set; }
        public string Libre_2 { get; set; }
        public string Libre_3 { get; set; }
        public string Libre_4 { get; set; }
        public int Linord { get; set; }
        public string Ubica { get; set; }
        public string Lote { get; set; }
        public DateTime? Exportar { get; set; }
        public string Guid_exp { get; set; }
        public string Guid_id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        #endregion
        /// <summary>
        /// Leaves text properties null, numbers at zero and non-nullable dates at
        /// DateTime.MinValue. The row constructor differs: it yields empty strings for NULL text.
        /// </summary>
        public ComprasDTO()
        { }
        /// <summary>
        /// Rellena un objeto a partir de la <see cref="DataRow"/>
        /// </summary>
        /// <param name="row"></param>
        public ComprasDTO(DataRow row):this()
        {
            // Convert.ToString turns DBNull into an empty string, so TrimEnd never runs on null.
            // Only trailing spaces are removed, e.g. "  AB12   " becomes "  AB12".
            this.Usuario = Convert.ToString(row["Usuario"]).TrimEnd();
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Articulo = Convert.ToString(row["Articulo"]).TrimEnd();
            this.Nombre = Convert.ToString(row["Nombre"]).TrimEnd();
            // Convert.ToDecimal throws InvalidCastException on DBNull, so a NULL Coste fails the
            // whole constructor.
            this.Coste = Convert.ToDecimal(row["Coste"]);
            this.Baja = Convert.ToString(row["Baja"]).TrimEnd();
            this.Familia = Convert.ToString(row["Familia"]).TrimEnd();
            // Checking for DBNull before converting is what lets the nullable dates take null;
            // Convert.ToDateTime on its own would throw on DBNull.
            this.Garantia = row["Garantia"] is DBNull ? null :Convert.ToDateTime( row["Garantia"]);
            this.Venta = Convert.ToDecimal(row["Venta"]);
            this.Modelo = Convert.ToString(row["Modelo"]).TrimEnd();
            this.Fecha = Convert.ToDateTime(row["Fecha"]);
            this.Albaran = Convert.ToString(row["Albaran"]).TrimEnd();
            this.Proveedor = Convert.ToString(row["Proveedor"]).TrimEnd();
            this.Alb_venta = Convert.ToString(row["Alb_venta"]).TrimEnd();
            this.Fec_venta = row["Fec_venta"] is DBNull ? null : Convert.ToDateTime(row["Fec_venta"]);
            this.Devolucion = Convert.ToString(row["Devolucion"]).TrimEnd();
            this.Tecnico = Convert.ToString(row["Tecnico"]).TrimEnd();
            this.Any = Convert.ToString(row["Any"]).TrimEnd();
            this.Alb_depo = Convert.ToString(row["Alb_depo"]).TrimEnd();
            this.Fec_depo = row["Fec_depo"] is DBNull ? null : Convert.ToDateTime(row["Fec_depo"]);
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Linea = Convert.ToInt32(row["Linea"]);
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Almacen = Convert.ToString(row["Almacen"]).TrimEnd();
            this.Codemp = Convert.ToString(row["Codemp"]).TrimEnd();
            this.Codempcom = Convert.ToString(row["Codempcom"]).TrimEnd();
            this.Talla = Convert.ToString(row["Talla"]).TrimEnd();
            this.Color = Convert.ToString(row["Color"]).TrimEnd();
            this.Fbaja = row["Fbaja"] is DBNull ? null : Convert.ToDateTime(row["Fbaja"]);
            this.Deposito = Convert.ToString(row["Deposito"]).TrimEnd();
            this.Almaini = Convert.ToString(row["Almaini"]).TrimEnd();
            this.Tipo = Convert.ToInt32(row["Tipo"]);
            this.Cliente = Convert.ToString(row["Cliente"]).TrimEnd();
            this.Orden = Convert.ToInt32(row["Orden"]);
            this.Libre_1 = Convert.ToString(row["Libre_1"]).TrimEnd();
            this.Libre_2 = Convert.ToString(row["Libre_2"]).TrimEnd();
            this.Libre_3 = Convert.ToString(row["Libre_3"]).TrimEnd();
            this.Libre_4 = Convert.ToString(row["Libre_4"]).TrimEnd();
            this.Linord = Convert.ToInt32(row["Linord"]);
            this.Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            this.Lote = Convert.ToString(row["Lote"]).TrimEnd();
            this.Exportar = row["Exportar"] is DBNull ? null : Convert.ToDateTime(row["Exportar"]);
            // These two read lowercase column names. DataRow falls back to a case-insensitive
            // column match when no exact-case column exists.
            this.Guid_exp = Convert.ToString(row["guid_exp"]).TrimEnd();
            this.Guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
        }
    }
}
