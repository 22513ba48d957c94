/*
 * Entity holding an ULTFECENV date for an ID, plus the common columns. Unlike on sucursale, this
 * date is not nullable.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabnetfec
    {
        public int ID { get; set; }
        public System.DateTime ULTFECENV { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
    }
}
