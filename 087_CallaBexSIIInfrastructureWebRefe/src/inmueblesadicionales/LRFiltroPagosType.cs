// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/LRFiltroPagosType.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")]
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
