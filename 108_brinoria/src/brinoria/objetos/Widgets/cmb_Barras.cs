/*
 * Supplies dropdown entries from the edited object's _Barras dictionary, read through dynamic
 * binding. The inherited GetStandardValues lists only its values.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.objetos.Widgets
{
    public class cmb_Barras : cmb_Dictionary
    {
        public override Dictionary<string, string> _CargarDatos(ITypeDescriptorContext context) {
            Dictionary<string, string> _listCmb = new Dictionary<string, string>();
            if(context != null && context.Instance != null && context.PropertyDescriptor != null) {
                // Any failure reading _Barras, such as a missing member or an incompatible type,
                // yields an empty dictionary and so an empty dropdown.
                try {
                    _listCmb = ((dynamic)context.Instance)._Barras;
                } catch(Exception ex) {
                    _listCmb = new Dictionary<string, string>();
                }
            } else {
                _listCmb = new Dictionary<string, string>();
            }
            return _listCmb;
        }
    }
}
