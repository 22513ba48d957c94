/*
 * Record holding TABLA and CLAVE strings, an int NUMERO that reads 0 until set, two further string
 * columns, a VISTA flag and the GUID_ID and timestamp fields.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class contador
    {
        public string TABLA { get; set; }

        public string CLAVE { get; set; }

        public int NUMERO { get; set; }

        public string DOCUMENTO { get; set; }

        public string EXPRESION { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public bool VISTA { get; set; }
    }
}
