/*
 * Checks a price or discount typed on a sales document against the customer's stored special
 * conditions and, when they differ, can write the typed value back; it also computes a net amount
 * from stacked discounts. `_Actualizar_Descuentos` reads global settings through `EW_GLOBAL`. When
 * the caller passes 99 it lets `_PrecioVenta` resolve which kind of special condition applies. It
 * then reads the stored value with `DB.SQLValor`, either from `DESCUEN` or from the customer's own
 * discount fields. The user's access level and two global flags decide whether to ask, skip or
 * update silently, and `DB.SQLExec` does the update. `_Descuento_Lineal` stands on its own and
 * touches no shared state.
 */
using System;
using System.Data;
using brinoria.cliente;
using brinoria.@global;
using brinoria.articulo;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.usuario;
using CallaBex.Controls;
using System.Windows.Forms;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    internal partial class PreciosZallavia : IPrecios
    {
        /// <summary>
        /// `tnActualizar` picks the value being checked: 0 is the price, 1 the first discount, 2
        /// the second discount. `tnTipoDesc` picks the level of the stored condition: 0 the
        /// customer record, 1 article with size and colour, 2 family, 3 subfamily, 4 brand with
        /// subfamily, and 99 asks the method to resolve it. Because it is `ref`, the caller gets
        /// the resolved type back. Nothing is returned; the effects are database updates and, at
        /// customer level, the `_Dto1`/`_Dto2` properties of `toCliente`.
        /// </summary>
        public void _Actualizar_Descuentos(Cliente toCliente, Articulo toArticulo, string tcDivisa, decimal tnPrecio, decimal tnPrecioDiv, decimal tnDto1, decimal tnDto2, ref int tnTipoDesc, string tcCaption = "", int tnActualizar = 0, DateTime? tdFecha = null, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0) 
        {
            // The company currency; it is compared with `tcDivisa` to decide which of the two
            // entered prices is checked and stored.
            String wc_divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            bool wl_color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            // `wl_AvisaDto` true means the user is asked before updating. `wl_AvisaDto` false with
            // `wl_nomsjofer` true means the update happens without asking. Both false means
            // nothing is updated.
            bool wl_AvisaDto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_AvisaDto"));
            bool wl_nomsjofer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nomsjofer"));

            DataTable ldt_descuen = new DataTable();
            DataTable ldt_pro_cli = new DataTable();
            string[] la_campos;
            string[] la_datos;
            decimal _Precio;
            decimal lnValorEsp;
            string lc_familia = "";
            string lc_subfamilia = "";
            string lc_marca = "";
            int ln_actua_color = 0;
            Boolean ll_actua_crist = false;
            bool encontrado_Esp = false;
            bool lb_avisar = false;

            // The date is used in the `_PrecioVenta` call and as the validity date in the update
            // filters, so rows are only rewritten when `fecha_in <= tdFecha <= fecha_fin`.
            if (!tdFecha.HasValue)
            {
                tdFecha = DateTime.Now;
            }

            // 99 means the caller does not know the level of the special condition, so it is
            // resolved from the sale-price lookup for this customer, article, size, colour and
            // quantity.
            if (tnTipoDesc == 99)
            {
                _PrecioVenta(toCliente._Codigo, toArticulo._Codigo, Convert.ToDateTime(tdFecha), ref ldt_descuen, ref ldt_pro_cli, tcDivisa, tnUnidades, "", tcTalla, tcColor, "", false, 0.1M, null, "");
                if (ldt_descuen.Rows.Count > 0)
                {
                    // Only the first row's `tipo_precio` is taken. If no row comes back,
                    // `tnTipoDesc` stays 99, which lands in the default branches below, so no
                    // difference is flagged and nothing is written.
                    tnTipoDesc = Convert.ToInt32(ldt_descuen.Rows[0]["tipo_precio"]);
                }

            }

            // Example: with `tcDivisa` equal to `wc_moneda` the comparison uses `tnPrecio`; with
            // any other currency it uses `tnPrecioDiv`. Either way, the value compared and later
            // written as `pvp` is in the document's currency.
            _Precio = tcDivisa == wc_divisa ? tnPrecio : tnPrecioDiv;

            // Añadido 08/05/16 para Actualizar Descuentos en caso de Precio o Descuento franco
            if (!string.IsNullOrWhiteSpace(toArticulo._Codigo))
            {
                // Classification fields are read only for a non-blank article code; otherwise
                // family, subfamily and brand stay empty and the two colour settings stay 0/false.
                lc_familia = toArticulo._Campo("familia").ToString();
                lc_subfamilia = toArticulo._Campo("subfamilia").ToString();
                lc_marca = toArticulo._Campo("marca").ToString();
                ln_actua_color = Convert.ToInt32(toArticulo._Campo("actua_colo"));
                ll_actua_crist = Convert.ToBoolean(toArticulo._Campo("lcolor"));
            }
            // When colour handling is on globally and both article settings ask for it, size and
            // colour are blanked. From here on, type 1 lookups and updates match the rows stored
            // with empty size and colour.
            if ((wl_color && ln_actua_color == 1) && ll_actua_crist)
            {
                tcTalla = "";
                tcColor = "";
            }
            


            // A non-zero type compares against a row in `DESCUEN`; type 0 compares against the
            // customer's own `descu1`/`descu2` fields.
            if (tnTipoDesc != 0)
            {
                switch (tnActualizar)
                {
                    // Price check. These lookups also filter on `MONEDA`, unlike the discount
                    // lookups below. There is no early return on the flags here, so the comparison
                    // always runs for a price.
                    case 0:
                        switch (tnTipoDesc)
                        {
                            case 1:
                                la_campos = new string[] { "CLIENTE", "ARTICULO", "TALLA", "COLOR", "MONEDA" };
                                la_datos = new string[] { toCliente._Codigo, toArticulo._Codigo, tcTalla, tcColor, tcDivisa };
                                lnValorEsp = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "PVP", "GESTION"));
                                break;
                            case 2:
                                la_campos = new string[] { "CLIENTE", "FAMILIA", "MONEDA" };
                                la_datos = new string[] { toCliente._Codigo, lc_familia, tcDivisa };
                                lnValorEsp = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "PVP", "GESTION"));
                                break;
                            case 3:
                                la_campos = new string[] { "CLIENTE", "SUBFAMILIA", "MONEDA" };
                                la_datos = new string[] { toCliente._Codigo, lc_subfamilia, tcDivisa };
                                lnValorEsp = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "PVP", "GESTION"));
                                break;
                            case 4:
                                // Brand with subfamily is looked up first. If that yields 0, the
                                // lookup is repeated with the subfamily filled with spaces up to
                                // the configured subfamily length, which matches a brand-level row
                                // that has no subfamily.
                                la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA", "MONEDA" };
                                la_datos = new string[] { toCliente._Codigo, lc_marca, lc_subfamilia, tcDivisa };
                                lnValorEsp = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "PVP", "GESTION"));
                                //20191227 tomo buena nota --> hacia falta un "OR"
                                if (lnValorEsp == 0)
                                {
                                    la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA", "MONEDA" };
                                    la_datos = new string[] { toCliente._Codigo, lc_marca, "".PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia))), tcDivisa };
                                    lnValorEsp = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "PVP", "GESTION"));
                                }
                                else
                                {
                                    // Records that the row with the real subfamily matched. The
                                    // type 4 update later reuses this to target the same row it
                                    // compared against.
                                    encontrado_Esp = true;
                                }
                                break;
                            default:
                                lnValorEsp = 0;
                                break;
                        }
                        // A stored 0 is treated as "no special value", so only a non-zero stored
                        // value that differs raises the warning. Example: stored `PVP` 12.50 and
                        // entered 12.00 flags; stored 0 never flags.
                        if (lnValorEsp != 0)
                        {
                            if (lnValorEsp != _Precio)
                            {
                                lb_avisar = true;
                            }
                        }
                        break;
                    case 1:
                        // For discounts, with both flags off no outcome below could lead to an
                        // update, so the method stops before any lookup.
                        if (!wl_AvisaDto && !wl_nomsjofer)
                        {
                            return;
                        }
                        switch (tnTipoDesc)
                        {
                            // `_Precio` is reused here to hold the stored `DTO1`. The entered
                            // price is not needed afterwards because the discount updates write
                            // `tnDto1`/`tnDto2`, not `pvp`.
                            case 1:
                                la_campos = new string[] { "CLIENTE", "ARTICULO", "TALLA", "COLOR" };
                                la_datos = new string[] { toCliente._Codigo, toArticulo._Codigo, tcTalla, tcColor };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO1", "GESTION"));
                                break;
                            case 2:
                                la_campos = new string[] { "CLIENTE", "FAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_familia };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO1", "GESTION"));
                                break;
                            case 3:
                                la_campos = new string[] { "CLIENTE", "SUBFAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_subfamilia };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO1", "GESTION"));
                                break;
                            case 4:
                                la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_marca, lc_subfamilia };
                                // Same fallback as the price case: a blank-padded subfamily is
                                // tried when the exact brand and subfamily row gives 0.
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO1", "GESTION"));
                                //20191227 tomo buena nota --> hacia falta un "OR"
                                if (_Precio == 0)
                                {
                                    la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA" };
                                    la_datos = new string[] { toCliente._Codigo, lc_marca, "".PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia))) };
                                    _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO1", "GESTION"));
                                }
                                else
                                {
                                    encontrado_Esp = true;
                                }
                                break;
                            default:
                                _Precio = 0;
                                break;
                        }
                        // Example: stored `DTO1` 10 and entered `tnDto1` 15 flags; stored 10 and
                        // entered 10, or stored 0, does not.
                        if (_Precio != 0)
                        {
                            if (_Precio != tnDto1)
                            {
                                lb_avisar = true;
                            }
                        }
                        break;
                    // Mirrors the first-discount branch, but reads column `DTO2` and compares it
                    // with `tnDto2`.
                    case 2:
                        if (!wl_AvisaDto && !wl_nomsjofer)
                        {
                            return;
                        }
                        switch (tnTipoDesc)
                        {
                            case 1:
                                la_campos = new string[] { "CLIENTE", "ARTICULO", "TALLA", "COLOR" };
                                la_datos = new string[] { toCliente._Codigo, toArticulo._Codigo, tcTalla, tcColor };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO2", "GESTION"));
                                break;
                            case 2:
                                la_campos = new string[] { "CLIENTE", "FAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_familia };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO2", "GESTION"));
                                break;
                            case 3:
                                la_campos = new string[] { "CLIENTE", "SUBFAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_subfamilia };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO2", "GESTION"));
                                break;
                            case 4:
                                la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA" };
                                la_datos = new string[] { toCliente._Codigo, lc_marca, lc_subfamilia };
                                _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO2", "GESTION"));
                                //20191227 tomo buena nota --> hacia falta un "OR"
                                if (_Precio == 0)
                                {
                                    la_campos = new string[] { "CLIENTE", "MARCA", "SUBFAMILIA" };
                                    la_datos = new string[] { toCliente._Codigo, lc_marca, "".PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia))) };
                                    _Precio = Convert.ToDecimal(DB.SQLValor("DESCUEN", la_campos, la_datos, "DTO2", "GESTION"));
                                }
                                else
                                {
                                    encontrado_Esp = true;
                                }
                                break;
                            default:
                                _Precio = 0;
                                break;
                        }
                        if (_Precio != 0)
                        {
                            if (_Precio != tnDto2)
                            {
                                lb_avisar = true;
                            }
                        }
                        break;
                }
            }
            else
            {
                // Customer-level discounts come from the customer record itself. `tnActualizar` 0
                // has no case here, so a price at type 0 is never flagged.
                decimal lnDto1, lnDto2;

                lnDto1 = Convert.ToDecimal(toCliente._Campo("descu1"));
                lnDto2 = Convert.ToDecimal(toCliente._Campo("descu2"));

                switch (tnActualizar)
                {
                    case 1:
                        if (lnDto1 != 0)
                        {
                            if (lnDto1 != tnDto1)
                            {
                                lb_avisar = true;
                            }
                        }
                        break;
                    case 2:
                        if (lnDto2 != 0)
                        {
                            if (lnDto2 != tnDto2)
                            {
                                lb_avisar = true;
                            }
                        }
                        break;
                }
            }

            // `lb_avisar` is set only when a non-zero stored value differs from the entered one.
            if (lb_avisar)
            {
                int Respuesta = 0;
                bool avisar = false;
                Usuario lc_Usuario;

                // The current user's access level to "CLIENTES" decides whether stored conditions
                // may change at all; below 2, `Respuesta` stays 0 and nothing is written.
                lc_Usuario = new Usuario(EW_GLOBAL._GetVariable("wc_usuario").ToString());
                if ((int)lc_Usuario._Acceso("CLIENTES", false) >= 2)
                {
                    avisar = false;
                    if (!wl_AvisaDto)
                    {
                        if (wl_nomsjofer)
                        {
                            avisar = false;
                            // 6 is the numeric value of `DialogResult.Yes`, so this path updates
                            // without showing a message.
                            Respuesta = 6;
                        }
                        else
                        {
                            avisar = false;
                            Respuesta = 0;
                        }
                    }
                    else
                    {
                        avisar = true;
                    }
                    if (avisar)
                    {
                        // The wording switches between "precio" and "descuento" by `tnActualizar`.
                        // A Yes answer maps to 6 and any other answer to 0.
                        Respuesta = (FUNCTIONS._MessageBox("El " + (tnActualizar == 0 ? "precio" : "descuento") + " introducido es diferente en relación " + "\nal " + (tnActualizar == 0 ? "precio" : "descuento") + " especial de la ficha del cliente." + "\n" + "\n" + "¿Desea actualizar el " + (tnActualizar == 0 ? "precio" : "descuento") + " introducido " + "\nen la ficha de " + (tnActualizar == 0 ? "precios" : "descuentos") + " especiales del cliente? ", tcCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) == System.Windows.Forms.DialogResult.Yes ? 6 : 0);
                    }
                }
                else
                {
                    Respuesta = 0;
                }
                if (Respuesta == 6)//-->yes
                {
                    switch (tnTipoDesc)
                    {
                        // Customer level: the `clientes` row is updated and the in-memory
                        // `Cliente` is kept in step, so later uses of the same object see the new
                        // discount.
                        case 0://-->CLIENTE
                            switch (tnActualizar)
                            {
                                case 1:
                                    // `modified` is stamped with the current time alongside the
                                    // new value.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "clientes") + " set descu1=" + DB.SQLString(tnDto1, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where codigo=" + DB.SQLString(toCliente._Codigo, 0, ' ', false));
                                    toCliente._Dto1 = tnDto1;
                                    break;
                                case 2:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "clientes") + " set descu2=" + DB.SQLString(tnDto2, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where codigo=" + DB.SQLString(toCliente._Codigo, 0, ' ', false));
                                    toCliente._Dto2 = tnDto2;
                                    break;
                            }
                            break;
                        case 1:
                            switch (tnActualizar)
                            {
                                case 0:
                                    // Only type 1 can write a price; types 2 to 4 have no price
                                    // case. The filter uses the possibly blanked size and colour,
                                    // the document currency, and only rows valid on `tdFecha`.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set pvp=" + DB.SQLString(_Precio, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and articulo=" + DB.SQLString(toArticulo._Codigo, 0, ' ', false) + " and talla=" + DB.SQLString(tcTalla, 0, ' ', false) + " and color=" + DB.SQLString(tcColor, 0, ' ', false) + " and moneda=" + DB.SQLString(tcDivisa, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                                case 1:
                                    // Discount updates for type 1 do not filter on currency,
                                    // matching the lookups that produced the comparison.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto1=" + DB.SQLString(tnDto1, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and articulo=" + DB.SQLString(toArticulo._Codigo, 0, ' ', false) + " and talla=" + DB.SQLString(tcTalla, 0, ' ', false) + " and color=" + DB.SQLString(tcColor, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                                case 2:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto2=" + DB.SQLString(tnDto2, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and articulo=" + DB.SQLString(toArticulo._Codigo, 0, ' ', false) + " and talla=" + DB.SQLString(tcTalla, 0, ' ', false) + " and color=" + DB.SQLString(tcColor, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                            }
                            break;
                        case 2:
                            switch (tnActualizar)
                            {
                                case 1:
                                    // Family-level rows are matched by customer and family only,
                                    // within the validity dates.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto1=" + DB.SQLString(tnDto1, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and familia=" + DB.SQLString(lc_familia, 0, ' ', false) + " and fecha_in<= " + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                                case 2:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto2=" + DB.SQLString(tnDto2, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and familia=" + DB.SQLString(lc_familia, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                            }
                            break;
                        case 3:
                            switch (tnActualizar)
                            {
                                case 1:
                                    // Subfamily-level rows are matched by customer and subfamily
                                    // only, within the validity dates.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto1=" + DB.SQLString(tnDto1, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and subfamilia=" + DB.SQLString(lc_subfamilia, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                                case 2:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto2=" + DB.SQLString(tnDto2, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and subfamilia=" + DB.SQLString(lc_subfamilia, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>= " + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                            }
                            break;
                        case 4:
                            // If the exact subfamily row was not the one found, the update targets
                            // the brand-level row with the space-padded subfamily, the same row
                            // the fallback lookup compared against.
                            lc_subfamilia = encontrado_Esp ? lc_subfamilia : "".PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia)));
                            switch (tnActualizar)
                            {
                                case 1:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto1=" + DB.SQLString(tnDto1, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and marca=" + DB.SQLString(lc_marca, 0, ' ', false) + " and subfamilia=" + DB.SQLString(lc_subfamilia, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>= " + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                                case 2:
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "descuen") + " set dto2=" + DB.SQLString(tnDto2, 0, ' ', false) + ", modified=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where cliente=" + DB.SQLString(toCliente._Codigo, 0, ' ', false) + " and subfamilia=" + DB.SQLString(lc_subfamilia, 0, ' ', false) + " and marca=" + DB.SQLString(lc_marca, 0, ' ', false) + " and fecha_in<=" + DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" + DB.SQLString(tdFecha, 0, ' ', false));
                                    break;
                            }
                            break;
                    }
                }
            }
            // Both tables were created at the start even when `_PrecioVenta` was not called, so
            // disposing them here is valid on every path that reaches the end.
            FUNCTIONS._DisposeDatatable(ldt_descuen);
            FUNCTIONS._DisposeDatatable(ldt_pro_cli);
        }
        /// <summary>
        /// Applies each non-zero percentage discount multiplicatively, then subtracts `tnDto3_Imp`
        /// as a fixed amount. Example: 100 with `tnDto1` 10 and `tnDto2` 5 gives 100 × 0.90 × 0.95
        /// = 85.5; with `tnDto3_Imp` 2 the result is 83.5. No rounding is applied.
        /// </summary>
        public decimal _Descuento_Lineal(decimal tnImporte, decimal tnDto1 = 0, decimal tnDto2 = 0, decimal tnDto3_Imp = 0, decimal tnDto4 = 0, decimal tnDto5 = 0, decimal tnDto6 = 0, decimal tnDto7 = 0, Divisa toDivisa = null) 
        {
            decimal lnResultado = 0;
            lnResultado = 0;

            // Shortcut when only the first two percentages can be non-zero. It gives the same
            // result as the general branch, because zero percentages are skipped there too.
            if (tnDto4 == 0 && tnDto5 == 0 && tnDto6 == 0 && tnDto7 == 0)
            {
                if (tnDto1 == 0)
                {
                    if (tnDto2 == 0)
                    {
                        lnResultado = tnImporte;
                    }
                    else
                    {
                        lnResultado = tnImporte * (1 - tnDto2 / 100);
                    }
                }
                else
                {
                    if (tnDto2 == 0)
                    {
                        lnResultado = tnImporte * (1 - tnDto1 / 100);
                    }
                    else
                    {
                        lnResultado = tnImporte * (1 - tnDto1 / 100) * (1 - tnDto2 / 100);
                    }
                }
            }
            else
            {
                // Each non-zero percentage multiplies the running amount. The order does not
                // change the result. Example: 200 with `tnDto1` 10 and `tnDto4` 50 gives 200 ×
                // 0.90 × 0.50 = 90.
                lnResultado = tnImporte;
                if (tnDto1 != 0)
                {
                    lnResultado *= 1 - tnDto1 / 100;
                }
                if (tnDto2 != 0)
                {
                    lnResultado *= 1 - tnDto2 / 100;
                }
                if (tnDto4 != 0)
                {
                    lnResultado *= 1 - tnDto4 / 100;
                }
                if (tnDto5 != 0)
                {
                    lnResultado *= 1 - tnDto5 / 100;
                }
                if (tnDto6 != 0)
                {
                    lnResultado *= 1 - tnDto6 / 100;
                }
                if (tnDto7 != 0)
                {
                    lnResultado *= 1 - tnDto7 / 100;
                }
            }

            // The amount discount is taken after the percentages and is not scaled by them. There
            // is no floor at zero: 10 with `tnDto3_Imp` 15 returns -5.
            lnResultado -= tnDto3_Imp;

            return lnResultado;
        }
    }
}
