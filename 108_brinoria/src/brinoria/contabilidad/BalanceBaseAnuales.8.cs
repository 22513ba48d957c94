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
			Codigo_analitico
		}
		private sealed partial class DatosDetalleCuenta
		{
			/// <summary>
			/// Sums each row's saldo with its sign reversed, so a group totalling 150 yields -150.
			/// The name kept is the largest by string comparison, not the first row's. A group is
			/// never empty, so Max always finds a value.
			/// </summary>
			internal mx<string, string, string, decimal, decimal> CrearLineaNegativaA(IGrouping<kq<string>, DataRow> g)
			{
				return new mx<string, string, string, decimal, decimal>(lcCuenta.Substring(0, lnLong), g.Key.cuenta, (from x in g
				select x.Field<string>("nombre")).Max(), 0m, (from x in g
				select x.Field<decimal>("saldo") * -1m).Sum());
			}

			/// <summary>
			/// Compares the first lnLong characters of both accounts. With lnLong 3, "4300001"
			/// matches "4301000". Substring throws if either account is shorter than lnLong, and
			/// Field&lt;decimal&gt; elsewhere throws on a null saldo.
			/// </summary>
			internal bool CoincideCuentaA(DataRow a)
			{
				return a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong);
			}

			internal mx<string, string, string, decimal, decimal> CrearLineaNegativaB(IGrouping<kq<string>, DataRow> g)
			{
				return new mx<string, string, string, decimal, decimal>(lcCuenta.Substring(0, lnLong), g.Key.cuenta, (from x in g
				select x.Field<string>("nombre")).Max(), 0m, (from x in g
				select x.Field<decimal>("saldo") * -1m).Sum());
			}

			internal bool CoincideCuentaB(DataRow a)
			{
				return a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong);
			}

			/// <summary>
			/// Same as the negative builders, but keeps saldo's sign.
			/// </summary>
			internal mx<string, string, string, decimal, decimal> CrearLineaPositivaA(IGrouping<kq<string>, DataRow> g)
			{
				return new mx<string, string, string, decimal, decimal>(lcCuenta.Substring(0, lnLong), g.Key.cuenta, (from x in g
				select x.Field<string>("nombre")).Max(), 0m, (from x in g
				select x.Field<decimal>("saldo")).Sum());
			}

			internal bool CoincideCuentaC(DataRow a)
			{
				return a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta.Substring(0, lnLong);
			}

			internal mx<string, string, string, decimal, decimal> CrearLineaPositivaB(IGrouping<kq<string>, DataRow> g)
			{
				return new mx<string, string, string, decimal, decimal>(lcCuenta.Substring(0, lnLong), g.Key.cuenta, (from x in g
				select x.Field<string>("nombre")).Max(), 0m, (from x in g
				select x.Field<decimal>("saldo")).Sum());
			}
		}
	}
}
