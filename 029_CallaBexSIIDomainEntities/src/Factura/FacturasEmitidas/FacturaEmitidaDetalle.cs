/*
 * Extends FacturaDetalle with nested parts held in ObjectContainer fields, plain strings, and
 * three enums paired with Specified flags. Every container-backed property has a matching
 * Instantiated flag: its getter sets the flag true, and its setter only clears it, and only when
 * the container yields null afterwards. A true flag therefore means the getter ran since the last
 * null assignment, not that the part holds data. Reading a property merely to inspect it still
 * sets its flag.
 */
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{
	
	[Serializable()]
	public class FacturaEmitidaDetalle : FacturaDetalle, IFacturaEmitidaDetalle
{
		/// <summary>
		/// Each container pairs an interface with its concrete class. Properties always go through
		/// the container's Instance, never through a field holding the object directly.
		/// </summary>
		private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica,PersonaFisicaJuridica>();

		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IDatosInmuebleList, DatosInmuebleList> _datosInmuebleField = new ObjectContainer<IDatosInmuebleList, DatosInmuebleList>();

		private readonly ObjectContainer<Interfaces.Entities.Factura.IDetalleArticulo25List, DetalleArticulo25List> _detalleArticulo25Field = new ObjectContainer<IDetalleArticulo25List, DetalleArticulo25List>();

		/// <summary>
		/// Each of the three enum fields has a bool partner. XmlSerializer writes Cupon,
		/// EmitidaPorTerceros and VariosDestinatarios only when the matching Specified property is
		/// true, and sets it true when it reads the element. Setting the enum alone does not change
		/// the flag.
		/// </summary>
		private CallaBex.SII.Interfaces.Enum.CuponType _cuponField;

		private bool _cuponFieldSpecified;

		private CallaBex.SII.Interfaces.Enum.EmitidaPorTercerosType _emitidaPorTercerosField;

		private bool _emitidaPorTercerosFieldSpecified;

		/// <summary>
		/// Kept as text with no parsing; null until assigned.
		/// </summary>
		private string _importeTransmisionSujetoAivaField;

		private readonly ObjectContainer<IFacturaExpedidaTipoDesglose, FacturaExpedidaTipoDesglose> _tipoDesgloseField = new ObjectContainer<IFacturaExpedidaTipoDesglose, FacturaExpedidaTipoDesglose>();

		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaAIEM, FacturaExpedidaOperacionSujetaAIEM> _OperacionSujetaAIEMField = new ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaAIEM, FacturaExpedidaOperacionSujetaAIEM>();
		
		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaIIEEgestCAC, FacturaExpedidaOperacionSujetaIIEEgestCAC> _OperacionSujetaIIEEgestCACField = new ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaIIEEgestCAC, FacturaExpedidaOperacionSujetaIIEEgestCAC>();
		
		private CallaBex.SII.Interfaces.Enum.VariosDestinatariosType _variosDestinatariosField;

		private bool _variosDestinatariosFieldSpecified;

		private string _refExternaField;
		
		/// <summary>
		/// EntidadSucedida has its own container of the same interface and class pair as
		/// Contraparte, so assigning one leaves the other unchanged.
		/// </summary>
		private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

		/// <summary>
		/// True once DatosInmueble's getter has run. The setter only ever turns it false.
		/// </summary>
		public bool DatosInmuebleInstantiated{ get; set; }

		/// <summary>
		/// XmlSerializer writes each list entry as a DetalleInmueble element. Because IsNullable is
		/// false, no xsi:nil element is produced for a null entry.
		/// </summary>
		[XmlArrayItem("DetalleInmueble", IsNullable=false)]
		public CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.IDatosInmuebleList DatosInmueble
		{
			get
            {
                // The flag is marked before the return, so even a read that only checks the value
                // flips it to true.
                DatosInmuebleInstantiated = true;
                return this._datosInmuebleField.Instance;
            }
			set
            {
                // The null test reads Instance back rather than testing value, so the flag follows
                // what the container holds after the assignment. Assigning a non-null list leaves
                // the flag untouched. For example, on a new object the flag stays false after
                // DatosInmueble = list until the getter is called.
                this._datosInmuebleField.Instance = value;
                if (this._datosInmuebleField.Instance == null) DatosInmuebleInstantiated = false;
            }
		}

		public bool DatosArticulo25Instantiated { get; set; }

		/// <summary>
		/// Follows the same flag pattern as DatosInmueble, with each entry written as a
		/// DetalleArticulo25 element.
		/// </summary>
		[XmlArrayItem("DetalleArticulo25", IsNullable=false)]
		public Interfaces.Entities.Factura.IDetalleArticulo25List DatosArticulo25
		{
			get
            {
                DatosArticulo25Instantiated = true;
                return this._detalleArticulo25Field.Instance;
            }
			set
            {
                this._detalleArticulo25Field.Instance = value;
                if (this._detalleArticulo25Field.Instance == null) DatosArticulo25Instantiated = false;
            }
		}
		public string ImporteTransmisionSujetoAIVA {
			get {
				return this._importeTransmisionSujetoAivaField;
			}
			set {
				this._importeTransmisionSujetoAivaField = value;
			}
		}
		
		public CallaBex.SII.Interfaces.Enum.EmitidaPorTercerosType EmitidaPorTerceros {
			get {
				return this._emitidaPorTercerosField;
			}
			set {
				this._emitidaPorTercerosField = value;
			}
		}
		
		/// <summary>
		/// This property is itself kept out of the XML and only decides whether EmitidaPorTerceros
		/// is written.
		/// </summary>
		[XmlIgnore()]
		public bool EmitidaPorTercerosSpecified {
			get {
				return this._emitidaPorTercerosFieldSpecified;
			}
			set {
				this._emitidaPorTercerosFieldSpecified = value;
			}
		}
		public CallaBex.SII.Interfaces.Enum.VariosDestinatariosType VariosDestinatarios {
			get {
				return this._variosDestinatariosField;
			}
			set {
				this._variosDestinatariosField = value;
			}
		}
		
		[XmlIgnore()]
		public bool VariosDestinatariosSpecified {
			get {
				return this._variosDestinatariosFieldSpecified;
			}
			set {
				this._variosDestinatariosFieldSpecified = value;
			}
		}
		public CallaBex.SII.Interfaces.Enum.CuponType Cupon {
			get {
				return this._cuponField;
			}
			set {
				this._cuponField = value;
			}
		}
		
		[XmlIgnore()]
		public bool CuponSpecified {
			get {
				return this._cuponFieldSpecified;
			}
			set {
				this._cuponFieldSpecified = value;
			}
		}
		public bool ContraparteInstantiated { get; set; }
		
		public CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica Contraparte {
			get {
				ContraparteInstantiated = true;
				return this._contraparteField.Instance;
			}
			set {
				this._contraparteField.Instance = value;
                if (this._contraparteField.Instance == null) ContraparteInstantiated = false;
			}
		}
		public bool TipoDesgloseInstantiated{ get; set; }
		
		/// <summary>
		/// The nested object keeps its own Instantiated flags for DesgloseFactura and
		/// DesgloseTipoOperacion. This flag only records whether TipoDesglose itself was read.
		/// </summary>
		public Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaTipoDesglose TipoDesglose {
			get {				
				TipoDesgloseInstantiated = true;
				return this._tipoDesgloseField.Instance;
			}
			set {
                this._tipoDesgloseField.Instance = value;
                if (this._tipoDesgloseField.Instance == null) TipoDesgloseInstantiated = false;
			}
		}
		
		public bool OperacionSujetaAIEMInstantiated { get; set; }
		
		public Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaAIEM OperacionSujetaAIEM {
			get {
				OperacionSujetaAIEMInstantiated = true;
				return this._OperacionSujetaAIEMField.Instance;
			}
			set {
                this._OperacionSujetaAIEMField.Instance = value;
                if (this._OperacionSujetaAIEMField.Instance == null) OperacionSujetaAIEMInstantiated = false;
			}
		}
		
		public bool OperacionSujetaIIEEgestCACInstantiated { get; set; }
		
		public Interfaces.Entities.Factura.FacturasEmitidas.IFacturaExpedidaOperacionSujetaIIEEgestCAC OperacionSujetaIIEEgestCAC {
			get {
				OperacionSujetaIIEEgestCACInstantiated = true;
				return this._OperacionSujetaIIEEgestCACField.Instance;
			}
			set {
                this._OperacionSujetaIIEEgestCACField.Instance = value;
                if (this._OperacionSujetaIIEEgestCACField.Instance == null) OperacionSujetaIIEEgestCACInstantiated = false;
			}
		}
		
		public string RefExterna {
			get {
				return this._refExternaField;
			}
			set {
				this._refExternaField = value;
			}
		}	
		
		public bool EntidadSucedidaInstantiated { get; set; }
		
		public IPersonaFisicaJuridica EntidadSucedida {
			get {
				EntidadSucedidaInstantiated = true;
				return this._entidadSucedidaField.Instance;
			}
			set {
				this._entidadSucedidaField.Instance = value;
                if (this._entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
			}
		}
	}
}
