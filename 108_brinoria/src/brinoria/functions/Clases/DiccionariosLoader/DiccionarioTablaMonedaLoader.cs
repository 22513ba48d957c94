/*
 * Loads the Moneda dictionary table and then sets the global decimal count and amount mask from
 * it.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies.Diccionario;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaMonedaLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaMonedaLoader(string moneda) : base(moneda)
        {
            this._keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.Moneda;
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            //refrescamos las variables globales más usadas en el sistema
            if (string.IsNullOrWhiteSpace(_diccionarioGlobal.GetValue("wc_moneda").ToString()))
            {
                // With no currency code in the global wc_moneda, the decimal count falls back to 0
                // instead of reading the table.
                _diccionarioGlobal.SetValue("wn_decimales", 0);
            }
            else
            {
                // The (int) cast unboxes, so the stored decimales value must be an int.
                _diccionarioGlobal.SetValue("wn_decimales", (int)this._diccionarioTabla.GetValue("decimales"));
            }
            _diccionarioGlobal.SetValue("wc_mascaramon", this._diccionarioTabla.GetValue("grantotal").ToString());
        }
    }
}
