/*
 * Copies one DataRow into a record keyed by company, invoice and order, with period, IMPAGADO, ERP
 * keys, DELETED and GROUPED flags, an exchange rate and dates. The parameterless constructor is
 * private, so creation goes through a row. The initializers set the defaults first, and each
 * guarded column read leaves its default in place when the column holds DBNull.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageNetwork.DataAccess
{
   public class SN_PreviClDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Factura { get; set; } = string.Empty;
        public int Orden { get; set; }
        public int Periodo { get; set; }
        public int Impagado { get; set; }
        public string NetworkId { get; set; } = string.Empty;
        public string ErpKey { get; set; } = string.Empty;
        public string CompErpKey { get; set; } = string.Empty;                
        public int EstadoSinc { get; set; }                    
        public bool Deleted { get; set; }
        public bool Grouped { get; set; }
        public DateTime? FechaSinc { get; set; }
        public decimal CurrenRate { get; set; }
        public string Guid_Id { get; set; } = string.Empty;        
        public DateTime Created { get; set; } = DateTime.MinValue;
        public DateTime Modified { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Private so callers cannot create an empty instance; it exists only for the : this()
        /// chain.
        /// </summary>
        private SN_PreviClDTO() { }

        /// <summary>
        /// A null row gives defaults only. Otherwise EMPRESA, FACTURA, ORDEN, PERIODO, IMPAGADO,
        /// NETWORKID, ERPKEY, ESTADOSINC, DELETED, GROUPED, FECHASINC, COMPERPKEY, CURRENRATE,
        /// GUID_ID, CREATED and MODIFIED must all exist, or the indexer throws.
        /// </summary>
        public SN_PreviClDTO(DataRow row) : this()
        {
            if (row != null)
            {
                Empresa = row["EMPRESA"] == DBNull.Value ? string.Empty : Convert.ToString(row["EMPRESA"]).TrimEnd();
                Factura = row["FACTURA"] == DBNull.Value ? string.Empty : Convert.ToString(row["FACTURA"]).TrimEnd();
                Orden = row["ORDEN"] == DBNull.Value ? 0 : Convert.ToInt32(row["ORDEN"]);
                Periodo = row["PERIODO"] == DBNull.Value ? 0 : Convert.ToInt32(row["PERIODO"]);
                Impagado = row["IMPAGADO"] == DBNull.Value ? 0 : Convert.ToInt32(row["IMPAGADO"]);
                NetworkId = row["NETWORKID"] == DBNull.Value ? string.Empty : Convert.ToString(row["NETWORKID"]).TrimEnd();
                ErpKey = row["ERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["ERPKEY"]).TrimEnd();               
                EstadoSinc = row["ESTADOSINC"] == DBNull.Value ? 0 : Convert.ToInt32(row["ESTADOSINC"]);               
                Deleted = row["DELETED"] != DBNull.Value && Convert.ToBoolean(row["DELETED"]);
                // Same pattern as Deleted: the short-circuit && maps DBNull to false. A non-null
                // value goes through Convert.ToBoolean, which treats any non-zero number as true
                // and accepts "True"/"False" strings, but throws FormatException for other text
                // such as "1".
                Grouped = row["GROUPED"] != DBNull.Value && Convert.ToBoolean(row["GROUPED"]);
                FechaSinc = row["FECHASINC"] == DBNull.Value ? null : Convert.ToDateTime(row["FECHASINC"]);
                CompErpKey = row["COMPERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["COMPERPKEY"]).TrimEnd();
                // A stored 1.25 becomes 1.25m, while DBNull becomes 0m, the same as a stored zero.
                CurrenRate = row["CURRENRATE"] == DBNull.Value ? 0m : Convert.ToDecimal(row["CURRENRATE"]);
                Guid_Id = row["GUID_ID"] == DBNull.Value ? string.Empty : Convert.ToString(row["GUID_ID"]).TrimEnd();
                Created = row["CREATED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CREATED"]);
                // Each assignment reads only its own column, so their order does not matter.
                Modified = row["MODIFIED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["MODIFIED"]);
            }
        }
    }
}
