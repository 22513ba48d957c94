/*
 * Shows the size and colour units form for a purchase document line and applies what it returns.
 * The first returned row rewrites the current line with that row's size, colour and quantity. Each
 * further row adds a new line to the document, with the same article. Both kinds of line go
 * through the same steps in the same order: set quantities, review assigned units, assign the
 * size/colour price, recalculate with _llActuaRef raised, clear _lisPreciosTalCol, then recompute
 * additional process amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docscompra
{ 
    public partial class DocsCompra
    {
        

        public partial class ewDocCompraLin :  brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            

            /// <summary>
            /// Returns false only when the form was shown and gave back no rows. It returns true
            /// when rows were applied or when the document has no linked form. tlForzar only
            /// changes the flag passed to the first row's unit review, which gets true when
            /// tlForzar is false.
            /// </summary>
            protected virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                System.Data.DataTable tlTabla = null;

                // Filled by the form through ref and copied into _Escandal of every added line.
                string psBitacora = "";

                // Without a linked form nothing is shown, the line is left unchanged and the
                // method returns true.
                if (_oDocumentoRef._LinkForm == true)
                {
                    brinoria.formul.Forms.frmUnidadesTallasColores loFormulario = Mostrar_Formulario_Tallas(ref tlTabla, ref psBitacora);

                    if ((tlTabla != null) && (tlTabla.Rows.Count > 0))
                    {

                            // Holds the lines that already share this line's _Escandal definition.
                            // When there are none, the current line seeds the list, so lines added
                            // below are registered next to it through AñadirDefinicionTyc.
                            List<brinoria.interficies.IDocCompraLin> llstTyc = _oDocumentoRef._Consultar_Asociadas_Definicion(_Escandal.Trim(), -1);

                            if ((llstTyc.Count == 0))
                                llstTyc.Add(this);

                            bool llPrimera = true;
                            dynamic loLinea = null;
                            foreach (DataRow loRow in tlTabla.Rows)
                            {
                                // Padded to the document's configured lengths and used only for
                                // added lines; the first row stores the raw cell text instead. For
                                // example, "M" with a talla length of 3 becomes "M  ".
                                string tcTalla = Convert.ToString(loRow["talla"]).Trim().PadRight(_oDocumentoRef._nLongTalla);
                                string tcColor = Convert.ToString(loRow["color"]).Trim().PadRight(_oDocumentoRef._nLongColor);

                                if (llPrimera == true)
                                {
                                    // The price is zeroed only when the line had neither size nor
                                    // colour before. In multicurrency documents the currency price
                                    // is zeroed instead of the national one, and old and new
                                    // values are set to match.
                                    if ((string.IsNullOrWhiteSpace(this._Talla) && string.IsNullOrWhiteSpace(this._Color)) == true)
                                    {
                                        // Solo cuando no está asociado a ningún artículo principal, la linea que esta en foco no queda anulada si se crean las lineas de talcol.

                                        // Si la moneda es de una divisa, el precio esté en divisa por defecto, si no en nacional.

                                        if (!((bool)(_oDocumentoRef._Multidivisa)))
                                        {
                                            if ((_Precio != 0))
                                            {
                                                _nPrecio._NewVal = 0;
                                                _nPrecio._OldVal = _nPrecio._NewVal;
                                            }                                            
                                        }
                                        else
                                        {
                                            if ((_PrecioDivisa != 0))
                                            {
                                                _nPrecioDivisa._NewVal = 0;
                                                _nPrecioDivisa._OldVal = _nPrecioDivisa._NewVal;
                                            }                                                
                                        }
                                    }

                                    _cColor._NewVal = loRow["color"].ToString();

                                    _cTalla._NewVal = loRow["talla"].ToString();

                                    _oArticulo._Color = loRow["color"].ToString();
                                    _oArticulo._Talla = loRow["talla"].ToString();

                                    // When the form reports boxes, the "unidades" column holds
                                    // boxes. For example, 3 boxes with _Unicaja 12 give 36 units.
                                    // Otherwise the column holds units and boxes are set to 0.
                                    if ((loFormulario._Cajas != 0))
                                    {
                                        _nCajas._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                        _nUnidades._NewVal = Convert.ToDecimal(_nCajas._NewVal) * _oArticulo._Unicaja;
                                    }                                        
                                    else                                        
                                    {
                                        _nUnidades._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                        _nCajas._NewVal = 0;
                                    }

                                    // Weight follows units, so 36 units of an article weighing 0.5
                                    // give 18.
                                    if (_oArticulo._Con_Peso == true)
                                    {
                                        _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                    }

                                    Convert.ToDecimal(_nUnidades._OldVal);

                                    _Revisar_Unidades_Asignadas_Tallas_Colores(llPrimera == true && tlForzar == false);

                                    _Cargar_Valores_Stock();
                                    //Precios y stocks del artículo por color y talla
                                    
                                    Asignar_Precio_Talcol(loFormulario, _lisPreciosTalCol);

                                    // _llActuaRef stays raised only around _Recalcular_Lineas and
                                    // is lowered right after.
                                    _llActuaRef = true;

                                    _Recalcular_Lineas(true);

                                    _llActuaRef = false;

                                    // Cleared after recalculation so prices loaded for this row
                                    // are not carried into the next step.
                                    _lisPreciosTalCol.Clear();

                                    _Recalcular_Importe_Procesos_Adicionales();

                                    llPrimera = false;
                                }
                                else
                                {
                                    // loLinea is dynamic, so the members called on it below are
                                    // resolved at run time on whatever _AddLinea returns.
                                    loLinea = _oDocumentoRef._AddLinea();

                                    decimal ldUnidades = Convert.ToDecimal(loRow["unidades"]);

                                    if ((loFormulario._Cajas != 0))
                                    {
                                        loLinea._nCajas._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                        ldUnidades = Convert.ToDecimal(Convert.ToDecimal(loLinea._nCajas._NewVal) * _oArticulo._Unicaja);
                                    }


                                    // Raised before _Establecer_Propiedades and lowered only after
                                    // the new line has been recalculated and registered.
                                    loLinea._llActuaRef = true;
                                    loLinea._Establecer_Propiedades(_oArticulo._Codigo, tcTalla, tcColor, ldUnidades, 0.0m, true, false);

                                    // Boxes are set again after _Establecer_Propiedades, because
                                    // that call receives only the unit count.
                                    if (((loFormulario._Cajas != 0)))
                                        loLinea._nCajas._NewVal = Convert.ToDecimal(loRow["unidades"]);

                                    if (((_oArticulo._Con_Peso)))
                                        loLinea._nPeso._NewVal = ldUnidades * _oArticulo._Peso;

                                    // Added lines take the form's text as _Escandal rather than
                                    // this line's value.
                                    loLinea._Escandal = psBitacora;

                                    loLinea.Asignar_Precio_Talcol(loFormulario, loLinea._lisPreciosTalCol);
                                    loLinea._Revisar_Unidades_Asignadas_Tallas_Colores(llPrimera == true && tlForzar == false);
                                    loLinea._Recalcular_Lineas(true);
                                    AñadirDefinicionTyc(llstTyc, loLinea);
                                    

                                    loLinea._llActuaRef = false;
                                    loLinea._lisPreciosTalCol.Clear();
                                    loLinea._Recalcular_Importe_Procesos_Adicionales();
                                }
                            }

                            // The table is disposed on each path that returns.
                            brinoria.functions.FUNCTIONS._DisposeDatatable(ref tlTabla);

                            return true;
                    }
                    else
                    {
                        // A null table restores the previous size, colour and units. An empty
                        // table clears units, size and colour on both the line and its article.
                        if (tlTabla == null)
                        {
                            _cColor._NewVal = _cColor._OldVal;
                            _cTalla._NewVal = _cTalla._OldVal;
                            _nUnidades._NewVal = _nUnidades._OldVal;
                        }
                        else
                        {
                            _Unidades = 0;
                            _cColor._NewVal = "";
                            _cTalla._NewVal = "";
                            _oArticulo._Color = "";
                            _oArticulo._Talla = "";
                        }
                        brinoria.functions.FUNCTIONS._DisposeDatatable(ref tlTabla);
                        return false;
                    }
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref tlTabla);
                return true;
            }

        }

    }
}
