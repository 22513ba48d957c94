/*
 * Record with int ID and TIPO, string columns and a VISTA flag; FECHA is non-nullable here, so an
 * unset FECHA reads DateTime.MinValue just like CREATED and MODIFIED.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class imagene
    {
        public int ID { get; set; }

        public string NOMBRE { get; set; }

        public string CONTROL { get; set; }

        public bool VISTA { get; set; }

        public string RUTA { get; set; }

        public int TIPO { get; set; }

        public DateTime FECHA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public string SUCURSAL { get; set; }
    }
}
