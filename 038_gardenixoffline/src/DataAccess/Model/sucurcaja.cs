/*
 * Record with an int LINIA, SUCURSAL and CAJA strings, GUID_ID, CREATED/MODIFIED timestamps and a
 * VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class sucurcaja
    {
        public int LINIA { get; set; }

        public string SUCURSAL { get; set; }

        public string CAJA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public bool VISTA { get; set; }
    }
}
