/*
 * Query filter for received invoices that adds three members to RegistroFiltroFacturasSii:
 * ClavePaginacion as an IDFactura, EstadoCuadre with its Specified switch, and FechaCuadre as a
 * date range type. The two object parts follow the Instantiated-flag pattern. EstadoCuadre is a
 * plain field whose XML output depends on EstadoCuadreSpecified.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta
{
    /// <remarks/>
    public class FiltroFacturasRecibidas : RegistroFiltroFacturasSii, IFiltroFacturasRecibidas
    {
        #region ordered members
        /// <summary>
        /// ClavePaginacion reuses the IDFactura type, so it has the same shape as an invoice
        /// identifier.
        /// </summary>
        private readonly ObjectContainer<IIDFactura, IDFactura> _clavePaginacionField = new ObjectContainer<IIDFactura, IDFactura>();
        /// <summary>
        /// Plain backing field with no container; its default value is returned until something is
        /// assigned.
        /// </summary>
        private EstadoCuadreType _estadoCuadreField;
        private readonly ObjectContainer<IRangoFechaPresentacionType, RangoFechaPresentacionType> _fechaCuadreField = new ObjectContainer<IRangoFechaPresentacionType, RangoFechaPresentacionType>();
        #endregion
        
        /// <remarks/>
        public bool ClavePaginacionInstantiated { get; set; }
        public IIDFactura ClavePaginacion
        {
            get
            {
                ClavePaginacionInstantiated = true;
                return _clavePaginacionField.Instance;
            }
            set
            {
                _clavePaginacionField.Instance = value;
                if (_clavePaginacionField.Instance == null) ClavePaginacionInstantiated = false;
            }
        }

        /// <remarks/>
        public EstadoCuadreType EstadoCuadre
        {
            get
            {
                return this._estadoCuadreField;
            }
            set
            {
                // Assigning here leaves EstadoCuadreSpecified untouched. XmlSerializer omits
                // EstadoCuadre unless that flag is true, and XmlIgnore keeps EstadoCuadreSpecified
                // itself out of the XML.
                this._estadoCuadreField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool EstadoCuadreSpecified { get; set; }
        
        /// <remarks/>
        public bool FechaCuadreInstantiated { get; set; }
        public IRangoFechaPresentacionType FechaCuadre
        {
            get
            {
                FechaCuadreInstantiated = true;
                return _fechaCuadreField.Instance;
            }
            set
            {
                _fechaCuadreField.Instance = value;
                if (_fechaCuadreField.Instance == null) FechaCuadreInstantiated = false;
            }
        }
    }
}
