using brinoria.listados.Clases;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
	public partial class BalanceBaseAnuales : Listados
	{
		internal enum TipoAgrupacion
		{
			/// <summary>
			/// Numbering starts at 1, not 0.
			/// </summary>
			Sin_agrupar = 1,
			Plan,
			Nivel_1,
			Nivel_2,
			Codigo_analitico,
			// Written from the callers; the grouping filter does not offer it.
			Proyecto
		}
	}
}
