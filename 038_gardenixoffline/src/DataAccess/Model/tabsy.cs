/*
 * Entity pairing a BASEDATOS name with a TABLA name, plus the GUID, timestamps and VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabsy
    {
        public string BASEDATOS { get; set; }
        public string TABLA { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
