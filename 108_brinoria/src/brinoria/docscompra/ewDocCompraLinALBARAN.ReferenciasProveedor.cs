/*
 * Maintains the supplier reference record for an article when a purchase delivery-note line is
 * saved. It works from the line's price, supplier, article, size, colour and currency. It reads
 * the existing `referpro` rows for that combination and compares the newest one with the line's
 * price, discounts and additional expense. Depending on the result it may ask the user, or take a
 * preset flag on line transfers, before passing two flags to `_Referpro_Documento_Insert`. When no
 * reference is written, it recomputes the article cost through `ObtenerCosteArticuloDocumento`,
 * adding in any expense absorbed from the header's additional costs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
    {
        /// <summary>
        /// Either creates or updates the supplier reference, or falls back to recomputing the
        /// article cost; the flags set along the way pick exactly one of these outcomes.
        /// </summary>
        public void _Referencias_Proveedor()
        {
            DataTable tbRef = new DataTable();
            bool llActualizarReferencia = false;
            // Uses the foreign-currency price when the document is multi-currency, so the
            // comparison below is made in the same currency as the reference's `moneda` filter.
            decimal lnPrecio = _oDocumentoRef._Multidivisa ? _PrecioDivisa : _Precio;

            // A zero or negative price still records the reference, with both flags false; a blank
            // supplier skips every branch except the final dispose.
            if (lnPrecio <= 0 &&
                !string.IsNullOrWhiteSpace(_Proveedor))
            {
                _Referpro_Documento_Insert(false, false);
            }
            else if (!string.IsNullOrWhiteSpace(_Proveedor) && lnPrecio > 0)
            {
                bool llActualizarReferenciaIn = false;
                bool llActualizarReferenciaUp = false;
                bool llCrearReferenciaIn = true;
                bool llCambioReferencia = true;
                string SqlTemp;
                // Lines with no article, or with negative units, never touch `referpro` and go
                // straight to the cost recalculation.
                if (string.IsNullOrWhiteSpace(_Articulo) || _Unidades < 0)
                {
                    llActualizarReferencia = true;
                }
                else
                {
                    //Cuando el precio sea superior a 0 buscamos si exite ese artículo para actualizar su referencia.
                    SqlTemp = "Select proveedor, referencia, pcompra, fecha_ult, dto1, dto2, dto4, dto5, dto6, dto7, " +
                        "albejer, albnum, empresa, cambio, c_base, coste, gasto " + "From " +
                        DB.SQLDatabase("gestion", "referpro") + " where proveedor = " +
                        DB.SQLString(_oDocumentoRef._Cabecera._Proveedor) + " " + "AND articulo=" +
                        DB.SQLString(_Articulo) + " " + "AND talla=" + DB.SQLString(_Talla) + " " + "AND color=" +
                        DB.SQLString(_Color) + " " + "AND moneda=" + DB.SQLString(_oDocumentoRef._Cabecera._Divisa) +
                        " order by fecha_ult desc ";
                    // If the query fails, no reference is written and no cost is recomputed,
                    // because `llActualizarReferencia` stays false.
                    if (DB.SQLExec(SqlTemp, ref tbRef))
                    {
                        // The change check and the prompt run only when the document asks about
                        // tariff updates, this line hasn't already been updated and reference
                        // updating is enabled.
                        if (_oDocumentoRef._llPregActTar && !_llActuaRef && _oDocumentoRef._llActualizaReferencia)
                        {
                            // Rows are ordered by `fecha_ult` descending, so row 0 is the most
                            // recent reference.
                            if (tbRef.Rows.Count > 0)
                            {
                                decimal llGastoAuxiliar = 0;
                                // With additional header expenses, the expense is recomputed for
                                // this line; otherwise the stored `gasto` is reused, so the
                                // expense term can't by itself flag a change.
                                if (_oDocumentoRef._Cabecera._oGastosAdicionales != null &&
                                    _oDocumentoRef._Cabecera._oGastosAdicionales._Articulos.Rows.Count > 0)
                                {
                                    llGastoAuxiliar = _oDocumentoRef._Cabecera._oGastosAdicionales._ReferproGastoAdicional(
                                        _Proveedor, _Numero, _oDocumentoRef._Cabecera._Factura,
                                        _Articulo, _Talla, _Color,
                                        "");
                                }
                                else
                                {
                                    llGastoAuxiliar = Convert.ToDecimal(tbRef.Rows[0]["gasto"]);
                                }

                                // The line's `_Dto3`…`_Dto6` are compared with the `dto4`…`dto7`
                                // columns, as written here. Any single difference marks the
                                // reference as changed.
                                llCambioReferencia = (lnPrecio != Convert.ToDecimal(tbRef.Rows[0]["pcompra"]) ||
                                                      _Dto1 != Convert.ToDecimal(tbRef.Rows[0]["dto1"]) ||
                                                      _Dto2 != Convert.ToDecimal(tbRef.Rows[0]["dto2"]) ||
                                                      _Dto3 != Convert.ToDecimal(tbRef.Rows[0]["dto4"]) ||
                                                      _Dto4 != Convert.ToDecimal(tbRef.Rows[0]["dto5"]) ||
                                                      _Dto5 != Convert.ToDecimal(tbRef.Rows[0]["dto6"]) ||
                                                      _Dto6 != Convert.ToDecimal(tbRef.Rows[0]["dto7"]) ||
                                                      llGastoAuxiliar != Convert.ToDecimal(tbRef.Rows[0]["gasto"])
                                );
                            }

                            // On a transfer, no dialog is shown and the preset `_llTraspActuaRef`
                            // decides instead.
                            if (!_TraspasarLinea)
                            {
                                // `llCambioReferencia` starts as true, so when no reference row
                                // exists the user is still asked.
                                if (llCambioReferencia)
                                {
                                    // Builds the article description for the question, e.g. size
                                    // `M` and colour `Red` give "del artículo X con talla M y
                                    // color Red".
                                    string sNombreArticulo = !string.IsNullOrWhiteSpace(_Talla)
                                        ? " con talla " + _Talla.Trim()
                                        : "";
                                    if (!string.IsNullOrWhiteSpace(_Color))
                                    {
                                        sNombreArticulo += !string.IsNullOrWhiteSpace(sNombreArticulo) ? " y " : " con ";
                                        sNombreArticulo += !string.IsNullOrWhiteSpace(_Color) ? "color " + _Color.Trim() : "";
                                    }

                                    sNombreArticulo = "del artículo " + _Articulo + sNombreArticulo;

                                    // The default button is No, so pressing Enter leaves the
                                    // reference unchanged.
                                    llActualizarReferenciaIn = _oDocumentoRef._MessageBox("¿Desea actualizar la referencia del proveedor " +
                                                                                          sNombreArticulo + "?", MessageBoxButtons.YesNo,
                                                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                                                                   DialogResult.Yes) == DialogResult.Yes;
                                }
                            }
                            else
                            {
                                llActualizarReferenciaIn = _llTraspActuaRef;
                            }
                        }

                        // With no rows, `llCrearReferenciaIn` keeps its initial true and a new
                        // reference is inserted.
                        if (tbRef.Rows.Count > 0)
                        {
                            //Se comprueban las fechas de las referencias pasadas por parámetro y la actual para saber
                            //si sólo se quiere crear la referencia, actualizarla o nada.
                            if (tbRef.Rows[0]["fecha_ult"] == DBNull.Value ||
                                _Fecha >= Convert.ToDateTime(tbRef.Rows[0]["fecha_ult"]))
                            {
                                //Se comprueba que el documento por el cual se ha modificado la referencia es el actual.
                                if (Convert.ToString(tbRef.Rows[0]["empresa"]) == _Empresa &&
                                    Convert.ToString(tbRef.Rows[0]["albnum"]) == _Numero &&
                                    Convert.ToString(tbRef.Rows[0]["albejer"]) == _oDocumentoRef._lcAny)
                                {
                                    // The newest reference was written by this same document (same
                                    // company, number and year), so it is updated rather than
                                    // duplicated.
                                    llCrearReferenciaIn = false;
                                    llActualizarReferenciaUp = true;

                                    // When nothing else triggers an update, a multi-currency
                                    // header whose exchange rate differs from the stored `cambio`
                                    // still forces one.
                                    if (!_TraspasarLinea && !llCambioReferencia && !llActualizarReferenciaIn)
                                    {
                                        if (_oDocumentoRef._Multidivisa)
                                        {
                                            if ((_oDocumentoRef._Cabecera._Cambio != Convert.ToDecimal(tbRef.Rows[0]["cambio"]))
                                            )
                                            {
                                                llActualizarReferenciaIn = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    llCrearReferenciaIn = true;
                                }
                            }
                            else
                            {
                                // A line older than the newest reference neither creates nor
                                // updates it, and falls through to the cost recalculation.
                                llCrearReferenciaIn = false;
                            }
                        }

                        if (llCrearReferenciaIn)
                        {
                            // The first argument is false for a new reference and true, in the
                            // branch below, when updating this document's own reference.
                            _Referpro_Documento_Insert(false, llActualizarReferenciaIn);
                        }
                        else if (llActualizarReferenciaUp)
                        {
                            _Referpro_Documento_Insert(true, llActualizarReferenciaIn);
                        }
                        else
                        {
                            llActualizarReferencia = true;
                        }
                    }
                }
            }

            // Reached on the early article/units check or when no reference was written.
            if (llActualizarReferencia)
            {
                decimal lnCositeArticuloAux = 0;
                decimal lnCosteAncAnt = 0;
                decimal lnGastoAbsorbidoDelArticulo = 0;

                // The absorbed expense stays 0 unless the header has additional expenses with
                // article rows.
                if (_oDocumentoRef._Cabecera._oGastosAdicionales != null &&
                    _oDocumentoRef._Cabecera._oGastosAdicionales._Articulos.Rows.Count > 0)
                {
                    lnGastoAbsorbidoDelArticulo = _oDocumentoRef._Cabecera._oGastosAdicionales._ReferproGastoAdicional(
                        _Proveedor, _Numero, _oDocumentoRef._Cabecera._Factura,
                        _Articulo, _Talla, _Color,
                        "");
                }

                ObtenerCosteArticuloDocumento(ref lnCositeArticuloAux, ref lnCosteAncAnt, lnGastoAbsorbidoDelArticulo, null);
            }

            // Disposes the query table on every path, including when no query ran.
            FUNCTIONS._DisposeDatatable(ref tbRef);
        }
    }
}
