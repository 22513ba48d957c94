/*
 * Extends FacturaEmitidaDetalle with a Cobros value of enum type FacturaARType, stored in a plain
 * field. It is the detail type RespuestaConsultaFacturaEmitida holds as DatosFacturaEmitida.
 */
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using _Facturas = CallaBex.SII.Domain.Entities.Factura;
using _Enum = CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    public class FacturaEmitidaDetalleConCobros : FacturaEmitidaDetalle, _Interface.IFacturaEmitidaDetalleConCobros
    {
        private _Enum.FacturaARType _cobrosField;

        public _Enum.FacturaARType Cobros
        {
            get
            {
                return this._cobrosField;
            }
            set
            {
                this._cobrosField = value;
            }
        }
    }
}
