// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/RegistroSiiPeriodoLiquidacion.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
	public class RegistroSiiPeriodoLiquidacion
	{
		private string ejercicioField;

		private TipoPeriodoType periodoField;

		public string Ejercicio
		{
			get
			{
				return ejercicioField;
			}
			set
			{
				ejercicioField = value;
			}
		}

		public TipoPeriodoType Periodo
		{
			get
			{
				return periodoField;
			}
			set
			{
				periodoField = value;
			}
		}
	}
}
