using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System;

namespace brinoria.objetos.Widgets
{
    public class PropertyTypeConverterDesktop : ExpandableObjectConverter
    {
        /// <summary>
        /// Shows only properties whose category is General, Personalizado or Widget; all others are
        /// hidden from the grid.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
            /* Gets the properties as per the attributes list. */
            var properties = base.GetProperties(context, value, attributes);

            /*Creating new list of properties whjich are going to be displayed.*/
            var InspectorProperties = new List<PropertyDescriptor>(properties.Count);
            var InspectorCategorias = new List<string>() { "General", "Personalizado", "Widget" };

            /* Filter by category */
            foreach(var prop in properties) {
                // Category matching is exact and case-sensitive, so a differently spelled category
                // is dropped.
                if(InspectorCategorias.Contains(((PropertyDescriptor)prop).Category)) {
                    InspectorProperties.Add((PropertyDescriptor)prop);
                }
            }

            // The returned collection is read-only.
            return new PropertyDescriptorCollection(InspectorProperties.ToArray(), true);
        }
    }
}
