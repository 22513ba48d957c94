namespace CallaBex.SII.Interfaces
{
	using System;
	using System.Reflection;
    using System.Reflection.Emit;

	/// <summary>
    /// Implementación estándar para la integración de Plugin en Net .
	/// </summary>
	public interface IPlugin  
	{
		/// <summary>
		/// Set by LoadAssembly, so call that before reading Instance or resolving types.
		/// </summary>
		Assembly Instance { get; }
		string Namespace { get; }

		/// <summary>
		/// Obtiene una clase a partir de su namespace
		/// </summary>
		/// <param name="classname"></param>
		/// <returns></returns>
		Type GetType(string classname);
		/// <summary>
		/// Carga en plugin en memoria para crear la variable Instance.
		/// </summary>
        void LoadAssembly();

	}
}
