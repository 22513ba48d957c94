/*
 * Builds a per-VAT-type breakdown table for a sales document and returns its totals through ref
 * parameters: net, gross, early-payment discount, financing surcharge, retention and green-point
 * amount. Lines that have a VAT type and are not _Suplido are grouped by type. For each type the
 * base comes either from net line amounts or, when prices include tax, from the gross, and then
 * the discount, equivalence surcharge and tax are worked out and a row is added. After that loop,
 * delivery notes may get a financing-surcharge row on a zero-rate type, and freight may be folded
 * in for four header tables. Retention is delegated to the footer's retention object. The method
 * also writes _NumTiposIvaSujetos, _NumTiposIvaNoSujetos and, for D_ALBVEN, _Pie._RecEquiv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.images;
using brinoria.reports;
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> where _TipoDocCab : IDocVentaCab where _TipoDocLin : IDocVentaLin where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Returns a table with columns codigo, baseiva, iva_tan, impiva, rec_tan and imprec.
            /// With no customer code it returns that table empty and the reset totals at zero. Line
            /// amounts in the document's currency are used only when tlAplicarMultidivisa is true,
            /// _llDivisa is set and the document currency differs from the company currency;
            /// otherwise local amounts are used.
            /// </summary>
            public DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva,
                                                ref decimal tnTotalPronto, ref decimal tnTotalRecFinan, ref decimal tnRetencionDoc,
                                                ref decimal tnTotalPuntoVerde, ref TipoRetencionVentas teTipoRetFiscNoFisc, ref decimal tnRetencionDocPorcen,
                                                bool tlAplicarMultidivisa = false)
            {
                // Chooses between the currency amounts (_ImporteDivisa, _ImporteDivisaIva) and the
                // local ones for every sum below.
                bool ll_Divisa = false;
                decimal ln_PorcenIva;
                bool ll_Iva_Incluido = false;
                bool ll_Condicion = false;
                List<string> lista_tipos_iva;
                decimal ln_Base = 0m;
                decimal ln_ImporteConIva = 0m;
                decimal ln_BaseIva = 0m;
                decimal ln_ImportePronto = 0m;
                decimal ln_Iva = 0m;
                ln_PorcenIva = 0m;
                decimal ln_ImporteRecargo = 0m;
                decimal ln_PorcenRecargo = 0m;
                // Gap between base + tax (+ included surcharge) and the gross, used to correct
                // rounding on tax-included documents.
                decimal ln_Diferencia = 0m;
                // Holds the early-payment discount percentage from _Pie._DtoPP, not a difference;
                // zero means no discount.
                decimal ln_DiferenciaTPC = 0m;
                DataTable dt_Iva = new DataTable();
                DataTable dt_Tipos_Iva = new DataTable();
                // Each inner array gives a column name, its type and two more settings passed to
                // DBfunctions._Crear_DtTable.
                dt_Iva = DBfunctions._Crear_DtTable(new object[,]
                {
                    {
                        "codigo",
                        "string",
                        2,
                        "Y"
                    },
                    {
                        "baseiva",
                        "decimal",
                        0,
                        "y"
                    },
                    {
                        "iva_tan",
                        "decimal",
                        0,
                        "Y"
                    },
                    {
                        "impiva",
                        "decimal",
                        0,
                        "Y"
                    },
                    {
                        "rec_tan",
                        "decimal",
                        0,
                        "Y"
                    },
                    {
                        "imprec",
                        "decimal",
                        0,
                        "Y"
                    }
                });
                // The amount totals are zeroed on every call, so callers cannot accumulate across
                // calls. teTipoRetFiscNoFisc and tnRetencionDocPorcen are not reset: they keep the
                // caller's values unless retention is calculated below, and the later non-fiscal
                // check reads them.
                tnTotalSinIva = 0m;
                tnTotalConIva = 0m;
                tnTotalPronto = 0m;
                tnTotalRecFinan = 0m;
                tnRetencionDoc = 0m;
                tnTotalPuntoVerde = 0m;
                // When true and the customer pays surcharge, the surcharge rate is treated as part
                // of a tax-included price. Advance invoices of obveVanFRA always take this path.
                bool llRecIvaInc = this._llRecIvaInc;
                if (this is obveVanFRA && ((obveVanFRA)(object)this)._EsFacturaAnticipo)
                {
                    llRecIvaInc = true;
                }
                // Global flag from wl_torbetro. In the tax-included case it moves the
                // early-payment discount from the base onto the gross. It is separate from the
                // _llTorbetro field used for the financing surcharge.
                bool ll_Torbetro = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                // Without a customer code nothing below runs, so the result is an empty table with
                // zero totals.
                if (this._Cabecera._Cliente != null && this._Cabecera._Cliente.Length > 0)
                {
                    // A flag missing from the customer information counts as false.
                    Dictionary<string, object> dicClienteInfo = this._InformacionCliente();
                    object obj;
                    bool ll_Recargo = dicClienteInfo.TryGetValue("_Recargo", out obj) && System.Convert.ToBoolean(obj);
                    bool ll_RetencionFiscalCli = dicClienteInfo.TryGetValue("_RetencionFiscal", out obj) && System.Convert.ToBoolean(obj);
                    bool ll_RetencionNoFiscalCli = dicClienteInfo.TryGetValue("_RetencionNoFiscal", out obj) && System.Convert.ToBoolean(obj);
                    if (this._llDivisa && EW_GLOBAL._Moneda != null && this._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo && tlAplicarMultidivisa)
                    {
                        ll_Divisa = true;
                    }
                    else
                    {
                        ll_Divisa = false;
                    }
                    ln_DiferenciaTPC = this._Pie._DtoPP;
                    ll_Iva_Incluido = this._Cabecera._IvaInc;
                    BindingList<_TipoDocLin> lineas = this._Lineas;

                    // Calculamos los Totales Puntos Verdes
                    if (this._llPVerde || this._llPVerdeInf)
                    {
                        // Summed over every non-suplido line, whatever its VAT type, and before
                        // the line-count check, so it is filled even for documents with no lines.
                        tnTotalPuntoVerde = lineas.Where<_TipoDocLin>(lin => !lin._Suplido).Sum<_TipoDocLin>(lin =>
                        {
                            return lin._PuntoVerde;
                        });
                    }

                    // With no lines, no rows are produced, but retention and suplidos below may
                    // still set tnTotalConIva.
                    if (this._Lineas.Count > 0)
                    {
                        // On D_ALBVEN the customer's surcharge flag can be overridden by
                        // FacturaIVAReperConRecargo, and the result is stored in the footer for
                        // later use.
                        if (this._cTablaDatos == "D_ALBVEN")
                        {
                            ll_Recargo = this.FacturaIVAReperConRecargo(ll_Recargo);
                            //Aplicamos el recargo en Pie
                            this._Pie._RecEquiv = ll_Recargo;
                        }

                        // Net total is summed only from lines with a VAT type that are not
                        // suplidos. Green point is added only in company currency with _llPVerde.
                        // For example, lines of 100 and 50 with a green point of 1 each give 152.
                        if (this._llPVerde && this._Cabecera._Divisa == EW_GLOBAL._Moneda._Codigo)
                        {
                            tnTotalSinIva += lineas.Where<_TipoDocLin>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && !lin._Suplido).Sum<_TipoDocLin>
                            (
                                lin => (ll_Divisa ? lin._ImporteDivisa : lin._Importe) + lin._PuntoVerde
                            );
                        }
                        else
                        {
                            tnTotalSinIva += lineas.Where<_TipoDocLin>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && !lin._Suplido).Sum<_TipoDocLin>
                            (
                                lin => ll_Divisa ? lin._ImporteDivisa : lin._Importe
                            );
                        }

                        // Distinct VAT types in the order they first appear; this order sets the
                        // order of the rows in the result.
                        lista_tipos_iva = lineas.Where<_TipoDocLin>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && !lin._Suplido).Select<_TipoDocLin, string>(lin => lin._TipoIva).Distinct<string>().ToList<string>();

                        // In summarised green-point mode a line's green point can carry its own
                        // VAT type (_TipoIvaPV). Those types are added to the list so they get
                        // their own row even if no line uses them as its main type.
                        bool ll_PVerdeResumido = this._llPVerde && this._Cabecera._Divisa == EW_GLOBAL._Moneda._Codigo && this._llIm_Art_Resu;
                        if (ll_PVerdeResumido)
                        {
                            List<string> tiposIvaPV = lineas.Where<_TipoDocLin>(lin => !string.IsNullOrWhiteSpace(lin._TipoIvaPV) && lin._TipoIvaPV != lin._TipoIva && !lin._Suplido).Select<_TipoDocLin, string>(lin => lin._TipoIvaPV).Distinct<string>().ToList<string>();
                            if (tiposIvaPV.Count > 0)
                            {
                                foreach(string ivapv in tiposIvaPV)
                                {
                                    if (!lista_tipos_iva.Contains(ivapv))
                                    {
                                        lista_tipos_iva.Add(ivapv);
                                    }
                                }

                            }
                        }

                        // For these four header tables, nonzero freight with a VAT type adds that
                        // type to the list so freight always has a row to go into.
                        if (
                            (this._cTablaCab.ToUpper() == "C_ALBVEN" || this._cTablaCab.ToUpper() == "C_PEDIVE") ||
                            (this._cTablaCab.ToUpper() == "C_PRESUV" || this._cTablaCab.ToUpper() == "C_ALBDEP")
                            )
                        {
                            if (this._Pie._Portes._Importe != 0m)
                            {
                                if (!string.IsNullOrWhiteSpace(this._Pie._Portes._Tipo_Iva))
                                {
                                    // Guards against a duplicate type, which would otherwise
                                    // produce two rows for the same code.
                                    bool ll_TipoEncontrado = false;
                                    foreach(string ti in lista_tipos_iva)
                                    {
                                        if (ti == this._Pie._Portes._Tipo_Iva)
                                        {
                                            ll_TipoEncontrado = true;
                                            break;
                                        }
                                    }
                                    if (!ll_TipoEncontrado)
                                    {
                                        lista_tipos_iva.Add(this._Pie._Portes._Tipo_Iva);
                                    }
                                }
                            }
                        }
                        // Counts exempt and subject types from the "exento" flag. Freight and
                        // green-point types take part because they were added to the list above.
                        this._NumTiposIvaNoSujetos = 0;
                        this._NumTiposIvaSujetos = 0;
                        foreach (string ti in lista_tipos_iva)
                        {
                            if (System.Convert.ToBoolean(_Informacion_Tipo_Iva(ti)["exento"]))
                            {
                                this._NumTiposIvaNoSujetos += 1;
                            }
                            else
                            {
                                this._NumTiposIvaSujetos += 1;
                            }

                        }

                        // One pass per VAT type: build the base and gross, apply the discount,
                        // then add a row if the base is nonzero.
                        foreach (string lc_tipoiva in lista_tipos_iva)
                        {
                            // When the surcharge is part of a tax-included price, its rate is
                            // added so that splitting the gross removes both; for example 21 plus
                            // 5.2 gives 26.2.
                            ln_PorcenIva = System.Convert.ToDecimal(_Informacion_Tipo_Iva(lc_tipoiva)["iva"]);
                            if (llRecIvaInc && ll_Recargo)
                            {
                                ln_PorcenIva += System.Convert.ToDecimal(_Informacion_Tipo_Iva(lc_tipoiva)["recarg"]);
                            }

                            // Comprobamos si tenemos que aplicar el descuento de Pronto Pago al IVA Inc
                            if (ll_Divisa)
                            {
                                ln_ImporteConIva = lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && !lin._Suplido).Sum<_TipoDocLin>(lin => lin._ImporteDivisaIva);
                                if (ll_Iva_Incluido)
                                {
                                    // In the tax-included variant flagged by wl_torbetro, the
                                    // early-payment discount comes off the gross amount before the
                                    // base is worked out. For example, a gross of 121 with a 2%
                                    // discount takes off 2.42, leaving 118.58.
                                    if (ll_Torbetro && ln_DiferenciaTPC != 0m)
                                    {
                                        ln_ImportePronto = FUNCTIONS._Calcular_Importe_TPC(ln_ImporteConIva, ln_DiferenciaTPC, this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
                                        tnTotalPronto += ln_ImportePronto;
                                        ln_ImporteConIva = FUNCTIONS._Round(ln_ImporteConIva - ln_ImportePronto, Divisa._Decimals_Mascara(this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                                    }
                                    // Base taken from the (possibly discounted) gross through
                                    // _Calcular_Base at the combined rate.
                                    ln_Base = FUNCTIONS._Calcular_Base(ln_ImporteConIva, ln_PorcenIva);
                                }
                                else
                                {
                                    // Prices without tax: the base is simply the sum of the
                                    // currency net amounts for this type.
                                    ln_Base = lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && !lin._Suplido).Sum<_TipoDocLin>(lin => lin._ImporteDivisa);
                                }
                            }
                            else
                            {
                                // ll_Condicion: green point in company currency but not
                                // summarised, so each line's green point joins its own line at
                                // that line's VAT type.
                                ll_Condicion = this._llPVerde && this._Cabecera._Divisa == EW_GLOBAL._Moneda._Codigo && !this._llIm_Art_Resu;
                                if (ll_PVerdeResumido)
                                {
                                    // Gross in summarised mode has three parts: line grosses for
                                    // this type, plus green point of those lines that have no own
                                    // type grossed up at this rate, plus green point of lines
                                    // whose own type is this one, grossed up at that type's rate
                                    // and surcharge. Each line is rounded separately; a green
                                    // point of 2 at 21% adds 2.42.
                                    ln_ImporteConIva = lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && !lin._Suplido).Sum<_TipoDocLin>(lin => lin._ImporteIva);
                                    ln_ImporteConIva += lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && string.IsNullOrWhiteSpace(lin._TipoIvaPV) && lin._PuntoVerde != 0m && !lin._Suplido).Sum<_TipoDocLin>(delegate (_TipoDocLin lin)
                                    {
                                        return this._Cabecera._oDivisa._MascaraImporte.Redondeo(lin._PuntoVerde * (1m + ln_PorcenIva / 100m));
                                    });
                                    ln_ImporteConIva += lineas.Where<_TipoDocLin>(lin => lin._TipoIvaPV == lc_tipoiva && lin._PuntoVerde != 0m && !lin._Suplido).Sum<_TipoDocLin>(delegate (_TipoDocLin lin)
                                    {
                                        return this._Cabecera._oDivisa._MascaraImporte.Redondeo(lin._PuntoVerde * (1m + ((System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lin._TipoIvaPV)["iva"]) + ((llRecIvaInc && ll_Recargo) ? System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lin._TipoIvaPV)["recarg"]) : 0m)) / 100m)));
                                    });
                                }
                                else
                                {
                                    // Non-summarised gross: each line's gross, plus its green
                                    // point grossed up at this type's rate when ll_Condicion
                                    // holds.
                                    ln_ImporteConIva = lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && !lin._Suplido).Sum<_TipoDocLin>(delegate (_TipoDocLin lin)
                                    {
                                        return lin._ImporteIva + (ll_Condicion ? this._Cabecera._oDivisa._MascaraImporte.Redondeo(lin._PuntoVerde * (1m + ln_PorcenIva / 100m)) : 0m);
                                    });
                                }

                                // For tax-included prices the base comes from the gross, after the
                                // wl_torbetro discount when it applies.
                                if (ll_Iva_Incluido)
                                {
                                    if (ll_Torbetro && ln_DiferenciaTPC != 0m)
                                    {
                                        ln_ImportePronto = FUNCTIONS._Calcular_Importe_TPC(ln_ImporteConIva, ln_DiferenciaTPC, this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
                                        tnTotalPronto += ln_ImportePronto;
                                        ln_ImporteConIva = FUNCTIONS._Round(ln_ImporteConIva - ln_ImportePronto, Divisa._Decimals_Mascara(this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                                    }
                                    ln_Base = FUNCTIONS._Calcular_Base(ln_ImporteConIva, ln_PorcenIva);
                                }
                                else
                                {
                                    // Net base for prices without tax. In summarised mode green
                                    // point is counted under its own type when the line has one,
                                    // otherwise under the line's type, so each green point is
                                    // counted once.
                                    ln_Base = lineas.Where<_TipoDocLin>(lin => (lin._TipoIva == lc_tipoiva) && !lin._Suplido).Sum<_TipoDocLin>(lin => lin._Importe + (ll_Condicion ? lin._PuntoVerde : 0m));
                                    if (ll_PVerdeResumido)
                                    {
                                        ln_Base += lineas.Where<_TipoDocLin>(
                                            lin => (((lin._TipoIva == lc_tipoiva) && string.IsNullOrWhiteSpace(lin._TipoIvaPV)) || (lin._TipoIvaPV == lc_tipoiva)) && lin._PuntoVerde != 0m && !lin._Suplido
                                        ).Sum
                                        <
                                            _TipoDocLin
                                        >
                                        (
                                            lin => lin._PuntoVerde
                                        );
                                    }
                                }
                            }
                            // Freight that is included both in the invoice and in the
                            // early-payment discount is added to its type's base here, before the
                            // discount, and also to the net total.
                            if (this._cTablaCab.ToUpper() == "C_ALBVEN" || this._cTablaCab.ToUpper() == "C_PEDIVE" || this._cTablaCab.ToUpper() == "C_PRESUV" || this._cTablaCab.ToUpper() == "C_ALBDEP")
                            {
                                if (this._Pie._Portes._Importe != 0m &&
                                    this._Pie._Portes._Incluir_EnFactura &&
                                    this._Pie._Portes._Incluir_ProntoPago &&
                                    this._Pie._Portes._Tipo_Iva == lc_tipoiva)
                                {
                                    ln_Base = this._Cabecera._oDivisa._MascaraImporte.Redondeo(ln_Base + (ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe));
                                    tnTotalSinIva = this._Cabecera._oDivisa._MascaraImporte.Redondeo(tnTotalSinIva + (ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe));
                                }
                            }

                            // In the wl_torbetro tax-included case the discount was already taken
                            // from the gross, so the base is only rounded.
                            if (ll_Torbetro && ll_Iva_Incluido)
                            {
                                ln_BaseIva = FUNCTIONS._Round(ln_Base, Divisa._Decimals_Mascara(this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                            }
                            else
                            {
                                // Base after the early-payment discount. For example, a base of
                                // 200 with a 3% discount gives 194, and the 6 is added to the
                                // discount total. In the wl_torbetro tax-included case the discount
                                // was already taken earlier.
                                ln_BaseIva = FUNCTIONS._Round(ln_Base - FUNCTIONS._Calcular_Importe_TPC(ln_Base, ln_DiferenciaTPC, this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP), Divisa._Decimals_Mascara(this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                                tnTotalPronto += FUNCTIONS._Calcular_Importe_TPC(ln_Base, ln_DiferenciaTPC, this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
                            }
                            // Surcharge rate and amount are zero unless the customer (or the
                            // D_ALBVEN override) pays surcharge.
                            ln_PorcenRecargo = ll_Recargo ? System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["recarg"]) : 0m;
                            ln_ImporteRecargo = this._Cabecera._oDivisa._MascaraImporte.Redondeo(ll_Recargo ? (ln_BaseIva * (System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["recarg"]) / 100m)) : 0m);

                            // A type whose base comes to zero gets no row and adds nothing to the
                            // gross.
                            if (ln_BaseIva != decimal.Zero)
                            {
                                // For tax-included prices with no discount, or with the
                                // wl_torbetro discount, the base is recomputed from the gross with
                                // divisor 1 + rate/100 + surcharge fraction. For example, 121 at
                                // 21% gives 100, and 126.2 at 21% plus 5.2% included surcharge
                                // also gives 100.
                                if (ll_Iva_Incluido && (ln_DiferenciaTPC == 0m || (ll_Torbetro && ln_DiferenciaTPC != 0m)))
                                {
                                    // This is a fraction (0.052), not a percentage, and it is zero
                                    // unless the surcharge is included in the price.
                                    decimal lnPorcenRecargo = (llRecIvaInc && ll_Recargo) ? System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["recarg"]) / 100m : 0m;
                                    decimal lnDivisor = 1 + (System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["iva"])/100m) + lnPorcenRecargo;

                                    ln_BaseIva = this._Cabecera._oDivisa._MascaraImporte.Redondeo(ln_ImporteConIva / lnDivisor);
                                    ln_ImporteRecargo = this._Cabecera._oDivisa._MascaraImporte.Redondeo(ln_BaseIva * (ll_Recargo ? (System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["recarg"]) / 100m) : 0m));
                                }

                                DataRow newDataTableRow = dt_Iva.NewRow();
                                newDataTableRow["codigo"] = lc_tipoiva;
                                newDataTableRow["baseiva"] = ln_BaseIva;
                                newDataTableRow["iva_tan"] = System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["iva"]);
                                // Tax is the VAT percentage of the final base, computed through
                                // _Calcular_Importe_TPC with the currency mask.
                                newDataTableRow["impiva"] = FUNCTIONS._Calcular_Importe_TPC(ln_BaseIva, System.Convert.ToDecimal(this._Informacion_Tipo_Iva(lc_tipoiva)["iva"]), this._Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
                                newDataTableRow["rec_tan"] = ll_Recargo ? ln_PorcenRecargo : 0m;
                                newDataTableRow["imprec"] = ln_ImporteRecargo;
                                dt_Iva.Rows.Add(newDataTableRow);

                                // For tax-included prices, base + tax (+ included surcharge) must
                                // equal the gross, so any rounding gap is absorbed by the tax. For
                                // example, a gross of 10.00 at 21% gives a base of 8.26; if the
                                // tax rounds to 1.73 the sum is 9.99, the gap is -0.01 and the tax
                                // becomes 1.74.
                                if (ll_Iva_Incluido && (ln_DiferenciaTPC == 0m || (ll_Torbetro && ln_DiferenciaTPC != 0m)))
                                {
                                    ln_Diferencia = Convert.ToDecimal(newDataTableRow["baseiva"]) +
                                                  Convert.ToDecimal(newDataTableRow["impiva"]) +
                                                  (llRecIvaInc && ll_Recargo ? Convert.ToDecimal(newDataTableRow["imprec"]) : 0m) -
                                                  ln_ImporteConIva;
                                    if (ln_Diferencia != 0m)
                                    {
                                        ln_Iva = Convert.ToDecimal(newDataTableRow["impiva"]);
                                        newDataTableRow["impiva"] = this._Cabecera._oDivisa._MascaraImporte.Redondeo(ln_Iva - ln_Diferencia);
                                    }
                                }

                                // The gross adds each row's surcharge as well, whether or not it
                                // was included in the price.
                                tnTotalConIva = tnTotalConIva + Convert.ToDecimal(newDataTableRow["baseiva"]) + Convert.ToDecimal(newDataTableRow["impiva"]) + Convert.ToDecimal(newDataTableRow["imprec"]);
                            }
                        }


                        // For tax-included prices with no discount, the net total is rebuilt from
                        // the row bases plus a freight base taken from the freight amount at the
                        // freight type's rate.
                        if (ll_Iva_Incluido && ln_DiferenciaTPC == 0m)
                        {
                            tnTotalSinIva = dt_Iva.AsEnumerable().Sum<DataRow>(lin => lin.Field<decimal>("baseiva"));

                            decimal ln_PorcenIvaPortes = System.Convert.ToDecimal(this._Informacion_Tipo_Iva(this._Pie._Portes._Tipo_Iva)["iva"]);
                            decimal ln_BasePortes = this._Cabecera._oDivisa._MascaraImporte.Redondeo(FUNCTIONS._Calcular_Base(ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe, ln_PorcenIvaPortes));
                            tnTotalSinIva += ln_BasePortes;
                        }

                        // Financing surcharge only applies to delivery notes with a nonzero
                        // _RecFinan and at least one tax row. It is booked under the lowest code
                        // among the types with a zero rate in the database.
                        if (this._cTablaCab.ToUpper() == "C_ALBVEN" && this._Pie._RecFinan != 0m && dt_Iva.Rows.Count > 0)
                        {
                            DB.SQLExec("select min(codigo) as codigo from " + DB.SQLDatabase("gestion", "tipo_iva") + " where iva=0", ref dt_Tipos_Iva, 0, false);
                            if (dt_Tipos_Iva.Rows.Count > 0)
                            {
                                // True means the surcharge is computed on the bases only, which is
                                // always the case when _llTorbetro is false.
                                bool ll_RecargoInteres = true;
                                if (!_llTorbetro)
                                {
                                    ll_RecargoInteres = true;
                                }
                                else
                                {
                                    string lc_TipoInteresCalc = "";
                                    lc_TipoInteresCalc = Convert.ToString(EW_GLOBAL._GetConfigERP("FinanciacionSobreBase"));
                                    lc_TipoInteresCalc = lc_TipoInteresCalc.Trim();
                                    // In the wl_torbetro setup, a FinanciacionSobreBase value of blank
                                    // or "0" puts the surcharge on the gross (base + tax +
                                    // surcharge). Any other value puts it on the base. Outside
                                    // that setup it always goes on the base.
                                    ll_RecargoInteres = (lc_TipoInteresCalc == "0" || string.IsNullOrWhiteSpace(lc_TipoInteresCalc)) ? false : true;
                                }

                                if (ll_RecargoInteres)
                                {
                                    tnTotalRecFinan = dt_Iva.AsEnumerable().Sum<DataRow>(lin => lin.Field<decimal>("baseiva"));
                                }
                                else
                                {
                                    tnTotalRecFinan = dt_Iva.AsEnumerable().Sum<DataRow>(
                                        lin =>
                                            lin.Field<decimal>("baseiva") +
                                            lin.Field<decimal>("impiva") +
                                            lin.Field<decimal>("imprec"));
                                }
                                // Percentage of the chosen sum, rounded by the currency mask; for
                                // example, bases of 1000 with _RecFinan 2 give 20.
                                tnTotalRecFinan = this._Cabecera._oDivisa._MascaraImporte.Redondeo(tnTotalRecFinan * this._Pie._RecFinan / 100m);
                                // The surcharge is added to the base of an existing zero-rate row,
                                // or a new row with zero tax and surcharge is created. It raises
                                // the gross but not tnTotalSinIva.
                                DataRow[] dr = dt_Iva.Select("codigo=" + DB.SQLString(Convert.ToString(dt_Tipos_Iva.Rows[0]["codigo"])));
                                if (dr.Length != 0)
                                {
                                    dr[0]["baseiva"] = Convert.ToDecimal(dr[0]["baseiva"]) + tnTotalRecFinan;
                                }
                                else
                                {
                                    DataRow ndr = dt_Iva.NewRow();
                                    ndr["codigo"] = dt_Tipos_Iva.Rows[0]["codigo"];
                                    ndr["baseiva"] = tnTotalRecFinan;
                                    ndr["iva_tan"] = 0m;
                                    ndr["impiva"] = 0m;
                                    ndr["rec_tan"] = 0m;
                                    ndr["imprec"] = 0m;
                                    dt_Iva.Rows.Add(ndr);
                                }
                                tnTotalConIva += tnTotalRecFinan;
                            }
                        }

                        // The gross is rounded here, before freight that is outside the discount
                        // is added.
                        tnTotalConIva = this._Cabecera._oDivisa._MascaraImporte.Redondeo(tnTotalConIva);

                        // 06/11/2013: Incluimos los portes en los totales de los presupuestos y albaranes
                        if (this._cTablaCab.ToUpper() == "C_ALBVEN" || this._cTablaCab.ToUpper() == "C_PEDIVE" || this._cTablaCab.ToUpper() == "C_PRESUV" || this._cTablaCab.ToUpper() == "C_ALBDEP")
                        {
                            // Freight that is included in the invoice but not in the discount is
                            // added after the loop, so it escapes the discount. It either merges
                            // into the row of its VAT type or gets a new row.
                            if (this._Pie._Portes._Incluir_EnFactura && !this._Pie._Portes._Incluir_ProntoPago && this._Pie._Portes._Importe != 0m)
                            {
                                ln_PorcenIva = System.Convert.ToDecimal(this._Informacion_Tipo_Iva(this._Pie._Portes._Tipo_Iva)["iva"]);
                                ln_PorcenRecargo = ll_Recargo ? System.Convert.ToDecimal(this._Informacion_Tipo_Iva(this._Pie._Portes._Tipo_Iva)["recarg"]) : 0m;

                                DataRow[] dr = dt_Iva.Select("codigo=" + DB.SQLString(this._Pie._Portes._Tipo_Iva));
                                if (dr.Length == 0)
                                {
                                    DataRow newDataTableRow = dt_Iva.NewRow();
                                    newDataTableRow["codigo"] = this._Pie._Portes._Tipo_Iva;
                                    // Tax-included freight: the base comes from the freight amount
                                    // and the tax is the remainder, so base + tax equals the
                                    // freight exactly. For example, 121 at 21% gives 100 and 21.
                                    if (this._Pie._Portes._Iva_Incluido)
                                    {
                                        ln_Base = this._Cabecera._oDivisa._MascaraImporte.Redondeo(FUNCTIONS._Calcular_Base((ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe), ln_PorcenIva));
                                        newDataTableRow["baseiva"] = ln_Base;
                                        newDataTableRow["impiva"] = (ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe) - (ln_Base);
                                    }
                                    else
                                    {
                                        newDataTableRow["baseiva"] = (ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe);
                                        newDataTableRow["impiva"] = this._Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(newDataTableRow["baseiva"]) * (ln_PorcenIva / 100m));
                                    }
                                    newDataTableRow["imprec"] = this._Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(newDataTableRow["baseiva"]) * (ln_PorcenRecargo / 100m));
                                    newDataTableRow["iva_tan"] = ln_PorcenIva;
                                    newDataTableRow["rec_tan"] = ln_PorcenRecargo;
                                    dt_Iva.Rows.Add(newDataTableRow);
                                }
                                else
                                {
                                    // When merging, tax on freight without included tax and the
                                    // surcharge are both recalculated from the combined base,
                                    // replacing the row's earlier values.
                                    if (this._Pie._Portes._Iva_Incluido)
                                    {
                                        ln_Base = FUNCTIONS._Calcular_Base(Convert.ToDecimal((ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe)), ln_PorcenIva);
                                        dr[dr.Length - 1]["baseiva"] = Convert.ToDecimal(dr[dr.Length - 1]["baseiva"]) + ln_Base;
                                        dr[dr.Length - 1]["impiva"] = Convert.ToDecimal(dr[dr.Length - 1]["impiva"]) + ((ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe) - (ln_Base));
                                    }
                                    else
                                    {
                                        dr[dr.Length - 1]["baseiva"] = Convert.ToDecimal(dr[dr.Length - 1]["baseiva"]) + Convert.ToDecimal((ll_Divisa ? this._Pie._Portes._ImporteDivisa : this._Pie._Portes._Importe));
                                        dr[dr.Length - 1]["impiva"] = this._Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(dr[dr.Length - 1]["baseiva"]) * (ln_PorcenIva / 100m));
                                    }
                                    dr[dr.Length - 1]["imprec"] = this._Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(dr[dr.Length - 1]["baseiva"]) * (ln_PorcenRecargo / 100m));
                                }
                                // The gross is rebuilt from all rows, so it now includes the
                                // freight and any financing surcharge row.
                                tnTotalConIva = 0m;
                                foreach (DataRow row in dt_Iva.Rows)
                                {
                                    tnTotalConIva += Convert.ToDecimal(row["baseiva"]) + Convert.ToDecimal(row["impiva"]) + Convert.ToDecimal(row["imprec"]);
                                }
                            }
                        }
                    }
                    // Retention is calculated when the customer has fiscal or non-fiscal
                    // retention, or for a delivery note that has an invoice number or a nonzero
                    // _TpcRetNoFi. That last member is resolved through dynamic at run time.
                    if (ll_RetencionFiscalCli || ll_RetencionNoFiscalCli ||
                        (this._cTablaCab.ToUpper() == "C_ALBVEN" && (!string.IsNullOrWhiteSpace(this._Cabecera._Factura) || ((dynamic)this)._Cabecera._TpcRetNoFi != 0)))
                    {
                        this._Pie._oRetencion._Calcular_Retencion(this);
                        tnRetencionDoc = this._Pie._oRetencion._ImporteRetencion;
                        teTipoRetFiscNoFisc = this._Pie._oRetencion._TipoRetFiscNoFisc;
                        tnRetencionDocPorcen = this._Pie._oRetencion._RetencionPorcen;
                    }

                    // An invoiced delivery note whose retention turned out non-fiscal is treated
                    // like a customer with non-fiscal retention.
                    if (this._cTablaCab.ToUpper() == "C_ALBVEN" && !string.IsNullOrWhiteSpace(this._Cabecera._Factura) && tnRetencionDocPorcen != 0m && tnRetencionDoc != 0m && teTipoRetFiscNoFisc == TipoRetencionVentas.NoFiscal)
                        ll_RetencionNoFiscalCli = true;

                    // Only a fiscal retention reduces the gross; for example, 1210 with a
                    // retention of 150 gives 1060.
                    if (tnRetencionDoc != 0m && !ll_RetencionNoFiscalCli)
                        tnTotalConIva = tnTotalConIva - tnRetencionDoc;

                    // Suplidos are left out of every tax row and added back to the gross at the
                    // end, after retention.
                    if (this._llTrabajaSuplidos)
                    {
                        tnTotalConIva = tnTotalConIva + this._Cabecera._TotalSuplidos;
                    }
                }

                // Rows come in VAT-type order, followed by any new financing or freight rows.
                return dt_Iva;
            }
        }
    }
}
