/*
 * Extends RespuestaConsulta with RespuestaConsultaLrFacturasEmitidas, the list of per-invoice
 * results, held as a RespuestaConsultaFacturaEmitidaList in an ObjectContainer.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    public class RespuestaConsultaFacturasEmitidas
        : CallaBex.SII.Domain.Entities.Respuesta.RespuestaConsulta, _Interface.IRespuestaConsultaFacturasEmitidas
    {
        public bool RespuestaConsultaLrFacturasEmitidasInstantiated { get; set; }

        /// <summary>
        /// XmlSerializer uses RespuestaConsultaLrFacturasEmitidas as this member's element name.
        /// </summary>
        [XmlElement("RespuestaConsultaLrFacturasEmitidas")]
        public _Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturaEmitidaList RespuestaConsultaLrFacturasEmitidas
        {
            // Reading the list marks it instantiated even when it is null or empty.
            get { RespuestaConsultaLrFacturasEmitidasInstantiated = true; return _respuestaConsultaLrFacturasEmitidasField.Instance; }
            // A non-null assignment keeps the previous flag value.
            set { _respuestaConsultaLrFacturasEmitidasField.Instance = value; if (_respuestaConsultaLrFacturasEmitidasField.Instance == null) RespuestaConsultaLrFacturasEmitidasInstantiated = false; }
        }
        private readonly ObjectContainer<_Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturaEmitidaList, RespuestaConsultaFacturaEmitidaList> _respuestaConsultaLrFacturasEmitidasField = new ObjectContainer<_Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturaEmitidaList, RespuestaConsultaFacturaEmitidaList>();
    }
}
