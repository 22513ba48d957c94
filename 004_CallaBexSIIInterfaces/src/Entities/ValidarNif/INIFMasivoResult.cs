namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outcome for one tax ID of a bulk check; Resultado is the answer text of the service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INIFMasivoResult
    {
        bool Result { get; set; }
        INIF NIF { get; set; }
        string Resultado { get; set; }
    }
}
