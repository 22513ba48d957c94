/*
 * Sets a sales line's size (talla), running a chain of checks before any change is stored. The
 * getter turns a null stored value into an empty string. The setter returns silently if the
 * document's _llColor flag is set or if a value check, operator permission or Validar_Talla fails.
 * On a real change it clears extended data, updates the article, may show the size/colour units,
 * raises a line event and recalculates the lines and the cost.
 */
using System;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.ewbase;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Clase obveVanLin
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public virtual string _Talla
            {
                get
                {
                    // The empty string is written back into the field, so later reads and the
                    // setter's comparison also see "" and not null.
                    if (_cTalla._NewVal == null)
                    {
                        _cTalla._NewVal = String.Empty;
                    }
                    return Convert.ToString(_cTalla._NewVal);
                }

                set
                {
                    if (_oDocVentaRef._llColor)
                    {
                        return;
                    }

                    if (!_ValorCorrectoTalla(value))
                    {
                        return;
                    }

                    if (_cTalla._NewVal == null)
                    {
                        _cTalla._NewVal = String.Empty;
                    }
                    else
                    {
                        // TrimEnd with no characters strips trailing whitespace, so a stored "M  "
                        // compares equal to "M".
                        _cTalla._NewVal = ((string)_cTalla._NewVal).TrimEnd(new char[] { });
                    }
                    // The third argument tells the permission check whether the value really
                    // differs.
                    if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar la talla. (líneas)", _cTalla._NewVal.ToString() != value, _Linea))
                    {
                        return;
                    }
                    if (!Validar_Talla(value))
                    {
                        return;
                    }

                    // Keeping the previous value in _OldVal lets _Changed detect whether anything
                    // differs.
                    _cTalla._OldVal = _cTalla._NewVal;
                    _cTalla._NewVal = value;
                    var oCampoOld = _cTalla._Clonar();
                    if (_cTalla._Changed())
                    {
                        ExtensionesVentasExt.__Delete_Extendido(this, false);

                        _oArticulo._Talla = value;

                        if(!_oDocVentaRef._llColor 
                            && !string.IsNullOrEmpty(_oArticulo._Codigo)
                            && Convert.ToBoolean(_oArticulo._Campo("lcolor")))
                        {
                            _Show_Unidades_Tallas_Colores(true);
                        }

                        oCampoOld._NewVal = _cTalla._NewVal;
                        // Listeners receive a copy holding both the previous and the new size.
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Talla, this, oCampoOld);

                        // The recalculation runs last, after the article already has the new size.
                        _Recalcular_Lineas(false);
                        _Recalcular_Coste();
                    }
                }
            }
        }
        #endregion
    }
}
