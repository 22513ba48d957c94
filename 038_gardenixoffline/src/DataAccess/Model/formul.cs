/*
 * Record of a FORMUL1 string, int NIVEL and ID, a CHECKSUM string, a VISTA flag and the GUID_ID
 * and timestamp fields.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class formul
    {
        public string FORMUL1 { get; set; }

        public int NIVEL { get; set; }

        public bool VISTA { get; set; }

        public int ID { get; set; }

        public string CHECKSUM { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
