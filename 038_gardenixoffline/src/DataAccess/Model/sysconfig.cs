/*
 * Entity for a sysconfig row. It holds BD, TABLA, CAMPO, CLAVE, CONDICION, SELECCION, EJER and
 * EMPRESA text and an integer POSI_LETRA, plus the GUID, timestamps and VISTA flag.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class sysconfig
    {
        public string BD { get; set; }
        public string CAMPO { get; set; }
        public string CLAVE { get; set; }
        public string CONDICION { get; set; }
        public string EJER { get; set; }
        public string EMPRESA { get; set; }
        /// <summary>
        /// An int; the entity places no bound on it.
        /// </summary>
        public int POSI_LETRA { get; set; }
        public string SELECCION { get; set; }
        public string TABLA { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
