/*
 * Groups three parts of a query answer, Datos, DatosPresentacion and Estado, each held in its own
 * ObjectContainer with a matching Instantiated flag. Every getter raises its flag before
 * returning, and every setter stores the value and lowers the flag only when the container reads
 * back null, so the flags show which parts were read. Unlike the other response types here, it
 * implements no interface.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class RespuestaConsultaOperacionSeguro
    {
        /// <summary>
        /// The concrete type is DatosOperacionSeguro from the OperacionesSeguro.Consulta namespace.
        /// </summary>
        private ObjectContainer<Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IDatosOperacionSeguro,
            Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.DatosOperacionSeguro> _datosField
            = new ObjectContainer<Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IDatosOperacionSeguro,
            Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.DatosOperacionSeguro>();

        /// <summary>
        /// Uses the same DatosPresentacion class as Respuesta.
        /// </summary>
        private ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion> _datosPresentacionField
            = new ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion>();

        /// <summary>
        /// Holds an EstadoFactura, not the Estado record-state class that RespuestaBienInversion
        /// uses for RegistroDuplicado.
        /// </summary>
        private ObjectContainer<Interfaces.Entities.Factura.IEstadoFactura, Domain.Entities.Factura.EstadoFactura> _estadoField
            = new ObjectContainer<Interfaces.Entities.Factura.IEstadoFactura, Domain.Entities.Factura.EstadoFactura>();

        /// <summary>
        /// Indica si el campo datos esta definido
        /// </summary>
        public bool DatosInstantiated { get; set; }


        /// <summary>
        /// Datos identificativos de la operación
        /// </summary>
        public Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.IDatosOperacionSeguro Datos 
        {
            get
            {
                // Raised even when the returned value is null, so reading Datos just to check it
                // changes DatosInstantiated.
                DatosInstantiated  = true;
                return _datosField.Instance;
            }
            set
            {
                _datosField.Instance = value;
                // Non-null assignments do not raise the flag; only reading Datos does.
                if (_datosField.Instance == null)
                    DatosInstantiated = false;

            }
        }

        /// <summary>
        /// Indica si el campo datos de presentación esta definido
        /// </summary>
        public bool DatosPresentacionInstantiated { get; set; }


        /// <summary>
        /// Datos de presentación de la operación
        /// </summary>
        public IDatosPresentacion DatosPresentacion
        {
            get
            {
                DatosPresentacionInstantiated = true;
                return _datosPresentacionField.Instance;
            }
            set
            {
                _datosPresentacionField.Instance = value;
                if (_datosPresentacionField.Instance == null)
                    DatosPresentacionInstantiated = false;

            }
        }

        /// <summary>
        /// Indica si el campo estado está definido
        /// </summary>
        public bool EstadoInstantiated { get; set; }

        /// <summary>
        /// Follows the same pattern as Datos and DatosPresentacion: a read raises
        /// EstadoInstantiated, and storing null clears it.
        /// </summary>
        public Interfaces.Entities.Factura.IEstadoFactura Estado
        {
            get
            {
                EstadoInstantiated = true;
                return _estadoField.Instance;
            }
            set
            {
                _estadoField.Instance = value;
                if (_estadoField.Instance == null)
                    EstadoInstantiated = false;
            }
        }
    }
}
