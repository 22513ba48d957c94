/*
 * Finds the offers in the gestion ofertas table that apply to an article for a client, and builds
 * the table of offer and gift data that callers receive through the ref parameter tdtRegalo. The
 * overloads that take codes build Cliente and Articulo objects, pass everything to the overload
 * that takes those objects, and dispose the objects afterwards. The shorter object overload adds a
 * tariff price of zero. The main method filters offers by article, date, currency, quantity range
 * and hour. It runs one query for the given quantity, or, when tnMultiTC is nonzero, one query per
 * row of tdtCurGrup in parallel, all feeding one shared table. It then prices each offer, keeps
 * those for the chosen tariff ordered cheapest first, and copies the first one into tdtRegalo.
 */
using System;
using System.Linq;
using System.Data;
using System.Threading.Tasks;

using brinoria.cliente;
using brinoria.articulo;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    internal partial class PreciosZallavia : IPrecios
    {

        /// <summary>
        /// Builds the client and article from their codes and hands them to the _PrecioVenta
        /// overload that takes objects. The using blocks dispose both objects once that call
        /// returns, so the objects are never kept. The result of that call is returned unchanged.
        /// </summary>
        public int _PrecioVenta(string tcCliente, string tcArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodAgrupa = "")
        {
            int r = 0;

            using (Cliente l_Cliente = new Cliente(tcCliente))
            using (Articulo l_Articulo = new Articulo(tcArticulo, "", ""))
            {
                r = this._PrecioVenta(l_Cliente, l_Articulo, tdFecha, ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran, tlEsCaja, tnCajasReales, tdtCurTc, tcCodAgrupa);
            }
            return r;


        }

        /// <summary>
        /// Passes a tariff price of zero. With that value, an offer whose pvp is 0 gets a Preciofin
        /// of 0, whatever its discount.
        /// </summary>
        public bool _Articulo_Oferta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0, DataTable tdtCurGrup = null, DataTable tdtCurTc = null)
        {
            return this._Articulo_Oferta(toCliente, toArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, tcTarifa, tlEsCaja, tcTalla, tcColor, tnMultiTC, tnCajasReales, tdtCurGrup, tdtCurTc, decimal.Zero);
        }
        /// <summary>
        /// Returns true when at least one offer matches and one remains after the tariff filter.
        /// Even when the tariff filter leaves nothing, tdtRegalo is still rebuilt with zeroed
        /// values as long as the query found rows. When no offer row is found at all, tdtRegalo is
        /// left as the caller passed it.
        /// </summary>
        public bool _Articulo_Oferta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0, DataTable tdtCurGrup = null, DataTable tdtCurTc = null, decimal tnTarifa = 0M)
        {
            bool l_Oferta = false, ll_Consulta_Ok = false, lTienePromocionaTallesColores = false, l_RegaloArticulo = false;
            // Global box mode. When it is on, quantities can also be matched as box counts derived
            // from the article's units per box.
            bool ll_Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            DataTable ldt_CurOferta = new DataTable(), ldt_CurArticu = new DataTable(), ldt_CurOfertaFilter = new DataTable();
            decimal ln_UniCajas = 0.0M, ln_Cajas2 = 0.0M;
            decimal ln_Cajas = 0.0M, ln_Unidades = 0.0M;
            string lc_ArtRegalo = "", lc_Art_Fam_Regalo = "", lc_Select, lcUpdate;
            DataRow[] ldaRow;
            DataColumn ldc_Precio;
            DataRow dr;

            // Configured field widths. They are used to pad blank talla and color values and to
            // size the string columns of tdtRegalo.
            int lnLen_Talla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            int lnLen_Color = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);

            int lnLen_NombreArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
            int lnLen_Codigo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            // Current clock time as "HH:mm". The offer hour window is checked against this value,
            // not against tdFecha. Zero padding keeps the string comparison in the query in time
            // order.
            String lc_HoraOferta = DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00");

            ldt_CurOferta.Reset();
            // Clients without the offer flag never get offers, and tdtRegalo is left untouched for
            // them.
            if (!toCliente._Oferta)
            {
                return false;
            }
            // Tariff fallback chain: the tariff passed in, then the client's sale tariff, then the
            // global default tariff.
            if (string.IsNullOrWhiteSpace(tcTarifa))
            {
                tcTarifa = toCliente._TarifaVenta;
            }
            if (string.IsNullOrWhiteSpace(tcTarifa))
            {
                tcTarifa = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
            }

            if (ll_Cajas)
            {

                // Box count derived from units. For example, 24 units with 6 units per box gives 4
                // boxes. With 0 units per box the unit count is used as the box count, so the
                // division never runs on zero.
                ln_UniCajas = toArticulo._Unicaja;
                if (ln_UniCajas != 0)
                {
                    ln_Cajas = tnUnidades / ln_UniCajas;
                }
                else
                {
                    ln_Cajas = tnUnidades;
                }

            }


            // The code is trimmed and padded to the configured article-code width before it is
            // compared with the articulo column.
            String ls_cod_art = toArticulo._Codigo.Trim().PadRight(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));

            Int32 lnMultiTC = tnMultiTC;
            if (lnMultiTC != 0)
            {
                ldt_CurOferta.Reset();
                // The "where 1=2" query returns no rows but gives ldt_CurOferta the ofertas
                // columns. Without those columns, the rows that ImportRow copies in from the
                // workers would have no matching columns to fill.
                ll_Consulta_Ok = DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "ofertas") + " where 1=2", ref ldt_CurOferta, 0, false);

                // One query runs per row of tdtCurGrup, using that row's "unidades" value.
                // tdtCurGrup must be non-null and have that column whenever tnMultiTC is nonzero.
                // The workers share ll_Cajas, ln_UniCajas, ls_cod_art and lc_HoraOferta, which are
                // only read here.
                Parallel.ForEach(tdtCurGrup.AsEnumerable(), new Action<DataRow>(r =>
                {
                    decimal ldnUnidades = Convert.ToDecimal(r["unidades"]);
                    decimal lnCajas2 = 0.0M;
                    string lcSql;
                    lcSql = "";
                    string lcSql_modif = "";

                    DataTable ldtCurOferta = new DataTable();

                    if (ll_Cajas)
                    {
                        // The box count for this row. It stays 0 when box mode is off, and equals
                        // the row's units when the article has no units per box.
                        lnCajas2 = ln_UniCajas != 0 ? ldnUnidades / ln_UniCajas : ldnUnidades;
                    }
                    // Base filter: exact article, an offer date range that includes tdFecha, and
                    // the requested currency or an offer with a blank currency.
                    lcSql = "select * from " + DB.SQLDatabase("gestion", "ofertas") + " where articulo=" + DB.SQLString(ls_cod_art) + " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='') ";
                    // The quantity range is tested in boxes for offers whose "unidades" flag is
                    // false, and in units otherwise. Each range works the same way. desde set and
                    // hasta 0 means quantity ≥ desde. desde 0 and hasta set means quantity ≤
                    // hasta. Both set means an inclusive between. Both 0 always matches. For
                    // example, desde 10 and hasta 0 matches 12 but not 8.
                    if (ll_Cajas && ln_UniCajas != 0)
                    {
                        lcSql += " and "
                            + DB.SQLIif("unidades=" + DB.SQLFalse(),
                            DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?ln_Cajas2", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?ln_Cajas2", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("(desde<=?ln_Cajas2 and hasta>=?ln_Cajas2) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse()))),
                            DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("(desde<=?lnUnidades and hasta>=?lnUnidades) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse())))) + "=" + DB.SQLTrue();
                    }
                    else
                    {
                        // Without box mode, or with no units per box, only the unit range applies,
                        // with the same open-ended rules as above.
                        lcSql += " and "
                            + DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?lnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("(desde<=?lnUnidades and hasta>=?lnUnidades) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse()))) + "=" + DB.SQLTrue();
                    }
                    // A blank hora_ini or hora_fin, or one holding "  :  ", leaves that end of the
                    // hour window open.
                    lcSql += " and (hora_ini='' or hora_ini='  :  ' or hora_ini<=" + DB.SQLString(lc_HoraOferta) + ")  " +
                                     "and (hora_fin='' or hora_fin='  :  ' or hora_fin>=" + DB.SQLString(lc_HoraOferta) + ") ";

                    // The "?" markers are plain text placeholders replaced by quoted values.
                    // Keeping lcSql unchanged lets the retry below rebuild the query with other
                    // numbers.
                    lcSql_modif = lcSql.Replace("?ln_Cajas2", DB.SQLString(lnCajas2));
                    lcSql_modif = lcSql_modif.Replace("?lnUnidades", DB.SQLString(ldnUnidades));
                    if (DB.SQLExec(lcSql_modif, ref ldtCurOferta))
                    {
                        if (ll_Cajas && ln_UniCajas != 0)
                        {
                            // Returns give negative quantities. When the negative box count finds
                            // nothing, the query is run again with its absolute value, for example
                            // −3 boxes becomes 3. Only the box count is made positive here; the
                            // unit count keeps its sign. The value is restored afterwards.
                            if (lnCajas2 < 0 && ldtCurOferta.Rows.Count == 0)
                            {
                                decimal old_lnCajas2 = lnCajas2;
                                lnCajas2 = Math.Abs(lnCajas2);

                                lcSql_modif = lcSql.Replace("?ln_Cajas2", DB.SQLString(lnCajas2));
                                lcSql_modif = lcSql_modif.Replace("?lnUnidades", DB.SQLString(ldnUnidades));

                                ldtCurOferta.Reset();
                                DB.SQLExec(lcSql_modif, ref ldtCurOferta);

                                lnCajas2 = old_lnCajas2;
                            }
                        }
                        else if (ldnUnidades < 0 && ldtCurOferta.Rows.Count == 0)
                        {
                            decimal old_ldnUnidades = ldnUnidades;
                            ldnUnidades = Math.Abs(ldnUnidades);

                            lcSql_modif = lcSql.Replace("?ln_Cajas2", DB.SQLString(lnCajas2));
                            lcSql_modif = lcSql_modif.Replace("?lnUnidades", DB.SQLString(ldnUnidades));

                            ldtCurOferta.Reset();
                            ll_Consulta_Ok = DB.SQLExec(lcSql_modif, ref ldtCurOferta);

                            ldnUnidades = old_ldnUnidades;
                        }
                    }
                    if (ldtCurOferta.Rows.Count > 0)
                    {
                        // DataTable is not safe for concurrent writes, so the shared table is
                        // locked while each worker imports its rows. Rows arrive in thread order,
                        // and the later Preciofin sort fixes their order apart from ties.
                        lock (ldt_CurOferta)
                        {
                            foreach (DataRow drRow in ldtCurOferta.Rows)
                            {
                                ldt_CurOferta.ImportRow(drRow);
                            }
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ldtCurOferta);
                }));
            }
            else
            {
                // Single query for the given quantity. It uses the same base filter as the
                // parallel branch.
                lc_Select = "select * from " + DB.SQLDatabase("gestion", "ofertas") + " where articulo=" + DB.SQLString(ls_cod_art) + " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='') ";
                // With the global color option, the offer must match the exact talla and color.
                // The fallback further down retries with blank values.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    lc_Select += " and talla=?tcTalla and color=?tcColor ";
                }
                if (ll_Cajas && ln_UniCajas != 0)
                {
                    // A nonzero real box count that differs from the computed one replaces it. For
                    // example, 25 units with 6 per box gives about 4.17 boxes, and tnCajasReales 4
                    // turns that into 4.
                    ln_Cajas = tnCajasReales != 0 && tnCajasReales != ln_Cajas ? tnCajasReales : ln_Cajas;
                    // Here the box range applies to offers whose cajas flag is true, and the unit
                    // range applies to the rest. The open-ended range rules are the same as in the
                    // parallel branch.
                    lc_Select += " and "
                        + DB.SQLIif("cajas=" + DB.SQLTrue(),
                        DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?ln_Cajas", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?ln_Cajas", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("(desde<=?ln_Cajas and hasta>=?ln_Cajas) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse()))),
                        DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?tnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?tnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("(desde<=?tnUnidades and hasta>=?tnUnidades) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse())))) + "=" + DB.SQLTrue();
                }
                else
                {
                    lc_Select += " and "
                        + DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=?tnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=?tnUnidades", DB.SQLTrue(), DB.SQLFalse()),
                        DB.SQLIif("(desde<=?tnUnidades and hasta>=?tnUnidades) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse()))) + "=" + DB.SQLTrue();
                }


                lc_Select += "  and (hora_ini='' or hora_ini='  :  ' or hora_ini<=" + DB.SQLString(lc_HoraOferta) + ")  " +
                                 "and (hora_fin='' or hora_fin='  :  ' or hora_fin>=" + DB.SQLString(lc_HoraOferta) + ") ";


                ldt_CurOferta.Reset();
                // The placeholders are substituted into a copy, so lc_Select stays reusable for
                // the retries and the blank talla and color fallback. The ?tcTalla and ?tcColor
                // markers exist only when the color option added them.
                lcUpdate = lc_Select.Replace("?ln_Cajas", DB.SQLString(ln_Cajas));
                lcUpdate = lcUpdate.Replace("?tnUnidades", DB.SQLString(tnUnidades));
                lcUpdate = lcUpdate.Replace("?tcTalla", DB.SQLString(tcTalla));
                lcUpdate = lcUpdate.Replace("?tcColor", DB.SQLString(tcColor));
                lcUpdate += " order by regalo desc ";
                ll_Consulta_Ok = DB.SQLExec(lcUpdate, ref ldt_CurOferta, 0, false);

                if (ll_Consulta_Ok)
                {
                    if (ll_Cajas && ln_UniCajas != 0)
                    {
                        // A negative box count with no match is retried with both boxes and units
                        // made positive. Both values are restored afterwards so later steps see
                        // the original signs.
                        if (ln_Cajas < 0 && ldt_CurOferta.Rows.Count == 0)
                        {
                            ln_Cajas2 = ln_Cajas;
                            ln_Cajas = Math.Abs(ln_Cajas);
                            decimal ln_Unidades2 = tnUnidades;
                            tnUnidades = Math.Abs(tnUnidades);

                            lcUpdate = lc_Select.Replace("?ln_Cajas", DB.SQLString(ln_Cajas));
                            lcUpdate = lcUpdate.Replace("?tnUnidades", DB.SQLString(tnUnidades));
                            lcUpdate = lcUpdate.Replace("?tcTalla", DB.SQLString(tcTalla));
                            lcUpdate = lcUpdate.Replace("?tcColor", DB.SQLString(tcColor));

                            ldt_CurOferta.Reset();
                            ll_Consulta_Ok = DB.SQLExec(lcUpdate, ref ldt_CurOferta, 0, false);
                            ln_Cajas = ln_Cajas2;
                            tnUnidades = ln_Unidades2;
                        }

                        // When no real box count was given and units are nonzero, unit offers win:
                        // if any row has cajas false, every box offer is deleted. Otherwise, box
                        // offers win over unit offers whenever any exist. AcceptChanges removes
                        // the rows marked deleted so later counts and Select calls see only the
                        // kept rows.
                        if (tnCajasReales == 0 && tnUnidades != 0)
                        {

                            ldaRow = ldt_CurOferta.Select("cajas=false");
                            if (ldaRow.Length > 0)
                            {
                                foreach (DataRow dr2 in ldt_CurOferta.Rows)
                                {
                                    if (Convert.ToBoolean(dr2["cajas"]))
                                    {
                                        dr2.Delete();
                                    }

                                }
                                ldt_CurOferta.AcceptChanges();
                            }
                        }
                        else
                        {
                            ldaRow = ldt_CurOferta.Select("cajas=true");
                            if (ldaRow.Length > 0)
                            {
                                foreach (DataRow dr2 in ldt_CurOferta.Rows)
                                {
                                    if (!(Convert.ToBoolean(dr2["cajas"])))
                                    {
                                        dr2.Delete();
                                    }

                                }
                                ldt_CurOferta.AcceptChanges();
                            }

                        }


                    }
                    else if (tnUnidades < 0 && ldt_CurOferta.Rows.Count == 0)
                    {
                        ln_Cajas2 = ln_Cajas;
                        ln_Cajas = Math.Abs(ln_Cajas);
                        decimal ln_Unidades2 = tnUnidades;
                        tnUnidades = Math.Abs(tnUnidades);

                        lcUpdate = lc_Select.Replace("?ln_Cajas", DB.SQLString(ln_Cajas));
                        lcUpdate = lcUpdate.Replace("?tnUnidades", DB.SQLString(tnUnidades));
                        lcUpdate = lcUpdate.Replace("?tcTalla", DB.SQLString(tcTalla));
                        lcUpdate = lcUpdate.Replace("?tcColor", DB.SQLString(tcColor));

                        ldt_CurOferta.Reset();
                        ll_Consulta_Ok = DB.SQLExec(lcUpdate, ref ldt_CurOferta, 0, false);
                        tnUnidades = ln_Unidades2;
                        ln_Cajas = ln_Cajas2;
                    }
                }


                //Si no se encuentra ningún dato, lo busco cambiando la talla y el color por unos en blanco.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    // This fallback runs only when both talla and color were given. Blanks padded
                    // to the configured widths stand in for them.
                    if (ldt_CurOferta.Rows.Count == 0 && !string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))
                    {
                        lcUpdate = lc_Select.Replace("?ln_Cajas", DB.SQLString(ln_Cajas));
                        lcUpdate = lcUpdate.Replace("?tnUnidades", DB.SQLString(tnUnidades));
                        lcUpdate = lcUpdate.Replace("?tcTalla", DB.SQLString(new string(' ', lnLen_Talla)));
                        lcUpdate = lcUpdate.Replace("?tcColor", DB.SQLString(new string(' ', lnLen_Color)));

                        ldt_CurOferta.Reset();
                        ll_Consulta_Ok = DB.SQLExec(lcUpdate, ref ldt_CurOferta, 0, false);
                    }
                }
            }
            if (ldt_CurOferta.Rows.Count > 0)
            {
                l_Oferta = true;

                // Preciofin is the offer price, or tnTarifa when pvp is 0, less the percentage
                // discount. For example, pvp 0, tariff 20 and descuento 10 give 20 × 0.9 = 18.
                // ToString follows the current culture, so a comma separator is turned into the
                // dot that the column expression needs.
                ldc_Precio = new DataColumn("Preciofin", typeof(decimal));
                ldc_Precio.Expression = "( iif(pvp=0," + tnTarifa.ToString().Trim().Replace(",", ".") + ", pvp) * (1-(descuento/100)))";
                ldc_Precio.Caption = "Preciofin";
                ldc_Precio.AllowDBNull = true;
                ldc_Precio.Unique = false;
                ldc_Precio.DefaultValue = 0M;

                ldt_CurOferta.Columns.Add(ldc_Precio);

                // The rows are sorted by Preciofin ascending and copied into an empty clone of the
                // same schema, so that Rows[0] is the cheapest offer. ldt_CurOfertaFilter gets the
                // same schema for the tariff step.
                ldaRow = ldt_CurOferta.Select("1=1", "preciofin");

                ldt_CurOferta = ldt_CurOferta.Clone();
                ldt_CurOfertaFilter = ldt_CurOferta.Clone();

                foreach (DataRow drow in ldaRow)
                {
                    ldt_CurOferta.ImportRow(drow);
                }

                // Offers for the chosen tariff are preferred. Only when there are none are offers
                // with tarifa "  " used. Either set is sorted cheapest first, so
                // ldt_CurOfertaFilter.Rows[0] is the offer copied into tdtRegalo.
                ldaRow = ldt_CurOferta.Select("tarifa=" + DB.SQLString(tcTarifa), "preciofin");
                if (ldaRow.Length == 0) ldaRow = ldt_CurOferta.Select("tarifa='  '", "preciofin");
                if (ldaRow.Length > 0)
                {
                    foreach (DataRow drow in ldaRow)
                    {
                        ldt_CurOfertaFilter.ImportRow(drow);
                    }
                }
                // If no offer fits the tariff, the method returns false, but tdtRegalo is still
                // rebuilt below with zero and empty values.
                if (ldt_CurOfertaFilter.Rows.Count == 0) l_Oferta = false;

                if (lnMultiTC != 0)
                {
                    // Column name, type, length and flag for each column of the result table. This
                    // parallel variant adds talla and color so each row can be tied to one
                    // combination.
                    Object[,] loParamsRegalo = new Object[,] {
                            { "descuento", "decimal", 0, "y" },
		                    { "pvp", "decimal", 0, "Y" },
		                    { "desde", "int", 0, "Y" },
		                    { "hasta", "int", 0, "Y" },
		                    { "articulore", "string", lnLen_Codigo, "Y" },
		                    { "regalo", "int", 0, "y" },
		                    { "nombre", "string", lnLen_NombreArticulo, "Y" },
		                    { "tipo_iva", "string", 2, "Y" },
		                    { "aviso", "boolean", 0, "y" },
		                    { "cost_ult1", "decimal", 0, "y" },
                            { "cajas", "boolean", 0, "y" },
                            {"tipo","int",0,"y"},
                            {"tallare","string",lnLen_Talla,"y"},
                            {"colore","string",lnLen_Color,"y"},
                            {"talla","string", lnLen_Talla, "y"},
                            {"color", "string", lnLen_Color, "y"}
                        };

                    // tdtRegalo is replaced by a new table, so the caller's reference now points
                    // to it.
                    tdtRegalo = DBfunctions._Crear_DtTable(loParamsRegalo);

                    // One result row per row of tdtCurTc. tdtCurTc must be non-null and have talla
                    // and color columns here.
                    foreach (DataRow drTc in tdtCurTc.Rows)
                    {
                        lc_Art_Fam_Regalo = "";
                        lTienePromocionaTallesColores = false;

                        // A combination counts as promoted when an offer exists for its exact
                        // talla and color, or failing that for blank talla and color. The matched
                        // rows only set the flag: the values copied always come from the cheapest
                        // filtered offer.
                        ldaRow = ldt_CurOfertaFilter.Select("talla=" + DB.SQLString(drTc["talla"]) + " and color=" + DB.SQLString(drTc["color"]));

                        if (ldaRow.Length > 0)
                        {
                            // The flag is reset for each combination, so only matching
                            // combinations get the cheapest offer.
                            lTienePromocionaTallesColores = true;
                        }
                        else
                        {
                            ldaRow = ldt_CurOfertaFilter.Select("talla='' and color=''");
                        }

                        if (ldaRow.Length > 0)
                        {
                            lTienePromocionaTallesColores = true;
                        }

                        dr = tdtRegalo.NewRow();
                        // An unflagged combination gets zeros and blanks, but still gets a row in
                        // tdtRegalo.
                        dr["descuento"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurOfertaFilter.Rows[0]["descuento"]) : 0.0M;
                        dr["pvp"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurOfertaFilter.Rows[0]["pvp"]) : 0.0M;
                        dr["desde"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["desde"]) : 0;
                        dr["hasta"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["hasta"]) : 0;
                        dr["articulore"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["articulore"].ToString() : "";
                        dr["regalo"] = lTienePromocionaTallesColores && ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["regalo"]) : 0;
                        // A non-blank articulore names a gift article. Its name, tax type, aviso
                        // and last cost are read from the gestion articulo table.
                        if (ldt_CurOfertaFilter.Rows.Count > 0 && !String.IsNullOrWhiteSpace(ldt_CurOfertaFilter.Rows[0]["articulore"].ToString()))
                        {
                            if (lc_ArtRegalo != ldt_CurOfertaFilter.Rows[0]["articulore"].ToString())
                            {
                                ldt_CurArticu.Reset();
                                ll_Consulta_Ok = DB.SQLExec("select nombre, tipo_iva, aviso, cost_ult1, familia " +
                                                        "from " + DB.SQLDatabase("gestion", "articulo") +
                                                        " where codigo=" + DB.SQLString(ldt_CurOfertaFilter.Rows[0]["articulore"]), ref ldt_CurArticu);
                            }
                            l_RegaloArticulo = true;
                        }
                        else
                        {
                            l_RegaloArticulo = false;
                        }

                        // The gift article fields are filled only when a gift article exists and
                        // its lookup returned a row. Otherwise they take empty or zero defaults.
                        dr["nombre"] = l_RegaloArticulo && ldt_CurArticu.Rows.Count > 0 ? ldt_CurArticu.Rows[0]["nombre"].ToString() : "";
                        dr["tipo_iva"] = l_RegaloArticulo && ldt_CurArticu.Rows.Count > 0 ? ldt_CurArticu.Rows[0]["tipo_iva"].ToString() : "";
                        dr["aviso"] = l_RegaloArticulo && ldt_CurArticu.Rows.Count > 0 ? Convert.ToBoolean(ldt_CurArticu.Rows[0]["aviso"]) : false;
                        dr["cost_ult1"] = l_RegaloArticulo && ldt_CurArticu.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurArticu.Rows[0]["cost_ult1"]) : 0.0M;
                        // The cajas flag is true only in box mode, for an offer marked cajas that
                        // has a gift article.
                        dr["cajas"] = l_RegaloArticulo && ldt_CurOfertaFilter.Rows.Count > 0 ? ll_Cajas && Convert.ToBoolean(ldt_CurOfertaFilter.Rows[0]["cajas"]) : false;
                        dr["tipo"] = "1";
                        dr["tallare"] = l_RegaloArticulo && ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["tallare"].ToString() : "";
                        dr["colore"] = l_RegaloArticulo && ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["colore"].ToString() : "";
                        // Talla and color come from the tdtCurTc row, not from the offer, so each
                        // result row identifies its combination.
                        dr["talla"] = drTc["talla"].ToString();
                        dr["color"] = drTc["color"].ToString();
                        tdtRegalo.Rows.Add(dr);
                    }
                }
                else
                {
                    // Same result columns as the parallel variant, but without talla and color,
                    // because only one row is produced.
                    Object[,] loParamsRegalo = new Object[,] {
                            { "descuento", "decimal", 0, "y" },
		                    { "pvp", "decimal", 0, "Y" },
		                    { "desde", "int", 0, "Y" },
		                    { "hasta", "int", 0, "Y" },
		                    { "articulore", "string", lnLen_Codigo, "Y" },
		                    { "regalo", "int", 0, "y" },
		                    { "nombre", "string", lnLen_NombreArticulo, "Y" },
		                    { "tipo_iva", "string", 2, "Y" },
		                    { "aviso", "boolean", 0, "y" },
		                    { "cost_ult1", "decimal", 0, "y" },
                            { "cajas", "boolean", 0, "y" },
                            {"tipo","int",0,"y"},
                            {"tallare","string",lnLen_Talla,"y"},
                            {"colore","string",lnLen_Color,"y"}
                        };


                    tdtRegalo = DBfunctions._Crear_DtTable(loParamsRegalo);

                    dr = tdtRegalo.NewRow();

                    dr["descuento"] = ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurOfertaFilter.Rows[0]["descuento"]) : 0.0M;
                    dr["pvp"] = ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurOfertaFilter.Rows[0]["pvp"]) : 0.0M;
                    // Factor applied to desde and hasta below. Offers with the "unidades" flag get
                    // 10.0. Other offers get the article's units per box in box mode when that is
                    // nonzero, and 10.0 otherwise. For example, desde 2 with 6 units per box
                    // becomes 12.
                    if (ldt_CurOfertaFilter.Rows.Count > 0 && Convert.ToBoolean(ldt_CurOfertaFilter.Rows[0]["unidades"]))
                    {
                        ln_UniCajas = 10.0M;
                    }
                    else
                    {
                        ln_UniCajas = ll_Cajas && ln_UniCajas != 0 ? ln_UniCajas : 10.0M;
                    }
                    // The limits are scaled by the factor chosen above. With no filtered offer
                    // they stay 0.
                    dr["desde"] = ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["desde"]) * ln_UniCajas : 0.0M;
                    dr["hasta"] = ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["hasta"]) * ln_UniCajas : 0.0M;
                    dr["articulore"] = ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["articulore"].ToString() : "";
                    dr["regalo"] = ldt_CurOfertaFilter.Rows.Count > 0 ? Convert.ToInt32(ldt_CurOfertaFilter.Rows[0]["regalo"]) : 0;
                    dr["cajas"] = ldt_CurOfertaFilter.Rows.Count > 0 ? ll_Cajas && Convert.ToBoolean(ldt_CurOfertaFilter.Rows[0]["cajas"]) : false;
                    // The reset clears any earlier article data, so without a filtered offer the
                    // article fields below fall back to empty or zero values.
                    ldt_CurArticu.Reset();

                    if (ldt_CurOfertaFilter.Rows.Count > 0)
                    {
                        // The article lookup runs for any filtered offer, even when its articulore
                        // is blank.
                        ll_Consulta_Ok = DB.SQLExec("select nombre,tipo_iva,aviso,cost_ult1,familia " +
                                                "from " + DB.SQLDatabase("gestion", "articulo") +
                                                " where codigo=" + DB.SQLString(ldt_CurOfertaFilter.Rows[0]["articulore"]), ref ldt_CurArticu);
                    }
                    dr["nombre"] = ldt_CurArticu.Rows.Count > 0 ? ldt_CurArticu.Rows[0]["nombre"].ToString() : "";
                    dr["tipo_iva"] = ldt_CurArticu.Rows.Count > 0 ? ldt_CurArticu.Rows[0]["tipo_iva"].ToString() : "";
                    dr["aviso"] = ldt_CurArticu.Rows.Count > 0 ? Convert.ToBoolean(ldt_CurArticu.Rows[0]["aviso"]) : false;
                    dr["cost_ult1"] = ldt_CurArticu.Rows.Count > 0 ? Convert.ToDecimal(ldt_CurArticu.Rows[0]["cost_ult1"]) : 0.0M;

                    dr["tipo"] = "1";
                    dr["tallare"] = ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["tallare"].ToString() : "";
                    dr["colore"] = ldt_CurOfertaFilter.Rows.Count > 0 ? ldt_CurOfertaFilter.Rows[0]["colore"].ToString() : "";
                    tdtRegalo.Rows.Add(dr);
                }
            }
            // All three working tables are released before returning, in both the single and the
            // parallel case.
            FUNCTIONS._DisposeDatatable(ldt_CurOferta);
            FUNCTIONS._DisposeDatatable(ldt_CurArticu);
            FUNCTIONS._DisposeDatatable(ldt_CurOfertaFilter);
            return l_Oferta;
        }

        /// <summary>
        /// A blank client or article code returns false at once, leaving tdtRegalo untouched.
        /// Otherwise the objects built from the codes are disposed after the call. That call goes
        /// through the overload that uses a tariff price of zero.
        /// </summary>
        public bool _Articulo_Oferta(String tcCliente, String tcArticulo, DateTime tdFecha, String tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0, DataTable tdtCurGrup = null, DataTable tdtCurTc = null)
        {
            Cliente l_Cliente;
            Articulo l_Articulo;
            bool ll_OfertaOk;
            if (!string.IsNullOrWhiteSpace(tcCliente) && !string.IsNullOrWhiteSpace(tcArticulo))
            {
                l_Cliente = new Cliente(tcCliente);
                l_Articulo = new Articulo(tcArticulo, "", "");
            }
            else
            {
                return false;
            }

            using (l_Cliente)
            using (l_Articulo)
            {
                ll_OfertaOk = this._Articulo_Oferta(l_Cliente, l_Articulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, tcTarifa, tlEsCaja, tcTalla, tcColor, tnMultiTC, tnCajasReales, tdtCurGrup, tdtCurTc);
            }
            return ll_OfertaOk;
        }
    }
}
