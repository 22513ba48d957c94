/*
 * Holds only the Cabecera header, as a CabeceraConsultaSii inside an ObjectContainer.
 * ConsultaBienesInversion derives from it to add its filter.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Consulta;
using _Domain = CallaBex.SII.Domain.Entities.Consulta;

namespace CallaBex.SII.Domain.Entities.Consulta
{
    public class ConsultaInformacion : _Interface.IConsultaInformacion
    {
        public bool CabeceraInstantiated { get; set; }

        public _Interface.ICabeceraConsultaSii Cabecera
        {
            get { CabeceraInstantiated = true; return _cabeceraField.Instance; }
            // Reads always raise the flag; only a set after which the container yields null clears
            // it.
            set { _cabeceraField.Instance = value; if (_cabeceraField.Instance == null) CabeceraInstantiated = false; }
        }
        private readonly ObjectContainer<_Interface.ICabeceraConsultaSii, Consulta.CabeceraConsultaSii> _cabeceraField = new ObjectContainer<_Interface.ICabeceraConsultaSii, Consulta.CabeceraConsultaSii>();
    }
}
