/*
 * Describes one record of payments against a received invoice, plus a collection of such records.
 * IPagoRecibida links an invoice identifier to its IDatosPagoCobroList of payment entries.
 * IPagosRecibidaList holds many IPagoRecibida records behind a COM-friendly surface of Count, Get
 * and Create.
 */
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta
{
    using System.Runtime.InteropServices;
    using Factura = CallaBex.SII.Interfaces.Entities.Factura;
    using System.Xml.Serialization;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPagoRecibida
    {
        [ComVisible(false)]
        bool PagosInstantiated { get; set; }
        /// <summary>
        /// Serializes the list as a Pagos wrapper holding one Pago element per entry in the
        /// namespace given here; IsNullable false means a null entry produces no element rather
        /// than an xsi:nil one.
        /// </summary>
        [XmlArrayItem("Pago", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd", IsNullable = false)]
        IDatosPagoCobroList Pagos { get; set; }

        [ComVisible(false)]
        bool IdFacturaInstantiated { get; set; }
        Factura.IIDFactura IdFactura { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPagosRecibidaList
    {
        void Dispose();
        void Add(IPagoRecibida item);
        void Clear();

        bool Contains(IPagoRecibida item);
        void CopyTo(IPagoRecibida[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IPagoRecibida item);
        IPagoRecibida Create();
        IPagoRecibida Get(int index);

        [ComVisible(false)]
        System.Collections.Generic.IList<IPagoRecibida> ToList();
        [ComVisible(false)]
        IPagoRecibida[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IPagoRecibida> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IPagoRecibida item);
    }
}
