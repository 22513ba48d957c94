/*
 * Declares two batch checks, one over an INIF array and one over an INIFMasivoList.
 */
using CallaBex.SII.Interfaces.Entities.ValidarNif;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface INifMasivoRepository
    {
        INIFMasivoResult[] ValidarNif(INIF[] checkNifs);
        INIFMasivoResultList ValidarNifList(INIFMasivoList nifs);
    }
}
