/*
 * Fills this purchase line from another line, read through a dynamic reference whose members
 * resolve at run time. Article, prices, discounts and classifying fields are copied with new and
 * old values set alike. Units, boxes, weight, size, colour, cost and served quantity end with old
 * values null and only new values filled. Units and boxes come from the transfer quantities when
 * the source is ILineaTraspasable with a nonzero _Traspaso. Amounts are then taken from the
 * source, and stock values are loaded and recalculated.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra {
    public partial class DocsCompra {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable {
            public virtual void _Clonar(dynamic toLinea) {
                this._ewCampoArticulo._NewVal = this._ewCampoArticulo._OldVal = toLinea._Articulo;
                this._oArti = toLinea._oArticulo._Clonar();
                this._cDefinicion = toLinea._Definicion;
                this._nUnidades._OldVal = null;
                this._nPrecio._NewVal = this._nPrecio._OldVal = toLinea._Precio;
                this._nDto1._NewVal = this._nDto1._OldVal = toLinea._Dto1;
                this._nDto2._NewVal = this._nDto2._OldVal = toLinea._Dto2;
                this._cTipoIva = toLinea._TipoIva;
                this._nCoste._NewVal = this._nCoste._OldVal = toLinea._Coste;
                this._cCuenta = toLinea._Cuenta;
                this._nCajas._OldVal = null;
                this._cEscandal = toLinea._Escandal;
                this._lUsaSeries = toLinea._UsaSeries;
                this._cCliente = toLinea._Cliente;
                this._nPrecioDivisa._NewVal = this._nPrecioDivisa._OldVal = toLinea._PrecioDivisa;
                this._nPeso._OldVal = null;
                this._cTalla._OldVal = null;
                this._cColor._OldVal = null;
                this._cAsi = toLinea._Asi;
                this._nDto3._NewVal = this._nDto3._OldVal = toLinea._Dto3;
                this._nDto4._NewVal = this._nDto4._OldVal = toLinea._Dto4;
                this._nDto5._NewVal = this._nDto5._OldVal = toLinea._Dto5;
                this._nDto6._NewVal = this._nDto6._OldVal = toLinea._Dto6;
                this._nTipoPrec = toLinea._TipoPrec;
                decimal nUnidades = toLinea._Unidades;
                decimal num = toLinea._Cajas;
                // With a _Traspaso of 0 the source's own _Unidades and _Cajas are kept, while any
                // other value, such as 5, switches both to _Traspasar_Unidades and
                // _Traspasar_Cajas. Sources that do not implement ILineaTraspasable always keep
                // the plain quantities.
                if (toLinea is ILineaTraspasable && ((ILineaTraspasable)toLinea)._Traspaso != 0.0m) {
                    nUnidades = ((ILineaTraspasable)toLinea)._Traspasar_Unidades;
                    num = ((ILineaTraspasable)toLinea)._Traspasar_Cajas;
                }
                this._nUnidades._NewVal = nUnidades;
                this._nPeso._NewVal = toLinea._Peso;
                this._cTalla._NewVal = toLinea._Talla;
                this._cColor._NewVal = toLinea._Color;
                this._nCajas._NewVal = num;
                this._nCoste._OldVal = toLinea._Coste;
                this._nUnidades._OldVal = null;
                this._nPeso._OldVal = null;
                this._nCajas._OldVal = null;
                this._cTalla._OldVal = null;
                this._cColor._OldVal = null;
                this._nCoste._OldVal = null;
                this._nServidas._OldVal = null;
                // The source's _Importe and _ImporteDivisa are passed in only after every field
                // above has been set.
                this._Importe_Linias(toLinea._Importe, toLinea._ImporteDivisa);
                this._Cargar_Valores_Stock();
                this._Recalcular_Stock();
            }
        }
    }
}
