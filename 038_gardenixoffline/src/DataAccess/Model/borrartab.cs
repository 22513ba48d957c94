/*
 * Same shape as borrarhist without EJERCICIO and CLAVE: two strings, a flag, GUID_ID and two
 * timestamps.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class borrartab
    {
        public string DB { get; set; }

        public string TABLA { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
