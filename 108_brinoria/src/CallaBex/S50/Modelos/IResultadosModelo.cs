using System.Collections.Generic;
using CallaBex.S50.Modelos.Clases;

namespace CallaBex.S50.Modelos
{
	/// <summary>
	/// One entry is kept per property path. Adding the same key twice has whatever effect the
	/// implementation gives it, so do not rely on accumulation.
	/// </summary>
	public interface IResultadosModelo
	{
		/// <summary>
		/// Cache de resultados del proceso de generación de un modelo. <br/>
		/// Key: Nombre de la propiedad donde se ha guardado el resultado. Ej. para el modelo 303 si queremos guardar el resultado de la casilla 1 debemos usar en el key la propiedad _Casillas[1].<br/>
		/// Value: Valor del resultado.
		/// </summary>
        Dictionary<string, object> _Resultados { get; set; }

        /// <summary>
        /// Añade un resultado a la caché.<br></br>
        /// Ej. tckey, string, propiedad donde se ha guardado el resultado. Ej. para el modelo 303 si queremos guardar el resultado de la casilla 1 debemos usar en el key la propiedad _Casillas[1].<br></br>
        /// toValor, object, Valor del resultado
        /// </summary>
        /// <param name="tckey">tckey, string, propiedad donde se ha guardado el resultado. Ej. para el modelo 303 si queremos guardar el resultado de la casilla 1 debemos usar en el key la propiedad _Casillas[1]</param>
        /// <param name="toValor">toValor, object, Valor del resultado</param>
        void AddResultado(string tckey, object toValor);

    }
}
