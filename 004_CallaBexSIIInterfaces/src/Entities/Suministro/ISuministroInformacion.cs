/*
 * Minimal submission shape, carrying only an ICabeceraSii header and its hidden Instantiated flag.
 */
namespace CallaBex.SII.Interfaces.Entities.Suministro
{
    using System.Runtime.InteropServices;

    public interface ISuministroInformacion 
    {
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
    }
}
