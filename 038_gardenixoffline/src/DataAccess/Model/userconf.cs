/*
 * Entity storing a boolean VALOR for a USUARIO and IDCONF pair, plus the GUID, timestamps and
 * VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class userconf
    {
        public string USUARIO { get; set; }
        public int IDCONF { get; set; }
        public bool VALOR { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
