using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
	public class LRFiltroPagosType
	{
		private IDFacturaRecibidaNombreBCType iDFacturaField;

		private double clavePaginacionField;

		private bool clavePaginacionFieldSpecified;

		public IDFacturaRecibidaNombreBCType IDFactura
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

		public double ClavePaginacion
		{
			get
			{
				return clavePaginacionField;
			}
			set
			{
				clavePaginacionField = value;
			}
		}

		[XmlIgnore]
		public bool ClavePaginacionSpecified
		{
			get
			{
				return clavePaginacionFieldSpecified;
			}
			set
			{
				clavePaginacionFieldSpecified = value;
			}
		}
	}
}
