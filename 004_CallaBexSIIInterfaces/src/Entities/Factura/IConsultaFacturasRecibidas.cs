/*
 * Received-invoice query request that pairs its filter with the query header, each behind a
 * COM-hidden instantiation flag.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Consulta;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IConsultaFacturasRecibidas
  {
      #region Properties
      [ComVisible(false)]
      bool FiltroFacturasInstantiated { get; set; }
      /// <summary>
      /// IFiltroFacturasRecibidas has no Contraparte member, unlike the issued-invoice filter.
      /// </summary>
      IFiltroFacturasRecibidas FiltroFacturas { get; set; }

      [ComVisible(false)]
      bool CabeceraInstantiated { get; set; }
      ICabeceraConsultaSii Cabecera { get; set; }

      #endregion

  }
}
