/*
 * Breakdown node holding a Sujeta and a NoSujeta part, each behind a COM-hidden Instantiated flag;
 * it serves both as the whole-invoice breakdown and as each part of ITipoConDesglose.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ITipoSinDesglose
    {
        #region attributes

        [ComVisible(false)]
        bool SujetaInstantiated { get; set; }
        ISujeta Sujeta { get; set; }
        [ComVisible(false)]
        bool NoSujetaInstantiated { get; set; }
        INoSujeta NoSujeta { get; set; }

        #endregion attributes
    }
}
