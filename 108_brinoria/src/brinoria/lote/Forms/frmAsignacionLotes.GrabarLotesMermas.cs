/*
 * When both the lot configuration and the given lot item allow waste, records the gap between the
 * lot's stock and the units and weight taken as a stock regularization document, with one article
 * line holding one lot entry, then saves it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.docventatpv;
using brinoria.articulo;
using brinoria.lote.Clases;
using brinoria.@global;
using velnetor;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.docventatpv.Forms;
using brinoria.lote;

namespace brinoria.lote.Forms
{
	public partial class frmAsignacionLotes : FormSatelite
	{
		private void GrabarLotes_Mermas(LinVenDetLotes loItem)
		{
			decimal wdUnidades = 0;
			decimal wdPesos = 0;
			if (this._oLotesConfig._Mermas && loItem._Mermas)
			{
				// The waste is what remains: stock 10 with 7 units taken gives 3 units, and weight
				// is worked out the same way.
				wdUnidades = loItem._Stock - loItem._Unidades;
				wdPesos = loItem._StockPeso - loItem._Peso;
				StockAlbRegulari loStock = new StockAlbRegulari()
				{
					_Empresa = this._oLinVenDetLotes._Lineas._Empresa,
					_Fecha = this._oLinVenDetLotes._Lineas._Fecha,
					_Almacen = this._oLinVenDetLotes._AlmacenOperaciones,
				};
				// The new number is left-padded with spaces to 10 characters and later copied to
				// the lot entry.
				loStock._Numero = loStock._Obten_Nuevo_Numero().PadLeft(10);
				loStock._TipoRegularizacion = this._oLotesConfig._Tipo_Reg;

				// The operator is copied only when the global variable wl_operari converts to
				// true.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"))) loStock._Operario = this._oLinVenDetLotes._Lineas._Operario;
				velnetor.StockAlbRegulari.ArticuloStockAlbRegulari loArticulo = new velnetor.StockAlbRegulari.ArticuloStockAlbRegulari(loStock);
				loArticulo._Add(this._oLinVenDetLotes._Lineas._Articulo, 
					wdUnidades, 
					this._oLinVenDetLotes._Lineas._Talla, 
					this._oLinVenDetLotes._Lineas._Color, 
					0, 
					wdPesos);
				
				Articulo loArticuloBD = new Articulo(this._oLinVenDetLotes._Lineas._Articulo);
				loArticuloBD._Load();
				loArticulo._NombreArticulo = loArticuloBD._Nombre;
				// The lot entry reuses the document's keys, and a missing document date falls back
				// to today.
				LoteAlbRegulari loLote = new LoteAlbRegulari()
				{
					_Empresa = loStock._Empresa,
					_Fecha = loStock._Fecha.HasValue ? Convert.ToDateTime(loStock._Fecha) : DateTime.Today,
					_Almacen = loStock._Almacen,
					_Numero = loStock._Numero,
					_Articulo = this._oLinVenDetLotes._Lineas._Articulo,
					_Codigo = loItem._Codigo,
					_Caducidad = loItem._Caducidad,
					_Talla = this._oLinVenDetLotes._Lineas._Talla,
					_Color = this._oLinVenDetLotes._Lineas._Color,
					_Unidades = wdUnidades,
					_Peso = wdPesos,
				};
				List<brinoria.lote.Clases.LoteAlbRegulari> loLotes = new List<brinoria.lote.Clases.LoteAlbRegulari>();
				loLotes.Add(loLote);
				loArticulo._Lotes = loLotes;

				loStock._AddLinea(loArticulo, -1);
				// The document stays locked only for the save, then _New resets the object.
				loStock._Bloquear_Documento(true);
				loStock._Save();
				loStock._Bloquear_Documento(false);
				loStock._New();
			}
		}
	}
}
