/*
 * Filter for the received-invoice query. It covers invoice identity, submission date range,
 * modification and reconciliation status, paging key, tax period and reconciliation date range. It
 * has no counterparty member. Object filters carry COM-hidden Instantiated flags, and each enum
 * filter has its own Specified flag.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Consulta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IFiltroFacturasRecibidas
  {
      #region Properties

      [ComVisible(false)]
      bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }

        [ComVisible(false)]
        bool FechaPresentacionInstantiated { get; set; }
        IRangoFechaPresentacionType FechaPresentacion { get; set; }

        FacturaModificadaType FacturaModificada { get; set; }
        
        /// <summary>
        /// FacturaModificada and EstadoCuadre each have a separate Specified flag, so either can be
        /// included without the other.
        /// </summary>
        [XmlIgnore]
        bool FacturaModificadaSpecified { get; set; }

        EstadoCuadreType EstadoCuadre { get; set; }
        
        [XmlIgnore]
        bool EstadoCuadreSpecified { get; set; }

        [ComVisible(false)]
        bool ClavePaginacionInstantiated { get; set; }
        /// <summary>
        /// The paging key has the same type as the IDFactura filter.
        /// </summary>
        IIDFactura ClavePaginacion { get; set; }

        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }

        [ComVisible(false)]
        bool FechaCuadreInstantiated { get; set; }
        IRangoFechaPresentacionType FechaCuadre { get; set; }

      #endregion
  }
}
