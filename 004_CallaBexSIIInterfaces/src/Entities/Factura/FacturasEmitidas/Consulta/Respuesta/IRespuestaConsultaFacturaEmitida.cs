/*
 * One record of an issued-invoice query reply, plus the collection that holds such records. Each
 * record bundles the invoice ID, the queried detail, presentation data, invoice state and
 * counterpart mismatch data, each behind a COM-hidden Instantiated flag. The list follows the same
 * Add, Get and Create pattern as the other entity lists.
 */
using System.Collections.Generic;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturaEmitida
    {
        #region attributes

        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        IIDFactura IDFactura { get; set; }
        [ComVisible(false)]
        bool DatosFacturaEmitidaInstantiated { get; set; }
        /// <summary>
        /// Uses the query detail shape, which carries Cobros, not the registration detail.
        /// </summary>
        IFacturaEmitidaDetalleConCobros DatosFacturaEmitida { get; set; }
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
        [ComVisible(false)]
        bool EstadoFacturaInstantiated { get; set; }
        IEstadoFactura EstadoFactura { get; set; }
        [ComVisible(false)]
        bool DatosDescuadreContraparteInstantiated { get; set; }
        IDatosDescuadreContraparte DatosDescuadreContraparte { get; set; }

        #endregion attributes
    }

    /// <summary>
    /// Collection contract for query records; COM clients walk it with Count and Get(index).
    /// </summary>
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaFacturaEmitidaList
    {
        #region methods

        void Add(IRespuestaConsultaFacturaEmitida item);
        void Clear();
        bool Contains(IRespuestaConsultaFacturaEmitida item);
        void CopyTo(IRespuestaConsultaFacturaEmitida[] array, int arrayIndex);
        int Count { get; }
        bool Remove(IRespuestaConsultaFacturaEmitida item);
        IRespuestaConsultaFacturaEmitida Create();
        /// <summary>
        /// The generic list and array conversions and ReplaceItem are hidden from COM and reachable
        /// only from .NET.
        /// </summary>
        [ComVisible(false)]
        IList<IRespuestaConsultaFacturaEmitida> ToList();
        [ComVisible(false)]
        IRespuestaConsultaFacturaEmitida[] ToArray();
        [ComVisible(false)]
        void ToObject(IList<IRespuestaConsultaFacturaEmitida> list);
        void Dispose();
        IRespuestaConsultaFacturaEmitida Get(int index);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaFacturaEmitida item);

        #endregion methods
    }
}
