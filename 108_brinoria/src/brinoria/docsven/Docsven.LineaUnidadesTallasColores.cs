/*
 * Opens a dialog where the user picks size and colour combinations with quantities for the article
 * on a sales document line, then writes the result back into the document. The first selected
 * combination overwrites this line, and each further combination becomes a new line added through
 * the owning document. All lines built from one selection get the same `_Escandal` value ending in
 * "TYC". `AñadirDefinicionTyc` then attaches each new line to the lines found by that value.
 * Validation, the per-line maximum check, cost and line totals are run on each line in turn, and
 * unit events are raised so listeners see every change.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class Docsven
    {

        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// Returns true when the document has no linked form or when at least one combination
            /// was applied. Returns false when the dialog yields nothing; in that case this line is
            /// either restored or cleared. `tlForzar` only affects the flag sent to
            /// `_Revisar_Unidades_Asignadas_Tallas_Colores` for this line.
            /// </summary>
            protected virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                DataTable taTallasColores = null;
                decimal _nUnidades_old = 0;
                // Without a linked form nothing is shown or changed, and the method reports
                // success.
                if (_oDocVentaRef._LinkForm == true)
                {
                    bool lbMostrar;
                    // The form's constructor reports through `lbMostrar` whether the dialog should
                    // be shown at all. If it reports false, the selection table stays null and the
                    // line is restored below.
                    var frmtyc = new formul.Forms.frmUnidadesTallasColores(_oArticulo, out lbMostrar) { _LineaDocumento = this };
                    if (lbMostrar == true)
                    {
                        // The dialog is preloaded with the line's current size, colour, units and
                        // boxes so it starts from the existing values.
                        frmtyc._Talla = _Talla;
                        frmtyc._Color = _Color;
                        frmtyc._Unidades = _Unidades;
                        frmtyc._Cajas = _Cajas;
                        frmtyc._TipoFormulario = _oDocVentaRef._oForm._TipoFormulario;
                        frmtyc._ShowDialog();
                        if (frmtyc.DialogResult == DialogResult.OK)
                        {
                            taTallasColores = frmtyc._Tallas_Colores_Sel;
                        }
                    }
                    // The rows are applied only when the dialog returned at least one row.
                    if (taTallasColores != null && taTallasColores.Rows.Count > 0)
                    {
                        dynamic orow = null;
                        string lcEscandal;
                        // A line with no `_Escandal` gets a new base from `_Random_Asi` plus
                        // "TYC". An existing value has the "REG", "AMP", "LIN" and "TYC" markers
                        // removed. In both cases `lcEscandal` ends as the base followed by "TYC",
                        // and added lines take that value.
                        if (string.IsNullOrWhiteSpace(_Escandal))
                        {
                            lcEscandal = FUNCTIONS._Random_Asi(14, '0');
                            _Escandal = lcEscandal + "TYC";
                        }
                        else
                        {
                            lcEscandal = _Escandal.Replace("REG", "").Replace("AMP", "").Replace("LIN", "").Replace("TYC", "");
                        }
                        lcEscandal += "TYC";
                        // Looks up the lines linked to this value. If none exist, this line alone
                        // is the origin that each new line is attached to.
                        List<IDocVentaLin> lasLineasOrigen = _oDocVentaRef._Consultar_Asociadas_Definicion(_Escandal.Trim(), -1);
                        if (lasLineasOrigen.Count == 0)
                        {
                            lasLineasOrigen.Add(this);
                        }
                        bool lbPrimer = true;
                        foreach (DataRow drTallasColores in taTallasColores.Rows)
                        {
                            // Reset on every row, so added lines are always validated starting
                            // from zero units.
                            _nUnidades_old = 0;
                            decimal unidades = Convert.ToDecimal(drTallasColores["unidades"]);
                            // Size and colour are trimmed and then padded to the document's
                            // configured widths so they match stored codes.
                            string cColor = drTallasColores["color"].ToString().Trim().PadRight(_oDocVentaRef._nLongColor);
                            string cTalla = drTallasColores["talla"].ToString().Trim().PadRight(_oDocVentaRef._nLongTalla);
                            if (lbPrimer == true)
                            {
                                _cColor._NewVal = cColor;
                                _cTalla._NewVal = cTalla;
                                _oArticulo._Color = cColor;
                                _oArticulo._Talla = cTalla;
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                // In box mode the row's quantity is a box count. Units are boxes
                                // times `_Unicaja`; for example 3 boxes with `_Unicaja` 12 gives
                                // 36 units.
                                if (frmtyc._Cajas != 0) //Si estamos añadiendo cajas no tiene que calcular la cantidad
                                {
                                    _nCajas._NewVal = unidades;
                                    _nUnidades._NewVal = Convert.ToDecimal(_nCajas._NewVal) * _oArticulo._Unicaja;
                                }
                                else
                                {
                                    _nUnidades._NewVal = unidades;
                                }
                                // The previous quantity is used as the validation baseline only
                                // when size and colour are unchanged. For a new combination the
                                // baseline stays 0.
                                if (_cColor._Changed() == false && _cTalla._Changed() == false)
                                {
                                    _nUnidades_old = Convert.ToDecimal(_nUnidades._OldVal);
                                }
                                // Weight is recalculated only when the global `wl_peso` flag is on
                                // and the article is sold by weight.
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) == true && _oArticulo._Con_Peso == true)
                                {
                                    _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                }
                                // `lbPrimer` is always true here, so the flag passed is simply
                                // `!tlForzar`.
                                _Revisar_Unidades_Asignadas_Tallas_Colores(lbPrimer && tlForzar == false);
                                if (_ValidacionUnidades(_nUnidades_old, Convert.ToDecimal(_nUnidades._NewVal), false) == false)
                                {
                                    // If validation fails, the line goes back to its old values
                                    // when it already had a size and colour. Otherwise it is left
                                    // with zero units.
                                    if (!string.IsNullOrWhiteSpace(_cColor._OldVal.ToString()) && !string.IsNullOrWhiteSpace(_cTalla._OldVal.ToString()))
                                    {
                                        _nUnidades._NewVal = _nUnidades._OldVal;
                                        _cColor._NewVal = _cColor._OldVal;
                                        _cTalla._NewVal = _cTalla._OldVal;
                                        _oArticulo._Color = _cColor._NewVal.ToString();
                                        _oArticulo._Talla = _cTalla._NewVal.ToString();

                                    }
                                    else
                                    {
                                        _nUnidades._NewVal = 0;
                                    }
                                }
                                else
                                {

                                    // The field passed to the maximum check holds the new units as
                                    // its old value and the baseline as its new value.
                                    ewCampo campo = new ewCampo();
                                    campo._OldVal = _nUnidades._NewVal;
                                    campo._NewVal = _nUnidades_old;
                                    _Recalcular_Lineas(false);
                                    if (!ContinuarMaximoLinea("UNIDADES", campo, Convert.ToDecimal(_nUnidades._NewVal)))
                                    {
                                        _Recalcular_Lineas(false);
                                    }
                                }
                                _Recalcular_Coste();
                                _Recalcular_Lineas(false);
                                lbPrimer = false;
                            }
                            else
                            {
                                // Each row after the first becomes a new document line for the
                                // same article.
                                orow = _oDocVentaRef._AddLinea();
                                // `lnCajas` ends up as the unit quantity: the row value, or boxes
                                // times `_Unicaja` in box mode. It is passed as the units to
                                // `_Establecer_Propiedades`.
                                decimal lnCajas = unidades;
                                if (frmtyc._Cajas != 0) //Si estamos añadiendo cajas no tiene que calcular la cantidad
                                {
                                    orow._nCajas._NewVal = unidades;
                                    lnCajas = Convert.ToDecimal(Convert.ToDecimal(orow._nCajas._NewVal) * _oArticulo._Unicaja);
                                }
                                orow._Establecer_Propiedades(_oArticulo._Codigo, cTalla, cColor, lnCajas, 0.0m, true, false);
                                // The box count is assigned again after `_Establecer_Propiedades`
                                // has run.
                                if (frmtyc._Cajas != 0) //Si estamos añadiendo cajas no tiene que calcular la cantidad
                                {
                                    orow._nCajas._NewVal = unidades;
                                }
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) == true && _oArticulo._Con_Peso == true)
                                {
                                    orow._nPeso._NewVal = lnCajas * _oArticulo._Peso;
                                }
                                // A new line keeps any `_Escandal` it already has. Otherwise it
                                // takes the shared "TYC" value, which links it to this selection.
                                if (string.IsNullOrWhiteSpace(orow._Escandal))
                                {
                                    orow._Escandal = lcEscandal;
                                }
                                // `lbPrimer` is false at this point.
                                orow._Revisar_Unidades_Asignadas_Tallas_Colores(lbPrimer);
                                AñadirDefinicionTyc(lasLineasOrigen, orow);

                                // Si la unidad escogida no es correcta dejamos la línea sin unidades
                                if (orow._ValidacionUnidades(_nUnidades_old, Convert.ToDecimal(orow._nUnidades._NewVal), false) == false)
                                {
                                    orow._nUnidades._NewVal = 0;
                                }
                                else
                                {
                                    ewCampo campo = new ewCampo();
                                    campo._OldVal = orow._nUnidades._NewVal;
                                    campo._NewVal = _nUnidades_old;
                                    orow._Recalcular_Lineas();
                                    // The limit passed is the added line's own units.
                                    if (!orow.ContinuarMaximoLinea("UNIDADES", campo, Convert.ToDecimal(orow._nUnidades._NewVal)))
                                    {
                                        orow._Recalcular_Lineas();
                                    }
                                }
                                orow._Recalcular_Coste();
                                orow._Recalcular_Lineas();
                                // The event for the added line carries a clone of this line's
                                // units field, not the added line's own field.
                                ewCampo campo2 = _nUnidades._Clonar();
                                _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Unidades, orow, campo2);
                            }
                            // Raised once per row, including rows that only added a new line.
                            _Dispara_Event_Propietat(CampsDocVentaLin.Unidades, _nUnidades);
                        }
                        return true;
                    }
                    // A null table means the dialog was not shown or not confirmed, so size,
                    // colour and units go back to their old values.
                    if (taTallasColores == null)
                    {
                        _cColor._NewVal = _cColor._OldVal;
                        _cTalla._NewVal = _cTalla._OldVal;
                        _nUnidades._NewVal = _nUnidades._OldVal;
                    }
                    else
                    {
                        // An empty table that was confirmed clears this line's units, size and
                        // colour, and the article's size and colour as well.
                        _Unidades = 0;
                        _cColor._NewVal = "";
                        _cTalla._NewVal = "";
                        _oArticulo._Color = "";
                        _oArticulo._Talla = "";
                    }
                    _Dispara_Event_Propietat(CampsDocVentaLin.Unidades, _nUnidades);
                    return false;
                }
                return true;
            }
        }
    }
}
