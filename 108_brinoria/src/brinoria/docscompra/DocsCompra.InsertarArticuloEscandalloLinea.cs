/*
 * Fills one component line of an assembly (escandallo) in a purchase document from a component
 * DataRow, writing onto a dynamic line object supplied by the caller. The line is tagged with the
 * main line's key plus "LIN", given article, size, colour and units, then VAT type, cost,
 * discounts and price. Only one price field is loaded from the row, according to whether the
 * document is multi-currency, and the other is recalculated from it. Weight and amount are
 * computed last, once every value they depend on is set.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.articulo;
using brinoria.interficies;
using velnetor;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            #region Métodos / Funciones

            protected virtual void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, string tcAsiPpal, ref dynamic toLinEsc)
            {
                Articulo loArt = new brinoria.articulo.Articulo(tdrLinEsc["componente"].ToString(), "", "");                
                loArt._Stock = (StockArt)_oDocumentoRef._StockArt;

                // Ahora establecemos la información de la línea del escandallo.
                toLinEsc._cEscandal = tcAsiPpal.Trim() + "LIN";

                // Units come from the "uniescan2" column, and no size/colour prompt is shown; a
                // DBNull in any numeric column makes Convert.ToDecimal throw InvalidCastException.
                toLinEsc._Establecer_Propiedades(tdrLinEsc["componente"].ToString(), tdrLinEsc["talla"].ToString(), tdrLinEsc["color"].ToString(), tnUnidades: Convert.ToDecimal(tdrLinEsc["uniescan2"]), tlPreguntarTallaColor: false);

                toLinEsc._cDefinicion = tdrLinEsc["nombre"].ToString();


                // A DBNull "iva" value converts to an empty string, so a missing VAT type falls
                // back to deriving it from supplier and company.
                if (!string.IsNullOrWhiteSpace(tdrLinEsc["iva"].ToString()))
                {
                    toLinEsc._cTipoIva = tdrLinEsc["iva"].ToString();

                }
                else
                {
                    toLinEsc._Tipo_Iva_Linia(_Proveedor, _Empresa);

                }

                // Establecemos el coste y los descuentos.
                toLinEsc._nCoste._NewVal = toLinEsc._nDto1._OldVal = Convert.ToDecimal(tdrLinEsc["costeart"]);
                // Each discount is written to both the new and old value, so the line starts with
                // the two equal.
                toLinEsc._nDto1._NewVal = toLinEsc._nDto1._OldVal = Convert.ToDecimal(tdrLinEsc["dto1"]);
                toLinEsc._nDto2._NewVal = toLinEsc._nDto2._OldVal = Convert.ToDecimal(tdrLinEsc["dto2"]);
                toLinEsc._nDto3._NewVal = toLinEsc._nDto3._OldVal = Convert.ToDecimal(tdrLinEsc["dto3"]);
                toLinEsc._nDto4._NewVal = toLinEsc._nDto4._OldVal = Convert.ToDecimal(tdrLinEsc["dto4"]);
                toLinEsc._nDto5._NewVal = toLinEsc._nDto5._OldVal = Convert.ToDecimal(tdrLinEsc["dto5"]);
                toLinEsc._nDto6._NewVal = toLinEsc._nDto6._OldVal = Convert.ToDecimal(tdrLinEsc["dto6"]);

                decimal lnIva = (!string.IsNullOrWhiteSpace(tdrLinEsc["iva"].ToString())) ? Convert.ToDecimal(_oDocumentoRef._Informacion_Tipo_Iva(tdrLinEsc["iva"].ToString())["iva"]) : 0;
                lnIva = 1 + lnIva / 100;

                // Si estamos en una compra en la que no trabajamos con divisas.
                if (!_oDocumentoRef._Multidivisa)
                {
                    // Without currencies, the row price is rounded with the global sale-price mask
                    // and the foreign-currency price is derived from it.
                    toLinEsc._nPrecio._NewVal = toLinEsc._nPrecio._OldVal = brinoria.@global.EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(tdrLinEsc["precio"]));
                    toLinEsc.Recalcular_Precios("PRECIODIVISA");
                }
                else
                {
                    // With currencies, the price is rounded with the document currency's mask and
                    // taken as the foreign-currency price, and the base price is derived from it.
                    toLinEsc._nPrecioDivisa._NewVal = toLinEsc._nPrecioDivisa._OldVal = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(tdrLinEsc["precio"]));
                    toLinEsc.Recalcular_Precios("PRECIO");
                }

                // Size and colour are copied to the line only when the document works with
                // size/colour.
                if (_oDocumentoRef._llColor)
                {
                    // Si utilizamos Talla/Color debemos guardar estos al menos en la línea de detalle.
                    toLinEsc._cTalla._NewVal = tdrLinEsc["talla"].ToString();
                    toLinEsc._cColor._NewVal = tdrLinEsc["color"].ToString();
                }

                // The series flag is only ever set to true here, never cleared.
                if (toLinEsc._oArticulo._UsaSeries)
                {
                    // Si el artículo utiliza Series debemos indicarlo en la línea de detalle. 
                    toLinEsc._UsaSeries = true;
                }

                // Weight and amount run after units, prices and discounts are in place, since they
                // are computed from them.
                toLinEsc._Calcular_Peso();

                toLinEsc._Recalcular_Importe();
            }
            #endregion

        }
    }
}
