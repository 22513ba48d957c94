/*
 * Record of string columns, the PRINCIPAL and VISTA flags, and the GUID_ID, CREATED and MODIFIED
 * fields that the other model classes also carry; no behaviour.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class config
    {
        public string CLAVE { get; set; }

        public bool PRINCIPAL { get; set; }

        public string DB { get; set; }

        public string FICHERO { get; set; }

        public string NOMBRE { get; set; }

        public string PROGRAMA { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
