/*
 * Query response that extends RespuestaConsulta with a list of RespuestaConsultaOperacionesSeguro
 * records, serialized as RegistroRespuestaConsultaLROperacionesSeguro. The list lives in an
 * ObjectContainer over RespuestaConsultaOperacionesSeguroList, and a flag records whether
 * RegistroRespuestaConsulta has been read since it was last set to null.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta
{
    public class RespuestaConsultaOperacionesSeguros :
        RespuestaConsulta,
        IRespuestaConsultaOperacionesSeguros
    {
        private readonly ObjectContainer<IRespuestaConsultaOperacionesSeguroList, RespuestaConsultaOperacionesSeguroList> _registroRespuestaConsultaOperacionesSeguro = new ObjectContainer<IRespuestaConsultaOperacionesSeguroList, RespuestaConsultaOperacionesSeguroList>();

        public bool RegistroRespuestaConsultaInstantiated { get; set; }

        [XmlElement("RegistroRespuestaConsultaLROperacionesSeguro")]
        public IRespuestaConsultaOperacionesSeguroList RegistroRespuestaConsulta
        {
            get
            {
                // The flag is set before the list is returned, so every access counts as a read,
                // including one that only checks whether records exist.
                RegistroRespuestaConsultaInstantiated = true;
                return _registroRespuestaConsultaOperacionesSeguro.Instance;
            }

            set
            {
                _registroRespuestaConsultaOperacionesSeguro.Instance = value;
                // Only a null Instance after the store resets the flag; assigning a list leaves it
                // as it was.
                if (_registroRespuestaConsultaOperacionesSeguro.Instance == null) RegistroRespuestaConsultaInstantiated = false;
            }
        }
    }
}
