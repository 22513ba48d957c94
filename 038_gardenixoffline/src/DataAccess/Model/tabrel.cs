/*
 * Entity for a table relation row. It holds key, principal and secondary names, send and receive
 * flags with their conditions, visibility settings, PRIORIDAD, CARGAINI, a group id, RELACION,
 * EMPRESA, TIPOTABLA, and the common GUID, timestamp and VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabrel
    {
        public string CLAVE { get; set; }
        public string PRINCIPAL { get; set; }
        public string SECUNDARIA { get; set; }
        public string NOMBRE { get; set; }
        public bool SELENVIAR { get; set; }
        public bool SELRECIBIR { get; set; }
        public string BEFSEND { get; set; }
        public bool VISIBLE { get; set; }
        /// <summary>
        /// A plain int; the text form of a priority seen in the display DTOs is not stored here.
        /// </summary>
        public int PRIORIDAD { get; set; }
        public string NOMPRIN { get; set; }
        public string NOMSECUN { get; set; }
        public string CONDENV { get; set; }
        public string CONDREC { get; set; }
        public bool CARGAINI { get; set; }
        public string VISICOND { get; set; }
        /// <summary>
        /// A plain int referring to a group by value; there is no navigation property to grupos.
        /// </summary>
        public int IDGRUPO { get; set; }
        public int ID { get; set; }
        public string RELACION { get; set; }
        public string EMPRESA { get; set; }
        public int TIPOTABLA { get; set; }
        public bool VISTA { get; set; }
        public bool VISICARGA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
    }
}
