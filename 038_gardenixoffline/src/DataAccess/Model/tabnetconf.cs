/*
 * Entity holding send and receive selection flags for a table relation within one configuration
 * and CODIGO. It is identified by the CODIGO, IDCONF and IDTABREL values together with the common
 * columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabnetconf
    {
        public string CODIGO { get; set; }
        public int IDCONF { get; set; }
        public int IDTABREL { get; set; }
        public bool SELENVIAR { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool SELRECIBIR { get; set; }
    }
}
