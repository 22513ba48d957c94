/*
 * Reads the TipoConfiguracionModeloImpuestosInfo attached to a TipoConfiguracionModeloImpuestos
 * enum member by reflection and returns its type code, description or extra description.
 */
using System;
using System.Linq;

namespace CallaBex.S50.Modelos.Clases
{
    public static class EnumTipoConfiguracionModeloImpuestosExtensions
    {
        public static TAttribute __GetAttribute<TAttribute>(this TipoConfiguracionModeloImpuestos value) where TAttribute : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            // A value with no named member makes GetField throw; SingleOrDefault returns null when
            // the attribute is missing and throws if it is repeated.
            return type.GetField(name)
                .GetCustomAttributes(false)
                .OfType<TAttribute>()
                .SingleOrDefault();
        }
    }

    public static class TipoConfiguracionModeloImpuestosExtensions
    {
        public static string __Codigo(this TipoConfiguracionModeloImpuestos p)
        {
            // __Codigo returns the attribute's _Tipo; like the other accessors it throws on a
            // member without the attribute.
            return p.__GetAttribute<TipoConfiguracionModeloImpuestosInfo>()._Tipo;
        }

        public static string __Descripcion(this TipoConfiguracionModeloImpuestos p)
        {
            return p.__GetAttribute<TipoConfiguracionModeloImpuestosInfo>()._Descripcion;
        }

        
        public static string __DescripcionAdicional(this TipoConfiguracionModeloImpuestos p)
        {
            return p.__GetAttribute<TipoConfiguracionModeloImpuestosInfo>()._DescripcionAdicional;
        }
    }
}
