/*
 * Record with two string columns, a long run of int columns, several bool flags, a nullable VISTA
 * and the GUID_ID, CREATED and MODIFIED fields; it has no logic of its own.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class cabezera
    {
        public string NUMERO { get; set; }

        public string DESCRIPCIO { get; set; }

        /// <summary>
        /// Every int column reads 0 until set, so a freshly built object cannot tell an unset
        /// column from one that holds 0.
        /// </summary>
        public int ACTIVITAT { get; set; }

        public int AGENCIA { get; set; }

        public int ALMACEN { get; set; }

        public int ARTICLE { get; set; }

        public int ASIENTO { get; set; }

        public int BANC { get; set; }

        public int CLIENT { get; set; }

        public int CODPOS { get; set; }

        public int CODIGO { get; set; }

        public int CUENTA { get; set; }

        public int CUENTAS { get; set; }

        public int FAMILIA { get; set; }

        public int FPAG { get; set; }

        public int MAGATZEM { get; set; }

        public int MARCA { get; set; }

        public int PERIODE { get; set; }

        public int PROVEEDOR { get; set; }

        public int RUTA { get; set; }

        public int VENEDOR { get; set; }

        public int SERIE { get; set; }

        public bool IVA1 { get; set; }

        public bool IVA2 { get; set; }

        public bool DATA { get; set; }

        public bool NUMEROS { get; set; }

        public int RESTA { get; set; }

        /// <summary>
        /// Here VISTA is bool? rather than bool, so null is a third state apart from false, and
        /// code reading it must handle the null case.
        /// </summary>
        public bool? VISTA { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
