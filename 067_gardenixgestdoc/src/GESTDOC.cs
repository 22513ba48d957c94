/*
 * Keeps one loaded gestdoc add-on object in static fields and hands it out, reloading it when
 * forced or when the current company or group changes.
 */
using brinoria.global;
using brinoria.functions;
using System;


namespace gardenix.gestdoc
{
    public static class GESTDOC
    {
        private static gestdoc _oObjetoGestDoc = null;
        /// <summary>
        /// Company and group the cached object was loaded for.
        /// </summary>
        private static string _cEmpresa = string.Empty;
        private static string _cGrupo = string.Empty;
        public static string _NombreAddOn = "GESTDOC";
        public static string _ArticuloAddon = "ASF50GESTDOC";

        public static gestdoc _Get_Objeto_GestDoc(bool tlLoad = false)
        {
            // Reload happens on first use, when forced, or when the company or group differs from
            // the stored values.
            if (_oObjetoGestDoc == null
                || tlLoad
                || _cEmpresa != Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
                || _cGrupo != FUNCTIONS._Grupo_Actual())
            {
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _cGrupo = FUNCTIONS._Grupo_Actual();

                var lcAddonClass = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);

                // When no add-on is found, the earlier object, possibly null, is returned, though
                // company and group were already updated.
                if (lcAddonClass != null)
                {
                    _oObjetoGestDoc = (gestdoc)lcAddonClass;
                    _oObjetoGestDoc._Load();
                }
            }

            return _oObjetoGestDoc;
        }
    }
}
