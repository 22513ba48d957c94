/*
 * Invokes a RegisterTypes method on the class RegisterTypesAddon under the assembly's own name,
 * except for one fixed name, which maps to CallaBex.S50.AddonsVirtuales.
 */
using System.Reflection;

namespace CallaBex.S50.Addons
{
    public class RegisterTypesAddon : IRegisterTypesAddon
    {
        public void RegisterTypes(Assembly assembly)
        {
            string assemblyName = assembly.GetName().Name;

            using (var asmHlp = new AssemblyHelper())
            {
                asmHlp.Invoke(assemblyName == "sage.50" ? "CallaBex.S50.AddonsVirtuales.RegisterTypesAddon" : $"{assemblyName}.RegisterTypesAddon", assembly, "RegisterTypes");
            }
        }
    }
}
