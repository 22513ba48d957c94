/*
 * Keeps a sales document line's colour in a change-tracked field. Setting it passes four checks in
 * turn: the document's colour flag, a value check, operator permission and validation. If any
 * check fails, the setter returns and leaves the value unchanged. An accepted change updates the
 * article, raises a line event and recalculates the line and its cost.
 */
using System;
using brinoria.interficies;

namespace brinoria.docsven
{
  public partial class Docsven
  {
    public partial class obveVanLin : brinoria.docsven.Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
    {
      public virtual string _Color
      {
        get
        {
          // A null stored value becomes an empty string, so the getter never returns null.
          if (_cColor._NewVal == null)
            _cColor._NewVal = string.Empty;
          return (string) _cColor._NewVal;
        }
        set
        {
          if (!this._oDocVentaRef._llColor)
            return;
          if (!this._ValorCorrectoColor(value))
            return;
          // Trailing spaces are trimmed first, so padding alone does not count as a difference in
          // the permission check.
          if (this._cColor._NewVal == null)
            this._cColor._NewVal = string.Empty;
          else
            this._cColor._NewVal = ((string) this._cColor._NewVal).TrimEnd(new char[0]);
          if (!this._oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el color. (líneas)", this._cColor._NewVal.ToString() != value, this._Linea))
            return;
          if (!this.Validar_Color(value))
            return;
          this._cColor._OldVal = this._cColor._NewVal;
          this._cColor._NewVal = value;
          brinoria.ewbase.ewCampo cNewField = this._cColor._Clonar();
          if (this._cColor._Changed())
          {
            // Extended data is cleared before the article takes the new colour.
            ExtensionesVentasExt.__Delete_Extendido(this, false);
            this._oArticulo._Color = value;
            if (this._oDocVentaRef._llColor && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")))
              this._Show_Unidades_Tallas_Colores(true);
            cNewField._NewVal = this._cColor._NewVal;
            this._oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Color, this, cNewField);
            this._Recalcular_Lineas(false);
            this._Recalcular_Coste();
          }
        }
      }
    }
  }
}
