/*
 * Builds the VAT breakdown of a purchase document as a DataTable with one row per VAT type,
 * holding the code, base, VAT rate, VAT amount, surcharge rate and surcharge amount, and fills the
 * caller's totals through ref parameters. It first resolves the supplier, the working currency and
 * whether the equivalence surcharge applies. For delivery notes it also adds the carriage's VAT
 * type to the distinct types found on the lines. A loop then builds one row per type from the
 * early-payment-discounted base. Invoiced carriage outside that loop is merged in afterwards, and
 * the document withholding is subtracted from the final total. The method also writes shared
 * state: _NumTiposIvaSujetos, _NumTiposIvaNoSujetos and, for one table, _Pie._RecEquiv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : interficies.IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, interficies.IDocumentoTipado, interficies.IDocumentoImprimible, interficies.ISageReportsFilterProvider, interficies.ISageReportsDataProvider, interficies.ISageReportsEditDataProvider, interficies.IDocumentoImprimibleVFP, IDisposable, interficies.IDivisaOperableTipoCambio, interficies.IDivisaOperable, interficies.IProgresoObservable<ewbase.ProgresoProceso>, System.ComponentModel.INotifyPropertyChanged, interficies.IGestionDocumental, interficies.IMarcaImpreso, interficies.IAddons, interficies.IGetPropiedades
            where _TipoDocCompraCab : interficies.IDocCompraCab
            where _TipoDocCompraLin : interficies.IDocCompraLin
            where _TipoDocCompraPie : interficies.IDocCompraPie
        {
            /// <summary>
            /// Returns the breakdown table. tnTotalSinIva gets the sum of undiscounted bases,
            /// tnTotalPronto the early-payment discounts, tnTotalConIva the discounted bases plus
            /// VAT and surcharge minus withholding, and tnRetencionDoc and tnRetencionDocPorcen the
            /// withholding.
            /// </summary>
            public DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva, ref decimal tnTotalPronto, ref decimal tnRetencionDoc, ref decimal tnRetencionDocPorcen)
            {
                bool ll_Divisa = false;
                bool lb_recargo = false;
                bool lb_coincide = false;
                decimal ln_dtopp = 0;
                decimal ln_tipoiva = 0;
                decimal ln_tipoiva_rec = 0;
                decimal ln_BaseImpIVA = 0;
                decimal ln_cuotaIVA = 0;
                decimal ln_cuotaRecargo = 0;
                decimal ln_baseimpuesto = 0;
                decimal ln_portes = 0;
                decimal ln_TotalPortes = 0;
                Proveedor oProveedor = null;
                // The supplier object already on the header is reused only when its code is
                // non-blank and equals the header's supplier code. Otherwise a new Proveedor is
                // built from that code, so surcharge and supplier type always come from the
                // supplier the header names.
                if (!(_Cabecera._oProveedor != null && !string.IsNullOrWhiteSpace(_Cabecera._oProveedor._Codigo) && _Cabecera._oProveedor._Codigo == _Cabecera._Proveedor))
                {
                    oProveedor = new Proveedor(_Cabecera._Proveedor);
                }
                else
                {
                    oProveedor = _Cabecera._oProveedor;
                }

                // Number of decimals taken from the currency's amount mask. Every later _Round
                // uses it, so all amounts are rounded to the document currency's precision.
                Int32 ln_Decimales_Mascara_Divisa = ewbase.Divisa._Decimals_Mascara(_Cabecera._oDivisa._MascaraImporte._Mascara_VFP);

                DataTable dtIvasFactura = new DataTable();

                // The codigo column is declared with width 2, matching the two-character VAT type
                // codes compared later.
                dtIvasFactura = db.DBfunctions._Crear_DtTable(new object[,] 
                { 
                    { "codigo","string",2,"Y"}, 
                    { "baseiva","decimal",0,"y"}, 
                    { "iva_tan","decimal",0,"Y"}, 
                    { "impiva","decimal",0,"Y"}, 
                    { "rec_tan","decimal",0,"Y"}, 
                    { "imprec","decimal",0,"Y"}
                });

                // The totals are reset because the caller's values are accumulated into below.
                // tnRetencionDocPorcen is simply overwritten at the end.
                tnTotalSinIva = 0;
                tnTotalConIva = 0;
                tnTotalPronto = 0;
                tnRetencionDoc = 0;
                // Foreign-currency mode needs all three conditions: the document uses currencies,
                // a global currency is set, and the header currency differs from it. In that mode
                // every amount is read from the _ImporteDivisa fields instead of _Importe.
                if (_llDivisa && @global.EW_GLOBAL._Moneda != null && _Cabecera._Divisa != @global.EW_GLOBAL._Moneda._Codigo)
                {
                    ll_Divisa = true;
                }
                else
                {
                    ll_Divisa = false;
                }

                ln_dtopp = _Pie._DtoPP;
                // With no lines the table stays empty and the totals stay zero, except that the
                // withholding step at the end still runs.
                if (_Lineas.Count > 0)
                {
                    // Only for this line table is the surcharge decision taken from the posted
                    // supplier VAT records and stored back on the footer.
                    if (_cTablaDatos.ToUpper() == "D_ALBCOM")
                    {
                        // Both an invoice number and a non-blank _Asi are needed before the
                        // IVASOPOR records are queried. Otherwise the supplier's own surcharge
                        // flag is used.
                        if (!string.IsNullOrWhiteSpace(_Cabecera._Factura) && !string.IsNullOrWhiteSpace(_Asi))
                        {
                            //SI er recargo es de una factura no albaran lo comporbamos en iva soportado
                            DataTable dt = new DataTable();
                            db.DB.SQLExec("SELECT * FROM " + db.DB.SQLDatabase("IVASOPOR") + " WHERE empresa=" + db.DB.SQLString(_Empresa) + " AND " + " cuenta= " + db.DB.SQLString(_Cabecera._Proveedor) + " AND numfra=" + db.DB.SQLString(_Cabecera._Factura), ref dt);
                            // When no IVASOPOR row exists for this company, supplier account and
                            // invoice number, the supplier's flag is used as a fallback.
                            if (dt.Rows.Count == 0)
                            {
                                lb_recargo = oProveedor._Recargo;
                            }
                            else
                            {
                                // The surcharge applies if any posted row has both a non-zero
                                // recargo and a non-zero porcen_rec.
                                lb_recargo = (dt.Select("recargo<>0 AND porcen_rec<>0").Count() > 0);
                            }
                            dt = null;
                        }
                        else
                        {
                            lb_recargo = oProveedor._Recargo;
                        }

                        _Pie._RecEquiv = lb_recargo;
                    }
                    else
                    {
                        lb_recargo = oProveedor._Recargo;
                    }

                    // Distinct non-blank VAT types, kept in the order they first appear on the
                    // lines. The table rows are built in this order.
                    List<string> lc_tipos_iva = _Lineas.Where(lin => !string.IsNullOrWhiteSpace(lin._TipoIva)).Select(lin => lin._TipoIva).Distinct().ToList();
                    // On delivery notes, the carriage's VAT type is appended when the carriage has
                    // an amount and a type and the lines do not already use it. This lets the loop
                    // below see that type even if no line carries it.
                    if (_cTablaCab.ToUpper() == "C_ALBCOM")//Si es un albaran de compra
                    {
                        Decimal ln_importe;
                        if (!ll_Divisa)
                        {
                            ln_importe = _Pie._Portes._Importe;
                        }
                        else
                        {
                            ln_importe = _Pie._Portes._ImporteDivisa;
                        }
                        if (ln_importe != 0 && !string.IsNullOrWhiteSpace(_Pie._Portes._Tipo_Iva))
                        {
                            lb_coincide = false;

                            foreach (string lc_tipo in lc_tipos_iva)
                            {
                                if (lc_tipo == _Pie._Portes._Tipo_Iva)
                                {
                                    lb_coincide = true;
                                    break;
                                }
                            }

                            if (!lb_coincide)
                            {
                                lc_tipos_iva.Add(_Pie._Portes._Tipo_Iva);
                            }
                        }
                    }

                    ln_TotalPortes = _Lineas.Where(lin => lin._TipoIva != "  ").Sum(lin => (ll_Divisa ? lin._ImporteDivisa : lin._Importe));



                    bool lb_Busca = false; bool lb_inmovil = false;
                    DataTable dtTiposIva;
                    //Posibles casos: 
                    //      1- Tipo extracomun y está marcado como inmovilizado (codigo='tipo' OR (tipo_iva='tipo' AND inmovil=TRUE) 
                    //      2- Tipo extracomun y no está marcado como inmovilizado (codigo='tipo')
                    //      3- Resto de tipos (codigo='tipo') 
                    lb_inmovil = Convert.ToInt32(oProveedor._TipoProveedor) == (Int32)Proveedor.TipoProveedor.Extracomunitario;
                    if (lb_inmovil == true) { dtTiposIva = _dtTiposIva_Extracomun; } else { dtTiposIva = _dtTiposIva_Cee; }

                    //Recorremos todos los tipos detiva que tengan lineas
                    _NumTiposIvaNoSujetos = 0;
                    _NumTiposIvaSujetos = 0;
                    // Every listed type is counted as exempt or subject by its exento flag,
                    // including a type that came only from the carriage, even if it later produces
                    // no row.
                    foreach (string lc_tipos in lc_tipos_iva)
                    {
                        if (Convert.ToBoolean(_Informacion_Tipo_Iva(lc_tipos)["exento"]) == true)
                        {
                            _NumTiposIvaNoSujetos++;
                        }
                        else
                        {
                            _NumTiposIvaSujetos++;
                        }
                    }

                    foreach (string lc_tipoiva in lc_tipos_iva)
                    {
                        lb_Busca = false;
                        // When the type is found in the chosen table, lb_Busca makes the row keep
                        // its base but report zero rates and amounts (see below).
                        if (lb_inmovil == true) { lb_Busca = dtTiposIva.Select("codigo='" + lc_tipoiva + "' or ( tipo_iva='" + lc_tipoiva + "' and inmovil=true )").Count() > 0; } else { lb_Busca = dtTiposIva.Select("codigo='" + lc_tipoiva + "'").Count() > 0; }
                        // Base for the type is the sum of the amounts of all lines with exactly
                        // that code, in the working currency.
                        ln_BaseImpIVA = _Lineas.Where(lin => lin._TipoIva == lc_tipoiva).Sum(lin => (ll_Divisa ? lin._ImporteDivisa : lin._Importe));

                        if (_cTablaCab.ToUpper() == "C_ALBCOM")//Si es un albaran de compra
                        {
                            //Sumamos al impuesto los portes, solo si no lleva los portes en el total, si son aplicables al porntro pago y si el tipo de iva coincide con los portes
                            if (_Pie._Portes._Incluir_EnFactura && !_Pie._Portes._Iva_Incluido)
                            {
                                Decimal ln_importe;
                                if (!ll_Divisa)
                                {
                                    ln_importe = _Pie._Portes._Importe;
                                }
                                else
                                {
                                    ln_importe = _Pie._Portes._ImporteDivisa;
                                }
                                if (ln_importe != 0)
                                {
                                    if (_Pie._Portes._Incluir_ProntoPago)
                                    {
                                        if (_Pie._Portes._Tipo_Iva == lc_tipoiva)
                                        {
                                            ln_BaseImpIVA = ln_BaseImpIVA + (!ll_Divisa ? _Pie._Portes._Importe : _Pie._Portes._ImporteDivisa);
                                            ln_TotalPortes = ln_TotalPortes + (!ll_Divisa ? _Pie._Portes._Importe : _Pie._Portes._ImporteDivisa);
                                        }
                                    }
                                }
                            }
                        }

                        // The VAT rate, and the surcharge rate when it applies, are read per type
                        // through _Informacion_Tipo_Iva.
                        ln_tipoiva = Convert.ToDecimal(_Informacion_Tipo_Iva(lc_tipoiva)["iva"]);
                        ln_tipoiva_rec = (decimal)0.0;
                        if (lb_recargo)
                        {
                            ln_tipoiva_rec = Convert.ToDecimal(_Informacion_Tipo_Iva(lc_tipoiva)["recarg"]);
                        }

                        // Example with base 1000, discount 2 and 2 decimals: 1000 * 2 / 100 =
                        // 20.00 is added to tnTotalPronto.
                        if (ln_dtopp != 0)
                        {
                            tnTotalPronto = tnTotalPronto + functions.FUNCTIONS._Round((ln_BaseImpIVA * ln_dtopp) / 100, ln_Decimales_Mascara_Divisa);
                        }

                        //El total sin iva no se puede reccuperar al tener varios tipos de iva, lo calculamos directamente
                        tnTotalSinIva = tnTotalSinIva + functions.FUNCTIONS._Round(ln_BaseImpIVA, ln_Decimales_Mascara_Divisa);
                        // Continuing the example, tnTotalSinIva grows by 1000.00 while the taxable
                        // base becomes 1000 - 20.00 = 980.00. The table's baseiva therefore holds
                        // the discounted base, not the amount added to tnTotalSinIva.
                        ln_baseimpuesto = functions.FUNCTIONS._Round(ln_BaseImpIVA - functions.FUNCTIONS._Round((ln_BaseImpIVA * ln_dtopp) / 100, ln_Decimales_Mascara_Divisa), ln_Decimales_Mascara_Divisa);

                        // A type whose discounted base is zero gets no row and adds nothing to
                        // tnTotalConIva. This includes a carriage-only type whose carriage was not
                        // added above.
                        if (ln_baseimpuesto != 0)
                        {
                            //calculo cuota iva
                            ln_cuotaIVA = functions.FUNCTIONS._Calcular_Importe_TPC(ln_baseimpuesto, ln_tipoiva, _Cabecera._oDivisa._MascaraImporte._Mascara_VFP);

                            //calculamos la cuota del recargo
                            if (lb_recargo)
                            {
                                ln_cuotaRecargo = functions.FUNCTIONS._Calcular_Importe_TPC(ln_baseimpuesto, ln_tipoiva_rec, _Cabecera._oDivisa._MascaraImporte._Mascara_VFP);
                            }
                            else
                            {
                                ln_cuotaRecargo = 0;
                            }

                            // Zeroing happens after the amounts are computed, so a matched type
                            // shows its base with zero rates and zero amounts.
                            if (lb_Busca)
                            {
                                ln_tipoiva = 0;
                                ln_cuotaIVA = 0;
                                ln_tipoiva_rec = 0;
                                ln_cuotaRecargo = 0;
                            }

                            //Presentamos los resultados del cálculo
                            DataRow dr = dtIvasFactura.NewRow();
                            dr["codigo"] = lc_tipoiva;
                            dr["baseiva"] = ln_baseimpuesto;
                            dr["iva_tan"] = Convert.ToDecimal(ln_tipoiva);
                            dr["impiva"] = ln_cuotaIVA;
                            // The surcharge rate is written only when the surcharge applies.
                            // Otherwise the column is 0.
                            dr["rec_tan"] = (lb_recargo ? ln_tipoiva_rec : 0);
                            dr["imprec"] = ln_cuotaRecargo;

                            dtIvasFactura.Rows.Add(dr);
                            // Adds the row's base, VAT and surcharge, for example 980.00 plus the
                            // computed VAT and surcharge amounts.
                            tnTotalConIva = tnTotalConIva + ln_baseimpuesto + ln_cuotaIVA + ln_cuotaRecargo;
                            //Obtengo el total de la factura
                        }
                    }

                    if (_cTablaCab.ToUpper() == "C_ALBCOM")//Si es un albaran de compra
                    {
                        //Sumamos al impuesto los portes si no llevaban prontopago monstrarán los calculos y guardaran en ew_iavsov
                        if (_Pie._Portes._Incluir_EnFactura && (!_Pie._Portes._Incluir_ProntoPago || _Pie._Portes._Iva_Incluido))
                        {
                            // Invoiced carriage that is not part of early payment, or whose VAT is
                            // included, is handled after the loop. It gets no discount and is either added as a new row or
                            // merged into the row of its tax type.
                            Decimal ln_importe;
                            if (!ll_Divisa)
                            {
                                ln_importe = _Pie._Portes._Importe;
                            }
                            else
                            {
                                ln_importe = _Pie._Portes._ImporteDivisa;
                            }
                            if (ln_importe != 0)
                            {
                                // The EU type table is used here whatever the supplier type, and
                                // only by codigo.
                                dtTiposIva = _dtTiposIva_Cee;
                                lb_Busca = dtTiposIva.Select("codigo='" + _Pie._Portes._Tipo_Iva + "'").Count() > 0;
                                ln_tipoiva = Convert.ToDecimal(_Informacion_Tipo_Iva(_Pie._Portes._Tipo_Iva)["iva"]);
                                ln_tipoiva_rec = Convert.ToDecimal(!lb_recargo ? 0 : _Informacion_Tipo_Iva(_Pie._Portes._Tipo_Iva)["recarg"]);
                                ln_portes = !ll_Divisa ? _Pie._Portes._Importe : _Pie._Portes._ImporteDivisa;

                                // Looks up an existing row for the carriage type. If several
                                // matched, only the last one would be updated.
                                DataRow[] drFilas = dtIvasFactura.Select("codigo=" + db.DB.SQLString(_Pie._Portes._Tipo_Iva));
                                if (drFilas.Length == 0)
                                {
                                    DataRow dr = dtIvasFactura.NewRow();
                                    dr["codigo"] = _Pie._Portes._Tipo_Iva;
                                    if (_Pie._Portes._Iva_Incluido) //Si el Iva esta incluido el importe solo quedadra dividido
                                    {
                                        // With VAT included, the base is extracted from the gross
                                        // carriage and rounded, and the VAT is the remainder.
                                        // Example: 121 at 21 percent gives a base of 100 and VAT
                                        // of 21, so base plus VAT equals the carriage amount.
                                        ln_BaseImpIVA = _Cabecera._oDivisa._MascaraImporte.Redondeo(functions.FUNCTIONS._Calcular_Base(ln_portes, ln_tipoiva));
                                        dr["baseiva"] = ln_BaseImpIVA;
                                        dr["impiva"] = (!lb_Busca ? ln_portes - ln_BaseImpIVA : 0);
                                    }
                                    else
                                    {
                                        dr["baseiva"] = ln_portes;
                                        dr["impiva"] = (lb_Busca ? 0 : _Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(dr["baseiva"]) * ln_tipoiva / 100));
                                    }

                                    // The surcharge is charged on top of the base at the surcharge
                                    // rate, which is zero when the surcharge does not apply.
                                    dr["imprec"] = (lb_Busca ? 0 : _Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(dr["baseiva"]) * ln_tipoiva_rec / 100));
                                    dr["iva_tan"] = (lb_Busca ? 0 : ln_tipoiva);
                                    dr["rec_tan"] = (lb_Busca ? 0 : ln_tipoiva_rec);

                                    dtIvasFactura.Rows.Add(dr);
                                }
                                else
                                {
                                    // Merging into an existing row adds the carriage to its base
                                    // but leaves the row's iva_tan and rec_tan as they were.
                                    if (_Pie._Portes._Iva_Incluido) //Si el Iva esta incluido el importe solo quedadra dividido
                                    {
                                        ln_BaseImpIVA = functions.FUNCTIONS._Calcular_Base(ln_portes, ln_tipoiva);
                                        drFilas[drFilas.Length - 1]["baseiva"] = Convert.ToDecimal(drFilas[drFilas.Length - 1]["baseiva"]) + ln_BaseImpIVA;
                                        // When lb_Busca is true, the row's existing VAT is
                                        // replaced by 0, not just left without the carriage share.
                                        drFilas[drFilas.Length - 1]["impiva"] = (!lb_Busca ? Convert.ToDecimal(drFilas[drFilas.Length - 1]["impiva"]) + (ln_portes - ln_BaseImpIVA) : 0);
                                    }
                                    else
                                    {
                                        drFilas[drFilas.Length - 1]["baseiva"] = Convert.ToDecimal(drFilas[drFilas.Length - 1]["baseiva"]) + ln_portes;
                                        // The VAT is recomputed on the combined base rather than
                                        // added. Example: an existing base of 980 plus carriage of
                                        // 20 gives 1000 at 21 percent, so VAT becomes 210.
                                        drFilas[drFilas.Length - 1]["impiva"] = (!lb_Busca ? _Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(drFilas[drFilas.Length - 1]["baseiva"]) * ln_tipoiva / 100) : 0);
                                    }

                                    // The surcharge is likewise recomputed on the combined base,
                                    // or set to 0 when lb_Busca is true.
                                    drFilas[drFilas.Length - 1]["imprec"] = (!lb_Busca ? _Cabecera._oDivisa._MascaraImporte.Redondeo(Convert.ToDecimal(drFilas[drFilas.Length - 1]["baseiva"]) * ln_tipoiva_rec / 100) : 0);
                                }

                                //Recalculo cada vez el total
                                tnTotalConIva = 0;
                                foreach (DataRow dr in dtIvasFactura.Rows)
                                {
                                    tnTotalConIva = tnTotalConIva + Convert.ToDecimal(dr["baseiva"]) + Convert.ToDecimal(dr["impiva"]) + Convert.ToDecimal(dr["imprec"]);
                                }
                            }
                        }
                    }
                }

                // The withholding is computed by the footer's withholding object from this
                // document and _oForm, then subtracted from the total with VAT. tnTotalPronto is
                // not subtracted here.
                tnRetencionDoc = _Pie._oRetencion._Calcular_Retencion(this, _oForm);
                tnRetencionDocPorcen = _Pie._oRetencion._RetencionPorcen;
                tnTotalConIva = tnTotalConIva - tnRetencionDoc;

                return dtIvasFactura;

            }

        }

    }
}
