/*
 * Query filter on top of RegistroFiltroFacturasSii that adds a Contraparte issuer id, a pagination
 * key, an EstadoCuadre state and a FechaCuadre date range. The three object members sit in
 * ObjectContainers, each with an Instantiated flag that any read raises and that a set leaving the
 * container null clears. EstadoCuadre is instead a value-type enum whose presence XmlSerializer
 * decides from EstadoCuadreSpecified, so setting the enum alone does not put it in the output.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Enum;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;
using _Persona = CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica;
using _Domain = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta;
using _Facturas = CallaBex.SII.Domain.Entities.Factura;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta;
using _Entities = CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta
{
    public class FiltroFacturasEmitidas
        : RegistroFiltroFacturasSii, _Factura.IFiltroFacturasEmitidas
    {
        public bool ContraparteInstantiated { get; set; }

        public _Factura.IIDEmisorFactura Contraparte
        {
            get { ContraparteInstantiated = true; return _contraparteField.Instance; }
            set { _contraparteField.Instance = value; if (_contraparteField.Instance == null) ContraparteInstantiated = false; }
        }

        public bool ClavePaginacionInstantiated { get; set; }

        /// <summary>
        /// This filter types the key as the general IDFactura, whereas FiltroBienesInversion uses
        /// IDFacturaBienInversion with its extra IdentificacionBien.
        /// </summary>
        public _Factura.IIDFactura ClavePaginacion
        {
            get { ClavePaginacionInstantiated = true; return _clavePaginacionField.Instance; }
            set { _clavePaginacionField.Instance = value; if (_clavePaginacionField.Instance == null) ClavePaginacionInstantiated = false; }
        }

        public EstadoCuadreType EstadoCuadre
        {
            get
            {
                return this.estadoCuadreField;
            }
            set
            {
                this.estadoCuadreField = value;
            }
        }

        /// <summary>
        /// Under the XmlSerializer Specified convention, EstadoCuadre is written only while this is
        /// true, and deserializing sets it when the element is present. XmlIgnore keeps the flag
        /// itself out of the XML.
        /// </summary>
        [XmlIgnore()]
        public bool EstadoCuadreSpecified
        {
            get
            {
                return this.estadoCuadreFieldSpecified;
            }
            set
            {
                this.estadoCuadreFieldSpecified = value;
            }
        }

        public bool FechaCuadreInstantiated { get; set; }

        public _Entities.IRangoFechaPresentacionType FechaCuadre
        {
            get { FechaCuadreInstantiated = true; return _fechaCuadreField.Instance; }
            set { _fechaCuadreField.Instance = value; if (_fechaCuadreField.Instance == null) FechaCuadreInstantiated = false; }
        }

        private readonly ObjectContainer<_Factura.IIDFactura, IDFactura> _clavePaginacionField = new ObjectContainer<_Factura.IIDFactura, IDFactura>();
        private readonly ObjectContainer<_Factura.IIDEmisorFactura, IDEmisorFactura> _contraparteField = new ObjectContainer<_Factura.IIDEmisorFactura, IDEmisorFactura>();
        private readonly ObjectContainer<_Entities.IRangoFechaPresentacionType, RangoFechaPresentacionType> _fechaCuadreField = new ObjectContainer<_Entities.IRangoFechaPresentacionType, RangoFechaPresentacionType>();
        /// <summary>
        /// Defaults to the enum's zero value, which looks the same as an explicit choice of that
        /// value; EstadoCuadreSpecified tells them apart.
        /// </summary>
        private EstadoCuadreType estadoCuadreField;
        private bool estadoCuadreFieldSpecified;
    }
}
