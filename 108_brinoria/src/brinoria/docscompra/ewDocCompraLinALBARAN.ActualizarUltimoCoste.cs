/*
 * Works out the latest unit cost of an article, optionally narrowed to a size and colour, and
 * writes it to the article's cost records. It looks up the newest discounted purchase delivery
 * note line. It also looks up the newest finished production order when the wl_protran setting is
 * on, and the previous year's database when an alias exists for that year. When tlActual is set
 * and the current line is at least as recent, the line's own discounted price wins instead. The
 * chosen price is converted to the local currency, scaled for box pricing, rounded with additional
 * costs, and stored per variant or per article after stock is recalculated.
 */
namespace brinoria.docscompra
{
    using brinoria.articulo;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    using System;
    using System.Data;

    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, IDocCompraLin, IDocumentLinea
    {
        /// <summary>
        /// tnGasto is the additional cost used unless an earlier document supplies its own.
        /// tlActualizarCoste forces the stock recalculation and the cost write even when no price
        /// was chosen.
        /// </summary>
        private void Actualizar_Ultimo_Coste(bool tlActual, string tcArticulo, string tcTalla, string tcColor, decimal tnGasto = 0, bool tlActualizarCoste = false)
        {
            // Filled by DB.SQLExec below and disposed at the end whether or not the query
            // succeeds.
            DataTable dtLineaUltimoCoste = new DataTable();
            string lcSql = string.Empty;
            bool llCoste = false;
            string lcAliasDB = string.Empty;
            // The previous year's number, e.g. a document year string of N gives N-1;
            // Convert.ToInt16 throws on non-numeric text or values above 32767.
            int lnEjercicioAnterior = Convert.ToInt16(this._oDocumentoRef._lcAny) - 1;
            // TryGetValue leaves the alias null when no entry exists for that year, which the
            // null-or-whitespace check below treats the same as a blank alias.
            DB._oAliasDB.TryGetValue(lnEjercicioAnterior.ToString(), out lcAliasDB);

            // Without a previous-year alias the lookup runs only against the GESTION database.
            if (string.IsNullOrWhiteSpace(lcAliasDB))
            {
                // The outer SELECT TOP 1 over the inner UNION ALL keeps whichever candidate,
                // delivery note or production order, has the latest fecha, with created breaking
                // ties.
                lcSql = "Select * From " + Environment.NewLine;
                lcSql += " (Select TOP 1 a.empresa, a.numero, a.factura, a.proveedor, a.precio, a.preciodiv, " +
                    " a.fecha, a.talla, a.color, a.divisa, a.cambio, a.unidades, a.PESO, a.cajas, a.created " + Environment.NewLine;
                lcSql += " From ( " + Environment.NewLine;
                // Discounts are compounded, e.g. precio 100 with dto1 10 and dto2 5 gives 100 *
                // 0.9 * 0.95 = 85.5. Size and colour filters are added only when supplied, and
                // zero-price lines are excluded.
                lcSql += "SELECT TOP 1 c.empresa," +
                    "c.numero," +
                    "c.factura," +
                    "c.proveedor," +
                    "d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as precio, " +
                    "d.preciodiv*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as preciodiv," +
                    "c.fecha," +
                    "d.talla," +
                    "d.color," +
                    "c.divisa," +
                    "c.cambio," +
                    "d.unidades," +
                    "d.peso," +
                    "d.cajas, c.created " +
                    "FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " +
                    "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                    "ON c.empresa = d.empresa " +
                    "AND c.numero= d.numero " +
                    "AND c.proveedor = d.proveedor " +
                    "WHERE d.articulo= " + DB.SQLString(tcArticulo) + "  " +
                    (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") +
                    (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") +
                    "AND d.precio!=0 " +
                    "ORDER BY c.fecha DESC, c.created DESC ";
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran")))
                    {
                        // Production orders count only when finished (acabado), flagged with
                        // actcostpri, finished on or after wd_periodoini and with a non-zero
                        // pmcom. pmcom fills both price columns, with currency '000', rate 1 and
                        // empty factura and proveedor so the columns line up with the
                        // delivery-note query.
                        lcSql += " UNION ALL " + Environment.NewLine + " SELECT TOP 1 c.empresa, c.numero, '' as factura, '' as proveedor, c.pmcom as precio, c.pmcom as preciodiv, " + Environment.NewLine +
                        " c.f_acabado as fecha, c.talla, c.color, '000' as divisa, 1 as cambio, c.ENTRADA as unidades, c.PESO, 0 as cajas, c.created " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c " + Environment.NewLine +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine +
                        "WHERE c.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine +
                        (!string.IsNullOrWhiteSpace(tcTalla) ? " and c.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine +
                        (!string.IsNullOrWhiteSpace(tcColor) ? " and c.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine +
                        " AND c.acabado = 1 " + Environment.NewLine +
                        " AND c.actcostpri = 1 " + Environment.NewLine +
                        " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine +
                        " AND c.pmcom != 0 " + Environment.NewLine +
                        " ORDER BY c.fecha DESC, c.created DESC ";
                    }
                // Closes the inner union as alias a and the single-row selection as alias b.
                lcSql += " ) as a order by fecha desc, created desc "+
                    ") as b ";
            }
            else
            {
                // Same candidates as the branch above, but read from the document year's database
                // instead of GESTION.
                lcSql = "Select * From " + Environment.NewLine;
                lcSql += " (Select TOP 1 a.empresa, a.numero, a.factura, a.proveedor, a.precio, a.preciodiv, " +
                    " a.fecha, a.talla, a.color, a.divisa, a.cambio, a.unidades, a.PESO, a.cajas, a.created " + Environment.NewLine;
                lcSql += " From ( " + Environment.NewLine +
                    "SELECT TOP 1 c.empresa," +
                    "c.numero," +
                    "c.factura," +
                    "c.proveedor," +
                    "d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as precio, " +
                    "d.preciodiv*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as preciodiv," +
                    "c.fecha," +
                    "d.talla," +
                    "d.color," +
                    "c.divisa," +
                    "c.cambio," +
                    "d.unidades," +
                    "d.peso," +
                    "d.cajas, c.created " +
                    "FROM " + DB.SQLDatabase(this._oDocumentoRef._lcAny, "C_ALBCOM") + " c " +
                    "INNER JOIN " + DB.SQLDatabase(this._oDocumentoRef._lcAny, "D_ALBCOM") + " d " +
                    "ON c.empresa = d.empresa " +
                    "AND c.numero= d.numero " +
                    "AND c.proveedor = d.proveedor " +
                    "WHERE d.articulo= " + DB.SQLString(tcArticulo) + "  " +
                    (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") +
                    (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") +
                    "AND d.precio!=0 " +
                    "ORDER BY c.fecha DESC, c.created DESC ";
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran")))
                {

                    lcSql += " UNION ALL " + Environment.NewLine + " SELECT TOP 1 c.empresa, c.numero, '' as factura, '' as proveedor, c.pmcom as precio, c.pmcom as preciodiv, " + Environment.NewLine +
                    " c.f_acabado as fecha, c.talla, c.color, '000' as divisa, 1 as cambio, c.ENTRADA as unidades, c.PESO, 0 as cajas, c.created " + Environment.NewLine +
                    " FROM " + DB.SQLDatabase(this._oDocumentoRef._lcAny, "C_PROD") + " c " + Environment.NewLine +
                    " INNER JOIN " + DB.SQLDatabase(this._oDocumentoRef._lcAny, "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine +
                    "WHERE c.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine +
                        (!string.IsNullOrWhiteSpace(tcTalla) ? " and c.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine +
                        (!string.IsNullOrWhiteSpace(tcColor) ? " and c.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine +
                        " AND c.acabado = 1 " + Environment.NewLine +
                        " AND c.actcostpri = 1 " + Environment.NewLine +
                        " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine +
                        " AND c.pmcom != 0 " + Environment.NewLine +
                        " ORDER BY c.fecha DESC, c.created DESC ";
                }
                // After the current-year result, the previous year's newest delivery-note line is
                // appended through UNION ALL, with no production-order part. The result can hold
                // two rows, and only the first row is read below.
                lcSql += " ) as a order by fecha desc, created desc "+
                    ") as b " +
                    " union all Select * From ( " +
                    "SELECT TOP 1 c.empresa," +
                    "c.numero," +
                    "c.factura," +
                    "c.proveedor," +
                    "d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as precio, " +
                    "d.preciodiv*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as preciodiv," +
                    "c.fecha," +
                    "d.talla," +
                    "d.color," +
                    "c.divisa," +
                    "c.cambio," +
                    "d.unidades," +
                    "d.peso," +
                    "d.cajas, c.created " +
                    "FROM " + DB.SQLDatabase(lnEjercicioAnterior.ToString(), "C_ALBCOM") + " c " +
                    "INNER JOIN " + DB.SQLDatabase(lnEjercicioAnterior.ToString(), "D_ALBCOM") + " d " +
                    "ON c.empresa = d.empresa " +
                    "AND c.numero= d.numero " +
                    "AND c.proveedor = d.proveedor " +
                    "WHERE d.articulo= " + DB.SQLString(tcArticulo) + "  " +
                    (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") +
                    (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") +
                    "AND d.precio!=0 " +
                    "ORDER BY c.fecha DESC, c.created DESC " +
                    ") as b ";
            }
            // When the query fails, nothing is recalculated or written.
            if (DB.SQLExec(lcSql, ref dtLineaUltimoCoste))
            {
                decimal lnPrecioDivisa = decimal.Zero;
                // Quantities default to the current line's values. They are replaced by the found
                // row's values when an earlier document supplies the price, so the box scaling
                // below uses the quantities that go with that price.
                decimal lnUnidades = this._Unidades;
                decimal lnPeso = this._Peso;
                decimal lnCajas = this._Cajas;
                decimal lnGastos = tnGasto;

                if (tlActual)
                {
                    // Ties on date favour the current line, so a line dated the same day as the
                    // newest document still sets the cost.
                    if (dtLineaUltimoCoste.Rows.Count == 0 || (dtLineaUltimoCoste.Rows.Count > 0 && this._Fecha >= Convert.ToDateTime(dtLineaUltimoCoste.Rows[0]["fecha"])))
                    {
                       if (this._oDocumentoRef._Multidivisa)
                        {
                            // Multi-currency documents start from the price in the document
                            // currency with discounts 1 to 6 compounded, e.g. 200 with Dto1 10
                            // gives 180 before conversion.
                            lnPrecioDivisa = (this._PrecioDivisa *
                                (decimal.One - this._Dto1 / 100) *
                                (decimal.One - this._Dto2 / 100) *
                                (decimal.One - this._Dto3 / 100) *
                                (decimal.One - this._Dto4 / 100) *
                                (decimal.One - this._Dto5 / 100) *
                                (decimal.One - this._Dto6 / 100));

                            // Converted to the local currency with the header's currency, price
                            // mask and exchange rate. The passed-in additional cost is converted
                            // the same way below, so both are added in one currency.
                            lnPrecioDivisa = Divisa._Convertir_Importe_Moneda(
                                                lnPrecioDivisa,
                                                this._oDocumentoRef._Cabecera._Divisa,
                                                EW_GLOBAL._Moneda._Codigo,
                                                this._oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP,
                                                this._oDocumentoRef._Cabecera._Cambio);

                            lnGastos = Divisa._Convertir_Importe_Moneda(
                                                lnGastos,
                                                this._oDocumentoRef._Cabecera._Divisa,
                                                EW_GLOBAL._Moneda._Codigo,
                                                this._oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP,
                                                this._oDocumentoRef._Cabecera._Cambio);
                        }
                        else
                        {
                            // Single-currency documents use the line price directly, with the same
                            // compounded discounts and no conversion.
                            lnPrecioDivisa = (this._Precio *
                                (decimal.One - this._Dto1 / 100) *
                                (decimal.One - this._Dto2 / 100) *
                                (decimal.One - this._Dto3 / 100) *
                                (decimal.One - this._Dto4 / 100) *
                                (decimal.One - this._Dto5 / 100) *
                                (decimal.One - this._Dto6 / 100));
                        }

                        // Marks that a price was chosen, which stops the earlier-document fallback
                        // below from replacing it.
                        llCoste = true;
                    }
                }

                // Fallback: the first row of the lookup supplies the price whenever the current
                // line did not.
                if (!llCoste && dtLineaUltimoCoste.Rows.Count > 0)
                {
                    decimal lnCambio = 0;
                    //Albaran de compra más reciente
                    string lcNumero = Convert.ToString(dtLineaUltimoCoste.Rows[0]["numero"]);
                    string lcFactura = Convert.ToString(dtLineaUltimoCoste.Rows[0]["factura"]);
                    string lcProveedor = Convert.ToString(dtLineaUltimoCoste.Rows[0]["proveedor"]);
                    string lcTalla = Convert.ToString(dtLineaUltimoCoste.Rows[0]["talla"]);
                    string lcColor = Convert.ToString(dtLineaUltimoCoste.Rows[0]["color"]);
                    string lcDivisa = Convert.ToString(dtLineaUltimoCoste.Rows[0]["divisa"]);
                    // The row's own exchange rate is used for conversion below, not the current
                    // header's.
                    lnCambio = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["cambio"]);
                    lnUnidades = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["unidades"]);
                    lnPeso = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["peso"]);
                    lnCajas = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["cajas"]);

                    // Additional costs are looked up for the found document's supplier, number,
                    // invoice and variant, replacing tnGasto.
                    lnGastos = this._oDocumentoRef._Cabecera._oGastosAdicionales._ReferproGastoAdicional(
                        lcProveedor,
                        lcNumero,
                        lcFactura,
                        tcArticulo,
                        lcTalla,
                        lcColor);

                    if (this._oDocumentoRef._Multidivisa)
                    {
                        String lcMascaraMonedaOrigen;
                        lcMascaraMonedaOrigen = this._oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP;
                        // The mask defaults to the header currency's mask. A temporary Divisa,
                        // disposed by the using block, supplies the row currency's mask when that
                        // currency differs.
                        if (lcDivisa != this._oDocumentoRef._Cabecera._Divisa)
                        {
                            using (Divisa loDivisaOrigen = new Divisa())
                            {
                                loDivisaOrigen._Codigo = lcDivisa;
                                lcMascaraMonedaOrigen = loDivisaOrigen._MascaraPrecioVenta._Mascara_VFP;
                            }
                        }

                        // The currency-side price of the found row is converted from the row's
                        // currency at the row's rate. Production rows carry currency '000' and
                        // rate 1.
                        lnPrecioDivisa = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["preciodiv"]);
                        lnPrecioDivisa = Divisa._Convertir_Importe_Moneda(
                            lnPrecioDivisa,
                            lcDivisa,
                            EW_GLOBAL._Moneda._Codigo,
                            lcMascaraMonedaOrigen,
                            lnCambio);

                        lnGastos = Divisa._Convertir_Importe_Moneda(
                            lnGastos,
                            lcDivisa,
                            EW_GLOBAL._Moneda._Codigo,
                            lcMascaraMonedaOrigen,
                            lnCambio);
                    }
                    else
                    {
                        // Without multi-currency, the row's local-currency price is taken as is.
                        lnPrecioDivisa = Convert.ToDecimal(dtLineaUltimoCoste.Rows[0]["precio"]);
                    }

                    llCoste = true;
                }

                // Either a price was chosen or the caller forced the update. Stock is recalculated
                // even when the cost write is then skipped for a zero price.
                if (llCoste || tlActualizarCoste)
                {
                    // Calculamos stocks afectados
                    this._Recalcular_Stock();

                    // Actualizamos tabla de coste calculado
                    if (this._Precio > decimal.Zero || lnPrecioDivisa > decimal.Zero)
                    {
                        // Box scaling applies only when the document works in boxes and the
                        // article has a non-zero units-per-box value, which also guards the
                        // division below.
                        if (this._oDocumentoRef._llCajas && this._oArticulo._Unicaja != decimal.Zero)
                        {
                            switch (this._oArticulo._Tipo_PVP)
                            {
                                case 2:
                                case 3:
                                    // Missing box counts are derived from units, e.g. 12 units
                                    // with Unicaja 6 give 2 boxes.
                                    if (lnCajas == decimal.Zero)
                                        lnCajas = lnUnidades / this._oArticulo._Unicaja;
                                    if (this._oDocumentoRef._llPeso && lnPeso != decimal.Zero)
                                    {
                                        // With weight in use, e.g. 85.5 / 10 kg * 2 boxes = 17.1.
                                        lnPrecioDivisa = (lnPrecioDivisa / lnPeso) * lnCajas;
                                    }
                                    else
                                    {
                                        // Otherwise by units, e.g. 85.5 / 12 * 2 = 14.25; zero
                                        // units leave the price undivided before it is multiplied
                                        // by boxes.
                                        lnPrecioDivisa = (lnUnidades != decimal.Zero ? lnPrecioDivisa / lnUnidades : lnPrecioDivisa) * lnCajas;
                                    }
                                    break;
                                case 4:
                                    // Price type 4 divides the price by 1000; other types leave it
                                    // unchanged.
                                    lnPrecioDivisa = lnPrecioDivisa / 1000;
                                    break;
                            }
                        }
                        
                        // Additional costs are added after box scaling, so they are not scaled,
                        // and the sum is rounded with the local currency's price mask.
                        lnPrecioDivisa = EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(lnPrecioDivisa + lnGastos);

                        // A variant cost is written only when both size and colour are given. It
                        // goes to the last-costs table for the line's warehouse.
                        if (!string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))
                        {
                            using (Articulo loArticulo = new Articulo(tcArticulo, tcTalla, tcColor))
                            {
                                loArticulo._Actualizar_Coste_TablaUltimosCostes(lnPrecioDivisa, this._Almacen);
                            }
                        }
                        else
                        {
                            // Without a full variant, the cost is written at article level.
                            using (Articulo loArticulo = new Articulo(tcArticulo, "", ""))
                            {
                                // Forcing an update with no earlier document and no price from
                                // the current line keeps the item's existing last cost.
                                if (tlActualizarCoste && !llCoste && dtLineaUltimoCoste.Rows.Count == 0)
                                {
                                    lnPrecioDivisa = loArticulo._UltimoCoste;
                                }

                                // The article-level cost is always written here. The per-warehouse
                                // last-costs table is also written only for articles without sizes
                                // and colours, whose costs are not split by variant.
                                loArticulo._Actualizar_Coste(lnPrecioDivisa, true);
                                if (!loArticulo._Con_TallasyColores)
                                {
                                    loArticulo._Actualizar_Coste_TablaUltimosCostes(lnPrecioDivisa, this._Almacen);
                                }
                            }
                        }
                    }
                }
            }
            
            // Runs on both the success and failure paths of the query.
            FUNCTIONS._DisposeDatatable(ref dtLineaUltimoCoste);

            return;
        }
    }
}
