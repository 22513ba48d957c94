/*
 * Entity holding SELENVIAR, SELRECIBIR, CARGAINI and PRIORIDAD for an IDCONF and IDTABREL pair.
 * These field names also appear on tabrel. It includes the common columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabrelconf
    {
        public int IDCONF { get; set; }
        public int IDTABREL { get; set; }
        public bool SELENVIAR { get; set; }
        public bool SELRECIBIR { get; set; }
        public bool CARGAINI { get; set; }
        public int PRIORIDAD { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
