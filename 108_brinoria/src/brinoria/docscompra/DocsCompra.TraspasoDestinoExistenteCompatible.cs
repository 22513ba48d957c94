/*
 * Decides whether an existing destination document can take a transfer from this purchase document
 * and reports the answer as a dictionary with an "ok" flag and a Spanish "mensajeerror" text.
 * Readable labels for the origin and destination are chosen from their document types and used in
 * the messages. Destinations other than sales delivery notes and invoices must have the same
 * supplier, prompt-payment discount and withholding percentage. Purchase delivery notes must also
 * be uninvoiced, and orders or deposits must not be fully transferred. Sales delivery notes and
 * invoices must instead be free of other users and uninvoiced.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.interficies;
using brinoria.docsven;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<brinoria.ewbase.ProgresoProceso>, System.ComponentModel.INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
        where _TipoDocCompraCab : IDocCompraCab
        where _TipoDocCompraLin : IDocCompraLin
        where _TipoDocCompraPie : IDocCompraPie
        {
        /// <summary>
        /// The destination is dynamic, so its members are bound at runtime and no compile-time
        /// check applies. The result starts as ok=true with an empty message, and every check can
        /// only switch it to false.
        /// </summary>
        public virtual Dictionary<string, object> _Traspaso_DocDestino_Existente_Compatible(dynamic toDocDestino)
        {
            Dictionary<string, object> resultado = new Dictionary<string, object>();
            resultado.Add("ok", true);
            resultado.Add("mensajeerror", "");

            // These generic labels stay in place for any type the switches below do not name. A
            // Factura destination, for example, is described as "documento destino".
            string cadenaorigen = "documento origen";
            string cadenadestino = "documento destino";

            // With no destination there is nothing to compare, so the caller gets the default
            // ok=true.
            if (toDocDestino == null) { return resultado; }

            switch (this._TipoDocumento)
            {
                case eTipoDocumento.AlbaranCompra: cadenaorigen = "albarán de compra"; break;
                case eTipoDocumento.PropuestaCompra: cadenaorigen = "propuesta de compra"; break;
                case eTipoDocumento.PedidoCompra: cadenaorigen = "pedido de compra"; break;
                case eTipoDocumento.DepositoCompra: cadenaorigen = "depósito de compra"; break;
            }

            // The dynamic value is cast so it can be compared against the enum cases.
            eTipoDocumento tipodoc_destino = (eTipoDocumento)toDocDestino._TipoDocumento;
            switch (tipodoc_destino)
            {
                case eTipoDocumento.AlbaranVenta: cadenadestino = "albarán de venta"; break;
                case eTipoDocumento.AlbaranCompra: cadenadestino = "albarán de compra"; break;
                case eTipoDocumento.PedidoCompra: cadenadestino = "pedido de compra"; break;
                case eTipoDocumento.DepositoCompra: cadenadestino = "depósito de compra"; break;
            }

            // This branch always ends at its own return. The in-use check further down is
            // therefore never applied to these destination types.
            if (tipodoc_destino != eTipoDocumento.AlbaranVenta && tipodoc_destino != eTipoDocumento.Factura)
            {
                // Sí que hay proveedor
                if (toDocDestino._Cabecera._Proveedor != this._Cabecera._Proveedor)
                {
                    // Each header and footer mismatch returns at once, so only the first mismatch
                    // found is reported.
                    resultado["ok"] = false;
                    resultado["mensajeerror"] = "El " + cadenadestino + " especificado ya existe y pertenece a otro proveedor, no es posible traspasar el " + cadenaorigen + " al "+ cadenadestino +" indicado.";
                    return resultado;
                }

                // Sí que hay descuento
                if (toDocDestino._Pie._DtoPP != this._Pie._DtoPP)
                {
                    resultado["ok"] = false;
                    resultado["mensajeerror"] = "El " + cadenadestino + " especificado ya existe y tiene un % dto. pronto pago diferente, no es posible traspasar el " + cadenaorigen + " al " + cadenadestino + " indicado.";
                    return resultado;
                }

                // Sí que hay retención fiscal
                if (toDocDestino._Pie._RetencionPorcen != this._Pie._RetencionPorcen)
                {
                    resultado["ok"] = false;
                    resultado["mensajeerror"] = "El " + cadenadestino + " especificado ya existe y tiene un % de retención fiscal diferente, no es posible traspasar el " + cadenaorigen + " al " + cadenadestino + " indicado.";
                    return resultado;
                }

                // A non-blank invoice reference or a non-blank _Asi both count as invoiced. Unlike
                // the checks above, this one sets the failure and then falls through to the
                // branch's final return.
                if(tipodoc_destino == eTipoDocumento.AlbaranCompra)
                {
                    // Hay factura
                    // No se puede traspasar nada
                    if (!string.IsNullOrWhiteSpace(toDocDestino._Cabecera._Factura) || !string.IsNullOrWhiteSpace(toDocDestino._Asi))
                    {
                        resultado["ok"] = false;
                        resultado["mensajeerror"] = "El albarán de compra especificado ya existe y está facturado, no es posible traspasar el " + cadenaorigen + " al albarán de compra indicado.";
                    }
                }

                // Either condition is enough to block the transfer: the header's _Traspasado flag
                // or the destination's own _Documento_Traspasado_Totalmente check.
                if(tipodoc_destino == eTipoDocumento.PedidoCompra || tipodoc_destino == eTipoDocumento.DepositoCompra)
                {
                    // está completamente servido o completamente traspasado
                    // No se puede traspasar nada
                    if (toDocDestino._Cabecera._Traspasado)
                    {
                        resultado["ok"] = false;
                        resultado["mensajeerror"] = "El " + cadenadestino + " especificado ya existe y está completamente traspasado, no es posible traspasar el " + cadenaorigen + " al " + cadenadestino + " indicado.";
                    }

                    // This call runs even when the header flag has already failed the check. The
                    // identical message is then written again.
                    if (toDocDestino._Documento_Traspasado_Totalmente())
                    {
                        resultado["ok"] = false;
                        resultado["mensajeerror"] = "El " + cadenadestino + " especificado ya existe y está completamente traspasado, no es posible traspasar el " + cadenaorigen + " al " + cadenadestino + " indicado.";
                    }
                }

                return resultado;
            }

            // Only sales delivery note and invoice destinations get this far, because every other
            // type returned earlier. A document in use fails here before its invoice state is
            // looked at.
            if(toDocDestino._EnUso)
            {
                resultado["ok"] = false;
                resultado["mensajeerror"] = "El " + cadenadestino + " especificado está siendo usado por otro usuario, no es posible traspasar el " + cadenaorigen + " al " + cadenadestino + " indicado.";
                return resultado;
            }

            if (tipodoc_destino == eTipoDocumento.AlbaranVenta || tipodoc_destino == eTipoDocumento.Factura)
            {
                // Hay factura
                // No se puede traspasar nada
                if (!string.IsNullOrWhiteSpace(toDocDestino._Cabecera._Factura) || !string.IsNullOrWhiteSpace(toDocDestino._Asi))
                {
                    // The text always names a sales delivery note, even when the destination type
                    // is Factura.
                    resultado["ok"] = false;
                    resultado["mensajeerror"] = "El albarán de venta especificado ya existe y está facturado, no es posible traspasar el " + cadenaorigen + " al albarán de venta indicado.";
                }
            }

            // Reaching this line with "ok" still true means the destination accepts the transfer.
            return resultado;
        }
        }
    }
}
