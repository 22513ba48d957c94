/*
 * Entity for one multconf configuration. It holds the configuration's identity and name, FTP and
 * client settings, an integer connection type, folder and user text, notification emails and
 * flags, send and receive frequencies and hours, and the dates of the last send and receive.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class multconf
    {
        public int IDCONF { get; set; }
        public string NOMBRE { get; set; }
        public bool VISTA { get; set; }
        public string GUID_ID { get; set; }
        public System.DateTime CREATED { get; set; }
        public System.DateTime MODIFIED { get; set; }
        public string CFG_FTP { get; set; }
        public string CLIENTID { get; set; }
        public string CODIGO { get; set; }
        public int CONEXION { get; set; }
        public string EMAILNOTEN { get; set; }
        public string EMAILNOTRE { get; set; }
        /// <summary>
        /// These are int here but string in MultiConfDto, so moving values between the two needs
        /// explicit conversion.
        /// </summary>
        public int FREC_ENV { get; set; }
        public int FREC_REC { get; set; }
        public string HORA_ENV { get; set; }
        public string HORA_REC { get; set; }
        public bool NOTIFICAEN { get; set; }
        public bool NOTIFICARE { get; set; }
        public string ONEDRVFOLD { get; set; }
        public string ONEDRVUSER { get; set; }
        public bool REC_STOCK { get; set; }
        public string REFRESHTOKEN { get; set; }
        public string RESOURCEIDS { get; set; }
        public int TIPO { get; set; }
        /// <summary>
        /// Null when no date is stored.
        /// </summary>
        public Nullable<System.DateTime> ULTFECENV { get; set; }
        public Nullable<System.DateTime> ULTFECREC { get; set; }
    }
}
