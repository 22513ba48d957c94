/*
 * Builds a table of component rows for the current line's article from the article's Escandallo
 * rows, scaled by the requested units. It returns early with an empty table when the article has
 * no code or when _Evitar_Desglose_Montaje says so. It produces rows only when the article's
 * desglose field is positive and its tipo_escan is 1 or 3. Each component is loaded as its own
 * Articulo bound to the document's client and obra. Its prices come either from the document's
 * pricing routine (_DonaPreu and EW_PRECIOS) or straight from the Escandallo row, depending on
 * whether the article has a modelo. Components flagged art_canon are left out when the client's
 * country differs from the company's.
 */
using System;
using System.Data;
using brinoria.cliente;
using brinoria.articulo;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using velnetor;
using brinoria.@global;
using brinoria.serie;
using brinoria.sepa;
using brinoria.docsven;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            private DataTable Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
            {
                DataTable dtbltemp = new DataTable();

                // A blank article code returns a table with no columns at all, unlike the later
                // exits, which return the full fifteen-column schema.
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo)) { return dtbltemp; }

                // Stays true unless the article has a non-blank modelo. It chooses between looking
                // up prices per component (true) and copying the pvp from the Escandallo row
                // (false).
                bool lcEsKit_ = true;

                int iNumDesglose = 0;

                string lcPaisEmpresa = string.Empty;
                string lcPaisCliente = string.Empty;

                DataTable dtbFilsEscandallo = new DataTable();

                // Each entry gives a column name, a type, a length and a flag. The string lengths
                // come from the document's settings, so component codes, names, families, sizes
                // and colours fit the document's limits.
                DataTable dtblData = DBfunctions._Crear_DtTable(new object[,] {{"componente","string",_oDocVentaRef._nLongArt,"Y"}
                                                         ,{"precio1","decimal",0,"y"}
                                                         ,{"esunicaja","boolean",0,"y"}
                                                         ,{"uniescan1","decimal",0,"y"}
                                                         ,{"uniescan2","decimal",0,"y"}
                                                         ,{"ndesglose","int",0,"y"}
                                                         ,{"nombre","string",_oDocVentaRef._nLongNomArt,"Y"}
                                                         ,{"familia","string",_oDocVentaRef._nLongFamilia,"Y"}
                                                         ,{"iva","string",2,"Y"}
                                                         ,{"costeart","decimal",0,"y"}
                                                         ,{"precio2","decimal",0,"y"}
                                                         ,{"precio3","decimal",0,"y"}
                                                         ,{"talla","string",_oDocVentaRef._nLongTalla,"Y"}
                                                         ,{"color","string",_oDocVentaRef._nLongColor,"Y"}
                                                         ,{"cajas","decimal",0,"y"} });

                // Returns the empty schema rather than the column-less table, so callers can still
                // read the columns.
                if (_Evitar_Desglose_Montaje()) { return dtblData; }
                // Convert.ToInt16 throws if the desglose field isn't numeric. A value of zero or
                // below leaves the table empty.
                iNumDesglose = Convert.ToInt16(_oArticulo._Campo("desglose"));

                if (!string.IsNullOrWhiteSpace(_oArticulo._Campo("modelo").ToString())) { lcEsKit_ = false; }

                #region _Detall_Kit_
                if (iNumDesglose > 0)
                {
                    // Only escandallo types 1 and 3 are expanded. Any other type returns the empty
                    // schema.
                    if (Convert.ToInt16(_oArticulo._Campo("tipo_escan")) == 1 || Convert.ToInt16(_oArticulo._Campo("tipo_escan")) == 3)
                    {
                        dtbFilsEscandallo = _oArticulo.Escandallo;

                        if (dtbFilsEscandallo.Rows.Count != 0)
                        {

                            lcPaisEmpresa = EW_GLOBAL._Empresa._Pais;
                            lcPaisCliente = _oDocVentaRef._Cabecera._oCliente._Pais;
                            // A client with no country is treated as being in the company's
                            // country, so none of its art_canon components are dropped by the
                            // check below.
                            lcPaisCliente = string.IsNullOrWhiteSpace(lcPaisCliente) ? lcPaisEmpresa : lcPaisCliente;

                            foreach (DataRow dtrowFill in dtbFilsEscandallo.Rows)
                            {

                                DataRow dtrTemp = dtblData.NewRow();

                                // A new Articulo is built for each component so that field
                                // lookups, VAT, cost and price use the document's client and obra.
                                Articulo lcArticuloSetas = new Articulo(_oDocVentaRef._LinkForm, _oDocVentaRef._Cabecera._oCliente, _oDocVentaRef._Cabecera._oObra);

                                lcArticuloSetas._Codigo = dtrowFill["componente"].ToString();
                                lcArticuloSetas._Stock = _oDocVentaRef._StockArt;

                                // Example: company ES, client FR and a component with art_canon
                                // true means the component is skipped and gets no row. With the
                                // same countries, or with art_canon false, it is included.
                                if (lcPaisEmpresa == lcPaisCliente || !Convert.ToBoolean(lcArticuloSetas._Campo("art_canon")))
                                {

                                    dtrTemp["componente"] = lcArticuloSetas._Codigo;
                                    dtrTemp["esunicaja"] = (Convert.ToDecimal(lcArticuloSetas._Campo("unicaja")) != 0);
                                    // Both unit columns hold line units times units per set. For
                                    // example, 3 units of the article with 2 of this component per
                                    // set gives 6.
                                    dtrTemp["uniescan1"] = tnUnidades * Convert.ToDecimal(dtrowFill["unidades"]);
                                    dtrTemp["uniescan2"] = tnUnidades * Convert.ToDecimal(dtrowFill["unidades"]);
                                    // The name differs in case from the column ndesglose.
                                    // DataColumnCollection falls back to a case-insensitive match
                                    // when no exact name exists, so the value lands in ndesglose.
                                    dtrTemp["nDesglose"] = iNumDesglose;
                                    dtrTemp["nombre"] = lcArticuloSetas._Campo("nombre").ToString();
                                    dtrTemp["familia"] = lcArticuloSetas._Campo("familia").ToString();

                                    // Desglose type 4 leaves the VAT code empty. Other types ask
                                    // the component for its code for this client.
                                    dtrTemp["iva"] = (iNumDesglose != 4) ? lcArticuloSetas._Codigo_Iva(_oDocVentaRef._Cabecera._oCliente._Codigo) : string.Empty;
                                    dtrTemp["costeart"] = lcArticuloSetas._Coste();
                                    dtrTemp["cajas"] = 0;

                                    #region Talla / Color
                                    // Size and colour from the Escandallo row are kept only when
                                    // the document works with colours. Otherwise both are blanked,
                                    // and the price lookup below then runs without them.
                                    if (_oDocVentaRef._llColor)
                                    {
                                        dtrTemp["talla"] = dtrowFill["talla"].ToString();
                                        dtrTemp["color"] = dtrowFill["color"].ToString();
                                    }
                                    else
                                    {
                                        dtrTemp["talla"] = string.Empty;
                                        dtrTemp["color"] = string.Empty;
                                    }
                                    #endregion Talla / Color

                                    if (lcEsKit_)
                                    {
                                        DataTable dblTablaLDT = new DataTable();
                                        DataTable oOfertaSetas = new DataTable();

                                        #region _Preus_Articles_

                                        string cCliente = _oDocVentaRef._Cabecera._Cliente;
                                        DateTime dtFecha = _oDocVentaRef._Cabecera._Fecha;
                                        string cObraKit = _oDocVentaRef._Cabecera._Obra;
                                        string cTallaKit = dtrTemp["talla"].ToString();
                                        string cColorKit = dtrTemp["color"].ToString();
                                        string cDivisaKit = _oDocVentaRef._Cabecera._Divisa;

                                        // The box flag depends on the parent article's unicaja,
                                        // not the component's, together with the document's box
                                        // setting.
                                        bool bEsCajaKit = _oDocVentaRef._llCajas && Convert.ToDecimal(_oArticulo._Campo("unicaja")) > 0;

                                        string cTarifaKit = _oDocVentaRef._Cabecera._oCliente._Campo("tarifa");

                                        decimal[] dPreu = new decimal[4];

                                        // _DonaPreu fills dblTablaLDT and oOfertaSetas through
                                        // ref. Its return value picks the branch below, and only
                                        // type 2 fills the price slots.
                                        int iTipoPrecioKit = _oDocVentaRef._DonaPreu(_oDocVentaRef._Cabecera._oCliente, lcArticuloSetas, dtFecha, ref dblTablaLDT, ref oOfertaSetas,
                                                                             tcDivisa: cDivisaKit, tnUnidades: tnUnidades, tcObra: cObraKit, tcTalla: cTallaKit, tcColor: cColorKit, tlEsCaja: bEsCajaKit);

                                        if (iTipoPrecioKit == 2)
                                        {
                                            // A matching offer with at least one row wins. Its pvp
                                            // is rounded with the currency's sale-price mask, its
                                            // discount becomes the first discount, and the second
                                            // discount is zero.
                                            if (EW_PRECIOS._Articulo_Oferta(cCliente, lcArticuloSetas._Codigo, dtFecha, cDivisaKit,
                                                                            tnUnidades, ref oOfertaSetas, cTarifaKit, false,
                                                                            cTallaKit, cColorKit) && oOfertaSetas.Rows.Count > 0)
                                            {
                                                dPreu[0] = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(oOfertaSetas.Rows[0]["pvp"]));
                                                dPreu[1] = Convert.ToDecimal(oOfertaSetas.Rows[0]["descuento"]);
                                                dPreu[2] = 0;
                                            }
                                            else
                                            {
                                                // Without an offer, price and both discounts come
                                                // unrounded from the first row of the price table.
                                                // This reads row 0 with no count check.
                                                dPreu[0] = Convert.ToDecimal(dblTablaLDT.Rows[0]["precio"]);
                                                dPreu[1] = Convert.ToDecimal(dblTablaLDT.Rows[0]["dto1"]);
                                                dPreu[2] = Convert.ToDecimal(dblTablaLDT.Rows[0]["dto2"]);
                                            }

                                            dPreu[3] = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(dblTablaLDT.Rows[0]["precio"]));
                                        }
                                        else
                                        {
                                            // Any price type other than 2 leaves price and both
                                            // discounts at zero, which sends precio1 to the
                                            // fallback handled below.
                                            dPreu[0] = 0;
                                            dPreu[1] = 0;
                                            dPreu[2] = 0;
                                        }

                                        // Components marked not valued in desglose types 1 and 4
                                        // are listed with all three price columns at zero.
                                        if ((Convert.ToBoolean(dtrowFill["valorado"]) == false && (iNumDesglose == 1 ||
                                                                                                   iNumDesglose == 4)))
                                        {

                                            dtrTemp["precio1"] = 0;
                                            dtrTemp["precio2"] = 0;
                                            dtrTemp["precio3"] = 0;

                                        }
                                        else
                                        {
                                            // The looked-up price is used only when the row's
                                            // price is neither manual nor set, meaning pmanual is
                                            // false and pvp is zero. Otherwise the row's own pvp
                                            // wins.
                                            if ((Convert.ToBoolean(dtrowFill["pmanual"]) == false) && Convert.ToDecimal(dtrowFill["pvp"]) == 0)
                                            {
                                                // If slot 0 is zero, this falls back to the raw,
                                                // unrounded list price in dblTablaLDT. When the
                                                // price type is not 2, that table may have no rows,
                                                // and the price is then zero.
                                                dtrTemp["precio1"] = dPreu[0] != 0 ? dPreu[0] : (dblTablaLDT.Rows.Count > 0 ? Convert.ToDecimal(dblTablaLDT.Rows[0]["precio"]) : 0m);
                                            }
                                            else
                                            {
                                                dtrTemp["precio1"] = Convert.ToDecimal(dtrowFill["pvp"]);
                                            }

                                            // art_canon components keep their base price but never
                                            // carry the looked-up discounts.
                                            if (Convert.ToBoolean(lcArticuloSetas._Campo("art_canon")))
                                            {
                                                dtrTemp["precio2"] = 0;
                                                dtrTemp["precio3"] = 0;
                                            }
                                            else
                                            {
                                                dtrTemp["precio2"] = dPreu[1];
                                                dtrTemp["precio3"] = dPreu[2];
                                            }

                                        }
                                        // Both lookup tables are released on every pass, because
                                        // each component gets fresh ones.
                                        FUNCTIONS._DisposeDatatable(ref dblTablaLDT);
                                        FUNCTIONS._DisposeDatatable(ref oOfertaSetas);
                                        #endregion _Preus_Articles_
                                    }
                                    else
                                    {
                                        // For articles with a modelo no lookup is done. The row's
                                        // pvp is used when desglose is above 1 or the component is
                                        // valued. For example, desglose 1 with valorado false
                                        // gives 0. The discount columns are not set here.
                                        dtrTemp["precio1"] = ((iNumDesglose > 1) || (Convert.ToBoolean(dtrowFill["valorado"]) == true)) ? Convert.ToDecimal(dtrowFill["pvp"]) : 0;
                                    }
                                    dtblData.Rows.Add(dtrTemp);
                                    dtrTemp = null;

                                }
                            }
                        }
                    }
                }
                #endregion _Detall_Kit_
                // The Escandallo table read above is released before the built table is returned,
                // including when it had no rows.
                FUNCTIONS._DisposeDatatable(ref dtbFilsEscandallo);
                return dtblData;
            }
        }
    }
}
