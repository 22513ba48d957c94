/*
 * Copies accounting configuration into the global dictionary. When the books folder is blank, it
 * builds a default, saves it and then uses it.
 */
using System;
using System.IO;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaContaCnfLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaContaCnfLoader(string empresa)
            : base(empresa)
        {
            _keyTabla = brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.ContaCnf;
        }

        /// <summary>
        /// Field names come from ContaCnfMetadata constants, except ruta_libr, which is a literal.
        /// </summary>
        protected override void Internal_LoadInGlobal()
        {
            _diccionarioGlobal.SetValue("wl_secundar", Convert.ToBoolean(_diccionarioTabla.GetValue(global.Diccionarios.ContaCnfMetadata.SECUNDAR)));
            // The direct (int) cast unboxes, so the stored value must be a boxed int. A decimal or
            // long there throws InvalidCastException.
            _diccionarioGlobal.SetValue("wn_diasriesgo", (int)_diccionarioTabla.GetValue(global.Diccionarios.ContaCnfMetadata.DIAS_RIESGO));
            // These two are trimmed after Convert.ToString, which also turns null into "". DIRPAGA
            // below is neither trimmed nor null-tolerant.
            _diccionarioGlobal.SetValue("wc_ctacobroefec", Convert.ToString(_diccionarioTabla.GetValue(global.Diccionarios.ContaCnfMetadata.COBROEFEC)).Trim());
            _diccionarioGlobal.SetValue("wc_ivagasdev", Convert.ToString(_diccionarioTabla.GetValue(global.Diccionarios.ContaCnfMetadata.IVAGASDEV)).Trim());
            _diccionarioGlobal.SetValue("wc_dirpaga", _diccionarioTabla.GetValue(global.Diccionarios.ContaCnfMetadata.DIRPAGA).ToString());


            // Blank means empty or whitespace only. The default joins wc_iniservidor, which must
            // already be in the global dictionary, with Libros\. For example, C:\Srv gives
            // C:\Srv\Libros\, and a missing value gives just Libros\.
            if (string.IsNullOrWhiteSpace(_diccionarioTabla.GetValue("ruta_libr").ToString()))
            {
                string ruta_libr = Path.Combine(Convert.ToString(_diccionarioGlobal.GetValue("wc_iniservidor")), @"Libros\");
                // The new path is saved through the data-access object under _key. It is also
                // written back into the table before the read below, so wc_dirlibros gets the
                // default in the same run.
                _diccionariosLoaderDA.UpdateRutaLibros(ruta_libr, _key);
                _diccionarioTabla.SetValue("ruta_libr", ruta_libr);
            }
            _diccionarioGlobal.SetValue("wc_dirlibros", _diccionarioTabla.GetValue("ruta_libr").ToString());
        }
    }

}
