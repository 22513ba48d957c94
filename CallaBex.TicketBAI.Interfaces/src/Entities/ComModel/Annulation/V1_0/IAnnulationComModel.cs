using System;
using System.Runtime.InteropServices;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

// The COM interfaces of the TicketBAI annulation records (CallaBex.TicketBAI, part 026), written from
// the public members of the classes that implement them (the mappers map them by name).
namespace CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0
{
    /// <summary>What callers use of AnulaTicketBaiCom.</summary>
    [ComVisible(true)]
    public interface IAnulaTicketBaiCom_V1_0
    {
        ICabeceraCom_V1_0 Cabecera { get; set; }
        IIDFacturaCom_V1_0 IDFactura { get; set; }
        IHuellaTBAICom_Annulation_V1_0 HuellaTBAI { get; set; }
        string SignatureValueFirmaAnulacion { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of CabeceraFacturaTypeCom.</summary>
    [ComVisible(true)]
    public interface ICabeceraFacturaTypeCom_Annulation_V1_0
    {
        string SerieFactura { get; set; }
        string NumFactura { get; set; }
        string FechaExpedicionFactura { get; set; }
    }

    /// <summary>What callers use of HuellaTBAICom.</summary>
    [ComVisible(true)]
    public interface IHuellaTBAICom_Annulation_V1_0
    {
        ISoftwareFacturacionTypeCom_V1_0 Software { get; set; }
        string NumSerieDispositivo { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of IDFacturaCom.</summary>
    [ComVisible(true)]
    public interface IIDFacturaCom_V1_0
    {
        IEmisorCom_V1_0 Emisor { get; set; }
        ICabeceraFacturaTypeCom_Annulation_V1_0 CabeceraFactura { get; set; }
        void Dispose();
    }

    /// <summary>What callers use of SubsanacionAnulacionTicketBaiCom.</summary>
    [ComVisible(true)]
    public interface ISubsanacionAnulacionTicketBaiCom_V1_0
    {
        ICabeceraZuzenduCom_V1_0 Cabecera { get; set; }
        IIDFacturaCom_V1_0 IDFactura { get; set; }
        IHuellaTBAICom_Annulation_V1_0 HuellaTBAI { get; set; }
        string SignatureValueFirmaAnulacion { get; set; }
        void Dispose();
    }
}
