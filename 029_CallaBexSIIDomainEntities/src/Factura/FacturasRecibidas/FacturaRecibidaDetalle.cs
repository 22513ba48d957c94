/*
 * Extends FacturaDetalle with the parts of a received invoice: six object parts (DatosArticulo25,
 * DesgloseFactura, Contraparte, OperacionSujetaAIEM, OperacionSujetaIIEEgestCAC and
 * EntidadSucedida) and two strings, FechaRegContable and CuotaDeducible. Each object part lives in
 * its own ObjectContainer behind an interface and has a bool Instantiated flag; a read sets the
 * flag, and a set that leaves the container null clears it. The two strings are plain fields with
 * no flag. FacturaRecibida holds one of these as its detail, and FacturaRecibidaDetalleConPagos
 * extends it for query replies.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
    public class FacturaRecibidaDetalle : FacturaDetalle, IFacturaRecibidaDetalle
    {
        #region ordered members
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        private readonly ObjectContainer<IDesgloseFacturaRecibidas, DesgloseFacturaRecibidas> _desgloseFacturaField = new ObjectContainer<IDesgloseFacturaRecibidas, DesgloseFacturaRecibidas>();
        /// <summary>
        /// The field is named after DetalleArticulo25 while its property is DatosArticulo25; the
        /// XML item name comes from the attribute on the property.
        /// </summary>
        private readonly ObjectContainer<IDetalleArticulo25List, DetalleArticulo25List> _detalleArticulo25Field = new ObjectContainer<IDetalleArticulo25List, DetalleArticulo25List>();
        /// <summary>
        /// CuotaDeducible is kept as a string, so this class applies no numeric format or range;
        /// whatever text is assigned passes through unchanged.
        /// </summary>
        private string _cuotaDeducibleField;
        /// <summary>
        /// FechaRegContable is also a plain string; no date parsing or validation happens here.
        /// </summary>
        private string _fechaRegContableField;
        /// <summary>
        /// The two OperacionSujeta blocks hold small string-only classes defined below.
        /// </summary>
        private readonly ObjectContainer<IFacturaRecibidaOperacionSujetaAIEM, FacturaRecibidaOperacionSujetaAIEM> _OperacionSujetaAIEMField = new ObjectContainer<IFacturaRecibidaOperacionSujetaAIEM, FacturaRecibidaOperacionSujetaAIEM>();
        private readonly ObjectContainer<IFacturaRecibidaOperacionSujetaIIEEgestCAC, FacturaRecibidaOperacionSujetaIIEEgestCAC> _OperacionSujetaIIEEgestCACField = new ObjectContainer<IFacturaRecibidaOperacionSujetaIIEEgestCAC, FacturaRecibidaOperacionSujetaIIEEgestCAC>();
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();
        #endregion
        /// <remarks/>
        public bool DatosArticulo25Instantiated { get; set; }
        /// <summary>
        /// XmlArrayItem names each list item DetalleArticulo25 inside a DatosArticulo25 wrapper,
        /// and IsNullable = false means null items are not emitted as nil elements.
        /// </summary>
        [XmlArrayItem("DetalleArticulo25", IsNullable = false)]
        public IDetalleArticulo25List DatosArticulo25
        {
            get
            {
                // Set before the container is read, so even a null result counts as instantiated.
                DatosArticulo25Instantiated = true;
                return _detalleArticulo25Field.Instance;
            }
            set
            {
                _detalleArticulo25Field.Instance = value;
                // The flag drops to false only if the container is null after the set; a non-null
                // value leaves the flag as it was, so it turns true only on a later read.
                if (_detalleArticulo25Field.Instance == null) DatosArticulo25Instantiated = false;
            }
        }

        /// <remarks/>
        public bool DesgloseFacturaInstantiated { get; set; }
        public IDesgloseFacturaRecibidas DesgloseFactura
        {
            get
            {
                DesgloseFacturaInstantiated = true;
                return _desgloseFacturaField.Instance;
            }
            set
            {
                _desgloseFacturaField.Instance = value;
                if (_desgloseFacturaField.Instance == null) DesgloseFacturaInstantiated = false;
            }
        }

        /// <remarks/>
        public bool ContraparteInstantiated { get; set; }
        public IPersonaFisicaJuridica Contraparte
        {
            get
            {
                ContraparteInstantiated = true;
                return _contraparteField.Instance;
            }
            set
            {
                // Separate from _entidadSucedidaField, though both use PersonaFisicaJuridica;
                // assigning Contraparte never changes EntidadSucedida.
                _contraparteField.Instance = value;
                if (_contraparteField.Instance == null) ContraparteInstantiated = false;
            }
        }

        /// <remarks/>
        public string FechaRegContable
        {
            get
            {
                return _fechaRegContableField;
            }
            set
            {
                // No check is made on the value; null or empty strings are stored as given.
                _fechaRegContableField = value;
            }
        }

        /// <remarks/>
        public string CuotaDeducible
        {
            get
            {
                return _cuotaDeducibleField;
            }
            set
            {
                _cuotaDeducibleField = value;
            }
        }

        /// <remarks/>
        public bool OperacionSujetaAIEMInstantiated { get; set; }
        public IFacturaRecibidaOperacionSujetaAIEM OperacionSujetaAIEM
        {
            get
            {
                OperacionSujetaAIEMInstantiated = true;
                return _OperacionSujetaAIEMField.Instance;
            }
            set
            {
                _OperacionSujetaAIEMField.Instance = value;
                if (_OperacionSujetaAIEMField.Instance == null) OperacionSujetaAIEMInstantiated = false;
            }
        }

        /// <remarks/>
        public bool OperacionSujetaIIEEgestCACInstantiated { get; set; }
        public IFacturaRecibidaOperacionSujetaIIEEgestCAC OperacionSujetaIIEEgestCAC
        {
            get
            {
                OperacionSujetaIIEEgestCACInstantiated = true;
                return _OperacionSujetaIIEEgestCACField.Instance;
            }
            set
            {
                _OperacionSujetaIIEEgestCACField.Instance = value;
                if (_OperacionSujetaIIEEgestCACField.Instance == null) OperacionSujetaIIEEgestCACInstantiated = false;
            }
        } 
        
        /// <remarks/>
        public bool EntidadSucedidaInstantiated { get; set; }
        public IPersonaFisicaJuridica EntidadSucedida
        {
            get
            {
                EntidadSucedidaInstantiated = true;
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
