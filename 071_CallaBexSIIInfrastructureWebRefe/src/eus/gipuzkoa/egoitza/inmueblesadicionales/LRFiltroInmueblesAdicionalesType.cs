using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
	public class LRFiltroInmueblesAdicionalesType
	{
		private IDFacturaExpedidaBCType iDFacturaField;

		public IDFacturaExpedidaBCType IDFactura
		{
			get
			{
				return iDFacturaField;
			}
			set
			{
				iDFacturaField = value;
			}
		}
	}
}
