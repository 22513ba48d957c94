using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
	public class FacturaExpedidaType : FacturaType
	{
		private DatosInmuebleType[] datosInmuebleField;

		private string importeTransmisionInmueblesSujetoAIVAField;

		private EmitidaPorTercerosType emitidaPorTercerosODestinatarioField;

		private bool emitidaPorTercerosODestinatarioFieldSpecified;

		private EmitidaPorTercerosType facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField;

		private bool facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified;

		private VariosDestinatariosType variosDestinatariosField;

		private bool variosDestinatariosFieldSpecified;

		private CuponType cuponField;

		private bool cuponFieldSpecified;

		private CompletaSinDestinatarioType facturaSinIdentifDestinatarioAritculo61dField;

		private bool facturaSinIdentifDestinatarioAritculo61dFieldSpecified;

		private PersonaFisicaJuridicaType contraparteField;

		private FacturaExpedidaTypeTipoDesglose tipoDesgloseField;

		[XmlArrayItem("DetalleInmueble", IsNullable = false)]
		public DatosInmuebleType[] DatosInmueble
		{
			get
			{
				return datosInmuebleField;
			}
			set
			{
				datosInmuebleField = value;
			}
		}

		public string ImporteTransmisionInmueblesSujetoAIVA
		{
			get
			{
				return importeTransmisionInmueblesSujetoAIVAField;
			}
			set
			{
				importeTransmisionInmueblesSujetoAIVAField = value;
			}
		}

		public EmitidaPorTercerosType EmitidaPorTercerosODestinatario
		{
			get
			{
				return emitidaPorTercerosODestinatarioField;
			}
			set
			{
				emitidaPorTercerosODestinatarioField = value;
			}
		}

		[XmlIgnore]
		public bool EmitidaPorTercerosODestinatarioSpecified
		{
			get
			{
				return emitidaPorTercerosODestinatarioFieldSpecified;
			}
			set
			{
				emitidaPorTercerosODestinatarioFieldSpecified = value;
			}
		}

		public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas
		{
			get
			{
				return facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField;
			}
			set
			{
				facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField = value;
			}
		}

		[XmlIgnore]
		public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified
		{
			get
			{
				return facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified;
			}
			set
			{
				facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified = value;
			}
		}

		public VariosDestinatariosType VariosDestinatarios
		{
			get
			{
				return variosDestinatariosField;
			}
			set
			{
				variosDestinatariosField = value;
			}
		}

		[XmlIgnore]
		public bool VariosDestinatariosSpecified
		{
			get
			{
				return variosDestinatariosFieldSpecified;
			}
			set
			{
				variosDestinatariosFieldSpecified = value;
			}
		}

		public CuponType Cupon
		{
			get
			{
				return cuponField;
			}
			set
			{
				cuponField = value;
			}
		}

		[XmlIgnore]
		public bool CuponSpecified
		{
			get
			{
				return cuponFieldSpecified;
			}
			set
			{
				cuponFieldSpecified = value;
			}
		}

		[XmlElement("FacturaSinIdentifDestinatarioAritculo6.1.d")]
		public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d
		{
			get
			{
				return facturaSinIdentifDestinatarioAritculo61dField;
			}
			set
			{
				facturaSinIdentifDestinatarioAritculo61dField = value;
			}
		}

		[XmlIgnore]
		public bool FacturaSinIdentifDestinatarioAritculo61dSpecified
		{
			get
			{
				return facturaSinIdentifDestinatarioAritculo61dFieldSpecified;
			}
			set
			{
				facturaSinIdentifDestinatarioAritculo61dFieldSpecified = value;
			}
		}

		public PersonaFisicaJuridicaType Contraparte
		{
			get
			{
				return contraparteField;
			}
			set
			{
				contraparteField = value;
			}
		}

		public FacturaExpedidaTypeTipoDesglose TipoDesglose
		{
			get
			{
				return tipoDesgloseField;
			}
			set
			{
				tipoDesgloseField = value;
			}
		}
	}
}
