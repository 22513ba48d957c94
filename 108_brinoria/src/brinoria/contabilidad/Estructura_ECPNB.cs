/*
 * Holds one line of an accounting statement, either created empty or filled from a DataRow. The
 * DataRow constructor has two modes: normal mode reads a single SALDO balance into COL1, and
 * special mode reads twelve per-column balances into COL1 to COL12. The total property sums the
 * twelve columns each time it is read.
 */
using System;
using System.Data;

namespace brinoria.contabilidad
{
    public class Estructura_ECPNB
    {
        /// <summary>
        /// Backing field for COL12, which is the only column with explicit storage; total reads it
        /// through the COL12 property.
        /// </summary>
        private decimal _nCOL12;

        public string empresa { get; set; } = string.Empty;
        public string clau    { get; set; } = string.Empty;
        public string ap      { get; set; } = string.Empty;
        public bool fet       { get; set; } = false;
        public string definicio { get; set; } = string.Empty;
        public decimal actual  { get; set; } = 0M;
        public bool coloractual { get; set; } = false;
        public decimal anterior { get; set; } = 0M;
        public bool coloranterior { get; set; } = false;
        public string notas    { get; set; } = string.Empty;
        public int imprimible  { get; set; } = 0;
        public string codigodc  { get; set; } = string.Empty;
        public string codigois  { get; set; } = string.Empty;
        public string pare      { get; set; } = string.Empty;
        public string fc        { get; set; } = string.Empty;
        public decimal COL1  { get; set; } = 0M;
        public decimal COL2  { get; set; } = 0M;
        public decimal COL3  { get; set; } = 0M;
        public decimal COL4  { get; set; } = 0M;
        public decimal COL5  { get; set; } = 0M;
        public decimal COL6  { get; set; } = 0M;
        public decimal COL7  { get; set; } = 0M;
        public decimal COL8  { get; set; } = 0M;
        public decimal COL9  { get; set; } = 0M;
        public decimal COL10 { get; set; } = 0M;
        public decimal COL11 { get; set; } = 0M;
        /// <summary>
        /// Computed on every read, not stored. For example, COL1 = 100 and COL2 = -40 with all
        /// other columns at 0 gives 60. In normal mode only COL1 is filled, so total equals SALDO.
        /// </summary>
        public decimal total
        {
            get { return COL1+COL2+COL3+COL4+COL5+COL6+COL7+COL8+COL9+COL10+COL11+COL12; }
        }
        public decimal COL12
        {
            get { return _nCOL12; }
            set { _nCOL12 = value; decimal t = total; }
        }

        public string descripcion { get; set; } = string.Empty;

        public Estructura_ECPNB() { }

        /// <summary>
        /// Each lookup by column name throws if the row's table lacks that column.
        /// Convert.ToDecimal and Convert.ToBoolean throw on DBNull, while Convert.ToString returns
        /// an empty string. The actual, anterior, colour, imprimible and descripcion members are
        /// not read and keep their defaults.
        /// </summary>
        public Estructura_ECPNB(DataRow tdrItem, bool tlEspecial = false)
        {
            this.empresa    = Convert.ToString(tdrItem["CODIGO"]);
            this.clau       = Convert.ToString(tdrItem["CODIGODIS"]);
            this.ap         = Convert.ToString(tdrItem["AP"]);
            this.fet        = Convert.ToBoolean(tdrItem["FET"]);
            this.definicio  = Convert.ToString(tdrItem["DEFINICIO"]);
            this.notas      = Convert.ToString(tdrItem["MEMORIA"]);
            this.codigodc   = Convert.ToString(tdrItem["CODIGODC"]);
            // codigois is always set to empty here, whatever the row contains.
            this.codigois   = string.Empty;
            this.pare       = Convert.ToString(tdrItem["PARE"]);
            this.fc         = Convert.ToString(tdrItem["FC"]);
            // In normal mode the saldocolumna fields need not exist. In special mode all twelve
            // must exist, and SALDO is never read.
            if (!tlEspecial)
            {
                this.COL1   = Convert.ToDecimal(tdrItem["SALDO"]);
            }
            else
            {
                this.COL1   = Convert.ToDecimal(tdrItem["saldocolumna1"]);
                this.COL2   = Convert.ToDecimal(tdrItem["saldocolumna2"]);
                this.COL3   = Convert.ToDecimal(tdrItem["saldocolumna3"]);
                this.COL4   = Convert.ToDecimal(tdrItem["saldocolumna4"]);
                this.COL5   = Convert.ToDecimal(tdrItem["saldocolumna5"]);
                this.COL6   = Convert.ToDecimal(tdrItem["saldocolumna6"]);
                this.COL7   = Convert.ToDecimal(tdrItem["saldocolumna7"]);
                this.COL8   = Convert.ToDecimal(tdrItem["saldocolumna8"]);
                this.COL9   = Convert.ToDecimal(tdrItem["saldocolumna9"]);
                this.COL10  = Convert.ToDecimal(tdrItem["saldocolumna10"]);
                this.COL11  = Convert.ToDecimal(tdrItem["saldocolumna11"]);
                this.COL12  = Convert.ToDecimal(tdrItem["saldocolumna12"]);
            }
        }
    }
}
