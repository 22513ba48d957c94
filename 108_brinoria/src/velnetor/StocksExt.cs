/*
 * Routes stock operations on a document line to an IStockExt implementation fetched by name from
 * the dependency injector. The implementation is chosen once in the constructor, from whether the
 * line tracks series or lots and from the line's concrete type. The extension methods in
 * ExtensionesStocksExt build a new instance for each call and run one operation on it, so nothing
 * persists between calls. When no implementation was chosen, each operation returns a fixed
 * default instead of delegating: false for insert and detail lookup, true for the rest.
 */
using brinoria.interficies;
using System.Data;
using brinoria.@global.DependencyInjection;

namespace velnetor
{
	public class StocksExt
	{
		#region Atributos

		/// <summary>
		/// Stays null when no constructor branch matches, and every method checks it before
		/// delegating.
		/// </summary>
		private IStockExt _oInstancia;

		/// <summary>
		/// Instancia del parche
		/// </summary>
		private IStockExt _Extension
		{
			// Reads and writes the same field that the constructor and methods use directly.
			get { return _oInstancia; }
			set { _oInstancia = value; }
		}

		#endregion

		#region Metodos

		/// <summary>
		/// Constructor sin implementación asociada
		/// </summary>
		public StocksExt()
		{
		}

		/// <summary>
		/// Dependiendo del tipo de linea buscara la correspondiente implementación
		/// </summary>
		/// <param name="toLinea">linea del documento a actualizar stocks</param>
		public StocksExt(IDocStockLinea toLinea)
		{
			// The checks are separate ifs, not else-ifs, so a later match replaces an earlier one.
			// When a line uses both series and lots, the lot branch below overwrites the series
			// choice whenever its type matches.
			if (toLinea._UsaSeries)
			{
				if (toLinea is StockAlbRegulari.ArticuloStockAlbRegulari rl)
				{
					// Assembly (montaje) articles get their own implementation, while other series
					// articles get the plain series one.
					if (rl._oArticulo._EsMontaje)
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.RegularizacionStockMontajes.ToString());
					else
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.RegularizacionStockSeries.ToString());
				}

				if (toLinea is StockAlbTraspaso.ArticuloStockAlbTraspaso || toLinea is AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)
				{
					if (((StockAlbTraspaso.ArticuloStockAlbTraspaso)toLinea)._oArticulo._EsMontaje)
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.TraspasoStockMontajes.ToString());
					else
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.TraspasoStockSeries.ToString());
				}

				if (toLinea is StockInventario.ArticuloStockInventario)
				{
					_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.InventarioStockSeries.ToString());
				}

				if (toLinea is StockINI.ArticuloStockINI sil)
				{
					if (sil._oArticulo._EsMontaje)
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.StockInicialMontajes.ToString());
					else
						_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.StockInicialSeries.ToString());
				}
			}

			// Lot implementations make no distinction for assembly articles.
			if (toLinea._UsaLotes)
			{
				if (toLinea is StockAlbRegulari.ArticuloStockAlbRegulari)
				{
					_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.RegularizacionStockLotes.ToString());
				}

				if (toLinea is StockAlbTraspaso.ArticuloStockAlbTraspaso || toLinea is AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)
				{
					_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.TraspasoStockLotes.ToString());
				}

				if (toLinea is StockInventario.ArticuloStockInventario)
				{
					_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.InventarioStockLotes.ToString());
				}

				if (toLinea is StockINI.ArticuloStockINI)
				{
					_oInstancia = DependencyInjector.Instance.Retrieve<IStockExt>(brinoria.enumerations.FuncionalidadExtendida.StockInicialLotes.ToString());
				}
			}
		}

		public bool _Insertar(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
		{
			// Without an implementation the insert reports failure and leaves tcMensajeError
			// unchanged.
			if (_oInstancia == null)
				return false;
			else
				return _oInstancia._Show(toLinea, teCampo, toValue, ref tcMensajeError);
		}

		public bool _Update(IDocStockLinea toLinea)
		{
			// With no implementation there is nothing extra to update, so the update counts as
			// done.
			if (_oInstancia == null)
				return true;
			else
				return _oInstancia._Update(toLinea);
		}

		public bool _Delete(IDocStockLinea toLinea)
		{
			if (_oInstancia == null)
				return true;
			else
				return _oInstancia._Delete(toLinea);
		}

		/// <summary>
		/// Like _Insertar, this returns false without an implementation and leaves tdtResultados as
		/// it was passed.
		/// </summary>
		public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
		{
			if (_oInstancia == null)
				return false;
			else
				return _oInstancia._Obtener_Detalle(toLinea, ref tdtResultados);
		}

		/// <summary>
		/// Returning true here lets __Comprobaciones_Borrado_Extendido clear its message and allow
		/// the deletion.
		/// </summary>
		public bool _Se_Puede_Borrar(IDocStockLinea toLinea)
		{
			if (_oInstancia == null)
				return true;
			else
				return _oInstancia._Se_Puede_Borrar(toLinea);
		}

		/// <summary>
		/// Indica si validar gestión delegada en el Check (Folio 32-486.0)en esta operacion
		/// </summary>
		/// <param name="toLinea">Línea con los datos</param>
		/// <param name="teCampo">Tipo de cálculo o modificación de unidades a realizar</param>
		/// <param name="toValue">Valor del campo a recibir</param>
		/// <param name="tcMensajeRespuesta">Sitio donde guardar cualquier error producido</param>
		public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
		{
			// The operation is allowed by default when no implementation applies.
			if (_oInstancia == null)
				return true;
			else
				return _oInstancia._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeRespuesta);
		}

		/// <summary>
		/// Indica si la suscripción de la implementación es válida
		/// </summary>
		/// <param name="toMensajeError">Sitio donde guardar cualquier error producido</param>
		public bool _Suscripcion_Valida(ref string toMensajeError)
		{
			// A line with no matching implementation needs no subscription, so it reports valid.
			if (_oInstancia == null)
				return true;
			else
				return _oInstancia._Suscripcion_Valida(ref toMensajeError);
		}

		#endregion
	}

}
