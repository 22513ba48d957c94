/*
 * Extends ConsultaInformacion, which supplies the Cabecera header, with one filter object of type
 * FiltroBienesInversion held in an ObjectContainer behind its interface.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using _Domain = CallaBex.SII.Domain.Entities.BienesInversion.Consulta;


namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta
{
    public class ConsultaBienesInversion : CallaBex.SII.Domain.Entities.Consulta.ConsultaInformacion, _Interface.IConsultaBienesInversion
    {
        public bool FiltroConsultaInstantiated { get; set; }

        public _Interface.IFiltroBienesInversion FiltroConsulta
        {
            // Any read, even one returning null, marks the filter as instantiated.
            get { FiltroConsultaInstantiated = true; return _filtroConsultaField.Instance; }
            // A null set clears the flag only when the container then reports null. A non-null set
            // keeps the flag's previous value.
            set { _filtroConsultaField.Instance = value; if (_filtroConsultaField.Instance == null) FiltroConsultaInstantiated = false; }
        }
        private readonly ObjectContainer<_Interface.IFiltroBienesInversion, FiltroBienesInversion> _filtroConsultaField = new ObjectContainer<_Interface.IFiltroBienesInversion, FiltroBienesInversion>();
    }
}
