using System;

namespace gardenix.offline.DataAccess.Model
{
    /// <summary>
    /// Record with int ID, string NOMBRE and OBSERVA, separate VISTA and VISIBLE flags, the
    /// VISICARGA/VISICOND pair, three int ORDEN columns and a REGBASE50 flag, all as plain
    /// auto-properties.
    /// </summary>
    public class grupos
    {
        public int ID { get; set; }

        public string NOMBRE { get; set; }

        public string OBSERVA { get; set; }

        public bool VISTA { get; set; }

        public bool VISIBLE { get; set; }

        public string GUID_ID { get; set; }

        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }

        public bool VISICARGA { get; set; }

        public string VISICOND { get; set; }

        public int ORDENINI { get; set; }

        public int ORDENGEN { get; set; }

        public int ORDENADD { get; set; }

        public bool REGBASE50 { get; set; }
    }
}
