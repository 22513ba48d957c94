using System.Collections.Generic;

namespace brinoria.interficies
{
	/// <summary>
	/// Implementación por defecto de un marca genérica, a implementar.
	/// </summary>
	public interface IDocumentoMarca
	{

        /// <summary>
        /// Message left by _Validar when a change is refused.
        /// </summary>
        string _ErrorMessage { get;}

        /// <summary>
        /// Label shown for the mark; _Valor is its current state.
        /// </summary>
        string _Descripcion { get;}
        bool _Valor { get; set;}

        /// <summary>
		/// Valida el cambio de valor de la marca actual...
		/// </summary>
		/// <returns></returns>
        bool _Validar(List<IValidacionesCambioMarca> toListValidaciones);

		/// <summary>
		/// Applies the effects of the mark change after validation.
		/// </summary>
		void _ExecuteChanges();

		/// <summary>
		/// Sets the value without validating it.
		/// </summary>
		void _EstableceValor();

		/// <summary>
		/// Runs before the change; a false return stops it.
		/// </summary>
		bool _BeforeChange();
		/// <summary>
		/// True when the value differs from the value that was loaded.
		/// </summary>
		bool _HasChanged();
	}
}
