// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/IDFacturaConsulta1Type.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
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
