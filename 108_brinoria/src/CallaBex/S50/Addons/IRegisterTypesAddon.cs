/*
 * Contract for addons that register the types found in a given assembly.
 */
namespace CallaBex.S50.Addons
{
    using System.Reflection;

    public interface IRegisterTypesAddon
    {
        void RegisterTypes(Assembly assembly);
    }
}
