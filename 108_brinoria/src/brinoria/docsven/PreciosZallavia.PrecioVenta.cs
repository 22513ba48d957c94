/*
 * Works out the sale price, discounts, offer flag, VAT-included flag and currency of one article
 * for one customer. The result goes into tdtResposta as a single row or, in size/colour mode, as
 * one row per row of tdtCurTc. Two tasks first check the article and resolve the tariff in
 * parallel, writing captured locals that are read only after both finish. The tariff's base price,
 * possibly replaced by a size/colour price, seeds the candidate table ldt_CurPreu. With
 * wl_escalado set, the company's ordered pricing rules are tried until one helper reports success
 * and the latest candidates give the answer. Otherwise every applicable rule helper runs
 * concurrently, obra and offer rules follow, and the cheapest candidate wins.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.articulo;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    internal partial class PreciosZallavia : IPrecios
    {
        /// <summary>
        /// Returns 2 when pricing finishes, when the article code is blank, or when a price query
        /// fails; it returns 1 when the article check in taskInicio stops the calculation. Callers
        /// therefore cannot tell a priced article from a failed query by the return value alone and
        /// must also check _cMensajeError or the contents of tdtResposta. tdtResposta is always
        /// replaced by a new table before any other work, and tdtRegalo is filled or reset only by
        /// the offer and gift helpers. Optional arguments default to zero or empty, which switches
        /// off the obra, size/colour and box logic that depends on them.
        /// </summary>
        public int _PrecioVenta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0m, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0m, DataTable tdtCurTc = null, string tcCodAgrupa = "")
        {
            bool ll_MultiTc = false;
            bool ll_TipoPrecat = false;
            bool ll_Lcolor = false;
            bool ll_OfertaCli = false;
            bool ll_IvaIncluido = false;
            bool ll_CliArt = false;
            bool ll_Regalo = false;
            bool ll_Escalado = false;
            // Box-surcharge switch and amount (ln_RecCajas below) come from global settings. They
            // are used only at the very end, when the chosen single-row price may be raised by
            // _AplicarRecargoCajas.
            bool ll_RecargoCaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            decimal ln_Dto1 = 0m;
            decimal ln_Dto2 = 0m;
            decimal ln_Tarifa = 0m;
            decimal ln_PvpCol = 0m;
            decimal ln_Auxi1 = 0m;
            decimal ln_Auxi2 = 0m;
            decimal ln_PreuTotal = 0m;
            decimal ln_RecCajas = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_reccajas"));
            int ln_Rows = 0;
            int ln_I = 0;
            int ln_Actua_colo = 0;
            int ln_Orden = 0;
            string lc_Articulo = "";
            string lc_TarifaObra = "";
            string lc_empresa = "";
            string lc_usuario = "";
            string lc_Familia = "";
            string lc_Marca = "";
            string lc_Subfamilia = "";
            string lc_LinDes = "";
            string lc_MonedaCli = "";
            string lc_Tarifa = "";
            string lc_MonedaTarifa = "";
            string lc_Cliente = "";
            // Company currency, used as the default currency of every response row and as the
            // tariff currency when no tariff code can be resolved.
            string lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            // Field widths for article, size and colour codes; codes are padded to these widths so
            // that the SQL comparisons match the stored fixed-width keys.
            int ln_LenArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            int ln_LenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            int ln_LenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
            // Controls which customer discounts are used anywhere in this method: dto1 only when
            // the value is above 0, dto2 only when it is above 1. For example, a value of 1 with
            // customer discounts 10 and 5 yields dto1 10 and dto2 0.
            int ln_ValBdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));
            lc_empresa = (string)EW_GLOBAL._GetVariable("wc_empresa");
            lc_usuario = (string)EW_GLOBAL._GetVariable("wc_usuario");
            // Working tables for the price lookups and the candidate selection; every return after
            // the empty-article check passes all of them to _DisposeDatatable.
            DataTable ldt_MarcaArti = new DataTable();
            DataTable ldt_TarifaPvp = new DataTable();
            DataTable ldt_TarifaCol = new DataTable();
            DataTable ldt_EmpresaEsc = new DataTable();
            DataTable ldt_Auxi = new DataTable();
            DataTable ldt_Escalado = new DataTable();
            DataTable ldt_Parklos = new DataTable();
            DataTable ldt_CurGrup = new DataTable();
            // Size/colour mode needs the global colour setting and a tdtCurTc that has both
            // columns and rows; only then is the response built with one row per requested
            // size/colour combination.
            ll_MultiTc = (bool)EW_GLOBAL._GetVariable("wl_color") && tdtCurTc != null && tdtCurTc.Columns.Count > 0 && tdtCurTc.Rows.Count > 0;
            // Trimming and padding gives a fixed-width key for the SQL lookups; a blank code stays
            // whitespace after padding, which is what the check further down detects.
            lc_Articulo = toArticulo._Codigo.Trim().PadRight(ln_LenArticulo);
            lc_Cliente = toCliente._Codigo;
            DataColumn lo_Columna;
            // Column layout of ldt_CurPreu, the candidate table. Each rule helper adds rows to it,
            // and each row holds a list price (tarifa), two discounts, the net price (preutotal),
            // an offer flag, a price type (descuen) and an orden value used to group the rows of
            // one rule in size/colour mode.
            object[,] tabla_aux = new object[,] {
                {"dto1","decimal",0,"y"},
                {"dto2","decimal",0,"Y"},
                {"tarifa","decimal",0,"Y"},
                {"preutotal","decimal",0,"Y"},
                {"oferta","boolean",0,"Y"},
                {"descuen","int",0,"y"},
                {"talla","string",ln_LenTalla,"Y"},
                {"color","string",ln_LenColor,"Y"},
                {"orden","int",0,"y"},
                {"dto3_imp","decimal",0,"y"},
                {"canreg","decimal",0,"y"},
                {"artreg","string",ln_LenArticulo,"y"},
                {"cajreg","boolean",0,"y"}
            };
            DataTable ldt_CurPreu = DBfunctions._Crear_DtTable(tabla_aux);
            Task<int> taskInicio;
            Task<int> taskInicio2;
            // Pre-filling one zeroed row per tdtCurTc row lets the later loops write
            // tdtResposta.Rows[ln_I] in the same order as tdtCurTc, and it leaves zero prices for
            // any combination that no rule covers.
            if (ll_MultiTc)
            {
                ln_Rows = tdtCurTc.Rows.Count;
                object[,] datos_aux = new object[,] {
                    {"dto1","decimal",0,"y"},
                    {"dto2","decimal",0,"Y"},
                    {"precio","decimal",0,"Y"},
                    {"oferta","string",1,"Y"},
                    {"tipo_precio","int",0,"y"},
                    {"iva_inc","boolean",0,"Y"},
                    {"moneda","string",3,"Y"},
                    {"talla","string",ln_LenTalla,"Y"},
                    {"color","string",ln_LenColor,"Y"}
                };
                // The ref parameter is reassigned, so the caller's variable ends up pointing at
                // this new table and any table it passed in is no longer referenced by it.
                tdtResposta = DBfunctions._Crear_DtTable(datos_aux);
                ln_I = 0;
                while (ln_I < ln_Rows)
                {
                    DataRow ldr_NewRow = tdtResposta.NewRow();
                    ldr_NewRow["dto1"] = 0m;
                    ldr_NewRow["dto2"] = 0m;
                    ldr_NewRow["precio"] = 0m;
                    ldr_NewRow["oferta"] = "N";
                    ldr_NewRow["tipo_precio"] = 0;
                    ldr_NewRow["iva_inc"] = false;
                    ldr_NewRow["moneda"] = lcMonedaEmpresa;
                    ldr_NewRow["talla"] = "";
                    ldr_NewRow["color"] = "";
                    tdtResposta.Rows.Add(ldr_NewRow);
                    ln_I++;
                }
            }
            else
            {
                // Single-article mode uses the same columns minus size and colour, and always one
                // row.
                object[,] datos_aux = new object[,] {
                    {"dto1","decimal",0,"y"},
                    {"dto2","decimal",0,"Y"},
                    {"precio","decimal",0,"Y"},
                    {"oferta","string",1,"Y"},
                    {"tipo_precio","int",0,"y"},
                    {"iva_inc","boolean",0,"Y"},
                    {"moneda","string",3,"Y"}
                };
                tdtResposta = DBfunctions._Crear_DtTable(datos_aux);
                DataRow ldr_NewRow = tdtResposta.NewRow();
                ldr_NewRow["dto1"] = 0m;
                ldr_NewRow["dto2"] = 0m;
                ldr_NewRow["precio"] = 0m;
                ldr_NewRow["oferta"] = "N";
                ldr_NewRow["tipo_precio"] = 0;
                ldr_NewRow["iva_inc"] = false;
                ldr_NewRow["moneda"] = lcMonedaEmpresa;
                tdtResposta.Rows.Add(ldr_NewRow);
            }
            lc_TarifaObra = "";
            // A blank article code skips every lookup: the response keeps price 0 and only the
            // customer's general discounts, filtered by ln_ValBdtos. Only ldt_CurPreu is disposed
            // on this early return.
            if (string.IsNullOrWhiteSpace(lc_Articulo))
            {
                ldt_MarcaArti.Reset();
                if (ll_MultiTc)
                {
                    ln_I = 0;
                    while (ln_I < ln_Rows)
                    {
                        tdtResposta.Rows[ln_I]["dto1"] = (ln_ValBdtos > 0) ? toCliente._Dto1 : 0m;
                        tdtResposta.Rows[ln_I]["dto2"] = (ln_ValBdtos > 1) ? toCliente._Dto2 : 0m;
                        ln_I++;
                    }
                }
                else
                {
                    tdtResposta.Rows[0]["dto1"] = (ln_ValBdtos > 0) ? toCliente._Dto1 : 0m;
                    tdtResposta.Rows[0]["dto2"] = (ln_ValBdtos > 1) ? toCliente._Dto2 : 0m;
                }
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return 2;
            }
            // Checks the article and copies its grouping keys into captured locals. Returns 1 when
            // name, family, brand, subfamily and VAT type are all blank, or when a deactivated
            // article cannot or may not be reactivated. The locals it writes are read only after
            // Task.WaitAll below.
            taskInicio = new Task<int>(() =>
            {
                if (string.IsNullOrWhiteSpace(toArticulo._Nombre + toArticulo._Familia + toArticulo._Marca + toArticulo._Subfamilia + toArticulo._Tipo_Iva))
                {
                    return 1;
                }
                // A deactivated article is refused for users whose access level to ARTICULO is not
                // 2; users with level 2 are offered to reactivate it, unless
                // _lSinAvisoArticulosBaja suppresses the whole check.
                if (!_lSinAvisoArticulosBaja && toArticulo._Baja)
                {
                    if (EW_GLOBAL._Acceso(lc_empresa, lc_usuario, "ARTICULO") != 2)
                    {
                        _cMensajeError = "El artículo esta dado de baja y el usuario " + lc_usuario + " no tiene acceso a modificarlo.";
                        if (_lMostrarMensajes)
                        {
                            FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                        }
                        return 1;
                    }
                    else
                    {
                        DialogResult ld_Resultat;
                        // With messages switched off, the question is treated as answered OK, so
                        // the article is reactivated silently.
                        if (_lMostrarMensajes == false)
                        {
                            ld_Resultat = DialogResult.OK;
                        }
                        else
                        {
                            ld_Resultat = FUNCTIONS._MessageBox("El artículo " + toArticulo._Nombre.Trim() + " ha sido dado de baja el día " + toArticulo._Fechabaja.ToString() + "\n\n¿ Quiere volverlo a dar de alta ?", "Mensaje de sistema", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, null);
                        }
                        if (ld_Resultat == DialogResult.Cancel)
                        {
                            return 1;
                        }
                        else
                        {
                            // Reactivation clears the baja flag and stamps the modification time
                            // in the article table; if the update fails, pricing stops with result
                            // 1.
                            if (DB.SQLExec("update " + DB.SQLDatabase("gestion", "articulo") + " set baja=" + DB.SQLString(false) + ", modified = " + DB.SQLString(DateTime.Now) + " where codigo=" + DB.SQLString(lc_Articulo)) == false)
                            {
                                _cMensajeError = "No se ha podido dar de alta el artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
                                if (_lMostrarMensajes)
                                {
                                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                                }
                                return 1;
                            }
                        }
                    }
                }
                // These keys feed the family, brand and subfamily rules; a _PreciosDistintos value
                // of 2 later makes size/colour prices override the chosen candidates, and
                // _Con_TallasyColores gates the single size/colour lookup.
                lc_Familia = toArticulo._Familia;
                lc_Marca = toArticulo._Marca;
                lc_Subfamilia = toArticulo._Subfamilia;
                ln_Actua_colo = toArticulo._PreciosDistintos;
                ll_Lcolor = toArticulo._Con_TallasyColores;
                return 0;
            });
            // Loads the customer's discounts, line-discount code, currency and offer flag,
            // resolves the tariff code, and reads that tariff's VAT-included flag and currency. It
            // returns 0 on every path, so only taskInicio can stop the calculation at this point.
            taskInicio2 = new Task<int>(() =>
            {
                DataTable ldt_Reg = new DataTable();
                ln_Dto1 = toCliente._Dto1;
                ln_Dto2 = toCliente._Dto2;
                lc_LinDes = toCliente._LineaDescuento;
                lc_MonedaCli = toCliente._Moneda;
                ll_OfertaCli = toCliente._Oferta;
                lc_Tarifa = "";
                // Articles of type 2 take the tariff named in the company's TARIFACF field before
                // any other source is considered.
                if (!string.IsNullOrWhiteSpace(toArticulo._Codigo) && toArticulo._Tipo == 2)
                {
                    lc_Tarifa = Convert.ToString(DB.SQLValor("empresa", "codigo", EW_GLOBAL._Empresa._Codigo, "TARIFACF"));
                }
                // Tariff precedence when the company tariff is blank: delivery-note tariff, then
                // obra tariff (obra setting on, obra given, obra has a tariff), then the
                // customer's sale tariff, then the global default. Example: no delivery-note
                // tariff, obra setting on and obra tariff T1 gives T1; a blank obra tariff falls
                // through to the customer's tariff, and a blank customer tariff to wc_tarifapret.
                if (string.IsNullOrWhiteSpace(lc_Tarifa))
                {
                    if (!string.IsNullOrWhiteSpace(tcTarifaAlbaran))
                    {
                        lc_Tarifa = tcTarifaAlbaran;
                    }
                    else
                    {
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && !string.IsNullOrWhiteSpace(tcObra))
                        {
                            lc_TarifaObra = (string)DB.SQLValor("obra", "codigo", tcObra, "tarifa", "comunes");
                            if (!string.IsNullOrWhiteSpace(lc_TarifaObra))
                            {
                                lc_Tarifa = lc_TarifaObra;
                            }
                        }
                        // The customer tariff replaces lc_Tarifa only when the obra setting is off
                        // or the obra had no tariff, so a found obra tariff is kept.
                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) || string.IsNullOrWhiteSpace(lc_TarifaObra))
                        {
                            lc_Tarifa = toCliente._TarifaVenta;
                        }
                        if (string.IsNullOrWhiteSpace(lc_Tarifa))
                        {
                            lc_Tarifa = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
                        }
                    }
                }
                // Without any tariff code, prices are taken as VAT-exclusive and in the company
                // currency.
                if (string.IsNullOrWhiteSpace(lc_Tarifa))
                {
                    ll_IvaIncluido = false;
                    lc_MonedaTarifa = lcMonedaEmpresa;
                }
                else
                {
                    // When the tariff row is missing, VAT-included is false and the currency is
                    // three spaces; being whitespace, that currency does not replace tcDivisa
                    // after the tasks finish.
                    ldt_Reg.Reset();
                    DB.SQLExec("select iva_inc,moneda from " + DB.SQLDatabase("gestion", "tarifas") + " where codigo=" + DB.SQLString(lc_Tarifa), ref ldt_Reg);
                    ll_IvaIncluido = ((ldt_Reg.Rows.Count > 0)) ? Convert.ToBoolean(ldt_Reg.Rows[0]["iva_inc"]) : false;
                    lc_MonedaTarifa = ((ldt_Reg.Rows.Count > 0)) ? ldt_Reg.Rows[0]["moneda"].ToString() : new string(' ', 3);
                }
                return 0;
            });
            // Both tasks run concurrently and each writes its own set of captured locals; WaitAll
            // must come before any of those locals or task results are read.
            taskInicio.Start();
            taskInicio2.Start();
            Task.WaitAll(taskInicio, taskInicio2);
            if (taskInicio.Result > 0)
            {
                FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                FUNCTIONS._DisposeDatatable(ldt_Auxi);
                FUNCTIONS._DisposeDatatable(ldt_Escalado);
                FUNCTIONS._DisposeDatatable(ldt_Parklos);
                FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return taskInicio.Result;
            }
            else if (taskInicio2.Result > 0)
            {
                FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                FUNCTIONS._DisposeDatatable(ldt_Auxi);
                FUNCTIONS._DisposeDatatable(ldt_Escalado);
                FUNCTIONS._DisposeDatatable(ldt_Parklos);
                FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return taskInicio2.Result;
            }
            else
            {
                // The tariff currency becomes the currency passed to every rule helper below.
                // tcDivisa is a value parameter, so the caller's own variable is not changed.
                if (!string.IsNullOrWhiteSpace(lc_MonedaTarifa))
                {
                    tcDivisa = lc_MonedaTarifa;
                }
            }
            // Base list price of the article in the resolved tariff, from the PVP column of the
            // first row found; no matching row gives a base price of 0 rather than an error, while
            // a failed query stops pricing with a message.
            ldt_TarifaPvp.Reset();
            if (DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "pvp") + "  where articulo=" + DB.SQLString(lc_Articulo) + " and tarifa=" + DB.SQLString(lc_Tarifa), ref ldt_TarifaPvp) == false)
            {
                _cMensajeError = "No se pueden recuperar los precios del artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
                if (_lMostrarMensajes)
                {
                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                }
                FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                FUNCTIONS._DisposeDatatable(ldt_Auxi);
                FUNCTIONS._DisposeDatatable(ldt_Escalado);
                FUNCTIONS._DisposeDatatable(ldt_Parklos);
                FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return 2;
            }
            ln_Tarifa = ((ldt_TarifaPvp.Rows.Count > 0)) ? Convert.ToDecimal(ldt_TarifaPvp.Rows[0]["PVP"]) : 0m;
            // Single size/colour mode: when the article has sizes and colours and both codes are
            // given, a non-zero size/colour price replaces the base price. Example: base 20 and
            // pvpcol 22 gives 22; pvpcol 0 or no row keeps 20.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && (!string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor)) && ll_Lcolor && ll_MultiTc == false)
            {
                ldt_TarifaCol.Reset();
                if (DB.SQLExec("select pvp from " + DB.SQLDatabase("gestion", "pvpcol") + "  where articulo=" + DB.SQLString(lc_Articulo) + " and tarifa=" + DB.SQLString(lc_Tarifa) + "  and talla=" + DB.SQLString(tcTalla.PadRight(ln_LenTalla)) + "  and color=" + DB.SQLString(tcColor.PadRight(ln_LenColor)), ref ldt_TarifaCol) == false)
                {
                    _cMensajeError = "No se pueden recuperar los precios del artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
                    if (_lMostrarMensajes)
                    {
                        FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    }
                    FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                    FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                    FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                    FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                    FUNCTIONS._DisposeDatatable(ldt_Auxi);
                    FUNCTIONS._DisposeDatatable(ldt_Escalado);
                    FUNCTIONS._DisposeDatatable(ldt_Parklos);
                    FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                    FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                    return 2;
                }
                ln_PvpCol = ((ldt_TarifaCol.Rows.Count > 0)) ? Convert.ToDecimal(ldt_TarifaCol.Rows[0]["pvp"]) : 0m;
                ldt_TarifaCol.Reset();
                if (ln_PvpCol != 0m)
                {
                    ln_Tarifa = ln_PvpCol;
                }
            }
            // Size/colour mode loads every size/colour price of the article in this tariff and
            // left-joins them to the requested combinations. Each combination gets an orden 1
            // candidate priced at its own pvpcol value, or at the base price when it has none or
            // it is 0. Example: base 20, one combination priced 18 and one unpriced gives
            // candidates 18 and 20.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && ll_MultiTc)
            {
                ldt_TarifaCol.Reset();
                if (DB.SQLExec("select pvp,talla,color from " + DB.SQLDatabase("gestion", "pvpcol") + "  where articulo=" + DB.SQLString(lc_Articulo) + " and tarifa=" + DB.SQLString(lc_Tarifa), ref ldt_TarifaCol) == false)
                {
                    _cMensajeError = "No se pueden recuperar los precios del artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
                    if (_lMostrarMensajes)
                    {
                        FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    }
                    FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                    FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                    FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                    FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                    FUNCTIONS._DisposeDatatable(ldt_Auxi);
                    FUNCTIONS._DisposeDatatable(ldt_Escalado);
                    FUNCTIONS._DisposeDatatable(ldt_Parklos);
                    FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                    FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                    return 2;
                }
                (from DataRow a in tdtCurTc.AsEnumerable().AsParallel()
                 join DataRow b in ldt_TarifaCol.AsEnumerable().AsParallel()
                 on new
                 {
                     talla = a.Field<string>("talla"),
                     color = a.Field<string>("color")
                 }
                 equals new
                 {
                     talla = b.Field<string>("talla"),
                     color = b.Field<string>("color")
                 }
                 into conjunto

                 from cur in conjunto.DefaultIfEmpty()
                 select new { orden = 1, talla = a.Field<string>("talla"), color = a.Field<string>("color"), pvp = (cur == null ? 0m : cur.Field<decimal>("pvp")) == 0m ? ln_Tarifa : cur.Field<decimal>("pvp") }).ForAll(r =>
                     {
                         DataRow newRow = null;
                         // ForAll runs on several threads and DataTable is not built for
                         // concurrent writes, so NewRow and Add happen under the lock; the order
                         // of the added rows need not follow tdtCurTc.
                         lock (ldt_CurPreu)
                         {
                             newRow = ldt_CurPreu.NewRow();
                             newRow["orden"] = r.orden;
                             newRow["talla"] = r.talla;
                             newRow["color"] = r.color;
                             newRow["tarifa"] = r.pvp;
                             ldt_CurPreu.Rows.Add(newRow);
                         }
                     });
                // The size/colour prices are kept when _PreciosDistintos is 2 because the final
                // selection joins against them again; otherwise they are cleared here.
                if (ln_Actua_colo != 2)
                {
                    ldt_TarifaCol.Reset();
                }
            }
            // Every orden 1 candidate gets the customer discounts filtered by ln_ValBdtos and a
            // net price of tarifa × (1 − dto1/100) × (1 − dto2/100). Example: 100 with discounts
            // 10 and 5 gives 100 × 0.9 × 0.95 = 85.5.
            if (ll_MultiTc)
            {
                ln_Auxi1 = ((ln_ValBdtos > 0)) ? ln_Dto1 : 0m;
                ln_Auxi2 = ((ln_ValBdtos > 1)) ? ln_Dto2 : 0m;
                // The tarifa value is read outside the lock, while the writes to each row are
                // serialized on ldt_CurPreu.
                System.Threading.Tasks.Parallel.ForEach(ldt_CurPreu.AsEnumerable(), r =>
                {
                    decimal ln_Tar = Convert.ToDecimal(r["tarifa"]);
                    lock (ldt_CurPreu)
                    {
                        r["dto1"] = ln_Auxi1;
                        r["dto2"] = ln_Auxi2;
                        r["oferta"] = false;
                        r["descuen"] = 0;
                        r["preutotal"] = ln_Tar * (1 - (ln_Auxi1 / 100)) * (1 - (ln_Auxi2 / 100));
                    }
                });
            }
            else
            {
                // Single mode gets one general candidate built the same way; its net price uses
                // the stored dto1/dto2, so discounts dropped by ln_ValBdtos do not lower it.
                DataRow ldr_NewRow = ldt_CurPreu.NewRow();
                ldr_NewRow["dto1"] = ((ln_ValBdtos > 0)) ? ln_Dto1 : 0m;
                ldr_NewRow["dto2"] = ((ln_ValBdtos > 1)) ? ln_Dto2 : 0m;
                ldr_NewRow["tarifa"] = ln_Tarifa;
                ln_Auxi1 = Convert.ToDecimal(ldr_NewRow["dto1"]);
                ln_Auxi2 = Convert.ToDecimal(ldr_NewRow["dto2"]);
                ln_PreuTotal = Convert.ToDecimal(ldr_NewRow["tarifa"]);
                ldr_NewRow["preutotal"] = ln_PreuTotal * (1 - (ln_Auxi1 / 100)) * (1 - (ln_Auxi2 / 100));
                ldr_NewRow["oferta"] = false;
                ldr_NewRow["descuen"] = 0;
                ldt_CurPreu.Rows.Add(ldr_NewRow);
            }
            // ldt_CurGrup keeps the first tdtCurTc row for each distinct unidades value, without
            // size and colour, and is passed to the quantity-based helpers. tdtCurTc must
            // therefore have unidades, talla and color columns.
            if (ll_MultiTc)
            {
                ldt_CurGrup = tdtCurTc.Clone();
                foreach (DataRow r in tdtCurTc.Rows)
                {
                    if ((ldt_CurGrup.Select("unidades=" + DB.SQLString(r["unidades"])).Length == 0))
                    {
                        ldt_CurGrup.ImportRow(r);
                    }
                }
                ldt_CurGrup.Columns.Remove("talla");
                ldt_CurGrup.Columns.Remove("color");
            }
            // Escalation mode walks the company's rule codes in their configured order and stops
            // at the first helper that returns true. ll_CliArt records whether the last rule tried
            // was a customer-level rule, which decides the gift lookup afterwards.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escalado")))
            {
                ll_Escalado = false;
                ldt_EmpresaEsc.Reset();
                DB.SQLExec("select codigo from " + DB.SQLDatabase("comunes", "escalado") + "  where empresa=" + DB.SQLString(lc_empresa) + " order by orden", ref ldt_EmpresaEsc);
                foreach (DataRow ldr_TipoDesc in ldt_EmpresaEsc.Rows)
                {
                    // Codes are compared trimmed and upper-cased; an unknown code calls nothing
                    // and leaves ll_Escalado false, so the loop moves to the next code.
                    switch (ldr_TipoDesc["codigo"].ToString().Trim().ToUpper())
                    {
                        case "CLI_OBRA":
                            {
                                ll_CliArt = false;
                                // The integer before the tables is passed to the helper as 2 to 15
                                // by position in this switch in size/colour mode and as 0
                                // otherwise; in size/colour mode the final step selects rows by
                                // the orden of the last candidate.
                                ll_Escalado = _Tarifa_Cliente_Obra(tcObra, ln_Tarifa, ((ll_MultiTc) ? 2 : 0), ldt_CurPreu, tdtCurTc);
                                break;
                            }

                        case "CLI_ARTI":
                            {
                                ll_CliArt = true;
                                ll_Escalado = _Tarifa_Cliente_Articulo(lc_Cliente, lc_Articulo, tcDivisa, ln_Tarifa, tcTalla, tcColor, tnUnidades, tdFecha, ((ll_MultiTc) ? 3 : 0), ref ldt_CurPreu, tdtCurTc);
                                break;
                            }

                        case "CLI_MARC":
                            {
                                ll_CliArt = true;
                                ll_Escalado = _Tarifa_Cliente_Marca(lc_Cliente, lc_Marca, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, lc_Familia, ((ll_MultiTc) ? 4 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "CLI_SUBF":
                            {
                                ll_CliArt = true;
                                ll_Escalado = _Tarifa_Cliente_Subfamilia(lc_Cliente, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 5 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "CLI_FAMI":
                            {
                                ll_CliArt = true;
                                ll_Escalado = _Tarifa_Cliente_Familia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 6 : 0), ref ldt_CurPreu, tdtCurTc);
                                break;
                            }

                        // This rule is skipped entirely while wl_arrelfam is off, and ll_CliArt
                        // keeps the value set by the previous rule.
                        case "CLI_ARRF":
                            {
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_arrelfam")) == false)
                                {
                                    break;
                                }
                                ll_CliArt = true;
                                ll_Escalado = _Tarifa_Cliente_ArrFamilia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 7 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }
                        // The four line-discount rules need a line-discount code on the customer;
                        // they share _Lin_Desc_Escalado and differ only in the variant number 1 to
                        // 4 and in the orden argument.
                        case "L_D_ARTI":
                            {
                                ll_CliArt = false;
                                if (string.IsNullOrWhiteSpace(lc_LinDes))
                                {
                                    break;
                                }
                                ll_Escalado = _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 1, ((ll_MultiTc) ? 8 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "L_D_SUBF":
                            {
                                ll_CliArt = false;
                                if (string.IsNullOrWhiteSpace(lc_LinDes))
                                {
                                    break;
                                }
                                ll_Escalado = _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 2, ((ll_MultiTc) ? 9 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "L_D_FAMI":
                            {
                                ll_CliArt = false;
                                if (string.IsNullOrWhiteSpace(lc_LinDes))
                                {
                                    break;
                                }
                                ll_Escalado = _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 3, ((ll_MultiTc) ? 10 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "L_D_MARC":
                            {
                                ll_CliArt = false;
                                if (string.IsNullOrWhiteSpace(lc_LinDes))
                                {
                                    break;
                                }
                                ll_Escalado = _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 4, ((ll_MultiTc) ? 11 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        // No helper runs here: the rule succeeds when an applicable customer
                        // discount is non-zero, so the general candidate built earlier remains the
                        // last row. Example: ln_ValBdtos 1, dto1 0, dto2 5 gives false, because
                        // dto2 is not applicable.
                        case "CLI_GRAL":
                            {
                                ll_CliArt = false;
                                ll_Escalado = (((ln_ValBdtos > 0)) ? ln_Dto1 != 0m : false) || (((ln_ValBdtos > 1)) ? ln_Dto2 != 0m : false);
                                break;
                            }

                        // Only customers flagged for offers get this rule. On success each gift
                        // row becomes a candidate with its descuento as dto1 and its pvp, or the
                        // base price when pvp is 0, as tarifa. Example: pvp 0, base 50, descuento
                        // 20 gives tarifa 50 and net 40. In size/colour mode tdtRegalo is read by
                        // index up to ln_Rows, so it needs at least that many rows.
                        case "ART_OFER":
                            {
                                ll_CliArt = false;
                                if (!ll_OfertaCli)
                                {
                                    break;
                                }
                                ll_Escalado = _Articulo_Oferta(toCliente, toArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, lc_Tarifa, tlEsCaja, tcTalla, tcColor, ((ll_MultiTc) ? 12 : 0), tnCajasReales, ldt_CurGrup, tdtCurTc);
                                if (ll_Escalado)
                                {
                                    if (ll_MultiTc)
                                    {
                                        ln_I = 0;
                                        while (ln_I < ln_Rows)
                                        {
                                            DataRow ldr_NewRow = ldt_CurPreu.NewRow();
                                            ldr_NewRow["orden"] = 12;
                                            ldr_NewRow["talla"] = Convert.ToString(tdtRegalo.Rows[ln_I]["talla"]);
                                            ldr_NewRow["color"] = Convert.ToString(tdtRegalo.Rows[ln_I]["color"]);
                                            ldr_NewRow["dto1"] = Convert.ToDecimal(tdtRegalo.Rows[ln_I]["descuento"]);
                                            ldr_NewRow["dto2"] = 0m;
                                            ldr_NewRow["tarifa"] = ((Convert.ToDecimal(tdtRegalo.Rows[ln_I]["pvp"]) == 0m)) ? ln_Tarifa : Convert.ToDecimal(tdtRegalo.Rows[ln_I]["pvp"]);
                                            ln_Auxi1 = Convert.ToDecimal(ldr_NewRow["tarifa"]);
                                            ln_Auxi2 = Convert.ToDecimal(ldr_NewRow["dto1"]);
                                            ldr_NewRow["preutotal"] = ln_Auxi1 * (1 - (ln_Auxi2 / 100));
                                            ldr_NewRow["oferta"] = true;
                                            ldt_CurPreu.Rows.Add(ldr_NewRow);
                                            ln_I++;
                                        }
                                    }
                                    else
                                    {
                                        DataRow ldr_NewRow = ldt_CurPreu.NewRow();
                                        ldr_NewRow["dto1"] = Convert.ToDecimal(tdtRegalo.Rows[0]["descuento"]);
                                        ldr_NewRow["dto2"] = 0m;
                                        ldr_NewRow["tarifa"] = ((Convert.ToDecimal(tdtRegalo.Rows[0]["pvp"]) == 0m)) ? ln_Tarifa : Convert.ToDecimal(tdtRegalo.Rows[0]["pvp"]);
                                        ln_Auxi1 = Convert.ToDecimal(ldr_NewRow["tarifa"]);
                                        ln_Auxi2 = Convert.ToDecimal(ldr_NewRow["dto1"]);
                                        ldr_NewRow["preutotal"] = ln_Auxi1 * (1 - (ln_Auxi2 / 100));
                                        ldr_NewRow["oferta"] = true;
                                        ldt_CurPreu.Rows.Add(ldr_NewRow);
                                    }
                                }
                                else if (tdtRegalo != null)
                                {
                                    tdtRegalo.Reset();
                                }
                                break;
                            }

                        case "DTO_SUBF":
                            {
                                ll_CliArt = false;
                                ll_Escalado = _Descuento_Subfamilia(lc_Subfamilia, tdFecha, tnUnidades, ln_Tarifa, ((ll_MultiTc) ? 13 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "DTO_FAMI":
                            {
                                ll_CliArt = false;
                                ll_Escalado = _Descuento_Familia(lc_Familia, tdFecha, tnUnidades, ln_Tarifa, ((ll_MultiTc) ? 14 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                                break;
                            }

                        case "TAR_MARC":
                            {
                                ll_CliArt = false;
                                ll_Escalado = _Tarifa_Marca(lc_Articulo, ln_Tarifa, ((ll_MultiTc) ? 15 : 0), ldt_CurPreu, tdtCurTc);
                                break;
                            }
                    }
                    // The first successful rule ends the walk, so rules later in the company order
                    // are never evaluated.
                    if (ll_Escalado)
                    {
                        break;
                    }
                }
                ldt_EmpresaEsc.Reset();
                // Gifts are looked up only when the last rule tried was customer-level; without a
                // gift, tdtRegalo is reset.
                if (ll_CliArt)
                {
                    ll_Regalo = _Regalo_Cliente_Escalado(lc_Cliente, lc_Articulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, lc_Tarifa, tlEsCaja);
                    if (!ll_Regalo && tdtRegalo != null)
                    {
                        tdtRegalo.Reset();
                    }
                }
                // Escalation takes its answer from the last candidate added, not from the cheapest
                // one. In size/colour mode all candidates sharing the orden of the last row are
                // used; in single mode only that last row.
                if (ldt_CurPreu.Rows.Count > 0)
                {
                    if (ll_MultiTc)
                    {
                        ln_I = 0;
                        ln_Orden = Convert.ToInt32(ldt_CurPreu.Rows[ldt_CurPreu.Rows.Count - 1]["orden"]);
                        // With _PreciosDistintos 2, the candidates are inner-joined to the
                        // size/colour prices: a non-zero pvpcol replaces tarifa and the net price
                        // is recomputed, while candidates without a size/colour price row are
                        // dropped.
                        if (ln_Actua_colo == 2)
                        {
                            ldt_Auxi = ldt_CurPreu.Clone();
                            var lq_TarifaColor = from DataRow a in ldt_CurPreu.AsEnumerable().AsParallel()
                                                 join DataRow b in ldt_TarifaCol.AsEnumerable().AsParallel()
                                                 on new
                                                 {
                                                     talla = a.Field<string>("talla"),
                                                     color = a.Field<string>("color")
                                                 }
                                                 equals new
                                                 {
                                                     talla = b.Field<string>("talla"),
                                                     color = b.Field<string>("color")
                                                 }
                                                 select new
                                                 {
                                                     dto1 = a.Field<decimal>("dto1"),
                                                     dto2 = a.Field<decimal>("dto2"),
                                                     tarifa = b.Field<decimal>("pvp") == 0 ? a["tarifa"] : b["pvp"],
                                                     preutotal = a.Field<decimal>("preutotal"),
                                                     oferta = a.Field<bool>("oferta"),
                                                     descuen = a.Field<int>("descuen"),
                                                     talla = a.Field<string>("talla"),
                                                     color = a.Field<string>("color"),
                                                     orden = a.Field<int>("orden"),
                                                     dto3_imp = a.Field<decimal>("dto3_imp"),
                                                     canreg = a.Field<decimal>("canreg"),
                                                     artreg = a.Field<string>("artreg"),
                                                     cajreg = a.Field<bool>("cajreg")
                                                 };
                            lq_TarifaColor.ForAll(r =>
                                {
                                    DataRow newRow = null;
                                    lock (ldt_Auxi)
                                    {
                                        newRow = ldt_Auxi.NewRow();
                                        newRow["dto1"] = r.dto1;
                                        newRow["dto2"] = r.dto2;
                                        newRow["tarifa"] = r.tarifa;
                                        decimal tarifa = Convert.ToDecimal(r.tarifa);
                                        decimal dto1 = Convert.ToDecimal(r.dto1);
                                        decimal dto2 = Convert.ToDecimal(r.dto2);
                                        newRow["preutotal"] = tarifa * (1 - (dto1 / 100)) * (1 - (dto2 / 100));
                                        newRow["oferta"] = r.oferta;
                                        newRow["descuen"] = r.descuen;
                                        newRow["talla"] = r.talla;
                                        newRow["color"] = r.color;
                                        newRow["orden"] = r.orden;
                                        newRow["dto3_imp"] = r.dto3_imp;
                                        newRow["canreg"] = r.canreg;
                                        newRow["artreg"] = r.artreg;
                                        newRow["cajreg"] = r.cajreg;
                                        ldt_Auxi.Rows.Add(newRow);
                                    }
                                });
                        }
                        // ldt_Auxi is filled in the branch above. Otherwise it is a copy of
                        // ldt_CurPreu.
                        if (ln_Actua_colo != 2)
                        {
                            ldt_Auxi = ldt_CurPreu.Copy();
                        }
                        // The rows of the winning orden are copied into ldt_CurGrup, which no
                        // longer holds the per-unidades grouping from before.
                        DataRow[] ldr_TotalColor = ldt_Auxi.Select("orden=" + ln_Orden.ToString().Trim());
                        ldt_CurGrup = ldt_CurPreu.Clone();
                        foreach (DataRow row in ldr_TotalColor)
                            ldt_CurGrup.ImportRow(row);
                        ln_I = 0;
                        // For each requested combination, a match in the winning group fills the
                        // response from ldt_CurGrup.Rows[0], the group's first row, whichever
                        // combination matched; combinations without a match keep zeros and an
                        // empty currency.
                        foreach (DataRow ldr_ColorMulti in tdtCurTc.Rows)
                        {
                            ll_TipoPrecat = ldt_CurGrup.Select("talla=" + DB.SQLString(ldr_ColorMulti["talla"]) + " and color=" + DB.SQLString(ldr_ColorMulti["color"])).Length > 0;
                            tdtResposta.Rows[ln_I]["dto1"] = ((ll_TipoPrecat)) ? Convert.ToDecimal(ldt_CurGrup.Rows[0]["dto1"]) : 0m;
                            tdtResposta.Rows[ln_I]["dto2"] = ((ll_TipoPrecat)) ? Convert.ToDecimal(ldt_CurGrup.Rows[0]["dto2"]) : 0m;
                            tdtResposta.Rows[ln_I]["precio"] = ((ll_TipoPrecat)) ? Convert.ToDecimal(ldt_CurGrup.Rows[0]["tarifa"]) : 0m;
                            // The offer flag is S when the combination matched and a gift was
                            // found, or when the group's first row is flagged as an offer, even
                            // for a combination with no match.
                            tdtResposta.Rows[ln_I]["oferta"] = (ll_TipoPrecat == true & ll_Regalo) ? "S" : ldt_CurGrup.Rows.Count > 0 && Convert.ToBoolean(ldt_CurGrup.Rows[0]["oferta"]) ? "S" : "N";
                            tdtResposta.Rows[ln_I]["tipo_precio"] = ((ll_TipoPrecat)) ? Convert.ToInt32(ldt_CurGrup.Rows[0]["descuen"]) : 0;
                            tdtResposta.Rows[ln_I]["iva_inc"] = ((ll_TipoPrecat)) ? ll_IvaIncluido : false;
                            tdtResposta.Rows[ln_I]["moneda"] = ((ll_TipoPrecat)) ? lc_MonedaTarifa : "";
                            tdtResposta.Rows[ln_I]["talla"] = ldr_ColorMulti["talla"];
                            tdtResposta.Rows[ln_I]["color"] = ldr_ColorMulti["color"];
                            ln_I++;
                        }
                        ldt_TarifaCol.Reset();
                    }
                    else
                    {
                        // ldt_CurPreu has at least one row here, so the last row always supplies
                        // the values and the zero defaults do not come into play.
                        ln_I = ldt_CurPreu.Rows.Count;
                        tdtResposta.Rows[0]["dto1"] = ((ln_I > 0)) ? ldt_CurPreu.Rows[ln_I - 1]["dto1"] : 0m;
                        tdtResposta.Rows[0]["dto2"] = ((ln_I > 0)) ? ldt_CurPreu.Rows[ln_I - 1]["dto2"] : 0m;
                        tdtResposta.Rows[0]["precio"] = ((ln_I > 0)) ? ldt_CurPreu.Rows[ln_I - 1]["tarifa"] : 0m;
                        tdtResposta.Rows[0]["oferta"] = ((ln_I > 0)) ? ll_Regalo ? "S" : Convert.ToBoolean(ldt_CurPreu.Rows[ln_I - 1]["oferta"]) ? "S" : "N" : "N";
                        tdtResposta.Rows[0]["tipo_precio"] = ((ln_I > 0)) ? ldt_CurPreu.Rows[ln_I - 1]["descuen"] : 0;
                        tdtResposta.Rows[0]["iva_inc"] = ((ln_I > 0)) ? ll_IvaIncluido : false;
                        tdtResposta.Rows[0]["moneda"] = ((ln_I > 0)) ? lc_MonedaTarifa : lcMonedaEmpresa;
                        // Box surcharge applies only when enabled with a non-zero amount, the
                        // article is sold in boxes with a non-zero units-per-box value, units are
                        // non-zero and no real box count was given; it adjusts the chosen price in
                        // the response currency.
                        if (ll_RecargoCaja && ln_RecCajas != 0m && toArticulo._Con_Cajas && toArticulo._Unicaja != 0m && tnUnidades != 0m && tnCajasReales == 0m)
                        {
                            tdtResposta.Rows[0]["precio"] = _AplicarRecargoCajas(Convert.ToDecimal(tdtResposta.Rows[0]["precio"]), Convert.ToString(tdtResposta.Rows[0]["moneda"]), ln_RecCajas);
                        }
                    }
                }
                // Escalation mode ends here; the concurrent evaluation below runs only when
                // wl_escalado is off.
                FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                FUNCTIONS._DisposeDatatable(ldt_Auxi);
                FUNCTIONS._DisposeDatatable(ldt_Escalado);
                FUNCTIONS._DisposeDatatable(ldt_Parklos);
                FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return 2;
            }
            // Without escalation every applicable rule helper runs at once and adds its candidates
            // to the shared ldt_CurPreu; the best candidate is chosen afterwards. The orden values
            // passed here follow this list's own numbering, not the escalation numbering.
            List<Task> tasks = new List<Task>();
            Task taskArtCli = new Task(() =>
            {
                _Tarifa_Cliente_Articulo(lc_Cliente, lc_Articulo, tcDivisa, ln_Tarifa, tcTalla, tcColor, tnUnidades, tdFecha, ((ll_MultiTc) ? 2 : 0), ref ldt_CurPreu, tdtCurTc);
            });
            tasks.Add(taskArtCli);
            Task taskDescFam = new Task(() =>
            {
                _Descuento_Familia(lc_Familia, tdFecha, tnUnidades, ln_Tarifa, ((ll_MultiTc) ? 3 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
            });
            tasks.Add(taskDescFam);
            Task taskDescMarc = new Task(() =>
            {
                _Tarifa_Marca(lc_Articulo, ln_Tarifa, ((ll_MultiTc) ? 4 : 0), ldt_CurPreu, tdtCurTc);
            });
            tasks.Add(taskDescMarc);
            Task taskCliFami = new Task(() =>
            {
                _Tarifa_Cliente_Familia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 5 : 0), ref ldt_CurPreu, tdtCurTc);
            });
            tasks.Add(taskCliFami);
            Task taskCliMarc = new Task(() =>
            {
                _Tarifa_Cliente_Marca(lc_Cliente, lc_Marca, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, lc_Familia, ((ll_MultiTc) ? 6 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
            });
            tasks.Add(taskCliMarc);
            // Subfamily rules are queued only when the article has a subfamily.
            if (!string.IsNullOrWhiteSpace(lc_Subfamilia))
            {
                Task taskCliSubf = new Task(() =>
                {
                    _Tarifa_Cliente_Subfamilia(lc_Cliente, lc_Subfamilia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 7 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                });
                tasks.Add(taskCliSubf);
                Task taskDescSubf = new Task(() =>
                {
                    _Descuento_Subfamilia(lc_Subfamilia, tdFecha, tnUnidades, ln_Tarifa, ((ll_MultiTc) ? 8 : 0), ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                });
                tasks.Add(taskDescSubf);
            }
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_arrelfam")))
            {
                Task taskArrFami = new Task(() =>
                {
                    _Tarifa_Cliente_ArrFamilia(lc_Cliente, lc_Familia, tcDivisa, ln_Tarifa, tnUnidades, tdFecha, ((ll_MultiTc) ? 9 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                });
                tasks.Add(taskArrFami);
            }
            // Line-discount rules need a line-discount code: size/colour mode queues the four
            // escalated variants, single mode one _Lin_Desc call that receives the candidate table
            // and base price.
            if (!string.IsNullOrWhiteSpace(lc_LinDes))
            {
                if (ll_MultiTc)
                {
                    Task taskLinDescCliArt = new Task(() =>
                    {
                        _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 1, ((ll_MultiTc) ? 10 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                    });
                    tasks.Add(taskLinDescCliArt);
                    Task taskLinDescCliSubf = new Task(() =>
                    {
                        _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 2, ((ll_MultiTc) ? 11 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                    });
                    tasks.Add(taskLinDescCliSubf);
                    Task taskLinDescCliFami = new Task(() =>
                    {
                        _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 3, ((ll_MultiTc) ? 12 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                    });
                    tasks.Add(taskLinDescCliFami);
                    Task taskLinDescCliMarc = new Task(() =>
                    {
                        _Lin_Desc_Escalado(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ln_Tarifa, 4, ((ll_MultiTc) ? 13 : 0), ref ldt_CurPreu, ldt_CurGrup, tdtCurTc);
                    });
                    tasks.Add(taskLinDescCliMarc);
                }
                else
                {
                    Task taskLinDesc = new Task(() =>
                    {
                        _Lin_Desc(lc_Cliente, lc_Articulo, tcDivisa, tdFecha, tnUnidades, ref ldt_CurPreu, ln_Tarifa);
                    });
                    tasks.Add(taskLinDesc);
                }
            }
            {
                // All queued tasks are started together and must finish before the obra and offer
                // rules run, so those two see every candidate the parallel helpers added.
                Task[] taskArray = tasks.ToArray();
                foreach (Task task in taskArray)
                    task.Start();
                Task.WaitAll(taskArray);
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && !string.IsNullOrWhiteSpace(tcObra))
                {
                    _Tarifa_Cliente_Obra(tcObra, ln_Tarifa, ((ll_MultiTc) ? 14 : 0), ldt_CurPreu, tdtCurTc);
                }
                // This offer call also passes the base price, unlike the call in escalation mode;
                // its result decides whether gift candidates are added.
                if (ll_OfertaCli)
                {
                    ll_Regalo = _Articulo_Oferta(toCliente, toArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, lc_Tarifa, tlEsCaja, tcTalla, tcColor, ((ll_MultiTc) ? 15 : 0), tnCajasReales, ldt_CurGrup, tdtCurTc, ln_Tarifa);
                }
                // Gift candidates are built exactly as in escalation mode: dto1 from descuento, no
                // dto2, pvp or the base price when pvp is 0, and the offer flag set.
                if (ll_Regalo)
                {
                    if (ll_MultiTc)
                    {
                        ln_I = 0;
                        while (ln_I < ln_Rows)
                        {
                            DataRow ldr_NewRow = ldt_CurPreu.NewRow();
                            ldr_NewRow["orden"] = 12;
                            ldr_NewRow["talla"] = tdtRegalo.Rows[ln_I]["talla"];
                            ldr_NewRow["color"] = tdtRegalo.Rows[ln_I]["color"];
                            ldr_NewRow["dto1"] = tdtRegalo.Rows[ln_I]["descuento"];
                            ldr_NewRow["dto2"] = 0m;
                            ldr_NewRow["tarifa"] = ((Convert.ToDecimal(tdtRegalo.Rows[ln_I]["pvp"]) == 0m)) ? ln_Tarifa : Convert.ToDecimal(tdtRegalo.Rows[ln_I]["pvp"]);
                            ln_Auxi1 = Convert.ToDecimal(ldr_NewRow["tarifa"]);
                            ln_Auxi2 = Convert.ToDecimal(ldr_NewRow["dto1"]);
                            ln_PreuTotal = ln_Auxi1 * (1 - (ln_Auxi2 / 100));
                            ldr_NewRow["preutotal"] = ln_PreuTotal;
                            ldr_NewRow["oferta"] = true;
                            ldt_CurPreu.Rows.Add(ldr_NewRow);
                            ln_I++;
                        }
                    }
                    else
                    {
                        DataRow ldr_NewRow = ldt_CurPreu.NewRow();
                        ldr_NewRow["dto1"] = tdtRegalo.Rows[0]["descuento"];
                        ldr_NewRow["dto2"] = 0m;
                        ldr_NewRow["tarifa"] = ((Convert.ToDecimal(tdtRegalo.Rows[0]["pvp"]) == 0m)) ? ln_Tarifa : Convert.ToDecimal(tdtRegalo.Rows[0]["pvp"]);
                        ln_Auxi1 = Convert.ToDecimal(ldr_NewRow["tarifa"]);
                        ln_Auxi2 = Convert.ToDecimal(ldr_NewRow["dto1"]);
                        ln_PreuTotal = ln_Auxi1 * (1 - (ln_Auxi2 / 100));
                        ldr_NewRow["preutotal"] = ln_PreuTotal;
                        ldr_NewRow["oferta"] = true;
                        ldt_CurPreu.Rows.Add(ldr_NewRow);
                    }
                }
                else if (tdtRegalo != null)
                {
                    tdtRegalo.Reset();
                }
                // ll_Regalo is cleared after the gift candidates are added, so below the S flag
                // comes only from the chosen row's own oferta value.
                ll_Regalo = false;
                if (ldt_CurPreu.Rows.Count > 0)
                {
                    if (ll_MultiTc)
                    {
                        ln_I = 0;
                        foreach (DataRow ldr_ColorMulti in tdtCurTc.Rows)
                        {
                            // Rebuilt for every size/colour, which redoes the join on each pass.
                            // Without PreciosDistintos equal to 2, ldt_Auxi is a copy of
                            // ldt_CurPreu.
                            if (ln_Actua_colo == 2)
                            {
                                ldt_Auxi = ldt_CurPreu.Clone();
                                var lq_TarifaColor = from DataRow a in ldt_CurPreu.AsEnumerable().AsParallel()
                                                     join DataRow b in ldt_TarifaCol.AsEnumerable().AsParallel()
                                                     on new
                                                     {
                                                         talla = a.Field<string>("talla"),
                                                         color = a.Field<string>("color")
                                                     }
                                                     equals new
                                                     {
                                                         talla = b.Field<string>("talla"),
                                                         color = b.Field<string>("color")
                                                     }
                                                     select new
                                                     {
                                                         dto1 = a.Field<decimal>("dto1"),
                                                         dto2 = a.Field<decimal>("dto2"),
                                                         tarifa = b.Field<decimal>("pvp") == 0 ? a["tarifa"] : b["pvp"],
                                                         preutotal = a.Field<decimal>("preutotal"),
                                                         oferta = a.Field<bool>("oferta"),
                                                         descuen = a.Field<int>("descuen"),
                                                         talla = a.Field<string>("talla"),
                                                         color = a.Field<string>("color"),
                                                         orden = a.Field<int>("orden"),
                                                         dto3_imp = a.Field<decimal>("dto3_imp"),
                                                         canreg = a.Field<decimal>("canreg"),
                                                         artreg = a.Field<string>("artreg"),
                                                         cajreg = a.Field<bool>("cajreg")
                                                     };
                                lq_TarifaColor.ForAll(r =>
                                    {
                                        DataRow newRow = null;
                                        lock (ldt_Auxi)
                                        {
                                            newRow = ldt_Auxi.NewRow();
                                            newRow["dto1"] = r.dto1;
                                            newRow["dto2"] = r.dto2;
                                            newRow["tarifa"] = r.tarifa;
                                            decimal tarifa = Convert.ToDecimal(r.tarifa);
                                            decimal dto1 = Convert.ToDecimal(r.dto1);
                                            decimal dto2 = Convert.ToDecimal(r.dto2);
                                            newRow["preutotal"] = tarifa * (1 - (dto1 / 100)) * (1 - (dto2 / 100));
                                            newRow["oferta"] = r.oferta;
                                            newRow["descuen"] = r.descuen;
                                            newRow["talla"] = r.talla;
                                            newRow["color"] = r.color;
                                            newRow["orden"] = r.orden;
                                            newRow["dto3_imp"] = r.dto3_imp;
                                            newRow["canreg"] = r.canreg;
                                            newRow["artreg"] = r.artreg;
                                            newRow["cajreg"] = r.cajreg;
                                            ldt_Auxi.Rows.Add(newRow);
                                        }
                                    });
                            }
                            else
                            {
                                ldt_Auxi = ldt_CurPreu.Copy();
                            }
                            // Preudto is the percentage of the list price left after both
                            // discounts, e.g. dto1 10 and dto2 5 gives 85.5. It breaks ties
                            // between equal net prices in favour of the larger discount, then
                            // offer rows first.
                            lo_Columna = new DataColumn("Preudto", typeof(decimal));
                            lo_Columna.Expression = "100*(1-DTO1/100)*(1-DTO2/100)";
                            lo_Columna.Caption = "Preudto";
                            lo_Columna.AllowDBNull = true;
                            lo_Columna.Unique = false;
                            lo_Columna.DefaultValue = 0m;
                            ldt_Auxi.Columns.Add(lo_Columna);
                            DataView ldv_Auxi = new DataView(ldt_Auxi);
                            // Filtered to the current combination, the first row of this view is
                            // the cheapest candidate for it; with no candidate the price stays 0
                            // while VAT and currency are still those of the tariff.
                            ldv_Auxi.Sort = "preutotal asc, preudto asc, oferta desc";
                            ldv_Auxi.RowFilter = "talla=" + DB.SQLString(ldr_ColorMulti["talla"]) + " and color=" + DB.SQLString(ldr_ColorMulti["color"]);
                            tdtResposta.Rows[ln_I]["dto1"] = ((ldv_Auxi.Count > 0)) ? ldv_Auxi[0]["dto1"] : 0m;
                            tdtResposta.Rows[ln_I]["dto2"] = ((ldv_Auxi.Count > 0)) ? ldv_Auxi[0]["dto2"] : 0m;
                            tdtResposta.Rows[ln_I]["precio"] = ((ldv_Auxi.Count > 0)) ? ldv_Auxi[0]["tarifa"] : 0m;
                            tdtResposta.Rows[ln_I]["oferta"] = ((ldv_Auxi.Count > 0)) ? ll_Regalo ? "S" : Convert.ToBoolean(ldv_Auxi[0]["oferta"]) ? "S" : "N" : "N";
                            tdtResposta.Rows[ln_I]["tipo_precio"] = ((ldv_Auxi.Count > 0)) ? ldv_Auxi[0]["descuen"] : 0;
                            tdtResposta.Rows[ln_I]["iva_inc"] = ll_IvaIncluido;
                            tdtResposta.Rows[ln_I]["moneda"] = lc_MonedaTarifa;
                            tdtResposta.Rows[ln_I]["talla"] = ldr_ColorMulti["talla"];
                            tdtResposta.Rows[ln_I]["color"] = ldr_ColorMulti["color"];
                            ln_I++;
                        }
                    }
                    else
                    {
                        // Candidates with zero discounts, zero price and no offer flag are dropped
                        // before sorting, so an empty rule result cannot win with a price of 0.
                        ldt_Auxi = ldt_CurPreu.Clone();
                        foreach (DataRow r in ldt_CurPreu.Select("dto1<>0 or dto2<>0 or tarifa<>0 or oferta=true"))
                        {
                            ldt_Auxi.ImportRow(r);
                        }
                        lo_Columna = new DataColumn("Preudto", typeof(decimal));
                        lo_Columna.Expression = "100*(1-DTO1/100)*(1-DTO2/100)";
                        lo_Columna.Caption = "Preudto";
                        lo_Columna.AllowDBNull = true;
                        lo_Columna.Unique = false;
                        lo_Columna.DefaultValue = 0m;
                        ldt_Auxi.Columns.Add(lo_Columna);
                        // ldt_Escalado receives the remaining candidates sorted cheapest first by
                        // net price, then by Preudto, then offers first. Example: net 40 from 50
                        // at 20% (Preudto 80) beats net 40 from 40 at 0% (Preudto 100).
                        ldt_Escalado = ldt_Auxi.Clone();
                        foreach (DataRow r in ldt_Auxi.Select("dto1=dto1", "preutotal asc, preudto asc, oferta desc"))
                        {
                            ldt_Escalado.ImportRow(r);
                        }
                        // The first sorted row gives the answer; with no candidate left, price and
                        // discounts are 0 while VAT and currency still come from the tariff.
                        tdtResposta.Rows[0]["dto1"] = ((ldt_Escalado.Rows.Count > 0)) ? ldt_Escalado.Rows[0]["dto1"] : 0m;
                        tdtResposta.Rows[0]["dto2"] = ((ldt_Escalado.Rows.Count > 0)) ? ldt_Escalado.Rows[0]["dto2"] : 0m;
                        tdtResposta.Rows[0]["precio"] = ((ldt_Escalado.Rows.Count > 0)) ? ldt_Escalado.Rows[0]["tarifa"] : 0m;
                        tdtResposta.Rows[0]["oferta"] = ((ldt_Escalado.Rows.Count > 0)) ? ll_Regalo ? "S" : Convert.ToBoolean(ldt_Escalado.Rows[0]["oferta"]) ? "S" : "N" : "N";
                        tdtResposta.Rows[0]["tipo_precio"] = ((ldt_Escalado.Rows.Count > 0)) ? ldt_Escalado.Rows[0]["descuen"] : 0;
                        tdtResposta.Rows[0]["iva_inc"] = ll_IvaIncluido;
                        tdtResposta.Rows[0]["moneda"] = lc_MonedaTarifa;
                        // The same box-surcharge conditions as in escalation mode apply to the
                        // chosen single-row price.
                        if (ll_RecargoCaja && ln_RecCajas != 0m && toArticulo._Con_Cajas && toArticulo._Unicaja != 0m && tnUnidades != 0m && tnCajasReales == 0m)
                        {
                            tdtResposta.Rows[0]["precio"] = _AplicarRecargoCajas(Convert.ToDecimal(tdtResposta.Rows[0]["precio"]), Convert.ToString(tdtResposta.Rows[0]["moneda"]), ln_RecCajas);
                        }
                    }
                }
                // Working tables are disposed on this final path too, and the normal result 2 is
                // returned.
                FUNCTIONS._DisposeDatatable(ldt_MarcaArti);
                FUNCTIONS._DisposeDatatable(ldt_TarifaPvp);
                FUNCTIONS._DisposeDatatable(ldt_TarifaCol);
                FUNCTIONS._DisposeDatatable(ldt_EmpresaEsc);
                FUNCTIONS._DisposeDatatable(ldt_Auxi);
                FUNCTIONS._DisposeDatatable(ldt_Escalado);
                FUNCTIONS._DisposeDatatable(ldt_Parklos);
                FUNCTIONS._DisposeDatatable(ldt_CurGrup);
                FUNCTIONS._DisposeDatatable(ldt_CurPreu);
                return 2;
            }
        }
    }
}
