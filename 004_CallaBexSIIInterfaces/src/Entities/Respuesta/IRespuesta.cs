/*
 * Defines the reply shapes shared by submissions and queries. IRespuestaBienInversion,
 * IRespuestaOperacionTributaria, IRespuestaFactura, IRespuestaInmuebleAdicional and
 * IRespuestaOperacionSeguro are per-record replies. Each carries an EstadoRegistro status and an
 * error code and description, and all but IRespuestaInmuebleAdicional also carry CSV and a
 * RegistroDuplicado state. Each has a companion *List interface with the same members, through
 * which COM clients reach records by index. IRespuesta and IRespuestaConsulta describe the
 * envelope of a submission reply and of a query reply.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.SII.Interfaces.Entities.Respuesta
{
    using System.Runtime.InteropServices;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using Enum = CallaBex.SII.Interfaces.Enum;

    #region IRespuesta

    /// <summary>
    /// Declared without ComVisible or InterfaceType, so its COM exposure follows the assembly
    /// default rather than the explicit dual setting used elsewhere here; it holds CSV text,
    /// presentation data, send status and header.
    /// </summary>
    public interface IRespuesta
    {
        string CSV { get; set; }
        /// <summary>
        /// ComVisible(false) keeps this flag off the COM surface, so only managed callers see it;
        /// it pairs with the property that follows.
        /// </summary>
        [ComVisible(false)]
        bool DatosPresentacionInstantiated { get; set; }
        IDatosPresentacion DatosPresentacion { get; set; }
        Enum.EstadoEnvioType EstadoEnvio { get; set; }

        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }
    }

    #endregion

    #region IRespuestaBienInversion

    /// <summary>
    /// Per-record reply keyed by tax period, invoice identifier and the IdentificacionBien text,
    /// with status, error details, CSV, external reference and duplicate state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBienInversion
    {
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        string IdentificacionBien { get; set; }
        Enum.EstadoRegistroType EstadoRegistro { get; set; }
        /// <summary>
        /// xs:integer is unbounded, so the value is kept as a string rather than a fixed-size .NET
        /// number while the element keeps the schema type integer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
        string CSV { get; set; }
        string RefExterna { get; set; }
        [ComVisible(false)]
        bool RegistroDuplicadoInstantiated { get; set; }
        IEstado RegistroDuplicado { get; set; }
    }

    /// <summary>
    /// COM-facing collection of IRespuestaBienInversion: COM clients iterate with Count and
    /// Get(index) and obtain instances from Create.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaBienInversionList
    {
        void Dispose();
        void Add(IRespuestaBienInversion item);
        void Clear();

        bool Contains(IRespuestaBienInversion item);
        void CopyTo(IRespuestaBienInversion[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaBienInversion item);
        IRespuestaBienInversion Create();
        IRespuestaBienInversion Get(int index);

        /// <summary>
        /// Hidden because COM interop cannot expose generic types such as IList&lt;T&gt;; ToList,
        /// ToArray, ToObject and ReplaceItem serve managed callers only.
        /// </summary>
        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaBienInversion> ToList();
        [ComVisible(false)]
        IRespuestaBienInversion[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaBienInversion> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaBienInversion item);
    }

    #endregion

    #region IRespuestaConsulta

    /// <summary>
    /// Envelope of a query reply: period, paging and result indicators and a consultation header.
    /// Like IRespuesta it has no COM attributes, and its Cabecera has no paired *Instantiated flag.
    /// </summary>
    public interface IRespuestaConsulta
    {
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IRespuestaConsultaPeriodoImpositivo PeriodoImpositivo { get; set; }

        Enum.IndicadorPaginacionType IndicadorPaginacion { get; set; }
        Enum.ResultadoConsultaType ResultadoConsulta { get; set; }
        Consulta.ICabeceraConsultaSii Cabecera { get; set; }
    }

    #endregion

    #region RespuestaConsultaPeriodoImpositivo

    /// <summary>
    /// Ejercicio is plain text and Periodo a TipoPeriodoType value; the interface places no
    /// constraint on either.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaConsultaPeriodoImpositivo
    {
        string Ejercicio { get; set; }
        Enum.TipoPeriodoType Periodo { get; set; }
    }

    #endregion

    #region Interface IRespuestaOperacionTributaria

    /// <summary>
    /// Per-record reply identified by tax period and counterparty rather than an invoice
    /// identifier, with status, error details, CSV and duplicate state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaOperacionTributaria
    {
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        [ComVisible(false)]
        bool ContraparteInstantiated { get; set; }
        IPersonaFisicaJuridica Contraparte { get; set; }

        Enum.EstadoRegistroType EstadoRegistro { get; set; }

        /// <summary>
        /// Same xs:integer-as-string mapping as in IRespuestaBienInversion.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
        string CSV { get; set; }

        [ComVisible(false)]
        bool RegistroDuplicadoInstantiated { get; set; }
        IEstado RegistroDuplicado { get; set; }
    }

    #endregion

    #region IRespuestaOperacionTributariaList

    /// <summary>
    /// Same collection surface as the other *List interfaces, for IRespuestaOperacionTributaria
    /// items.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaOperacionTributariaList
    {
        void Dispose();
        void Add(IRespuestaOperacionTributaria item);
        void Clear();

        bool Contains(IRespuestaOperacionTributaria item);
        void CopyTo(IRespuestaOperacionTributaria[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaOperacionTributaria item);
        IRespuestaOperacionTributaria Create();
        IRespuestaOperacionTributaria Get(int index);

        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaOperacionTributaria> ToList();
        [ComVisible(false)]
        IRespuestaOperacionTributaria[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaOperacionTributaria> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaOperacionTributaria item);
    }

    #endregion
    
    #region Interface IRespuestaFactura

    /// <summary>
    /// Per-record reply keyed by IDFactura; it is the item type of the RespuestaLinea lists in the
    /// submission replies.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaFactura
    {
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        Enum.EstadoRegistroType EstadoRegistro { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
        string CSV { get; set; }
        string RefExterna { get; set; }

        [ComVisible(false)]
        bool RegistroDuplicadoInstantiated { get; set; }
        IEstado RegistroDuplicado { get; set; }

    }

    #endregion

    #region IRespuestaFacturaList

    /// <summary>
    /// Declares the same members as the other lists but in a different order; dual interfaces take
    /// vtable slot order from declaration order, so reordering or inserting members changes the
    /// layout early-bound COM clients use.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaFacturaList
    {
        void Add(IRespuestaFactura item);
        void Clear();

        bool Contains(IRespuestaFactura item);
        void CopyTo(IRespuestaFactura[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaFactura item);
        IRespuestaFactura Create();

        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaFactura> ToList();
        [ComVisible(false)]
        IRespuestaFactura[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaFactura> list);
        void Dispose();
        IRespuestaFactura Get(int index);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaFactura item);
    }

    #endregion
    
    #region Interface IRespuestaInmuebleAdicional

    /// <summary>
    /// Smallest per-record reply here: invoice identifier, status and error details, with no CSV,
    /// external reference or duplicate state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaInmuebleAdicional
    {
        [ComVisible(false)]
        bool IDFacturaInstantiated { get; set; }
        Factura.IIDFactura IDFactura { get; set; }
        Enum.EstadoRegistroType EstadoRegistro { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
    }

    #endregion

    #region IRespuestaInmuebleAdicionalList

    /// <summary>
    /// Collection surface for IRespuestaInmuebleAdicional items, matching the other *List
    /// interfaces.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaInmuebleAdicionalList
    {
        void Dispose();
        void Add(IRespuestaInmuebleAdicional item);
        void Clear();

        bool Contains(IRespuestaInmuebleAdicional item);
        void CopyTo(IRespuestaInmuebleAdicional[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaInmuebleAdicional item);
        IRespuestaInmuebleAdicional Create();
        IRespuestaInmuebleAdicional Get(int index);

        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaInmuebleAdicional> ToList();
        [ComVisible(false)]
        IRespuestaInmuebleAdicional[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaInmuebleAdicional> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaInmuebleAdicional item);
    }

    #endregion
    
    #region IRespuestaOperacionSeguro

    /// <summary>
    /// Per-record reply identified by tax period, ClaveOperacion and counterparty, with status,
    /// error details, CSV and duplicate state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaOperacionSeguro
    {
        [ComVisible(false)]
        bool PeriodoImpositivoInstantiated { get; set; }
        IPeriodoImpositivo PeriodoImpositivo { get; set; }
        Enum.ClaveOperacionType ClaveOperacion { get; set; }
        [ComVisible(false)]
        bool ContraparteInstantiated { get; set; }
        IPersonaFisicaJuridica Contraparte { get; set; }

        Enum.EstadoRegistroType EstadoRegistro { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        string CodigoErrorRegistro { get; set; }
        string DescripcionErrorRegistro { get; set; }
        string CSV { get; set; }
        

        [ComVisible(false)]
        bool RegistroDuplicadoInstantiated { get; set; }
        IEstado RegistroDuplicado { get; set; }
    }

    #endregion

    #region IRespuestaOperacionSeguroList

    /// <summary>
    /// Collection surface for IRespuestaOperacionSeguro items, matching the other *List interfaces.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRespuestaOperacionSeguroList
    {
        void Dispose();
        void Add(IRespuestaOperacionSeguro item);
        void Clear();

        bool Contains(IRespuestaOperacionSeguro item);
        void CopyTo(IRespuestaOperacionSeguro[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IRespuestaOperacionSeguro item);
        IRespuestaOperacionSeguro Create();
        IRespuestaOperacionSeguro Get(int index);

        [ComVisible(false)]
        System.Collections.Generic.IList<IRespuestaOperacionSeguro> ToList();
        [ComVisible(false)]
        IRespuestaOperacionSeguro[] ToArray();
        [ComVisible(false)]
        void ToObject(System.Collections.Generic.IList<IRespuestaOperacionSeguro> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, IRespuestaOperacionSeguro item);
    }

    #endregion
}
