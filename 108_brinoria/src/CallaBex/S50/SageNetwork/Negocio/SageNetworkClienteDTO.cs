/*
 * Carries one SN_CLIENTE row, with each column copied into a property by the DataRow constructor.
 */
using System;
using System.Data;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkClienteDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Cliente { get; set; } = string.Empty;
        
        public string NetworkId { get; set; } = string.Empty;
        public string PricontId { get; set; } = string.Empty;
        public string ErpKey { get; set; } = string.Empty;
        public int EstadoSinc { get; set; }
        public Boolean Deleted { get; set; }
        /// <summary>
        /// Defaults to true when built empty; the row constructor overwrites it from AVISAR.
        /// </summary>
        public Boolean Avisar { get; set; } = true;
        public DateTime? FechaSinc { get; set; }

        public SageNetworkClienteDTO()
        {
        }

        /// <summary>
        /// Constructor del Objeto SageNetworkClienteDTO
        /// </summary>
        /// <param name="row">Fila de una tabla</param>
        public SageNetworkClienteDTO(DataRow row)
            : this()
        {
            // TrimEnd drops trailing padding from the text columns. A DBNull text column becomes
            // an empty string.
            Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
            Cliente = Convert.ToString(row["CLIENTE"]).TrimEnd();
            NetworkId = Convert.ToString(row["NETWORKID"]).TrimEnd();
            PricontId = Convert.ToString(row["PRICONTID"]).TrimEnd();
            ErpKey = Convert.ToString(row["ERPKEY"]).TrimEnd();
            // ESTADOSINC, DELETED and AVISAR are converted without a null check, so a DBNull there
            // makes Convert throw.
            EstadoSinc = Convert.ToInt32(row["ESTADOSINC"]);
            Deleted = Convert.ToBoolean(row["DELETED"]);
            // Only FECHASINC may be null; DBNull maps to a null date.
            FechaSinc = Convert.IsDBNull(row["FECHASINC"]) ? null : Convert.ToDateTime(row["FECHASINC"]);
            Avisar = Convert.ToBoolean(row["AVISAR"]);
        }
    }
}
