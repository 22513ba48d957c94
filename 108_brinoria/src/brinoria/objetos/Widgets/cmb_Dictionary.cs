/*
 * Serves as the base for dropdowns backed by a Dictionary<string, string>. GetStandardValues calls
 * the overridable _CargarDatos and offers only the dictionary's values, in enumeration order.
 * Subclasses override _CargarDatos to read a different member of the edited object.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.objetos.Widgets
{
    public class cmb_Dictionary : cmb_List
    {
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            Dictionary<string, string> _Datos = _CargarDatos(context);
            List<string> _ListaDatos = new List<string>();
            // Keys are dropped here, so {"1":"Ventas","2":"Compras"} shows as Ventas, Compras.
            foreach(var Dato in _Datos) {
                _ListaDatos.Add(Dato.Value);
            }
            return new TypeConverter.StandardValuesCollection(_ListaDatos);
        }

        public virtual Dictionary<string, string> _CargarDatos(ITypeDescriptorContext context) {
            Dictionary<string, string> _listCmb = new Dictionary<string, string>();
            // All three of context, instance and property descriptor must be present; otherwise,
            // or if reading _Datos throws, an empty dictionary is returned.
            if(context != null && context.Instance != null && context.PropertyDescriptor != null) {
                try {
                    _listCmb = ((dynamic)context.Instance)._Datos;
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
