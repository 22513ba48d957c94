using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    /// <summary>
    /// Property of a rent: its situation and its cadastral reference.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDatosInmueble
    {
        #region Properties
        SituacionInmuebleType SituacionInmueble { get; set; }
        string ReferenciaCatastral { get; set; }
        #endregion
    }
}
