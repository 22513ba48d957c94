/*
 * Entity mapping a CODIGO to a GRUPO and TIPODATO, with a REGBASE50 flag, plus the common GUID,
 * timestamp and VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tpdato_log
    {
        public string CODIGO { get; set; }
        public string GRUPO { get; set; }
        public string TIPODATO { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
        public bool REGBASE50 { get; set; }
    }
}
