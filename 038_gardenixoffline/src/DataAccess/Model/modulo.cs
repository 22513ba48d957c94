/*
 * Entity for a modulo row: NOMBRE, DESCRIPCIO, FUNCION and EXE text, a VISTA flag, and GUID and
 * timestamps, with no integer key property.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class modulo
    {
        public string NOMBRE { get; set; }
        public string DESCRIPCIO { get; set; }
        public string FUNCION { get; set; }
        public bool VISTA { get; set; }
        public string EXE { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
