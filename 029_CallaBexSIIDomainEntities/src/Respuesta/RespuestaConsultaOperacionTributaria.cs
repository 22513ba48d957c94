/*
 * One entry of an OperacionTributaria query response, grouping three sub-objects: Datos,
 * DatosPresentacion and Estado. Each sits in its own container that pairs an interface with a
 * concrete class, and each has an Instantiated flag. The flag is raised by any read of its
 * property and lowered only when a null reads back after assignment. Unlike the sibling response
 * classes, this one implements no interface.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using CallaBex.SII.Interfaces.Entities;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria;
    public class RespuestaConsultaOperacionTributaria
    {
        public bool DatosInstantiated { get; set; }
        public IDatosOperacion Datos
        {
            // Because the getter raises DatosInstantiated unconditionally, a true flag shows the
            // property was read, not that a value was assigned.
            get { DatosInstantiated = true; return _datosField.Instance; }
            set { _datosField.Instance = value; if (_datosField.Instance == null) DatosInstantiated = false; }
        }
        /// <summary>
        /// The concrete class is DatosOperacion from the OperacionTributaria namespace, behind
        /// IDatosOperacion.
        /// </summary>
        private readonly COM.ObjectContainer<IDatosOperacion, Domain.Entities.OperacionTributaria.DatosOperacion> _datosField = new COM.ObjectContainer<IDatosOperacion, Domain.Entities.OperacionTributaria.DatosOperacion>();
        public bool DatosPresentacionInstantiated { get; set; }
        public IDatosPresentacion DatosPresentacion
        {
            get { DatosPresentacionInstantiated = true; return _datosPresentacionField.Instance; }
            set { _datosPresentacionField.Instance = value; if (_datosPresentacionField.Instance == null) DatosPresentacionInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion> _datosPresentacionField = new COM.ObjectContainer<IDatosPresentacion, Domain.Entities.DatosPresentacion>();
        /// <summary>
        /// Estado follows the same flag rule, pairing IEstadoFactura with the Factura namespace's
        /// EstadoFactura.
        /// </summary>
        public bool EstadoInstantiated { get; set; }
        public IEstadoFactura Estado
        {
            get { EstadoInstantiated = true; return _estadoField.Instance; }
            set { _estadoField.Instance = value; if (_estadoField.Instance == null) EstadoInstantiated = false; }
        }
        private readonly COM.ObjectContainer<IEstadoFactura, Domain.Entities.Factura.EstadoFactura> _estadoField = new COM.ObjectContainer<IEstadoFactura, Domain.Entities.Factura.EstadoFactura>();
    }
}
#pragma warning restore 1591
