/*
 * Nests an enum with the values _Positivo, _Negativo and _Todos inside the partial Lote class.
 */
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
	public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{
		public enum InventaLotesTipo
		{
			_Positivo,
			_Negativo,
			_Todos
		}
	}
}
