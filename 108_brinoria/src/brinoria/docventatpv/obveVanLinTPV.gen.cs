/*
 * Resolves a code on a TPV sales line as a series or, failing that, an assembly (Montaje), and
 * sets the line's units to sell it or credit it back. Once an article is found, the method loads
 * it into the line and checks the series subscription. It then sells an available item (+1),
 * offers to credit one already sold (-1), or sets the units to zero, and finally recalculates the
 * lines.
 */
#pragma warning disable 108
#pragma warning disable 114
#pragma warning disable 219
#pragma warning disable 1591

namespace brinoria.docventatpv {
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin {
        
        /// <summary>
        /// Returns false when _lSeries is not true, when the code is blank, or when neither lookup
        /// yields an article, so a false result means the code was not handled as a series.
        /// </summary>
        private bool _Validar_Articulo_Series(string tcCodigoCandidato) {
            bool llExisteArticulo = false;
            if ((_lSeries == true)) {
                if (string.IsNullOrWhiteSpace(tcCodigoCandidato)) {
                    return false;
                }
                // The variable is dynamic so it can hold a Serie or a Montaje. Serie is tried
                // first, so a code that matches both resolves as a Serie.
                dynamic loBuscarPrimero = new global::brinoria.serie.Serie(tcCodigoCandidato, this);
                loBuscarPrimero._Obtener_Articulo();
                if (!string.IsNullOrWhiteSpace(loBuscarPrimero._Articulo)) {
                    llExisteArticulo = true;
                }
                else {
                    loBuscarPrimero = new global::brinoria.serie.Montaje(tcCodigoCandidato, this);
                    loBuscarPrimero._Obtener_Articulo();
                    if (!string.IsNullOrWhiteSpace(loBuscarPrimero._Articulo)) {
                        llExisteArticulo = true;
                    }
                }
                if (llExisteArticulo) {
                    _oArticulo._Codigo = loBuscarPrimero._Articulo;
                    _oArticulo._Load();
                    _Establecer_Propiedades(_oArticulo._Codigo, _oArticulo._Talla, _oArticulo._Color, 1, 0.1M, true);
                    string lcErrorMessage = string.Empty;
                    // When the subscription check fails, the error is stored and shown only if a
                    // form is linked. Units are zeroed and _Recalcular_Lineas is skipped.
                    if ((this.__Suscripcion_Valida(brinoria.enumerations.eTipoExtension.series, ref lcErrorMessage) == false)) {
                        _oDocVentaRef._Mensaje_Error = lcErrorMessage;
                        if (_oDocVentaRef._LinkForm) {
                            _oDocVentaRef._MessageBox(lcErrorMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        }
                        _nUnidades._NewVal = _nUnidades._OldVal = 0M;
                    }
                    else {
                        if ((loBuscarPrimero._Disponible() == true)) {
                            // Units become 1 only if _Vender_Serie succeeds; otherwise they keep
                            // their previous values.
                            if (loBuscarPrimero._Vender_Serie(this)) {
                                _nUnidades._NewVal = _nUnidades._OldVal = 1M;
                                _nUnidadesConSerie = 1;
                            }
                        }
                        else {
                            lcErrorMessage = "La serie ya está vendida, ¿Desea abonarla?";
                            if (loBuscarPrimero is global::brinoria.serie.Montaje) {
                                lcErrorMessage = "El montaje ya está vendido, ¿Desea abonarlo?";
                            }
                            if ((_oDocVentaRef._MessageBox(lcErrorMessage, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK) == System.Windows.Forms.DialogResult.OK)) {
                                // Availability is checked again before crediting. If the item is
                                // now available or _Abonar_Serie fails, units are left unchanged.
                                if ((loBuscarPrimero._Disponible() == false)) {
                                    if (loBuscarPrimero._Abonar_Serie(this)) {
                                        _nUnidades._NewVal = _nUnidades._OldVal = -1M;
                                        _nUnidadesConSerie = -1;
                                    }
                                }
                            }
                            else {
                                // Cancelling the prompt zeroes both unit values and
                                // _nUnidadesConSerie.
                                _nUnidades._NewVal = _nUnidades._OldVal = 0M;
                                _nUnidadesConSerie = 0;
                            }
                        }
                        _Recalcular_Lineas(true);
                    }
                    // True means the code was recognised, whether or not a sale or credit actually
                    // took place.
                    return true;
                }
            }
            return false;
        }
    }
}
#pragma warning restore 1591
