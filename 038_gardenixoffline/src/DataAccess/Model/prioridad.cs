/*
 * Entity holding the PRIO_DATOS and CTRL_DATOS integers for an IDTABREL, plus the common GUID,
 * CREATED, MODIFIED and VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class prioridad
    {
        public int IDTABREL { get; set; }
        public int PRIO_DATOS { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
        public int CTRL_DATOS { get; set; }
    }
}
