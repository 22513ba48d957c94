/*
 * Copies the invoicing configuration table into the global dictionary. This covers captions for
 * boxes, units, jobs and the ecological tax, VAT-included and account settings for sales and
 * purchases, delivery-note options, the euro conversion factor and transfer flags. Some values
 * depend on globals read back during the load: `wl_cajas` written earlier in the same method, and
 * `wl_obra`, which `DiccionarioTablaFlagsLoader` writes, so the flags loader is expected to run
 * first. An active LOTES module forces both transfer flags to false. This loader also writes
 * `wc_empstock`, which `DiccionarioTablaEmpresaLoader` reads for non-consolidated companies.
 */
using brinoria.global;
using brinoria.interficies.Diccionario;
using brinoria.global.Diccionarios;
using System;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaFactuCnfLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaFactuCnfLoader(string empresa) : base(empresa)
        {
            _keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.FactuCnf;
        }

        protected override void Internal_LoadInGlobal()
        {
            // Evaluated once and used below to disable purchase and sales transfers when lot
            // tracking is active.
            bool isLotes = brinoria.global.EW_GLOBAL._ModuloActivo("LOTES");

            string desc = String.Empty;
            _diccionarioGlobal.SetValue("wl_cajas", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.CAJAS)));
            desc = Convert.ToString(_diccionarioTabla.GetValue(FactuCnfMetadata.TIT_IMP_AR));
            // A blank caption falls back to "P. Verde"; a non-blank one is trimmed.
            _diccionarioGlobal.SetValue("wc_desimpart", (String.IsNullOrWhiteSpace(desc)) ? "P. Verde" : desc.Trim());
            // Reads back the `wl_cajas` value set two lines above, so that assignment has to stay
            // before this check.
            if (Convert.ToBoolean(_diccionarioGlobal.GetValue("wl_cajas")))
            {
                // The custom boxes caption is used only when boxes are enabled; otherwise, or when
                // the caption is blank, it is "Cajas". Unlike the ecological tax caption, this one
                // is not trimmed.
                desc = (String.IsNullOrWhiteSpace(_diccionarioTabla.GetValue(FactuCnfMetadata.TIT_CAJAS).ToString())) ? "Cajas" : _diccionarioTabla.GetValue(FactuCnfMetadata.TIT_CAJAS).ToString();
            }
            else
            {
                desc = "Cajas";
            }
            _diccionarioGlobal.SetValue("wc_descajas", desc);
            desc = (String.IsNullOrWhiteSpace(_diccionarioTabla.GetValue(FactuCnfMetadata.TIT_UNID).ToString())) ? "Unidades" : _diccionarioTabla.GetValue(FactuCnfMetadata.TIT_UNID).ToString();
            _diccionarioGlobal.SetValue("wc_desunidades", desc);
            // `wl_obra` comes from the global dictionary, not this table, so it must be set before
            // this loader runs. With no job support the caption is always "Obras".
            if (Convert.ToBoolean(_diccionarioGlobal.GetValue("wl_obra")))
            {
                desc = (String.IsNullOrWhiteSpace(_diccionarioTabla.GetValue(FactuCnfMetadata.TIT_CENTRO).ToString())) ? "Obras" : _diccionarioTabla.GetValue(FactuCnfMetadata.TIT_CENTRO).ToString();
            }
            else
            {
                desc = "Obras";
            }
            _diccionarioGlobal.SetValue("wc_desobra", desc);

            _diccionarioGlobal.SetValue("wl_presupuesto", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.PRESUPUESTO)));
            _diccionarioGlobal.SetValue("wl_iva_inc", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.V_IVA_INC)));
            // A direct `(int)` cast unboxes, so the stored value must be a boxed `int`. Any other
            // numeric type throws `InvalidCastException`, unlike the `Convert.ToInt32` calls
            // further down.
            _diccionarioGlobal.SetValue("wn_dias", (int)_diccionarioTabla.GetValue(FactuCnfMetadata.DIAS_ENTRE));
            _diccionarioGlobal.SetValue("wc_viva_dol", _diccionarioTabla.GetValue(FactuCnfMetadata.V_IVA_DOL).ToString());
            _diccionarioGlobal.SetValue("wc_vcta_dol", _diccionarioTabla.GetValue(FactuCnfMetadata.V_CTA_DOL).ToString());
            _diccionarioGlobal.SetValue("wl_civa_inc", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.C_IVA_INC)));
            _diccionarioGlobal.SetValue("wc_civa_dol", _diccionarioTabla.GetValue(FactuCnfMetadata.C_IVA_DOL).ToString());
            _diccionarioGlobal.SetValue("wc_ccta_dol", _diccionarioTabla.GetValue(FactuCnfMetadata.C_CTA_DOL).ToString());

            // Equivalent to TRASPCOM && !isLotes. Example: TRASPCOM true with LOTES active gives
            // false, and with LOTES inactive gives true. The same rule applies to TRASPVEN on the
            // next line.
            _diccionarioGlobal.SetValue("wl_traspcom", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.TRASPCOM)) && !isLotes ? Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.TRASPCOM)) : false);
            _diccionarioGlobal.SetValue("wl_traspven", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.TRASPVEN)) && !isLotes ? Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.TRASPVEN)) : false);

            _diccionarioGlobal.SetValue("wl_articulo", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.EXPANDIR)));
            _diccionarioGlobal.SetValue("wn_calvencom", Convert.ToInt32(_diccionarioTabla.GetValue(FactuCnfMetadata.CALVENCOM)));
            _diccionarioGlobal.SetValue("wn_vAlbDtos", Convert.ToInt32(_diccionarioTabla.GetValue(FactuCnfMetadata.VALBDTOS)));
            _diccionarioGlobal.SetValue("wn_cAlbDtos", Convert.ToInt32(_diccionarioTabla.GetValue(FactuCnfMetadata.CALBDTOS)));
            _diccionarioGlobal.SetValue("wn_c_albacom", Convert.ToInt32(_diccionarioTabla.GetValue(FactuCnfMetadata.C_ALBACOM)));
            _diccionarioGlobal.SetValue("wc_empstock", _diccionarioTabla.GetValue(FactuCnfMetadata.EMP_STOCK).ToString());

            _diccionarioGlobal.SetValue("wl_albaven", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.V_CERRADO)));
            _diccionarioGlobal.SetValue("wl_albacom", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.C_CERRADO)));
            _diccionarioGlobal.SetValue("wc_tarifapret", _diccionarioTabla.GetValue(FactuCnfMetadata.TARIFAPRET).ToString());
            // Conversion factor stored as a `float`.
            _diccionarioGlobal.SetValue("wn_euro", Convert.ToSingle(_diccionarioTabla.GetValue(FactuCnfMetadata.CONVERSION)));
            _diccionarioGlobal.SetValue("wl_albdef", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.ALBDEF)));
            // Number of delivery note copies, stored as `Int16`.
            _diccionarioGlobal.SetValue("wn_copiasalb", Convert.ToInt16(_diccionarioTabla.GetValue(FactuCnfMetadata.C_ALBAVEN)));
            _diccionarioGlobal.SetValue("wl_traspasoportes", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.TRAS_POR)));
            _diccionarioGlobal.SetValue("wl_autofacturacompras", Convert.ToBoolean(_diccionarioTabla.GetValue(FactuCnfMetadata.AUTOFACCOM)));
        }
    }
}
