namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Tax IDs handed to a bulk check.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INIFMasivoList
    {
        [ComVisible(false)]
        bool NIFListInstantiated { get; set; }
        INIFList NIFList { get; set; }
    }
}
