using System;
using System.IO;
using System.Reflection;

namespace Sage.O365Management.Classes.Utils
{
    /// <summary>
    /// AssemblyLoader: Load dependent assembly files (.dll).
    ///
    /// To the methods work it is necessary to define all the projects (assemblies)
    ///     - With “Always copy” in the manager package NuGet
    ///     - With build type "Copy". In the properties of the item in the solution
    ///     - Manual copy of the files to a compiled form in folder of the execution file (.exe)
    /// </summary>
    public abstract class AssemblyLoader
    {
        /// <summary>
        /// Static, so once any derived instance has attached the resolve handler, later instances
        /// skip attaching it again.
        /// </summary>
        private static bool _resolveAssemblies;
        private static string _pathAssemblies;

        public AssemblyLoader()
        {
            if (!_resolveAssemblies)
            {
                // The fallback folder is the one holding the assembly that defines the derived
                // type, which need not be the running executable's folder.
                _pathAssemblies = Path.GetDirectoryName(GetType().Assembly.Location);
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                _resolveAssemblies = true;
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args == null || string.IsNullOrEmpty(args.Name))
                return null;

            // An assembly already loaded with the same full name (compared case-insensitively) is
            // returned rather than loading a second copy.
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Compare(asm.FullName, args.Name, true) == 0)
                    return asm;

            // With no requesting assembly, the file is looked up in the folder recorded at
            // construction, and a missing file returns null.
            if (!string.IsNullOrEmpty(_pathAssemblies) && args.RequestingAssembly == null)
            {
                try
                {
                    AssemblyName assemblyName = new AssemblyName(args.Name);
                    string path = Path.Combine(_pathAssemblies, assemblyName.Name);
                    if (!path.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                        path += ".dll";

                    if (File.Exists(path))
                        return Assembly.LoadFile(path);
                    else
                        return null;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                // Otherwise the file is taken from the requesting assembly's folder with no
                // existence check. Any failure returns null, so the runtime reports the assembly
                // as not found.
                try
                {
                    var assemblyName = new AssemblyName(args.Name);
                    string path = Path.Combine(Path.GetDirectoryName(args.RequestingAssembly.Location), assemblyName.Name);
                    if (!path.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                        path += ".dll";

                    return Assembly.LoadFile(path);
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
