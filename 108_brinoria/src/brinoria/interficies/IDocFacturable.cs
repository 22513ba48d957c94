/*
 * Declares a smaller header/line/footer set for invoiceable documents. Its member names mirror the
 * IDocCompra parts, but the two sets share no inheritance. The generic IDocFacturable binds the
 * three parts the same way IDocCompra does. However, it does not extend IDocumentoTipado and
 * declares no methods, so loading, saving and totals are not part of this contract.
 */
using System;
using System.ComponentModel;
using System.Data;
using brinoria.articulo;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la cabecera de los documentos facturables.
    /// </summary>
    public interface IDocFacturableCab
    {
        DateTime _Fecha { get; set; }

        string _Almacen { get; set; }

        string _FormaPago { get; set; }

        string _Divisa { get; set; }

        Divisa _oDivisa { get; set; }

        decimal _Cambio { get; set; }

        decimal _ImpDivisa { get; set; }

        decimal _Importe { get; set; }

        string _Obra { get; set; }

        string _Factura { get; set; }
    }

    /// <summary>
    /// Interfaz para las líneas de los documentos facturables.
    /// </summary>
    public interface IDocFacturableLin : IDocumentLinea
    {
        string _Cuenta { get; set; }

        string _Definicion { get; set; }

        decimal _Precio { get; set; }

        decimal _PrecioDivisa { get; set; }

        string _TipoIva { get; set; }

        /// <summary>
        /// _Importe and _ImporteDivisa are get-only on the line, as in IDocCompraLin.
        /// </summary>
        decimal _Importe { get; }

        decimal _ImporteDivisa { get; }

        Articulo _oArticulo { get; set; }
    }

    /// <summary>
    /// Interfaz para el pie de los documentos facturables.
    /// </summary>
    public interface IDocFacturablePie
    {
        decimal _DtoPP { get; set; }

        DataTable _Iva { get; set; }

        decimal _TotalDocumento { get; }

        decimal _TotalBase { get; }

        decimal _TotalPP { get; }

        bool _RecEquiv { get; set; }

        /// <summary>
        /// Uses the same IPortes type as IDocCompraPie, so a purchase footer class can also satisfy
        /// this member.
        /// </summary>
        IPortes _Portes { get; set; }
    }

    /// <summary>
    /// Interfaz para los documentos facturables.
    /// </summary>
    public interface IDocFacturable<_TipoDocFacturableCab, _TipoDocFacturableLin, _TipoDocFacturablePie>
        where _TipoDocFacturableCab : IDocFacturableCab
        where _TipoDocFacturableLin : IDocFacturableLin
        where _TipoDocFacturablePie : IDocFacturablePie
    {
        string _Empresa { get; set; }

        string _Numero { get; set; }

        /// <summary>
        /// The document carries _Divisa and _oDivisa of its own, separate from the same-named
        /// members on its header type.
        /// </summary>
        string _Divisa { get; set; }

        Divisa _oDivisa { get; set; }

        bool _EnUso { get; set; }

        string _Mensaje_Error { get; set; }

        bool _Solo_Lectura { get; }

        bool _LinkForm { get; }

        _TipoDocFacturableCab _Cabecera { get; set; }

        BindingList<_TipoDocFacturableLin> _Lineas { get; set; }

        /// <summary>
        /// Unlike IDocCompra, _Empresa, _Numero and _Mensaje_Error are the only identifying and
        /// error members; there is no _Load or _Save to pair with them.
        /// </summary>
        _TipoDocFacturablePie _Pie { get; set; }
    }
}
