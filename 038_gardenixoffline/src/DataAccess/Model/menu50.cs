/*
 * Entity for a menu50 row. It holds an integer ID and PARENT, name, screen, module, the NET and
 * VISTA flags, CONDICION and EXPRESION text, a CHECKSUM string, and the GUID and timestamps.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class menu50
    {
        public int ID { get; set; }
        /// <summary>
        /// A plain int with no navigation property, so any relation to another row's ID must be
        /// resolved by callers matching values.
        /// </summary>
        public int PARENT { get; set; }
        public string NOMBRE { get; set; }
        public string PANTALLA { get; set; }
        public string MODULO { get; set; }
        public bool NET { get; set; }
        public string CONDICION { get; set; }
        public bool VISTA { get; set; }
        public string EXPRESION { get; set; }
        public string CHECKSUM { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public int SMALLPROF { get; set; }
        public int SOLUCION { get; set; }
    }
}
