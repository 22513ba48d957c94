/*
 * Property-grid drop-down for BuscadorInternet.Buscador. With a full designer context it lists
 * each Buscadores Description (Google, Bing, Yahoo, Personalizado), the exact strings the setter
 * compares against; otherwise the base list is used.
 */
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace brinoria.objetos
{
    public class cmb_Buscadores : brinoria.objetos.Widgets.cmb_List
    {
        public override List<String> _CargarDatos(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                List<String> datos = new List<string>();
                foreach (BuscadorInternet.Buscadores value in Enum.GetValues(typeof(BuscadorInternet.Buscadores)))
                {
                    datos.Add(FUNCTIONS._GetEnumDescription(value));
                }
                return datos;
            }
            return base._CargarDatos(context);

        }
    }
}
