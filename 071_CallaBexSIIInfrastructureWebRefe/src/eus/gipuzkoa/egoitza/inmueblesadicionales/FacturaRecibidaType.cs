using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
