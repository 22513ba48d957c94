using System;
using System.Runtime.InteropServices;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

// The COM interfaces of the TicketBAI invoice records (CallaBex.TicketBAI, part 026), written from
// the public members of the classes that implement them (the mappers map them by name).
namespace CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0
{
    /// <summary>What callers use of DatosFacturaTypeCom.</summary>
    [ComVisible(true)]
    public interface IDatosFacturaTypeCom_V1_0
    {
        string FechaOperacion { get; set; }
        string DescripcionFactura { get; set; }
        IIDDetalleFacturaTypeCom_V1_0[] DetallesFactura { get; set; }
        string ImporteTotalFactura { get; set; }
        string RetencionSoportada { get; set; }
        string BaseImponibleACoste { get; set; }
        IIDClaveTypeCom_V1_0[] Claves { get; set; }
        void AddDetalleFactura(IIDDetalleFacturaTypeCom_V1_0 idDetalleFacturaTypeCom);
        void AddClave(IIDClaveTypeCom_V1_0 idClaveTypeCom);
        void Dispose();
    }

    /// <summary>What callers use of DesgloseFacturaTypeCom.</summary>
    [ComVisible(true)]
    public interface IDesgloseFacturaTypeCom_V1_0
    {
        ISujetaTypeCom_V1_0 Sujeta { get; set; }
        IDetalleNoSujetaCom_V1_0[] NoSujeta { get; set; }
        void AddNoSujeta(IDetalleNoSujetaCom_V1_0 detalleNoSujetaCom);
        void Dispose();
    }

    /// <summary>What callers use of DesgloseTipoOperacionTypeCom.</summary>
    [ComVisible(true)]
    public interface IDesgloseTipoOperacionTypeCom_V1_0
    {
        IPrestacionServiciosCom_V1_0 PrestacionServicios { get; set; }
        IEntregaCom_V1_0 Entrega { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of DetalleExentaTypeCom.</summary>
    [ComVisible(true)]
    public interface IDetalleExentaTypeCom_V1_0
    {
        string CausaExencion { get; set; }
        string BaseImponible { get; set; }
    }

    /// <summary>What callers use of DetalleIVATypeCom.</summary>
    [ComVisible(true)]
    public interface IDetalleIVATypeCom_V1_0
    {
        string BaseImponible { get; set; }
        string TipoImpositivo { get; set; }
        string CuotaImpuesto { get; set; }
        string TipoRecargoEquivalencia { get; set; }
        string CuotaRecargoEquivalencia { get; set; }
        string OperacionEnRecargoDeEquivalenciaORegimenSimplificado { get; set; }
        bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified { get; set; }
    }

    /// <summary>What callers use of DetalleNoExentaTypeCom.</summary>
    [ComVisible(true)]
    public interface IDetalleNoExentaTypeCom_V1_0
    {
        string TipoNoExenta { get; set; }
        IDetalleIVATypeCom_V1_0[] DesgloseIVA { get; set; }
        void AddDesgloseIVA(IDetalleIVATypeCom_V1_0 detalleIVATypeCom);
        void Dispose();
    }

    /// <summary>What callers use of DetalleNoSujetaCom.</summary>
    [ComVisible(true)]
    public interface IDetalleNoSujetaCom_V1_0
    {
        string Causa { get; set; }
        string Importe { get; set; }
    }

    /// <summary>What callers use of EncadenamientoFacturaAnteriorTypeCom.</summary>
    [ComVisible(true)]
    public interface IEncadenamientoFacturaAnteriorTypeCom_V1_0
    {
        string SerieFacturaAnterior { get; set; }
        string NumFacturaAnterior { get; set; }
        string FechaExpedicionFacturaAnterior { get; set; }
        string SignatureValueFirmaFacturaAnterior { get; set; }
    }

    /// <summary>What callers use of EntregaCom.</summary>
    [ComVisible(true)]
    public interface IEntregaCom_V1_0
    {
        ISujetaTypeCom_V1_0 Sujeta { get; set; }
        IDetalleNoSujetaCom_V1_0[] NoSujeta { get; set; }
        void AddNoSujeta(IDetalleNoSujetaCom_V1_0 detalleNoSujetaCom);
        void Dispose();
    }

    /// <summary>What callers use of FacturaRectificativaTypeCom.</summary>
    [ComVisible(true)]
    public interface IFacturaRectificativaTypeCom_V1_0
    {
        string Codigo { get; set; }
        string Tipo { get; set; }
        IImporteRectificacionSustitutivaTypeCom_V1_0 ImporteRectificacionSustitutiva { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of HuellaTBAICom.</summary>
    [ComVisible(true)]
    public interface IHuellaTBAICom_V1_0
    {
        IEncadenamientoFacturaAnteriorTypeCom_V1_0 EncadenamientoFacturaAnterior { get; set; }
        ISoftwareFacturacionTypeCom_V1_0 Software { get; set; }
        string NumSerieDispositivo { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of IDClaveTypeCom.</summary>
    [ComVisible(true)]
    public interface IIDClaveTypeCom_V1_0
    {
        string ClaveRegimenIvaOpTrascendencia { get; set; }
    }

    /// <summary>What callers use of IDDetalleFacturaTypeCom.</summary>
    [ComVisible(true)]
    public interface IIDDetalleFacturaTypeCom_V1_0
    {
        string DescripcionDetalle { get; set; }
        string Cantidad { get; set; }
        string ImporteUnitario { get; set; }
        string Descuento { get; set; }
        string ImporteTotal { get; set; }
    }

    /// <summary>What callers use of IDFacturaRectificadaSustituidaTypeCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaRectificadaSustituidaTypeCom_V1_0
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of SubsanacionModificacionTicketBaiCom.</summary>
    [ComVisible(true)]
    public interface ISubsanacionModificacionTicketBaiCom_V1_0
    {
        ICabeceraZuzenduCom_V1_0 Cabecera { get; set; }
        ISujetosCom_V1_0 Sujetos { get; set; }
        IFacturaCom_V1_0 Factura { get; set; }
        IHuellaTBAICom_V1_0 HuellaTBAI { get; set; }
        string SignatureValueFirmaFactura { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of TicketBaiCom.</summary>
    [ComVisible(true)]
    public interface ITicketBaiCom_V1_0
    {
        ICabeceraCom_V1_0 Cabecera { get; set; }
        ISujetosCom_V1_0 Sujetos { get; set; }
        IFacturaCom_V1_0 Factura { get; set; }
        IHuellaTBAICom_V1_0 HuellaTBAI { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of SujetosCom.</summary>
    [ComVisible(true)]
    public interface ISujetosCom_V1_0
    {
        IEmisorCom_V1_0 Emisor { get; set; }
        IIDDestinatarioCom_V1_0[] Destinatarios { get; set; }
        bool VariosDestinatariosSpecified { get; set; }
        string VariosDestinatarios { get; set; }
        string EmitidaPorTercerosODestinatario { get; set; }
        bool EmitidaPorTercerosODestinatarioSpecified { get; set; }
        void AddDestinatario(IIDDestinatarioCom_V1_0 destinatarioCom);
        void Dispose();
    }

    /// <summary>What callers use of IDDestinatarioCom.</summary>
    [ComVisible(true)]
    public interface IIDDestinatarioCom_V1_0
    {
        object Item { get; set; }
        string Item_NIF { get; set; }
        IIDOtroCom_V1_0 Item_IDOtro { get; set; }
        string ApellidosNombreRazonSocial { get; set; }
        string CodigoPostal { get; set; }
        string Direccion { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of FacturaCom.</summary>
    [ComVisible(true)]
    public interface IFacturaCom_V1_0
    {
        ICabeceraFacturaTypeCom_V1_0 CabeceraFactura { get; set; }
        IDatosFacturaTypeCom_V1_0 DatosFactura { get; set; }
        ITipoDesgloseTypeCom_V1_0 TipoDesglose { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of CabeceraFacturaTypeCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraFacturaTypeCom_V1_0
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
        string HoraExpedicionFactura { get; set; }
        bool FacturaSimplificadaSpecified { get; set; }
        bool FacturaEmitidaSustitucionSimplificadaSpecified { get; set; }
        string FacturaSimplificada { get; set; }
        string FacturaEmitidaSustitucionSimplificada { get; set; }
        IFacturaRectificativaTypeCom_V1_0 FacturaRectificativa { get; set; }
        IIDFacturaRectificadaSustituidaTypeCom_V1_0[] FacturasRectificadasSustituidas { get; set; }
        void AddFacturaRectificadaSustituida(IIDFacturaRectificadaSustituidaTypeCom_V1_0 idFacturaRectificadaSustituidaTypeCom);
        void Dispose();
    }

    /// <summary>What callers use of ImporteRectificacionSustitutivaTypeCom.</summary>
    [ComVisible(true)]
    public interface IImporteRectificacionSustitutivaTypeCom_V1_0
    {
        string BaseRectificada { get; set; }
        string CuotaRectificada { get; set; }
        string CuotaRecargoRectificada { get; set; }
    }

    /// <summary>What callers use of PrestacionServiciosCom.</summary>
    [ComVisible(true)]
    public interface IPrestacionServiciosCom_V1_0
    {
        ISujetaTypeCom_V1_0 Sujeta { get; set; }
        IDetalleNoSujetaCom_V1_0[] NoSujeta { get; set; }
        void AddNoSujeta(IDetalleNoSujetaCom_V1_0 detalleNoSujetaCom);
        void Dispose();
    }

    /// <summary>What callers use of SujetaTypeCom.</summary>
    [ComVisible(true)]
    public interface ISujetaTypeCom_V1_0
    {
        IDetalleExentaTypeCom_V1_0[] Exenta { get; set; }
        IDetalleNoExentaTypeCom_V1_0[] NoExenta { get; set; }
        void AddExenta(IDetalleExentaTypeCom_V1_0 detalleExentaTypeCom);
        void AddNoExenta(IDetalleNoExentaTypeCom_V1_0 detalleNoExentaTypeCom);
        void Dispose();
    }

    /// <summary>What callers use of TipoDesgloseTypeCom.</summary>
    [ComVisible(true)]
    public interface ITipoDesgloseTypeCom_V1_0
    {
        object Item { get; set; }
        IDesgloseFacturaTypeCom_V1_0 Item_DesgloseFacturaType { get; set; }
        IDesgloseTipoOperacionTypeCom_V1_0 Item_DesgloseTipoOperacionType { get; set; }
        void Dispose();
    }
}
