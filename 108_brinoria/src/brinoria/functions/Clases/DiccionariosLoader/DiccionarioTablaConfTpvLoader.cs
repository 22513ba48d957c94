/*
 * Turns the point-of-sale configuration table into global settings, but only when the loaded table
 * reports HayTpv. The override casts the inherited table to DiccionarioTablaConfTpv to read that
 * property. It then writes wl_ booleans, wc_ strings and one wn_ integer. Optional fields fall
 * back to false, "" or 0. When HayTpv is false, nothing is written at all, not even wl_tpv =
 * false.
 */
using System;

using brinoria.global.Diccionarios;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaConfTpvLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaConfTpvLoader(string empresa)
            : base(empresa)
        {
            _keyTabla = brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.ConfTpv;
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();


            // The cast throws InvalidCastException if _diccionarioTabla is not a
            // DiccionarioTablaConfTpv. When the block is skipped, wl_tpv and every key below are
            // left untouched in the global dictionary.
            if(((DiccionarioTablaConfTpv)_diccionarioTabla).HayTpv)
            {
                _diccionarioGlobal.SetValue("wl_tpv", true);
                // Optional flag: a missing cob0ent gives false. Convert.ToBoolean accepts a bool,
                // a number (non-zero is true) or the text "True"/"False" in any case. Other text
                // throws FormatException.
                _diccionarioGlobal.SetValue("wl_cob0ent", _diccionarioTabla.ContainsKey("cob0ent") ? Convert.ToBoolean(_diccionarioTabla.GetValue("cob0ent")) : false);
                // A missing fam_post, art_menu or art_reserva gives "" in wc_fampostres,
                // wc_menutpv or wc_reservatpv.
                _diccionarioGlobal.SetValue("wc_fampostres", _diccionarioTabla.ContainsKey("fam_post") ? _diccionarioTabla.GetValue("fam_post").ToString() : "");
                _diccionarioGlobal.SetValue("wc_menutpv", _diccionarioTabla.ContainsKey("art_menu") ? _diccionarioTabla.GetValue("art_menu").ToString() : "");
                _diccionarioGlobal.SetValue("wc_reservatpv", _diccionarioTabla.ContainsKey("art_reserva") ? _diccionarioTabla.GetValue("art_reserva").ToString() : "");
                
                // From here the fields are read without a presence check. vale feeds wc_vales, and
                // its ToString throws if the value is null.
                _diccionarioGlobal.SetValue("wc_vales", _diccionarioTabla.GetValue("vale").ToString());
                // stock feeds wl_traspautom. For these unguarded flags a null value converts to
                // false, because Convert.ToBoolean of a null object returns false.
                _diccionarioGlobal.SetValue("wl_traspautom", Convert.ToBoolean(_diccionarioTabla.GetValue("stock")));
                _diccionarioGlobal.SetValue("wl_cobcaja", Convert.ToBoolean(_diccionarioTabla.GetValue("cobcaja")));
                _diccionarioGlobal.SetValue("wl_turismo", Convert.ToBoolean(_diccionarioTabla.GetValue("turismo")));
                _diccionarioGlobal.SetValue("wl_abcaja", Convert.ToBoolean(_diccionarioTabla.GetValue("abcaja")));
                _diccionarioGlobal.SetValue("wl_noasientos", Convert.ToBoolean(_diccionarioTabla.GetValue("noasientos")));
                _diccionarioGlobal.SetValue("wl_dev_efect", Convert.ToBoolean(_diccionarioTabla.GetValue("dev_efect")));
                _diccionarioGlobal.SetValue("wl_impticval", Convert.ToBoolean(_diccionarioTabla.GetValue("impticval")));
                _diccionarioGlobal.SetValue("wl_venoper", Convert.ToBoolean(_diccionarioTabla.GetValue("venoper")));
                _diccionarioGlobal.SetValue("wl_noasivar", _diccionarioTabla.ContainsKey("noasivar") ? Convert.ToBoolean(_diccionarioTabla.GetValue("noasivar")) : false);
                // The table field clivarios is stored here as the flag wl_fichacli.
                _diccionarioGlobal.SetValue("wl_fichacli", Convert.ToBoolean(_diccionarioTabla.GetValue("clivarios")));
                _diccionarioGlobal.SetValue("wl_tick_caja", Convert.ToBoolean(_diccionarioTabla.GetValue("tick_caja")));
                // The remaining flags are optional and default to false. Their global names do not
                // always match the field: cantidad feeds wl_paracantidad, precio feeds
                // wl_paraprecio and descuen feeds wl_descuentpv.
                _diccionarioGlobal.SetValue("wl_verstock", _diccionarioTabla.ContainsKey("verstock")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("verstock"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_paylink", _diccionarioTabla.ContainsKey("paylink")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("paylink"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_paracantidad", _diccionarioTabla.ContainsKey("cantidad")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("cantidad"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_paraprecio", _diccionarioTabla.ContainsKey("precio")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("precio"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_paradtos", _diccionarioTabla.ContainsKey("paradtos")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("paradtos"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_pararcli", _diccionarioTabla.ContainsKey("pararcli")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("pararcli"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_descuentpv", _diccionarioTabla.ContainsKey("descuen")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("descuen"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_ctascon", _diccionarioTabla.ContainsKey("ctascon")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("ctascon"))
                                               : false);
                // abrir_caja is the only integer here, and a missing field gives 0.
                // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
                // becomes 2 and 3.5 becomes 4.
                _diccionarioGlobal.SetValue("wn_abrir_caja", _diccionarioTabla.ContainsKey("abrir_caja")
                                               ? Convert.ToInt32(_diccionarioTabla.GetValue("abrir_caja"))
                                               : 0);
                // lisivainc feeds wl_ListIVAInc and impticent feeds wl_ImpTicEnt. Both keys use
                // mixed case and default to false.
                _diccionarioGlobal.SetValue("wl_ListIVAInc", _diccionarioTabla.ContainsKey("lisivainc")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("lisivainc"))
                                               : false);
                _diccionarioGlobal.SetValue("wl_ImpTicEnt", _diccionarioTabla.ContainsKey("impticent")
                                               ? Convert.ToBoolean(_diccionarioTabla.GetValue("impticent"))
                                               : false);
            }
        }
    }
}
