/*
 * Contract for extension objects bound to one PrevisionCobro through the settable _Documento, with
 * a TipoExecute value kept beside it. It lets a hook split the forecast into several
 * PrevisionCobro, post and unpost it against Asientos, and clone it. It can also fill a new one
 * from explicit fields, check whether it may be deleted, and mark it forgiven or unpaid. Every
 * operation returns a Boolean/bool result except the two void ones, _Clonar and _New, and the
 * _Dividir overloads, which return the resulting list.
 */
namespace brinoria.interficies
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using brinoria.cliente;
    using brinoria.contabilidad;

    public interface IExtensionPrevisionCobro
    {
        PrevisionCobro _Documento { get; set; }
        TipoExecute _eBeforeAfter { get; set; }

        /// <summary>
        /// There are two ways to split: from a DataTable of due dates or from a list of day counts.
        /// Both return the new PrevisionCobro list rather than a success flag.
        /// </summary>
        List<PrevisionCobro> _Dividir(DataTable tdtVencimientos);
        List<PrevisionCobro> _Dividir(List<int> tlisDias);
        bool _Desasentar();
        bool _Descontabilizar(Boolean tlForzarDesmarcarPrevision);
        /// <summary>
        /// The _Contabilizar overloads take one of four inputs. The first two take a string-keyed
        /// dictionary of amounts, or one whose values add a list of (decimal, string, string)
        /// tuples. The other two take a bank code with either an Asientos object or an entry
        /// identifier string. Each overload returns bool.
        /// </summary>
        bool _Contabilizar(Dictionary<string, decimal> tdicCobros, DateTime tdFecha, decimal tnCambio, Asientos toAsiento);
        bool _Contabilizar(Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> tdicCobros, DateTime tdFecha, decimal tnCambio, Asientos toAsiento);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento, Boolean tlGroup);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi);
        void _Clonar(PrevisionCobro toPrevision, string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente);
        void _New(string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor, string tcFpago, string tcMandato, bool tlRecc, int tnPeriodo, string tcCobrador, decimal tnCambio, decimal tnImporteDiv, string tcImpreso, string tcImpago, string tcConcepto);
        Boolean _Permite_Delete_Prevision();
        Boolean _Perdonar();
        Boolean _Impagar(DateTime tdFechaAsientoImpago);
    }
}
