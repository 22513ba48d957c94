/*
 * Fills the lot cost record _oCosteLote from the current document line _oDocLin, acting only on
 * purchase delivery or deposit lines, manufacturing lines and four stock document line types. It
 * makes sure the line has an _Asi value, generating one when blank, and copies it to the cost
 * record. For purchase, production and Linia lines it takes a unit price and six discounts,
 * adjusts the price for some box-priced articles, and chains the discounts into a net cost.
 * Purchase delivery lines then get _Gastos as the gap between the line's own cost and that net
 * cost, and _Gastos is added onto _Coste.
 */
#region Using

using brinoria.articulo;
using brinoria.interficies;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using static CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.functions;
using static velnetor.StockAlbRegulari;
using static velnetor.StockAlbTraspaso;
using static velnetor.StockInventario;
using static velnetor.StockINI;

#endregion Using

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Métodos protegidos

        protected void _Coste_Cargar_Datos()
        {
            if (_oDocLin is ewDocCompraLinALBARAN || _oDocLin is ewDocCompraLinDEPOSITO
                || _oDocLin is IDocLineaFabricacion
                || _oDocLin is ArticuloStockAlbRegulari
                || _oDocLin is ArticuloStockAlbTraspaso
                || _oDocLin is ArticuloStockInventario
                || _oDocLin is ArticuloStockINI)
            {
                if (_oDocLin is ArticuloStockAlbRegulari)
                {
                    // Regularization lines with positive units return before anything is written,
                    // so neither the line nor _oCosteLote changes.
                    if (_oDocLin._Unidades > 0)
                        return;
                }

                if (string.IsNullOrWhiteSpace(_oDocLin._Asi))
                {
                    // The generated value is written back to the line, so the line and the cost
                    // record share the same _Asi.
                    string asi = FUNCTIONS._Random_Asi(20, '0');
                    _oDocLin._Asi = asi;
                }

                if (!string.IsNullOrWhiteSpace(_oDocLin._Asi))
                {
                    _oCosteLote._Asi = _oDocLin._Asi;
                }
                else
                    _oCosteLote._Asi = string.Empty;

                if ((_oDocLin is ewDocCompraLinALBARAN || _oDocLin is ewDocCompraLinDEPOSITO) ||
                     _oDocLin is AlbaranProduccion || _oDocLin is Linia)
                {
                    // Linia lines use their _Coste and other manufacturing lines use their
                    // _Coste_Unitario. Purchase and deposit lines use _Precio.
                    if (_oDocLin is IDocLineaFabricacion)
                    {
                        if (_oDocLin is Linia)
                            _oCosteLote._PCompra = _oDocLin._Coste;
                        else
                            _oCosteLote._PCompra = _oDocLin._Coste_Unitario;
                    }
                    else
                        _oCosteLote._PCompra = _oDocLin._Precio;

                    _oCosteLote._Dto1 = _oDocLin._Dto1;
                    _oCosteLote._Dto2 = _oDocLin._Dto2;
                    _oCosteLote._Dto3 = _oDocLin._Dto3;
                    _oCosteLote._Dto4 = _oDocLin._Dto4;
                    _oCosteLote._Dto5 = _oDocLin._Dto5;
                    _oCosteLote._Dto6 = _oDocLin._Dto6;

                    if (_lCajas)
                    {
                        if(_oDocLin is ewDocCompraLinALBARAN || _oDocLin is ewDocCompraLinDEPOSITO)
                        {
                            Articulo _ewArticulo = new Articulo(_oDocLin._Articulo);

                            switch (_ewArticulo._Tipo_PVP)
                            {
                                // Type 2 divides by _Unicaja only when the line has boxes and
                                // _Unicaja is nonzero, so a price of 12 with _Unicaja 6 gives 2.
                                // Type 4 treats the price as per thousand, so 1500 becomes 1.5.
                                case 2:
                                    if (_oDocLin._Cajas != 0 && _ewArticulo._Unicaja != 0)
                                        _oCosteLote._PCompra = _oCosteLote._PCompra / _ewArticulo._Unicaja;
                                    break;
                                case 4:
                                    _oCosteLote._PCompra = _oCosteLote._PCompra / 1000;
                                    break;
                            }
                        }
                    }

                    // Each discount multiplies the price by its remaining share, so 100 with Dto1
                    // 10 and Dto2 5 gives 100 × 0.90 × 0.95 = 85.5. _Dto7 is not set here, so
                    // whatever value it already holds applies.
                    _oCosteLote._Coste = _oCosteLote._PCompra *
                                         ((100 - _oCosteLote._Dto1) / 100) *
                                         ((100 - _oCosteLote._Dto2) / 100) *
                                         ((100 - _oCosteLote._Dto3) / 100) *
                                         ((100 - _oCosteLote._Dto4) / 100) *
                                         ((100 - _oCosteLote._Dto5) / 100) *
                                         ((100 - _oCosteLote._Dto6) / 100) *
                                         ((100 - _oCosteLote._Dto7) / 100);
                }
                if (_oDocLin is ewDocCompraLinALBARAN)
                {
                    // With a line cost of 90 and a net cost of 85.5, _Gastos is 4.5, and the next
                    // step brings _Coste back to 90.
                    _oCosteLote._Gastos = (decimal)(_oDocLin._Coste - _oCosteLote._Coste);
                }
                // Other line types keep the _Gastos already on the record, and it is still added
                // here.
                _oCosteLote._Coste += _oCosteLote._Gastos;
            }
        }

        #endregion Métodos protegidos
    }
}
