/*
 * Holds one row of the HISSERIE history for a serie. SeriesChain.Calculate builds one per matching
 * row, and BuscadorDeMovimientos reads Documento to pick a search type. The class is partial, and
 * this part declares only the DataRow constructor, which sets every property from the row. Text is
 * trimmed at the end, and Movimiento is turned into a TipoMovimientoHisserie through its
 * FromString method. Movant, Movant2 and FechaDoc are the only columns allowed to be NULL.
 */
using System;
using System.Data;

namespace brinoria.serie.PoC
{
    internal partial class HisserieDTO
    {
        #region Propiedades
        public string Serie{ get; set; }
        public DateTime Fecha{ get; set; }
        /// <summary>
        /// Kept as text apart from Fecha, so this class does not merge the time of day into the
        /// Fecha value.
        /// </summary>
        public string Hora{ get; set; }
        public string Documento{ get; set; }
        public string Numero{ get; set; }
        public string Cuenta{ get; set; }
        /// <summary>
        /// Holds whatever TipoMovimientoHisserie.FromString returns for the trimmed text; the raw
        /// string is not kept.
        /// </summary>
        public TipoMovimientoHisserie Movimiento{ get; set; }
        public string Usuario{ get; set; }
        public decimal Coste{ get; set; }
        public decimal Precio{ get; set; }
        public string Ordenador{ get; set; }
        public string Observa{ get; set; }
        public string Modelo{ get; set; }
        public bool Vista{ get; set; }
        public string Empresa{ get; set; }
        public string Ubica{ get; set; }
        public string Lote{ get; set; }
        public DateTime? Movant{ get; set; }
        public DateTime? Movant2{ get; set; }
        /// <summary>
        /// Lowercase here, unlike the Guid_id property of the other row classes.
        /// </summary>
        public string guid_id{ get; set; }
        public DateTime Created{ get; set; }
        public DateTime Modified{ get; set; }
        public string Almacen{ get; set; }
        public bool Ignorar{ get; set; }
        public DateTime? FechaDoc{ get; set; }

        #endregion
        public HisserieDTO(DataRow row)
        {
            this.Serie = Convert.ToString(row["Serie"]).TrimEnd();
            this.Fecha = Convert.ToDateTime(row["Fecha"]);
            this.Hora = Convert.ToString(row["Hora"]).TrimEnd();
            this.Documento = Convert.ToString(row["Documento"]).TrimEnd();
            this.Numero = Convert.ToString(row["Numero"]).TrimEnd();
            this.Cuenta = Convert.ToString(row["Cuenta"]).TrimEnd();
            // Trimming first means a padded code such as "ABC   " reaches FromString as "ABC".
            this.Movimiento = TipoMovimientoHisserie.FromString(Convert.ToString(row["Movimiento"]).TrimEnd());
            this.Usuario = Convert.ToString(row["Usuario"]).TrimEnd();
            this.Coste = Convert.ToDecimal(row["Coste"]);
            this.Precio = Convert.ToDecimal(row["Precio"]);
            this.Ordenador = Convert.ToString(row["Ordenador"]).TrimEnd();
            this.Observa = Convert.ToString(row["Observa"]).TrimEnd();
            this.Modelo = Convert.ToString(row["Modelo"]).TrimEnd();
            this.Vista = Convert.ToBoolean(row["Vista"]);
            this.Empresa = Convert.ToString(row["Empresa"]).TrimEnd();
            this.Ubica = Convert.ToString(row["Ubica"]).TrimEnd();
            this.Lote = Convert.ToString(row["Lote"]).TrimEnd();
            this.Movant = row["Movant"] is DBNull ? null : Convert.ToDateTime(row["Movant"]);
            this.Movant2 = row["Movant2"] is DBNull ? null : Convert.ToDateTime(row["Movant2"]);
            this.guid_id = Convert.ToString(row["guid_id"]).TrimEnd();
            this.Created = Convert.ToDateTime(row["Created"]);
            this.Modified = Convert.ToDateTime(row["Modified"]);
            this.Almacen = Convert.ToString(row["Almacen"]).TrimEnd();
            this.Ignorar = Convert.ToBoolean(row["Ignorar"]);
            this.FechaDoc = row["FechaDoc"] is DBNull ? null : Convert.ToDateTime(row["FechaDoc"]);

        }
    }
}
