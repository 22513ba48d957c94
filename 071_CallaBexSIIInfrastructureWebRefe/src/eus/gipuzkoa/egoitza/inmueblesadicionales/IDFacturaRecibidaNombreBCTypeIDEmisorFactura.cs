using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
