/*
 * Attribute that records one or more BrowserColumnsConfig.TipoMascara values and reports whether a
 * given value is among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.formul
{
    public class TipoMascaraAttribute : Attribute
    {
        private List<BrowserColumnsConfig.TipoMascara> _oTipos;

        public TipoMascaraAttribute(BrowserColumnsConfig.TipoMascara toTipo)
            : base()
        {
            _oTipos = new List<BrowserColumnsConfig.TipoMascara> { toTipo };
        }

        /// <summary>
        /// Called with no arguments, the list stays empty and _IsValid then returns false for every
        /// value.
        /// </summary>
        public TipoMascaraAttribute(params BrowserColumnsConfig.TipoMascara[] toTipos)
            : base()
        {
            _oTipos = new List<BrowserColumnsConfig.TipoMascara>(toTipos);
        }

        public Boolean _IsValid(BrowserColumnsConfig.TipoMascara toTipo)
        {
            return _oTipos.Contains(toTipo);
        }
    }
}
