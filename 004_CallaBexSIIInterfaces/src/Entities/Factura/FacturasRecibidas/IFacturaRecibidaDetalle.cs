/*
 * Detail block of a received invoice for submission, referenced from IFacturaRecibida. Its nested
 * objects are the breakdown, counterparty, grouped and rectified invoice lists, rectification
 * amounts, successor entity, and the AIEM and IIEE blocks; each pairs with an ...Instantiated flag
 * hidden from COM. Optional enums pair with XmlIgnore ...Specified flags following the
 * XmlSerializer convention, while TipoFactura and ClaveRegimenEspecialOTrascendencia have none.
 * Amounts and dates travel as strings.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas
{
    /// <summary>
    /// FacturaRecibidaDetalle
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibidaDetalle
    {
    	
        	[ComVisible(false)]
        bool DatosArticulo25Instantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// XmlArrayItem names each entry DetalleArticulo25 inside a wrapper element named after the
		/// property. IsNullable=false drops null entries instead of writing nil elements.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("DetalleArticulo25",IsNullable=false)]
        IDetalleArticulo25List DatosArticulo25
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool DesgloseFacturaInstantiated
        {
            get;
            set;
        }
		
    	
        /// <summary>
        /// IDesgloseFacturaRecibidas holds two separate IVA line lists with different item types.
        /// </summary>
        IDesgloseFacturaRecibidas DesgloseFactura
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool ContraparteInstantiated
        {
            get;
            set;
        }
		
    	
        IPersonaFisicaJuridica Contraparte
        {
            get;
            set;
        }

        /// <summary>
        /// The accounting date is a string, so this interface parses and validates nothing.
        /// </summary>
        string FechaRegContable
        {
            get;
            set;
        }

        string CuotaDeducible
        {
            get;
            set;
        }

        /// <summary>
        /// TipoFactura has no Specified flag in this interface, so nothing here allows it to be
        /// left out.
        /// </summary>
        CallaBex.SII.Interfaces.Enum.ClaveTipoFacturaType TipoFactura
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.ClaveTipoRectificativaType TipoRectificativa
        {
            get;
            set;
       	}
		
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. Under the XxxSpecified convention,
        /// TipoRectificativa is written only while this is true, so setting the enum alone leaves
        /// the element missing.
        /// </summary>
        [XmlIgnore]        
        bool TipoRectificativaSpecified
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool FacturasAgrupadasInstantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// Entries are written as IDFacturaAgrupada. FacturasRectificadas reuses IIDFacturaARList
		/// with the item name IDFacturaRectificada.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("IDFacturaAgrupada",IsNullable=false)]
        IIDFacturaARList FacturasAgrupadas
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool FacturasRectificadasInstantiated
        {
            get;
            set;
        }
		
    	
		[System.Xml.Serialization.XmlArrayItem("IDFacturaRectificada",IsNullable=false)]
        IIDFacturaARList FacturasRectificadas
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool ImporteRectificacionInstantiated
        {
            get;
            set;
        }
		
    	
        /// <summary>
        /// The rectification amounts reuse the FacturasEmitidas IDesgloseRectificacion type.
        /// </summary>
        CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.IDesgloseRectificacion ImporteRectificacion
        {
            get;
            set;
        }

        string FechaOperacion
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia
        {
            get;
            set;
        }

	/// <summary>
	/// The two additional regime keys each have an independent flag, so either can be written
	/// without the other.
	/// </summary>
	[XmlIgnore]
	bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified
	{
	    get;
	    set;
	}

        CallaBex.SII.Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1
        {
            get;
            set;
        }

	[XmlIgnore]
	bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified
	{
	    get;
	    set;
	}

        CallaBex.SII.Interfaces.Enum.IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2
        {
            get;
            set;
        }

        string NumRegistroAcuerdoFacturacion
        {
            get;
            set;
        }
		
        /// <summary>
        /// Totals are text, so this interface checks no numeric format, range or rounding.
        /// </summary>
        string ImporteTotal
        {
            get;
            set;
        }
		
        string BaseImponibleACoste
        {
            get;
            set;
        }

        string DescripcionOperacion
        {
            get;
            set;
        }

        string RefExterna
        {
            get;
            set;
       	}
		
        /// <summary>
        /// Decides whether Macrodato is serialized, in the same way as the other Specified flags.
        /// </summary>
        [XmlIgnore]        
        bool MacrodatoSpecified
        {
            get;
            set;
        }
		
        CallaBex.SII.Interfaces.Enum.MacrodatoType Macrodato
        {
            get;
            set;
       	}
		
        [XmlIgnore]        
        bool FacturaSimplificadaArticulos72_73Specified
        {
            get;
            set;
        }
		
        CallaBex.SII.Interfaces.Enum.SimplificadaCualificadaType FacturaSimplificadaArticulos72_73
        {
            get;
            set;
       	}
        	[ComVisible(false)]
        bool EntidadSucedidaInstantiated
        {
            get;
            set;
        }
		
    	
        IPersonaFisicaJuridica EntidadSucedida
        {
            get;
            set;
        }
        	/// <summary>
        	/// The AIEM and IIEE blocks appear only in this submission detail, not in
        	/// IFacturaRecibidaDetalleConPagos returned by queries.
        	/// </summary>
        	[ComVisible(false)]
        bool OperacionSujetaAIEMInstantiated
        {
            get;
            set;
        }
		
    	
        IFacturaRecibidaOperacionSujetaAIEM OperacionSujetaAIEM
        {
            get;
            set;
        }
        	[ComVisible(false)]
        bool OperacionSujetaIIEEgestCACInstantiated
        {
            get;
            set;
        }
		
    	
        IFacturaRecibidaOperacionSujetaIIEEgestCAC OperacionSujetaIIEEgestCAC
        {
            get;
            set;
        }

	/// <summary>
	/// Decides whether RegPrevioGGEEoREDEMEoCompetencia is serialized.
	/// </summary>
	[XmlIgnore]
	bool RegPrevioGGEEoREDEMEoCompetenciaSpecified
	{
	    get;
	    set;
	}

        CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia
        {
            get;
            set;
        }

    }
}
