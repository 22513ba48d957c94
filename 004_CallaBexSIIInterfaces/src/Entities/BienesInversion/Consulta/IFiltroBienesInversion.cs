/*
 * Declares the COM-facing filter for an investment-goods query and the key type it pages with.
 * Each optional sub-object is paired with a bool flag hidden from COM. The FacturaModificada enum
 * is paired with an XmlIgnore'd Specified flag. Late-bound callers therefore see only the data
 * members. IIDFacturaBienInversion supplies the type of ClavePaginacion.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFiltroBienesInversion
    {
        #region Properties
        [ComVisible(false)]
        bool ClavePaginacionInstantiated { get; set; }
        /// <summary>
        /// The paging key is an IIDFacturaBienInversion, not the IIDFactura used by the invoice
        /// filters, so it also carries IdentificacionBien.
        /// </summary>
        IIDFacturaBienInversion ClavePaginacion { get; set; }
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }
        [ComVisible(false)]
        bool FechaPresentacionInstantiated { get; set; }
        IRangoFechaPresentacionType FechaPresentacion { get; set; }
        FacturaModificadaType FacturaModificada { get; set; }

        [XmlIgnore]
        bool FacturaModificadaSpecified { get; set; }
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        string IdentificacionBien { get; set; }
        #endregion
      
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDFacturaBienInversion
    {
        #region Properties
		string IdentificacionBien { get; set; }
		[ComVisible(false)]
        bool IDEmisorFacturaInstantiated { get; set; }
        IIDEmisorFactura IDEmisorFactura { get; set; }
		string NumSerieFacturaEmisor { get; set; }
		string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }
}
