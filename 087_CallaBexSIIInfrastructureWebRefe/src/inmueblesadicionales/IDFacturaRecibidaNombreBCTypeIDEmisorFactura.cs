// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/IDFacturaRecibidaNombreBCTypeIDEmisorFactura.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
	public class IDFacturaRecibidaNombreBCTypeIDEmisorFactura
	{
		private string nombreRazonField;

		private object itemField;

		public string NombreRazon
		{
			get
			{
				return nombreRazonField;
			}
			set
			{
				nombreRazonField = value;
			}
		}

		[XmlElement("IDOtro", typeof(IDOtroType))]
		[XmlElement("NIF", typeof(string))]
		public object Item
		{
			get
			{
				return itemField;
			}
			set
			{
				itemField = value;
			}
		}
	}
}
