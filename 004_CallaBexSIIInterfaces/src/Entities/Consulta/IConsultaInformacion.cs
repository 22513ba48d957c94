/*
 * Minimal query contract holding only the query header and its COM-hidden instantiation flag; the
 * interface itself carries no COM attributes.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Consulta
{
    public interface IConsultaInformacion
    {
        #region Properties

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraConsultaSii Cabecera { get; set; }

        #endregion
    }
}
