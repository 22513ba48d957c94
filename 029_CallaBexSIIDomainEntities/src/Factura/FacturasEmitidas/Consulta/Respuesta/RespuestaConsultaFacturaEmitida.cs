/*
 * Pairs an invoice id with its detail including Cobros, presentation data, invoice state and
 * DatosDescuadreContraparte data. Each of the five members is an ObjectContainer exposed through
 * its interface, with a flag that every read sets to true and that a set clears only when the
 * container reads back null. Because reads flip the flags, code that merely inspects a member, for
 * instance to test it for null, also marks it instantiated, so check the flag first if its current
 * value matters. It derives from no entity base and is the element type of
 * RespuestaConsultaFacturaEmitidaList.
 */
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;
using _Entities = CallaBex.SII.Interfaces.Entities;
using _Facturas = CallaBex.SII.Domain.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    public class RespuestaConsultaFacturaEmitida
        : _Interface.IRespuestaConsultaFacturaEmitida
    {
        public bool IDFacturaInstantiated { get; set;}

        /// <summary>
        /// Backed by _iDFacturaEmitidaField, whose name differs from the property's. The concrete
        /// type is the shared Factura IDFactura.
        /// </summary>
        public _Factura.IIDFactura IDFactura
        {
            get { IDFacturaInstantiated = true; return _iDFacturaEmitidaField.Instance; }
            set { _iDFacturaEmitidaField.Instance = value; if(_iDFacturaEmitidaField.Instance == null) IDFacturaInstantiated = false; }
        }

        public bool DatosFacturaEmitidaInstantiated { get; set; }

        /// <summary>
        /// Typed as the ConCobros detail, so what is stored here carries Cobros in addition to the
        /// FacturaEmitidaDetalle members.
        /// </summary>
        public _Factura.FacturasEmitidas.Consulta.Respuesta.IFacturaEmitidaDetalleConCobros DatosFacturaEmitida
        {
            get { DatosFacturaEmitidaInstantiated = true; return _datosFacturaEmitidaField.Instance; }
            set { _datosFacturaEmitidaField.Instance = value; if (_datosFacturaEmitidaField.Instance == null) DatosFacturaEmitidaInstantiated = false; }
        }

        public bool DatosPresentacionInstantiated { get; set; }

        public _Entities.IDatosPresentacion DatosPresentacion
        {
            get { DatosPresentacionInstantiated = true; return _datosPresentacionField.Instance; }
            set { _datosPresentacionField.Instance = value; if (_datosPresentacionField.Instance == null) DatosPresentacionInstantiated = false; }
        }

        public bool EstadoFacturaInstantiated { get; set; }

        public _Factura.IEstadoFactura EstadoFactura
        {
            get { EstadoFacturaInstantiated = true; return _estadoFacturaField.Instance; }
            set { _estadoFacturaField.Instance = value; if (_estadoFacturaField.Instance == null) EstadoFacturaInstantiated = false; }
        }

        public bool DatosDescuadreContraparteInstantiated { get; set; }

        public _Entities.Factura.IDatosDescuadreContraparte DatosDescuadreContraparte
        {
            get { DatosDescuadreContraparteInstantiated = true; return _datosDescuadreContraparte.Instance; }
            // The setter tests the container, not the value, before clearing
            // DatosDescuadreContraparteInstantiated. Its backing field is named
            // _datosDescuadreContraparte, without the Field suffix.
            set { _datosDescuadreContraparte.Instance = value; if(_datosDescuadreContraparte.Instance == null) DatosDescuadreContraparteInstantiated = false; }
        }

        private readonly ObjectContainer<_Factura.IIDFactura, _Facturas.IDFactura> _iDFacturaEmitidaField = new ObjectContainer<_Factura.IIDFactura, _Facturas.IDFactura>();
        private readonly ObjectContainer<_Factura.FacturasEmitidas.Consulta.Respuesta.IFacturaEmitidaDetalleConCobros, FacturaEmitidaDetalleConCobros> _datosFacturaEmitidaField = new ObjectContainer<_Factura.FacturasEmitidas.Consulta.Respuesta.IFacturaEmitidaDetalleConCobros, FacturaEmitidaDetalleConCobros>();
        private readonly ObjectContainer<_Entities.IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<_Entities.IDatosPresentacion, DatosPresentacion>();
        private readonly ObjectContainer<_Factura.IEstadoFactura, EstadoFactura> _estadoFacturaField = new ObjectContainer<_Factura.IEstadoFactura, EstadoFactura>();
        private readonly ObjectContainer<_Entities.Factura.IDatosDescuadreContraparte, DatosDescuadreContraparte> _datosDescuadreContraparte = new ObjectContainer<_Entities.Factura.IDatosDescuadreContraparte, DatosDescuadreContraparte>();
    }
}
