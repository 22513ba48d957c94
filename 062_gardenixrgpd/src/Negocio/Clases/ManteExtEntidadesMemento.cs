using System;
using gardenix.rgpd.Negocio.Interficies;
using gardenix.rgpd.Negocio.Mantes;

namespace gardenix.rgpd.Negocio.Clases
{
    /// <summary>
    /// Snapshot of the extended data-protection fields of one customer or supplier, taken from a
    /// ManteExtEntidades. Every field is read-only once built, so a stored snapshot cannot drift
    /// from the state it captured.
    /// </summary>
    internal class ManteExtEntidadesMemento
    {
        /// <summary>
        /// CodigoEntidad. Clave Principal: Código de cliente/proveedor
        /// </summary>
        private string _cCodigoEntidad = string.Empty;

        /// <summary>
        /// CodigoInstancia. Clave Principal: 0 si es CLI/PRO 1 Para Obras o Secundarias
        /// </summary>
        private string _cCodigoInstancia = string.Empty;

        /// <summary>
        /// Empresa. Clave Principal: Gestionado la Obra o Secundaria
        /// </summary>
        private string _cEmpresa = string.Empty;

        /// <summary>
        /// TratamientoActivo.
        /// </summary>
        private bool _lTratamientoActivo;

        // ------------------------------- Otros datos extendidos ----------------------------------------------------

        /// <summary>
        /// Interesado. Nombre de la persona que se ha recogida los datos
        /// </summary>
        private string _cInteresado = string.Empty;

        /// <summary>
        /// FechaSolicitudConsentimiento. Fecha en la que se remite la solicitud del consentimiento al interesado.
        /// </summary>
        private DateTime? _dFechaSolicitudConsentimiento = null;

        /// <summary>
        /// IdFicheroSolicitudConsentimiento. Id del fichero de la solicitud.
        /// </summary>
        private decimal _nIdFicheroSolicitudConsentimiento = 0;

        /// <summary>
        /// FechaRecepcionConsentimiento. Fecha en la que se recibe el justificante de la concesión del consentimiento informado.
        /// Se informa cuando se recibe el documento con la respuesta del interesado.
        /// </summary>
        private DateTime? _dFechaRecepcionConsentimiento = null;

        /// <summary>
        /// IdFicheroConsentimiento. Id del fichero donde se relaciona el justificante de la concesión del consentimiento informado.
        /// </summary>
        private decimal _nIdFicheroConsentimiento = 0;

        /// <summary>
        /// FechaLimiteConsentimiento. Fecha limite en  la que finaliza el consentimiento informado del interesado.
        /// </summary>
        private DateTime? _dFechaLimiteConsentimiento = null;

        /// <summary>
        /// CodigoOrigenDeDatos. Origen de datos.
        /// </summary>
        private string _cCodigoOrigenDeDatos = string.Empty;

        /// <summary>
        /// EnvioPublicidad.
        /// </summary>
        private bool _lEnvioPublicidad = false;

        /// <summary>
        /// CesionDeDatos.
        /// </summary>
        private bool _lCesionDeDatos = false;

        /// <summary>
        /// DestinatarioCesionDeDatos.
        /// </summary>
        private string _cDestinatarioCesionDeDatos = string.Empty;

        /// <summary>
        /// TransferenciaInternacional.
        /// </summary>
        private bool _lTransferenciaInternacional = false;

        /// <summary>
        /// DestinatarioInternacional.
        /// </summary>
        private string _cDestinatarioInternacional = string.Empty;

        /// <summary>
        /// CodigoMotivoSupresion.
        /// </summary>
        private string _cCodigoMotivoSupresion = string.Empty;

        /// <summary>
        /// FechaSolicitudSupresion. Fecha en la que se recibe la solicitud de la baja del tratamiento.
        /// </summary>
        private DateTime? _dFechaSolicitudSupresion = null;

        /// <summary>
        /// IdFicheroSolicitudSupresion. Id del fichero de la solicitud.
        /// </summary>
        private decimal _nIdFicheroSolicitudSupresion = 0;

        /// <summary>
        /// FechaInicioBloqueo. Fecha en la que comienza el bloqueo de los datos del interesado.
        /// El bloqueo consiste en limitar el tratamiento únicamente a para la formulación, ejercicio o defensa de reclamaciones
        /// y en conservarlos durante 3 años para atender posibles responsabilidades.
        /// </summary>
        private DateTime? _dFechaInicioBloqueo = null;

        /// <summary>
        /// DatosSuprimidos.
        /// </summary>
        private bool _lDatosSuprimidos = false;

        /// <summary>
        /// FechaSolicitudPortabilidad. Fecha de la solicitud del derecho de portabilidad. Es la fecha en la que se recibe.
        /// </summary>
        private DateTime? _dFechaSolicitudPortabilidad = null;

        /// <summary>
        /// IdFicheroSolicitudPortabilidad. Id del fichero de la solicitud.
        /// </summary>
        private decimal _nIdFicheroSolicitudPortabilidad = 0;

        /// <summary>
        /// FechaEmisionPortabilidad. En caso de que se conceda el derecho de portarbilidad, es la fecha en la que el interesado maneja los datos requeridos.
        /// </summary>
        private DateTime? _dFechaEmisionPortabilidad = null;

        /// <summary>
        /// IdFicheroDatosPortabilidad. Id del fichero donde se relaciona el fichero con los datos para que el interesado pueda ejercer su derecho de portabilidad.
        /// </summary>
        private decimal _nIdFicheroDatosPortabilidad = 0;

        /// <summary>
        /// FechaSolicitudAcceso. Fecha de la solicitud del derecho de acceso. Es la fecha en la que se recibe.
        /// </summary>
        private DateTime? _dFechaSolicitudAcceso = null;

        /// <summary>
        /// IdFicheroSolicitudAcceso. Id del fichero de la solicitud.
        /// </summary>
        private decimal _nIdFicheroSolicitudAcceso = 0;

        /// <summary>
        /// FechaConcesionAcceso. En caso de que se conceda el derecho de acceso, es la fecha en la que el interesado maneja los datos requeridos.
        /// </summary>
        private DateTime? _dFechaConcesionAcceso = null;

        /// <summary>
        /// IdFicheroConcesionAcceso. Id del fichero de la concesión de acceso a los datos.
        /// </summary>
        private decimal _nIdFicheroConcesionAcceso = 0;

        /// <summary>
        /// IdFicheroComunicadoEmisionPortabilidad. Id del fichero que recoge el comunicado de emisión de derecho de portabilidad.
        /// </summary>
        private decimal _nIdFicheroComunicadoEmisionPortabilidad = 0;

        /// <summary>
        /// FechaAcuseReciboSolicitudSupresion. Fecha en la que se recibe el acuse de la solicitud de supresion.
        /// </summary>
        private DateTime? _dFechaAcuseReciboSolicitudSupresion = null;

        /// <summary>
        /// IdFicheroAcuseReciboSolicitudSupresion. Id del fichero del acuse de recibo de la solicitud de supresion.
        /// </summary>
        private decimal _nIdFicheroAcuseReciboSolicitudSupresion = 0;

        /// <summary>
        /// FechaPropuestaParaLaSupresion. Fecha en la que se propone para la supresion el cliente.
        /// </summary>
        private DateTime? _dFechaPropuestaParaLaSupresion = null;

        /// <summary>
        /// Fecha de autorización datos personales. Fecha en la que se activa o desactiva todo los datos de tratamiento de datos del cliente
        /// </summary>
        private DateTime?  _dFechaAutorizacionTratamiento= null;
        // ------------------------------- Propiedades ----------------------------------------------------

        public string _CodigoEntidad
        {
            // Properties expose the captured values with no setters; the only way to fill them is
            // the constructor below.
            get
            {
                return _cCodigoEntidad;
            }
        }

        public string _CodigoInstancia
        {
            get
            {
                return _cCodigoInstancia;
            }
        }

        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
        }

        public bool _TratamientoActivo
        {
            get
            {
                return _lTratamientoActivo;
            }
        }

        public string _Interesado
        {
            get
            {
                return _cInteresado;
            }
        }

        /// <summary>
        /// Null means the consent request date was never set; the DateTime? fields in this class
        /// all follow that rule.
        /// </summary>
        public DateTime? _FechaSolicitudConsentimiento
        {
            get
            {
                return _dFechaSolicitudConsentimiento;
            }
        }

        /// <summary>
        /// File ids default to 0 when no source object has filled them, so 0 reads as no attached
        /// file.
        /// </summary>
        public decimal _IdFicheroSolicitudConsentimiento
        {
            get
            {
                return _nIdFicheroSolicitudConsentimiento;
            }
        }

        public DateTime? _FechaRecepcionConsentimiento
        {
            get
            {
                return _dFechaRecepcionConsentimiento;
            }
        }

        public decimal _IdFicheroConsentimiento
        {
            get
            {
                return _nIdFicheroConsentimiento;
            }
        }

        /// <summary>
        /// Warnings of type LimiteConsentimiento are built around a date like this one; a null
        /// limit gives no date to compare against.
        /// </summary>
        public DateTime? _FechaLimiteConsentimiento
        {
            get
            {
                return _dFechaLimiteConsentimiento;
            }
        }

        public string _CodigoOrigenDeDatos
        {
            get
            {
                return _cCodigoOrigenDeDatos;
            }
        }

        public bool _EnvioPublicidad
        {
            get
            {
                return _lEnvioPublicidad;
            }
        }

        public bool _CesionDeDatos
        {
            get
            {
                return _lCesionDeDatos;
            }
        }

        public string _DestinatarioCesionDeDatos
        {
            get
            {
                return _cDestinatarioCesionDeDatos;
            }
        }

        public bool _TransferenciaInternacional
        {
            get
            {
                return _lTransferenciaInternacional;
            }
        }

        public string _DestinatarioInternacional
        {
            get
            {
                return _cDestinatarioInternacional;
            }
        }

        public string _CodigoMotivoSupresion
        {
            get
            {
                return _cCodigoMotivoSupresion;
            }
        }

        public DateTime? _FechaSolicitudSupresion
        {
            get
            {
                return _dFechaSolicitudSupresion;
            }
        }

        public decimal _IdFicheroSolicitudSupresion
        {
            get
            {
                return _nIdFicheroSolicitudSupresion;
            }
        }

        /// <summary>
        /// Start of data blocking; a Bloqueo warning type exists for this state.
        /// </summary>
        public DateTime? _FechaInicioBloqueo
        {
            get
            {
                return _dFechaInicioBloqueo;
            }
        }

        public bool _DatosSuprimidos
        {
            get
            {
                return _lDatosSuprimidos;
            }
        }

        public DateTime? _FechaSolicitudPortabilidad
        {
            get
            {
                return _dFechaSolicitudPortabilidad;
            }
        }

        public decimal _IdFicheroSolicitudPortabilidad
        {
            get
            {
                return _nIdFicheroSolicitudPortabilidad;
            }
        }

        public DateTime? _FechaEmisionPortabilidad
        {
            get
            {
                return _dFechaEmisionPortabilidad;
            }
        }

        public decimal _IdFicheroDatosPortabilidad
        {
            get
            {
                return _nIdFicheroDatosPortabilidad;
            }
        }

        public DateTime? _FechaSolicitudAcceso
        {
            get
            {
                return _dFechaSolicitudAcceso;
            }
        }

        public decimal _IdFicheroSolicitudAcceso
        {
            get
            {
                return _nIdFicheroSolicitudAcceso;
            }
        }

        public DateTime? _FechaConcesionAcceso
        {
            get
            {
                return _dFechaConcesionAcceso;
            }
        }

        public decimal _IdFicheroConcesionAcceso
        {
            get
            {
                return _nIdFicheroConcesionAcceso;
            }
        }

        public decimal _IdFicheroComunicadoEmisionPortabilidad
        {
            get
            {
                return _nIdFicheroComunicadoEmisionPortabilidad;
            }
        }

        public DateTime? _FechaAcuseReciboSolicitudSupresion
        {
            get
            {
                return _dFechaAcuseReciboSolicitudSupresion;
            }
        }

        public decimal _IdFicheroAcuseReciboSolicitudSupresion
        {
            get
            {
                return _nIdFicheroAcuseReciboSolicitudSupresion;
            }
        }

        public DateTime? _FechaPropuestaParaLaSupresion
        {
            get
            {
                return _dFechaPropuestaParaLaSupresion;
            }
        }

        public DateTime? _FechaAutorizacionTratamiento
        {
            get
            {
                return _dFechaAutorizacionTratamiento;
            }
        }

        /// <summary>
        /// Private so a snapshot cannot be created empty; every instance must come from a source
        /// entity.
        /// </summary>
        private ManteExtEntidadesMemento() { }

        /// <summary>
        /// Copies each field one by one from the source. Strings are references but immutable and
        /// DateTime? and decimal are values, so later edits on the source do not change this
        /// snapshot. A null source throws NullReferenceException on the first line. Any field added
        /// to ManteExtEntidades must also be added here, or undo will silently restore the field's
        /// default value.
        /// </summary>
        public ManteExtEntidadesMemento(ManteExtEntidades toDatosOrigen)
        {
            _cCodigoEntidad = toDatosOrigen._CodigoEntidad;
            _cCodigoInstancia = toDatosOrigen._CodigoInstancia;
            _cEmpresa = toDatosOrigen._Empresa;
            _lTratamientoActivo = toDatosOrigen._TratamientoActivo;
            _cInteresado = toDatosOrigen._Interesado;
            _dFechaSolicitudConsentimiento = toDatosOrigen._FechaSolicitudConsentimiento;
            _nIdFicheroSolicitudConsentimiento = toDatosOrigen._IdFicheroSolicitudConsentimiento;
            _dFechaRecepcionConsentimiento = toDatosOrigen._FechaRecepcionConsentimiento;
            _nIdFicheroConsentimiento = toDatosOrigen._IdFicheroConsentimiento;
            _dFechaLimiteConsentimiento = toDatosOrigen._FechaLimiteConsentimiento;
            _cCodigoOrigenDeDatos = toDatosOrigen._CodigoOrigenDeDatos;
            _lEnvioPublicidad = toDatosOrigen._EnvioPublicidad;
            _lCesionDeDatos = toDatosOrigen._CesionDeDatos;
            _cDestinatarioCesionDeDatos = toDatosOrigen._DestinatarioCesionDeDatos;
            _lTransferenciaInternacional = toDatosOrigen._TransferenciaInternacional;
            _cDestinatarioInternacional = toDatosOrigen._DestinatarioInternacional;
            _cCodigoMotivoSupresion = toDatosOrigen._CodigoMotivoSupresion;
            _dFechaSolicitudSupresion = toDatosOrigen._FechaSolicitudSupresion;
            _nIdFicheroSolicitudSupresion = toDatosOrigen._IdFicheroSolicitudSupresion;
            _dFechaInicioBloqueo = toDatosOrigen._FechaInicioBloqueo;
            _lDatosSuprimidos = toDatosOrigen._DatosSuprimidos;
            _dFechaSolicitudPortabilidad = toDatosOrigen._FechaSolicitudPortabilidad;
            _nIdFicheroSolicitudPortabilidad = toDatosOrigen._IdFicheroSolicitudPortabilidad;
            _dFechaEmisionPortabilidad = toDatosOrigen._FechaEmisionPortabilidad;
            _nIdFicheroDatosPortabilidad = toDatosOrigen._IdFicheroDatosPortabilidad;
            // Assigned out of declaration order; the order has no effect because every assignment
            // is independent.
            _nIdFicheroComunicadoEmisionPortabilidad = toDatosOrigen._IdFicheroComunicadoEmisionPortabilidad;
            _dFechaSolicitudAcceso = toDatosOrigen._FechaSolicitudAcceso;
            _nIdFicheroSolicitudAcceso = toDatosOrigen._IdFicheroSolicitudAcceso;
            _dFechaConcesionAcceso = toDatosOrigen._FechaConcesionAcceso;
            _nIdFicheroConcesionAcceso = toDatosOrigen._IdFicheroConcesionAcceso;
            _dFechaAcuseReciboSolicitudSupresion = toDatosOrigen._FechaAcuseReciboSolicitudSupresion;
            _nIdFicheroAcuseReciboSolicitudSupresion = toDatosOrigen._IdFicheroAcuseReciboSolicitudSupresion;
            _dFechaPropuestaParaLaSupresion = toDatosOrigen._FechaPropuestaParaLaSupresion;
            _dFechaAutorizacionTratamiento = toDatosOrigen._FechaAutorizacionTratamiento;
        }
       
    }
}
