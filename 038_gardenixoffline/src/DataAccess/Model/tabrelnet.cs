/*
 * Entity for a tabrelnet row. It extends the table relation fields with control, accounting and
 * tax text columns, VISIORDEN and PRIORIDAD integers, a REGBASE50 flag, and the common GUID,
 * timestamp and VISTA columns. GrupoDto lists these rows as its Items.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class tabrelnet
    {
        public string CLAVE { get; set; }
        public string PRINCIPAL { get; set; }
        public string SECUNDARIA { get; set; }
        public string NOMBRE { get; set; }
        public bool VISIBLE { get; set; }
        /// <summary>
        /// Only a send condition is stored here; unlike tabrel, there is no receive condition or
        /// send/receive selection.
        /// </summary>
        public string CONDENV { get; set; }
        public string VISICOND { get; set; }
        public int IDGRUPO { get; set; }
        public int ID { get; set; }
        public string RELACION { get; set; }
        public string EMPRESA { get; set; }
        public int TIPOTABLA { get; set; }
        public bool VISICARGA { get; set; }
        public string CONDCTRL { get; set; }
        /// <summary>
        /// An int; nothing in the entity orders the rows by it.
        /// </summary>
        public int VISIORDEN { get; set; }
        public string TABLACTRL { get; set; }
        public string RELACTRL { get; set; }
        public string ASIENTOS { get; set; }
        public string OTRASIEN { get; set; }
        public string EMPRESECUN { get; set; }
        public string EOS { get; set; }
        public string IVAREPER { get; set; }
        public string IVASOPOR { get; set; }
        public string IVA_EXEN { get; set; }
        public string CONDSECUN { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public bool VISTA { get; set; }
        public int PRIORIDAD { get; set; }
        public bool REGBASE50 { get; set; }
        public string RETREPER { get; set; }
        public string RETSOPOR { get; set; }
        public string COMPRAS { get; set; }
    }
}
