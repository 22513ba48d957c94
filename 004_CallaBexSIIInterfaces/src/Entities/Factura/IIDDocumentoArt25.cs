using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    /// <summary>
    /// Document that backs an article 25 operation.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDDocumentoArt25
    {
        #region Properties
        TipoDocumArt25Type TipoDocumArt25 { get; set; }
        [ComVisible(false)]
        bool TipoDocumArt25Specified { get; set; }
        string NumeroProtocolo { get; set; }
        string ApellidosNombreNotario { get; set; }
        #endregion
    }
}
