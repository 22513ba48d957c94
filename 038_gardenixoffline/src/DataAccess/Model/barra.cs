/*
 * Carries one record's fields as settable auto-properties with no logic: an int CODIGO, a run of
 * string columns, several bool flags, a string GUID_ID and the CREATED and MODIFIED timestamps.
 */
using System;

namespace gardenix.offline.DataAccess.Model
{
    public class barra
    {
        /// <summary>
        /// CODIGO is a value type, so it reads 0 until assigned, while every string property starts
        /// out as null.
        /// </summary>
        public int CODIGO { get; set; }

        public string MODULO { get; set; }

        public string TIPO { get; set; }

        public string MENU { get; set; }

        public string OPCION { get; set; }

        public string SUBMENU { get; set; }

        public string TEXTO { get; set; }

        public string ACCION { get; set; }

        public string PARAM { get; set; }

        public string FUENTE { get; set; }

        public string TAMANO { get; set; }

        public string ESTILO { get; set; }

        public string TECLA { get; set; }

        public string TEXTOTECLA { get; set; }

        public string AFTER { get; set; }

        public string BEFORE { get; set; }

        public string MENSAJE { get; set; }

        public string DESACTIVAR { get; set; }

        public string COLOR { get; set; }

        /// <summary>
        /// MARCA, DEFINE, COMUN, VISTA and TORBETRO are the only non-string columns besides CODIGO and
        /// the dates.
        /// </summary>
        public bool MARCA { get; set; }

        public string CONDICION { get; set; }

        public string PROGRAMA { get; set; }

        public bool DEFINE { get; set; }

        public bool COMUN { get; set; }

        public bool VISTA { get; set; }

        public bool TORBETRO { get; set; }

        public string GUID_ID { get; set; }

        /// <summary>
        /// CREATED and MODIFIED are non-nullable DateTime, so an object built without setting them
        /// carries DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CREATED { get; set; }

        public DateTime MODIFIED { get; set; }
    }
}
