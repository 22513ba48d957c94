/*
 * Response envelope carrying a CSV string, an EstadoEnvio value, a header and presentation data.
 * The header and the presentation data each sit in an ObjectContainer paired with an Instantiated
 * flag; the getters raise the flag on every read and the setters lower it only when the container
 * reads back null, so the flags record whether a part was read rather than whether it holds data.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class Respuesta : IRespuesta
    {
        /// <summary>
        /// The concrete type is the Suministro CabeceraSii, the same one SuministroInformacion uses
        /// for its header.
        /// </summary>
        ObjectContainer<ICabeceraSii, CallaBex.SII.Domain.Entities.Suministro.CabeceraSii> _cabecerasii = new ObjectContainer<ICabeceraSii, CallaBex.SII.Domain.Entities.Suministro.CabeceraSii>();
        private ObjectContainer<Interfaces.Entities.IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<Interfaces.Entities.IDatosPresentacion, DatosPresentacion>();

        /// <summary>
        /// Plain auto-property, separate from DatosPresentacion.CSV; this class does not keep the
        /// two values in step.
        /// </summary>
        public string CSV
        {
            get;
            set;
        }

        public bool DatosPresentacionInstantiated
        {
            get;
            set;
        }

        public Interfaces.Entities.IDatosPresentacion DatosPresentacion
        {
            get
            {
                DatosPresentacionInstantiated = true;
                return _datosPresentacionField.Instance;
            }
            set
            {
                _datosPresentacionField.Instance = value;
                // Lowers the flag only when the stored value reads back as null; storing a
                // non-null value leaves the flag unchanged.
                if (_datosPresentacionField.Instance == null)
                    DatosPresentacionInstantiated = false;
            }
        }

        public EstadoEnvioType EstadoEnvio
        {
            get;
            set;
        }

        public bool CabeceraInstantiated
        {
            get;
            set;
        }

        public ICabeceraSii Cabecera
        {
            get
            {
                CabeceraInstantiated = true;
                return _cabecerasii.Instance;
            }
            set
            {
                _cabecerasii.Instance = value;
                if (_cabecerasii.Instance == null)
                    CabeceraInstantiated = false;
            }
        }
    }
}
