/*
 * Builds a per-lot stock listing. _DataTable joins the article, warehouse and date filters on the
 * "lt" alias into one filter string and loads stock rows through Lote._Stocklote.
 * _Filtrar_Unidades then reshapes those rows according to the "nConStockStock0Todos" option: 0
 * keeps lots with stock, 1 keeps lots at zero, and any other value leaves the rows ungrouped. The
 * lot settings decide whether a cost column is reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using velnetor;

namespace gardenix.trazabilidad.Negocio.Listados
{
	// Agrupado por articulo / lote
	public class LotesArticuloAgrupado : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// The "wl_torbetro" flag only switches the caption of the lot column between "Partida" and
		/// "Lote".
		/// </summary>
		private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
		private string _cFiltro = string.Empty;
		/// <summary>
		/// Lot settings from the global variables. Only the _Coste_Lote flag is used here, to
		/// decide whether "coste" is among the report columns.
		/// </summary>
		private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
		/// <summary>
		/// Working table shared by _DataTable and _Filtrar_Unidades. It is reset to null on each
		/// load and replaced by the grouped, sorted copy.
		/// </summary>
		private DataTable _dtDades;

		public override List<string> _ReportColumns
		{
			get
			{
				if (this._oLotesConfig._Coste_Lote)
					return new List<string> { "almacen", "articulo", "talla", "color", "lote", "unidades", "peso", "caducidad", "coste" };
				else
					return new List<string> { "almacen", "articulo", "talla", "color", "lote", "unidades", "peso", "caducidad" };
			}
		}

		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			// Only this fixed dictionary reaches the base, whatever tldTranslate holds.
			Dictionary<string, string> _dTldTranslate = new Dictionary<string, string>
			{
				{ "lote", (_lTorbetro) ? "Partida" : "Lote" },
				{ "caducidad", "Caducidad" },
				{ "almacen", "Almacén" },
				{ "coste", "Coste" }
			};
			base._SetColumnCaptions(tldTranslate: _dTldTranslate);
		}

		public override void _SetColumnMasks()
		{
			if (this._Resultados is null) return;
			// Adds a "Mascara" extended property to the unit, weight and cost columns before the
			// base handles masks. Every other column gets none.
			foreach (DataColumn _dcColumn in this._Resultados.Columns)
			{
				switch (_dcColumn.ColumnName.ToString().Trim())
				{
					case "unidades":
						_dcColumn.ExtendedProperties.Add("Mascara", this._Mascara_Unidades);
						break;
					case "peso":
						_dcColumn.ExtendedProperties.Add("Mascara", this._Mascara_Peso);
						break;
					case "coste":
						_dcColumn.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						break;
				}
			}
			base._SetColumnMasks();
		}


		public override DataTable _DataTable()
		{
			// Defaults to 0, so without the option only lots with stock are listed.
			int _nConStockStock0Todos = this._Opcion_Entero("nConStockStock0Todos", 0);

			this._dtDades = null;
			this._cFiltro = string.Empty;
			// The filter text is rebuilt from empty on each call.
			this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
			this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen");
			this._cFiltro += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "lt", "fecha");

			Lote _oLote = new Lote();
			this._dtDades = _oLote._Stocklote(_cFiltro, default(Stock.TipoValoracion));

			this._Filtrar_Unidades(tnParametro: _nConStockStock0Todos);

			return this._dtDades;
		}

		private void _Filtrar_Unidades(int tnParametro = 0)
		{
			if (this._dtDades is null) return;

			switch (tnParametro)
			{
				case 0:
					// Groups rows by warehouse, article, size, colour and lot, and keeps a group
					// if either its unit sum or its weight sum is non-zero. For example, rows of 5
					// and -5 units with 0 weight give sums of 0 and 0, so that lot is dropped here
					// and shows only under option 1.
					DataTable _dtAgrupado = this._dtDades.AsEnumerable()
							  .GroupBy(item => new
							  {
								  almacen = item.Field<string>("almacen"),
								  articulo = item.Field<string>("articulo"),
								  talla = item.Field<string>("talla"),
								  color = item.Field<string>("color"),
								  lote = item.Field<string>("lote")
							  })
							  .Where(g => g.Sum(x => x.Field<decimal>("unidades")) != 0 ||
										  g.Sum(x => x.Field<decimal>("peso")) != 0)
							  .Select(g => new
							  {
								  g.Key.almacen,
								  g.Key.articulo,
								  g.Key.talla,
								  g.Key.color,
								  g.Key.lote,
								  unidades = g.Sum(x => x.Field<decimal>("unidades")),
								  peso = g.Sum(x => x.Field<decimal>("peso")),
								  caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
								  coste = g.Max(x => x.Field<decimal>("coste"))
							  }).__CopyToDataTable();

					this._dtDades = _dtAgrupado;
					_dtAgrupado = null;
					break;
				case 1:
					// Keeps only the groups whose unit and weight sums are both zero. As in option
					// 0, the expiry is the latest non-null date (null if all are null) and the
					// cost is the highest row cost.
					DataTable _dtAgrupado2 = this._dtDades.AsEnumerable()
							  .GroupBy(item => new
							  {
								  almacen = item.Field<string>("almacen"),
								  articulo = item.Field<string>("articulo"),
								  talla = item.Field<string>("talla"),
								  color = item.Field<string>("color"),
								  lote = item.Field<string>("lote")
							  })
							  .Where(g => g.Sum(x => x.Field<decimal>("unidades")) == 0 &&
										  g.Sum(x => x.Field<decimal>("peso")) == 0)
							  .Select(g => new
							  {
								  g.Key.almacen,
								  g.Key.articulo,
								  g.Key.talla,
								  g.Key.color,
								  g.Key.lote,
								  unidades = g.Sum(x => x.Field<decimal>("unidades")),
								  peso = g.Sum(x => x.Field<decimal>("peso")),
								  caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
								  coste = g.Max(x => x.Field<decimal>("coste"))
							  }).__CopyToDataTable();

					this._dtDades = _dtAgrupado2;
					_dtAgrupado2 = null;
					break;
			}

			// Also reached for any option other than 0 or 1; in that case the raw rows from
			// _Stocklote are sorted without grouping.
			this._dtDades.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";
			// Sort only orders the view. ToTable copies the rows in that order into a new table,
			// so the returned table is itself ordered.
			this._dtDades = this._dtDades.DefaultView.ToTable();
		}

	}
}
