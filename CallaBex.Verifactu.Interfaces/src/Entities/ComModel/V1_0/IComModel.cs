using System;
using System.Runtime.InteropServices;

// The COM interfaces of the Verifactu records (CallaBex.Verifactu, part 047), written from the
// classes that implement them and the callers that use them.
namespace CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0
{
    /// <summary>What callers use of CabeceraCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraCom
    {
        IPersonaFisicaJuridicaESCom ObligadoEmision { get; set; }
        IPersonaFisicaJuridicaESCom Representante { get; set; }
        ICabeceraRemisionVoluntariaCom RemisionVoluntaria { get; set; }
        ICabeceraRemisionRequerimientoCom RemisionRequerimiento { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of CabeceraConsultaSfCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraConsultaSfCom
    {
        VersionEnum IDVersion { get; set; }
        object Item { get; set; }
        IPersonaFisicaJuridicaESCom Item_PersonaFisicaJuridicaES { get; set; }
        IObligadoEmisionConsultaCom Item_ObligadoEmisionConsulta { get; set; }
        IndicadorRepresentanteEnum IndicadorRepresentante { get; set; }
        Boolean IndicadorRepresentanteSpecified { get; set; }
    }

    /// <summary>What callers use of CabeceraRemisionRequerimientoCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraRemisionRequerimientoCom
    {
        string RefRequerimiento { get; set; }
        FinRequerimientoEnum FinRequerimiento { get; set; }
        Boolean FinRequerimientoSpecified { get; set; }
    }

    /// <summary>What callers use of CabeceraRemisionVoluntariaCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraRemisionVoluntariaCom
    {
        string FechaFinVeriFactu { get; set; }
        IncidenciaEnum Incidencia { get; set; }
        Boolean IncidenciaSpecified { get; set; }
    }

    /// <summary>What callers use of ConsultaFactuSistemaFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IConsultaFactuSistemaFacturacionCom
    {
        ICabeceraConsultaSfCom Cabecera { get; set; }
        ILRFiltroRegFacturacionCom FiltroConsulta { get; set; }
        IDatosAdicionalesRespuestaCom DatosAdicionalesRespuesta { get; set; }
    }

    /// <summary>What callers use of ContraparteConsultaCom.</summary>
    [ComVisible(true)]
    public interface IContraparteConsultaCom
    {
        string NombreRazon { get; set; }
        object Item { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
    }

    /// <summary>What callers use of DatosAdicionalesRespuestaCom.</summary>
    [ComVisible(true)]
    public interface IDatosAdicionalesRespuestaCom
    {
        MostrarNombreRazonEmisorEnum MostrarNombreRazonEmisor { get; set; }
        bool MostrarNombreRazonEmisorSpecified { get; set; }
        MostrarSistemaInformaticoEnum MostrarSistemaInformatico { get; set; }
        bool MostrarSistemaInformaticoSpecified { get; set; }
    }

    /// <summary>What callers use of DatosPresentacion2Com.</summary>
    [ComVisible(true)]
    public interface IDatosPresentacion2Com
    {
        string NIFPresentador { get; set; }
        string TimestampPresentacion { get; set; }
        string IdPeticion { get; set; }
    }

    /// <summary>What callers use of DatosPresentacionCom.</summary>
    [ComVisible(true)]
    public interface IDatosPresentacionCom
    {
        string NIFPresentador { get; set; }
        string TimestampPresentacion { get; set; }
    }

    /// <summary>What callers use of DatosPropiosEventoCom.</summary>
    [ComVisible(true)]
    public interface IDatosPropiosEventoCom
    {
        object Item { get; set; }
        IDeteccionAnomaliasRegEventoCom Item_DeteccionAnomaliasRegEvento { get; set; }
        IDeteccionAnomaliasRegFacturacionCom Item_DeteccionAnomaliasRegFacturacion { get; set; }
        IExportacionRegEventoPeriodoCom Item_ExportacionRegEventoPeriodo { get; set; }
        IExportacionRegFacturacionPeriodoCom Item_ExportacionRegFacturacionPeriodo { get; set; }
        ILanzamientoProcesoDeteccionAnomaliasRegEventoCom Item_LanzamientoProcesoDeteccionAnomaliasRegEvento { get; set; }
        ILanzamientoProcesoDeteccionAnomaliasRegFacturacionCom Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion { get; set; }
        IResumenEventosCom Item_ResumenEventos { get; set; }
    }

    /// <summary>What callers use of DesgloseRectificacionCom.</summary>
    [ComVisible(true)]
    public interface IDesgloseRectificacionCom
    {
        string BaseRectificada { get; set; }
        string CuotaRectificada { get; set; }
        string CuotaRecargoRectificado { get; set; }
    }

    /// <summary>What callers use of DetalleCom.</summary>
    [ComVisible(true)]
    public interface IDetalleCom
    {
        ImpuestoEnum Impuesto { get; set; }
        bool ImpuestoSpecified { get; set; }
        IdOperacionesTrascendenciaTributariaEnum ClaveRegimen { get; set; }
        bool ClaveRegimenSpecified { get; set; }
        object Item { get; set; }
        CalificacionOperacionEnum Item_CalificacionOperacion { get; set; }
        OperacionExentaEnum Item_OperacionExenta { get; set; }
        string TipoImpositivo { get; set; }
        string BaseImponibleOimporteNoSujeto { get; set; }
        string BaseImponibleACoste { get; set; }
        string CuotaRepercutida { get; set; }
        string TipoRecargoEquivalencia { get; set; }
        string CuotaRecargoEquivalencia { get; set; }
    }

    /// <summary>What callers use of DeteccionAnomaliasRegEventoCom.</summary>
    [ComVisible(true)]
    public interface IDeteccionAnomaliasRegEventoCom
    {
        TipoAnomaliaEnum TipoAnomalia { get; set; }
        string OtrosDatosAnomalia { get; set; }
        IRegEventoCom RegEventoAnomalo { get; set; }
    }

    /// <summary>What callers use of DeteccionAnomaliasRegFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IDeteccionAnomaliasRegFacturacionCom
    {
        TipoAnomaliaEnum TipoAnomalia { get; set; }
        string OtrosDatosAnomalia { get; set; }
        IIDFacturaExpedidaCom RegistroFacturacionAnomalo { get; set; }
    }

    /// <summary>What callers use of EncadenamientoCom.</summary>
    [ComVisible(true)]
    public interface IEncadenamientoCom
    {
        Object Item { get; set; }
        String Item_PrimerEvento { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegEventoAntCom Item_EventoAnterior { get; set; }
    }

    /// <summary>What callers use of EncadenamientoFacturaAnteriorCom.</summary>
    [ComVisible(true)]
    public interface IEncadenamientoFacturaAnteriorCom
    {
        string IDEmisorFactura { get; set; }
        string NumSerieFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        string Huella { get; set; }
    }

    /// <summary>What callers use of EstadoRegFactuCom.</summary>
    [ComVisible(true)]
    public interface IEstadoRegFactuCom
    {
        System.DateTime TimestampUltimaModificacion { get; set; }
        EstadoRegistro1Enum EstadoRegistro { get; set; }
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
    }

    /// <summary>What callers use of EventoCom.</summary>
    [ComVisible(true)]
    public interface IEventoCom
    {
        ISistemaInformaticoCom SistemaInformatico { get; set; }
        IPersonaFisicaJuridicaESCom ObligadoEmision { get; set; }
        TercerosODestinatarioEnum EmitidaPorTerceroODestinatario { get; set; }
        bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
        IPersonaFisicaJuridicaCom TerceroODestinatario { get; set; }
        DateTime FechaHoraHusoGenEvento { get; set; }
        TipoEventoEnum TipoEvento { get; set; }
        IDatosPropiosEventoCom DatosPropiosEvento { get; set; }
        string OtrosDatosEvento { get; set; }
        IEncadenamientoCom Encadenamiento { get; set; }
        TipoHuellaEnum TipoHuella { get; set; }
        string HuellaEvento { get; set; }
    }

    /// <summary>What callers use of ExportacionRegEventoPeriodoCom.</summary>
    [ComVisible(true)]
    public interface IExportacionRegEventoPeriodoCom
    {
        DateTime FechaHoraHusoInicioPeriodoExport { get; set; }
        DateTime FechaHoraHusoFinPeriodoExport { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegEventoCom RegistroEventoInicialPeriodo { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegEventoCom RegistroEventoFinalPeriodo { get; set; }
        string NumeroDeRegEventoExportados { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RegEventoExportadosDejanDeConservarse { get; set; }
    }

    /// <summary>What callers use of ExportacionRegFacturacionPeriodoCom.</summary>
    [ComVisible(true)]
    public interface IExportacionRegFacturacionPeriodoCom
    {
        DateTime FechaHoraHusoInicioPeriodoExport { get; set; }
        DateTime FechaHoraHusoFinPeriodoExport { get; set; }
        Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionInicialPeriodo { get; set; }
        Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionFinalPeriodo { get; set; }
        string NumeroDeRegistrosFacturacionAltaExportados { get; set; }
        string SumaCuotaTotalAlta { get; set; }
        string SumaImporteTotalAlta { get; set; }
        string NumeroDeRegistrosFacturacionAnulacionExportados { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RegistrosFacturacionExportadosDejanDeConservarse { get; set; }
    }

    /// <summary>What callers use of FechaExpedicionConsultaCom.</summary>
    [ComVisible(true)]
    public interface IFechaExpedicionConsultaCom
    {
        object Item { get; set; }
        string Item_FechaExpedicionFactura { get; set; }
        IRangoFechaExpedicionCom Item_RangoFechaExpedicion { get; set; }
    }

    /// <summary>What callers use of IDFacturaARCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaARCom
    {
        string IDEmisorFactura { get; set; }
        string NumSerieFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of IDFacturaExpedidaBCCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaExpedidaBCCom
    {
        string IDEmisorFactura { get; set; }
        string NumSerieFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of IDFacturaExpedidaBajaCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaExpedidaBajaCom
    {
        string IDEmisorFacturaAnulada { get; set; }
        string NumSerieFacturaAnulada { get; set; }
        string FechaExpedicionFacturaAnulada { get; set; }
    }

    /// <summary>What callers use of IDFacturaExpedidaCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaExpedidaCom
    {
        string IDEmisorFactura { get; set; }
        string NumSerieFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of IDFacturaExpedidaHuellaCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaExpedidaHuellaCom
    {
        string IDEmisorFactura { get; set; }
        string NumSerieFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        string Huella { get; set; }
    }

    /// <summary>What callers use of IDOtroCom.</summary>
    [ComVisible(true)]
    public interface IIDOtroCom
    {
        CountryEnum CodigoPais { get; set; }
        bool CodigoPaisSpecified { get; set; }
        PersonaFisicaJuridicaIDTypeEnum IDType { get; set; }
        string ID { get; set; }
    }

    /// <summary>What callers use of LRFiltroRegFacturacionCom.</summary>
    [ComVisible(true)]
    public interface ILRFiltroRegFacturacionCom
    {
        IPeriodoImputacionCom PeriodoImputacion { get; set; }
        string NumSerieFactura { get; set; }
        IContraparteConsultaCom Contraparte { get; set; }
        IFechaExpedicionConsultaCom FechaExpedicionFactura { get; set; }
        ISistemaInformaticoCom SistemaInformatico { get; set; }
        string RefExterna { get; set; }
        IIDFacturaExpedidaBCCom ClavePaginacion { get; set; }
    }

    /// <summary>What callers use of LanzamientoProcesoDeteccionAnomaliasRegEventoCom.</summary>
    [ComVisible(true)]
    public interface ILanzamientoProcesoDeteccionAnomaliasRegEventoCom
    {
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadHuellasRegEvento { get; set; }
        string NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadFirmasRegEvento { get; set; }
        string NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadCadenaRegEvento { get; set; }
        string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadFechasRegEvento { get; set; }
        string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas { get; set; }
    }

    /// <summary>What callers use of LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom.</summary>
    [ComVisible(true)]
    public interface ILanzamientoProcesoDeteccionAnomaliasRegFacturacionCom
    {
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadHuellasRegFacturacion { get; set; }
        string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreIntegridadFirmasRegFacturacion { get; set; }
        string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion { get; set; }
        string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena { get; set; }
        Interfaces.Entities.ComModel.V1_0.SiNoEnum RealizadoProcesoSobreTrazabilidadFechasRegFacturacion { get; set; }
        string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas { get; set; }
    }

    /// <summary>What callers use of NIFCom.</summary>
    [ComVisible(true)]
    public interface INIFCom
    {
        string NIF { get; set; }
    }

    /// <summary>What callers use of ObligadoEmisionConsultaCom.</summary>
    [ComVisible(true)]
    public interface IObligadoEmisionConsultaCom
    {
        string NombreRazon { get; set; }
        string NIF { get; set; }
    }

    /// <summary>What callers use of ObligadoGeneracionCom.</summary>
    [ComVisible(true)]
    public interface IObligadoGeneracionCom
    {
        string NombreRazon { get; set; }
        string NIF { get; set; }
    }

    /// <summary>What callers use of OperacionCom.</summary>
    [ComVisible(true)]
    public interface IOperacionCom
    {
        TipoOperacionEnum TipoOperacion { get; set; }
        SubsanacionEnum Subsanacion { get; set; }
        bool SubsanacionSpecified { get; set; }
        RechazoPrevioEnum RechazoPrevio { get; set; }
        bool RechazoPrevioSpecified { get; set; }
        SinRegistroPrevioEnum SinRegistroPrevio { get; set; }
        bool SinRegistroPrevioSpecified { get; set; }
    }

    /// <summary>What callers use of PeriodoImputacionCom.</summary>
    [ComVisible(true)]
    public interface IPeriodoImputacionCom
    {
        string Ejercicio { get; set; }
        TipoPeriodoEnum Periodo { get; set; }
    }

    /// <summary>What callers use of PersonaFisicaJuridicaCom.</summary>
    [ComVisible(true)]
    public interface IPersonaFisicaJuridicaCom
    {
        object Item { get; set; }
        string NIFRepresentante { get; set; }
        string NombreRazon { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of PersonaFisicaJuridicaESCom.</summary>
    [ComVisible(true)]
    public interface IPersonaFisicaJuridicaESCom
    {
        string NombreRazon { get; set; }
        string NIF { get; set; }
    }

    /// <summary>What callers use of RangoFechaExpedicionCom.</summary>
    [ComVisible(true)]
    public interface IRangoFechaExpedicionCom
    {
        string Desde { get; set; }
        string Hasta { get; set; }
    }

    /// <summary>What callers use of RegEventoAntCom.</summary>
    [ComVisible(true)]
    public interface IRegEventoAntCom
    {
        Interfaces.Entities.ComModel.V1_0.TipoEventoEnum TipoEvento { get; set; }
        DateTime FechaHoraHusoGenEvento { get; set; }
        string HuellaEvento { get; set; }
    }

    /// <summary>What callers use of RegEventoCom.</summary>
    [ComVisible(true)]
    public interface IRegEventoCom
    {
        TipoEventoEnum TipoEvento { get; set; }
        DateTime FechaHoraHusoEvento { get; set; }
        string HuellaEvento { get; set; }
    }

    /// <summary>What callers use of RegFactuSistemaFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IRegFactuSistemaFacturacionCom
    {
        ICabeceraCom Cabecera { get; set; }
        IRegistroFacturaCom[] RegistroFactura { get; set; }
        void AddRegistroAlta(IRegistroFacturacionAltaCom registroFacturaAlta);
        void AddRegistroAnulacion(IRegistroFacturacionAnulacionCom registroFacturaAnulacion);
        void Dispose();
    }

    /// <summary>What callers use of RegistroDuplicadoCom.</summary>
    [ComVisible(true)]
    public interface IRegistroDuplicadoCom
    {
        string IdPeticionRegistroDuplicado { get; set; }
        EstadoRegistroSFEnum EstadoRegistro { get; set; }
        bool EstadoRegistroSpecified { get; set; }
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
    }

    /// <summary>What callers use of RegistroEventoCom.</summary>
    [ComVisible(true)]
    public interface IRegistroEventoCom
    {
        VersionEnum IDVersion { get; set; }
        IEventoCom Evento { get; set; }
    }

    /// <summary>What callers use of RegistroFacturaCom.</summary>
    [ComVisible(true)]
    public interface IRegistroFacturaCom
    {
        object Item { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaCom Item_RegistroAlta { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom Item_RegistroAnulacion { get; set; }
    }

    /// <summary>What callers use of RegistroFacturacionAltaCom.</summary>
    [ComVisible(true)]
    public interface IRegistroFacturacionAltaCom
    {
        VersionEnum IDVersion { get; set; }
        IIDFacturaExpedidaCom IDFactura { get; set; }
        string RefExterna { get; set; }
        string NombreRazonEmisor { get; set; }
        SubsanacionEnum Subsanacion { get; set; }
        bool SubsanacionSpecified { get; set; }
        RechazoPrevioEnum RechazoPrevio { get; set; }
        bool RechazoPrevioSpecified { get; set; }
        ClaveTipoFacturaEnum TipoFactura { get; set; }
        ClaveTipoRectificativaEnum TipoRectificativa { get; set; }
        bool TipoRectificativaSpecified { get; set; }
        IIDFacturaARCom[] FacturasRectificadas { get; set; }
        IIDFacturaARCom[] FacturasSustituidas { get; set; }
        IDesgloseRectificacionCom ImporteRectificacion { get; set; }
        string FechaOperacion { get; set; }
        string DescripcionOperacion { get; set; }
        SimplificadaCualificadaEnum FacturaSimplificadaArt7273 { get; set; }
        bool FacturaSimplificadaArt7273Specified { get; set; }
        CompletaSinDestinatarioEnum FacturaSinIdentifDestinatarioArt61d { get; set; }
        bool FacturaSinIdentifDestinatarioArt61dSpecified { get; set; }
        MacrodatoEnum Macrodato { get; set; }
        bool MacrodatoSpecified { get; set; }
        TercerosODestinatarioEnum EmitidaPorTerceroODestinatario { get; set; }
        bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
        IPersonaFisicaJuridicaCom Tercero { get; set; }
        IPersonaFisicaJuridicaCom[] Destinatarios { get; set; }
        CuponEnum Cupon { get; set; }
        bool CuponSpecified { get; set; }
        IDetalleCom[] Desglose { get; set; }
        string CuotaTotal { get; set; }
        string ImporteTotal { get; set; }
        IRegistroFacturacionAltaTypeEncadenamientoCom Encadenamiento { get; set; }
        ISistemaInformaticoCom SistemaInformatico { get; set; }
        DateTime FechaHoraHusoGenRegistro { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        string IdAcuerdoSistemaInformatico { get; set; }
        TipoHuellaEnum TipoHuella { get; set; }
        string Huella { get; set; }
        void AddDestinatario(IPersonaFisicaJuridicaCom destinatario);
        void AddDesglose(IDetalleCom desgloseCom);
        void AddFacturasRectificada(IIDFacturaARCom facturaRectificada);
        void AddFacturasSustituidas(IIDFacturaARCom facturaSustituida);
        void Dispose();
    }

    /// <summary>What callers use of RegistroFacturacionAltaTypeEncadenamientoCom.</summary>
    [ComVisible(true)]
    public interface IRegistroFacturacionAltaTypeEncadenamientoCom
    {
        Object Item { get; set; }
        Interfaces.Entities.ComModel.V1_0.PrimerRegistroCadenaEnum Item_PrimerRegistroCadena { get; set; }
        Interfaces.Entities.ComModel.V1_0.IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior { get; set; }
    }

    /// <summary>What callers use of RegistroFacturacionAnulacionCom.</summary>
    [ComVisible(true)]
    public interface IRegistroFacturacionAnulacionCom
    {
        Interfaces.Entities.ComModel.V1_0.VersionEnum IDVersion { get; set; }
        Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaBajaCom IDFactura { get; set; }
        string RefExterna { get; set; }
        Interfaces.Entities.ComModel.V1_0.SinRegistroPrevioEnum SinRegistroPrevio { get; set; }
        bool SinRegistroPrevioSpecified { get; set; }
        Interfaces.Entities.ComModel.V1_0.RechazoPrevioEnum RechazoPrevio { get; set; }
        bool RechazoPrevioSpecified { get; set; }
        Interfaces.Entities.ComModel.V1_0.GeneradoPorEnum GeneradoPor { get; set; }
        Interfaces.Entities.ComModel.V1_0.IPersonaFisicaJuridicaCom Generador { get; set; }
        Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionTypeEncadenamientoCom Encadenamiento { get; set; }
        Interfaces.Entities.ComModel.V1_0.ISistemaInformaticoCom SistemaInformatico { get; set; }
        DateTime FechaHoraHusoGenRegistro { get; set; }
        Interfaces.Entities.ComModel.V1_0.TipoHuellaEnum TipoHuella { get; set; }
        string Huella { get; set; }
    }

    /// <summary>What callers use of RegistroFacturacionAnulacionTypeEncadenamientoCom.</summary>
    [ComVisible(true)]
    public interface IRegistroFacturacionAnulacionTypeEncadenamientoCom
    {
        Object Item { get; set; }
        Interfaces.Entities.ComModel.V1_0.PrimerRegistroCadenaEnum Item_PrimerRegistroCadena { get; set; }
        Interfaces.Entities.ComModel.V1_0.IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior { get; set; }
    }

    /// <summary>What callers use of RespuestaBaseCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaBaseCom
    {
        string CSV { get; set; }
        IDatosPresentacionCom DatosPresentacion { get; set; }
        ICabeceraCom Cabecera { get; set; }
        string TiempoEsperaEnvio { get; set; }
        EstadoEnvioEnum EstadoEnvio { get; set; }
    }

    /// <summary>What callers use of RespuestaConsultaFactuSistemaFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaConsultaFactuSistemaFacturacionCom
    {
        IRegistroRespuestaConsultaRegFacturacionCom[] RegistroRespuestaConsultaFactuSistemaFacturacion { get; set; }
        IIDFacturaExpedidaBCCom ClavePaginacion { get; set; }
        void AddRegistroRespuestaConsultaRegFacturacion(IRegistroRespuestaConsultaRegFacturacionCom respuesta);
    }

    /// <summary>What callers use of RegistroRespuestaConsultaRegFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IRegistroRespuestaConsultaRegFacturacionCom
    {
        IIDFacturaExpedidaCom IDFactura { get; set; }
        IRespuestaDatosRegistroFacturacionCom DatosRegistroFacturacion { get; set; }
        IDatosPresentacion2Com DatosPresentacion { get; set; }
        IEstadoRegFactuCom EstadoRegistro { get; set; }
    }

    /// <summary>What callers use of RespuestaDatosRegistroFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaDatosRegistroFacturacionCom
    {
        IIDFacturaARCom[] FacturasRectificadas { get; set; }
        IIDFacturaARCom[] FacturasSustituidas { get; set; }
        IDetalleCom[] Desglose { get; set; }
        IPersonaFisicaJuridicaCom[] Destinatarios { get; set; }
        string NombreRazonEmisor { get; set; }
        string RefExterna { get; set; }
        SubsanacionEnum Subsanacion { get; set; }
        bool SubsanacionSpecified { get; set; }
        RechazoPrevioEnum RechazoPrevio { get; set; }
        bool RechazoPrevioSpecified { get; set; }
        SinRegistroPrevioEnum SinRegistroPrevio { get; set; }
        bool SinRegistroPrevioSpecified { get; set; }
        GeneradoPorEnum GeneradoPor { get; set; }
        bool GeneradoPorSpecified { get; set; }
        IPersonaFisicaJuridicaCom Generador { get; set; }
        ClaveTipoFacturaEnum TipoFactura { get; set; }
        bool TipoFacturaSpecified { get; set; }
        ClaveTipoRectificativaEnum TipoRectificativa { get; set; }
        bool TipoRectificativaSpecified { get; set; }
        IDesgloseRectificacionCom ImporteRectificacion { get; set; }
        string FechaOperacion { get; set; }
        string DescripcionOperacion { get; set; }
        SimplificadaCualificadaEnum FacturaSimplificadaArt7273 { get; set; }
        bool FacturaSimplificadaArt7273Specified { get; set; }
        CompletaSinDestinatarioEnum FacturaSinIdentifDestinatarioArt61d { get; set; }
        bool FacturaSinIdentifDestinatarioArt61dSpecified { get; set; }
        MacrodatoEnum Macrodato { get; set; }
        bool MacrodatoSpecified { get; set; }
        TercerosODestinatarioEnum EmitidaPorTerceroODestinatario { get; set; }
        bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
        IPersonaFisicaJuridicaCom Tercero { get; set; }
        CuponEnum Cupon { get; set; }
        bool CuponSpecified { get; set; }
        string CuotaTotal { get; set; }
        string ImporteTotal { get; set; }
        IRespuestaDatosRegistroFacturacionTypeEncadenamientoCom Encadenamiento { get; set; }
        ISistemaInformaticoCom SistemaInformatico { get; set; }
        System.DateTime FechaHoraHusoGenRegistro { get; set; }
        bool FechaHoraHusoGenRegistroSpecified { get; set; }
        string NumRegistroAcuerdoFacturacion { get; set; }
        string IdAcuerdoSistemaInformatico { get; set; }
        TipoHuellaEnum TipoHuella { get; set; }
        bool TipoHuellaSpecified { get; set; }
        string Huella { get; set; }
        string NifRepresentante { get; set; }
        string FechaFinVeriFactu { get; set; }
        IncidenciaEnum Incidencia { get; set; }
        bool IncidenciaSpecified { get; set; }
        void AddDestinatario(IPersonaFisicaJuridicaCom destinatario);
        void AddDesglose(IDetalleCom desgloseCom);
        void AddFacturasRectificada(IIDFacturaARCom facturaRectificada);
        void AddFacturasSustituidas(IIDFacturaARCom facturaSustituida);
        void Dispose();
    }

    /// <summary>What callers use of RespuestaDatosRegistroFacturacionTypeEncadenamientoCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaDatosRegistroFacturacionTypeEncadenamientoCom
    {
        object Item { get; set; }
        PrimerRegistroCadenaEnum Item_PrimerRegistroCadena { get; set; }
        IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior { get; set; }
    }

    /// <summary>What callers use of RespuestaExpedidaCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaExpedidaCom
    {
        IIDFacturaExpedidaCom IDFactura { get; set; }
        IOperacionCom Operacion { get; set; }
        string RefExterna { get; set; }
        EstadoRegistroEnum EstadoRegistro { get; set; }
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
        IRegistroDuplicadoCom RegistroDuplicado { get; set; }
    }

    /// <summary>What callers use of RespuestaRegFactuSistemaFacturacionCom.</summary>
    [ComVisible(true)]
    public interface IRespuestaRegFactuSistemaFacturacionCom
    {
        IRespuestaExpedidaCom[] RespuestaLinea { get; set; }
        string CSV { get; set; }
        IDatosPresentacionCom DatosPresentacion { get; set; }
        ICabeceraCom Cabecera { get; set; }
        string TiempoEsperaEnvio { get; set; }
        EstadoEnvioEnum EstadoEnvio { get; set; }
    }

    /// <summary>What callers use of ResumenEventosCom.</summary>
    [ComVisible(true)]
    public interface IResumenEventosCom
    {
        Interfaces.Entities.ComModel.V1_0.ITipoEventoAgrCom[] TipoEvento { get; set; }
        Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionInicialPeriodo { get; set; }
        Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom RegistroFacturacionFinalPeriodo { get; set; }
        string NumeroDeRegistrosFacturacionAltaGenerados { get; set; }
        string SumaCuotaTotalAlta { get; set; }
        string SumaImporteTotalAlta { get; set; }
        string NumeroDeRegistrosFacturacionAnulacionGenerados { get; set; }
        void AddTipoEvento(Interfaces.Entities.ComModel.V1_0.ITipoEventoAgrCom tipoEvento);
        void Dispose();
    }

    /// <summary>What callers use of SistemaInformaticoCom.</summary>
    [ComVisible(true)]
    public interface ISistemaInformaticoCom
    {
        object Item { get; set; }
        string NombreRazon { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        string NombreSistemaInformatico { get; set; }
        string IdSistemaInformatico { get; set; }
        string Version { get; set; }
        string NumeroInstalacion { get; set; }
        SiNoEnum TipoUsoPosibleSoloVerifactu { get; set; }
        bool TipoUsoPosibleSoloVerifactuSpecified { get; set; }
        SiNoEnum TipoUsoPosibleMultiOT { get; set; }
        bool TipoUsoPosibleMultiOTSpecified { get; set; }
        SiNoEnum IndicadorMultiplesOT { get; set; }
        bool IndicadorMultiplesOTSpecified { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of SistemaInformaticoConsultaCom.</summary>
    [ComVisible(true)]
    public interface ISistemaInformaticoConsultaCom
    {
        object Item { get; set; }
        string NombreRazon { get; set; }
        bool NombreRazonSpecified { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom Item_IDOtro { get; set; }
        string NombreSistemaInformatico { get; set; }
        string IdSistemaInformatico { get; set; }
        string Version { get; set; }
        bool VersionSpecified { get; set; }
        string NumeroInstalacion { get; set; }
        SiNoEnum TipoUsoPosibleSoloVerifactu { get; set; }
        bool TipoUsoPosibleSoloVerifactuSpecified { get; set; }
        SiNoEnum TipoUsoPosibleMultiOT { get; set; }
        bool TipoUsoPosibleMultiOTSpecified { get; set; }
        SiNoEnum IndicadorMultiplesOT { get; set; }
        bool IndicadorMultiplesOTSpecified { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of TipoEventoAgrCom.</summary>
    [ComVisible(true)]
    public interface ITipoEventoAgrCom
    {
        Interfaces.Entities.ComModel.V1_0.TipoEventoEnum TipoEvento { get; set; }
        string NumeroDeEventos { get; set; }
    }

}
