/*
 * One Exenta entry: a CausaExencion enum and a string base amount.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISujetaExenta
    {
        #region attributes

        CausaExencionType CausaExencion { get; set; }
        /// <summary>
        /// CausaExencion is written only when this flag is true, by the XmlSerializer Specified
        /// convention.
        /// </summary>
        [XmlIgnore]
        bool CausaExencionSpecified { get; set; }
        string BaseImponible { get; set; }

        #endregion attributes
    }
}
