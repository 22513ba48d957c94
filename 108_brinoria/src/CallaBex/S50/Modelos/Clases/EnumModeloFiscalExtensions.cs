/*
 * Exposes the ModeloFiscalInfo attached to ModeloFiscal enum members: __GetAttribute finds the
 * member's field by reflection and returns its one matching attribute, and each accessor reads one
 * field of it.
 */
using System;
using System.Linq;

namespace CallaBex.S50.Modelos.Clases
{
    public static class EnumModeloFiscalExtensions
    {
        public static TAttribute __GetAttribute<TAttribute>(this ModeloFiscal value) where TAttribute : Attribute
        {
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            // A value with no named member gives a null name and GetField throws; SingleOrDefault
            // returns null if the attribute is missing and throws if it is repeated.
            return type.GetField(name)
                .GetCustomAttributes(false)
                .OfType<TAttribute>()
                .SingleOrDefault();
        }
    }

    public static class ModeloFiscalExtensions
    {
        public static string __Codigo(this ModeloFiscal p)
        {
            // Requires the member to carry ModeloFiscalInfo, or dereferencing null throws.
            return p.__GetAttribute<ModeloFiscalInfo>()._Codigo;
        }

        public static string __CodigoBaseDatos(this ModeloFiscal p)
        {
            return p.__GetAttribute<ModeloFiscalInfo>()._CodigoBaseDeDatos;
        }

        public static string __Nombre(this ModeloFiscal p)
        {
            return p.__GetAttribute<ModeloFiscalInfo>()._Nombre;
        }

        public static FamiliaModelo __Familia(this ModeloFiscal p)
        {
            return p.__GetAttribute<ModeloFiscalInfo>()._FamiliaDelModelo;
        }

        public static string[] __ListaClaves(this ModeloFiscal p)
        {
            return p.__GetAttribute<ModeloFiscalInfo>()._ListaClaves;
        }
    }
}
