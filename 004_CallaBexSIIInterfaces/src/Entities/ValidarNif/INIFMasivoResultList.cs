namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outcomes of a bulk check, one per tax ID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INIFMasivoResultList
    {
        [ComVisible(false)]
        bool NIFListInstantiated { get; set; }
        INIFResultList NIFList { get; set; }
    }
}
