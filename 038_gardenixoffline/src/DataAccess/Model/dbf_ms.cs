/*
 * Record of four string columns plus VISTA, GUID_ID and CREATED/MODIFIED timestamps; purely data,
 * with no methods.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class dbf_ms
    {
        public string TABLA { get; set; }

        public string DEFINICION { get; set; }

        public string GRUPO { get; set; }

        public bool VISTA { get; set; }

        public string BASE_DATO { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
