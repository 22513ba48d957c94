/*
 * Entity pairing a SUCURSAL code with a LETRA value under a LINIA number, plus the GUID,
 * timestamps and VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class sucurlet
    {
        public int LINIA { get; set; }
        public string SUCURSAL { get; set; }
        public string LETRA { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
