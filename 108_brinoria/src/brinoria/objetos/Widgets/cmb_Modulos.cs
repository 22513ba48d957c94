/*
 * Unlike the dictionary-based dropdowns, reads a List<string> from the edited object's _Modulos
 * through dynamic binding.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using brinoria.formul.Forms;

namespace brinoria.objetos.Widgets
{
    public class cmb_Modulos : cmb_List
    {
        public virtual List<string> _CargarDatos(ITypeDescriptorContext context) {
            List<string> _listCmb = new List<string>();
            // An incomplete context, or a failed read of _Modulos, leaves the empty list in place.
            if(context != null && context.Instance != null && context.PropertyDescriptor != null) {
                try {
                    _listCmb = ((dynamic)context.Instance)._Modulos;
                } catch(Exception ex) {
                    _listCmb = new List<string>();
                }
            }
            return _listCmb;
        }
    }
}
