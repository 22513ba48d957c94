/*
 * Invoice state as returned by queries: reconciliation status and its timestamp, last-change
 * timestamp, registration status, and error code and text. Only EstadoCuadre has a Specified flag,
 * so it alone can be left out.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IEstadoFactura
  {
      #region Properties

      [XmlIgnore]
		bool EstadoCuadreSpecified { get; set; }
		EstadoCuadreType EstadoCuadre { get; set; }

		string TimestampUltimaModificacion { get; set; }

		EstadoRegistroSIIType EstadoRegistro { get; set; }

		/// <summary>
		/// XmlSerializer maps the xsd integer DataType to a string, so the error code is kept as
		/// text.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
		string CodigoErrorRegistro { get; set; }

		string DescripcionErrorRegistro { get; set; }

		string TimestampEstadoCuadre { get; set; }

      #endregion
  }
}
