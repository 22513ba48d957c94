/*
 * Record close to delete but with a CLAVETAB column, int ORDEN and TIPO and a CHECKSUM string, and
 * with no FECHA or CLAVE; ORDEN and TIPO read 0 until assigned.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class deletenet
    {
        public string ID { get; set; }

        public string CLAVETAB { get; set; }

        public string DB { get; set; }

        public string TABLA { get; set; }

        public string EJERCICIO { get; set; }

        public int ORDEN { get; set; }

        public int TIPO { get; set; }

        public string SQL { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public bool VISTA { get; set; }

        public string CHECKSUM { get; set; }
    }
}
