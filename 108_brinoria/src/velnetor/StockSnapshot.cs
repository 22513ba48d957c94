using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.global;


namespace velnetor
{
	/// <summary>
	/// Singleton para el Stock versión Snapshot
	/// </summary>
	public class StockSnapshot : Stock, IDisposable
	{
		#region Propiedades

		/// <summary>
		/// Instancia del Stock
		/// </summary>
		public static StockSnapshot Instance
		{
			get
			{
				// Reading IsValueCreated before Value has no effect on the result; the instance is
				// built lazily on first access using the date held at that moment.
				bool wVoidTest = lazy.IsValueCreated;
				return lazy.Value;
			}
		}

		/// <summary>
		/// The factory reads _FechaParaInstantanea when the value is first created, not when this
		/// Lazy is assigned, so a date set before first access is the one used.
		/// </summary>
		private static Lazy<StockSnapshot> lazy = new Lazy<StockSnapshot>(() => new StockSnapshot(_FechaParaInstantanea));

		/// <summary>
		/// Stock en memoria con todos los artículos de la base de datos
		/// </summary>
		private Stock _stockOriginal;

		/// <summary>
		/// Indica si ya se ha creado la snapshot
		/// </summary>
		private bool _Inicializada;

		/// <summary>
		/// Fecha para la instantanea
		/// </summary>
		private static DateTime _FechaParaInstantanea = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Instancia el objeto de tipo StockSnapshot reservado para uso interno.
		/// </summary>
		private StockSnapshot() : this(DateTime.Now)
		{
		}

		#region IDISPOSABLE

		/// <summary>
		/// Controla que el metodo Dispose() no se ejecute varias veces
		/// </summary>
		private bool disposedValue;

		/// <summary>
		/// Apunte del ultimo filtro que se ha aplicado
		/// </summary>
		private string _ultimoFiltro = string.Empty;

		/// <summary>
		/// Instancia el objeto de tipo StockSnapshot reservado para uso interno.
		/// </summary>
		/// <param name="fechaCalculo">Fecha de instantánea del Stock</param>
		private StockSnapshot(DateTime fechaCalculo)
		{
			_Fecha = fechaCalculo;
			_TipoCalculo = Stock.TipoCalculo.Stocks;
			_Inicializada = false;
		}

		#endregion

		#endregion

		#region Métodos

		/// <summary>
		/// Crea la snapshot del Stock
		/// 
		/// 1.- Inicialmente carga toda la tabla de STOCKS (con todos los registros existentes)
		///  - FechaInstantanea = this._Fecha =>	Fecha del Snapshot
		///  - _StockOriginal =>	Stock en memoria con todos los artículos de la base de datos
		///  
		/// 2.- Se ejecuta el método FilterData() en el que según los valores de los filtros
		/// 	se obtienen los articulos filtrados del stock en memoria(_StockOriginal) y se cargan en las
		/// 	Datatables del Stock actual alimentadas en el _RefrescarStock()
		/// </summary>
		public void TakeSnapshot()
		{
			// The snapshot is taken on this same object: the base refresh fills this instance's
			// tables, which are then cloned into _stockOriginal.
			StockSnapshot _StockSnapshotOrigen = this;

			//Guardamos el filtro de articulos para después restablecerlo al de Stock Original
			string _AlmacenMin = _StockSnapshotOrigen._Almacen_Min;
			string _AlmacenMax = _StockSnapshotOrigen._Almacen_Max;
			string _ArticuloMin = this._Articulo_Min;
			string _ArticuloMax = this._Articulo_Max;
			string _MarcaMin = this._Marca_Min;
			string _MarcaMax = this._Marca_Max;
			string _FamiliaMin = this._Familia_Min;
			string _FamiliaMax = this._Familia_Max;
			string _SubFamiliaMin = this._Subfamilia_Min;
			string _SubFamiliaMax = this._Subfamilia_Max;
			string _TallaMin = this._Talla_Min;
			string _TallaMax = this._Talla_Max;
			string _ColorMin = this._Color_Min;
			string _ColorMax = this._Color_Max;

			// All range filters are blanked so the base refresh loads every row; filtering later
			// happens in memory against this full copy.
			this._Fecha = _FechaParaInstantanea;
			this._Almacen_Min = "";
			this._Almacen_Max = "";
			this._Articulo_Min = "";
			this._Articulo_Max = "";
			this._Marca_Min = "";
			this._Marca_Max = "";
			this._Familia_Min = "";
			this._Familia_Max = "";
			this._Subfamilia_Min = "";
			this._Subfamilia_Max = "";
			this._Talla_Min = "";
			this._Talla_Max = "";
			this._Color_Min = "";
			this._Color_Max = "";

			// Calls the base refresh directly because the override here only filters and would
			// find _stockOriginal still null.
			base._RefrescarStock(false);
			// The clone must happen before the filters are restored, so that the copy holds the
			// unfiltered data.
			_stockOriginal = (Stock)_StockSnapshotOrigen._Clonar();

			//Devolvemos el filtro de articulos a Stock Original por si para volver a filtrar de nuevo
			this._Almacen_Min = _AlmacenMin;
			this._Almacen_Max = _AlmacenMax;
			this._Articulo_Min = _ArticuloMin;
			this._Articulo_Max = _ArticuloMax;
			this._Marca_Min = _MarcaMin;
			this._Marca_Max = _MarcaMax;
			this._Familia_Min = _FamiliaMin;
			this._Familia_Max = _FamiliaMax;
			this._Subfamilia_Min = _SubFamiliaMin;
			this._Subfamilia_Max = _SubFamiliaMax;
			this._Talla_Min = _TallaMin;
			this._Talla_Max = _TallaMax;
			this._Color_Min = _ColorMin;
			this._Color_Max = _ColorMax;
		}

		/// <summary>
		/// Reinicializa la Instancia con todos los valores de STOCKS.
		/// </summary>
		public static void Reset()
		{
			//Me ahorro un disposed innecesario
			if (lazy.IsValueCreated)
			{
				// Disposing only clears _stockOriginal; any caller still holding the old instance
				// keeps working on its filtered tables.
				lazy.Value.Dispose();
			}

			// A new Lazy means the next Instance access builds a fresh snapshot from scratch.
			lazy = new Lazy<StockSnapshot>(() => new StockSnapshot(_FechaParaInstantanea));
		}

		/// <summary>
		/// Actualizacion de la fecha del Snapshot de Stock y lo actualiza si es nuevo
		/// </summary>
		/// <param name="fecha">fecha del Snapshot</param>
		public static void SetFechaStocks(DateTime fecha)
		{
			// Setting the same date again keeps the existing snapshot and avoids reloading all
			// stock.
			if (_FechaParaInstantanea != fecha)
			{
				_FechaParaInstantanea = fecha;

				//Me ahorro un disposed innecesario
				if (lazy.IsValueCreated)
				{
					lazy.Value.Dispose();
				}

				// The replacement is created only after the date is updated, so its factory sees
				// the new date.
				lazy = new Lazy<StockSnapshot>(() => new StockSnapshot(_FechaParaInstantanea));
			}
		}

		/// <summary>
		/// Libera recursos usados por el objeto.
		/// </summary>
		/// <param name="disposing">Indica si se liberan los objetos administrados</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					//Limpiamos referencias para que todo se limpie
					_stockOriginal = null;
				}

				disposedValue = true;
			}
		}

		/// <summary>
		/// Libera recursos usados por el objeto.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Creamos la snapshot si no está ya creada.
		/// Filtramos con los valores del filtrado.
		/// </summary>
		public override void _GetStock()
		{
			// The full load runs once per instance; later calls only filter the copy in memory.
			if (!_Inicializada)
			{
				TakeSnapshot();
				_Inicializada = true;
			}

			//Esto es porque debe de aplicarse al cargar por primera vez
			_RefrescarStock(false);
		}

		/// <summary>
		/// Método que refresca el Stock una vez.
		/// </summary>
		/// <param name="Forçar">Enviar a true para forzar su refresco.</param>
		protected override void _RefrescarStock(bool Forçar = false)
		{
			// Forçar is ignored; data is never reread here, only refiltered from _stockOriginal.
			FilterData();
		}

		/// <summary>
		/// Usando los valores de filtrado del Stock
		/// Filtra los datos de la snapshot
		/// </summary>
		private void FilterData()
		{
			// Only the _Min values are used, as equality tests; the _Max values and the marca and
			// familia ranges have no effect. A blank value becomes 1=1.
			string _whereArticulo = string.IsNullOrWhiteSpace(_Articulo_Min) ? "1=1" : "ARTICULO = " + DB.SQLString(_Articulo_Min) + " ";
			string _whereAlmacen = string.IsNullOrWhiteSpace(_Almacen_Min) ? "1=1" : "ALMACEN = " + DB.SQLString(_Almacen_Min) + " ";
			string _whereTalla = string.IsNullOrWhiteSpace(_Talla_Min) ? "1=1" : "TALLA = " + DB.SQLString(_Talla_Min) + " ";
			string _whereColor = string.IsNullOrWhiteSpace(_Color_Min) ? "1=1" : "COLOR = " + DB.SQLString(_Color_Min) + " ";

			// Example: with only almacen "01" set, the filter is "ALMACEN = '01'  AND 1=1 AND 1=1
			// AND 1=1".
			string _filtro = _whereAlmacen + " AND " + _whereArticulo + " AND " + _whereTalla + " AND " + _whereColor;

			// Comparing with the last filter skips refiltering all ten tables when the criteria
			// have not changed.
			if (!_filtro.Equals(_ultimoFiltro))
			{
				_dtDetallStock = FilerDataTable(_stockOriginal._dtDetallStock, _filtro);
				_dtStaticEnProduccio = FilerDataTable(_stockOriginal._dtStaticEnProduccio, _filtro);
				_dtStaticPedCompra = FilerDataTable(_stockOriginal._dtStaticPedCompra, _filtro);
				_dtStaticPedVenta = FilerDataTable(_stockOriginal._dtStaticPedVenta, _filtro);
				_dtStaticPendentProduccio = FilerDataTable(_stockOriginal._dtStaticPendentProduccio, _filtro);
				_dtStaticStock = FilerDataTable(_stockOriginal._dtStaticStock, _filtro);
				_dtStaticPendentServir = FilerDataTable(_stockOriginal._dtStaticPendentServir, _filtro);
				_dtStaticEnTransformacion = FilerDataTable(_stockOriginal._dtStaticEnTransformacion, _filtro);
				_dtStaticPendentTransformacion = FilerDataTable(_stockOriginal._dtStaticPendentTransformacion, _filtro);
				_dtStaticPrevistoTransformacion = FilerDataTable(_stockOriginal._dtStaticPrevistoTransformacion, _filtro);

				_ultimoFiltro = _filtro;
			}
		}

		/// <summary>
		/// Filtra la tabla segun los valores.
		/// </summary>
		/// <param name="dtOrigen">tabla original</param>
		/// <param name="filtro">filtro que queramos aplicar</param>
		/// <returns>Devuelve la tabla filtrada.</returns>
		private DataTable FilerDataTable(DataTable dtOrigen, string filtro)
		{
			// CopyToDataTable throws on an empty row set, so empty results return Clone instead,
			// which keeps the columns and has no rows.
			if (dtOrigen.Rows.Count > 0)
			{
				var found = dtOrigen.Select(filtro);
				if (found.Any())
				{
					return found.CopyToDataTable();
				}
			}
			return dtOrigen.Clone();
		}

		#endregion

	}
}
