/*
 * Checks a sales document line against its article and warns the user through the document's
 * _MessageBox. _ValidaCantidadMinMax works out the stock left after a given number of units and
 * compares it with the article's minimum and maximum. It uses either article-wide limits and stock
 * or per-warehouse limits, depending on the global variable wl_stalm. revisar_precio_coste derives
 * a unit sale price from the line amount and compares it with the line cost. Both methods read
 * line fields and the shared _oArticulo. The stock check temporarily changes settings on
 * _oArticulo._Stock and puts them back before returning.
 */
namespace brinoria.docsven {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Data.SqlClient;
    using System.Resources;
    using System.Timers;
    using Unity;
    
    
    /// <summary>
    /// Sage.EntornoWindows5.0.DocumentoVenta
    /// </summary>
    public partial class Docsven {
        
        public partial class obveVanLin : IDocVentaLin {

            /// <summary>
            /// Comprueba si se salen los mínimos o máximos del artículo.
            /// </summary>
            protected internal string _ValidaCantidadMinMax(decimal tnUnidades = 0) {
                // Returns the full warning text, or an empty string when no warning is raised.
                // That happens when the article has _Aviso off, when no limit is broken, or when
                // no per-warehouse limits row exists.
                decimal lnCantidadAlmacenMinimo = 0;
                decimal lnCantidadAlmacenMaximo = 0;
                decimal lnCantidadAlmacenDisponible = 0;
                decimal lnCantidadValidar = 0;
                bool ldAviso = false;
                DataTable ldtArticuloStock;
                string lcMensaje = string.Empty;
                string lcConcepto = string.Empty;
                string lcTexto = string.Empty;
                string lcMensajeCompleto = string.Empty;
                if ((_oArticulo._Aviso)) {
                    if ((!System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_stalm")))) {
                        // Saves the line's warehouse and clears it for the article-wide query. It
                        // is restored and the stock reloaded afterwards, so later users of
                        // _oArticulo._Stock see the line's warehouse again.
                        string lcAlmacenBACK = _oArticulo._Stock._Almacen;
                        _oArticulo._Stock._Almacen = "";
                        _oArticulo._Stock._Talla = _Talla;
                        _oArticulo._Stock._Color = _Color;
                        _oArticulo._Stock._GetStock();
                        lnCantidadAlmacenMinimo = _oArticulo._Minimo;
                        lnCantidadAlmacenMaximo = _oArticulo._Maximo;
                        // Stock left after the units being checked. With the default tnUnidades of
                        // 0 this is simply the current stock. Example: 10 in stock and 4 units
                        // gives 6.
                        lnCantidadAlmacenDisponible = (_oArticulo._Stock._Total_Existencias - tnUnidades);
                        _oArticulo._Stock._Almacen = lcAlmacenBACK;
                        _oArticulo._Stock._GetStock();
                        lcConcepto = _Articulo;
                        // A limit of zero disables that check. The minimum is tested first, so if
                        // both limits fail only the minimum is reported. Example: minimum 8 and 6
                        // left gives "Mínimo: 8 unidades."
                        if (((lnCantidadAlmacenMinimo != 0) 
                                    && (lnCantidadAlmacenMinimo > lnCantidadAlmacenDisponible))) {
                            ldAviso = true;
                            lnCantidadValidar = lnCantidadAlmacenMinimo;
                            lcMensaje = string.Format("Mínimo: {0:0.##}", lnCantidadValidar) + " unidades.";
                            lcTexto = " está o quedará bajo mínimos";
                        }
                        else {
                            // Only reached when the minimum did not trigger. Example: maximum 5
                            // and 6 left gives a warning, while maximum 0 never warns.
                            if (((lnCantidadAlmacenMaximo != 0) 
                                        && (lnCantidadAlmacenMaximo < lnCantidadAlmacenDisponible))) {
                                ldAviso = true;
                                lnCantidadValidar = lnCantidadAlmacenMaximo;
                                lcMensaje = string.Format("Máximo: {0:0.##}", lnCantidadValidar) + " unidades.";
                                lcTexto = " ha sobrepasado el máximo";
                            }
                        }
                    }
                    else {
                        // Per-warehouse branch that reads MINIMO and MAXIMO from the first
                        // returned row. With no rows, no check is done and no warning is raised.
                        ldtArticuloStock = _oArticulo._StockAlmacenMinimoMaximo(_Talla, _Color, _Almacen);
                        if ((ldtArticuloStock.Rows.Count > 0)) {
                            lnCantidadAlmacenMinimo = System.Convert.ToDecimal(ldtArticuloStock.Rows[0]["MINIMO"]);
                            lnCantidadAlmacenMaximo = System.Convert.ToDecimal(ldtArticuloStock.Rows[0]["MAXIMO"]);
                            _oArticulo._Stock._Almacen = _Almacen;
                            _oArticulo._Stock._Talla = _Talla;
                            _oArticulo._Stock._Color = _Color;
                            // _OptimizarConsultas is switched off only for this _GetStock call,
                            // then set back to its earlier value. In this branch the stock object
                            // is left pointing at the line's warehouse.
                            var lbOptimizarConsultasBACK = _oArticulo._Stock._OptimizarConsultas;
                            _oArticulo._Stock._OptimizarConsultas = false;
                            _oArticulo._Stock._GetStock();
                            _oArticulo._Stock._OptimizarConsultas = lbOptimizarConsultasBACK;
                            lnCantidadAlmacenDisponible = (_oArticulo._Stock._Total_Existencias - tnUnidades);
                            lcConcepto = _Articulo + " para el almacén " + _oArticulo._Stock._Almacen;
                            if (((lnCantidadAlmacenMinimo != 0) 
                                        && (lnCantidadAlmacenMinimo > lnCantidadAlmacenDisponible))) {
                                ldAviso = true;
                                lnCantidadValidar = lnCantidadAlmacenMinimo;
                                lcMensaje = string.Format("Mínimo: {0:0.##}", lnCantidadValidar) + " unidades.";
                                lcTexto = " está o quedará bajo mínimos";
                            }
                            else {
                                if (((lnCantidadAlmacenMaximo != 0) 
                                            && (lnCantidadAlmacenMaximo < lnCantidadAlmacenDisponible))) {
                                    ldAviso = true;
                                    lnCantidadValidar = lnCantidadAlmacenMaximo;
                                    lcMensaje = string.Format("Máximo: {0:0.##}", lnCantidadValidar) + " unidades.";
                                    lcTexto = " ha sobrepasado el máximo";
                                }
                            }
                        }
                        // Runs whether or not the table had rows, so the table is always released.
                        brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtArticuloStock);
                    }
                    if (ldAviso) {
                        // Builds the multi-line message from the concept, the reason and the
                        // remaining stock, formatted with up to two decimals, followed by the
                        // limit line.
                        lcMensajeCompleto = "El artículo " 
                                    + (lcConcepto + ("," 
                                    + (lcTexto + (". " 
                                    + (System.Environment.NewLine + ("Stock final: " 
                                    + (string.Format("{0:0.##}", lnCantidadAlmacenDisponible) + (" unidades." 
                                    + (System.Environment.NewLine + (lcMensaje 
                                    + (" " + System.Environment.NewLine)))))))))));
                        ((dynamic)_oDocVentaRef)._MessageBox(lcMensajeCompleto,  MessageBoxButtons.OK,  MessageBoxIcon.Exclamation,  MessageBoxDefaultButton.Button1,  DialogResult.OK);
                    }
                }
                // The same text that was shown is returned, so callers can tell whether a warning
                // was given.
                return lcMensajeCompleto;
            }

            /// <summary>
            /// Warns when the rounded unit sale price is below _Coste. Returns early when the user
            /// option check on the document's user returns true, and does nothing when _Importe is
            /// zero.
            /// </summary>
            private void revisar_precio_coste()
            {
                decimal conversion;
                decimal precioVentaDocumentoDivisa;
                string mensaje = "";

                //Si el usuario no tiene permiso de 'Ver Costes y Márgenes', no se hace ningún control.
                if (((dynamic)_oDocVentaRef)._oUsuario._Opcesp("0037"))
                {
                    return;
                }
                if (_Importe != 0)
                {
                    // When the article's tipo_pvp field is 4, the amount is multiplied by 1000
                    // before it is divided.
                    if (Convert.ToInt32(_oArticulo._Campo("tipo_pvp")) == 4)
                    {
                        conversion = _Importe * 1000M;
                    }

                    else
                    {
                        conversion = _Importe;
                    }

                    // The divisor is chosen in order: weight, when the document uses weight and
                    // the weight is non-zero; otherwise units. With zero units the amount itself
                    // is used, which avoids a division by zero. Example: amount 12.5 over 5 units
                    // gives 2.5.
                    if (((dynamic)_oDocVentaRef)._llPeso && _Peso != (decimal)0)
                    {
                        precioVentaDocumentoDivisa = conversion / _Peso;
                    }

                    else
                    {
                        if (_Unidades != 0)
                        {
                            precioVentaDocumentoDivisa = conversion / _Unidades;
                        }

                        else
                        {
                            precioVentaDocumentoDivisa = conversion;
                        }
                    }

                    // Rounds with the document currency's sale-price mask, so the comparison uses
                    // the price at the currency's precision.
                    precioVentaDocumentoDivisa = ((dynamic)_oDocVentaRef)._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(precioVentaDocumentoDivisa);

                    // Only warns when a cost is set and the line has an article code. A zero cost
                    // never produces a warning.
                    if (precioVentaDocumentoDivisa < _Coste && _Coste != 0 && !string.IsNullOrEmpty(_Articulo))
                    {
                        if (string.IsNullOrEmpty(_Articulo))
                        {
                            mensaje = "concepto vario '" + _Definicion.Trim();
                        }

                        else
                        {
                            // Identifies the article by its trimmed code and name field in the
                            // warning text.
                            mensaje = "'" + _Articulo.Trim() + " - " + _oArticulo._Campo("nombre").ToString().Trim();
                        }


                        ((dynamic)_oDocVentaRef)._MessageBox("El artículo " + mensaje + "' \n" + "tiene un precio de venta inferior al precio de coste.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.OK);
                    }
                }
            }
        }
    }
}
