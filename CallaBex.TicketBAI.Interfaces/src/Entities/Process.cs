using System.Runtime.InteropServices;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;

namespace CallaBex.TicketBAI.Interfaces.Entities
{
    /// <summary>What COM callers use of CallaBex.TicketBAI.Entities.Process.</summary>
    [ComVisible(true)]
    public interface IProcess
    {
        ITicketBaiResponseCom TicketBaiResponseCom { get; }
        object TicketBai { get; set; }
        ITicketBaiCom_V1_0 TicketBaiCom_V1_0 { get; set; }
        ISubsanacionModificacionTicketBaiCom_V1_0 SubsanacionModificacionTicketBaiCom_V1_0 { get; set; }
        IAnulaTicketBaiCom_V1_0 AnulaTicketBaiCom_V1_0 { get; set; }
        ISubsanacionAnulacionTicketBaiCom_V1_0 SubsanacionAnulacionTicketBaiCom_V1_0 { get; set; }
        IOsatuTicketBAICom OsatuTicketBAICom_V1_0 { get; set; }
        IConfig Config { get; set; }
        string SignatureString { get; }
        string OutputFileName { get; set; }
        string GetStringBase64 { get; }
        string GetStringTBAI { get; }
        string GetStringQR { get; }
        string MsgError { get; }
        bool GenerateCom();
        bool Generate();
        bool Send();
        void Dispose();
    }
}
