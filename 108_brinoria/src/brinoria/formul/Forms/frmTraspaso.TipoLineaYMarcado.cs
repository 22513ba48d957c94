/*
 * Manages the transfer dialog's detail grid. It controls which rows can be edited or marked, reads
 * the "transfer all" checkboxes, exposes per-line flags from the _oTraspaso collection and
 * recalculates each line's transferred amount. Row indices are shared between ewgridDetalle and
 * _oTraspaso, so grid row i and _oTraspaso[i] must describe the same line. _ActualizarImporteLinea
 * takes the original units, weight and amount from the grid, writes a proportional amount into the
 * transfer-amount column and then re-totals that column into ewTxtImporte1.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.functions;
using System.Linq;
using System.Data;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;


namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region Variables

        /// <summary>
        /// Column index of the computed transfer amount. _ActualizarImporteLinea writes it per row
        /// and then sums it across all rows for the total.
        /// </summary>
        private int _nIndexColImporteTraspaso;

        #endregion

        private void establecerReadOnlyFilaA(int tnIndexFila, bool tlReadOnly)
        {
            // A request to unlock is overridden for detail lines (_EsDetalle), so those rows stay
            // read-only whatever the caller passes.
            if (!tlReadOnly)
            {
                tlReadOnly = (_oTraspaso[tnIndexFila]._EsDetalle);
            }

            if (!_EsComentario(tnIndexFila))
            {
                // Only rows working in "cajas" may edit the boxes column, and any other unit locks
                // it. Comment rows skip this cell entirely, but the selection cell below follows
                // the final flag on every row.
                if ((Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, tnIndexFila].Value) == "cajas"))
                {
                    ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].ReadOnly = tlReadOnly;
                }
                else
                {
                    ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].ReadOnly = true;
                }
            }
            ewgridDetalle[_nIndexColSeleccionada, tnIndexFila].ReadOnly = tlReadOnly;
        }

        /// <summary>
        /// Takes chkUnidades when it is visible and enabled, otherwise chkUdsAlmacen under the same
        /// test. When neither box is usable, it answers true.
        /// </summary>
        private Boolean estaMarcadoTraspasarTodasLasUnidades()
        {
            Boolean lbUnidades = false;

            if (this.chkUnidades.Visible && this.chkUnidades.Enabled)
            {
                lbUnidades = this.chkUnidades.Checked;
            }
            else if (this.chkUdsAlmacen.Visible && this.chkUdsAlmacen.Enabled)
            {
                lbUnidades = this.chkUdsAlmacen.Checked;
            }
            else
	            lbUnidades = true;

            return lbUnidades;
        }

        /// <summary>
        /// Takes chkComentarios when it is visible and enabled, and answers true when that box is
        /// hidden or disabled.
        /// </summary>
        private Boolean estaMarcadoTraspasarTodasLosComentarios()
        {
            Boolean lbComentarios = false;

            if (this.chkComentarios.Visible && this.chkComentarios.Enabled)
            {
                lbComentarios = this.chkComentarios.Checked;
            }
            else
	            lbComentarios = true;

            return lbComentarios;
        }

        private void _MarcarUnidades()
        {
            // Marking skips read-only, non-article and detail rows. The warehouse-units box is
            // then disabled and unchecked, and the stock warehouse field disabled, so both cannot
            // be active together.
            if (this.chkUnidades.Checked)
            {
                for (int i = 0; i < this.ewgridDetalle.Rows.Count; i++)
                {
                    if ((!this.ewgridDetalle.Rows[i].ReadOnly) && (_EsArticulo(i)) && (!_oTraspaso[i]._EsDetalle))
                    {
                        this._Marcar_Fila(i, true);
                    }
                }

                this.chkUdsAlmacen.Enabled = false;
                DesmarcarChkUdsAlmacen();
                this.txtAlmacenStock.Enabled = false;
            }
            else
            {
                // Unmarking has no _EsDetalle test, so editable detail article rows are unmarked
                // too. The warehouse-units controls are re-enabled afterwards.
                for (int i = 0; i < this.ewgridDetalle.Rows.Count; i++)
                {
                    if ((!this.ewgridDetalle.Rows[i].ReadOnly) && (_EsArticulo(i)))
                    {
                        this._Marcar_Fila(i, false);
                    }
                }
                this.chkUdsAlmacen.Enabled = true;
                this.txtAlmacenStock.Enabled = true;

            }
        }

        private bool _EsArticulo(int toIndexFila)
        {
            return _oTraspaso[toIndexFila]._EsArticulo;
        }

        /// <summary>
        /// Only a sales document built from a purchase delivery note is checked, where a
        /// purchase-type article is invalid. The result is both stored in the ref argument and
        /// returned.
        /// </summary>
        private Boolean ValidarTipoArticulo(int tnIndexFila, ref Boolean tlArticuloTipoValido)
        {
            tlArticuloTipoValido = true;

            if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && this._TipoDocOrigen == brinoria.docsven.eTipoDocumento.AlbaranCompra)
            {
                if (_oTraspaso[tnIndexFila]._Articulo != null && _oTraspaso[tnIndexFila]._EsArticulo && _oTraspaso[tnIndexFila]._Articulo._TipoArticulo == articulo.Articulo.TipoArticulo.Compras)
                {
                    tlArticuloTipoValido = false;
                }
            }
            return tlArticuloTipoValido;
        }

        private bool _EsComentario(int toIndexFila)
        {
            // A row flagged as a comment that is also an escandallo is not treated as a comment.
            return _oTraspaso[toIndexFila]._EsComentario && !_oTraspaso[toIndexFila]._EsUnEscandallo;
        }

        //indica si na fila es un escandallo.
        private bool _EsUnEscandallo(int toIndexFila)
        {
            return _oTraspaso[toIndexFila]._EsUnEscandallo;
        }
        //indica si la fila corresponde a un artículo en dólares
        private bool _EsArticuloDolar(int toIndexFila)
        {
            return _oTraspaso[toIndexFila]._EsArticuloDolar;
        }

        private Boolean _TieneControlStock(int lnIndexFila)
        {
            return _oTraspaso[lnIndexFila]._TieneControlStock;
        }

        private void _ActualizarImporteLinea(int tnIndexRow)
        {
            decimal lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tnIndexRow].Value);
            decimal lnPeso = Convert.ToDecimal(ewgridDetalle[_nIndexColPeso, tnIndexRow].Value);
            decimal lnImporte = Convert.ToDecimal(ewgridDetalle[_nIndexColImporte, tnIndexRow].Value);
            string lcUnidadTrabajo = Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, tnIndexRow].Value);
            decimal lnPesoTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, tnIndexRow].Value);

            decimal lnUnidadesTraspaso = 0;

            // Rows with zero original units are left unchanged, and the total is not recomputed.
            // This also keeps lnUnidades nonzero for the division further down.
            if (lnUnidades != 0)
            {
                switch (lcUnidadTrabajo)
                {
                    case "unidades":
                        lnUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value);
                        // Writing the converted value back normalises the cell to a decimal, so an
                        // empty cell becomes 0.
                        ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value = lnUnidadesTraspaso;

                        break;
                    case "cajas":
                        // The boxes cell is normalised, then lnUnidadesTraspaso is reloaded from
                        // the units-transfer column. The ratio below is therefore in units, not
                        // boxes.
                        lnUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value);
                        ewgridDetalle[_nIndexColCajasTraspaso, tnIndexRow].Value = lnUnidadesTraspaso;

                        lnUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value);

                        if (TrabajaConPeso)
                        {
                            // _lNoCalcularRatioPeso suppresses one weight recalculation. A zero
                            // transfer weight cancels the suppression, and the flag is reset after
                            // each use, so it never lasts beyond this call.
                            if (lnPesoTraspaso == 0) _lNoCalcularRatioPeso = false;

                            if (!_lNoCalcularRatioPeso)
                            {
                                // The transfer weight is re-read after ActualizarPesoTraspaso so
                                // the amount uses the updated weight.
                                this.ActualizarPesoTraspaso(tnIndexRow, lnUnidadesTraspaso);
                                lnPesoTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, tnIndexRow].Value);
                            }
                            _lNoCalcularRatioPeso = false;
                        }

                        break;
                    case "peso":
                        lnUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value);
                        ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexRow].Value = lnUnidadesTraspaso;

                        if (lnPesoTraspaso == 0) _lNoCalcularRatioPeso = false;

                        if (!_lNoCalcularRatioPeso)
                        {
                            this.ActualizarPesoTraspaso(tnIndexRow, lnUnidadesTraspaso);
                            lnPesoTraspaso = Convert.ToDecimal(ewgridDetalle[_nIndexColPesoTraspaso, tnIndexRow].Value);
                        }

                        _lNoCalcularRatioPeso = false;
                        break;
                    default:
                        break;
                }

                // Weight pricing applies for "peso" rows or any row with a transfer weight.
                // Example: weight 10, amount 50, transfer weight 4 gives 4 × 5 = 20, rounded with
                // Math.Round to the decimals of the document currency's amount mask. With zero
                // original weight, the cell is left untouched.
                if (lcUnidadTrabajo == "peso" || lnPesoTraspaso != 0)
                {
                    lnPesoTraspaso = functions.FUNCTIONS._Round(lnPesoTraspaso, 6);
                    if (lnPeso != 0)
                    {
                        ewgridDetalle[_nIndexColImporteTraspaso, tnIndexRow].Value = Math.Round(lnPesoTraspaso * (lnImporte / lnPeso), Divisa._Decimals_Mascara(((dynamic)_oDocumento)._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                    }
                }
                else
                {
                    // A full transfer copies the amount exactly, so rounding cannot drift it.
                    // Otherwise the amount is prorated: units 8, amount 100, transfer 3 gives 3 ×
                    // 12.5 = 37.5.
                    if (lnUnidades == lnUnidadesTraspaso)
                    {
                        ewgridDetalle[_nIndexColImporteTraspaso, tnIndexRow].Value = lnImporte;
                    }
                    else
                    {
                        lnUnidadesTraspaso = functions.FUNCTIONS._Round(lnUnidadesTraspaso, 6);
                        ewgridDetalle[_nIndexColImporteTraspaso, tnIndexRow].Value = Math.Round(lnUnidadesTraspaso * (lnImporte / lnUnidades), Divisa._Decimals_Mascara(((dynamic)_oDocumento)._Cabecera._oDivisa._MascaraImporte._Mascara_VFP));
                    }
                }
                // Re-totals every grid row, with empty cells counting as 0.
                ewTxtImporte1.Value = ewgridDetalle.Rows.Cast<DataGridViewRow>().Sum(x => Convert.ToDecimal(x.Cells[_nIndexColImporteTraspaso].Value));
            }
        }
    }
}
