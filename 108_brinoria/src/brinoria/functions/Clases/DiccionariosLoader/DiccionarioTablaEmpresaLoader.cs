/*
 * Copies one company's settings from the company table dictionary into the global dictionary.
 * These include name and contact details, stock coefficients, VAT type and accounting period,
 * warehouse, invoice series letter, prorrata settings and the list of sections to work with. The
 * four private flag properties return false when their column is absent, so older tables without
 * those columns still load. The warehouse and series letter values from the INI file take priority
 * over the table. The section arrays depend on whether the company is consolidated, and a normal
 * company reads `wc_empstock`, which `DiccionarioTablaFactuCnfLoader` writes.
 */
using brinoria.interficies.Diccionario;
using brinoria.global.Diccionarios;
using System;
using System.Data;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaEmpresaLoader : DiccionarioTablaLoader
    {
        /// <summary>
        /// False when the table has no `stcoef_ent` column; otherwise the stored value converted
        /// with `Convert.ToBoolean`.
        /// </summary>
        private bool _STCOEF_ENT
        {
            get
            {
                return _diccionarioTabla.ContainsKey("stcoef_ent") && Convert.ToBoolean(_diccionarioTabla.GetValue("stcoef_ent"));
            }
        }
        private bool _STCOEF_SOR
        {
            get
            {
                return _diccionarioTabla.ContainsKey("stcoef_sor") && Convert.ToBoolean(_diccionarioTabla.GetValue("stcoef_sor"));
            }
        }
        private bool _DTOIMP
        {
            get
            {
                return _diccionarioTabla.ContainsKey("dtoimp") && Convert.ToBoolean(_diccionarioTabla.GetValue("dtoimp"));
            }
        }

        private bool _EOS
        {
            get
            {
                return _diccionarioTabla.ContainsKey("eos") && Convert.ToBoolean(_diccionarioTabla.GetValue("eos"));
            }
        }        

        /// <summary>
        /// Assigning `_keyTabla` runs the base setter, which builds `_diccionarioTabla` for the
        /// Empresa table and this company key. `_key` is already set by the base constructor at
        /// that point.
        /// </summary>
        public DiccionarioTablaEmpresaLoader(string empresa) : base(empresa)
        {
            _keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.Empresa;
        }

        protected override void Internal_LoadInGlobal()
        {
            // Most columns are copied as strings via `ToString()`, so each of these columns must
            // yield a non-null value from `GetValue`.
            _diccionarioGlobal.SetValue("wc_moneda", _diccionarioTabla.GetValue("moneda").ToString());

            _diccionarioGlobal.SetValue("wc_mascaraeuro", "999,999,999,999.9999");
            _diccionarioGlobal.SetValue("wc_empnombre1", _diccionarioTabla.GetValue("nombre").ToString());
            _diccionarioGlobal.SetValue("wc_empnombre2", _diccionarioTabla.GetValue("nombre2").ToString());
            _diccionarioGlobal.SetValue("wc_empdireccion", _diccionarioTabla.GetValue("direccion").ToString());
            _diccionarioGlobal.SetValue("wc_empcodpos", _diccionarioTabla.GetValue("codpos").ToString());
            _diccionarioGlobal.SetValue("wc_emppoblacion", _diccionarioTabla.GetValue("poblacion").ToString());
            _diccionarioGlobal.SetValue("wc_empprovincia", _diccionarioTabla.GetValue("provincia").ToString());
            _diccionarioGlobal.SetValue("wc_emptelefono", _diccionarioTabla.GetValue("telefono").ToString());
            _diccionarioGlobal.SetValue("wc_empfax", _diccionarioTabla.GetValue("fax").ToString());
            _diccionarioGlobal.SetValue("wc_empmobil", _diccionarioTabla.GetValue("mobil").ToString());
            _diccionarioGlobal.SetValue("wc_empcif", _diccionarioTabla.GetValue("cif").ToString());
            _diccionarioGlobal.SetValue("wc_empmail", _diccionarioTabla.GetValue("email").ToString());
            _diccionarioGlobal.SetValue("wc_emphttp", _diccionarioTabla.GetValue("http").ToString());
            _diccionarioGlobal.SetValue("wc_tarifacf", _diccionarioTabla.GetValue("tarifacf").ToString());
            // Uses the guarded properties, so a missing coefficient column loads as false instead
            // of failing.
            _diccionarioGlobal.SetValue("wn_stockcoef_ent", _STCOEF_ENT);
            _diccionarioGlobal.SetValue("wn_stockcoef_sor", _STCOEF_SOR);
            _diccionarioGlobal.SetValue("wc_tipo_iva", _diccionarioTabla.GetValue("tipo_iva"));
            _diccionarioGlobal.SetValue("wd_periodoini", Convert.ToDateTime(_diccionarioTabla.GetValue("periodoini")));
            _diccionarioGlobal.SetValue("wd_periodofin", Convert.ToDateTime(_diccionarioTabla.GetValue("periodofin")));
            _diccionarioGlobal.SetValue("wl_dtoimpcom", _DTOIMP);
            // Warehouse precedence: the INI `[ALMACEN]` value, then the table's `almacen`, then
            // the global `wc_almacen_config`. Example: INI blank, table "  ", config "02" gives
            // "02". If both the table and the config are blank, the blank table value is kept.
            string almacen = FUNCTIONS.LeerConfigIni("[ALMACEN]", "", "");
            if (String.IsNullOrWhiteSpace(almacen))
            {
                almacen = _diccionarioTabla.GetValue("almacen").ToString();
                // Expects `wc_almacen_config` to already be present in the global dictionary,
                // since `ToString()` is called on it whenever the table value is blank.
                if (string.IsNullOrWhiteSpace(almacen) && !string.IsNullOrWhiteSpace(_diccionarioGlobal.GetValue("wc_almacen_config").ToString()))
                {
                    almacen = _diccionarioGlobal.GetValue("wc_almacen_config").ToString();
                }
            }
            _diccionarioGlobal.SetValue("wc_almacen", almacen);

            _diccionarioGlobal.SetValue("wc_almfabri", _diccionarioTabla.GetValue("almfabri").ToString());
            // A non-blank INI `[LETRA]` value overrides the series letter stored in the company
            // table.
            string letraSerieFactura = FUNCTIONS.LeerConfigIni("[LETRA]", "", "");
            if (String.IsNullOrWhiteSpace(letraSerieFactura))
            {
                letraSerieFactura = _diccionarioTabla.GetValue("letra").ToString();
            }
            _diccionarioGlobal.SetValue("wc_letra", letraSerieFactura);
            _diccionarioGlobal.SetValue("wc_tipo_iva", _diccionarioTabla.GetValue("tipo_iva"));
            _diccionarioGlobal.SetValue("wd_periodoini", Convert.ToDateTime(_diccionarioTabla.GetValue("periodoini")));
            _diccionarioGlobal.SetValue("wd_periodofin", Convert.ToDateTime(_diccionarioTabla.GetValue("periodofin")));
            _diccionarioGlobal.SetValue("wl_suplidos", Convert.ToBoolean(_diccionarioTabla.GetValue("suplidos")));
            _diccionarioGlobal.SetValue("wc_iva_suplidos", Convert.ToString(_diccionarioTabla.GetValue("ivasuplidos")));

            // Missing `eos` column loads as false; otherwise the column value is converted.
            _diccionarioGlobal.SetValue("wl_eos", (_diccionarioTabla.ContainsKey("eos")) ? Convert.ToBoolean(_diccionarioTabla.GetValue("eos")) : false);
            
            _diccionarioGlobal.SetValue("wl_prorrata_aplicar", Convert.ToBoolean(_diccionarioTabla.GetValue("prtaplicar")));
            _diccionarioGlobal.SetValue("wl_prorrata_baja", Convert.ToBoolean(_diccionarioTabla.GetValue("prtbaja")));
            // A null, DBNull or blank date is stored as null rather than passed to
            // `Convert.ToDateTime`, which would throw `FormatException` on an empty string.
            if (!String.IsNullOrWhiteSpace(Convert.ToString(_diccionarioTabla.GetValue("prtfecha"))))
            {
                _diccionarioGlobal.SetValue("wd_prorrata_fini", Convert.ToDateTime(_diccionarioTabla.GetValue("prtfecha")));
            }
            else
            {
                _diccionarioGlobal.SetValue("wd_prorrata_fini", null);
            }
            if (!String.IsNullOrWhiteSpace(Convert.ToString(_diccionarioTabla.GetValue("prtfechads"))))
            {
                _diccionarioGlobal.SetValue("wd_prorrata_ffin", Convert.ToDateTime(_diccionarioTabla.GetValue("prtfechads")));
            }
            else
            {
                _diccionarioGlobal.SetValue("wd_prorrata_ffin", null);
            }
            // Prorrata regime and percentage are stored as strings, not numbers, despite the `wn_`
            // prefix.
            _diccionarioGlobal.SetValue("wn_prorrata_regimen", Convert.ToString(_diccionarioTabla.GetValue("prttipo")));
            _diccionarioGlobal.SetValue("wn_prorrata_porcen", Convert.ToString(_diccionarioTabla.GetValue("prtprc")));

            // A `tipo` starting with "C" marks a consolidated company. `tipo` needs at least one
            // character, or `Substring(0, 1)` throws `ArgumentOutOfRangeException`.
            if (_diccionarioTabla.GetValue("tipo").ToString().Substring(0, 1) == "C")
            {
                DataTable dt = new DataTable();
                _diccionarioGlobal.SetValue("wl_normal", false);
                // Fetches the sections consolidated under this company. Both arrays are sized to
                // the row count and filled in row order, so index i of each refers to the same
                // section.
                dt = _diccionariosLoaderDA.GetSeccionConsolid(_key);

                string[] Wa_consolid = new string[dt.Rows.Count];
                string[] Wa_empstock = new string[dt.Rows.Count];
                int i = 0;
                foreach (DataRow row in dt.Rows)
                {
                    Wa_consolid[i] = dt.Rows[i]["seccion"].ToString();
                    // One data-access call per section to resolve its stock company. Example:
                    // sections "01","02" give `wa_consolid` {"01","02"} and `wa_empstock` {stock
                    // of 01, stock of 02}.
                    Wa_empstock[i] = _diccionariosLoaderDA.GetEmpStock(dt.Rows[i]["seccion"].ToString());
                    i += 1;
                }
                _diccionarioGlobal.SetValue("wa_consolid", Wa_consolid);
                // `wa_gestio` receives the same section list as `wa_consolid`.
                _diccionarioGlobal.SetValue("wa_gestio", Wa_consolid);
                _diccionarioGlobal.SetValue("wa_empstock", Wa_empstock);
            }
            else
            {                
                // A non-consolidated company works only on itself: each array holds a single
                // element, the company key and its stock company. `wc_empstock` must already be in
                // the global dictionary.
                _diccionarioGlobal.SetValue("wl_normal", true);
                _diccionarioGlobal.SetValue("wa_consolid", new string[] { _key});
                _diccionarioGlobal.SetValue("wa_gestio", new string[] { _key });
                _diccionarioGlobal.SetValue("wa_empstock", new string[] { _diccionarioGlobal.GetValue("wc_empstock").ToString() });
            }
            _diccionarioGlobal.SetValue("wl_sagecontacts",Convert.ToBoolean(_diccionarioTabla.GetValue("contact")));
        }
    }
}
