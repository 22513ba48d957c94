/*
 * Smallest record here: one EMPRESA string, a VISTA flag, GUID_ID and the CREATED and MODIFIED
 * timestamps.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class empexclu
    {
        public string EMPRESA { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
