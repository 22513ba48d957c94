/*
 * Represents one received invoice returned by a query, grouping six parts: IDFactura,
 * DatosFacturaRecibida, DatosPresentacion, EstadoFactura, DatosDescuadreContraparte and
 * EntidadSucedida. It has no base class. Each part sits in its own ObjectContainer and is exposed
 * through an interface with a matching Instantiated flag. Reading any part sets its flag to true,
 * and an assignment that leaves the container null sets it to false, so the flags record which
 * parts were read.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <remarks/>    
    public class RespuestaConsultaFacturaRecibida : IRespuestaConsultaFacturaRecibida
    {
        #region ordered members
        private readonly ObjectContainer<IDatosDescuadreContraparte, DatosDescuadreContraparte> _datosDescuadreContraparte = new ObjectContainer<IDatosDescuadreContraparte, DatosDescuadreContraparte>();

        /// <summary>
        /// Holds the ConPagos subtype, so DatosFacturaRecibida carries the received-invoice detail
        /// plus Pagos.
        /// </summary>
        private readonly ObjectContainer<IFacturaRecibidaDetalleConPagos, FacturaRecibidaDetalleConPagos> _datosFacturaRecibidaDetalleConPagosField = new ObjectContainer<IFacturaRecibidaDetalleConPagos, FacturaRecibidaDetalleConPagos>();
        private readonly ObjectContainer<IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<IDatosPresentacion, DatosPresentacion>();
        private readonly ObjectContainer<IEstadoFactura, EstadoFactura> _estadoFacturaField = new ObjectContainer<IEstadoFactura, EstadoFactura>();
        /// <summary>
        /// Same IDFactura type that FiltroFacturasRecibidas uses for ClavePaginacion.
        /// </summary>
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaField = new ObjectContainer<IIDFactura, IDFactura>();
        /// <summary>
        /// EntidadSucedida reuses PersonaFisicaJuridica, the type FacturaRecibidaDetalle uses for
        /// Contraparte and for its own EntidadSucedida.
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        #endregion
        
        /// <remarks/>
        public bool IDFacturaInstantiated { get; set; }
        public IIDFactura IDFactura
        {
            get
            {
                // The flag is set before Instance is read, so it becomes true even when the
                // container returns null.
                IDFacturaInstantiated = true;
                return _iDFacturaField.Instance;
            }
            set
            {
                _iDFacturaField.Instance = value;
                // Testing the container rather than value means the flag follows whatever the
                // container reports after assignment; assigning a non-null value never sets it
                // true.
                if (_iDFacturaField.Instance == null) IDFacturaInstantiated = false;
            }
        }

        /// <remarks/>
        public bool DatosFacturaRecibidaInstantiated { get; set; }
        public IFacturaRecibidaDetalleConPagos DatosFacturaRecibida
        {
            get
            {
                // DatosFacturaRecibida maps to the differently named
                // _datosFacturaRecibidaDetalleConPagosField, so keep the two paired when renaming.
                DatosFacturaRecibidaInstantiated = true;
                return _datosFacturaRecibidaDetalleConPagosField.Instance;
            }
            set
            {
                _datosFacturaRecibidaDetalleConPagosField.Instance = value;
                if (_datosFacturaRecibidaDetalleConPagosField.Instance == null) DatosFacturaRecibidaInstantiated = false;
            }
        }

        /// <remarks/>
        public bool DatosPresentacionInstantiated { get; set; }
        public IDatosPresentacion DatosPresentacion
        {
            get
            {
                // Like the other getters, any serializer pass over this object sets
                // DatosPresentacionInstantiated to true.
                DatosPresentacionInstantiated = true;
                return _datosPresentacionField.Instance;
            }
            set
            {
                _datosPresentacionField.Instance = value;
                if (_datosPresentacionField.Instance == null) DatosPresentacionInstantiated = false;
            }
        }

        /// <remarks/>
        public bool EstadoFacturaInstantiated { get; set; }
        public IEstadoFactura EstadoFactura
        {
            get
            {
                EstadoFacturaInstantiated = true;
                return _estadoFacturaField.Instance;
            }
            set
            {
                _estadoFacturaField.Instance = value;
                if (_estadoFacturaField.Instance == null) EstadoFacturaInstantiated = false;
            }
        }

        /// <remarks/>
        public bool DatosDescuadreContraparteInstantiated { get; set; }
        public IDatosDescuadreContraparte DatosDescuadreContraparte
        {
            get
            {
                DatosDescuadreContraparteInstantiated = true;
                // Uses the _datosDescuadreContraparte container, whose name has no Field suffix
                // and which is declared first in the region.
                return _datosDescuadreContraparte.Instance;
            }
            set
            {
                _datosDescuadreContraparte.Instance = value;
                if (_datosDescuadreContraparte.Instance == null) DatosDescuadreContraparteInstantiated = false;
            }
        }

        /// <remarks/>
        public bool EntidadSucedidaInstantiated { get; set; }
        public IPersonaFisicaJuridica EntidadSucedida
        {
            get
            {
                EntidadSucedidaInstantiated = true;
                // Independent of the EntidadSucedida inside DatosFacturaRecibida; the two are
                // separate containers, and setting one leaves the other unchanged.
                return _entidadSucedidaField.Instance;
            }
            set
            {
                _entidadSucedidaField.Instance = value;
                if (_entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }
    }
}
