/*
 * Provides extension methods that read descriptive data from enums. A generic helper finds the
 * attribute of a given type on an enum member's declared field. The stock-movement extensions use
 * it to read the code and name stored in TipoDocumentoMovStockInfoAttribute. The service
 * extensions map TipoServicioSage values to product codes and display names with fixed switches.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Linq;


namespace brinoria.enumerations
{

    #region Extensiones

    public static class EnumExtensions
    {
        public static TAttribute __GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            Type type = value.GetType();
            var name = Enum.GetName(type, value);

            // SingleOrDefault yields null when the member has no attribute of that type and throws
            // when it has more than one. A value with no declared name makes GetName return null,
            // and GetField then throws.
            return type.GetField(name).GetCustomAttributes(false).OfType<TAttribute>().SingleOrDefault();
        }
    }

    #endregion

    #region TipoDocumentoMovStock
    public class TipoDocumentoMovStockInfoAttribute : Attribute
    {
        public TipoDocumentoMovStockInfoAttribute(string codigo = "", string nombre = "")
        {
            _Codigo = codigo;
            _Nombre = nombre;
        }

        public string _Codigo { get; }

        public string _Nombre { get; }
    }

    public static class TipoDocumentoMovStockExtensions
    {
        public static string __ObtenerCodigo(this eTipoDocumentoMovStock p)
        {
            // Throws NullReferenceException for a member declared without
            // TipoDocumentoMovStockInfoAttribute. The same applies to __ObtenerNombre.
            return p.__GetAttribute<TipoDocumentoMovStockInfoAttribute>()._Codigo;
        }

        public static string __ObtenerNombre(this eTipoDocumentoMovStock p)
        {
            return p.__GetAttribute<TipoDocumentoMovStockInfoAttribute>()._Nombre;
        }
    }
    #endregion

    public static class TipoServicioSageExtensions
    {
        public static string ObtenerProductCode(this TipoServicioSage servicio)
        {
            switch (servicio)
            {
                case TipoServicioSage.SageConnect:
                    return "network";

                case TipoServicioSage.SageExpenses:
                    return "ext_findity";

                case TipoServicioSage.ServicioSXP:
                    return "sage50ES";

                // SageCustomerRecharge and any value not listed share the default, so callers must
                // handle a null product code.
                case TipoServicioSage.SageCustomerRecharge:
                default:
                    return null;
            }
        }
        public static string ObtenerNombreServicio(this TipoServicioSage servicio)
        {
            switch (servicio)
            {
                case TipoServicioSage.SageConnect:
                    return "Sage Connect";

                case TipoServicioSage.SageExpenses:
                    return "Sage Expenses";

                case TipoServicioSage.ServicioSXP:
                    return "SXP";

                // Unlike the product code, the name never returns null: unlisted values fall back
                // to "Servicios Cloud".
                case TipoServicioSage.SageCustomerRecharge:
                default:
                    return "Servicios Cloud";
            }
        }
    }
}
