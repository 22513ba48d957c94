/*
 * Gives a purchase document line a lazily built article shared with its stock updater, plus
 * account and description fields. Setters compare trimmed old and new values and raise a line
 * event through the parent document only on change.
 */
using System;
using brinoria.interficies;
using System.Linq.Expressions;
using brinoria.articulo;
using velnetor;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.clientes;

namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		#region Methods

		public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			#region Properties

			public brinoria.articulo.Articulo _oArticulo
			{
				get
				{
					// Built once on first read and reused until the setter replaces it.
					if (_oArti == null)
                    {
						_oArti = new Articulo(_oDocumentoRef._LinkForm, _oDocumentoRef._Cabecera._oProveedor, _oDocumentoRef._Cabecera._oObra);
						_oArti._Stock = _oDocumentoRef._StockArt;
						_oArti._Stock = _oDocumentoRef._StockArt;
						// Code, size and colour are copied only when the line has an article code.
						if (!string.IsNullOrWhiteSpace(_Articulo))
                        {
							_oArti._Codigo = _Articulo;
							_oArti._Talla = _Talla;
							_oArti._Color = _Color;
                        }
						_oUpdatestock._oArticulo = _oArti;

					}

                    return _oArti;
                }
				set
                {
                    if (_oArti == null)
                    {
						_oArti = new Articulo(_oDocumentoRef._LinkForm);
						_oArti._Stock = _oDocumentoRef._StockArt;
						_oArti._Stock = _oDocumentoRef._StockArt;
						_oUpdatestock._oArticulo = _oArti;
                    }
					_oArti = value;
					_oUpdatestock._oArticulo = _oArti;
                }
			}

			#endregion

			#region Campo_de_los_registros
			public string _Cuenta
			{
				get { return _cCuenta; }
				set
				{
					// Trimmed comparison: a spaces-only change raises no event, though the
					// untrimmed value is stored.
					ewCampo rOldValue = new ewCampo(_cCuenta.Trim(), value.Trim());
					_cCuenta = value;
					if (rOldValue._Changed())
					{
						_oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Cuenta, this, rOldValue);
					}
				}
			}
			public string _Definicion
			{
				get { return _cDefinicion; }
				set
				{
					// Null is ignored, leaving the text unchanged and raising nothing.
					if (value == null)
					{
						return;
					}
					ewCampo rOldValue = new ewCampo(_cDefinicion.Trim(), value.Trim());
					AsignarDefinicion(value);
					if (rOldValue._Changed())
					{
						_oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Definicion, this, rOldValue);
						// A changed free-text line with no article or VAT type and a line number
						// above zero is saved at once.
						if (string.IsNullOrWhiteSpace(_Articulo) && string.IsNullOrWhiteSpace(_TipoIva) && _Linea > 0)
                        {
							_Save();
						}
					}
				}
			}
			#endregion
		}

		#endregion

	}
}
