using System.Runtime.InteropServices;

namespace CallaBex.FaceB2B.Interfaces
{
    /// <summary>
    /// Configuración del servicio de envío de facturas (Config, ConfigFile). ConfigUnionBuilder une
    /// dos configuraciones propiedad a propiedad sobre las de este interfaz.
    /// </summary>
    [ComVisible(true)]
    public interface IConfig
    {
        string Endpoint { get; set; }
        string UseProxy { get; set; }
        string ProxyAddress { get; set; }
        string ProxyPort { get; set; }
        string ProxyDefaultCredentials { get; set; }
        string ProxyUserName { get; set; }
        string ProxyPassword { get; set; }
        string TraceAdditionalInfo { get; set; }
        string TraceConfigFile { get; set; }
        string TraceFile { get; set; }
        string TraceHeaderSeparator { get; set; }
        string TraceMaxArchivedFiles { get; set; }
        string TraceMode { get; set; }
        string TracePatternDateTime { get; set; }
        string TraceRollSizeKB { get; set; }
        string FindCertificationOnlyValid { get; set; }
    }
}
