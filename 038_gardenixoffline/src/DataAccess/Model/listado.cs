/*
 * Record with int ID, TIPO, FINAL, SELIVA, SOLUCION and SMALLPROF, several string columns, a run
 * of bool flags and the GUID_ID and timestamp fields; it carries no behaviour.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class listado
    {
        public int ID { get; set; }

        public string PANTALLA { get; set; }

        public string NOMBRE { get; set; }

        public string FORM { get; set; }

        public string CLASE { get; set; }

        public string ADICIONAL { get; set; }

        public int TIPO { get; set; }

        public int FINAL { get; set; }

        public bool ZALLAVIA { get; set; }

        public bool MURANO { get; set; }

        public bool STANDALONE { get; set; }

        public bool S50 { get; set; }

        public int SELIVA { get; set; }

        public bool AD_S50_NET { get; set; }

        public bool PERS { get; set; }

        public string PERSMODULO { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public string CONDICION { get; set; }

        /// <summary>
        /// CLASEPADRE, CHECKSUM and FIRMA are plain strings, and nothing in this class computes or
        /// checks them, so whoever fills the object must supply matching values.
        /// </summary>
        public string CLASEPADRE { get; set; }

        public string CHECKSUM { get; set; }

        public string FIRMA { get; set; }

        public bool TAREA { get; set; }

        public bool MULTIEJER { get; set; }

        public bool VISTA { get; set; }

        public int SOLUCION { get; set; }

        public int SMALLPROF { get; set; }

        public string UPDATE { get; set; }
    }
}
