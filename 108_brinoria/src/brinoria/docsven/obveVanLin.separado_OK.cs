/*
 * The _Articulo property reads and changes the article code of a sales-document line. The getter
 * replaces a null stored value with an empty string and returns the code trimmed. The setter runs
 * a series of checks: the value check, an operator permission check through the document
 * reference, an origin-line check, and then article validation, which fills units, weight, boxes,
 * grouping, line definition and barcode type through ref parameters. If validation rejects the
 * article, the previous code, size and colour are put back. On a real change, or on a grouped
 * barcode, the setter clears dependent data, applies the barcode quantities, recalculates the line
 * and raises the article-change event.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.interficies;
using brinoria.formul;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : Docsven.IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// The code is held in _ewCampoArticulo._NewVal, and the setter writes to that field
            /// only after every check has passed.
            /// </summary>
            public virtual string _Articulo
            {
                get
                {
                    // A null stored value is replaced with an empty string in place, so
                    // Conversions.ToString and Trim never receive null.
                    if(this._ewCampoArticulo._NewVal == null)
                    {
                        this._ewCampoArticulo._NewVal = string.Empty;
                    }
                    return Conversions.ToString(this._ewCampoArticulo._NewVal).Trim();
                }
                set
                {
                    // A null value, or one refused by _ValorCorrectoArticulo, is ignored and the
                    // line stays as it was.
                    if(value == null)
                    {
                        return;
                    }
                    if(!this._ValorCorrectoArticulo(value))
                    {
                        return;
                    }
                    if(this._ewCampoArticulo._NewVal == null)
                    {
                        this._ewCampoArticulo._NewVal = string.Empty;
                    }
                    // These are dynamic, so their members are resolved at run time and a missing
                    // member fails only when it is called.
                    dynamic oDocVentaRef = this._oDocVentaRef;
                    dynamic oDocVenta = this.DocVenta;
                    // The third argument is true only when the code really changes away from a
                    // non-blank code; if _Control_Operario returns false, the change is dropped.
                    if(!oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el artículo. (líneas)", this._oArticulo._Codigo != value && (this._oArticulo._Codigo.Trim() != ""), this._Linea))
                    {
                        return;
                    }
                    if(this._ExisteLineaOrigen(this._Unidades, false, new Decimal()))
                    {
                        return;
                    }
                    // _oArticulo gets the new code before validation, because _Validar_Articulo
                    // receives this line; str1 and str2 keep the old size and colour so they can
                    // be restored.
                    this._oArticulo._Codigo = value.Trim();
                    string str1 = this._oArticulo._Talla;
                    string str2 = this._oArticulo._Color;
                    // Size and colour are cleared only when the trimmed new code differs from the
                    // stored one; for example, "A1 " entered over "A1" keeps them.
                    if(this._oArticulo._Codigo != this._ewCampoArticulo._NewVal.ToString())
                    {
                        this._oArticulo._Talla = string.Empty;
                        this._oArticulo._Color = string.Empty;
                    }
                    string Codigo = value.Trim();
                    string DefLinea = string.Empty;
                    // Each of these is zero with one decimal place (0.0), and _Validar_Articulo
                    // may overwrite them through ref.
                    decimal Unidades = new decimal(0,0,0,false,1);
                    decimal Peso = new decimal(0,0,0,false,1);
                    decimal Cajas = new decimal(0,0,0,false,1);
                    decimal PrecioTarifa = new decimal(0,0,0,false,1);
                    bool bAgrupar = false;
                    string Agrupacion = string.Empty;
                    eTipoCodigoBarras TipoCodigoBarras = eTipoCodigoBarras.Normal;
                    if(this._Validar_Articulo(ref Unidades, ref Peso, ref Cajas, ref bAgrupar, ref Agrupacion, ref PrecioTarifa, ref DefLinea, ref TipoCodigoBarras, this, Codigo))
                    {
                        // A discontinued article shows a message and restores the earlier code,
                        // size and colour; the stored field has not been touched at this point.
                        if(this._oArticulo._Baja)
                        {
                            oDocVentaRef._MessageBox("El artículo está dado de baja. No se puede añadir al documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            this._oArticulo._Codigo = Conversions.ToString(this._ewCampoArticulo._NewVal);
                            this._oArticulo._Talla = str1;
                            this._oArticulo._Color = str2;
                            return;
                        }
                        // On touch forms only, a grouped barcode with nonzero boxes and units, for
                        // an article marked to join in sales, adds the units to the existing line
                        // found by _FindArticulo and leaves this line's field unchanged.
                        if(oDocVenta._LinkForm == true && oDocVenta._oForm._TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
                        {
                            if(bAgrupar && Cajas != new decimal(0,0,0,false,1) && Unidades != new decimal(0,0,0,false,1) && this._oArticulo._Juntar_en_Ventas)
                            {
                                object obj1 = oDocVenta._FindArticulo(this._oArticulo);
                                if(obj1 != null)
                                {
                                    oDocVenta._AddLinea(this._oArticulo, tnUnidades: Unidades);
                                    return;
                                }
                            }
                        }
                        // The old value is kept so _Changed can compare against it, and so later
                        // steps can tell whether there was a previous article.
                        this._ewCampoArticulo._OldVal = this._ewCampoArticulo._NewVal;
                        this._ewCampoArticulo._NewVal = (object) this._oArticulo._Codigo;
                        // The clone keeps the old value for the event; its new value is refreshed
                        // before the event is raised.
                        ewCampo ewCampo1 = this._ewCampoArticulo._Clonar();
                        // The non-short-circuit | lets bAgrupar force a reload even when the same
                        // code is scanned again.
                        if(this._ewCampoArticulo._Changed() | bAgrupar)
                        {
                            // flag1 records whether the quantities were already set, in which case
                            // the final _Recalcular_Lineas(false) is skipped.
                            bool flag1 = false;
                            this.DeleteLineasAsociadas(false);
                            if(!string.IsNullOrWhiteSpace(this._Escandal))
                                this._Escandal = "";
                            // Extended data is deleted and stock recalculated only when a
                            // non-blank article was there before.
                            if(!string.IsNullOrWhiteSpace(Conversions.ToString(this._ewCampoArticulo._OldVal)))
                                this.__Delete_Extendido(false);
                            oDocVentaRef._Control_Modificado(true);
                            this.Cargar_Valores_Por_Defecto(this._Peso);
                            if(!string.IsNullOrWhiteSpace(Conversions.ToString(this._ewCampoArticulo._OldVal)))
                                this._Recalcular_Stock();
                            if(bAgrupar)
                            {
                                // _lPresentarAviso is off while the barcode values are written,
                                // and is turned back on once they are all set.
                                this._lPresentarAviso = false;
                                // The weight is written to both OldVal and NewVal, so _nPeso does
                                // not show as changed; price barcodes skip this because Peso
                                // carries the price.
                                if(Peso != new Decimal() && TipoCodigoBarras != eTipoCodigoBarras.Precio)
                                {
                                    ewCampo ewCampo2 = this._nPeso;
                                    object obj3;
                                    this._nPeso._OldVal = obj3 = Peso;
                                    ewCampo2._NewVal = obj3;
                                    this._bBarrasPeso = true;
                                }
                                // Grouping text takes precedence, and units are applied only when
                                // there is no grouping; for a price barcode, the value in Peso
                                // goes to _PrecioIva or _Precio depending on the header's _IvaInc.
                                if(!string.IsNullOrWhiteSpace(Agrupacion))
                                    this._Agrupacion = Agrupacion;
                                else if(Unidades != new Decimal())
                                {
                                    this._Unidades = Unidades;
                                    if(TipoCodigoBarras == eTipoCodigoBarras.Precio)
                                    {
                                        if(oDocVentaRef._Cabecera._IvaInc)
                                            this._PrecioIva = Peso;
                                        else
                                            this._Precio = Peso;
                                    }
                                    flag1 = true;
                                }
                                // With boxes but no units, units = the article's "unicaja" value ×
                                // boxes, for example 12 × 2 = 24; if _Unidades is still zero
                                // afterwards, boxes are reset to 0.
                                if(Cajas != new Decimal() && (Unidades == new Decimal()))
                                {
                                    ewCampo ewCampo2 = this._nCajas;
                                    object obj3;
                                    this._nCajas._OldVal = obj3 = Cajas;
                                    ewCampo2._NewVal = obj3;
                                    ewCampo ew = this._nUnidades;
                                    object obj5;
                                    this._nUnidades._OldVal = obj5 = (object) (Conversions.ToDecimal(this._oArticulo._Campo("unicaja")) * Cajas);
                                    ew._NewVal = obj5;
                                    if(this._Unidades == new Decimal())
                                    {
                                        ewCampo ewCampo3 = this._nCajas;
                                        object obj7;
                                        this._nCajas._OldVal = obj7 = 0;
                                        ewCampo3._NewVal = obj7;
                                    }
                                }
                                if(!string.IsNullOrWhiteSpace(DefLinea))
                                    this._Definicion = DefLinea;
                                this._lPresentarAviso = true;
                            }
                            // When _llPrecios is true, Asignar_Unidades_Por_Defecto is not called
                            // because of short-circuiting; the block runs only if the units are
                            // still zero, and its result replaces flag1.
                            if((oDocVentaRef._llPrecios || this.Asignar_Unidades_Por_Defecto(ref Unidades, ref Cajas)) && this._Unidades == decimal.Zero)
                            {
                                this._lPresentarAviso = false;
                                this._Recalcular_Lineas(true);
                                flag1 = this.Asignar_Unidades_Articulo(Unidades, Cajas);
                                this._lPresentarAviso = true;
                            }
                            // This recalculation runs only when no earlier step has set the
                            // quantities.
                            if(!flag1)
                                this._Recalcular_Lineas(false);
                            // The event receives the clone, holding the old value from before the
                            // change and the current new value.
                            ewCampo1._NewVal = this._ewCampoArticulo._NewVal;
                            oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Articulo, this, ewCampo1);
                            return;
                        }
                    }
                    else
                    {
                        // Validation failed, so the code, size and colour saved before the change
                        // are put back on _oArticulo.
                        this._oArticulo._Codigo = Conversions.ToString(this._ewCampoArticulo._NewVal);
                        this._oArticulo._Talla = str1;
                        this._oArticulo._Color = str2;
                    }
                }
            }
        }
    }
}
