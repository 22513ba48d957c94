/*
 * Recalculates a sales document line: it refreshes stock and field values, sets the article's
 * _Punto_Verde amount, voids the line and decides whether price and amount are recomputed.
 * _Recalcular_Lineas drives the flow by calling _Recalcular_Stock first, then _Recalcular_Precio
 * and _Recalcular_Importe depending on credit, transfer, variant and served-quantity flags. The
 * parent document is reached through dynamic calls on _oDocVentaRef.
 */
using System;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, interficies.IDocumentLinea, interficies.IDocumentoLineaExtensiones, interficies.ILineaOrdenable
        {
            public void _Recalcular_Stock()
            {
                // Stock is updated only when the document updates stock, has a number, and the
                // line has an article and tax type; the field updates below run regardless.
                if (((dynamic)_oDocVentaRef)._lActualizaStock && !string.IsNullOrWhiteSpace(((dynamic)_oDocVentaRef)._Numero)
                    && !string.IsNullOrWhiteSpace(_Articulo) && !string.IsNullOrWhiteSpace(_TipoIva))
                {
                    _oUpdatestock._Update();
                }
                _ewCampoArticulo._Update();
                _nCajas._Update();
                _nUnidades._Update();
                _nPeso._Update();
                _cTalla._Update();
                _cColor._Update();
                _nPrecio._Update();
                _nDto1._Update();
                _nDto2._Update();
                _nImporte._Update();
                _nImporteIva._Update();
                _nImporteDivisa._Update();
                _nImporteDivisaIva._Update();
                _nCosteExtendido._Update();
                _nPVerde._Update();
                _nServidas._Update();
            }

            public void _Aplicar_PuntoVerde()
            {
                // Nothing is done when both global flags are false.
                if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_pVerde")) && !Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_VerInf")))
                    return;

                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                    return;

                if (((dynamic)_oDocVentaRef)._Cabecera._AplicarPuntoVerdeCliente() && !((dynamic)_oDocVentaRef)._Multidivisa)
                {
                    decimal _decUnid;
                    _decUnid = 0;
                    // Weight is used as the quantity only when the global weight flag is set and
                    // the weight is nonzero, so a zero weight falls back to units.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso")) && _Peso != decimal.Zero)
                    {
                        _decUnid = _Peso;
                    }
                    else
                    {
                        _decUnid = _Unidades;
                    }
                    var _decPunto = _oArticulo._Punto_Verde(_decUnid, _Precio);
                    _nPVerde._NewVal = _decPunto;
                    return;
                }
                // If the rule does not apply, a nonzero existing value is reset to 0, while null
                // or zero is left as is.
                if (_nPVerde._NewVal != null && Convert.ToDecimal(_nPVerde._NewVal) != decimal.Zero)
                {
                    _nPVerde._NewVal = 0;
                }
            }

            public void _Anular_Linea()
            {
                dynamic _oRefDoc;
                _oRefDoc = _oDocVentaRef;
                // Voiding is delegated entirely to the document, passing this line's number and
                // true.
                _oRefDoc._Duplicar_Linea(_Linea, true);
            }

            public virtual void _Recalcular_Lineas(bool tlModifUnid = false)
            {
                // Only checks the last three characters of _Escandal; a value shorter than three
                // characters is not treated as "REG".
                var _blHasVar = !string.IsNullOrWhiteSpace(_Articulo) && !string.IsNullOrWhiteSpace(_Escandal)
                                    && _Escandal.Length >= 3 && _Escandal.Substring(_Escandal.Length - 3, 3) == "REG";
                // This is computed before _Doc is reset, so a transfer with _Doc 4 does not block
                // price recalculation.
                var _blTraspasando = _Traspasando && _Doc != 4;
                var _blRecalculaServidos = tlModifUnid && (!string.IsNullOrWhiteSpace(_Doc_Num) || _Servidas != decimal.Zero);

                if (_Traspasando && _Doc == 4)
                    _Doc = 0;

                _Recalcular_Stock();
                if (!_Abonando && !_blHasVar && !_blTraspasando && !_blRecalculaServidos)
                    _Recalcular_Precio(tlModifUnid);

                // The amount is recomputed on credit, on any transfer, on served recalculation, or
                // when units changed on a line with no article code but a tax type.
                if ((_Abonando || (tlModifUnid && string.IsNullOrWhiteSpace(_oArticulo._Codigo)
                            && !string.IsNullOrWhiteSpace(_TipoIva)) || _Traspasando) || _blRecalculaServidos)
                    _Recalcular_Importe();
            }
        }
    }
}
