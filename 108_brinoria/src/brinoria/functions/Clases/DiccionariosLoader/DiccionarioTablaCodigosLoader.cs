/*
 * Copies the Codigos table's company codes into the global dictionary after the inherited load
 * step. Text fields go to wc_ keys and numeric fields to wn_ decimals, and the country name is
 * added through one data-access lookup.
 */
using System;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaCodigosLoader : DiccionarioTablaLoader
    {

        public DiccionarioTablaCodigosLoader(string empresa)
            : base(empresa)
        {
            _keyTabla = brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.Codigos;
            
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            _diccionarioGlobal.SetValue("wc_idiomapred", _diccionarioTabla.GetValue("idiomapred").ToString());
            // iva_portes and iva_portesc lose their underscore in the global names wc_ivaportes
            // and wc_ivaportesc.
            _diccionarioGlobal.SetValue("wc_ivaportes", _diccionarioTabla.GetValue("iva_portes").ToString());
            _diccionarioGlobal.SetValue("wc_ivaportesc", _diccionarioTabla.GetValue("iva_portesc").ToString());
            _diccionarioGlobal.SetValue("wc_vendedor", _diccionarioTabla.GetValue("vendedor").ToString());
            _diccionarioGlobal.SetValue("wc_rutaidep", _diccionarioTabla.GetValue("rutaidep").ToString());
            // These four values are stored as decimals under wn_ keys. Convert.ToDecimal turns a
            // null value into 0 and parses a string with the current culture.
            _diccionarioGlobal.SetValue("wn_nat1", Convert.ToDecimal(_diccionarioTabla.GetValue("nat1")));
            _diccionarioGlobal.SetValue("wn_nat2", Convert.ToDecimal(_diccionarioTabla.GetValue("nat2")));
            _diccionarioGlobal.SetValue("wn_regestat", Convert.ToDecimal(_diccionarioTabla.GetValue("regestat")));
            _diccionarioGlobal.SetValue("wn_modotrans", Convert.ToDecimal(_diccionarioTabla.GetValue("modotrans")));
            _diccionarioGlobal.SetValue("wc_emppais", _diccionarioTabla.GetValue("pais").ToString());
            // The country code from the line above is passed to
            // _diccionariosLoaderDA.GetNombrePais, and the result is stored as wc_emppaisnombre.
            _diccionarioGlobal.SetValue("wc_emppaisnombre", _diccionariosLoaderDA.GetNombrePais(_diccionarioTabla.GetValue("pais").ToString()));

            // Convert.ToString gives "" for a null aranceles value, where calling ToString on null
            // would throw.
            _diccionarioGlobal.SetValue("wc_aranceles", Convert.ToString(_diccionarioTabla.GetValue("aranceles")));
        }

    }




}
