/*
 * Carries a LINIA number, SUCURSAL and CAJA codes, a _NOMBRE text, the VISTA flag, and the GUID
 * and timestamp fields, all as settable properties.
 */
using System;

namespace gardenix.offline.DataAccess.Dto
{
    public class SucurcajaDto
    {
        public int LINIA { get; set; }
        public string SUCURSAL { get; set; }
        public string CAJA { get; set; }
        public string _NOMBRE { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public DateTime CREATED { get; set; }
        public DateTime MODIFIED { get; set; }
    }
}
