using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Consulta
{
    using Enum = CallaBex.SII.Interfaces.Enum;

    /// <summary>
    /// Header of a query: the protocol version and the holder.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICabeceraConsultaSii
    {
        Enum.VersionSiiType IDVersionSii { get; set; }
        [ComVisible(false)]
        bool TitularInstantiated { get; set; }
        IPersonaFisicaJuridica Titular { get; set; }
    }
}
