/*
 * Article-25 detail: a list of document identifiers plus two enum values, with the list behind a
 * COM-hidden flag.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetalleArticulo25
  {
      #region Properties

      [ComVisible(false)]
        bool IDDocumentoArt25Instantiated { get; set; }
        /// <summary>
        /// XmlElement on a list property writes one IDDocumentoArt25 element per entry, with no
        /// wrapper element.
        /// </summary>
        [XmlElement(ElementName = "IDDocumentoArt25")]
      IIDDocumentoArt25List IDDocumentoArt25 { get; set; }

      PagoAnticipadoArt25Type PagoAnticipadoArt25 { get; set; }
      TipoBienArt25Type TipoBienArt25 { get; set; }
      #endregion

  }
}
