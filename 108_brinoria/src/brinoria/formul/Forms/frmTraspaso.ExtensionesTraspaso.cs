/*
 * Passes lot, serial and EAN-128 barcode handling for the lines of a transfer form to the purchase
 * or sales line types that implement it. Each method checks whether the given line, or the grid
 * row's bound item, is a purchase line or a sales line. It then calls that line's own extended
 * method with the form's warehouse from txtAlmacen1, the date from ewdate1 and the destination
 * document type. Lines with a blank _TipoIva are skipped in the barcode path and on sales lines.
 * For lot-managed articles, _lNoCalcularRatioPeso is set before the transfer calls.
 */
namespace brinoria.formul.Forms
{
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.docsven;
    using brinoria.objetos;
    using System;

    public partial class frmTraspaso : FormDialog, interficies.IProgresoObserver<ewbase.ProgresoProceso>
    {
        /// <summary>
        /// Returns true when the barcode has no lot, the line is not a handled type, or _TipoIva is
        /// blank; otherwise it returns whatever the line's own EAN-128 assignment returns.
        /// </summary>
        private bool _ExtensionesEAN128(interficies.IDocumentLinea toLinea, brinoria.articulo.BuscarPorBarras toBarras)
        {
            if (!string.IsNullOrWhiteSpace(toBarras._Lote))
            {
                // Order and deposit purchase lines always qualify; a proposal line qualifies only
                // when the destination is AlbaranCompra.
                if (toLinea is ewDocCompraLinPEDIDO || toLinea is ewDocCompraLinDEPOSITO || (toLinea is ewDocCompraLinPROPUESTA && _TipoDocDestino == eTipoDocumento.AlbaranCompra))
                {

                    interficies.IDocCompraLin lo_DocCompraLin = toLinea as interficies.IDocCompraLin;

                    if (string.IsNullOrWhiteSpace(lo_DocCompraLin._TipoIva))
                    {
                        return true;
                    }

                    // The warehouse is written into toBarras before the call, so the line's method
                    // receives it through the barcode object rather than as a separate argument.
                    toBarras._Almacen = this.txtAlmacen1._Codigo;
                    return lo_DocCompraLin.__AsignacionEAN128_Extendido_Compras(toBarras);

                }
                else if (toLinea is brinoria.docsven.obveVanLinPED || toLinea is obveVanLinDEPOSITO || (toLinea is obveVanLinPRESUP && (this._TipoDocDestino == eTipoDocumento.Indeterminado || this._TipoDocDestino == eTipoDocumento.Ticket)))

                {

                    Docsven.IDocVentaLin lo_DocVentaLin = toLinea as Docsven.IDocVentaLin;

                    if (string.IsNullOrWhiteSpace(lo_DocVentaLin._TipoIva))
                    {
                        return true;
                    }

                    toBarras._Almacen = this.txtAlmacen1._Codigo;
                    return lo_DocVentaLin.__AsignacionEAN128_Extendido_Ventas(toBarras);

                }
            }
            return true;
        }

        /// <summary>
        /// Undoes a pending extended transfer only for articles with lots, or serials, on deposit,
        /// order or proposal lines; other lines are left untouched.
        /// </summary>
        private void _ExtensionesCancelar(interficies.IDocumentLinea toLinea)
        {
            if (toLinea is interficies.IDocCompraLin)
            {
                interficies.IDocCompraLin lo_LineaDocCompra = toLinea as interficies.IDocCompraLin;

                // Lot handling is checked against the form date in ewdate1, so the same article
                // can give a different answer for another date.
                if (lo_LineaDocCompra._oArticulo._Con_Lotes(ewdate1.Value) || this._EsUnaSerie(lo_LineaDocCompra))
                {
                    if (lo_LineaDocCompra is ewDocCompraLinDEPOSITO || lo_LineaDocCompra is ewDocCompraLinPEDIDO || lo_LineaDocCompra is ewDocCompraLinPROPUESTA)
                    {
                        // A new TraspasoComprasExtendido is built around the line for each call
                        // and is used only for this cancel.
                        TraspasoComprasExtendido lo_Traspaso = new TraspasoComprasExtendido(lo_LineaDocCompra);
                        lo_Traspaso._CancelarTraspaso(lo_LineaDocCompra);
                    }
                }
            }
            if (toLinea is Docsven.IDocVentaLin)
            {
                Docsven.IDocVentaLin lo_LineaDocVenta = toLinea as Docsven.IDocVentaLin;

                if (lo_LineaDocVenta._oArticulo._Con_Lotes(ewdate1.Value) || this._EsUnaSerie(lo_LineaDocVenta))
                {
                    if (lo_LineaDocVenta is obveVanLinDEPOSITO || lo_LineaDocVenta is obveVanLinPED || lo_LineaDocVenta is obveVanLinPRESUP)
                    {
                        TraspasoVentasExtendido lo_Traspaso = new TraspasoVentasExtendido(lo_LineaDocVenta);
                        lo_Traspaso._CancelarTraspaso(lo_LineaDocVenta);
                    }
                }
            }
        }

        /// <summary>
        /// Works on the grid's current row, not on a passed line, so CurrentRow must be set.
        /// toValor goes in as the requested quantity and comes back replaced by the line's result.
        /// </summary>
        private void _ExtensionesTraspaso(ref decimal toValor, bool tlAuto = true)
        {
            if (this.ewgridDetalle.CurrentRow.DataBoundItem is interficies.IDocCompraLin)
            {
                interficies.IDocCompraLin lo_LineaDocCompra = this.ewgridDetalle.CurrentRow.DataBoundItem as interficies.IDocCompraLin;

                if (lo_LineaDocCompra._oArticulo._Con_Lotes(this.ewdate1.Value))
                {
                    this._lNoCalcularRatioPeso = true;
                }
                // tlAuto is passed through, and the last argument is fixed to true, whereas the
                // automatic path passes _lCargaCompleta.
                toValor = lo_LineaDocCompra.__TraspasoManual_Extendido_Compras(new ParametrosTraspasosExtendidos(toValor, this.txtAlmacen1._Codigo, this.ewdate1.Value.Date, this._TipoDocDestino, tlAuto, true));
            }
            if (this.ewgridDetalle.CurrentRow.DataBoundItem is Docsven.IDocVentaLin)
            {
                Docsven.IDocVentaLin lo_LineaDocVenta = this.ewgridDetalle.CurrentRow.DataBoundItem as Docsven.IDocVentaLin;

                // A sales line with a blank _TipoIva returns at once, leaving toValor as it came
                // in.
                if (string.IsNullOrWhiteSpace(lo_LineaDocVenta._TipoIva))
                {
                    return;
                }

                if (lo_LineaDocVenta._oArticulo._Con_Lotes(this.ewdate1.Value))
                {
                    this._lNoCalcularRatioPeso = true;
                }
                toValor = lo_LineaDocVenta.__TraspasoManual_Extendido_Ventas(new ParametrosTraspasosExtendidos(toValor, this.txtAlmacen1._Codigo, this.ewdate1.Value.Date, this._TipoDocDestino, tlAuto, true));
            }
        }

        /// <summary>
        /// tlTodo true transfers the row at tnRowIndex; false cancels its automatic transfer and
        /// clears the line's extension data.
        /// </summary>
        private void _ExtensionesTraspasoAutomatico(int tnRowIndex, ref decimal toValor, bool tlTodo)
        {
            var lsMensaje = "";
            if (this.ewgridDetalle.Rows[tnRowIndex].DataBoundItem is interficies.IDocCompraLin)
            {
                interficies.IDocCompraLin lo_LineaDocCompra = this.ewgridDetalle.Rows[tnRowIndex].DataBoundItem as interficies.IDocCompraLin;

                if (tlTodo)
                {
                    if (lo_LineaDocCompra._oArticulo._Con_Lotes(this.ewdate1.Value))
                    {
                        this._lNoCalcularRatioPeso = true;
                    }

                    // When converting into a sale, only the full line quantity may pass. For
                    // example, a line of 10 units with toValor 4 sets toValor to 0 and skips the
                    // extended call, while toValor 10 goes on.
                    if (this._lConvertirEnVenta)
                    {
                        if (toValor != lo_LineaDocCompra._Unidades)
                        {
                            toValor = 0;
                            return;
                        }
                    }

                    toValor = lo_LineaDocCompra.__TraspasoAutomatico_Extendido_Compras(new ParametrosTraspasosExtendidos(toValor, this.txtAlmacen1._Codigo, this.ewdate1.Value.Date, this._TipoDocDestino, false, this._lCargaCompleta));
                }
                else
                {
                    lo_LineaDocCompra.__CancelarTraspasoAutomatico_Extendido_Compras();
                    // _Traspasar_Extensiones is cleared only after the cancel call has run on the
                    // line.
                    lo_LineaDocCompra._Traspasar_Extensiones = null;
                }
            }
            // Assembly rows, as detected by _EsLineaMontaje, are left out of the sales path even
            // though they bind a sales line.
            if (this.ewgridDetalle.Rows[tnRowIndex].DataBoundItem is Docsven.IDocVentaLin && !this._EsLineaMontaje(tnRowIndex, false))
            {
                Docsven.IDocVentaLin lo_LineaDocVenta = this.ewgridDetalle.Rows[tnRowIndex].DataBoundItem as Docsven.IDocVentaLin;

                if (string.IsNullOrWhiteSpace(lo_LineaDocVenta._TipoIva))
                {
                    return;
                }

                if (tlTodo)
                {
                    if (lo_LineaDocVenta._oArticulo._Con_Lotes(this.ewdate1.Value))
                    {
                        this._lNoCalcularRatioPeso = true;
                    }

                    // Unlike the purchase call, the full ewdate1 value is passed here, not only
                    // its Date part.
                    toValor = lo_LineaDocVenta.__TraspasoAutomatico_Extendido_Ventas(new ParametrosTraspasosExtendidos(toValor, this.txtAlmacen1._Codigo, this.ewdate1.Value, this._TipoDocDestino, false, this._lCargaCompleta));
                }
                else
                {
                    lo_LineaDocVenta.__CancelarTraspasoAutomatico_Extendido_Ventas();

                    lo_LineaDocVenta._Traspasar_Extensiones = null;
                }
            }

            if(!string.IsNullOrWhiteSpace(lsMensaje))
            {
                DB.Registrar_Error(new Exception(lsMensaje));
            }
        }

        private void _ExtensionesTraspasoMaximo(int tnRowIndex, ref decimal tnMaxUdsTraspaso)
        {
        }
    }
}
