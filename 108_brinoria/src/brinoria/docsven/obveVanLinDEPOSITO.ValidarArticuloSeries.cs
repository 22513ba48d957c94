/*
 * Checks whether a code typed on a deposit sales line names a serial number or, failing that, an
 * assembly, and if so loads that article onto the line. A global setting gates the whole check. A
 * subscription check follows; when it passes, the line becomes a +1 deposit or, after user
 * confirmation, a −1 credit of an existing deposit. Line totals are recalculated at the end of
 * that branch.
 */
using System;
using sage;
using brinoria.@global;
using System.Windows.Forms;
using System.Resources;
using brinoria.interficies;
using brinoria.docventatpv;
using System.Windows.Forms.VisualStyles;
using brinoria.articulo;
using System.Data.OleDb;
using brinoria.enumerations;

using brinoria.usuario;
using System.Xml.Schema;
using System.IO.Compression;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.serie;

namespace brinoria.docsven
{
    #region Class obveVanLinDEPOSITO
    /// <summary>Linea de Depositos de los Documentos de venta</summary>
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, ILineaTraspasable
    {
        #region Funciones/Procedimientos Privados

        /// <summary>
            /// Valida si el codigo introducido corresponde a una serie
            /// </summary>
            /// <param name="tcCodigoCandidato">Codigo introducido por el usuario</param>
            /// <returns></returns>
            private bool _Validar_Articulo_Series(string tcCodigoCandidato)
            {
                // Stays false unless a Serie or Montaje yields a non-blank article, and it is
                // returned unchanged even when the later steps leave the line with zero units.
                bool lbValor = false;
                // When the "wl_series" global is false, the method returns false without touching
                // the line.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
                {
                    // Blank or whitespace input returns false before any lookup is built.
                    if (string.IsNullOrWhiteSpace(tcCodigoCandidato))
                    {
                        return false;
                    }
                    // Declared dynamic so the same variable can later hold a Montaje and have the
                    // same members called on either type.
                    dynamic loSerie = new serie.Serie(tcCodigoCandidato, this);
                    loSerie._Obtener_Articulo();
                    if (!string.IsNullOrWhiteSpace(loSerie._Articulo))
                    {
                        lbValor = true;
                    }
                    else
                    {
                        //Si la serie no era correcta, miramos si se trata de un montaje
                        loSerie = new Montaje(tcCodigoCandidato, this);
                        // Only reached when the serial lookup gave a blank article.
                        loSerie._Obtener_Articulo();
                        if (!string.IsNullOrWhiteSpace(loSerie._Articulo))
                        {
                            lbValor = true;
                        }
                    }
                    if (lbValor)
                    {
                        // The line's article is overwritten with the resolved code and reloaded,
                        // so its talla and color come from the loaded article.
                        _oArticulo._Codigo = (string)loSerie._Articulo;
                        _oArticulo._Load();
                        _Establecer_Propiedades(
                            _oArticulo._Codigo,
                            _oArticulo._Talla,
                            _oArticulo._Color,
                            1M,
                            0.0M,
                            true
                        );
                        var lcMensajeError = string.Empty;
                        // On subscription failure the error is stored on the document, shown only
                        // for a linked form, and units are zeroed. Recalculation is skipped here,
                        // yet the method still returns true.
                        if (!this.__Suscripcion_Valida(eTipoExtension.series, ref lcMensajeError))
                        {
                            this._oDocVentaRef._Mensaje_Error = lcMensajeError;
                            if (this._oDocVentaRef._LinkForm)
                            {
                                this._oDocVentaRef._MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            this._nUnidades._NewVal = this._nUnidades._OldVal = 0M;
                        }
                        else
                        {
                            // Units become 1 only when _Crear_Deposito_Venta returns true;
                            // otherwise the unit fields keep their values.
                            if (loSerie._Disponible() == true)
                            {
                                if (loSerie._Crear_Deposito_Venta(this))
                                {
                                    _nUnidades._NewVal = _nUnidades._OldVal = 1M;
                                    _nUnidadesConSerie = 1;
                                }
                            }
                            else
                            {
                                lcMensajeError = "La serie ya está en depósito, ¿Desea abonarla?";
                                // The prompt wording is picked by the runtime type of the found
                                // object.
                                if (loSerie is Montaje)
                                {
                                    lcMensajeError = "El montaje ya está en depósito, ¿Desea abonarlo?";
                                }
                                DialogResult loResult = this._oDocVentaRef._MessageBox(lcMensajeError, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                if (loResult == DialogResult.OK)
                                {
                                    // Availability is checked again after the dialog, so the
                                    // credit is attempted only if the code is still unavailable.
                                    if (loSerie._Disponible() == false)
                                    {
                                        if (loSerie._Abono_Deposito_Venta(this))
                                        {
                                            // A credit sets both unit values to −1, making the
                                            // line negative.
                                            _nUnidades._NewVal = _nUnidades._OldVal = -1M;
                                            _nUnidadesConSerie = -1;
                                        }
                                    }
                                }
                                else
                                {
                                    // Cancel clears both unit counters, leaving the line with no
                                    // quantity.
                                    _nUnidades._NewVal = _nUnidades._OldVal = 0M;
                                    _nUnidadesConSerie = 0;
                                }
                            }
                            // Runs on every path past the subscription check, including when
                            // creating or crediting the deposit failed.
                            _Recalcular_Lineas(true);
                        }
                    }
                }
                return lbValor;
            }
        #endregion
    }
    #endregion
}
