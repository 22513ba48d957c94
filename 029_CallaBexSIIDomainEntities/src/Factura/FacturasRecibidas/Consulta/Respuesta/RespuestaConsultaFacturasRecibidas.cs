/*
 * Wraps a query reply for received invoices. RespuestaConsulta supplies the shared reply data, and
 * this class adds one RespuestaConsultaFacturaRecibidaList, kept in an ObjectContainer with an
 * Instantiated flag.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Domain.Entities.Respuesta;
using System.Xml.Serialization;


namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <remarks/>
    public class RespuestaConsultaFacturasRecibidas : RespuestaConsulta, IRespuestaConsultaFacturasRecibidas
    {
        #region ordered members
        private readonly ObjectContainer<IRespuestaConsultaFacturaRecibidaList, RespuestaConsultaFacturaRecibidaList> _respuestaConsultaLrFacturasRecibidasField = new ObjectContainer<IRespuestaConsultaFacturaRecibidaList, RespuestaConsultaFacturaRecibidaList>();
        #endregion
        /// <remarks/>
        public bool RespuestaConsultaLrFacturasRecibidasInstantiated { get; set; }
        /// <summary>
        /// XmlElementAttribute is the full name of XmlElement; it fixes the element name to
        /// RespuestaConsultaLrFacturasRecibidas, which matches the property name here.
        /// </summary>
        [XmlElementAttribute("RespuestaConsultaLrFacturasRecibidas")]
        public IRespuestaConsultaFacturaRecibidaList RespuestaConsultaLrFacturasRecibidas
        {
            get
            {
                // Any read, including one by a serializer, sets the flag; only a set that leaves
                // the container null clears it.
                RespuestaConsultaLrFacturasRecibidasInstantiated = true;
                return _respuestaConsultaLrFacturasRecibidasField.Instance;
            }
            set
            {
                _respuestaConsultaLrFacturasRecibidasField.Instance = value;
                if (_respuestaConsultaLrFacturasRecibidasField.Instance == null) RespuestaConsultaLrFacturasRecibidasInstantiated = false;
            }
        }
    }
}
