/*
 * Loads the ModConfi dictionary table for a company and, once the inherited global load has run,
 * refreshes three SII flags in the global dictionary.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies.Diccionario;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaModConfiLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaModConfiLoader(string empresa) : base(empresa)
        {
            // The table key is chosen here, after the base constructor has run with the company.
            this._keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.ModConfi;
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            //refrescamos las variables globales más usadas en el sistema
            _diccionarioGlobal.SetValue("wl_sii", (this._diccionarioTabla.ContainsKey("sii") ? (System.Convert.ToBoolean(this._diccionarioTabla.GetValue("sii"))) : false));
            // Each flag is false when its key is absent; otherwise Convert.ToBoolean reads the
            // value, so text other than true or false throws.
            _diccionarioGlobal.SetValue("wl_siiavisosventas", (this._diccionarioTabla.ContainsKey("sii_avisos") ? (System.Convert.ToBoolean(this._diccionarioTabla.GetValue("sii_avisos"))) : false));
            _diccionarioGlobal.SetValue("wl_siiavisoscompras", (this._diccionarioTabla.ContainsKey("sii_avisoc") ? (System.Convert.ToBoolean(this._diccionarioTabla.GetValue("sii_avisoc"))) : false));

        }
    }
}
