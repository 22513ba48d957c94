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
	[System.Xml.Serialization.XmlInclude(typeof(FacturaRecibidaType))]
	[System.Xml.Serialization.XmlInclude(typeof(FacturaExpedidaType))]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
	public class FacturaType
	{
		private ClaveTipoFacturaType tipoFacturaField;

		private ClaveTipoRectificativaType tipoRectificativaField;

		private bool tipoRectificativaFieldSpecified;

		private IDFacturaARType[] facturasAgrupadasField;

		private IDFacturaARType[] facturasRectificadasField;

		private DesgloseRectificacionType importeRectificacionField;

		private string fechaOperacionField;

		private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaField;

		private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional1Field;

		private bool claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;

		private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional2Field;

		private bool claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;

		private string numRegistroAcuerdoFacturacionField;

		private string importeTotalField;

		private string baseImponibleACosteField;

		private string descripcionOperacionField;

		private string refExternaField;

		private SimplificadaCualificadaType facturaSimplificadaArticulos72_73Field;

		private bool facturaSimplificadaArticulos72_73FieldSpecified;

		private PersonaFisicaJuridicaUnicaESType entidadSucedidaField;

		private RegPrevioGGEEoREDEMEoCompetenciaType regPrevioGGEEoREDEMEoCompetenciaField;

		private bool regPrevioGGEEoREDEMEoCompetenciaFieldSpecified;

		private MacrodatoType macrodatoField;

		private bool macrodatoFieldSpecified;

		public ClaveTipoFacturaType TipoFactura
		{
			get
			{
				return tipoFacturaField;
			}
			set
			{
				tipoFacturaField = value;
			}
		}

		public ClaveTipoRectificativaType TipoRectificativa
		{
			get
			{
				return tipoRectificativaField;
			}
			set
			{
				tipoRectificativaField = value;
			}
		}

		[XmlIgnore]
		public bool TipoRectificativaSpecified
		{
			get
			{
				return tipoRectificativaFieldSpecified;
			}
			set
			{
				tipoRectificativaFieldSpecified = value;
			}
		}

		[XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
		public IDFacturaARType[] FacturasAgrupadas
		{
			get
			{
				return facturasAgrupadasField;
			}
			set
			{
				facturasAgrupadasField = value;
			}
		}

		[XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
		public IDFacturaARType[] FacturasRectificadas
		{
			get
			{
				return facturasRectificadasField;
			}
			set
			{
				facturasRectificadasField = value;
			}
		}

		public DesgloseRectificacionType ImporteRectificacion
		{
			get
			{
				return importeRectificacionField;
			}
			set
			{
				importeRectificacionField = value;
			}
		}

		public string FechaOperacion
		{
			get
			{
				return fechaOperacionField;
			}
			set
			{
				fechaOperacionField = value;
			}
		}

		public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia
		{
			get
			{
				return claveRegimenEspecialOTrascendenciaField;
			}
			set
			{
				claveRegimenEspecialOTrascendenciaField = value;
			}
		}

		public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1
		{
			get
			{
				return claveRegimenEspecialOTrascendenciaAdicional1Field;
			}
			set
			{
				claveRegimenEspecialOTrascendenciaAdicional1Field = value;
			}
		}

		[XmlIgnore]
		public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified
		{
			get
			{
				return claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;
			}
			set
			{
				claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified = value;
			}
		}

		public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2
		{
			get
			{
				return claveRegimenEspecialOTrascendenciaAdicional2Field;
			}
			set
			{
				claveRegimenEspecialOTrascendenciaAdicional2Field = value;
			}
		}

		[XmlIgnore]
		public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified
		{
			get
			{
				return claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;
			}
			set
			{
				claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified = value;
			}
		}

		public string NumRegistroAcuerdoFacturacion
		{
			get
			{
				return numRegistroAcuerdoFacturacionField;
			}
			set
			{
				numRegistroAcuerdoFacturacionField = value;
			}
		}

		public string ImporteTotal
		{
			get
			{
				return importeTotalField;
			}
			set
			{
				importeTotalField = value;
			}
		}

		public string BaseImponibleACoste
		{
			get
			{
				return baseImponibleACosteField;
			}
			set
			{
				baseImponibleACosteField = value;
			}
		}

		public string DescripcionOperacion
		{
			get
			{
				return descripcionOperacionField;
			}
			set
			{
				descripcionOperacionField = value;
			}
		}

		public string RefExterna
		{
			get
			{
				return refExternaField;
			}
			set
			{
				refExternaField = value;
			}
		}

		[XmlElement("FacturaSimplificadaArticulos7.2_7.3")]
		public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73
		{
			get
			{
				return facturaSimplificadaArticulos72_73Field;
			}
			set
			{
				facturaSimplificadaArticulos72_73Field = value;
			}
		}

		[XmlIgnore]
		public bool FacturaSimplificadaArticulos72_73Specified
		{
			get
			{
				return facturaSimplificadaArticulos72_73FieldSpecified;
			}
			set
			{
				facturaSimplificadaArticulos72_73FieldSpecified = value;
			}
		}

		public PersonaFisicaJuridicaUnicaESType EntidadSucedida
		{
			get
			{
				return entidadSucedidaField;
			}
			set
			{
				entidadSucedidaField = value;
			}
		}

		public RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia
		{
			get
			{
				return regPrevioGGEEoREDEMEoCompetenciaField;
			}
			set
			{
				regPrevioGGEEoREDEMEoCompetenciaField = value;
			}
		}

		[XmlIgnore]
		public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified
		{
			get
			{
				return regPrevioGGEEoREDEMEoCompetenciaFieldSpecified;
			}
			set
			{
				regPrevioGGEEoREDEMEoCompetenciaFieldSpecified = value;
			}
		}

		public MacrodatoType Macrodato
		{
			get
			{
				return macrodatoField;
			}
			set
			{
				macrodatoField = value;
			}
		}

		[XmlIgnore]
		public bool MacrodatoSpecified
		{
			get
			{
				return macrodatoFieldSpecified;
			}
			set
			{
				macrodatoFieldSpecified = value;
			}
		}
	}
}
