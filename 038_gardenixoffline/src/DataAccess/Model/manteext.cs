/*
 * Entity for a manteext row: an ID with PANTALLA, LIBRERIA and CLASE text, plus the common GUID,
 * CREATED, MODIFIED and VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class manteext
    {
        public int ID { get; set; }
        public string PANTALLA { get; set; }
        public string LIBRERIA { get; set; }
        public string CLASE { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
    }
}
