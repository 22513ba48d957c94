using System;
using System.IO;
using System.Reflection;
using brinoria.functions;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
	/// <summary>
	/// Localiza en la carpeta de instalación librerías externas que puede ser suficiente llamar a un método estático,
	/// creando un objeto de tipo desconocido y llamando a un método con un nombre determinado. Lo ideal sería ejecutar
	/// scripts, ya sea en VB.NET o C#. Este método es una primera aproximación.
	/// </summary>
	public class AssemblyHelper : IDisposable
	{
		private readonly string _PathLibrerias;

		public AssemblyHelper()
		{
			_PathLibrerias = FUNCTIONS.GetSage50PathLibrerias();
		}

		/// <summary>
		/// Combines name with the install libraries folder. A name without ".exe" or ".dll" gets
		/// ".dll" appended.
		/// </summary>
		public Assembly GetAssemblyInPathLibrerias(string name, bool forceReload = false, bool updateRelease = false)
		{
			string lcPath = Path.Combine(_PathLibrerias, name);
			return _GetAssembly(lcPath, forceReload, updateRelease);
		}
		
		public Assembly GetAssembly(string lcPath, bool forceReload = false, bool updateRelease = false)
		{
			return _GetAssembly(lcPath, forceReload, updateRelease);
		}
		
		/// <summary>
		/// Any failure while loading the assembly or resolving the type is swallowed and gives
		/// null.
		/// </summary>
		public Type GetTypeInPathLibrerias(string typeName, string assemblyName)
		{
			Assembly assm;
			Type type = null;
			try {
				assm = this.GetAssemblyInPathLibrerias(assemblyName);
				if (assm != null)
					type = assm.GetType(typeName);
			} catch (Exception) { }
			return type;
		}
		
		/// <summary>
		/// Unlike the version above, a null assembly throws on GetType, which is swallowed, so the
		/// result is still null.
		/// </summary>
		public Type GetType(string typeName, string lcPath)
		{
			Type type = null;
			try {
				Assembly assm = this.GetAssembly(lcPath);
				type = assm.GetType(typeName);
			} catch (Exception) { }
			return type;
		}
		
		public object Invoke(string className, string assemblyName, string methodName)
		{
			Type oType = GetTypeInPathLibrerias(className, assemblyName);
			return Internal_invoke(oType, methodName);
		}
		
		public object Invoke(string className, Assembly assembly, string methodName)
		{
			// The lookup ignores case and returns null instead of throwing when the class is
			// missing.
			Type oType = assembly.GetType(className, false, true);
			return Internal_invoke(oType, methodName);
		}

		/// <summary>
		/// The type needs a public parameterless constructor and a public instance method with no
		/// arguments. A null type gives null.
		/// </summary>
		private object Internal_invoke(Type type, string methodName)
		{
			if (type != null) {
				MethodInfo methodInfo = type.GetMethod(methodName);
				object entity = Activator.CreateInstance(type);
				return methodInfo.Invoke(entity, null);
			}
			return null;
		}
		
		private Assembly _GetAssembly(string lcPath, bool forceReload, bool updateRelease)
		{
			Assembly assm = null;
			Console.WriteLine($"GetAssembly: {lcPath}");
			string name = this.ValidateAssemblyName(lcPath);
			// A missing file always gives null, whatever the flags.
			if (File.Exists(name)){
				if (updateRelease) {
					// Solo funciona la primera vez porque el ensamblado queda en cache del sistema
					try{
						assm = Assembly.LoadFile(name);
					}catch (Exception){
						assm = null;
					}
				}

				// Without forceReload the bytes are read into memory, so the file on disk stays
				// unlocked. A result from updateRelease is overwritten here.
				if (!forceReload){
					try{
						assm =
							FUNCTIONS._LoadAssembly(name); //Carga desde memoria, sin cerrojos
					}catch (Exception){
						assm = null;
					}	
				}

				// Last resort: LoadFrom locks the file and reuses an assembly already loaded from
				// that path.
				if (assm == null){
					try{
						assm = Assembly.LoadFrom(name);
					}catch (Exception){
						assm = null;
					}
				}
			} 
									
			return assm;
		}

		private string ValidateAssemblyName(string name)
		{
			string result = name;
			// The checks are case sensitive, so "X.DLL" becomes "X.DLL.dll".
			if (name.EndsWith(".exe"))
				return result;
			if (!name.EndsWith(".dll"))
				result += ".dll";
			return result;
		}

		#region Implementación de IDisposable

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
