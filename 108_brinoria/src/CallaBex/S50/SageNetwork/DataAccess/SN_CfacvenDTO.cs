/*
 * Maps one DataRow into a flat record keyed by company (EMPRESA) and invoice (FACTURA), carrying
 * sync state, ERP keys, an exchange rate and two outstanding amounts. The row constructor chains
 * to the empty one, so the property initializers set the defaults first and each column read then
 * overwrites them. A column holding DBNull keeps a neutral value (empty string, 0, false, null or
 * DateTime.MinValue) instead of throwing.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SN_CfacvenDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Factura { get; set; } = string.Empty;
        public string NetworkId { get; set; } = string.Empty;
        public string ErpKey { get; set; } = string.Empty;
        public int EstadoSinc { get; set; }
        public bool Deleted { get; set; }
        public DateTime? FechaSinc { get; set; }
        public string Comperpkey { get; set; } = string.Empty;
        public decimal Currenrate { get; set; }
        public decimal Outstandiv { get; set; }
        public decimal Outstand { get; set; }
        public string Guid_Id { get; set; } = string.Empty;
        public DateTime Created { get; set; } = DateTime.MinValue;
        public DateTime Modified { get; set; } = DateTime.MinValue;

        public SN_CfacvenDTO() { }

        /// <summary>
        /// A null row leaves every property at its initializer default. Otherwise all fourteen
        /// named columns must exist, or the DataRow indexer throws.
        /// </summary>
        public SN_CfacvenDTO(DataRow row) : this()
        {
            if (row != null)
            {
                // TrimEnd removes only trailing whitespace, so "01  " becomes "01" while any
                // leading spaces are kept.
                this.Empresa = row["EMPRESA"] == DBNull.Value ? string.Empty : Convert.ToString(row["EMPRESA"]).TrimEnd();
                this.Factura = row["FACTURA"] == DBNull.Value ? string.Empty : Convert.ToString(row["FACTURA"]).TrimEnd();
                this.NetworkId = row["NETWORKID"] == DBNull.Value ? string.Empty : Convert.ToString(row["NETWORKID"]).TrimEnd();
                this.ErpKey = row["ERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["ERPKEY"]).TrimEnd();
                this.EstadoSinc = row["ESTADOSINC"] == DBNull.Value ? 0 : Convert.ToInt32(row["ESTADOSINC"]);
                // The && short-circuits, so Convert.ToBoolean never sees DBNull; a DBNull flag
                // reads as false.
                this.Deleted = row["DELETED"] != DBNull.Value && Convert.ToBoolean(row["DELETED"]);
                this.FechaSinc = row["FECHASINC"] == DBNull.Value ? null : Convert.ToDateTime(row["FECHASINC"]);
                this.Comperpkey = row["COMPERPKEY"] == DBNull.Value ? string.Empty : Convert.ToString(row["COMPERPKEY"]).TrimEnd();
                // On DBNull the decimal columns fall back to 0m, so an empty rate cannot be told
                // apart from a stored zero.
                this.Currenrate = row["CURRENRATE"] == DBNull.Value ? 0m : Convert.ToDecimal(row["CURRENRATE"]);
                this.Outstandiv = row["OUTSTANDIV"] == DBNull.Value ? 0m : Convert.ToDecimal(row["OUTSTANDIV"]);
                this.Outstand = row["OUTSTAND"] == DBNull.Value ? 0m : Convert.ToDecimal(row["OUTSTAND"]);
                this.Guid_Id = row["GUID_ID"] == DBNull.Value ? string.Empty : Convert.ToString(row["GUID_ID"]).TrimEnd();
                this.Created = row["CREATED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CREATED"]);
                this.Modified = row["MODIFIED"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["MODIFIED"]);
            }
        }
    }
}
