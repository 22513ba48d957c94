using System;
using System.CodeDom.Compiler;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
