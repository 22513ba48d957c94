/*
 * VAT line whose rates and amounts are held as strings, so the serialized text is exactly what
 * callers set; it declares no COM attributes.
 */
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  public interface IDetalleIVA
  {
      #region Properties

      string TipoImpositivo { get; set; } //N3.

      string BaseImponible { get; set; } //N12.2

      string TipoRecargoEquivalencia { get; set; } //N1.2

      string CuotaRecargoEquivalencia { get; set; } //N9.2

      #endregion
  }
}
