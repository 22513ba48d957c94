/*
 * Entity for a sucursale row. It holds CODIGO, NOMBRE, SERIE and LICENCIA text, the ACTIVA,
 * DELDOCS, ENV_FOTO and DELMANTES flags, last-send, last-receive and CARGAINI dates, and the
 * common columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class sucursale
    {
        public string CODIGO { get; set; }
        public string NOMBRE { get; set; }
        /// <summary>
        /// These dates are nullable, so null means no date is stored. The non-nullable CREATED and
        /// MODIFIED always hold a value.
        /// </summary>
        public Nullable<System.DateTime> ULTFECENV { get; set; }
        public Nullable<System.DateTime> ULTFECREC { get; set; }
        public string SERIE { get; set; }
        public bool VISTA { get; set; }
        public string LICENCIA { get; set; }
        public bool ACTIVA { get; set; }
        public bool DELDOCS { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool ENV_FOTO { get; set; }
        public Nullable<System.DateTime> CARGAINI { get; set; }
        public bool DELMANTES { get; set; }
    }
}
