
/*
 * Copies the account-code settings of the CodCom table into the global dictionary under
 * wc_-prefixed keys, after the inherited load step has run. The class sets only the table key in
 * its constructor and overrides Internal_LoadInGlobal. Its source, _diccionarioTabla, and its
 * target, _diccionarioGlobal, are inherited fields that are never assigned here. Every value is
 * stored as the text its ToString gives. Most fields are read without a presence check, while
 * eleven optional ones fall back to an empty string.
 */
namespace brinoria.functions.Clases.DiccionariosLoader
{
    /// <summary>
    /// Loader for the CodCom table, and the only loader here built without an empresa argument.
    /// </summary>
    public class DiccionarioTablaCodComLoader : DiccionarioTablaLoader
    {

        /// <summary>
        /// Passes null to the base where the other loaders forward their empresa argument. The only
        /// state set here is the table key that selects the CodCom table.
        /// </summary>
        public DiccionarioTablaCodComLoader()
            : base(null)
        {
            

            _keyTabla = brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.CodCom;
         }

        /// <summary>
        /// Runs the base step first and then writes one global entry per table field. Each global
        /// key is the field name with a wc_ prefix, except where a rename is noted below. Unguarded
        /// fields call ToString on the value directly, so a null value there throws
        /// NullReferenceException and stops the remaining copies. Entries written before the
        /// failure stay in the global dictionary.
        /// </summary>
        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            

            // Example: a value "430" under cliente becomes wc_cliente = "430". A non-string value
            // is turned into text by its own ToString, so numeric or boolean fields arrive in the
            // global as strings.
            _diccionarioGlobal.SetValue("wc_cliente", _diccionarioTabla.GetValue("cliente").ToString());
            _diccionarioGlobal.SetValue("wc_proveed", _diccionarioTabla.GetValue("proveed").ToString());
            _diccionarioGlobal.SetValue("wc_acreed", _diccionarioTabla.GetValue("acreed").ToString());
            _diccionarioGlobal.SetValue("wc_remupenpag", _diccionarioTabla.GetValue("remupenpag").ToString());
            _diccionarioGlobal.SetValue("wc_ctasueldo", _diccionarioTabla.GetValue("ctasueldo").ToString());
            _diccionarioGlobal.SetValue("wc_ctadevoluc", _diccionarioTabla.GetValue("ctadevoluc").ToString());
            _diccionarioGlobal.SetValue("wc_ctadevoluv", _diccionarioTabla.GetValue("ctadevoluv").ToString());
            _diccionarioGlobal.SetValue("wc_ctarappelc", _diccionarioTabla.GetValue("ctarappelc").ToString());
            _diccionarioGlobal.SetValue("wc_ctarappelv", _diccionarioTabla.GetValue("ctarappelv").ToString());
            _diccionarioGlobal.SetValue("wc_deudor", _diccionarioTabla.GetValue("deudor").ToString());
            _diccionarioGlobal.SetValue("wc_compra", _diccionarioTabla.GetValue("compra").ToString());
            _diccionarioGlobal.SetValue("wc_venta", _diccionarioTabla.GetValue("venta").ToString());
            _diccionarioGlobal.SetValue("wc_banco", _diccionarioTabla.GetValue("banco").ToString());
            // bancodiv is optional. When the table has no such key, wc_bancodiv is set to the
            // empty string instead of failing, so readers of that key see "" for a missing field.
            _diccionarioGlobal.SetValue("wc_bancodiv", _diccionarioTabla.ContainsKey("bancodiv") ? _diccionarioTabla.GetValue("bancodiv").ToString() : "");

            _diccionarioGlobal.SetValue("wc_caja", _diccionarioTabla.GetValue("caja").ToString());
            _diccionarioGlobal.SetValue("wc_ivasop", _diccionarioTabla.GetValue("ivasop").ToString());
            _diccionarioGlobal.SetValue("wc_ivarep", _diccionarioTabla.GetValue("ivarep").ToString());
            _diccionarioGlobal.SetValue("wc_retsopor", _diccionarioTabla.GetValue("retsopor").ToString());

            _diccionarioGlobal.SetValue("wc_retreper", _diccionarioTabla.GetValue("retreper").ToString());
            _diccionarioGlobal.SetValue("wc_cdolar", _diccionarioTabla.GetValue("cdolar").ToString());
            _diccionarioGlobal.SetValue("wc_vdolar", _diccionarioTabla.GetValue("vdolar").ToString());
            _diccionarioGlobal.SetValue("wc_cdtos", _diccionarioTabla.GetValue("cdtos").ToString());
            _diccionarioGlobal.SetValue("wc_vdtos", _diccionarioTabla.GetValue("vdtos").ToString());
            _diccionarioGlobal.SetValue("wc_existen", _diccionarioTabla.GetValue("existen").ToString());
            _diccionarioGlobal.SetValue("wc_varia", _diccionarioTabla.GetValue("varia").ToString());
            // Renamed copy: the field perdida is stored as wc_perdi, so searching the global keys
            // by field name will not find it.
            _diccionarioGlobal.SetValue("wc_perdi", _diccionarioTabla.GetValue("perdida").ToString());
            _diccionarioGlobal.SetValue("wc_efec_cli", _diccionarioTabla.GetValue("efec_cli").ToString());
            _diccionarioGlobal.SetValue("wc_efec_pro", _diccionarioTabla.GetValue("efec_pro").ToString());
            // efec_acre follows the same optional pattern as bancodiv and yields "" when absent.
            _diccionarioGlobal.SetValue("wc_efec_acre", _diccionarioTabla.ContainsKey("efec_acre") ? _diccionarioTabla.GetValue("efec_acre").ToString() : "");
            _diccionarioGlobal.SetValue("wc_gtoimp", _diccionarioTabla.GetValue("gtoimp").ToString());

            // userinf is stored as wc_user_inf, with an underscore that the field name does not
            // have.
            _diccionarioGlobal.SetValue("wc_user_inf", _diccionarioTabla.GetValue("userinf").ToString());
            _diccionarioGlobal.SetValue("wc_paginasup", _diccionarioTabla.GetValue("paginasup").ToString());
            _diccionarioGlobal.SetValue("wc_paginainf", _diccionarioTabla.GetValue("paginainf").ToString());
            _diccionarioGlobal.SetValue("wc_impfecha", _diccionarioTabla.GetValue("impfecha").ToString());

            _diccionarioGlobal.SetValue("wc_imphora", _diccionarioTabla.GetValue("imphora").ToString());
            _diccionarioGlobal.SetValue("wc_impejer", _diccionarioTabla.GetValue("impejer").ToString());
            _diccionarioGlobal.SetValue("wc_impnombre", _diccionarioTabla.GetValue("impnombre").ToString());

            _diccionarioGlobal.SetValue("wc_ivacee", _diccionarioTabla.GetValue("ivacee").ToString());
            _diccionarioGlobal.SetValue("wc_comppen", _diccionarioTabla.GetValue("comppen").ToString());
            _diccionarioGlobal.SetValue("wc_ventapen", _diccionarioTabla.GetValue("ventapen").ToString());
            _diccionarioGlobal.SetValue("wc_difnegcam", _diccionarioTabla.GetValue("difnegcam").ToString());
            _diccionarioGlobal.SetValue("wc_difposcam", _diccionarioTabla.GetValue("difposcam").ToString());
            _diccionarioGlobal.SetValue("wc_recfinan", _diccionarioTabla.GetValue("recfinan").ToString());
            // The global names differ from the fields here: portes feeds wc_portesven and portesc
            // feeds wc_portescom.
            _diccionarioGlobal.SetValue("wc_portesven", _diccionarioTabla.GetValue("portes").ToString());
            _diccionarioGlobal.SetValue("wc_portescom", _diccionarioTabla.GetValue("portesc").ToString());
            _diccionarioGlobal.SetValue("wc_envcompras", _diccionarioTabla.GetValue("envcompras").ToString());
            _diccionarioGlobal.SetValue("wc_envventas", _diccionarioTabla.GetValue("envventas").ToString());
            _diccionarioGlobal.SetValue("wc_efec_dto", _diccionarioTabla.GetValue("efec_dto").ToString());


            _diccionarioGlobal.SetValue("wc_clivarios", _diccionarioTabla.GetValue("clivarios").ToString());
            _diccionarioGlobal.SetValue("wc_hpubdeud", _diccionarioTabla.GetValue("hpubdeud").ToString());
            _diccionarioGlobal.SetValue("wc_hpubacre", _diccionarioTabla.GetValue("hpubacre").ToString());

            _diccionarioGlobal.SetValue("wc_pendedsop", _diccionarioTabla.GetValue("pendedsop").ToString());
            _diccionarioGlobal.SetValue("wc_recsopcdev", _diccionarioTabla.GetValue("recsopcdev").ToString());
            _diccionarioGlobal.SetValue("wc_pendevrep", _diccionarioTabla.GetValue("pendevrep").ToString());
            _diccionarioGlobal.SetValue("wc_recrepcdev", _diccionarioTabla.GetValue("recrepcdev").ToString());
            // The field prtivsnode feeds wc_prtivsopnd, while the neighbouring prt fields keep
            // their own names after the prefix.
            _diccionarioGlobal.SetValue("wc_prtivsopnd", _diccionarioTabla.GetValue("prtivsnode").ToString());
            _diccionarioGlobal.SetValue("wc_prtivsndpd", _diccionarioTabla.GetValue("prtivsndpd").ToString());
            _diccionarioGlobal.SetValue("wc_prtrgapiac", _diccionarioTabla.GetValue("prtrgapiac").ToString());
            _diccionarioGlobal.SetValue("wc_prtrganiac", _diccionarioTabla.GetValue("prtrganiac").ToString());
            _diccionarioGlobal.SetValue("wc_prtrgapii", _diccionarioTabla.GetValue("prtrgapii").ToString());
            _diccionarioGlobal.SetValue("wc_prtrganii", _diccionarioTabla.GetValue("prtrganii").ToString());
            // Three more optional fields: a missing ctaent, ctaentp or ctaivadec yields "" in its
            // global key rather than an exception.
            _diccionarioGlobal.SetValue("wc_ctaent", _diccionarioTabla.ContainsKey("ctaent") ? _diccionarioTabla.GetValue("ctaent").ToString() : "");
            _diccionarioGlobal.SetValue("wc_ctaentp", _diccionarioTabla.ContainsKey("ctaentp") ? _diccionarioTabla.GetValue("ctaentp").ToString() : "");
            _diccionarioGlobal.SetValue("wc_ctaivadec", _diccionarioTabla.ContainsKey("ctaivadec") ? _diccionarioTabla.GetValue("ctaivadec").ToString() : "");

            _diccionarioGlobal.SetValue("wc_gtosbanc", _diccionarioTabla.GetValue("gtosbanc").ToString());

            // The four efec_rem fields are optional in the same way and default to the empty
            // string.
            _diccionarioGlobal.SetValue("wc_efec_remc", _diccionarioTabla.ContainsKey("efec_remc") ? _diccionarioTabla.GetValue("efec_remc").ToString() : "");
            _diccionarioGlobal.SetValue("wc_efec_remcd", _diccionarioTabla.ContainsKey("efec_remcd") ? _diccionarioTabla.GetValue("efec_remcd").ToString() : "");
            _diccionarioGlobal.SetValue("wc_efec_remp", _diccionarioTabla.ContainsKey("efec_remp") ? _diccionarioTabla.GetValue("efec_remp").ToString() : "");
            _diccionarioGlobal.SetValue("wc_efec_rempa", _diccionarioTabla.ContainsKey("efec_rempa") ? _diccionarioTabla.GetValue("efec_rempa").ToString() : "");

            _diccionarioGlobal.SetValue("wc_repgasdev", _diccionarioTabla.GetValue("repgasdev").ToString());
            _diccionarioGlobal.SetValue("wc_clidudco", _diccionarioTabla.GetValue("clidudco").ToString());

            _diccionarioGlobal.SetValue("wc_ctapuente", _diccionarioTabla.GetValue("ctapuente").ToString());
            // suplidos is stored under wc_ctasuplidos. The recsop and recrep entries that follow
            // are optional and default to "".
            _diccionarioGlobal.SetValue("wc_ctasuplidos", _diccionarioTabla.GetValue("suplidos").ToString());
            _diccionarioGlobal.SetValue("wc_recsop", _diccionarioTabla.ContainsKey("recsop") ? _diccionarioTabla.GetValue("recsop").ToString() : "");
            _diccionarioGlobal.SetValue("wc_recrep", _diccionarioTabla.ContainsKey("recrep") ? _diccionarioTabla.GetValue("recrep").ToString() : "");

            // clave2 gets a table-qualified global name, wc_codcom_clave2, rather than wc_clave2.
            _diccionarioGlobal.SetValue("wc_codcom_clave2", _diccionarioTabla.GetValue("clave2").ToString());
            // anticiprem is read without a guard, so like every other unguarded field it needs a
            // non-null value to avoid the exception.
            _diccionarioGlobal.SetValue("wc_anticiprem", _diccionarioTabla.GetValue("anticiprem").ToString());

        }

        

    }




}
