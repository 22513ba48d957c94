/*
 * Query response that extends RespuestaConsulta with a list of RespuestaConsultaCobrosMetalico
 * records, serialized as RegistroRespuestaConsultaLRCobrosMetalico. The list sits in an
 * ObjectContainer typed by interface and concrete list class, and a flag records whether
 * RegistroRespuestaConsulta has been read since it was last nulled.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta
{
    public class RespuestaConsultaCobrosMetalicos :
        RespuestaConsulta,
        IRespuestaConsultaCobrosMetalicos
    {
        private readonly ObjectContainer<IRespuestaConsultaCobrosMetalicoList, RespuestaConsultaCobrosMetalicoList> _registroRespuestaConsultaCobrosMetalico = new ObjectContainer<IRespuestaConsultaCobrosMetalicoList, RespuestaConsultaCobrosMetalicoList>();

        public bool RegistroRespuestaConsultaInstantiated { get; set; }

        [XmlElement("RegistroRespuestaConsultaLRCobrosMetalico")]
        public IRespuestaConsultaCobrosMetalicoList RegistroRespuestaConsulta
        {
            get
            {
                // Reading sets the flag first, so any access counts, including one that only
                // checks whether the list has entries.
                RegistroRespuestaConsultaInstantiated = true;
                return _registroRespuestaConsultaCobrosMetalico.Instance;
            }

            set
            {
                _registroRespuestaConsultaCobrosMetalico.Instance = value;
                // Only a null Instance after the store resets the flag; storing a list leaves it
                // untouched.
                if (_registroRespuestaConsultaCobrosMetalico.Instance == null) RegistroRespuestaConsultaInstantiated = false;
            }
        }
    }
}
