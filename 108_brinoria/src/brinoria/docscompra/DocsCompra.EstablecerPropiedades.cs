/*
 * Fills a purchase document line from an article code. It builds an article bound to the
 * document's form and stock, copies the code, colour and size into the line's fields, and loads
 * defaults. It then sets the units and the price.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected void _Establecer_Propiedades(string tcArticulo, string tcTalla, string tcColor, decimal tnUnidades, decimal tnPrecio, bool tlPreguntarTallaColor, bool tlAsignarDefinicion)
            {
                // A blank or whitespace article code returns at once and leaves the line
                // unchanged.
                if (string.IsNullOrWhiteSpace(tcArticulo))
                {
                    return;
                }
                Articulo oArticulo = new Articulo(_oDocumentoRef._LinkForm);
                oArticulo._Stock = (StockArt)_oDocumentoRef._StockArt;
                oArticulo._Stock = (StockArt)_oDocumentoRef._StockArt;
                oArticulo._Codigo = tcArticulo;
                _oArticulo = oArticulo;
                // New and old values are set to the same code.
                _ewCampoArticulo._NewVal = (_ewCampoArticulo._OldVal = tcArticulo);
                _cColor._NewVal = (_oArticulo._Color = tcColor);
                _cTalla._NewVal = (_oArticulo._Talla = tcTalla);
                // Defaults load before units and price, so the units and price passed in replace
                // any default for those fields.
                Cargar_Valores_Por_Defecto(decimal.Zero, tlAsignarDefinicion);
                _nUnidades._NewVal = tnUnidades;
                // An article flagged "lcolor" with no size and no colour given, when asking is
                // allowed, also sets units through the _Unidades property.
                if ((Convert.ToBoolean(_oArticulo._Campo("lcolor")) && string.IsNullOrWhiteSpace(tcTalla.Trim()) && string.IsNullOrWhiteSpace(tcColor.Trim())) & tlPreguntarTallaColor)
                {
                    _Unidades = tnUnidades;
                }
                // Negative units on a DepositoCompra document with a non-blank _Escandal also go
                // through _Unidades.
                if (_oDocumentoRef._TipoDocumento == eTipoDocumento.DepositoCompra && tnUnidades < decimal.Zero && !string.IsNullOrWhiteSpace(_Escandal))
                {
                    _Unidades = tnUnidades;
                }
                // Multi-currency documents store the price in the currency price field, and others
                // in the base price field.
                if (!_oDocumentoRef._Multidivisa)
                {
                    _nPrecio._NewVal = (_nPrecio._OldVal = tnPrecio);
                }
                else
                {
                    _nPrecioDivisa._NewVal = (_nPrecioDivisa._OldVal = tnPrecio);
                }
            }
        }
    }
}
