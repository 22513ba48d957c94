/*
 * Entity for a mante row. It holds PANTALLA, NOMBRE, MENU, LIBRERIA and CLASE text, eight boolean
 * flags, three GRAF text fields, the integers FINAL, SOLUCION and SMALLPROF, and the common GUID,
 * timestamp and VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class mante
    {
        public int ID { get; set; }
        public string PANTALLA { get; set; }
        public string NOMBRE { get; set; }
        public string MENU { get; set; }
        public string LIBRERIA { get; set; }
        public string CLASE { get; set; }
        /// <summary>
        /// Each of these flags is stored independently, and the entity enforces no combination
        /// among them.
        /// </summary>
        public bool TACTIL { get; set; }
        public bool LISTA { get; set; }
        public bool ZALLAVIA { get; set; }
        public bool MURANO { get; set; }
        public bool STANDALONE { get; set; }
        public bool TERMINDEP { get; set; }
        public string GRAFICA { get; set; }
        public string GRAF_COM { get; set; }
        public string GRAF_FIL { get; set; }
        public int FINAL { get; set; }
        public bool S50 { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
        /// <summary>
        /// SOLUCION and SMALLPROF also appear on menu50 with the same int type.
        /// </summary>
        public int SOLUCION { get; set; }
        public int SMALLPROF { get; set; }
    }
}
