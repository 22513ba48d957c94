/*
 * Creates objects from a COM ProgID, an assembly file or a Type, and reads properties or calls
 * methods late-bound. COM wrappers go through Type.InvokeMember, a System.Type argument targets
 * that type's public static members, and any other object targets public instance members. A
 * static constructor hooks assembly resolution so dependencies come from loaded assemblies or the
 * requester's folder.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CallaBex.Repository.EventHandler.Helpers {
    public static class ReflectionHelper {
        /// <summary>
        /// Registration happens once, when ReflectionHelper is first touched; resolution requests
        /// raised before that don't reach this handler.
        /// </summary>
        static ReflectionHelper() {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            if (args == null || string.IsNullOrEmpty(args.Name))
                return null;

            //Attempt to find the assembly in the application domain
            foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies()) {
                // An already loaded assembly whose full name matches, ignoring case, is reused
                // first, so a dependency is not loaded a second time.
                if (string.Compare(ass.FullName, args.Name, true) == 0)
                    return ass;
            }

            // Read through GetPropertyValue, so it is null both when the runtime supplies no
            // requester and when ResolveEventArgs has no public RequestingAssembly property.
            Assembly requestingAssembly = (Assembly) GetPropertyValue(args, "RequestingAssembly");

            if (requestingAssembly == null) {
                // Only names containing .Interface after the first character get this fallback:
                // Foo.Interface maps to a loaded assembly named Foo with the same public key, and
                // the last match found wins.
                if (args.Name.IndexOf(".Interface", StringComparison.InvariantCultureIgnoreCase) > 0) {
                    AssemblyName asmName = new AssemblyName(args.Name);
                    string comName = asmName.Name.Replace(".Interface", "");
                    Byte[] publicKey = asmName.GetPublicKey();
                    foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
                        AssemblyName name = asm.GetName();
                        // Public keys are compared byte by byte; a missing key counts as empty.
                        if (string.Compare(name.Name, comName, true) == 0 && (name.GetPublicKey() ?? new byte[0]).SequenceEqual(publicKey ?? new byte[0]))
                            requestingAssembly = asm;
                    }
                }
                return requestingAssembly;
            }

            try {
                AssemblyName requestedNameAssembly = new AssemblyName(args.Name);
                string path = Path.Combine(Path.GetDirectoryName(requestingAssembly.Location), requestedNameAssembly.Name);
                if (!path.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
                    path += ".dll";

                return Assembly.LoadFile(path);
            }
            catch {
                // A missing or unloadable file yields null, so the runtime reports its usual load
                // failure.
                return null;
            }
        }

        public static object CreateObject(string progID) {
            // Looks the ProgID up in the COM registration; an unregistered ProgID returns null
            // instead of throwing.
            Type type = Type.GetTypeFromProgID(progID);
            if (type == null)
                return null;

            return CreateObject(type);
        }
        public static object CreateObject(string assemblyName, string className) {
            // Relative names are taken from the directory of the assembly holding this helper, not
            // the working directory.
            if (!Path.IsPathRooted(assemblyName))
                assemblyName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);

            if (!File.Exists(assemblyName))
                throw new Exception(string.Format("No se ha encontrado '{0}'.", assemblyName));

            Assembly assembly = Assembly.LoadFile(assemblyName);
            if (assembly == null)
                throw new Exception(string.Format("No se ha encontrado '{0}'.", assemblyName));

            // Falls back to the name with Class appended, the form type-library import gives
            // coclass types, so an interop class can be requested by its coclass name.
            Type type = assembly.GetType(className);
            if (type == null)
                type = assembly.GetType(className + "Class");
            if (type == null)
                return null;

            return CreateObject(type);
        }
        public static object CreateObject(Type type) {
            try {
                return Activator.CreateInstance(type);
            }
            catch (Exception ex) {
                // A constructor failure whose inner exception has one of two specific full type
                // names, compared ignoring case, is rethrown unwrapped; any other failure is
                // dropped and creation retried below.
                if (ex is TargetInvocationException)
                    if (string.Compare(((TargetInvocationException) ex).InnerException.GetType().FullName, "Sage.Registry.ExecutionException", true) == 0 || string.Compare(((TargetInvocationException) ex).InnerException.GetType().FullName, "Sage.Registry.AssemblyException", true) == 0)
                        throw ((TargetInvocationException) ex).InnerException;
            }
            // The retry uses Assembly.CreateInstance, which returns null when the type name isn't
            // found and lets its own exceptions propagate.
            return type.Assembly.CreateInstance(type.FullName);
        }
        public static Type GetType(String assemblyName, String name) {
            if (!Path.IsPathRooted(assemblyName))
                assemblyName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);

            if (!File.Exists(assemblyName))
                throw new Exception(string.Format("No se ha encontrado '{0}'.", assemblyName));

            return Assembly.LoadFile(assemblyName).GetType(name);
        }

        /// <summary>
        /// Only public properties are found, and null comes back both for a missing property and
        /// for a null value. A Type reads static properties: typeof(X) with Name looks for a static
        /// X.Name, not Type.Name.
        /// </summary>
        public static object GetPropertyValue(Object o, String propertyName) {
            if (o == null)
                return null;

            BindingFlags flags = BindingFlags.Instance;
            Type type = o.GetType();

            //Ignorar __ComObject
            if (string.Compare(type.FullName, "System.__ComObject", false, CultureInfo.InvariantCulture) == 0)
                return type.InvokeMember(propertyName, BindingFlags.GetProperty, null, o, null);

            //Si el objeto es System.Type utilizamos una propiedad estática
            if (o is Type) {
                type = o as Type;
                o = null;
                flags = BindingFlags.Static;
            }

            PropertyInfo info = type.GetProperty(propertyName, flags | BindingFlags.Public);
            if (info != null)
                return info.GetValue(o, null);

            return null;
        }
        /// <summary>
        /// Does nothing when the object is null or no matching public property exists, so a
        /// misspelt name fails silently.
        /// </summary>
        public static void SetPropertyValue(Object o, String propertyName, Object value) {
            if (o == null)
                return;

            BindingFlags flags = BindingFlags.Instance;
            Type type = o.GetType();

            //Ignorar __ComObject
            if (string.Compare(type.FullName, "System.__ComObject", false, CultureInfo.InvariantCulture) == 0)
                type.InvokeMember(propertyName, BindingFlags.SetProperty, null, o, new[] { value });

            //Si el objeto es System.Type utilizamos un método estático
            if (o is Type) {
                type = o as Type;
                o = null;
                flags = BindingFlags.Static;
            }

            PropertyInfo info = type.GetProperty(propertyName, flags | BindingFlags.Public);
            if (info != null)
                info.SetValue(o, value, null);
        }

        /// <summary>
        /// Looks up by name only, so an overloaded method makes GetMethod throw
        /// AmbiguousMatchException; the overloads taking types avoid that.
        /// </summary>
        public static object InvokeMethod(Object o, String methodName) {
            if (o == null)
                return null;

            BindingFlags flags = BindingFlags.Instance;
            Type type = o.GetType();

            //Ignorar __ComObject
            if (string.Compare(o.GetType().FullName, "System.__ComObject", false, CultureInfo.InvariantCulture) == 0)
                return type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, o, null);

            //Si el objeto es System.Type utilizamos un método estático
            if (o is Type) {
                type = o as Type;
                o = null;
                flags = BindingFlags.Static;
            }

            MethodInfo info = type.GetMethod(methodName, flags | BindingFlags.Public);
            if (info != null)
                return info.Invoke(o, null);

            return null;
        }
        /// <summary>
        /// Argument types come from the runtime values, null mapping to object: values {"a", 5}
        /// give {string, int}, matching Foo(string, int) exactly but not Foo(string, long), which
        /// only the name-only fallback finds.
        /// </summary>
        public static object InvokeMethod(Object o, String methodName, object[] values) {
            Type[] types = null;
            if (values != null) {
                types = new Type[values.Length];
                for (int i = 0; i < values.Length; i++) {
                    if (values[i] == null)
                        types[i] = typeof(object);
                    else
                        types[i] = values[i].GetType();
                }
            }
            return InvokeMethod(o, methodName, types, values);
        }
        public static object InvokeMethod(Object o, String methodName, Type[] types, object[] values) {
            if (o == null)
                return null;

            BindingFlags flags = BindingFlags.Instance;
            Type type = o.GetType();

            //Ignorar __ComObject
            if (string.Compare(type.FullName, "System.__ComObject", false, CultureInfo.InvariantCulture) == 0)
                return type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, o, values);

            //Si el objeto es System.Type utilizamos un método estático
            if (o is Type) {
                type = o as Type;
                o = null;
                flags = BindingFlags.Static;
            }

            MethodInfo info = type.GetMethod(methodName, flags | BindingFlags.Public, null, types, null);
            if (info != null)
                return info.Invoke(o, values);

            // Then any public method of that name; this throws AmbiguousMatchException on
            // overloads, and Invoke throws if the arguments don't convert.
            info = type.GetMethod(methodName, flags | BindingFlags.Public);
            if (info != null)
                return info.Invoke(o, values);

            return null;
        }
        /// <summary>
        /// By-reference results come back through the elements of values, which both InvokeMember
        /// and MethodInfo.Invoke write after the call.
        /// </summary>
        public static object InvokeMethod(Object o, String methodName, Type[] types, ref object[] values) {
            if (o == null)
                return null;

            BindingFlags flags = BindingFlags.Instance;
            Type type = o.GetType();

            //Ignorar __ComObject
            if (string.Compare(type.FullName, "System.__ComObject", false, CultureInfo.InvariantCulture) == 0) {
                if (types != null) {
                    ParameterModifier[] modifiers;
                    ParameterModifier modifierRef = new ParameterModifier(types.Length);
                    for (int i = 0; i < types.Length; i++) {
                        // Each position whose declared type is by-ref, such as
                        // typeof(int).MakeByRefType(), is flagged so the late-bound COM call
                        // copies that argument back.
                        modifierRef[i] = types[i].IsByRef;
                    }
                    modifiers = new ParameterModifier[] { modifierRef };
                    return type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, o, values, modifiers, null, null);
                }
                else
                    return type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, o, values);
            }

            //Si el objeto es System.Type utilizamos un método estático
            if (o is Type) {
                type = o as Type;
                o = null;
                flags = BindingFlags.Static;
            }

            MethodInfo info = type.GetMethod(methodName, flags | BindingFlags.Public, null, types, null);
            if (info != null)
                return info.Invoke(o, values);

            info = type.GetMethod(methodName, flags | BindingFlags.Public);
            if (info != null)
                return info.Invoke(o, values);

            return null;
        }

        /// <summary>
        /// Tries in order the object's assembly directory, or for a COM object the CodeBase
        /// registered under the key's CLSID, then this helper's assembly directory, the entry
        /// assembly's Location and the main module file name; failures are swallowed and an empty
        /// string means all failed.
        /// </summary>
        public static string GetExecutingAssemblyPath(object o, string registryKey = null) {
            string path = "";

            if (o != null) {
                Type objectType = (o is Type ? o as Type : o.GetType());
                if (!objectType.IsCOMObject) {
                    path = Path.GetDirectoryName(objectType.Assembly.Location);
                }
                else if (!string.IsNullOrEmpty(registryKey)) {
                    try {
                        // Reads the key's CLSID default value, then the CodeBase of that class's
                        // InprocServer32 entry; any missing key throws, is caught below and leads
                        // to the next fallback.
                        string clsid = (string) Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(registryKey + @"\CLSID").GetValue("");
                        clsid = (string) Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\\" + clsid + @"\InprocServer32").GetValue("CodeBase");
                        clsid = clsid.Replace("file:///", "");
                        path = Path.GetDirectoryName(clsid);
                    }
                    catch { }
                }
            }

            if (string.IsNullOrEmpty(path)) {
                try {
                    path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                catch { }
            }

            if (string.IsNullOrEmpty(path)) {
                try {
                    Assembly assembly = Assembly.GetEntryAssembly();
                    if (assembly != null)
                        path = assembly.Location;
                }
                catch { }
            }

            if (string.IsNullOrEmpty(path)) {
                try {
                    path = Process.GetCurrentProcess().MainModule.FileName;
                }
                catch { }
            }
            return path;
        }
    }
}
