// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/inmueblesadicionales/RegistroSii.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.2612.0")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaRecibidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFacturasRecibidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaExpedidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRfacturasEmitidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroAgenciasViajesType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroCobrosMetalicoType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroOperacionesSegurosType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroDetOperIntracomunitariasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroBienInversionType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroRecibidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRFiltroEmitidasType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaOperacionIntracomunitariaType))]
	[System.Xml.Serialization.XmlInclude(typeof(LROperacionIntracomunitariaType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaRegistroLROperacionesSegurosType))]
	[System.Xml.Serialization.XmlInclude(typeof(LROperacionesSegurosType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaCobrosMetalicoType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRCobrosMetalicoType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaAgenciasViajesType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRAgenciasViajesType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBajaBienesInversionType))]
	[System.Xml.Serialization.XmlInclude(typeof(LRBienesInversionType))]
	[System.Xml.Serialization.XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
	public class RegistroSii
	{
		private RegistroSiiPeriodoLiquidacion periodoLiquidacionField;

		public RegistroSiiPeriodoLiquidacion PeriodoLiquidacion
		{
			get
			{
				return periodoLiquidacionField;
			}
			set
			{
				periodoLiquidacionField = value;
			}
		}
	}
}
