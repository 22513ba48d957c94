/*
 * Issued-invoice query request that pairs a filter with the query header, each behind a COM-hidden
 * instantiation flag.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Consulta;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IConsultaFacturasEmitidas
  {
      #region Properties

      [ComVisible(false)]
      bool FiltroFacturasInstantiated { get; set; }
      /// <summary>
      /// The filter type is the only structural difference from the received-invoice query request.
      /// </summary>
      IFiltroFacturasEmitidas FiltroFacturas { get; set; }

      [ComVisible(false)]
      bool CabeceraInstantiated { get; set; }
      Consulta.ICabeceraConsultaSii Cabecera { get; set; }

      #endregion

  }
}
