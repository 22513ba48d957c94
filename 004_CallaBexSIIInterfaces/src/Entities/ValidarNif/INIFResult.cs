namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outcome of checking one tax ID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INIFResult
    {
        bool Result { get; set; }
        INIF NIF { get; set; }
        IError Error { get; set; }
    }
}
