/*
 * Size and colour properties of a purchase document line. Both setters follow the same chain:
 * check that the document handles sizes and colours, check the value, save the current value as
 * the old one, store the new value, and compare the two. When they differ, the setter clears the
 * line's extended data and copies the value to the line's article. It can then refresh the units
 * grid and raises a line event carrying a copy of the field.
 */
using System;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region declaraciones

            public virtual string _Talla
            {
                get
                {
                    // The getter writes an empty string back into the field when it is null, so
                    // even a read changes the stored value.
                    if (_cTalla._NewVal == null)
                        _cTalla._NewVal = string.Empty;
                    return Convert.ToString(_cTalla._NewVal);
                }
                set
                {
                    
                    // When the document has size and colour handling off, the new size is dropped
                    // silently, with no error and no event.
                    if (!((dynamic)_oDocumentoRef)._llColor)
                        return;

                    if (!_ValorCorrectoTalla(value))
                        return;
                    // Trailing spaces are trimmed from the stored value before it becomes the old
                    // value, so "M  " is kept as "M".
                    if (_cTalla._NewVal == null)
                        _cTalla._NewVal = string.Empty;
                    else
                        _cTalla._NewVal = ((string)_cTalla._NewVal).TrimEnd();   // retira espacios derecha.
                    if (!Validar_Talla(value))
                        return;
                    // The old value is captured before the overwrite so that _Changed has both
                    // values to compare.
                    _cTalla._OldVal = _cTalla._NewVal;
                    _cTalla._NewVal = value;
                    // Listeners get this clone instead of the line's own field object.
                    ewCampo _cAuxi = _cTalla._Clonar();
                    if (_cTalla._Changed())
                    {
                        // Se apaga posible datos extendidos
                        ExtensionesComprasExt.__Delete_Extendido(this, false);

                        _oArticulo._Talla = value;


                        // The units grid is refreshed only when the article has a code and its
                        // "lcolor" field is true.
                        if (((dynamic)_oDocumentoRef)._llColor && !string.IsNullOrEmpty(_oArticulo._Codigo) && (Convert.ToBoolean(_oArticulo._Campo("lcolor"))))
                            _Show_Unidades_Tallas_Colores(true);

                        _cAuxi._NewVal = _cTalla._NewVal;
                        ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Talla, this, _cAuxi);
                    }
                }
            }

            public virtual string _Color
            {
                get
                {
                    if (_cColor._NewVal == null)
                        _cColor._NewVal = string.Empty;
                    // This is a direct cast, unlike the Convert.ToString in _Talla, so a
                    // non-string value here throws InvalidCastException.
                    return (string)_cColor._NewVal;
                }
                set
                {

                    // This repeats the _Talla setter step for step, except that it uses the colour
                    // check, validation and event.
                    if (!((dynamic)_oDocumentoRef)._llColor)
                        return;

                    if (!_ValorCorrectoColor(value))
                        return;
                    if (_cColor._NewVal == null)
                        _cColor._NewVal = string.Empty;
                    else
                        _cColor._NewVal = ((string)_cColor._NewVal).TrimEnd();   // retira espacios derecha.
                    if (!Validar_Color(value))
                        return;
                    _cColor._OldVal = _cColor._NewVal;
                    _cColor._NewVal = value;
                    ewCampo _cAuxi = _cColor._Clonar();
                    if (_cColor._Changed())
                    {
                        // Se apaga posible datos extendidos
                        ExtensionesComprasExt.__Delete_Extendido(this, false);  

                        _oArticulo._Color = value;


                        if (((dynamic)_oDocumentoRef)._llColor && !string.IsNullOrEmpty(_oArticulo._Codigo) && (Convert.ToBoolean(_oArticulo._Campo("lcolor"))))
                            _Show_Unidades_Tallas_Colores(true);

                        _cAuxi._NewVal = _cColor._NewVal;
                        ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Color, this, _cAuxi);

                    }
                }
            }

            #endregion declaraciones
        }
    }
}
