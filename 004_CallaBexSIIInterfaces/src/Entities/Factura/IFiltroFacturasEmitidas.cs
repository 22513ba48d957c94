/*
 * Filter for the issued-invoice query. It covers invoice identity, counterparty, submission date
 * range, modification and reconciliation status, paging key, tax period and reconciliation date
 * range. Object filters have Instantiated flags, and enum filters have XmlIgnore'd Specified
 * flags.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IFiltroFacturasEmitidas
  {
      #region Properties

      [ComVisible(false)]
      bool IDFacturaInstantiated { get; set; }
      IIDFactura IDFactura { get; set; }

      [ComVisible(false)]
      bool ContraparteInstantiated { get; set; }
      /// <summary>
      /// The counterparty reuses the issuer identity type, IIDEmisorFactura.
      /// </summary>
      IIDEmisorFactura Contraparte { get; set; }

      [ComVisible(false)]
      bool FechaPresentacionInstantiated { get; set; }
      IRangoFechaPresentacionType FechaPresentacion { get; set; }

      FacturaModificadaType FacturaModificada { get; set; }

      [XmlIgnore]
      bool FacturaModificadaSpecified { get; set; }

      EstadoCuadreType EstadoCuadre { get; set; }

      [XmlIgnore]
      bool EstadoCuadreSpecified { get; set; }

      bool ClavePaginacionInstantiated { get; set; }
      IIDFactura ClavePaginacion { get; set; }

      [ComVisible(false)]
      bool PeriodoImpositivoInstantiated { get; set; }
      IPeriodoImpositivo PeriodoImpositivo { get; set; }

      [ComVisible(false)]
      bool FechaCuadreInstantiated { get; set; }
      /// <summary>
      /// FechaCuadre uses the same range type as FechaPresentacion, so both date filters share one
      /// shape.
      /// </summary>
      IRangoFechaPresentacionType FechaCuadre { get; set; }

      #endregion
  }
}
