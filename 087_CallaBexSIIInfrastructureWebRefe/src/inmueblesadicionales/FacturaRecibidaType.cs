// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/FacturaRecibidaType.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
	public class FacturaRecibidaType : FacturaType
	{
		private DesgloseFacturaRecibidasType desgloseFacturaField;

		private PersonaFisicaJuridicaType contraparteField;

		private string fechaRegContableField;

		private string cuotaDeducibleField;

		public DesgloseFacturaRecibidasType DesgloseFactura
		{
			get
			{
				return desgloseFacturaField;
			}
			set
			{
				desgloseFacturaField = value;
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

		public string FechaRegContable
		{
			get
			{
				return fechaRegContableField;
			}
			set
			{
				fechaRegContableField = value;
			}
		}

		public string CuotaDeducible
		{
			get
			{
				return cuotaDeducibleField;
			}
			set
			{
				cuotaDeducibleField = value;
			}
		}
	}
}
