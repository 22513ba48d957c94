/*
 * Resets a sales document line to defaults taken from its current article and the owning
 * document's header (client, company, date). It copies the article's description, family, account,
 * size and colour, zeroes prices, quantities and amounts, and chooses the VAT type. Article, size
 * and colour changes raise property events as they are set. It then loads stock, updates stock
 * unless the global wl_sage50 flag is set, recalculates cost and weight, and saves the line.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			protected virtual void Cargar_Valores_Por_Defecto(decimal tnPeso, bool tlAsignarDefinicion)
			{
				dynamic _oDocVenta = _oDocVentaRef;
				string lcCliente = _oDocVenta._Cabecera._Cliente;
				string lcEmpresa = _oDocVenta._Empresa;
				DateTime ldFecha = _oDocVenta._Cabecera._Fecha;
				string lcAlmacen = _oDocVenta._Cabecera._Almacen;

				
				// The account is cleared first, so a line with no article code ends with an empty
				// account.
				_Cuenta = string.Empty;

				if ( ! string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
				{
					if (tlAsignarDefinicion)
						_Definicion = Convert.ToString(_oArticulo._Campo("nombre"));

					_Familia = Convert.ToString(_oArticulo._Campo("familia"));
					_lSuplido = _oDocVentaRef._llTrabajaSuplidos ? _oArticulo._Suplidos : false;
					_Cuenta = _oArticulo._Contrapar;
				}
				else 
				{
					_lSuplido = false;
				}
				
				
				
				_nPrecio._NewVal = 0;
				_nPrecioIva._NewVal = 0;
				_nPrecioDivisa._NewVal = 0;
				_nPrecioDivisaIva._NewVal = 0;
				_nCosteExtendido._NewVal = 0;
				_nImporte._NewVal = 0;
				_nCajas._NewVal = 0;
				_nUnidades._NewVal = 0;
				_nServidas._NewVal = 0;
				// Both the new and old served quantities are zeroed, so nothing served carries
				// over from a previous article.
				_nServidas._OldVal = 0;
	
				_ewCampoArticulo._NewVal = this._oArticulo._Codigo;
								
				_Dispara_Event_Propietat( CampsDocVentaLin.Articulo, _ewCampoArticulo );

				_cTalla._NewVal = _oArticulo._Talla;
				
				_Dispara_Event_Propietat( CampsDocVentaLin.Talla, _cTalla);

				_cColor._NewVal = _oArticulo._Color;
				
				_Dispara_Event_Propietat( CampsDocVentaLin.Color, _cColor );

				// When the document works with supplied items and _Suplido holds, the document's
				// supplied VAT type is used; otherwise the article gives the VAT type for this
				// client, company and date.
				if (this._oDocVentaRef._llTrabajaSuplidos && _Suplido)
					_TipoIva = this._oDocVentaRef._lcIvaSuplidos;
				else
					_TipoIva = _oArticulo._Codigo_Iva(lcCliente, lcEmpresa, ldFecha);
				
				// When _llIm_Art_Resu and either PVerde flag are set, _TipoIvaPV takes the VAT
				// type of the article named in _PVerdeArticulo, or is empty when none is named.
				if ((_oDocVenta._llPVerde || _oDocVenta._llPVerdeInf) && _oDocVenta._llIm_Art_Resu)
				{
					string lcTipoIvaVerde;

					if (String.IsNullOrWhiteSpace(_oArticulo._PVerdeArticulo))
					{
						lcTipoIvaVerde = string.Empty;
					}
					else
					{
						brinoria.articulo.Articulo loPvverdeArt = new brinoria.articulo.Articulo(this._oArticulo._PVerdeArticulo, "", "");
						loPvverdeArt._Stock = _oDocVentaRef._StockArt;
						lcTipoIvaVerde = loPvverdeArt._Codigo_Iva(lcCliente, lcEmpresa, ldFecha) ;
					}

					_TipoIvaPV = lcTipoIvaVerde;
				}

				// tipo_pvp counts from one, so 3 gives price type 2, and 0 or less gives 0.
				this._TipoPrec = Convert.ToInt32(_oArticulo._Campo("tipo_pvp")) > 0 ? Convert.ToInt32(_oArticulo._Campo("tipo_pvp")) - 1 : 0;

				_Agrupacion = "";
				_lUsaSeries = _oArticulo._UsaSeries;

				this._Cargar_Valores_Stock();

				if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50")))
				{
					_oUpdatestock._Update();
				}				
				
				_Recalcular_Coste();
				
				_Calcular_Peso(tnPeso);

				// Saving comes after the cost and weight steps so they are stored, and the
				// extended definition is added only after the save.
				_Save();

				// Si se quiere asignar la ampliação de definicion aqui mismo.
				if (tlAsignarDefinicion)
				{
					this._Ampliacion_Definicion();
				}
				
			}
		}
	}
}
