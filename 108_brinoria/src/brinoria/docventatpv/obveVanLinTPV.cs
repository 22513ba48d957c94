/*
 * Extends obveVanLin with a sales line that holds its own flags and reads global settings, such as
 * series and points, into fields when each instance is created. The constructors link the line to
 * its parent document and copy that parent's _oForm, and the full constructor also takes the
 * vendor from the parent's header. Setting _Articulo clones the line if the current article uses
 * series, then applies the new value through the base setter. If the value changed and series are
 * enabled globally, the clone's extended data is deleted and the form and billable state are
 * refreshed.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.docventatpv
{

	using brinoria.articulo;
	using brinoria.docsven;
	using static brinoria.docsven.Docsven;
	using brinoria.ewbase;
	using brinoria.@global;
	using System;


	public partial class obveVanLinTPV : obveVanLin
	{

		protected internal bool _lReservado;

		protected internal bool _lEntregado;

		protected internal int _nTipo;

		protected internal bool _lConsumo;

		protected internal bool _lInvita;

		protected internal string _cTraspaso = string.Empty;

		protected internal decimal _nPuntos = 0.0m;

		private string _lc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

		private int _nLongAlmacen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));

		private int _nLong_Vendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));

		private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));

		/// <summary>
		/// Points count as active only when wl_puntos is set and the TUEFID module is not active.
		/// </summary>
		private bool _lPuntos = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")) && !EW_GLOBAL._ModuloActivo("TUEFID"));

		protected internal ewCampo _ewCampoVendedor = new ewCampo();

		protected bool _lOperaciones_Traspaso_Automatico_Almacenes_enCurso;

		protected internal string _cEjeAlbOri = string.Empty;

		protected internal string _cLetAlbOri = string.Empty;

		protected internal string _cNumAlbOri = string.Empty;

		private string _lc_Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";

		private bool llExisteTPV;

		protected dynamic _oForm;

		private bool? _lLineaFacturable;

		public obveVanLinTPV(object toParent)
		{
			_oDocVentaRef = toParent;
			_oForm = ((dynamic)toParent)._oForm;
		}

		public obveVanLinTPV()
		{
		}

		public obveVanLinTPV(object toDocVenta, Articulo toArticulo, decimal tnUnidades = 1m, decimal tnPrecio = 0.0m, int tnInsertLinea = -1, int tnTipoDoc = 0)
		{
			Inicializar_Constructor_obveVan_Lin((dynamic)toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
			_Vendedor = ((dynamic)_oDocVentaRef)._Cabecera._Vendedor;
			_oForm = ((dynamic)toDocVenta)._oForm;
		}

		public bool? _LineaFacturable
		{
			get { return _lLineaFacturable; }
			set { _lLineaFacturable = value; }
		}

		public override string _Articulo
		{
			get
			{
				return base._Articulo;
			}
			set
			{
				// A null article is ignored and leaves the line unchanged.
				if (value == null)
				{
					return;
				}
				if (_ewCampoArticulo._NewVal == null)
				{
					_ewCampoArticulo._NewVal = string.Empty;
				}
				// A copy of the article values is taken before the base setter runs, so _Changed
				// can compare old and new afterwards.
				ewCampo ewCampo = new ewCampo();
				ewCampo._NewVal = _ewCampoArticulo._NewVal;
				ewCampo._OldVal = _ewCampoArticulo._OldVal;
				decimal unidades = _Unidades;
				int unidadesConSerie = _UnidadesConSerie;
				obveVanLinTPV obveVanLinTPV = new obveVanLinTPV();
				_oArticulo._Con_Lotes(_Fecha);
				bool usaSeries = _oArticulo._UsaSeries;
				// usaSeries describes the article before the change, so the clone keeps the line's
				// state from before the change for the deletion below.
				if (usaSeries)
				{
					obveVanLinTPV = ((dynamic)_oDocVentaRef)._Clonar_Linea(this, _oDocVentaRef);
				}
				base._Articulo = value;
				ewCampo._NewVal = _ewCampoArticulo._NewVal;
				if (ewCampo._Changed() && _lSeries)
				{
					if (usaSeries)
					{
						// The second argument is true when the cloned line had negative units.
						ExtensionesVentasExt.__Delete_Extendido(obveVanLinTPV, obveVanLinTPV._Unidades < decimal.Zero);
					}
					// This runs if either the previous article or the new one uses series.
					if (_oArticulo._UsaSeries | usaSeries)
					{
						if (_oForm != null)
						{
							_oForm._Pintar_Series(null, _Linea);
						}
						_Evaluar_Documento_Facturable();
					}
				}
			}
		}
	}
}
