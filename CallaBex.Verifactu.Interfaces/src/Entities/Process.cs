using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

namespace CallaBex.Verifactu.Interfaces.Entities
{
    /// <summary>What COM callers use of CallaBex.Verifactu.Entities.Process.</summary>
    [ComVisible(true)]
    public interface IProcess
    {
        bool ShowProgressbar { get; set; }
        string[] FilesToAttachInFormatCE { get; set; }
        IRegFactuSistemaFacturacionCom RegFactuSistemaFacturacionCom { get; set; }
        IRegistroFacturacionAltaCom FacturasEmitidasCom { get; set; }
        IRegistroFacturacionAnulacionCom BajaExpedidasCom { get; set; }
        IConsultaFactuSistemaFacturacionCom ConsultaFactuSistemaFacturacionCom { get; set; }
        IEventoCom EventoCom { get; set; }
        IConfig Config { get; set; }
        string SignatureString { get; }
        string OutputFileName { get; set; }
        string GetStringBase64 { get; }
        string GetStringVerifactu { get; }
        string GetStringQR { get; }
        IErrorInfo InfoError { get; }
        IRespuestaRegFactuSistemaFacturacionCom RespuestaEnvioCom { get; }
        bool ValidateSignature(string filename);
        bool AddFileToAttachInFormatCE(string fullPathFile);
        bool GenerateCom();
        bool Generate();
        bool Send();
        void Dispose();
    }
}
