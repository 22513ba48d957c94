/*
 * NoExenta entry: a TipoNoExenta enum plus a DesgloseIVA list of detail lines.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISujetaNoExenta
    {
        #region attributes

        TipoOperacionSujetaNoExentaType TipoNoExenta { get; set; }
        [ComVisible(false)]
        bool DesgloseIVAInstantiated { get; set; }
        /// <summary>
        /// Each list entry is written as a DetalleIVA element inside a DesgloseIVA wrapper, and
        /// null entries are skipped because IsNullable is false.
        /// </summary>
        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        IDetalleIvaEmitidaList DesgloseIVA { get; set; }

        #endregion attributes
    }
}
