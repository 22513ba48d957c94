/*
 * Plain record of four string columns, a VISTA flag, a GUID_ID string and the CREATED and MODIFIED
 * timestamps, with no behaviour.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class borrarhist
    {
        public string EJERCICIO { get; set; }

        public string DB { get; set; }

        public string TABLA { get; set; }

        public string CLAVE { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
