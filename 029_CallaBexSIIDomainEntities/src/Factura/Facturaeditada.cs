/*
 * Holds the invoice records, identifiers and VAT detail lines of the SII entities, laid out for
 * XmlSerializer so that property names and attributes decide the XML elements. Each optional
 * value-type element has a paired XmlIgnore bool "…Specified" property: XmlSerializer writes the
 * value only when that flag is true and sets it when reading. Nested objects sit in
 * ObjectContainer fields behind interface-typed properties, with "…Instantiated" flags that any
 * read sets and a null assignment clears. The list classes derive from ListBase and only forward
 * their interface members to it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Factura
{
	#region Clases necesarias para Factura

	/// <summary>
	/// Status of a registered invoice: registration state, error code and text, reconciliation
	/// state and its timestamps.
	/// </summary>
	public class EstadoFactura : Estado, Interfaces.Entities.Factura.IEstadoFactura
	{
		/// <summary>
		/// No matching Specified flag exists, so XmlSerializer always writes this element, even
		/// when it holds the enum's default value.
		/// </summary>
		public Interfaces.Enum.EstadoRegistroSIIType EstadoRegistro
		{
			get { return this._estadoRegistroField; }
			set { this._estadoRegistroField = value; }
		}

		/// <summary>
		/// DataType "integer" makes XmlSerializer treat the string as xs:integer, so it must hold
		/// integer text such as "1100"; any other text fails when serializing.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
		public string CodigoErrorRegistro
		{
			get { return this._codigoErrorRegistroField; }
			set { this._codigoErrorRegistroField = value; }
		}

		public string DescripcionErrorRegistro
		{
			get { return this._descripcionErrorRegistroField; }
			set { this._descripcionErrorRegistroField = value; }
		}

		public Interfaces.Enum.EstadoCuadreType EstadoCuadre
		{
			get { return this._estadoCuadreField; }
			set { this._estadoCuadreField = value; }
		}

		/// <summary>
		/// XmlSerializer writes EstadoCuadre only when this is true, so a caller that sets
		/// EstadoCuadre must also set this flag, or the element is left out.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EstadoCuadreSpecified
		{
			get { return this._estadoCuadreFieldSpecified; }
			set { this._estadoCuadreFieldSpecified = value; }
		}

		/// <summary>
		/// Timestamps are kept as plain strings, so no date parsing or formatting happens here; the
		/// text passes through to and from XML as it is.
		/// </summary>
		public string TimestampEstadoCuadre
		{
			get { return this._timestampEstadoCuadreField; }
			set { this._timestampEstadoCuadreField = value; }
		}

		public string TimestampUltimaModificacion
		{
			get { return this._timestampUltimaModificacionField; }
			set { this._timestampUltimaModificacionField = value; }
		}

		#region Fields
		private Interfaces.Enum.EstadoRegistroSIIType _estadoRegistroField;
		private string _codigoErrorRegistroField;
		private string _descripcionErrorRegistroField;
		private Interfaces.Enum.EstadoCuadreType _estadoCuadreField;
		private bool _estadoCuadreFieldSpecified;
		private string _timestampEstadoCuadreField;
		private string _timestampUltimaModificacionField;

		#endregion
	}



	/// <summary>
	/// Invoice record built on RegistroSii that adds the invoice identifier, held in an
	/// ObjectContainer, and an external reference string.
	/// </summary>
	public class Factura : RegistroSii, Interfaces.Entities.Factura.IFactura
	{
		#region Campos de la clase Registro SII
		/// <summary>
		/// Marks that IDFactura has been used; the IDFactura getter sets it and the setter clears
		/// it only when the container ends up holding null.
		/// </summary>
		public bool IDFacturaInstantiated { get; set; }

		public Interfaces.Entities.Factura.IIDFactura IDFactura
		{
			// Any read, including one by a serializer, sets the flag to true whether or not the
			// container holds an instance.
			get
			{
				IDFacturaInstantiated = true;
				return this._iDFacturaEmitidaField.Instance;
			}
			// A non-null assignment leaves the flag as it was, because the null check reads the
			// container directly and not through this property; the next read of IDFactura sets
			// it.
			set
			{
				this._iDFacturaEmitidaField.Instance = value;
				if (this._iDFacturaEmitidaField.Instance == null)
					IDFacturaInstantiated = false;
			}
		}

		public string RefExterna
		{
			get { return this._refExternaField; }
			set { this._refExternaField = value; }
		}

		#region Campos
		/// <summary>
		/// The second type argument names the concrete IDFactura class paired with the IIDFactura
		/// interface in the container; the field is readonly, so only its Instance changes.
		/// </summary>
		private readonly ObjectContainer<Interfaces.Entities.Factura.IIDFactura, IDFactura> _iDFacturaEmitidaField = new ObjectContainer<Interfaces.Entities.Factura.IIDFactura, IDFactura>();
		private string _refExternaField;

		#endregion
		#endregion
	}


	/// <summary>
	/// Invoice detail: type, rectification data, regime keys, amounts, description and several
	/// optional enum flags, each with its own Specified switch for XmlSerializer.
	/// </summary>
	public class FacturaDetalle : Interfaces.Entities.Factura.IFacturaDetalle
	{
		#region Campos
		private string _baseImponibleACosteField;
		private Interfaces.Enum.IdOperacionesTrascendenciaTributariaType _claveRegimenEspecialOTrascendenciaField;
		private string _descripcionOperacionField;
		private string _fechaOperacionField;
		private string _importeTotalField;
		private Interfaces.Enum.ClaveTipoFacturaType _tipoFacturaField;
		private Interfaces.Enum.ClaveTipoRectificativaType _tipoRectificativaField;
		private bool _tipoRectificativaFieldSpecified;
		private Interfaces.Enum.IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional1Field;
		private bool claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;
		private Interfaces.Enum.IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional2Field;
		private bool claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;
		private string numRegistroAcuerdoFacturacionField;
		private string _refExternaField;
		/// <summary>
		/// One backing field and its Specified flag serve two public properties:
		/// FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas and the HB_ alias
		/// further down.
		/// </summary>
		private Interfaces.Enum.EmitidaPorTercerosType _facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas;
		private bool _facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified;
		private Interfaces.Enum.MacrodatoType _macrodato;
		private bool _macrodatoSpecified;
		private Interfaces.Enum.SimplificadaCualificadaType _facturaSimplificadaArticulos72_73;
		private bool _facturaSimplificadaArticulos72_73Specified;
		private Interfaces.Enum.CompletaSinDestinatarioType _facturaSinIdentifDestinatarioAritculo61d;
		private bool _facturaSinIdentifDestinatarioAritculo61dSpecified;
		private Interfaces.Enum.HidrocarburosExtraidosDepositoType _hidrocarburosExtraidosDeposito;
		private bool _hidrocarburosExtraidosDepositoSpecified;
		private Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType _regPrevioGGEEoREDEMEoCompetencia;
		private bool _regPrevioGGEEoREDEMEoCompetenciaSpecified;

		#endregion

		public Interfaces.Enum.ClaveTipoFacturaType TipoFactura
		{
			get { return this._tipoFacturaField; }
			set { this._tipoFacturaField = value; }
		}

		/// <summary>
		/// The value only reaches the XML when TipoRectificativaSpecified is true; while that flag
		/// is false, whatever is stored here is ignored on output.
		/// </summary>
		public Interfaces.Enum.ClaveTipoRectificativaType TipoRectificativa
		{
			get { return this._tipoRectificativaField; }
			set { this._tipoRectificativaField = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TipoRectificativaSpecified
		{
			get { return this._tipoRectificativaFieldSpecified; }
			set { this._tipoRectificativaFieldSpecified = value; }
		}

		public bool FacturasAgrupadasInstantiated { get; set; }

		/// <summary>
		/// Each entry is written as an IDFacturaAgrupada element; with IsNullable false, null
		/// entries get no xsi:nil element. Reading the property sets FacturasAgrupadasInstantiated.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaAgrupada", IsNullable = false)]
		public Interfaces.Entities.Factura.IIDFacturaARList FacturasAgrupadas
		{
			get
			{
				FacturasAgrupadasInstantiated = true;
				return this._facturasAgrupadasField.Instance;
			}
			set
			{
				this._facturasAgrupadasField.Instance = value;
				if (this._facturasAgrupadasField.Instance == null)
					FacturasAgrupadasInstantiated = false;
			}
		}

		public bool FacturasRectificadasInstantiated { get; set; }

		/// <summary>
		/// Same pattern as FacturasAgrupadas, but entries are written as IDFacturaRectificada and
		/// the FacturasRectificadasInstantiated flag is tracked.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaRectificada", IsNullable = false)]
		public Interfaces.Entities.Factura.IIDFacturaARList FacturasRectificadas
		{
			get
			{
				FacturasRectificadasInstantiated = true;
				return this._facturasRectificadasField.Instance;
			}
			set
			{
				this._facturasRectificadasField.Instance = value;
				if (this._facturasRectificadasField.Instance == null)
					FacturasRectificadasInstantiated = false;
			}
		}

		public bool ImporteRectificacionInstantiated { get; set; }

		/// <summary>
		/// The rectification breakdown lives in a container whose concrete type is
		/// DesgloseRectificacion from the FacturasEmitidas namespace; reading sets
		/// ImporteRectificacionInstantiated, and a null assignment clears it.
		/// </summary>
		public Interfaces.Entities.Factura.FacturasEmitidas.IDesgloseRectificacion ImporteRectificacion
		{
			get
			{
				ImporteRectificacionInstantiated = true;
				return this._importeRectificacionField.Instance;
			}
			set
			{
				this._importeRectificacionField.Instance = value;
				if (this._importeRectificacionField.Instance == null)
					ImporteRectificacionInstantiated = false;
			}
		}

		public string FechaOperacion
		{
			get { return this._fechaOperacionField; }
			set { this._fechaOperacionField = value; }
		}

		/// <summary>
		/// The main regime key has no Specified flag and is always written; only the two additional
		/// keys below can be left out.
		/// </summary>
		public Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia
		{
			get { return this._claveRegimenEspecialOTrascendenciaField; }
			set { this._claveRegimenEspecialOTrascendenciaField = value; }
		}

		public Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1
		{
			get { return this.claveRegimenEspecialOTrascendenciaAdicional1Field; }
			set { this.claveRegimenEspecialOTrascendenciaAdicional1Field = value; }
		}

		/// <summary>
		/// Controls whether ClaveRegimenEspecialOTrascendenciaAdicional1 is written; setting the
		/// key alone does not make it appear in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified
		{
			get { return this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified; }
			set { this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified = value; }
		}

		public Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2
		{
			get { return this.claveRegimenEspecialOTrascendenciaAdicional2Field; }
			set { this.claveRegimenEspecialOTrascendenciaAdicional2Field = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified
		{
			get { return this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified; }
			set { this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified = value; }
		}

		public string NumRegistroAcuerdoFacturacion
		{
			get { return this.numRegistroAcuerdoFacturacionField; }
			set { this.numRegistroAcuerdoFacturacionField = value; }
		}

		/// <summary>
		/// Amounts are strings, so decimal separators and precision go through exactly as the
		/// caller writes them; no arithmetic or validation happens here.
		/// </summary>
		public string ImporteTotal
		{
			get { return this._importeTotalField; }
			set { this._importeTotalField = value; }
		}

		public string BaseImponibleACoste
		{
			get { return this._baseImponibleACosteField; }
			set { this._baseImponibleACosteField = value; }
		}

		public string DescripcionOperacion
		{
			get { return this._descripcionOperacionField; }
			set { this._descripcionOperacionField = value; }
		}

		public string RefExterna
		{
			get { return this._refExternaField; }
			set { this._refExternaField = value; }
		}

		/// <summary>
		/// XmlSerializer writes this element only when
		/// FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified is true.
		/// </summary>
		public Interfaces.Enum.EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas
		{
			get { return this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas; }
			set { this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified
		{
			get { return this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified; }
			set { this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = value; }
		}

		/// <summary>
		/// Reads and writes the same field as
		/// FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas, so a change through
		/// either name shows up in both.
		/// </summary>
		public Interfaces.Enum.EmitidaPorTercerosType HB_FacturacionDispAdicionalTerceayDelMercadoOrganizadoDelGas
		{
			get { return this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas; }
			set { this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = value; }
		}

		/// <summary>
		/// Shares its flag field with
		/// FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified, so setting
		/// one sets the other.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HB_FacturacionDispAdicionalTerceadoOrganizadoDelGasSpecified
		{
			get { return this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified; }
			set { this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = value; }
		}

		/// <summary>
		/// XmlSerializer calls a ShouldSerialize{Property} method to decide whether to write a
		/// property; this one returns the shared Specified flag for the HB_ element. For example,
		/// once the flag is set true, both element names are written with the same value.
		/// </summary>
		public bool ShouldSerializeHB_FacturacionDispAdicionalTerceayDelMercadoOrganizadoDelGas()
		{
			return this._facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified;
		}

		/// <summary>
		/// Each pair from here on keeps the same rule: the enum value reaches the XML only while
		/// its Specified flag is true.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MacrodatoSpecified
		{
			get { return this._macrodatoSpecified; }
			set { this._macrodatoSpecified = value; }
		}

		public Interfaces.Enum.MacrodatoType Macrodato
		{
			get { return this._macrodato; }
			set { this._macrodato = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FacturaSimplificadaArticulos72_73Specified
		{
			get { return this._facturaSimplificadaArticulos72_73Specified; }
			set { this._facturaSimplificadaArticulos72_73Specified = value; }
		}

		public Interfaces.Enum.SimplificadaCualificadaType FacturaSimplificadaArticulos72_73
		{
			get { return this._facturaSimplificadaArticulos72_73; }
			set { this._facturaSimplificadaArticulos72_73 = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FacturaSinIdentifDestinatarioAritculo61dSpecified
		{
			get { return this._facturaSinIdentifDestinatarioAritculo61dSpecified; }
			set { this._facturaSinIdentifDestinatarioAritculo61dSpecified = value; }
		}

		public Interfaces.Enum.CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d
		{
			get { return this._facturaSinIdentifDestinatarioAritculo61d; }
			set { this._facturaSinIdentifDestinatarioAritculo61d = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool HidrocarburosExtraidosDepositoSpecified
		{
			get { return this._hidrocarburosExtraidosDepositoSpecified; }
			set { this._hidrocarburosExtraidosDepositoSpecified = value; }
		}

		public Interfaces.Enum.HidrocarburosExtraidosDepositoType HidrocarburosExtraidosDeposito
		{
			get { return this._hidrocarburosExtraidosDeposito; }
			set { this._hidrocarburosExtraidosDeposito = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified
		{
			get { return this._regPrevioGGEEoREDEMEoCompetenciaSpecified; }
			set { this._regPrevioGGEEoREDEMEoCompetenciaSpecified = value; }
		}

		public Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia
		{
			get { return this._regPrevioGGEEoREDEMEoCompetencia; }
			set { this._regPrevioGGEEoREDEMEoCompetencia = value; }
		}

		#region Campos
		/// <summary>
		/// The two invoice-reference lists are separate containers of the same type, so agrupadas
		/// and rectificadas never share one list instance.
		/// </summary>
		private readonly ObjectContainer<Interfaces.Entities.Factura.IIDFacturaARList, IDFacturaARList> _facturasAgrupadasField = new ObjectContainer<Interfaces.Entities.Factura.IIDFacturaARList, IDFacturaARList>();

		private readonly ObjectContainer<Interfaces.Entities.Factura.IIDFacturaARList, IDFacturaARList> _facturasRectificadasField = new ObjectContainer<Interfaces.Entities.Factura.IIDFacturaARList, IDFacturaARList>();
		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IDesgloseRectificacion, CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.DesgloseRectificacion> _importeRectificacionField = new ObjectContainer<Interfaces.Entities.Factura.FacturasEmitidas.IDesgloseRectificacion, CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.DesgloseRectificacion>();

		#endregion

	}


	/// <summary>
	/// List of invoices over ListBase with IFactura as the interface type and Factura as the
	/// concrete type; the constructor taking a List passes it to ListBase.
	/// </summary>
	public class FacturaList : ListBase<Interfaces.Entities.Factura.IFactura, Factura>, Interfaces.Entities.Factura.IFacturaList
	{
		public FacturaList()
		{
		}
		public FacturaList(System.Collections.Generic.List<Interfaces.Entities.Factura.IFactura> list)
			: base(list)
		{
		}
		/// <summary>
		/// Explicit interface implementations forward to ListBase, so these members can only be
		/// called through an IFacturaList reference.
		/// </summary>
		System.Collections.Generic.IList<CallaBex.SII.Interfaces.Entities.Factura.IFactura>
			Interfaces.Entities.Factura.IFacturaList.ToList()
		{
			return base.ToList();
		}
		CallaBex.SII.Interfaces.Entities.Factura.IFactura[] CallaBex.SII.Interfaces.Entities.Factura.IFacturaList.ToArray()
		{
			return base.ToArray();
		}
		/// <summary>
		/// Passes the given interface list to ListBase.ToObject and returns nothing, so any effect
		/// is on this list's own state.
		/// </summary>
		void CallaBex.SII.Interfaces.Entities.Factura.IFacturaList.ToObject(
			System.Collections.Generic.IList<CallaBex.SII.Interfaces.Entities.Factura.IFactura> list)
		{
			base.ToObject(list);
		}
	}


	/// <summary>
	/// Article 25 document data: notary name, protocol number and an optional document type.
	/// </summary>
	public class IDDocumentoArt25 : Interfaces.Entities.Factura.IIDDocumentoArt25
	{
		#region Campos

		private string _apellidosNombreNotarioField;
		private string _numeroProtocoloField;
		private Interfaces.Enum.TipoDocumArt25Type _tipoDocumArt25Field;
		private bool _tipoDocumArt25Specified;

		#endregion
		public string ApellidosNombreNotario
		{
			get { return this._apellidosNombreNotarioField; }
			set { this._apellidosNombreNotarioField = value; }
		}

		public string NumeroProtocolo
		{
			get { return this._numeroProtocoloField; }
			set { this._numeroProtocoloField = value; }
		}

		public Interfaces.Enum.TipoDocumArt25Type TipoDocumArt25
		{
			get { return this._tipoDocumArt25Field; }
			set { this._tipoDocumArt25Field = value; }
		}

		/// <summary>
		/// Without this flag set to true, TipoDocumArt25 is left out of the XML even when a value
		/// has been assigned.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TipoDocumArt25Specified
		{
			get { return this._tipoDocumArt25Specified; }
			set { this._tipoDocumArt25Specified = value; }
		}
	}


	/// <summary>
	/// List of Article 25 documents with the same explicit forwarding to ListBase as FacturaList.
	/// </summary>
	public class IDDocumentoArt25List : ListBase<Interfaces.Entities.Factura.IIDDocumentoArt25, IDDocumentoArt25>, Interfaces.Entities.Factura.IIDDocumentoArt25List
	{
		public IDDocumentoArt25List()
		{
		}
		public IDDocumentoArt25List(System.Collections.Generic.List<Interfaces.Entities.Factura.IIDDocumentoArt25> list)
			: base(list)
		{
		}
		System.Collections.Generic.IList<CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25>
			Interfaces.Entities.Factura.IIDDocumentoArt25List.ToList()
		{
			return base.ToList();
		}
		CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25[] CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25List.ToArray()
		{
			return base.ToArray();
		}
		void CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25List.ToObject(
			System.Collections.Generic.IList<CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25> list)
		{
			base.ToObject(list);
		}
	}


	/// <summary>
	/// Invoice issuer given by name plus exactly one identifier element, either IDOtro or NIF,
	/// chosen through the Item choice property.
	/// </summary>
	public class IDEmisorFactura : Interfaces.Entities.Factura.IIDEmisorFactura
	{
		#region Campos

		/// <summary>
		/// Cache for Item; the Item getter overwrites it on every read from the two flags, so a
		/// value kept only here does not survive a read.
		/// </summary>
		private object _itemField;
		private string _nIf;
		private string _nombreRazonField;
		private readonly ObjectContainer<Interfaces.Entities.Factura.IIDOtro, IDOtro> _idotro = new ObjectContainer<Interfaces.Entities.Factura.IIDOtro, IDOtro>();

		#endregion
		public string NombreRazon
		{
			get { return this._nombreRazonField; }
			set { this._nombreRazonField = value; }
		}

		/// <summary>
		/// XmlSerializer picks the element name from the runtime type of Item: an IDOtro object is
		/// written as IDOtro, and a string is written as NIF.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtro))]
		[System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
		public object Item
		{
			get
			{
				// IDOtro takes priority over NIF. For example, after setting NIF to "B1" and then
				// reading the IDOtro property, Item returns the IDOtro container's instance,
				// because that read set IDOtroInstantiated. With neither flag set, the result is
				// null.
				if (IDOtroInstantiated)
					_itemField = _idotro.Instance;
				else if (NIFInstantiated)
					_itemField = _nIf;
				else
					_itemField = null;

				return this._itemField;
			}
			set
			{
				// Assigning an IIDOtro or a string fills the matching field and sets its flag; a
				// null or any other type only changes the cache and leaves both flags unchanged,
				// so a later read can still return an earlier identifier.
				this._itemField = value;
				if (value is Interfaces.Entities.Factura.IIDOtro)
				{
					_idotro.Instance = (Interfaces.Entities.Factura.IIDOtro)value;
					IDOtroInstantiated = true;
				}
				else if (value is string)
				{
					_nIf = (string)value;
					NIFInstantiated = true;
				}
			}
		}

		/// <summary>
		/// Set by any read of IDOtro or by assigning an IIDOtro to Item; cleared only when IDOtro
		/// is set so that its container holds null.
		/// </summary>
		public bool IDOtroInstantiated { get; set; }

		public CallaBex.SII.Interfaces.Entities.Factura.IIDOtro IDOtro
		{
			get
			{
				// Even a read that returns null sets the flag, so merely inspecting IDOtro makes
				// Item prefer it over NIF afterwards.
				IDOtroInstantiated = true;
				return _idotro.Instance;
			}
			set
			{
				_idotro.Instance = value;
				if (_idotro.Instance == null)
					IDOtroInstantiated = false;
			}
		}

		public bool NIFInstantiated { get; set; }

		/// <summary>
		/// Reading NIF sets NIFInstantiated; assigning null or an empty string clears it, and a
		/// non-empty assignment leaves the flag as it was until the next read.
		/// </summary>
		public string NIF
		{
			get
			{
				NIFInstantiated = true;
				return _nIf;
			}
			set
			{
				_nIf = value;
				if (string.IsNullOrEmpty(_nIf))
					NIFInstantiated = false;
			}
		}
	}




	/// <summary>
	/// Invoice identifier: the issuer in an ObjectContainer plus series number, issue date and an
	/// end-of-range series number, all as strings.
	/// </summary>
	public class IDFactura : Interfaces.Entities.Factura.IIDFactura
	{

		public bool IDEmisorFacturaInstantiated { get; set; }

		public Interfaces.Entities.Factura.IIDEmisorFactura IDEmisorFactura
		{
			get
			{
				IDEmisorFacturaInstantiated = true;
				return this._iDEmisorFactura.Instance;
			}
			set
			{
				this._iDEmisorFactura.Instance = value;
				if (this._iDEmisorFactura.Instance == null)
					IDEmisorFacturaInstantiated = false;
			}
		}

		public string NumSerieFacturaEmisor
		{
			get { return this._numSerieFacturaEmisorField; }
			set { this._numSerieFacturaEmisorField = value; }
		}

		public string FechaExpedicionFacturaEmisor
		{
			get { return this._fechaExpedicionFacturaEmisorField; }
			set { this._fechaExpedicionFacturaEmisorField = value; }
		}

		/// <summary>
		/// Kept in its own field, apart from NumSerieFacturaEmisor, so both series numbers can be
		/// set together.
		/// </summary>
		public string NumSerieFacturaEmisorResumenFin
		{
			get { return this._numSerieFacturaEmisorResumenFin; }
			set { this._numSerieFacturaEmisorResumenFin = value; }
		}

		#region Campos
		private readonly ObjectContainer<Interfaces.Entities.Factura.IIDEmisorFactura, IDEmisorFactura> _iDEmisorFactura = new ObjectContainer<Interfaces.Entities.Factura.IIDEmisorFactura, IDEmisorFactura>();
		private string _fechaExpedicionFacturaEmisorField;
		private string _numSerieFacturaEmisorField;
		private string _numSerieFacturaEmisorResumenFin;

		#endregion
	}


	/// <summary>
	/// Short invoice reference made only of series number and issue date, with no issuer; entries
	/// of the agrupadas and rectificadas lists.
	/// </summary>
	public class IDFacturaAR : Interfaces.Entities.Factura.IIDFacturaAR
	{
		#region Campos

		private string _fechaExpedicionFacturaEmisorField;
		private string _numSerieFacturaEmisorField;

		#endregion
		public string NumSerieFacturaEmisor
		{
			get { return this._numSerieFacturaEmisorField; }
			set { this._numSerieFacturaEmisorField = value; }
		}

		public string FechaExpedicionFacturaEmisor
		{
			get { return this._fechaExpedicionFacturaEmisorField; }
			set { this._fechaExpedicionFacturaEmisorField = value; }
		}
	}


	/// <summary>
	/// List of the short references, forwarding its interface members to ListBase.
	/// </summary>
	public class IDFacturaARList : ListBase<Interfaces.Entities.Factura.IIDFacturaAR, IDFacturaAR>, Interfaces.Entities.Factura.IIDFacturaARList
	{
		public IDFacturaARList()
		{
		}
		public IDFacturaARList(System.Collections.Generic.List<Interfaces.Entities.Factura.IIDFacturaAR> list)
			: base(list)
		{
		}
		System.Collections.Generic.IList<Interfaces.Entities.Factura.IIDFacturaAR>
			Interfaces.Entities.Factura.IIDFacturaARList.ToList()
		{
			return base.ToList();
		}
		Interfaces.Entities.Factura.IIDFacturaAR[] Interfaces.Entities.Factura.IIDFacturaARList.ToArray()
		{
			return base.ToArray();
		}
		void Interfaces.Entities.Factura.IIDFacturaARList.ToObject(
			System.Collections.Generic.IList<Interfaces.Entities.Factura.IIDFacturaAR> list)
		{
			base.ToObject(list);
		}
	}


	/// <summary>
	/// Foreign or alternative identifier: optional country code, identifier type and the identifier
	/// text.
	/// </summary>
	public class IDOtro : Interfaces.Entities.Factura.IIDOtro
	{
		#region Campos

		private Interfaces.Enum.CountryType2 _codigoPaisField;
		private bool _codigoPaisFieldSpecified;
		private Interfaces.Enum.PersonaFisicaJuridicaIDTypeType
			_iDTypeField;
		private string idField;

		#endregion
		public Interfaces.Enum.CountryType2 CodigoPais
		{
			get { return this._codigoPaisField; }
			set { this._codigoPaisField = value; }
		}

		/// <summary>
		/// CodigoPais is written only while this is true; IDType and ID have no flag and are always
		/// written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CodigoPaisSpecified
		{
			get { return this._codigoPaisFieldSpecified; }
			set { this._codigoPaisFieldSpecified = value; }
		}

		public Interfaces.Enum.PersonaFisicaJuridicaIDTypeType
			IDType
		{
			get { return this._iDTypeField; }
			set { this._iDTypeField = value; }
		}

		public string ID
		{
			get { return this.idField; }
			set { this.idField = value; }
		}

	}




	/// <summary>
	/// Tax period as a year string and a period enum, both always written.
	/// </summary>
	public class PeriodoImpositivo : Interfaces.Entities.IPeriodoImpositivo
	{
		#region Campos

		private string _ejercicioField;
		private Interfaces.Enum.TipoPeriodoType _periodoField;

		#endregion
		public string Ejercicio
		{
			get { return this._ejercicioField; }
			set { this._ejercicioField = value; }
		}

		public Interfaces.Enum.TipoPeriodoType Periodo
		{
			get { return this._periodoField; }
			set { this._periodoField = value; }
		}
	}

	#endregion

}

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
	#region Recibidas

	/// <summary>
	/// VAT breakdown of a received invoice as two separate lists, reverse-charge lines and ordinary
	/// lines, each held in a container and tracked by an Instantiated flag.
	/// </summary>
	public class DesgloseFacturaRecibidas : CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.IDesgloseFacturaRecibidas
	{
		#region Campos

		public bool InversionSujetoPasivoInstantiated { get; set; }

		/// <summary>
		/// Entries are written as DetalleIVA elements; reading sets
		/// InversionSujetoPasivoInstantiated, and a null assignment clears it.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("DetalleIVA", IsNullable = false)]
		public CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibida2List
			InversionSujetoPasivo
		{
			get
			{
				InversionSujetoPasivoInstantiated = true;
				return _inversionSujetoPasivoField.Instance;
			}
			set
			{
				_inversionSujetoPasivoField.Instance = value;
				if (_inversionSujetoPasivoField.Instance == null)
					InversionSujetoPasivoInstantiated = false;
			}
		}

		public bool DesgloseIVAInstantiated { get; set; }

		/// <summary>
		/// Also written as DetalleIVA items, but built from the DetalleIVARecibida line type with
		/// its extra compensation and surcharge amounts.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("DetalleIVA", IsNullable = false)]
		public CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibidaList DesgloseIVA
		{
			get
			{
				DesgloseIVAInstantiated = true;
				return _desgloseIvaField.Instance;
			}
			set
			{
				_desgloseIvaField.Instance = value;
				if (_desgloseIvaField.Instance == null)
					DesgloseIVAInstantiated = false;
			}
		}
		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibidaList, DetalleIVARecibidaList> _desgloseIvaField = new ObjectContainer<Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibidaList, DetalleIVARecibidaList>();
		private readonly ObjectContainer<Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibida2List, DetalleIVARecibida2List> _inversionSujetoPasivoField = new ObjectContainer<Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibida2List, DetalleIVARecibida2List>();

		#endregion
	}

	/// <summary>
	/// Received-invoice VAT line that adds deductible quota, compensation percent and amount,
	/// investment-good flag, implicit tax load and retailer surcharge quota, all as strings, to the
	/// fields inherited from DetalleIVA.
	/// </summary>
	public class DetalleIVARecibida : DetalleIVA,
		Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibida
	{
		#region Campos

		private string _cuotaSoportadaField;
		private string _importeCompensacionREAGYPField;
		private string _porcentCompensacionREAGYPField;
		private string _cargaImpositivaImplicita;
		private string _cuotaRecargoMinorista;
		private string _bienInversion;

		#endregion
		public string CuotaSoportada
		{
			get { return this._cuotaSoportadaField; }
			set { this._cuotaSoportadaField = value; }
		}

		public string PorcentCompensacionREAGYP
		{
			get { return this._porcentCompensacionREAGYPField; }
			set { this._porcentCompensacionREAGYPField = value; }
		}

		public string ImporteCompensacionREAGYP
		{
			get { return this._importeCompensacionREAGYPField; }
			set { this._importeCompensacionREAGYPField = value; }
		}

		public string BienInversion
		{
			get { return this._bienInversion; }
			set { this._bienInversion = value; }
		}

		public string CargaImpositivaImplicita
		{
			get { return this._cargaImpositivaImplicita; }
			set { this._cargaImpositivaImplicita = value; }
		}

		public string CuotaRecargoMinorista
		{
			get { return this._cuotaRecargoMinorista; }
			set { this._cuotaRecargoMinorista = value; }
		}
	}

	/// <summary>
	/// Reduced received-invoice VAT line used for reverse-charge entries, adding only the
	/// deductible quota and the investment-good value to DetalleIVA.
	/// </summary>
	public class DetalleIVARecibida2 : DetalleIVA,
		Interfaces.Entities.Factura.FacturasRecibidas.IDetalleIvaRecibida2
	{
		#region Campos

		private string _cuotaSoportadaField;
		private string _bienInversion;

		#endregion

		public string CuotaSoportada
		{
			get { return this._cuotaSoportadaField; }
			set { this._cuotaSoportadaField = value; }
		}

		public string BienInversion
		{
			get { return this._bienInversion; }
			set { this._bienInversion = value; }
		}
	}
	#endregion
}
