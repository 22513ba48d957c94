/*
 * Private enumerations nested in LibroDiario choose the book type, grouping, totalling and account
 * level.
 */
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.contabilidad;

public partial class LibroDiario : brinoria.listados.Clases.Listados
{
	private enum eTipoLibro
	{
		Borrador,
		Oficial,
		OficialMensual
	}

	private enum TipoAgrupacion
	{
		/// <summary>
		/// Starts at 1, so Codigo_analitico is 5.
		/// </summary>
		Sin_agrupar = 1,
		Plan,
		Nivel_1,
		Nivel_2,
		Codigo_analitico
	}

	private enum TipoTotalizacion
	{
		valores,
		subtotales,
		totales
	}

	private enum eNivelCuentas
	{
		Cuentas,
		Nivel1,
		Nivel2,
		Nivel3,
		Nivel4
	}
}
