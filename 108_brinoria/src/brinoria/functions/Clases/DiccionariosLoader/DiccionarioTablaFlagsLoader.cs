/*
 * Copies the feature flag table into the global dictionary as booleans and small integers. These
 * flags are job tracking, browser and max type settings, stock, prices, weight, currency,
 * valuation method and others. Currency support is forced off when the global `wl_sage50` is true,
 * so that global must be set before this loader runs. The `wl_obra` value written here is later
 * read by `DiccionarioTablaFactuCnfLoader`.
 */
using brinoria.interficies.Diccionario;
using brinoria.global.Diccionarios;
using System;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaFlagsLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaFlagsLoader(string empresa) : base(empresa)
        {
            _keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.Flags;
        }

        protected override void Internal_LoadInGlobal()
        {
            // The base implementation is empty, so this call adds no values.
            base.Internal_LoadInGlobal();

            _diccionarioGlobal.SetValue("wl_obra", Convert.ToBoolean(_diccionarioTabla.GetValue("obra")));
            _diccionarioGlobal.SetValue("wl_genpedico", Convert.ToBoolean(_diccionarioTabla.GetValue("gen_pedico")));
            _diccionarioGlobal.SetValue("wl_inf_adi", Convert.ToBoolean(_diccionarioTabla.GetValue("inf_adi")));
            // Direct `(int)` casts unbox, so `tipo_max` and `browser` must be stored as boxed
            // `int` values or an `InvalidCastException` is thrown.
            _diccionarioGlobal.SetValue("wn_tipo_max", (int)_diccionarioTabla.GetValue("tipo_max"));
            _diccionarioGlobal.SetValue("wn_browser", (int)_diccionarioTabla.GetValue("browser"));
            _diccionarioGlobal.SetValue("wl_vencob", Convert.ToBoolean(_diccionarioTabla.GetValue("vencob")));
            _diccionarioGlobal.SetValue("wl_carac", Convert.ToBoolean(_diccionarioTabla.GetValue("carac")));
            _diccionarioGlobal.SetValue("wl_arrelfam", Convert.ToBoolean(_diccionarioTabla.GetValue("arrelfam")));
            _diccionarioGlobal.SetValue("wl_peso", Convert.ToBoolean(_diccionarioTabla.GetValue("peso")));
            _diccionarioGlobal.SetValue("wl_precios", Convert.ToBoolean(_diccionarioTabla.GetValue("precios")));
            _diccionarioGlobal.SetValue("wl_stock", Convert.ToBoolean(_diccionarioTabla.GetValue("stock")));
            // When `wl_sage50` is true, `wl_divisa` is false regardless of the table's `divisa`
            // column.
            if (!Convert.ToBoolean(_diccionarioGlobal.GetValue("wl_sage50")))
            {
                _diccionarioGlobal.SetValue("wl_divisa", Convert.ToBoolean(_diccionarioTabla.GetValue("divisa")));
            }
            else
            {
                _diccionarioGlobal.SetValue("wl_divisa", false);
            }
            _diccionarioGlobal.SetValue("wl_contenido", Convert.ToBoolean(_diccionarioTabla.GetValue("contenido")));
            _diccionarioGlobal.SetValue("wl_mcampos2", Convert.ToBoolean(_diccionarioTabla.GetValue("mcampos2")));
            _diccionarioGlobal.SetValue("wl_tr_fpag", Convert.ToBoolean(_diccionarioTabla.GetValue("tr_fpag")));
            _diccionarioGlobal.SetValue("wl_factucom", Convert.ToBoolean(_diccionarioTabla.GetValue("factucom")));
            _diccionarioGlobal.SetValue("wl_escan_produc", Convert.ToBoolean(_diccionarioTabla.GetValue("escan_produc")));
            _diccionarioGlobal.SetValue("wl_uni_previs", Convert.ToBoolean(_diccionarioTabla.GetValue("uni_previs")));
            // Valuation method stored as `Int16`.
            _diccionarioGlobal.SetValue("wn_valoracion", Convert.ToInt16(_diccionarioTabla.GetValue("valora")));
        }
    }
}
