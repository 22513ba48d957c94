/// <summary>
/// Interfaz de la clase IDatosIVA.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de la clase DatosIVA.
    /// </summary>
    public interface IDatosIVA : ILibroFila
    {
        /// <summary>
        /// Gets the value for the _Origen.
        /// </summary>
        InformacionModelos _Origen { get; }

        /// <summary>
        /// Gets the value for the _Empresa.
        /// </summary>
        string _Empresa { get; }

        /// <summary>
        /// Gets the value for the SII estado.
        /// </summary>
        int _SIIEstado { get; }

        /// <summary>
        /// Gets the value for the SII tipo de envío.
        /// </summary>
        int _SIITipEnv { get; }

        /// <summary>
        /// Gets the value for the _TipoIVA.
        /// </summary>
        string _TipoIVA { get; }

        /// <summary>
        /// Gets the value for the _PorcenIVA.
        /// </summary>
        decimal _PorcenIVA { get; }

        /// <summary>
        /// Gets the value for the _PorcenRec.
        /// </summary>
        decimal _PorcenRec { get; }

        /// <summary>
        /// Gets the value for the _Comunitario.
        /// </summary>
        bool _Comunitario { get; }

        /// <summary>
        /// Gets the value for the _SIITransf.
        /// </summary>
        bool _SIITransf { get; }

        /// <summary>
        /// Gets the value for the _SIINoFact.
        /// </summary>
        bool _SIINoFact { get; }

        /// <summary>
        /// Gets the value for the _SIITeSig.
        /// </summary>
        int _SIITeSig { get; }

        /// <summary>
        /// Gets the value for the _SIIHist.
        /// </summary>
        bool _SIIHist { get; }

        /// <summary>
        /// Gets the value for the _SIIHistEstado.
        /// </summary>
        int _SIIHistEstado { get; }

        /// <summary>
        /// Gets the value for the _SIIHistTipEnv.
        /// </summary>
        int _SIIHistTipEnv { get; }

        /// <summary>
        /// Gets the value for the _SII1FNoid.
        /// </summary>
        bool _SII1FNoid { get; }

        /// <summary>
        /// Gets the value for the _SIINumIni.
        /// </summary>
        string _SIINumIni { get; }

        /// <summary>
        /// Gets the value for the _SIINumFin.
        /// </summary>
        string _SIINumFin { get; }

        /// <summary>
        /// Gets the value for the _SIIRetArr.
        /// </summary>
        bool _SIIRetArr { get; }

        /// <summary>
        /// Gets or sets the value for the _Critcaja.
        /// </summary>
        bool _Critcaja { get; }

        /// <summary>
        /// Gets or sets the value for the _ComunitarioCliente.
        /// </summary>
        int _ComunitarioCliente { get; }

        /// <summary>
        /// Gets or sets the value for the _ComunitarioProveedor.
        /// </summary>
        int _ComunitarioProveedor { get; }

        /// <summary>
        /// Gets or sets the value for the _EsIvaExento.
        /// </summary>
        bool _EsIvaExento { get; }

        /// <summary>
        /// Gets the value for the _TipoRegIVA.
        /// </summary>
        string _TipoRegIVA { get; }

        /// <summary>
        /// Gets or sets the value for the _NumeroDocumentos.
        /// </summary>
        int _NumeroDocumentos { get; }

        /// <summary>
        /// Gets or sets the value for the _IVAServ.
        /// </summary>
        bool _IVAServ { get; }

        /// <summary>
        /// Gets or sets the value for the _Operacion.
        /// </summary>
        int _Operacion { get; }

        /// <summary>
        /// Gets or sets the value for the _SIINumder.
        /// </summary>
        string _SIINumder { get; }

        /// <summary>
        /// Gets or sets the value for the _Tipo.
        /// </summary>
        int _Tipo { get; }

        /// <summary>
        /// Gets the value for the _CuentaPartinve.
        /// </summary>
        string _CuentaPartinve { get; }

        /// <summary>
        /// Gets the value for the _ReferenciaPartinve.
        /// </summary>
        string _ReferenciaPartinve { get; }

        /// <summary>
        /// Gets the value for the _LetraPais.
        /// </summary>
        string _LetraPais { get; }

        /// <summary>
        /// Gets the value for the _SIIOriTip.
        /// </summary>
        string _SIIOriTip { get; }

        /// <summary>
        /// Gets the value for the _SIIOriMot.
        /// </summary>
        string _SIIOriMot { get; }

        /// <summary>
        /// Gets the value for the _SIIOriCan.
        /// </summary>
        int _SIIOriCan { get; }

        /// <summary>
        /// Gets the value for the _SIIOriFra.
        /// </summary>
        string _SIIOriFra { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIOriFec.
        /// </summary>
        DateTime? _SIIOriFec { get; }

        /// <summary>
        /// Gets the value for the _The _SIIOriBas.
        /// </summary>
        decimal _SIIOriBas { get; }

        /// <summary>
        /// Gets the value for the _SIIOriIVA.
        /// </summary>
        decimal _SIIOriIVA { get; }

        /// <summary>
        /// Gets the value for the _SIIOriRec.
        /// </summary>
        decimal _SIIOriRec { get; }

        /// <summary>
        /// Gets the value for the _SIIF2.
        /// </summary>
        bool _SIIF2 { get; }

        /// <summary>
        /// Gets the value for the _SIIF2Id.
        /// </summary>
        bool _SIIF2Id { get; }

        /// <summary>
        /// Gets the valoe for the _IVATipo.
        /// </summary>
        int _IVATipo { get; }

        /// <summary>
        /// Gets the value for the _IVATipoComunitario.
        /// </summary>
        int _IVATipoComunitari { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIFRegis.
        /// </summary>
        DateTime? _SIIFRegis { get; }

        /// <summary>
        /// Gets or sets the value for the _SIINifSuc.
        /// </summary>
        string _SIINifSuc { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIRazSuc.
        /// </summary>
        string _SIIRazSuc { get; }

        /// <summary>
        /// Gets or sets the value for the _SIITercero.
        /// </summary>
        bool _SIITercero { get; }

        /// <summary>
        /// Gets or sets the value for the _TBTercero.
        /// </summary>
        int _TBTercero { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIGas.
        /// </summary>
        bool _SIIGas { get; }

        /// <summary>
        /// Gets or sets the value for the _Modified.
        /// </summary>
        bool _Modified { get; set; }

        /// <summary>
        /// Gets the value for the _Guid_Hist.
        /// </summary>
        string _Guid_Hist { get; }

        /// <summary>
        /// Gets or sets the value for the _EsEOS.
        /// </summary>
        bool _EsEOS { get; set; }

        /// <summary>
        /// Gets or sets the value for the _DeducibleEOS.
        /// </summary>
        bool _DeducibleEOS { get; set; }

        /// <summary>
        /// Gets or sets the value for the _TipoGrupoEOS.
        /// </summary>
        int _TipoGrupoEOS { get; set; }

        /// <summary>
        /// Gets or sets the value for the _CuentaEOS.
        /// </summary>
        string _CuentaEOS { get; set; }

        /// <summary>
        /// Gets the value for the _ClaveIdBiePartinve.
        /// </summary>
        string _ClaveIdBiePartinve { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoFraIni.
        /// </summary>
        string _SIIDevengoFraIni { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoEjerIni.
        /// </summary>
        string _SIIDevengoEjerIni { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoFechaIni.
        /// </summary>
        DateTime? _SIIDevengoFechaIni { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoFechaOper.
        /// </summary>
        DateTime? _SIIDevengoFechaOper { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoBase.
        /// </summary>
        decimal _SIIDevengoBase { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoTPCIva.
        /// </summary>
        decimal _SIIDevengoTPCIva { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoCuota.
        /// </summary>
        decimal _SIIDevengoCuota { get; }

        /// <summary>
        /// Gets the value for the _SIIDevengoRecargo.
        /// </summary>
        decimal _SIIDevengoRecargo { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIPrevio.
        /// </summary>
        bool _SIIPrevio { get; set; }

        /// <summary>
        /// Gets the value for the _SII25Pago.
        /// </summary>
        int _SII25Pago { get; }

        /// <summary>
        /// Gets the value for the _SII25TBien.
        /// </summary>
        int _SII25TBien { get; }

        /// <summary>
        /// Gets the value for the _SII25TDoc.
        /// </summary>
        int _SII25TDoc { get; }

        /// <summary>
        /// Gets or sets the value for the _SII25Prot.
        /// </summary>
        string _SII25Prot { get; }

        /// <summary>
        /// Gets or sets the value for the _SII25Nota.
        /// </summary>
        string _SII25Nota { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIExenta.
        /// </summary>
        string _SIIExenta { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIRECM.
        /// </summary>
        bool _SIIRECM { get; }

        /// <summary>
        /// Gets or sets the value for the _ProrrataAplicar.
        /// </summary>
        bool _ProrrataAplicar { get; }

        /// <summary>
        /// Gets or sets the value for the _ProrrataNoDeducible.
        /// </summary>
        bool _ProrrataNoDeducible { get; }

        /// <summary>
        /// Gets or sets the value for the _IGIC_Implicito.
        /// </summary>
        bool _IGIC_Implicito { get; }

        /// <summary>
        /// Gets or sets the value for the _SII_IVA303_417.
        /// </summary>
        string _SII_IVA303_417 { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIDUAOri.
        /// </summary>
        string _SIIDUAOri { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIDUAFre.
        /// </summary>
        DateTime? _SIIDUAFre { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIDUA599.
        /// </summary>
        string _SIIDUA599 { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIDUACLC.
        /// </summary>
        string _SIIDUACLC { get; }

        /// <summary>
        /// Gets or sets the value for the _SIIDUALC.
        /// </summary>
        string _SIIDUALC { get; }

        /// <summary>
        /// Gets or sets the value for the _SII412Jus.
        /// </summary>
        string _SII412Jus { get; }

        /// <summary>
        /// Gets or sets the value for the _SII412Fec.
        /// </summary>
        DateTime? _SII412Fec { get; }

        /// <summary>
        /// Gets or sets the value for the _FechaAdquisicionBien.
        /// </summary>
        DateTime? _FechaAdquisicionBien { get; }

        /// <summary>
        /// Gets or sets the value for the _IdentificacionEntregaBienSujetaOExenta.
        /// </summary>
        int _IdentificacionEntregaBienSujetaOExenta { get; }

        /// <summary>
        /// Gets or sets the value for the _RecargoCliPro.
        /// </summary>
        bool _RecargoCliPro { get; }

        /// <summary>
        /// Gets the value for the _IVASujetoCero.
        /// </summary>
        bool _IVASujetoCero { get; }
    }
}
