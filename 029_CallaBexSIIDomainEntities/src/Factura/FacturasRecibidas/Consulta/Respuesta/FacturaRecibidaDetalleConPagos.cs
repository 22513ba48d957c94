/*
 * Extends FacturaRecibidaDetalle with a Pagos value of FacturaARType;
 * RespuestaConsultaFacturaRecibida uses it as the type behind DatosFacturaRecibida.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    public class FacturaRecibidaDetalleConPagos : FacturaRecibidaDetalle, IFacturaRecibidaDetalleConPagos
    {
        /// <summary>
        /// Plain field, with no Instantiated flag or container, unlike the inherited parts.
        /// </summary>
        private FacturaARType _pagosField;

        /// <remarks/>
        public FacturaARType Pagos
        {
            get
            {
                return _pagosField;
            }
            set
            {
                _pagosField = value;
            }
        }
    }
}
