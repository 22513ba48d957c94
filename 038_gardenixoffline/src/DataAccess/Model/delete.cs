/*
 * Record whose ID is a string, not an int, alongside string columns, a nullable FECHA date, a
 * VISTA flag and the GUID_ID and timestamp fields.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class delete
    {
        public string ID { get; set; }

        public string DB { get; set; }

        public string TABLA { get; set; }

        public string EJERCICIO { get; set; }

        public string CLAVE { get; set; }

        public string SQL { get; set; }

        public DateTime? FECHA { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
