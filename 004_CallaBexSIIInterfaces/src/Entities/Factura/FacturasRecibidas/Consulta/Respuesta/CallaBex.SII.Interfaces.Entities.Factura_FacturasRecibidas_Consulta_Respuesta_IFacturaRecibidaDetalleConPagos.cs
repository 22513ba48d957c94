/*
 * Detail block of a received invoice as returned by a query. It has the same fields as
 * IFacturaRecibidaDetalle, minus the OperacionSujetaAIEM and OperacionSujetaIIEEgestCAC blocks,
 * plus Pagos. Nested objects and lists pair with ...Instantiated flags hidden from COM. Optional
 * enums pair with XmlIgnore ...Specified flags that follow the XmlSerializer naming convention.
 * Amounts and dates are held as strings.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

using System.Runtime.InteropServices;
namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    /// <summary>
    /// FacturaRecibidaDetalleConPagos
    /// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaRecibidaDetalleConPagos
    {
    	
        	[ComVisible(false)]
        bool DatosArticulo25Instantiated
        {
            get;
            set;
        }
		
    	
		/// <summary>
		/// XmlArrayItem names each entry DetalleArticulo25. IsNullable=false makes null entries be
		/// skipped instead of written as nil elements. The wrapping element takes the property
		/// name.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("DetalleArticulo25",IsNullable=false)]
        IDetalleArticulo25List DatosArticulo25
        {
            get;
            set;
        }

        CallaBex.SII.Interfaces.Enum.FacturaARType Pagos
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
        /// The breakdown type splits IVA lines into InversionSujetoPasivo and DesgloseIVA lists.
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
        /// The date is stored as a string, so nothing in this interface parses or checks its
        /// format.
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
        /// TipoFactura has no Specified companion, unlike TipoRectificativa below, so nothing here
        /// lets it be omitted.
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
        /// XmlIgnore keeps this flag out of the XML itself. By the XxxSpecified convention,
        /// TipoRectificativa is written only while this is true; for example, the enum set but the
        /// flag false leaves the element absent.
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
		/// Entries are written as IDFacturaAgrupada. FacturasRectificadas below reuses the same
		/// list type but names its items IDFacturaRectificada.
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
	/// Each additional regime key has its own independent flag, so Adicional1 and Adicional2 are
	/// written or omitted separately.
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
        /// Totals are strings, so this interface enforces no numeric type, range or rounding.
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
