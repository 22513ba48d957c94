using System.Runtime.InteropServices;

namespace CallaBex.FaceB2B.Interfaces
{
    /// <summary>
    /// Resultado del envío de una factura (ResultStatusType).
    /// </summary>
    [ComVisible(true)]
    public interface IResultStatusType
    {
        string Code { get; set; }
        string Message { get; set; }
        string Detail { get; set; }
        string TrackingCode { get; set; }
    }
}
