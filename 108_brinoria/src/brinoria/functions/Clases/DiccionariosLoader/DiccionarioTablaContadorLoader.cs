/*
 * Sets the global flag wl_series from the Contador table's series field after the inherited load
 * step.
 */
using System;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaContadorLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaContadorLoader(string empresa)
            : base(empresa)
        {

            _keyTabla = brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.Contador;
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();
            // The flag is true only when series converts to 8758 or 8578. Any other value, such as
            // 8757, gives false, and a null value converts to 0 and so also gives false.
            if (Convert.ToInt32(_diccionarioTabla.GetValue("series")) == 8758 ||
                            Convert.ToInt32(_diccionarioTabla.GetValue("series")) == 8578)
                _diccionarioGlobal.SetValue("wl_series", true);
            else
                _diccionarioGlobal.SetValue("wl_series", false);
        }
    }
}
