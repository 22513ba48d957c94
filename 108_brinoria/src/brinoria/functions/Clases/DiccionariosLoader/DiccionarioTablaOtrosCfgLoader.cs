/*
 * Loads the OtrosCfg table for a company and publishes its rec_caixa value as the global
 * wn_reccajas decimal.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies.Diccionario;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaOtrosCfgLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaOtrosCfgLoader(string empresa) : base(empresa)
        {
            this._keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.OtrosCfg;
        }

        protected override void Internal_LoadInGlobal()
        {
            // The base load is not called here, so only this one global is set.
            _diccionarioGlobal.SetValue("wn_reccajas", System.Convert.ToDecimal(_diccionarioTabla.GetValue("rec_caixa")));
        }
    }
}
