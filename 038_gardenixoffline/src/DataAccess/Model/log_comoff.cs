/*
 * Entity for one communication log row. It holds FECHA, the log id, TIPOCOM, user, data type, an
 * integer RESULTADO, branch, detail and multconf reference, plus the GUID, CREATED, MODIFIED and
 * VISTA columns.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class log_comoff
    {
        public System.DateTime FECHA { get; set; }
        public string IDLOG { get; set; }
        public int TIPOCOM { get; set; }
        public string USUARIO { get; set; }
        public string TIPODATO { get; set; }
        /// <summary>
        /// Stored as an int; the entity attaches no meaning to its values.
        /// </summary>
        public int RESULTADO { get; set; }
        public string SUCURSAL { get; set; }
        public string DETALLE { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
        public string MULTCONF { get; set; }
    }
}
