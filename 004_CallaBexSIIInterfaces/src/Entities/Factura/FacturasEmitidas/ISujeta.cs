/*
 * Groups Exenta, ExentaList and NoExenta for ITipoSinDesglose.Sujeta, each paired with a
 * COM-hidden Instantiated flag.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISujeta
    {
        #region attributes

        [ComVisible(false)]
        bool ExentaInstantiated { get; set; }
        ISujetaExenta Exenta { get; set; }
        [ComVisible(false)]
        bool NoExentaInstantiated { get; set; }
        ISujetaNoExenta NoExenta { get; set; }
        /// <summary>
        /// ExentaList holds several ISujetaExenta items beside the single Exenta property; this
        /// interface does not say which of the two is used.
        /// </summary>
        [ComVisible(false)]
        bool ExentaListInstantiated { get; set; }
        ISujetaExentaList ExentaList { get; set; }

        #endregion attributes
    }
}
