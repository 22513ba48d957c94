/*
 * Reprices a sales-document line from the tariff and discount lookup for its customer, article,
 * date, currency, rate, site, size, colour and grouping. The lookup fills a price/discount table
 * and an offers table. The first price row sets the price, either VAT-inclusive or not, in the
 * local or document currency, plus two discounts. The line amount is then recomputed and
 * gift-offer lines are synced with the offers found. The document's maximum-amount prompt flag is
 * turned off while this runs and turned back on afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocumentLinea
        {
            /// <summary>
            /// tlModifUnid is true when the call follows a change of units. Only then is the user
            /// asked, via Aviso_Precio, whether the new price should replace the current one.
            /// </summary>
            public void _Recalcular_Precio(bool tlModifUnid = false)
            {

                // Without a VAT type the line is left untouched, and no lookup is made.
                if (string.IsNullOrWhiteSpace(_TipoIva)) return;
                DataTable ltDescuentos = new DataTable();
                DataTable ltOfertas = new DataTable();
                bool iva = false, llPrecioActualizado = false;
                bool llrecalcular = true;
                // A breakdown type of 2 makes every price written below 0 instead of the tariff
                // amount.
                int lnTipoDesglose = Convert.ToInt32(_oArticulo._Campo("desglose"));
                // Boxes count only when the document works in boxes and the article has a positive
                // _Unicaja.
                bool lCajas = _oDocVentaRef._llCajas && _oArticulo._Unicaja > 0;
                decimal importe = 0;
                int lnResultado = _oDocVentaRef._DonaPreu(_oDocVentaRef._Cabecera._oCliente, _oArticulo, _oDocVentaRef._Cabecera._Fecha, ref ltDescuentos, ref ltOfertas, tcDivisa: _oDocVentaRef._Cabecera._Divisa, tnUnidades: _Unidades, tcTarifaAlbaran: _oDocVentaRef._Cabecera._Tarifa, tcObra: _oDocVentaRef._Cabecera._Obra, tcTalla: _Talla,
                                                                                                             tcColor: _Color, tlEsCaja: lCajas, tnCajasReales: _Cajas, tcCodigoAgrupacion: _Agrupacion);
                // The VAT-included flag of the first price row decides which price column, with or
                // without VAT, receives the amount.
                iva = ltDescuentos.Rows.Count > 0 && Convert.ToBoolean(ltDescuentos.Rows[0]["iva_inc"]);

                // With no price row nothing changes on the line, and only the tables are disposed.
                if (ltDescuentos.Rows.Count > 0)
                {
                    bool llCalcular = true;
                    _oDocVentaRef._lPreguntarPorMaximoImporte = false;
                    // In multicurrency documents a price in a currency that is neither the base
                    // currency nor the header currency is taken as 0.
                    if (_oDocVentaRef._Multidivisa && Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim() != EW_GLOBAL._Moneda._Codigo && Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim() != _oDocVentaRef._Cabecera._Divisa)
                        importe = 0;
                    else
                        importe = Convert.ToDecimal(ltDescuentos.Rows[0]["precio"]);

                    // For a weight barcode, the weight becomes the line's units only when the
                    // document has no series, the weight is nonzero, the document handles weight,
                    // and the article's PESO is null, blank or "0". The flag is cleared either
                    // way.
                    if (_bBarrasPeso)
                    {
                        if (!_oDocVentaRef._llSeries && _nPeso._NewVal != null && Convert.ToDecimal(_nPeso._NewVal) != 0)
                        {
                            string lcPeso = (string)_oArticulo._Campo("PESO");
                            if (lcPeso == null) lcPeso = "";
                            if (lcPeso.Trim() == "0") lcPeso = "";
                            if (_oDocVentaRef._llPeso && string.IsNullOrWhiteSpace(lcPeso))
                            {
                                decimal lnPeso = Convert.ToDecimal(_nPeso._NewVal);
                                _nPeso._NewVal = 0;
                                _Unidades = lnPeso;
                            }
                        }
                        _bBarrasPeso = false;
                    }

                    // A price in a third currency is converted to the header currency using the
                    // header's sale-price mask.
                    if (Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim() != _oDocVentaRef._Cabecera._Divisa && Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim() != EW_GLOBAL._Moneda._Codigo)
                        importe = Divisa._Convertir_Importe_Moneda(importe, Convert.ToString(ltDescuentos.Rows[0]["moneda"]), _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP);
                    _nDescuen = Convert.ToInt32(ltDescuentos.Rows[0]["tipo_precio"]);

                    // Multicurrency prices go to the currency columns unless the price is already
                    // in the base currency.
                    bool bMultidivisa = _oDocVentaRef._Multidivisa && Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim() != EW_GLOBAL._Moneda._Codigo;
                    string lcDivisaPrecio = Convert.ToString(ltDescuentos.Rows[0]["moneda"]).Trim();
                    ActualizarCalculoDivisaSegunBase(lcDivisaPrecio);
                    if (iva)
                    {
                        if (tlModifUnid)
                            llrecalcular = Aviso_Precio(bMultidivisa ? _PrecioDivisaIva : _PrecioIva, importe);
                        // The price is overwritten only if header prices are being refreshed, the
                        // new price is nonzero, or the current price is 0. So a 0 tariff never
                        // wipes a typed price.
                        if (llrecalcular && (_oDocVentaRef._lActualizarPreciosCabecera || importe != 0 || (bMultidivisa ? _PrecioDivisaIva : _PrecioIva) == 0))
                        {
                            // Old and new values are set to the same amount in either branch.
                            if (bMultidivisa)
                                (bMultidivisa ? _nPrecioDivisaIva : _nPrecioIva)._NewVal = (bMultidivisa ? _nPrecioDivisaIva : _nPrecioIva)._OldVal = (lnTipoDesglose == 2 ? 0 : importe);
                            else
                                (bMultidivisa ? _nPrecioDivisaIva : _nPrecioIva)._OldVal = (bMultidivisa ? _nPrecioDivisaIva : _nPrecioIva)._NewVal = (lnTipoDesglose == 2 ? 0 : importe);
                            llPrecioActualizado = true;
                            // Discounts are applied before _CalcularPrecio derives the remaining
                            // price columns from the VAT-inclusive one.
                            Aplicar_Dto(Convert.ToDecimal(ltDescuentos.Rows[0]["dto1"]), Convert.ToDecimal(ltDescuentos.Rows[0]["dto2"]));
                            _CalcularPrecio((bMultidivisa ? "PRECIODIVISAIVA" : "PRECIOIVA"), ref llCalcular, true);
                        }
                    }
                    else
                    {
                        if (tlModifUnid)
                            llrecalcular = Aviso_Precio(bMultidivisa ? _PrecioDivisa : _Precio, importe);
                        if (llrecalcular && (_oDocVentaRef._lActualizarPreciosCabecera || importe != 0 || (bMultidivisa ? _PrecioDivisa : _Precio) == 0))
                        {
                            if (bMultidivisa)
                                (bMultidivisa ? _nPrecioDivisa : _nPrecio)._OldVal = (bMultidivisa ? _nPrecioDivisa : _nPrecio)._NewVal = (lnTipoDesglose == 2 ? 0 : importe);
                            else
                                (bMultidivisa ? _nPrecioDivisa : _nPrecio)._OldVal = (bMultidivisa ? _nPrecioDivisa : _nPrecio)._NewVal = (lnTipoDesglose == 2 ? 0 : importe);
                            llPrecioActualizado = true;
                            Aplicar_Dto(Convert.ToDecimal(ltDescuentos.Rows[0]["dto1"]), Convert.ToDecimal(ltDescuentos.Rows[0]["dto2"]));
                            // Ex-VAT prices in the document currency are spread by
                            // Recalcular_Precios instead of _CalcularPrecio.
                            if (bMultidivisa)
                                _CalcularPrecio("PRECIODIVISA", ref llCalcular, true);
                            else
                                Recalcular_Precios("", 1, true, true);
                        }
                    }
                    // If the price was kept, the tariff's two discounts are still applied to the
                    // existing price.
                    if (!llPrecioActualizado)
                        llPrecioActualizado = Aplicar_Dto(Convert.ToDecimal(ltDescuentos.Rows[0]["dto1"]), Convert.ToDecimal(ltDescuentos.Rows[0]["dto2"]));
                    // The amount is recomputed after price and discounts are settled, and before
                    // offers use the current units.
                    _Recalcular_Importe(false, false);
                    _Insertar_Articulos_Oferta(_Unidades, ltOfertas, tlModifUnid);
                    if (ltOfertas.Rows.Count == 0 && !string.IsNullOrWhiteSpace(_Escandal) && _Escandal.StartsWith("REG", StringComparison.Ordinal)) //borramos registro de oferta si es un registro de oferta y no existe en base a lo calculado
                        _Borrar_Articulos_Oferta(true);

                    // The flag is restored only on this path, because it was cleared only inside
                    // this block.
                    _oDocVentaRef._lPreguntarPorMaximoImporte = true;
                }
                // Both tables are disposed whether or not a price row was found.
                FUNCTIONS._DisposeDatatable(ref ltDescuentos);
                FUNCTIONS._DisposeDatatable(ref ltOfertas);
            }
        }
    }
}
