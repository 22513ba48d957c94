/*
 * Describes the reply to a query on payments for received invoices.
 * IRespuestaConsultaPagosRecibidas holds the header, the IndicadorPaginacion and ResultadoConsulta
 * values, an invoice identifier, a ClavePaginacion value and the returned records. Each record is
 * an IRespuestaConsultaPagosRecibida pairing payment data with presentation data. The records sit
 * in an IRespuestaConsultaPagosRecibidaList, which COM clients walk by Count and Get.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using Enum = CallaBex.SII.Interfaces.Enum;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaPagosRecibida
    {
        [ComVisible(false)]
        bool DatosPagoInstantiated { get; set; }
        IDatosPagoCobro DatosPago { get; set; }
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
    }

    /// <summary>
    /// COM-facing collection: COM clients use Count, Get(index) and Create, because the generic
    /// conversion members below are hidden from them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaPagosRecibidaList
    {
        void Dispose();
        void Add(IRespuestaConsultaPagosRecibida item);
        void Clear();

        bool Contains(IRespuestaConsultaPagosRecibida item);
        void CopyTo(IRespuestaConsultaPagosRecibida[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaConsultaPagosRecibida item);
        IRespuestaConsultaPagosRecibida Create();
        IRespuestaConsultaPagosRecibida Get(int index);

        /// <summary>
        /// Hidden from COM because COM interop cannot expose generic types; ToList, ToArray and
        /// ToObject let managed callers exchange items with plain .NET collections.
        /// </summary>
        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaConsultaPagosRecibida> ToList();
        [ComVisible(false)]
        IRespuestaConsultaPagosRecibida[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaConsultaPagosRecibida> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaPagosRecibida item);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaPagosRecibidas
    {
        [ComVisible(false)]
        bool RegistroRespuestaConsultaPagosInstantiated { get; set; }
        [XmlElement("RegistroRespuestaConsultaPagos")]
        IRespuestaConsultaPagosRecibidaList RegistroRespuestaConsultaPagos { get; set; }
        double ClavePaginacion { get; set; }
        
        /// <summary>
        /// Specified convention: ClavePaginacion is written only while this is true, and XmlIgnore
        /// keeps the flag out of the XML.
        /// </summary>
        [XmlIgnore]
        bool ClavePaginacionSpecified { get; set; }
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        Enum.IndicadorPaginacionType IndicadorPaginacion { get; set; }
        Enum.ResultadoConsultaType ResultadoConsulta { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraConsultaSii Cabecera { get; set; }
    }
}
