/*
 * Entity for a variable row. It holds an ID, VARIABLE1 and TIPO text, and a VALOR tied to an
 * IDCONF, plus the common columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class variable
    {
        public int ID { get; set; }
        public string VARIABLE1 { get; set; }
        /// <summary>
        /// VALOR is stored as text whatever TIPO says, so callers must convert it themselves.
        /// </summary>
        public string VALOR { get; set; }
        public string TIPO { get; set; }
        public int IDCONF { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
