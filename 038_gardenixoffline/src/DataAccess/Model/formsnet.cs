/*
 * Record holding FORMVFP, FORMNET and PROPIEDAD strings and the bool flags EQUIVFP, ZALLAVIA,
 * MURANO, STANDALONE, S50 and VISTA, plus GUID_ID and timestamps; no logic.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class formsnet
    {
        public string FORMVFP { get; set; }

        public string FORMNET { get; set; }

        public bool EQUIVFP { get; set; }

        public string PROPIEDAD { get; set; }

        public bool ZALLAVIA { get; set; }

        public bool MURANO { get; set; }

        public bool STANDALONE { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public bool S50 { get; set; }

        public bool VISTA { get; set; }
    }
}
