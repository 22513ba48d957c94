/*
 * Builds a record from one DataRow keyed by company, invoice and order number, holding period, the
 * IMPAGADO value, several ERP keys, an entry number and sync state. The parameterless constructor
 * is private, so outside code can only create instances from a row. The row constructor chains to
 * it so the property initializers run first, and any DBNull column leaves its default in place.
 * Nothing is computed: each property is a null-guarded copy of exactly one column.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SN_CobrosDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Factura { get; set; } = string.Empty;
        public int Orden { get; set; }
        public int Periodo { get; set; }
        public int Impagado { get; set; }        
        public string NetworkId  { get; set; } = string.Empty;         
        public string ErpKey { get; set; } = string.Empty;
        public string Facterpkey { get; set; } = string.Empty;
        public string Coberpkey { get; set; } = string.Empty;
        public int EntryNumb { get; set; }
        public int EstadoSinc { get; set; }
        public bool Deleted { get; set; }
        public DateTime? FechaSinc { get; set; }
        public string Guid_Id { get; set; } = string.Empty;
        public DateTime Created { get; set; } = DateTime.MinValue;
        public DateTime Modified { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Kept private so no empty instance can be built from outside; it serves only as the
        /// target of the : this() chain below.
        /// </summary>
        private SN_CobrosDTO() { }

        /// <summary>
        /// A null row yields an object holding only defaults. Otherwise all sixteen named columns
        /// must exist, or the DataRow indexer throws.
        /// </summary>
        public SN_CobrosDTO(DataRow row) : this()
        {
            if (row != null)
            {
                this.Empresa = row["EMPRESA"] == DBNull.Value ? string.Empty : Convert.ToString(row["EMPRESA"]).TrimEnd();
                this.Factura = row["FACTURA"] == DBNull.Value ? string.Empty : Convert.ToString(row["FACTURA"]).TrimEnd();
                this.Orden = row["ORDEN"] == DBNull.Value ? 0 : Convert.ToInt32(row["ORDEN"]);
                this.Periodo = row["PERIODO"] == DBNull.Value ? 0 : Convert.ToInt32(row["PERIODO"]);
                // Kept as an int, so any stored integer passes through unchanged, and DBNull gives
                // 0.
                this.Impagado = row["IMPAGADO"] == DBNull.Value ? 0 : Convert.ToInt32(row["IMPAGADO"]);               
                this.NetworkId = row["NETWORKID"] == DBNull.Value ? string.Empty : Convert.ToString(row["NETWORKID"]).TrimEnd();
                this.ErpKey = row["ERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["ERPKEY"]).TrimEnd();
                this.Facterpkey = row["FACTERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["FACTERPKEY"]).TrimEnd();
                this.Coberpkey = row["COBERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["COBERPKEY"]).TrimEnd();
                // Only DBNull is guarded. A non-numeric string still makes Convert.ToInt32 throw
                // FormatException, and a value outside the int range throws OverflowException.
                this.EntryNumb = row["ENTRYNUMB"] == DBNull.Value ? 0 : Convert.ToInt32(row["ENTRYNUMB"]);
                this.EstadoSinc = row["ESTADOSINC"] == DBNull.Value ? 0 : Convert.ToInt32(row["ESTADOSINC"]);
                this.Deleted = row["DELETED"] != DBNull.Value && Convert.ToBoolean(row["DELETED"]);
                // On DBNull FechaSinc stays null, which keeps an empty column distinct from a
                // stored date; Created and Modified use DateTime.MinValue instead.
                this.FechaSinc = row["FECHASINC"] == DBNull.Value ? null : Convert.ToDateTime(row["FECHASINC"]);
                this.Guid_Id = row["GUID_ID"] == DBNull.Value ? string.Empty : Convert.ToString(row["GUID_ID"]).TrimEnd();
                this.Created = row["CREATED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CREATED"]);
                this.Modified = row["MODIFIED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["MODIFIED"]);
            }
        }
    }
}
