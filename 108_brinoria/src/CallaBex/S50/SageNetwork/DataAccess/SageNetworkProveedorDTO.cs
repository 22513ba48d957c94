/*
 * Reads one row of EMPRESA, PROVEED, network id, PRICONTID, ERP key and sync fields from a
 * DataRow. Only FECHASINC is guarded against DBNull.
 */
using System;
using System.Data;
using CallaBex.S50.SageNetwork.Interficies;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SageNetworkProveedorDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Proveed { get; set; } = string.Empty;
        public string NetworkId { get; set; } = string.Empty;
        public string PricontId { get; set; } = string.Empty;
        public string ErpKey { get; set; } = string.Empty;
        public int EstadoSinc { get; set; }
        public bool Deleted { get; set; }
        public DateTime? FechaSinc { get; set; }

        public SageNetworkProveedorDTO()
        {
        }

        /// <summary>
        /// A null row throws NullReferenceException. DBNull text columns become empty strings
        /// through Convert.ToString, but a DBNull ESTADOSINC or DELETED throws InvalidCastException
        /// instead of defaulting to 0 or false.
        /// </summary>
        public SageNetworkProveedorDTO(DataRow row) : this()
        {                        
            this.Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
            this.Proveed = Convert.ToString(row["PROVEED"]).TrimEnd();
            this.NetworkId = Convert.ToString(row["NETWORKID"]).TrimEnd();
            this.PricontId = Convert.ToString(row["PRICONTID"]).TrimEnd();
            this.ErpKey = Convert.ToString(row["ERPKEY"]).TrimEnd();
            this.EstadoSinc = Convert.ToInt32(row["ESTADOSINC"]);
            this.Deleted = Convert.ToBoolean(row["DELETED"]);
            // DBNull leaves FechaSinc null.
            this.FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);
        }               
    }
}
