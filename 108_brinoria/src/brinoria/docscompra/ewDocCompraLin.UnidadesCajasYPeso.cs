/*
 * Implements the units, boxes and weight properties of a purchase document line, each backed by a
 * field object holding an old and a new value. Each setter saves a clone, moves the current value
 * to the old slot, stores the new one and stops if nothing changed. It then validates the value,
 * reverts from the saved clone on failure, raises a line event through the owning document and
 * recalculates the line. Setting boxes derives units from the article's units-per-box field and
 * goes through the units setter, so the units rules also apply to box edits.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin
        {
            public virtual decimal _Unidades
            {
                get
                {
                    // An unset value is initialised to zero with one decimal place (0.0), so the
                    // getter never converts a null.
                    if (!(_nUnidades._NewVal != null))
                        _nUnidades._NewVal = new decimal(0, 0, 0, false, unchecked(1));
                    return System.Convert.ToDecimal(_nUnidades._NewVal);
                }
                set
                {
                    bool bEditar_Talla_Color = false;

                    if (!(_nUnidades._NewVal != null))
                        _nUnidades._NewVal = new decimal(0, 0, 0, false, unchecked(1));

                    // Clone taken before the old/new shift, so its new value is the units as they
                    // were before this set; later failure paths restore from it.
                    var oCampoLocal = _nUnidades._Clonar();

                    _nUnidades._OldVal = _nUnidades._NewVal;
                    _nUnidades._NewVal = value;

                    // Assigning the same value again is a no-op: no validation, event or
                    // recalculation.
                    if (!_nUnidades._Changed())
                        return;

                    // Any of three line-level rules can reject the change: source-line
                    // constraints, served-units limits or box validation. The rejected value is
                    // put back from the old slot and the setter stops.
                    if (_ExisteLineaOrigen(value, true, System.Convert.ToDecimal(_nUnidades._OldVal)) || _InfraccionDeUnidadesServidas(value) || !ValidacionArticuloCaja(value))
                    {
                        _nUnidades._NewVal = value = System.Convert.ToDecimal(_nUnidades._OldVal);
                         return;
                    }

                    // These clones are taken after the shift, so their old values hold the
                    // pre-change units, boxes and weight that ActualizarDocumentoOrigen receives
                    // below.
                    var oCampoLocalUnidades = _nUnidades._Clonar();
                    var oCampoLocalCajas = _nCajas._Clonar();
                    var oCampoLocalPeso = _nPeso._Clonar();

                    // Size/colour count as missing only when the article lacks one of them and the
                    // line lacks one as well.
                    bool bTallaColorVacio = (string.IsNullOrWhiteSpace(_oArticulo._Talla) || string.IsNullOrWhiteSpace(_oArticulo._Color)) && (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color));
                    if (_oDocumentoRef._llColor && !string.IsNullOrWhiteSpace(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")) && bTallaColorVacio)
                    {
                        // The size/colour dialog runs only for colour-enabled documents and
                        // articles with a code and the lcolor flag. If it reports editing, the
                        // normal units processing below is skipped.
                        bEditar_Talla_Color = _Show_Unidades_Tallas_Colores(false);
                    }

                    bool bCambioUnidades = _nUnidades._Changed() && !bEditar_Talla_Color;
                    if (bCambioUnidades)
                    {
                        // On failure Procesar_SetUnidades has already restored units, boxes and
                        // weight, so the setter just returns.
                        if (!Procesar_SetUnidades(value, oCampoLocal, oCampoLocalCajas, oCampoLocalPeso))
                            return;

                        oCampoLocalUnidades._NewVal = _nUnidades._NewVal;
                        // Handlers receive a clone carrying the new units and may change its
                        // value; the line then adopts whatever value the clone holds afterwards.
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Unidades, this, oCampoLocalUnidades);
                        _nUnidades._NewVal = oCampoLocalUnidades._NewVal;
                    }

                    var bActualizarDocOrigen = true;
                    if (bCambioUnidades)
                    {
                        // A source-document update can be vetoed. The units are then reset to the
                        // pre-change value and the line recalculated. It can also clear
                        // bActualizarDocOrigen, which suppresses the delegated extension step
                        // below.
                        if (!ActualizarDocumentoOrigen(System.Convert.ToDecimal(oCampoLocalCajas._OldVal), System.Convert.ToDecimal(oCampoLocalUnidades._OldVal), ref bActualizarDocOrigen))
                        {
                            _nUnidades._NewVal = oCampoLocal._NewVal;
                            _Recalcular_Lineas(true);

                            return;
                        }
                        else
                        {
                            ActualizarMarcaDocumentoTraspasado();
                        }
                    }

                    // The delegated extension runs only outside a transfer, and the line is
                    // recalculated only when the extension reports that it handled the units.
                    if (bActualizarDocOrigen && !_Traspasando)
                    {
                        string sSubproceso = string.Empty;
                        if (ExtensionesComprasExt.__Gestion_Delegada_Ext_Unidades(this, value, ref sSubproceso))
                        {
                            _Recalcular_Lineas(false);
                        }
                    }
                }
            }

            /// <summary>
            /// tewUnidades is the pre-change clone from the units setter, so a maximum-limit
            /// failure reverts units to their value before the set. The boxes and weight clones
            /// restore the other two fields.
            /// </summary>
            internal bool Procesar_SetUnidades(decimal toValue, ewCampo tewUnidades, ewCampo tewCajas, ewCampo tewPeso)
            {
                // Weight is recalculated before the limit check, so the line amounts tested there
                // reflect the new units.
                _Calcular_Peso(decimal.Zero);

                if (!ContinuarMaximoLinea("UNIDADES", tewUnidades, toValue))
                {
                    _nCajas._NewVal = tewCajas._OldVal;
                    _nPeso._OldVal = tewPeso._OldVal;
                    _nPeso._NewVal = tewPeso._NewVal;
                    _Recalcular_Lineas(true);
                    return false;
                }

                // Escandallo articles are inserted only after the new units pass the maximum
                // check.
                _Insertar_Articulos_Escandallo(toValue, false);
                _Recalcular_Lineas(true);

                return true;
            }

            private bool ValidarValoresMaximosPermitidos(decimal tnValor)
            {
                var bProcedeContinuar = true;
                // Compared as doubles: the new value and the two line amounts (IMPORTE and
                // IMPORTEDIV) are each tested against this ceiling. Exceeding any one of them
                // shows a warning and rejects the value.
                var nValorMaximo = 999999999.999999;

                if (System.Convert.ToDouble(tnValor) > nValorMaximo ||
                    System.Convert.ToDouble(Calcular_Importe("IMPORTE")) > nValorMaximo ||
                    System.Convert.ToDouble(Calcular_Importe("IMPORTEDIV")) > nValorMaximo)
                {
                    bProcedeContinuar = false;

                    _oDocumentoRef._MessageBox("Ha introducido unos valores en la línea que sobrepasan el valor máximo permitido para importes.",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return bProcedeContinuar;
            }

            /// <summary>
            /// On a failed maximum check, restores both old and new values of the field named by
            /// tcCampo from teCampo. A name not listed restores nothing but still returns false.
            /// </summary>
            private bool ContinuarMaximoLinea(string tcCampo, ewCampo teCampo, decimal tnValor)
            {
                if (!ValidarValoresMaximosPermitidos(tnValor))
                {
                    switch (tcCampo)
                    {
                        case "PRECIO": _nPrecio._OldVal = teCampo._OldVal; _nPrecio._NewVal = teCampo._NewVal; break;
                        case "PRECIODIVISA": _nPrecioDivisa._OldVal = teCampo._OldVal; _nPrecioDivisa._NewVal = teCampo._NewVal; break;
                        case "UNIDADES": _nUnidades._OldVal = teCampo._OldVal; _nUnidades._NewVal = teCampo._NewVal; break;
                        case "DTO1": _nDto1._OldVal = teCampo._OldVal; _nDto1._NewVal = teCampo._NewVal; break;
                        case "DTO2": _nDto2._OldVal = teCampo._OldVal; _nDto2._NewVal = teCampo._NewVal; break;
                        case "DTO3": _nDto3._OldVal = teCampo._OldVal; _nDto3._NewVal = teCampo._NewVal; break;
                        case "DTO4": _nDto4._OldVal = teCampo._OldVal; _nDto4._NewVal = teCampo._NewVal; break;
                        case "DTO5": _nDto5._OldVal = teCampo._OldVal; _nDto5._NewVal = teCampo._NewVal; break;
                        case "DTO6": _nDto6._OldVal = teCampo._OldVal; _nDto6._NewVal = teCampo._NewVal; break;
                        case "PESO": _nPeso._OldVal = teCampo._OldVal; _nPeso._NewVal = teCampo._NewVal; break;
                    }
                    return false;
                }
                return true;
            }
            public virtual decimal _Cajas
            {
                get
                {
                    if (!(_nCajas._NewVal != null))
                        _nCajas._NewVal = new decimal(0, 0, 0, false, unchecked(1));
                    return System.Convert.ToDecimal(_nCajas._NewVal);
                }
                set
                {
                    // A stored value of another numeric type is normalised to decimal so the
                    // old/new comparison below works on decimals.
                    if (!(_nCajas._NewVal != null))
                        _nCajas._NewVal = new decimal(0, 0, 0, false, unchecked(1));
                    if (_nCajas._NewVal.GetType() != typeof(decimal))
                        _nCajas._NewVal = System.Convert.ToDecimal(_nCajas._NewVal);

                    var oCampoLocalUnidades = _nUnidades._Clonar();
                    var oCampoLocal = _nCajas._Clonar();

                    _nCajas._OldVal = _nCajas._NewVal;
                    _nCajas._NewVal = value;

                    var oCampoLocalCajas = _nCajas._Clonar();
                    if (_nCajas._Changed())
                    {
                        var noldUnidades = _Unidades;
                        // Units follow boxes times the article's units-per-box, e.g. unicaja 12
                        // and 3 boxes give 36 units.
                        var nUnidades = System.Convert.ToDecimal(_oArticulo._Campo("unicaja")) * value;
                        if (nUnidades != _Unidades)
                        {
                            // Goes through the full units setter, with its validations, events and
                            // source-document update.
                            _Unidades = nUnidades;

                            // If units did not move, the units setter rejected the change, so
                            // boxes revert too; during a transfer the new box count is kept.
                            if (_Unidades == noldUnidades && !_Traspasando)
                            {
                                _nCajas._OldVal = oCampoLocal._OldVal;
                                _nCajas._NewVal = oCampoLocal._NewVal;

                                return;
                            }
                        }
                        else
                        {
                            // When units already match, the units setter is not invoked, so the
                            // source-document update is done here instead.
                            var bActualizarDocOrigen = true;
                            if (!ActualizarDocumentoOrigen(System.Convert.ToDecimal(oCampoLocalCajas._OldVal), System.Convert.ToDecimal(oCampoLocalUnidades._OldVal), ref bActualizarDocOrigen))
                            {
                                _nCajas._NewVal = oCampoLocal._NewVal;
                                _Recalcular_Lineas(true);

                                return;
                            }
                            else
                            {
                                ActualizarMarcaDocumentoTraspasado();
                            }
                        }

                        // Zero units force zero boxes in both slots.
                        if (_Unidades == decimal.Zero)
                            _nCajas._NewVal = _nCajas._OldVal = 0;

                        oCampoLocalCajas._NewVal = _nCajas._NewVal;
                        // Unlike the units setter, a handler's change to the clone's value is not
                        // copied back into the boxes field.
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Cajas, this, oCampoLocalCajas);

                        _Recalcular_Lineas(false);
                    }
                }
            }

            public virtual decimal _Peso
            {
                get
                {
                    // The weight default carries four decimal places (0.0000).
                    if (!(_nPeso._NewVal != null))
                        _nPeso._NewVal = new decimal(0, 0, 0, false, unchecked(4));
                    return System.Convert.ToDecimal(_nPeso._NewVal);
                }
                set
                {
                    if (!(_nPeso._NewVal != null))
                        _nPeso._NewVal = new decimal(0, 0, 0, false, unchecked(4));
                    if (_nPeso._NewVal.GetType() != typeof(decimal))
                        _nPeso._NewVal = System.Convert.ToDecimal(_nPeso._NewVal);

                    var oCampoLocal = _nPeso._Clonar();
                    _nPeso._OldVal = _nPeso._NewVal;
                    _nPeso._NewVal = value;
                    var oCampoLocalPeso = _nPeso._Clonar();

                    if (_nPeso._Changed())
                    {
                        // Weight is checked against the same ceiling as units; on failure it is
                        // restored from the pre-change clone.
                        if (!ContinuarMaximoLinea("PESO", oCampoLocal, System.Convert.ToDecimal(_nPeso._NewVal)))
                            return;

                        string sSubproceso = string.Empty;
                        if (!_Traspasando)
                        {
                            // The extension result is ignored here; the event and recalculation
                            // run either way.
                            ExtensionesComprasExt.__Gestion_Delegada_Ext_Peso(this, value, ref sSubproceso);
                        }

                        oCampoLocalPeso._NewVal = _nPeso._NewVal;
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Peso, this, oCampoLocalPeso);
                        _Recalcular_Lineas(false);
                    }
                }
            }
        }
    }

}
