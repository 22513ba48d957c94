/*
 * Describes the reply to a query on issued collections. IRespuestaConsultaCobrosEmitidas holds the
 * header, the IndicadorPaginacion and ResultadoConsulta values, an invoice identifier, a
 * ClavePaginacion value and the returned records. Each record is an
 * IRespuestaConsultaCobrosEmitida pairing collection data with presentation data. The records sit
 * in an IRespuestaConsultaCobrosEmitidaList, which COM clients walk by Count and Get.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using CallaBex.SII.Interfaces.Entities.Consulta;
    using Enum = CallaBex.SII.Interfaces.Enum;

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaCobrosEmitida
    {
        [ComVisible(false)]
        bool DatosCobroInstantiated { get; set; }
        IDatosPagoCobro DatosCobro { get; set; }
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
    }

    /// <summary>
    /// COM-facing collection: COM clients reach items through Count and Get(index) and obtain new
    /// instances from Create, since the generic members are hidden from them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaCobrosEmitidaList
    {
        void Dispose();
        void Add(IRespuestaConsultaCobrosEmitida item);
        void Clear();

        bool Contains(IRespuestaConsultaCobrosEmitida item);
        void CopyTo(IRespuestaConsultaCobrosEmitida[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaConsultaCobrosEmitida item);
        IRespuestaConsultaCobrosEmitida Create();
        IRespuestaConsultaCobrosEmitida Get(int index);

        /// <summary>
        /// Hidden from COM because COM interop cannot expose generic types; ToList, ToArray and
        /// ToObject exchange items with plain .NET collections for managed callers.
        /// </summary>
        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaConsultaCobrosEmitida> ToList();
        [ComVisible(false)]
        IRespuestaConsultaCobrosEmitida[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaConsultaCobrosEmitida> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaConsultaCobrosEmitida item);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaCobrosEmitidas
    {
        [ComVisible(false)]
        bool RegistroRespuestaConsultaCobrosInstantiated { get; set; }
        [XmlElement("RegistroRespuestaConsultaCobros")]
        IRespuestaConsultaCobrosEmitidaList RegistroRespuestaConsultaCobros { get; set; }
        double ClavePaginacion { get; set; }
        
        /// <summary>
        /// Specified convention: ClavePaginacion is serialized only while this is true, and the
        /// flag itself is never written.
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
