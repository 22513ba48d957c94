/*
 * Carries the NIFPresentador, TimestampPresentacion and CSV values as three plain strings behind
 * IDatosPresentacion, each stored and returned unchanged. Respuesta and
 * RespuestaConsultaOperacionSeguro use it as the concrete type inside their DatosPresentacion
 * containers.
 */
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities
{
    public class DatosPresentacion : IDatosPresentacion
    {

        private string _nIfPresentadorField;

        /// <summary>
        /// The timestamp is a string rather than a date type, so any formatting or parsing is left
        /// to the code that fills or reads it.
        /// </summary>
        private string _timestampPresentacionField;

        private string _cSvField;

        public string NIFPresentador
        {
            get
            {
                return this._nIfPresentadorField;
            }
            set
            {
                this._nIfPresentadorField = value;
            }
        }

        public string TimestampPresentacion
        {
            get
            {
                return this._timestampPresentacionField;
            }
            set
            {
                this._timestampPresentacionField = value;
            }
        }

        public string CSV
        {
            get
            {
                return this._cSvField;
            }
            set
            {
                this._cSvField = value;
            }
        }
    }
}
