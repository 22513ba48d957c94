/*
 * Query response that extends RespuestaConsultaCobros with a numeric paging key, ClavePaginacion,
 * plus the flag that decides whether the key is serialized.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.PagosCobros.Consulta.Respuesta
{
    using CallaBex.SII.Domain.Entities.Respuesta;
    using System.Xml.Serialization;
    public class RespuestaConsultaPagosCobros : RespuestaConsultaCobros
    {
        private double _clavePaginacionField;
        private bool _clavePaginacionFieldSpecified;
        public double ClavePaginacion
        {
            get
            {
                return this._clavePaginacionField;
            }
            set
            {
                this._clavePaginacionField = value;
            }
        }
        /// <summary>
        /// Per the XmlSerializer Specified pattern, ClavePaginacion is written only while this is
        /// true. XmlIgnore hides the flag itself, and assigning ClavePaginacion leaves it
        /// untouched.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool ClavePaginacionSpecified
        {
            get
            {
                return this._clavePaginacionFieldSpecified;
            }
            set
            {
                this._clavePaginacionFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore 1591
