/*
 * Record whose CODIGO is a string, made up mostly of string columns, with a LAPRIMERA flag, a
 * decimal COEFICIENT, VISTA and the GUID_ID and timestamp fields.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class informe
    {
        public string CODIGO { get; set; }

        public string ARXIVO { get; set; }

        public string NOMBRE { get; set; }

        public bool LAPRIMERA { get; set; }

        /// <summary>
        /// COEFICIENT is decimal rather than double, so it keeps exact base-ten digits; left unset
        /// it reads 0.
        /// </summary>
        public decimal COEFICIENT { get; set; }

        public string CONFIG { get; set; }

        public string NUMEROS { get; set; }

        public string CONDICIONE { get; set; }

        public string FORMULARIO { get; set; }

        public string CAPTION { get; set; }

        public string EXPORTAR { get; set; }

        public bool VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
