/*
 * Detail of an issued invoice as sent for registration: amounts, dates, classification keys,
 * counterpart, breakdown and optional special-case markers. Object members pair with a COM-hidden
 * Instantiated flag, optional enums with an XmlIgnore'd Specified flag, and list members use
 * XmlArrayItem names. The query reply repeats this shape as IFacturaEmitidaDetalleConCobros, which
 * drops the two special-tax blocks below and adds Cobros.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaEmitidaDetalle
    {
        #region attributes

        [ComVisible(false)]
        bool DatosInmuebleInstantiated { get; set; }
        /// <summary>
        /// Each DetalleInmueble entry is written inside a DatosInmueble wrapper; IsNullable=false
        /// drops null entries rather than emitting nil elements.
        /// </summary>
        [XmlArrayItem("DetalleInmueble", IsNullable = false)]
        IDatosInmuebleList DatosInmueble { get; set; }
        [ComVisible(false)]
        bool DatosArticulo25Instantiated { get; set; }
        [XmlArrayItem("DetalleArticulo25", IsNullable = false)]
        IDetalleArticulo25List DatosArticulo25 { get; set; }
        string ImporteTransmisionSujetoAIVA { get; set; }
        EmitidaPorTercerosType EmitidaPorTerceros { get; set; }
        /// <summary>
        /// XmlSerializer writes EmitidaPorTerceros only when this is true, so a default enum value
        /// with the flag false is omitted.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool EmitidaPorTercerosSpecified { get; set; }
        VariosDestinatariosType VariosDestinatarios { get; set; }
        [XmlIgnoreAttribute()]
        bool VariosDestinatariosSpecified { get; set; }
        /// <summary>
        /// The flag precedes its value here; the Specified pairing works by name.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool CuponSpecified { get; set; }
        CuponType Cupon { get; set; }
        [ComVisible(false)]
        bool ContraparteInstantiated { get; set; }
        IPersonaFisicaJuridica Contraparte { get; set; }
        [ComVisible(false)]
        bool TipoDesgloseInstantiated { get; set; }
        IFacturaExpedidaTipoDesglose TipoDesglose { get; set; }
        ClaveTipoFacturaType TipoFactura { get; set; }
        ClaveTipoRectificativaType TipoRectificativa { get; set; }
        /// <summary>
        /// Only TipoRectificativa is optional; TipoFactura has no Specified partner.
        /// </summary>
        [XmlIgnore]
        bool TipoRectificativaSpecified { get; set; }
        /// <summary>
        /// Present only in the registration shape; the query shape lacks both special-tax blocks.
        /// </summary>
        [ComVisible(false)]
        bool OperacionSujetaAIEMInstantiated { get; set; }
        IFacturaExpedidaOperacionSujetaAIEM OperacionSujetaAIEM { get; set; }
        [ComVisible(false)]
        bool OperacionSujetaIIEEgestCACInstantiated { get; set; }
        IFacturaExpedidaOperacionSujetaIIEEgestCAC OperacionSujetaIIEEgestCAC { get; set; }
        [ComVisible(false)]
        bool FacturasAgrupadasInstantiated { get; set; }
        /// <summary>
        /// Grouped and rectified invoice IDs share one list type and differ only in their item
        /// element names.
        /// </summary>
        [XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
        IIDFacturaARList FacturasAgrupadas { get; set; }
        [ComVisible(false)]
        bool FacturasRectificadasInstantiated { get; set; }
        [XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
        IIDFacturaARList FacturasRectificadas { get; set; }
        [ComVisible(false)]
        bool ImporteRectificacionInstantiated { get; set; }
        IDesgloseRectificacion ImporteRectificacion { get; set; }
        /// <summary>
        /// Dates and amounts in this interface are strings, so the caller controls their exact
        /// text.
        /// </summary>
        string FechaOperacion { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }
        /// <summary>
        /// The two additional regime keys are optional, each written only when its Specified flag
        /// is true; the main key has no flag.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }
        [XmlIgnoreAttribute()]
        bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        string ImporteTotal { get; set; }
        string BaseImponibleACoste { get; set; }
        string DescripcionOperacion { get; set; }
        string RefExterna { get; set; }
        [XmlIgnoreAttribute()]
        bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified { get; set; }
        EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas { get; set; }
        /// <summary>
        /// Both HB_ members carry XmlIgnore, so XmlSerializer writes neither.
        /// </summary>
        [XmlIgnore]
        EmitidaPorTercerosType HB_FacturacionDispAdicionalTerceayDelMercadoOrganizadoDelGas { get; set; }
        [XmlIgnore]
        bool HB_FacturacionDispAdicionalTerceadoOrganizadoDelGasSpecified { get; set; }
        /// <summary>
        /// Same rule for Macrodato and the other flagged enums below: leave the flag false to omit
        /// the element.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool MacrodatoSpecified { get; set; }
        MacrodatoType Macrodato { get; set; }
        [XmlIgnoreAttribute()]
        bool FacturaSimplificadaArticulos72_73Specified { get; set; }
        SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 { get; set; }
        [XmlIgnoreAttribute()]
        bool FacturaSinIdentifDestinatarioAritculo61dSpecified { get; set; }
        CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d { get; set; }
        [XmlIgnoreAttribute()]
        bool HidrocarburosExtraidosDepositoSpecified { get; set; }
        HidrocarburosExtraidosDepositoType HidrocarburosExtraidosDeposito { get; set; }
        /// <summary>
        /// Uses the same person or entity type as Contraparte, with its own Instantiated flag.
        /// </summary>
        [ComVisible(false)]
        bool EntidadSucedidaInstantiated { get; set; }
        IPersonaFisicaJuridica EntidadSucedida { get; set; }
        [XmlIgnore]
        bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }
        RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia { get; set; }

        #endregion attributes
    }
}
