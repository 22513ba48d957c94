/*
 * Record with an int ID, five string columns, a VISTA flag and the GUID_ID and timestamp fields;
 * the int ID reads 0 until it is set.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class equiv_filt
    {
        public int ID { get; set; }

        public string SECTORIAL { get; set; }

        public string BD { get; set; }

        public string TABLA { get; set; }

        public string FILTRO { get; set; }

        public string CAMPO { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
