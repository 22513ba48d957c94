/*
 * ResultadosModelo collects named result values in a string-keyed dictionary that callers can
 * read, replace or extend.
 */
using System.Collections.Generic;

namespace CallaBex.S50.Modelos
{
	public class ResultadosModelo : IResultadosModelo
	{
		private Dictionary<string, object> _dictResultados = new Dictionary<string, object>();

		public ResultadosModelo()
		{
		}

		public Dictionary<string, object> _Resultados
		{
			get
			{
				return this._dictResultados;
			}

			set
			{
				this._dictResultados = value;
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate or null key, so each name can be added only once.
		/// </summary>
		public void AddResultado(string tckey, object toValor)
		{
			this._dictResultados.Add(tckey, toValor);
		}
	}
}
