/*
 * Copies another sales document line into this one. Most price, discount and article fields get
 * the same old and new value, while quantities, size, colour and grouping number get only a new
 * value and a null old value. Stock follows one of two paths: clone the source article and
 * re-query stock for this line's warehouse, or copy the article and its stock object without
 * recalculating. Only pending units are carried from a line with a nonzero _Traspaso, and units,
 * weight and boxes drop to zero when stock validation fails. Amounts are then transferred, stock
 * loaded and recalculated, and the article's calculation type restored.
 */
using System.Data.SqlClient;
using ew = brinoria.ewbase;
using brinoria.articulo;
using velnetor;
using brinoria.interficies;

namespace brinoria
{
    namespace docsven
    {
        public partial class Docsven
        {
            public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable     // Clase Lineas Documentos de Venta
            {
                /// <summary>
                /// _Clonar copia los datos de otra linea a esta
                /// </summary>
                /// <param name="toLinea"></param>
                protected internal void _Clonar(dynamic toLinea, bool tlStock)
                {
                    // Ajustamos la captura de cambios
                    _ewCampoArticulo._OldVal = toLinea._Articulo;
                    // Old and new get the same article code, so the two values agree after
                    // cloning.
                    _ewCampoArticulo._NewVal = toLinea._Articulo;

                    velnetor.Stock.TipoCalculo lsCalculo;
                    if (tlStock)
                    {
                        // Ajustamos el stock del Articulo por el Almacen de esta Linea
                        _oArti = toLinea._oArticulo._Clonar();
                        lsCalculo = _oArti._Stock._TipoCalculo;
                        // Any calculation type other than Series is switched to Stocks2 before the
                        // query; the original is kept in lsCalculo and put back on the last line.
                        if (lsCalculo != Stock.TipoCalculo.Series) _oArti._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;       // Stocks2 para no extenderse
                        // The stock query runs only when the warehouse differs from this line's
                        // and the article code is not blank.
                        if (_oArti._Stock._Almacen != _Almacen && !string.IsNullOrWhiteSpace(_oArti._Codigo))
                        {                                                         // Almacen de esta linea
                            _oArti._Stock._Almacen = _Almacen;
                            _oArti._Stock._GetStock();
                        }
                    }
                    else
                    {
                        // evitamos recalcular el stock
                        _oArti = _oArti ?? new Articulo();
                        // The existing article object is reused when there is one; a new Articulo
                        // is created only when _oArti is null.
                        _oArti._Clonar(toLinea._oArticulo);
                        // The type is read after the stock object is replaced, so the value
                        // restored at the end is the source's own.
                        _oArti._Stock = toLinea._oArticulo._Stock._Clonar();
                        lsCalculo = _oArti._Stock._TipoCalculo;
                    }
                    _nComision = toLinea._Comision;
                    _nCoste = toLinea._Coste;

                    _cCuenta = toLinea._Cuenta;
                    _cDefinicion = toLinea._Definicion;

                    _nDto1._OldVal = toLinea._Dto1;
                    _nDto1._NewVal = toLinea._Dto1;
                    _nDto2._OldVal = toLinea._Dto2;
                    _nDto2._NewVal = toLinea._Dto2;
                    _cFamilia = toLinea._Familia;
                    _nImpCom = toLinea._ImpCom;

                    _nPrecio._OldVal = toLinea._Precio;
                    _nPrecio._NewVal = toLinea._Precio;
                    _nPrecioDivisa._OldVal = toLinea._PrecioDivisa;
                    _nPrecioDivisa._NewVal = toLinea._PrecioDivisa;
                    _nPrecioDivisaIva._OldVal = toLinea._PrecioDivisaIva;
                    _nPrecioDivisaIva._NewVal = toLinea._PrecioDivisaIva;
                    _nPrecioIva._OldVal = toLinea._PrecioIva;
                    _nPrecioIva._NewVal = toLinea._PrecioIva;
                    _nPVerde._OldVal = toLinea._PuntoVerde;
                    _nPVerde._NewVal = toLinea._PuntoVerde;

                    _cTipoIva = toLinea._TipoIva;
                    _cEscandal = toLinea._Escandal;
                    _nTipoPrec = toLinea._TipoPrec;
                    _cAgrupacion._OldVal = toLinea._Agrupacion;
                    _cAgrupacion._NewVal = toLinea._Agrupacion;
                    _nUnidAgrup = toLinea._UnidAgrup;
                    _lSuplido = toLinea._Suplido;
                    _lLoteNavidad = toLinea._LoteNavidad;
                    _cTipoIvaPV = toLinea._TipoIvaPV;
                    // Extended cost uses the source's full units times its cost, for example 4
                    // units at 2.50 gives 10.00, even when only pending units are transferred
                    // below.
                    _nCosteExtendido._OldVal = toLinea._Unidades * toLinea._Coste;
                    _nCosteExtendido._NewVal = _nCosteExtendido._OldVal;
                    _lUsaSeries = toLinea._UsaSeries;

                    // The message is cleared before _Validar_Stock is called, so no earlier text
                    // is left on the document.
                    _oDocVentaRef._Mensaje_Error = "";
                    decimal lnUnidades = toLinea._Unidades;
                    decimal lnCajas = toLinea._Cajas;

                    // En un traspaso solo se llevan las unidades pendientes de traspasar
                    if (toLinea is ILineaTraspasable)
                    {
                        // Only a nonzero _Traspaso switches to the pending units and boxes;
                        // otherwise the source's full units and boxes are kept.
                        if (((ILineaTraspasable)toLinea)._Traspaso != 0)
                        {
                            lnUnidades = ((ILineaTraspasable)toLinea)._Traspasar_Unidades;
                            lnCajas = ((ILineaTraspasable)toLinea)._Traspasar_Cajas;
                        }
                    }

                    // The check is skipped when _llSinControlStockClonar is set on the document;
                    // otherwise a failed check for lnUnidades zeroes all three quantities.
                    if (!_oDocVentaRef._llSinControlStockClonar && !_Validar_Stock(0m, lnUnidades, ""))
                    {
                        // Sin stock suficiente no se traspasan unidades
                        _nUnidades._NewVal = 0;
                        _nPeso._NewVal = 0;
                        _nCajas._NewVal = 0;
                    }
                    else
                    {
                        _nUnidades._NewVal = lnUnidades;
                        _nPeso._NewVal = toLinea._Peso;
                        _nCajas._NewVal = lnCajas;
                    }

                    _cTalla._NewVal = toLinea._Talla;
                    _cColor._NewVal = toLinea._Color;
                    _nNumAgrup._NewVal = toLinea._NumAgrup;
                    // Unlike the prices above, the old values here are set to null; _nServidas
                    // gets a null old value but no new one.
                    _nUnidades._OldVal = null;
                    _nPeso._OldVal = null;
                    _nCajas._OldVal = null;
                    _cTalla._OldVal = null;
                    _cColor._OldVal = null;
                    _nNumAgrup._OldVal = null;
                    _nServidas._OldVal = null;

                    _nPVerde._NewVal = toLinea._PuntoVerde;

                    // Traspasar importes
                    _Importe_Linias(toLinea._Importe, toLinea._ImporteDivisa, toLinea._ImporteDivisaIva, toLinea._ImporteIva);
                    // Called after the quantities and amounts are set, so both stock calls run
                    // with the values just copied.
                    _Cargar_Valores_Stock();
                    _Recalcular_Stock();

                    // Restores the type saved earlier; in the stock branch this undoes the switch
                    // to Stocks2 made for the query.
                    _oArti._Stock._TipoCalculo = lsCalculo;
                }
            }
        }
    }
}
