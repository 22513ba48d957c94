/*
 * Attaches a code and a display name to enum members through TipoPeriodicidadInfoAttribute and
 * reads them back by reflection. __GetAttribute finds the field named after the enum value and
 * returns its attribute of the requested type, or null if the field has none. The two
 * TipoPeriodicidad helpers read properties from that result, so calling them on a member without
 * the attribute throws NullReferenceException.
 */
using System;
using System.Linq;

namespace brinoria.contabilidad
{
    public class TipoPeriodicidadInfoAttribute : Attribute
    {
        /// <summary>
        /// Both arguments default to empty, so a bare [TipoPeriodicidadInfo] gives empty strings.
        /// </summary>
        public TipoPeriodicidadInfoAttribute(
                string tcCodigoPeriodicidad = "", 
                string tcNombrePeriodicidad = "")
        {
            SetProperties(tcCodigoPeriodicidad, tcNombrePeriodicidad);
        }

        private void SetProperties(string tcCodigoPeriodicidad, string tcNombrePeriodicidad)
        {
            _cCodigoPeriodicidad = tcCodigoPeriodicidad;
            _cNombrePeriodicidad = tcNombrePeriodicidad;            
        }

        public string _cCodigoPeriodicidad { get; private set; }
        public string _cNombrePeriodicidad { get; private set; }
    }

    public static class EnumExtensions
    {
        public static TAttribute __GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var enumType = value.GetType();
            // Enum.GetName returns null for a value that is not a defined member, and
            // GetField(null) then throws ArgumentNullException.
            string name = Enum.GetName(enumType, value);
            return enumType.GetField(name) 
                           .GetCustomAttributes(false) 
                           .OfType<TAttribute>() 
                           .SingleOrDefault();
        }
    }

    public static class TipoPeriodicidadExtensions
    {
        public static string __ObtenerCodigoPeriodicidad(this Enum p)
        {
            return p.__GetAttribute<TipoPeriodicidadInfoAttribute>()._cCodigoPeriodicidad;
        }
        public static string __ObtenerNombrePeriodicidad(this Enum p)
        {
            return p.__GetAttribute<TipoPeriodicidadInfoAttribute>()._cNombrePeriodicidad;
        }

    }
}
