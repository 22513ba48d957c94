/*
 * Contract for extension objects bound to one PrevisionPago, with a TipoExecute value beside it.
 * It covers splitting by day counts, duplicating, posting and unposting, cloning, filling a new
 * forecast from explicit fields, and forgiving it.
 */
using System;
using System.Collections.Generic;
using brinoria.docscompra;
using brinoria.contabilidad;
 
namespace brinoria.interficies
{
    public interface IExtensionPrevisionPago
    {
        PrevisionPago _Documento { get; set; }
        TipoExecute _eBeforeAfter { get; set; }
 
        List<PrevisionPago> _Dividir(List<int> tlisDias);
        bool _Duplicar();
        /// <summary>
        /// Unlike the PrevisionCobro contract, _Desasentar returns nothing here, and _Clonar takes
        /// only the source forecast.
        /// </summary>
        void _Desasentar();
        bool _Descontabilizar(Boolean tlForzarDesmarcarPrevision);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento, Boolean tlGroup);
        bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi);
        void _Clonar(PrevisionPago toPrevision);
        void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, Nullable<DateTime> tdFecha_Oper, string tcFpago, bool tlRecc, int tnPeriodo, decimal tnCambio, decimal tnImporteDiv, string lcConcepto);
        Boolean _Perdonar();
    }
}
