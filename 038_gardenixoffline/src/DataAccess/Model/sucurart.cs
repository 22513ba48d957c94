/*
 * Entity pairing a SUCURSAL code with an ARTICULO code under a LINIA number, plus the GUID,
 * timestamps and VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class sucurart
    {
        public string SUCURSAL { get; set; }
        public string ARTICULO { get; set; }
        public int LINIA { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
