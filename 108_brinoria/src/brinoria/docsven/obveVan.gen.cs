using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        // Este código lo hemos creado para generalizar las subclases de
        // de Presupuesto, Pedido, Depósito, Albarán y Factura. Es un lastre que
        // aplica herencia de clases mediante el uso de ancestros distintos
        // a una clase base, solución tremendamente mala, ya que no aplica
        // interfaces que sí hacen posibles las familias polimórficas.
        // Cuando la base anteceda a las subclases y se imponga la correcta
        // forma de generalizar con interfaces, habrá que aplicar la
        // substitución adecuada.

        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : Docsven.IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> where _TipoDocCab : Docsven.IDocVentaCab where _TipoDocLin : Docsven.IDocVentaLin where _TipoDocPie : Docsven.IDocVentaPie
        {
            #region "Traspaso de documentos"

            /// <summary>
            /// Checks whether an existing document can receive this one in a transfer. The checks
            /// run in a fixed order and the first failure decides the message. Returns "ok" (bool)
            /// and "mensajeerror" (string, empty on success).
            /// </summary>
            public virtual Dictionary<string, object> _Traspaso_DocDestino_Existente_Compatible(dynamic toDocDestino)
            {
                // Starts as a success, so any destination that passes every check returns ok =
                // true unchanged.
                Dictionary<string, object> toRtn = new Dictionary<string, object> { { "ok", true }, { "mensajeerror", "" } };

                string strTipoDocOrigen = "documento origen";
                string strTipoDocDestino = "documento destino";

                // A null destination counts as compatible: the caller gets ok = true with an empty
                // message, so any other way of choosing a target is not blocked here.
                if (toDocDestino == null)
                {
                    return toRtn;
                }

                // Only quotes, orders and deposits get a specific label; any other source type
                // keeps the generic "documento origen" in the message.
                switch (_TipoDocumento)
                {
                    case eTipoDocumento.PresupuestoVenta:
                        strTipoDocOrigen = "presupuesto de venta";
                        break;
                    case eTipoDocumento.PedidoVenta:
                        strTipoDocOrigen = "pedido de venta";
                        break;
                    case eTipoDocumento.DepositoVenta:
                        strTipoDocOrigen = "depósito de venta";
                        break;
                }

                // The destination is dynamic, so this cast and every member read below bind at run
                // time; a target without these members throws rather than returning a message.
                eTipoDocumento teTipoDocDestino = (eTipoDocumento)toDocDestino._TipoDocumento;

                // Tickets, delivery notes, orders and deposits get a specific label; other
                // destination types keep "documento destino".
                switch (teTipoDocDestino)
                {
                    case eTipoDocumento.Ticket:
                        strTipoDocDestino = "ticket de venta";
                        break;
                    case eTipoDocumento.AlbaranVenta:
                        strTipoDocDestino = "albarán de venta";
                        break;
                    case eTipoDocumento.PedidoVenta:
                        strTipoDocDestino = "pedido de venta";
                        break;
                    case eTipoDocumento.DepositoVenta:
                        strTipoDocDestino = "depósito de venta";
                        break;
                }

                //Comprobamos que el destino no esté en uso
                if (toDocDestino._EnUso)
                {
                    toRtn["ok"] = false;
                    toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado está siendo usado por otro usuario, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    return toRtn;
                }

                // Comprobamos que el destino sea para el mismo cliente que el origen
                if (toDocDestino._Cabecera._Cliente != _Cabecera._Cliente)
                {
                    toRtn["ok"] = false;
                    toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y pertenece a otro cliente, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    return toRtn;
                }

                //Comprobamos que el destino tenga las direcciones de envío si es destino para el mismo cliente que el origen
                if (toDocDestino._Cabecera._Env_cli != _Cabecera._Env_cli)
                {
                    toRtn["ok"] = false;
                    toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y las direcciones de envío no coinciden, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    return toRtn;
                }

                //Comprobamos que el destino tenga el % de pronto pago
                if (toDocDestino._Pie._DtoPP != _Pie._DtoPP)
                {
                    toRtn["ok"] = false;
                    toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y tiene un % dto. pronto pago diferente, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    return toRtn;
                }

                //Comprobamos que el destino tenga el % de retención fiscal
                if (toDocDestino._Pie._RetencionPorcen != _Pie._RetencionPorcen)
                {
                    toRtn["ok"] = false;
                    toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y tiene un % de retención fiscal diferente, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    return toRtn;
                }

                // Comprobar traspaso central:
                if ((_llTorbetro) && (_TipoDocumento == eTipoDocumento.PedidoVenta))
                {
                    // El destino no puede haber sido exportado.
                    if (toDocDestino._Cabecera._Exportar != null)
                    {
                        toRtn["ok"] = false;
                        toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y ha sido exportado, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                        return toRtn;
                    }

                    // el traspaso a central debe ser compatible.
                    if (toDocDestino._Cabecera._Traspasar_Central != _Es_Traspasar_Central())
                    {
                        toRtn["ok"] = false;
                        toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y tiene un valor de traspasar a central diferente, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                        return toRtn;
                    }
                }

                //Comprobamos que el destino no esté cobrado si es Ticket
                if (teTipoDocDestino == eTipoDocumento.Ticket)
                {
                    // For a ticket, a filled _Factura is what marks it as already paid.
                    if (!string.IsNullOrWhiteSpace(toDocDestino._Cabecera._Factura))
                    {
                        toRtn["ok"] = false;
                        toRtn["mensajeerror"] = "El ticket de venta especificado ya existe y está cobrado, no es posible traspasar el " + strTipoDocOrigen + " al ticket de venta indicado.";

                        return toRtn;
                    }
                }

                //Comprobamos que el destino no esté facturado si es Albaranes
                if (teTipoDocDestino == eTipoDocumento.AlbaranVenta)
                {
                    // An accounting entry in _Asi blocks the delivery note just as an invoice
                    // number does; blank or whitespace-only values count as not invoiced.
                    if (!string.IsNullOrWhiteSpace(toDocDestino._Cabecera._Factura) || !string.IsNullOrWhiteSpace(toDocDestino._Cabecera._Asi))
                    {
                        toRtn["ok"] = false;
                        toRtn["mensajeerror"] = "El albarán de venta especificado ya existe y está facturado, no es posible traspasar el " + strTipoDocOrigen + " al albarán de venta indicado.";

                        return toRtn;
                    }
                }

                //Comprobamos que el destino no esté traspasado 
                if (teTipoDocDestino == eTipoDocumento.PedidoVenta || teTipoDocDestino == eTipoDocumento.DepositoVenta)
                {
                    if (toDocDestino._Cabecera._Traspasado)
                    {
                        toRtn["ok"] = false;
                        toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y está completamente traspasado, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    }

                    // Runs even when the flag check above has already failed; either check alone
                    // is enough to leave the result as not ok with the same message, and the
                    // method then returns it at the end.
                    if (toDocDestino._Documento_Traspasado_Totalmente())
                        {
                            toRtn["ok"] = false;
                            toRtn["mensajeerror"] = "El " + strTipoDocDestino + " especificado ya existe y está completamente traspasado, no es posible traspasar el " + strTipoDocOrigen + " al " + strTipoDocDestino + " indicado.";

                    }
                }

                return toRtn;
            }

            #endregion "Traspaso de documentos"
        }

    }
}
