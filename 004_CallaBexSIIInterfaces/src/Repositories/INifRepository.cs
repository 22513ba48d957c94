/*
 * Declares a single check that maps one INIF to one INIFResult.
 */
using CallaBex.SII.Interfaces.Entities.ValidarNif;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface INifRepository
    {
        INIFResult ValidarNif(INIF checkNif);
    }
}
