/*
 * Entity storing an integer NIVEL for a FORMUL value, plus the GUID, timestamps and VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class termind
    {
        public string FORMUL { get; set; }
        public int NIVEL { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
