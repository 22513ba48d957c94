/*
 * Top-level request for registering issued invoices: a header plus the invoice list, each behind a
 * bool Instantiated flag hidden from COM, exposed as a dual COM interface.
 */
using CallaBex.SII.Interfaces.Entities.Suministro;
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAltaFacturasEmitidas
    {
        #region Attributes

        [ComVisible(false)]
        bool FacturasEmitidasInstantiated { get; set; }
        /// <summary>
        /// Written as repeated FacturasEmitidas elements with no wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FacturasEmitidas")]
        IFacturaEmitidaList FacturasEmitidas { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }

        #endregion Attributes
    }
}
