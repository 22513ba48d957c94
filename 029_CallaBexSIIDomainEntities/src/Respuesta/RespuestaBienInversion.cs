/*
 * Holds the result for one entry of RespuestaBienInversionList. It identifies the entry by
 * IDFactura, PeriodoImpositivo and IdentificacionBien, and reports EstadoRegistro, an error code
 * and description, a CSV, RefExterna and, through RegistroDuplicado, an Estado. The three
 * object-valued parts each pair an ObjectContainer with an Instantiated flag that the getter
 * raises on every read and the setter clears only when the stored value reads back as null. The
 * other members are plain fields, stored and returned unchanged.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class RespuestaBienInversion : IRespuestaBienInversion
    {
        
        /// <summary>
        /// Backing store for the IDFactura property.
        /// </summary>
        private ObjectContainer<Interfaces.Entities.Factura.IIDFactura,Domain.Entities.Factura.IDFactura> _iDFacturaEmitidaField = new ObjectContainer<Interfaces.Entities.Factura.IIDFactura, Domain.Entities.Factura.IDFactura>();

        private ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo> _periodoImpositivoField = new ObjectContainer<IPeriodoImpositivo, Domain.Entities.Factura.PeriodoImpositivo>();

        /// <summary>
        /// Holds an Estado, the same record-state class defined alongside, and exposes it as
        /// RegistroDuplicado.
        /// </summary>
        private ObjectContainer<IEstado, Domain.Entities.Estado> _registroDuplicadoField = new ObjectContainer<IEstado, Domain.Entities.Estado>();

        private string _cSvField;

        private string _codigoErrorRegistroField;
        
        private string _descripcionErrorRegistroField;
        
        private EstadoRegistroType _estadoRegistroField;

        private string _identificacionBienField;

        private string _refExternaField;

        /// <summary>
        /// Declared apart from its property but follows the same rule as the other flags: true
        /// after any read of PeriodoImpositivo, false only after a null is stored.
        /// </summary>
        public bool PeriodoImpositivoInstantiated
        {
            get;
            set;
        }

        public bool RegistroDuplicadoInstantiated
        {
            get;
            set;
        }

        public IEstado RegistroDuplicado
        {
            get
            {
                // Because the flag is raised here, even a check such as RegistroDuplicado != null
                // marks the part as instantiated; read RegistroDuplicadoInstantiated first when
                // that distinction matters.
                RegistroDuplicadoInstantiated = true;
                return _registroDuplicadoField.Instance;
            }
            set
            {
                _registroDuplicadoField.Instance = value;
                // A non-null assignment leaves the flag as it was, so a value set without any
                // prior read can still show the flag as false.
                if (_registroDuplicadoField.Instance == null)
                    RegistroDuplicadoInstantiated = false;
            }
        }

        public IPeriodoImpositivo PeriodoImpositivo
        {
            get
            {
                PeriodoImpositivoInstantiated = true;
                return _periodoImpositivoField.Instance;
            }
            set
            {
                _periodoImpositivoField.Instance = value;
                if (_periodoImpositivoField.Instance == null)
                    PeriodoImpositivoInstantiated = false;
            }
        }

        public bool IDFacturaInstantiated { get; set; }

        public Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get
            {
                IDFacturaInstantiated = true;
                return _iDFacturaEmitidaField.Instance;
            }
            set
            {
                _iDFacturaEmitidaField.Instance = value;
                // Same rule as the other containers: only a null read back from the container
                // clears IDFacturaInstantiated.
                if (_iDFacturaEmitidaField.Instance == null)
                    IDFacturaInstantiated = false;
            }
        }

        public string IdentificacionBien
        {
            get
            {
                return this._identificacionBienField;
            }
            set
            {
                this._identificacionBienField = value;
            }
        }

        /// <summary>
        /// Uses EstadoRegistroType, a different type from the EstadoRegistroSIIType in Estado, so a
        /// value from one cannot be assigned to the other directly.
        /// </summary>
        public EstadoRegistroType EstadoRegistro
        {
            get
            {
                return _estadoRegistroField;
            }
            set
            {
                _estadoRegistroField = value;
            }
        }

        /// <summary>
        /// Serialized as xsd:integer while held as a string, the same mapping Estado and Error use.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CodigoErrorRegistro", DataType = "integer")]
        public string CodigoErrorRegistro
        {
            get
            {
                return _codigoErrorRegistroField;
            }
            set
            {
                _codigoErrorRegistroField = value;
            }
        }

        public string DescripcionErrorRegistro
        {
            get
            {
                return _descripcionErrorRegistroField;
            }
            set
            {
                _descripcionErrorRegistroField = value;
            }
        }

        public string CSV
        {
            get
            {
                return this._cSvField;
            }
            set
            {
                this._cSvField = value;
            }
        }

        public string RefExterna
        {
            get
            {
                return this._refExternaField;
            }
            set
            {
                this._refExternaField = value;
            }
        }
    }
}
