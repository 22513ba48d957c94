/*
 * Invoice detail returned by an issued-invoice query. It matches IFacturaEmitidaDetalle member for
 * member, except that it adds Cobros and lacks the OperacionSujetaAIEM and
 * OperacionSujetaIIEEgestCAC blocks, so a change to one detail shape should be checked against the
 * other. Nested objects pair with a COM-hidden Instantiated flag and optional enums with an
 * XmlIgnore'd Specified flag.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaEmitidaDetalleConCobros
    {
        #region attributes

        /// <summary>
        /// Present only in the query shape, with no Specified flag beside it.
        /// </summary>
        FacturaARType Cobros { get; set; }
        [ComVisible(false)]
        bool DatosInmuebleInstantiated { get; set; }
        /// <summary>
        /// XmlArrayItem names each list entry DetalleInmueble, and IsNullable=false leaves null
        /// entries out instead of writing them as nil elements.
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
        /// By the XmlSerializer Specified naming convention this flag decides whether
        /// EmitidaPorTerceros is written; XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool EmitidaPorTercerosSpecified { get; set; }
        VariosDestinatariosType VariosDestinatarios { get; set; }
        [XmlIgnoreAttribute()]
        bool VariosDestinatariosSpecified { get; set; }
        /// <summary>
        /// The flag comes before its value here; the pairing works by name, not order.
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
        /// TipoRectificativa is written only when this is true; TipoFactura above has no such flag.
        /// </summary>
        [XmlIgnore]
        bool TipoRectificativaSpecified { get; set; }
        [ComVisible(false)]
        bool FacturasAgrupadasInstantiated { get; set; }
        /// <summary>
        /// One list type holds both grouped and rectified invoice IDs; only the XmlArrayItem name
        /// tells their entries apart in the XML.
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
        string FechaOperacion { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }
        /// <summary>
        /// The main regime key has no Specified flag; each of the two additional keys is written
        /// only when its own flag is true.
        /// </summary>
        [XmlIgnoreAttribute()]
        bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }
        [XmlIgnoreAttribute()]
        bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }
        IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        /// <summary>
        /// Amounts here are strings, not numbers, so any decimal formatting is up to the caller.
        /// </summary>
        string ImporteTotal { get; set; }
        string BaseImponibleACoste { get; set; }
        string DescripcionOperacion { get; set; }
        string RefExterna { get; set; }
        [XmlIgnoreAttribute()]
        bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified { get; set; }
        EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas { get; set; }
        /// <summary>
        /// Both HB_ members are XmlIgnore, so XmlSerializer writes neither of them.
        /// </summary>
        [XmlIgnore]
        EmitidaPorTercerosType HB_FacturacionDispAdicionalTerceayDelMercadoOrganizadoDelGas { get; set; }
        [XmlIgnore]
        bool HB_FacturacionDispAdicionalTerceadoOrganizadoDelGasSpecified { get; set; }
        /// <summary>
        /// Macrodato and the flagged enums below follow the same rule: leave the flag false to omit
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
        [ComVisible(false)]
        bool EntidadSucedidaInstantiated { get; set; }
        IPersonaFisicaJuridica EntidadSucedida { get; set; }
        [XmlIgnore]
        bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }
        RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia { get; set; }

        #endregion attributes
    }
}
