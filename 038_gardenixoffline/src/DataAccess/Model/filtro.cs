/*
 * Record with int ID and PESO, string columns that include TXTCODLABE and TXTCODLABEL as two
 * separate properties, a VISTA flag and the GUID_ID and timestamps.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class filtro
    {
        public int ID { get; set; }

        public string NOMBRE { get; set; }

        public int PESO { get; set; }

        public string LIBRERIA { get; set; }

        public string CLASE { get; set; }

        public bool VISTA { get; set; }

        public string TXTCODLABE { get; set; }

        public string TXTCODLABEL { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
