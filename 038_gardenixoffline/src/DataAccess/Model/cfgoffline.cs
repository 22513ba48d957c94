/*
 * Record mixing int, bool and string columns with a nullable VISTA flag, a nullable DATAWS date
 * and the GUID_ID and timestamp fields; no logic.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class cfgoffline
    {
        public int REF_SYNCRO { get; set; }

        public int REF_IMPORT { get; set; }

        public bool DELPETIOK { get; set; }

        public bool? VISTA { get; set; }

        public bool SINCONEX { get; set; }

        public bool DESACAUTO { get; set; }

        public string TERMWS { get; set; }

        /// <summary>
        /// DATAWS is DateTime?, so when unset it is null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? DATAWS { get; set; }

        public bool FILDATCON { get; set; }

        public string DIRECCION { get; set; }

        public string USUARIO { get; set; }

        public string CONTRASENA { get; set; }

        public string SERVIDOR { get; set; }

        public string PUERTO { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
