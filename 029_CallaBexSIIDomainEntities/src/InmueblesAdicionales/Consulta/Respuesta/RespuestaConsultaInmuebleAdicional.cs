/*
 * One entry in an InmueblesAdicionales query response: DatosPresentacion plus a single
 * DatosInmueble, each in its own ObjectContainer with its own usage flag. Reading either property
 * sets only that property's flag. An assignment that leaves its container null clears only that
 * flag, so the two flags can differ.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    public class RespuestaConsultaInmuebleAdicional : IRespuestaConsultaInmuebleAdicional
    {
        #region IDatosPresentacion DatosPresentacion Element

        #region Container Instantiation
        private readonly ObjectContainer<IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<IDatosPresentacion, DatosPresentacion>();
        public bool DatosPresentacionInstantiated { get; set; }

        public IDatosPresentacion DatosPresentacion
        {
            get
            {
                // Worked trace: on a new entry both flags are false; reading DatosPresentacion
                // sets its flag to true, while DatosInmueblesInstantiated stays false until
                // DatosInmuebles is read.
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
        #endregion
        #endregion

        #region IDatosInmueble DatosInmuebles Element
        /// <summary>
        /// This holds a single IDatosInmueble, not a list, so each entry carries one such object
        /// even though the property name is plural.
        /// </summary>
        private readonly ObjectContainer<IDatosInmueble, DatosInmueble> _datosInmueblesAdicionalesField = new ObjectContainer<IDatosInmueble, DatosInmueble>();
        public bool DatosInmueblesInstantiated { get; set; }

        public IDatosInmueble DatosInmuebles
        {
            get
            {
                DatosInmueblesInstantiated = true;
                return _datosInmueblesAdicionalesField.Instance;
            }
            set
            {
                _datosInmueblesAdicionalesField.Instance = value;
                if (_datosInmueblesAdicionalesField.Instance == null)
                    DatosInmueblesInstantiated = false;
            }
        }

        #endregion
    }
}
