using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
	public class IDFacturaConsulta1Type
	{
		private IDFacturaConsulta1TypeIDEmisorFactura iDEmisorFacturaField;

		private string numSerieFacturaEmisorField;

		private string fechaExpedicionFacturaEmisorField;

		public IDFacturaConsulta1TypeIDEmisorFactura IDEmisorFactura
		{
			get
			{
				return iDEmisorFacturaField;
			}
			set
			{
				iDEmisorFacturaField = value;
			}
		}

		public string NumSerieFacturaEmisor
		{
			get
			{
				return numSerieFacturaEmisorField;
			}
			set
			{
				numSerieFacturaEmisorField = value;
			}
		}

		public string FechaExpedicionFacturaEmisor
		{
			get
			{
				return fechaExpedicionFacturaEmisorField;
			}
			set
			{
				fechaExpedicionFacturaEmisorField = value;
			}
		}
	}
}
