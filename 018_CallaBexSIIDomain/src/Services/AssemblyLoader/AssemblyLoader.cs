using System;
using System.IO;
using System.Reflection;

namespace CallaBex.SII.Domain.Services.AssemblyLoader
{
    /// <summary>
    /// This class implements a dynamic resolution of given assembly.
    /// </summary>
    public abstract class AssemblyLoader
    {
        /// <summary>
        /// Static, so the AssemblyResolve handler is attached once per AppDomain no matter how many
        /// loaders are constructed.
        /// </summary>
        private static bool _resolveAssemblies;
        private static string _pathAssemblies;

        public AssemblyLoader()
        {
            // The check and the set are not locked, so two loaders constructed at the same time on
            // different threads could both attach the handler.
            if (!_resolveAssemblies)
            {
                // Store actual assembly location for future scenarios.
                _pathAssemblies = Path.GetDirectoryName(GetType().Assembly.Location);

                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

                _resolveAssemblies = true;
            }
        }

        /// <summary>
        ///   This method allow folder with triger assembly for site context and plugin context
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Returning null tells the runtime this handler cannot supply the assembly, so normal
            // load failure follows.
            if (args == null || string.IsNullOrEmpty(args.Name))
            {
                return null;
            }

            // Check if assembly is loaded in application and return it.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
              {
                  
                  // Compares the full display name, ignoring case, so an already loaded assembly
                  // with a different version or public key token does not match.
                  if (String.Compare(assembly.FullName, args.Name, true)
                      == 0)
                    {
                        return assembly;
                    }
              }

            // Try to load assembly from base path storage.
            if (!string.IsNullOrEmpty(_pathAssemblies))
              {
                  try
                    {
                        // Only the simple name is used for the file, so version and culture in the
                        // requested name are not checked against the file found.
                        var assemblyName = new AssemblyName(args.Name);

                        // Obtain a normalized path for assembly ( must finish with .dll )
                        var path = Path.Combine(_pathAssemblies, assemblyName.Name);
                        if (!path.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                        {
                            path += ".dll";
                        }

                        // Load from path
                        if (File.Exists(path))
                        {
                            // LoadFile loads the exact file into the load-from-nothing context; a
                            // later request for the same name goes back through this handler and
                            // is satisfied by the loaded-assemblies scan above.
                            var result = Assembly.LoadFile(path);
                            return result;
                        }
                        
                        // A missing file returns null rather than throwing, because exceptions
                        // escaping a resolve handler would replace the original load error.
                        return null;
                    }
                    catch
                    {
                        return null;
                    }
              }
            else
              {
                  try
                    {
                        var assemblyName = new AssemblyName(args.Name);

                        var dynamicallyAssemblyPath = _pathAssemblies;

                        // Obtain a normalized path for assembly ( must finish with .dll )
                        var path = Path.Combine(dynamicallyAssemblyPath, assemblyName.Name);
                        if (!path.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                        {
                            path += ".dll";
                        }

                        var result = Assembly.LoadFile(path);
                        return result;
                    }
                    catch
                    {
                        return null;
                    }
              }
        } 
    }
}
