/*
 * Runs the layout and event logic of the invoice entry generator dialog, writing each user choice
 * into the generator objects `_oAsiFactGen` and `_AsientosFacturasGenerador`.
 * `Configurar_Visibilidad_Controles` shows, hides and moves controls from the `_llDivisa`,
 * `_llSecundar` and `_llCompAsi` flags and the generator mode. `CambiarEstadoEdicion` locks or
 * unlocks controls for an `EstadosEdicion` value. The grid handlers then widen that state as data
 * arrives: a valid VAT code unlocks counterparts, and a counterpart account unlocks the secondary
 * grid. VAT and counterpart rows map by index onto `_TipoIvaLineas` and `_ContrapartidasLineas`,
 * and a nonzero VAT base fills in the single counterpart line automatically.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmAsientosFacturasGenerador : FormDialog
    {
        /// <summary>
        /// Currency controls follow `_llDivisa` and the secondary grid follows `_llSecundar`. When
        /// a panel is hidden, its neighbour takes its place or absorbs its width, so the rest of
        /// the layout keeps no gaps.
        /// </summary>
        protected virtual void Configurar_Visibilidad_Controles()
        {
            txtContrapartidaAsiento._Len = _lnDigitos;
            ewpanelLinea1DatosFactura.Width = ewFlowPanelDatosFactura.Width - 5;
            ewpanelLinea3DatosFactura.Width = ewFlowPanelDatosFactura.Width - 5;
            ewpanelDivisa.Visible = _llDivisa;
            ewlblDivisa.Visible = _llDivisa;
            divisaGenerador.Visible = _llDivisa;
            // The invoice total panel appears only when `_llCompAsi` is set and the mode is
            // `AsientoDirecto`. The next two lines copy its visibility, so all three controls
            // always match.
            ewpanelTotalFactura.Visible = _llCompAsi && _AsientosFacturasGenerador._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto;
            ewnumTotalFac.Visible = ewpanelTotalFactura.Visible;
            ewlblTotalFacTeorico.Visible = ewpanelTotalFactura.Visible;

            // The reference panel moves into the empty total panel slot. Its label and textbox
            // take the positions of the invoice date label and picker. The width is the textbox's
            // right edge plus 2: with `Left` 100 and `Width` 80, the panel becomes 182 wide.
            if(!ewpanelTotalFactura.Visible)
            {
                ewpanelReferencia.Location = ewpanelTotalFactura.Location;
                ewlblReferencia.Location = ewlblFechaFactura.Location;
                txtReferencia.Location = ewdateFechaFactura.Location;
                ewpanelReferencia.Width = txtReferencia.Left + txtReferencia.Width + 2;
            }

            ewPanelTituloSecundarias.Visible = _llSecundar;
            gridSecundariasAsientoGen.Visible = _llSecundar;
            if (!_llSecundar)
            {
                // Both counterpart panels grow by the secondary panels' widths, so they fill the
                // space the hidden secondary grid leaves.
                ewPanelTituloContrapartidas.Width += ewPanelTituloSecundarias.Width;
                ewpanelAsocContrapartidas.Width += ewpanelAsocSecund.Width;
            }
            // The exit button sits 3 pixels to the right of Accept, with the same top, width and
            // height.
            btSalir1.Left = btDocAceptar1.Left + btDocAceptar1.Width + 3;
            btSalir1.Top = btDocAceptar1.Top;
            btSalir1.Width = btDocAceptar1.Width;
            btSalir1.Height = btDocAceptar1.Height;
            btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // The percentage mask fixes how many decimals the early payment discount and
            // withholding percentage fields show.
            ewMascara oShowMascaraPrc = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
            ewnumPrcDtoPP.DecimalPlaces = oShowMascaraPrc._Num_Decimales;
            ewnumPrcReten.DecimalPlaces = oShowMascaraPrc._Num_Decimales;
            // These three checkboxes exist only in `AsientoDirecto` mode; other modes hide them.
            ewchkContabilizarCobroPago.Visible = _AsientosFacturasGenerador._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto;
            ewchkGenerarPrevisiones.Visible = _AsientosFacturasGenerador._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto;
            ewchkPresentarAsiento.Visible = _AsientosFacturasGenerador._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.AsientoDirecto;
            btDocCancelar1.Visible = false;
            btSalir1.Visible = true;

            // When square-up and repetition modes are both on, Accept takes the exit button's slot
            // and exit is hidden. `FormClosing` also cancels any close in this case, so Accept is
            // the only way out.
            if (_oAsiFactGen._ModoCuadrarFactura && _oAsiFactGen._ModoRepeticionFactura )
            {
                btDocAceptar1.Left = btSalir1.Left;
                btDocAceptar1.Text = "&Aceptar";
                btSalir1.Visible = false;
            }

            // The various-customer CIF/name button is hidden in square-up mode.
            ewbtCifNomVarios.Visible = (!_ModoCuadrarFactura);
        }

        protected virtual void CambiarEstadoEdicion(EstadosEdicion teEstadoEdicion)
        {
            // These controls are enabled for every state before the switch runs. So even `Nada`
            // leaves both dates, the counterpart account and the option checkboxes usable.
            ewdateFechaAsiento.Enabled = true;
            ewdateFechaFactura.Enabled = true;
            txtContrapartidaAsiento._ReadOnly = false;
            txtContrapartidaAsiento.Enabled = true;
            ewnumTotalFac.Enabled = true;
            // The discount and withholding totals become read-only only outside square-up mode. In
            // square-up mode they keep whatever read-only state they already had.
            if (!_ModoCuadrarFactura)
            {
                ewnumTotalDtoPP.ReadOnly = true;
                ewnumTotalReten.ReadOnly = true;
            }
            ewnumTotalAsiento.ReadOnly = true;
            ewnumTotalContrapartidas.ReadOnly = true;
            ewchkPresentarAsiento.Enabled = true;
            ewchkContabilizarCobroPago.Enabled = true;
            ewchkGenerarPrevisiones.Enabled = true;

            switch (teEstadoEdicion)
            {
                case EstadosEdicion.TodoSinContraPartidas:
                case EstadosEdicion.TodoConContraPartidas:
                case EstadosEdicion.Todo:

                    // Normal mode edits the discount percentage. Square-up mode does the reverse:
                    // the percentage is locked and the discount amount is editable.
                    if (!_ModoCuadrarFactura)
                    {
                        ewnumPrcDtoPP._ReadOnly = false;
                        ewnumPrcDtoPP.Enabled = true;
                        ewnumTotalDtoPP.Enabled = false;
                    }
                    else
                    {
                        ewnumPrcDtoPP._ReadOnly = true;
                        ewnumPrcDtoPP.Enabled = false;
                        ewnumTotalDtoPP.Enabled = true;
                    }

                    ewtxtDefinDebe.Enabled = true;
                    ewtxtDefinHaber.Enabled = true;

                    mtgTiposIva._ReadOnly = false;
                    // The VAT percentage column stays read-only even while the VAT grid is
                    // editable.
                    mtgTiposIva._Grid.Columns["_PrcIva"].ReadOnly = true;
                    mtgContrapartidas._ReadOnly = teEstadoEdicion == EstadosEdicion.TodoSinContraPartidas;
                    // The counterpart name column is never editable.
                    mtgContrapartidas._Grid.Columns["_Nombre"].ReadOnly = true;
                    if (this._llSecundar)
                    {
                        if (teEstadoEdicion == EstadosEdicion.Todo)
                        {
                            gridSecundariasAsientoGen._ReadOnly = false;
                        }
                        else
                        {
                            gridSecundariasAsientoGen._ReadOnly = true;
                        }
                    }
                    break;
                // Both states lock the discount, withholding, definitions and both grids. They
                // differ only in the currency control: `Nada` refreshes it and makes it read-only,
                // while `SoloFechaFactura` leaves it enabled and editable.
                case EstadosEdicion.Nada:
                case EstadosEdicion.SoloFechaFactura:
                    if (_llDivisa)
                    {
                        if(teEstadoEdicion == EstadosEdicion.Nada)
                        {
                            divisaGenerador._Refresh();
                        }
                        divisaGenerador.Enabled = teEstadoEdicion != EstadosEdicion.Nada;
                        divisaGenerador._ReadOnly = !divisaGenerador.Enabled;
                    }
                    ewchkRecc.Enabled = false;
                    ewnumPrcDtoPP._ReadOnly = true;
                    ewnumPrcDtoPP.Enabled = false;
                    ewchkReten.Enabled = false;
                    ewRdbRetenSobreBase.Enabled = false;
                    ewRdbRetenSobreFra.Enabled = false;
                    ewnumPrcReten._ReadOnly = true;
                    ewnumPrcReten.Enabled = false;
                    ewnumTotalReten.Enabled = false;
                    ewtxtDefinDebe.Enabled = false;
                    ewtxtDefinHaber.Enabled = false;
                    mtgTiposIva._ReadOnly = true;
                    mtgContrapartidas._ReadOnly = true;
                    if (this._llSecundar)
                    {
                        gridSecundariasAsientoGen._ReadOnly = true;
                    }
                    break;
                // Any other state gets only the common settings from the top of the method.
                default:
                    break;
            }
        }

        private void ewbtCifNomVarios_Click(object sender, EventArgs e)
        {
            // Runs only when the generator allows declaring a various customer or supplier.
            if (!_AsientosFacturasGenerador._PermitirDeclararCliProVarios()) return;

            var oFrmCifNombreVarios = new frmCifNombre();
            
            oFrmCifNombreVarios._CodActual = _AsientosFacturasGenerador._CliPro;
            oFrmCifNombreVarios._NomActual = _AsientosFacturasGenerador._Nombre;
            oFrmCifNombreVarios._CifVarios = _AsientosFacturasGenerador._CifCliProVarios;
            oFrmCifNombreVarios._NombreVarios = _AsientosFacturasGenerador._NombreCliProVarios;

            // The edited values are copied back without checking how the dialog was closed, so the
            // generator always receives whatever the dialog holds afterwards.
            oFrmCifNombreVarios._ShowDialog();

            _AsientosFacturasGenerador._CifCliProVarios = oFrmCifNombreVarios._CifVarios;
            _AsientosFacturasGenerador._NombreCliProVarios = oFrmCifNombreVarios._NombreVarios;

            // Refrescar_Definiciones is an event handler, so it gets a throwaway sender and empty
            // args here to rebuild the definitions with the new CIF and name.
            Refrescar_Definiciones(new object(), new EventArgs());

        }

        private void frmAsientosFacturaGenerador_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape has four outcomes. In `Nada` it closes the form. While editing outside
            // square-up mode it cancels and resets. In square-up mode it closes only when not
            // repeating, and in square-up with repetition it does nothing.
            if (e.KeyCode == Keys.Escape)
            {
                if (_eEstadoEdicion == EstadosEdicion.Nada)
                {
                    Close();
                }
                else
                {
                    if (!_ModoCuadrarFactura)
                    {
                        CancelarEdicion_Reiniciar();
                    }
                    else
                    {
                        if (!_oAsiFactGen._ModoRepeticionFactura)
                        {
                            Cerrar_Formulario();
                        }
                    }
                }
            }
        }

        private void frmAsientosFacturasGenerador_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused in square-up plus repetition mode. The early return also skips
            // the counter rollback and the event unhooking below.
            if(_ModoCuadrarFactura && _oAsiFactGen._ModoRepeticionFactura)
            {
                e.Cancel = true;
                return;
            }
            // Rolls back the invoice counter before unhooking control events. Only a close that is
            // not cancelled reaches this point.
            FrmGenerar_Retroceso_Contador_Facturas();
            Cancelar_Eventos_Controles();
        }

        /// <summary>
        /// Each radio handler writes both flags from its own Checked value. When the selection
        /// switches, both handlers fire, and they agree: choosing "on base" gives
        /// `_RetencionSobreBase` true and `_RetencionSobreTotal` false, in either firing order.
        /// </summary>
        private void ewRdbRetenSobreBase_CheckedChanged(object sender, EventArgs e)
        {
            // `sender` must be the `ewradiobutton` this handler is attached to; any other sender
            // makes the `as` cast yield null.
            var rdbRetenSobreBase = sender as ewradiobutton;
            var lbRetenSobreBaseSeleccionado = rdbRetenSobreBase.Checked;

            _oAsiFactGen._RetencionSobreTotal = !lbRetenSobreBaseSeleccionado;
            _oAsiFactGen._RetencionSobreBase = lbRetenSobreBaseSeleccionado;
        }

        private void ewRdbRetenSobreFra_CheckedChanged(object sender, EventArgs e)
        {
            var rdbRetenSobreFra = sender as ewradiobutton;
            var lbRetenSobreTotalSeleccionado = rdbRetenSobreFra.Checked;

            _oAsiFactGen._RetencionSobreBase = !lbRetenSobreTotalSeleccionado;
            _oAsiFactGen._RetencionSobreTotal = lbRetenSobreTotalSeleccionado;
        }

        private void ewchkReten_CheckedChanged(object sender, EventArgs e)
        {
            // Changes are ignored in `Nada`, so loading data into a locked form does not re-enable
            // the withholding controls.
            if (_eEstadoEdicion == EstadosEdicion.Nada)
            {
                return;
            }

            var chk = sender as ewcheckbox;

            // The radios and the percentage field are usable only when the checkbox is itself
            // enabled and checked. The withholding total field is not touched here.
            ewRdbRetenSobreBase.Enabled = chk.Enabled && chk.Checked;
            ewRdbRetenSobreFra.Enabled = chk.Enabled && chk.Checked;
            ewnumPrcReten.Enabled = chk.Enabled && chk.Checked;

            _oAsiFactGen._Retencion = chk.Checked;
        }

        private void ewchkRecc_Click(object sender, EventArgs e)
        {
            // Clicks are ignored in `Nada`, so the RECC flag is not written while the form is
            // locked.
            if (_eEstadoEdicion == EstadosEdicion.Nada)
            {
                return;
            }

            // The currency check only applies when currencies are in use; without them every
            // invoice is in the company currency.
            var chk = sender as ewcheckbox;
            // A foreign currency invoice cannot be RECC, so the box is unchecked before the flag
            // is written and `_Recc` ends up false.
            if (_llDivisa && _AsientosFacturasGenerador._Divisa != _lcMonedaEmpresa && chk.Checked)
            {
                chk.Checked = false;
                FUNCTIONS._MessageBox("La factura no se puede acoger al regimen de criterio de caja al estar realizada en moneda " + _AsientosFacturasGenerador._oDivisa._Nombre.Trim(),
                                      "Generador de asientos", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The flag is copied after the currency check, so it reflects the possibly reverted
            // box.
            _oAsiFactGen._Recc = chk.Checked;


            if (chk.Checked)
            {
                //Si una factura es RECC el impuesto no se puede liquidar por criterio de caja(ISP)
                if (_oAsiFactGen is AsientosFacturasCompraGenerador)
                {
                    ((AsientosFacturasCompraGenerador)_oAsiFactGen)._Isp = false;
                }
                // Forecasts are forced on because `ewchkGenerarPrevisiones_Click` refuses to clear
                // them while `_Recc` is set.
                _oAsiFactGen._GenerarPrev = true;
                ewchkGenerarPrevisiones.Checked = true;
            }
        }

        private void EwtxtDefin_Leave(object sender, EventArgs e)
        {
            // The count check avoids addressing cell [0,0] in an empty grid. The grid gets focus
            // either way.
            if (_oAsiFactGen._TipoIvaLineas != null && _oAsiFactGen._TipoIvaLineas.Count > 0)
            {
                mtgTiposIva._Grid.CurrentCell = mtgTiposIva._Grid[0, 0];
            }

            mtgTiposIva.Focus();
        }
        
        /// <summary>
        /// The three date handlers share the form's own `Tag` as a flag. Enter sets it true,
        /// `FormatChanged` sets it false, and `Leave` acts on the result.
        /// </summary>
        private void EwdateFechaRegistro_Enter(object sender, EventArgs e)
        {
            this.Tag = true;
        }

        private void EwdateFechaRegistro_FormatChanged(object sender, EventArgs e)
        {
            this.Tag = false;
        }

        private void EwdateFechaRegistro_Leave(object sender, EventArgs e)
        {
            // The redirect happens when `Tag` is null or false. Trace: Enter gives true, then
            // `Leave` does nothing. Enter, then `FormatChanged`, then `Leave` moves focus to the
            // debit definition and resets `Tag` to null.
            if ((this.Tag == null) || (this.Tag is bool && !Convert.ToBoolean(this.Tag)))
            {
                ewtxtDefinDebe.Focus();
                this.Tag = null;
            }
        }

        private void ewchkGenerarPrevisiones_Click(object sender, EventArgs e)
        {
            ewcheckbox relatedCheckBox = (ewcheckbox)sender;

            // Only unchecking is handled; checking the box changes nothing here.
            if (!relatedCheckBox.Checked)
            {
                // Purchase generators say "pago" in the messages; every other type says "cobro".
                string textTipoGenerador = _oAsiFactGen._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra ? "pago" : "cobro";

                // While RECC is on, the box is forced back to checked, keeping the rule that RECC
                // invoices always generate forecasts.
                if (_oAsiFactGen._Recc)
                {
                    FUNCTIONS._MessageBox("Tiene marcada la opción de criterio de caja (RECC)." + Environment.NewLine + Environment.NewLine
                                            + "No es posible desmarcar la opción 'Generar previsiones de " + textTipoGenerador + "' en este tipo de facturas.",
                                          "Generar asiento", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    _oAsiFactGen._GenerarPrev = true;
                    relatedCheckBox.Checked = true;
                    return;
                }
                // Picks the key for the automatic answer by generator type. Purchase invoices get
                // one key and every other type gets the other.
                string cMensaje = _AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra
                    ? "F03A04DF-A490-44CC-9F04-BCAC491CE051"
                    : "606183ED-1ED9-40CD-A9CC-4A78F29FDC46";

                // The default button is No. Answering No restores the box and the flag, so nothing
                // changes.
                if (FUNCTIONS._MessageBox(FUNCTIONS._MessageBoxAutomatico(FindForm().__ObtenerPantalla(), cMensaje),
                                          "Si desmarca esta opción no se generarán previsiones de "+ textTipoGenerador + " al generar el asiento de la factura."
                                          + Environment.NewLine + Environment.NewLine + "¿Está seguro de NO generar previsiones de " + textTipoGenerador  + " al generar el asiento de factura?", "Generar asiento",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)FindForm()) == DialogResult.No)
                {
                    _oAsiFactGen._GenerarPrev = true;
                    relatedCheckBox.Checked = true;
                    return;
                }

                // Turning forecasts off also turns off posting the payment and presenting due
                // dates. This keeps the rule in `ewchkContabilizarCobroPago_Click` that posting
                // the payment needs forecasts.
                _oAsiFactGen._GenerarPrev = false;
                _oAsiFactGen._ContabilizarCobroPago = false;
                _oAsiFactGen._PresentarVencimientos = false;
                ewchkContabilizarCobroPago.Checked = false;
            }
        }

        private void ewchkContabilizarCobroPago_Click(object sender, EventArgs e)
        {
            ewcheckbox chkContabilizarCobroPago = (ewcheckbox)sender;
            // Checking "post payment" while forecasts are off turns forecasts on. Unchecking it
            // leaves forecasts as they are.
            if (chkContabilizarCobroPago.Checked && !ewchkGenerarPrevisiones.Checked)
            {
                _oAsiFactGen._GenerarPrev = true;
                ewchkGenerarPrevisiones.Checked = true;
            }
        }

        private void mtgTiposIva__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // The insert position is not used; the new line, tied to the generator, is always
            // appended. The grid row index must match the list index for the delete and validation
            // handlers.
            _oAsiFactGen._TipoIvaLineas.Add(new AsientosFacturasGenerador.TipoIvaLinea(_oAsiFactGen));
        }

        /// <summary>
        /// The grid row index is used directly as the index into `_TipoIvaLineas`.
        /// </summary>
        private void mtgTiposIva__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (trRowDelete == null)
            {
                return;
            }

            if (_oAsiFactGen._TipoIvaLineas.Count > 0)
            {
                // The line's values are read before any removal, so the later recalculation test
                // can still use them.
                string cRetroceso = _oAsiFactGen._TipoIvaLineas[trRowDelete.Index]._Codigo;

                decimal nRetrocesoBase = _oAsiFactGen._TipoIvaLineas[trRowDelete.Index]._Base;
                decimal nRetrocesoIva = _oAsiFactGen._TipoIvaLineas[trRowDelete.Index]._TotalIva;
                decimal nRetrocesoEquivalencia = _oAsiFactGen._TipoIvaLineas[trRowDelete.Index]._TotalRecEquiv;

                bool lBorrarRegistro = false;
                // A row with a code asks for confirmation, defaulting to No. A row without a code
                // is removed at once.
                if (!string.IsNullOrWhiteSpace(cRetroceso))
                {
                    string cMensaje = _AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra
                        ? "651FC265-7BE2-4E4C-80B1-B188AA23C851"
                        : "C2421C6E-9BE9-468C-91E2-393DC5D26196";

                    if (_MessageBox("¿Desea borrar el registro de " + _cIva.Trim().ToUpper() + " actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2, DialogResult.No,
                                    FUNCTIONS._MessageBoxAutomatico(FindForm().__ObtenerPantalla(), cMensaje)) == DialogResult.Yes)
                    {
                        lBorrarRegistro = true;
                    }
                }
                else
                {
                    lBorrarRegistro = true;
                }

                if (lBorrarRegistro)
                {
                    _oAsiFactGen._TipoIvaLineas.RemoveAt(trRowDelete.Index);

                    // Totals are recalculated when the line had a code or its amounts were
                    // nonzero. A blank row with base 100 and VAT 21 sums to 121, so it
                    // recalculates. An all-zero blank row does not.
                    if ((!string.IsNullOrWhiteSpace(cRetroceso)) || nRetrocesoBase + nRetrocesoIva + nRetrocesoEquivalencia != 0)
                    {
                        _oAsiFactGen._Recalcular_Totales();
                    }
                }
            }
        }

        private void mtgTiposIva_Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgTiposIva._Grid.CurrentCell == null)
            {
                return;
            }

            if (mtgTiposIva._Grid.CurrentCell.ColumnIndex == mtgTiposIva._Grid.Columns["_Codigo"].Index)
            {
                string tcValue = Convert.ToString(mtgTiposIva._Grid.CurrentCell.Value).Trim();
                if (!string.IsNullOrWhiteSpace(tcValue))
                {
                    // The code is checked through the object's `_Estado` after `_Codigo` is
                    // assigned. Any state other than `MostrandoRegistro` counts as not found.
                    TipoIVA oTipoIvaValidar = new TipoIVA { _Codigo = tcValue };

                    if (oTipoIvaValidar._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        mtgTiposIva._Show_Error_Message("Código de Tipo de " + _cIva.Trim().ToUpper() + " inexistente.");
                        // The cell is blanked to two spaces. These count as whitespace, so
                        // `mtgTiposIva__Row_Ok` rejects the row until a valid code is entered.
                        mtgTiposIva._Grid.CurrentCell.Value = new String(' ', 2);
                        return;
                    }

                    if (_oAsiFactGen._TipoIvaLineas.Count == 1 && _eEstadoEdicion == EstadosEdicion.TodoSinContraPartidas)
                    {
                        CambiarEstadoEdicion(EstadosEdicion.TodoConContraPartidas);
                    }
                }
            }

            // A nonzero base with at most one counterpart line drives the automatic counterpart.
            // With none, the first line is created by calling the grid's new-row handlers
            // directly.
            if ((mtgTiposIva._Grid.CurrentCell.ColumnIndex == mtgTiposIva._Grid.Columns["_Base"].Index) &&
                (_oAsiFactGen._ContrapartidasLineas.Count <= 1) && Convert.ToDecimal(mtgTiposIva._Grid.CurrentCell.Value) != 0)
            {
                if (_oAsiFactGen._ContrapartidasLineas.Count == 0)
                {
                    mtgContrapartidas__DataSource_Row_New_Event(-1);
                    // Row 0 is passed, but `mtgContrapartidas__Row_New_After` positions on the
                    // grid's current row instead.
                    mtgContrapartidas__Row_New_After(mtgContrapartidas._Grid.Rows[0], false);
                }

                contrapartidaImporteAutomatico();
            }
        }

        private void mtgTiposIva_Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The bound item is cast to `TipoIvaLinea`. EU VAT rows are painted light blue
            // (192,192,255) and all other rows white.
            if (((AsientosFacturasGenerador.TipoIvaLinea)mtgTiposIva._Grid.Rows[e.RowIndex].DataBoundItem)._EsIvaCEE)
            {
                mtgTiposIva._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(192, 192, 255);
            }
            else
            {
                mtgTiposIva._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Works only when exactly one counterpart line exists. A blank account takes the
        /// supplier's or customer's default counterpart, depending on the generator type. If that
        /// is also blank, nothing changes.
        /// </summary>
        private void contrapartidaImporteAutomatico()
        {
            string lcCuenta = "";
            string nuevaCuenta = "";

            if (_oAsiFactGen._ContrapartidasLineas.Count != 1)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_oAsiFactGen._ContrapartidasLineas[0]._Cuenta))
            {
                if (_oAsiFactGen._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra)
                {
                    lcCuenta = ((AsientosFacturasCompraGenerador)_oAsiFactGen)._oProveedor._Contrapartida;
                }
                else
                {
                    lcCuenta = ((AsientosFacturasVentaGenerador)_oAsiFactGen)._oCliente._Contrapartida;
                }
                nuevaCuenta = lcCuenta;
            }
            else
            {
                nuevaCuenta = _oAsiFactGen._ContrapartidasLineas[0]._Cuenta;
            }

            if (!string.IsNullOrWhiteSpace(nuevaCuenta))
            {
                var oContrapartida1 = _oAsiFactGen._ContrapartidasLineas[0];
                bool lbSoloActualizarCuentaContrapartida1 = string.IsNullOrWhiteSpace(oContrapartida1._Cuenta);
                // The amount is the sum of all VAT bases plus the non-subject total. It is worked
                // out before the branch but used only when the line already has an account.
                decimal lnImporte = _oAsiFactGen._TipoIvaLineas.Sum(x => x._Base) + ((AsientosFacturasGenerador)_oAsiFactGen)._TotalIVANoSujeto;

                // When the account was blank, this pass only fills in the account and leaves the
                // amount alone. The next triggering base edit then fills in the amount.
                if (lbSoloActualizarCuentaContrapartida1)
                {
                    oContrapartida1._Cuenta = lcCuenta;
                }
                else
                {
                    if(_oAsiFactGen._PrcDtoPP != 0)
                    {
                        // The amount is grossed up for the early payment discount. For bases of 90
                        // at 10%, 90 × 100 / 90 gives 100, rounded to the currency's decimals.
                        lnImporte = FUNCTIONS._Round(lnImporte * 100 / (100 - _oAsiFactGen._PrcDtoPP), _oAsiFactGen._oDivisa._Decimales);
                    }
                    oContrapartida1._Importe = lnImporte;
                }

                if (_llSecundar == true)
                {
                    if (_eEstadoEdicion == EstadosEdicion.TodoConContraPartidas)
                    {
                        CambiarEstadoEdicion(EstadosEdicion.Todo);
                    }

                    Enlazar_Grid_Secundarias();
                    // The grids are repainted only when the amount changed. An account-only update
                    // skips the refresh.
                    if (!lbSoloActualizarCuentaContrapartida1)
                    {
                        gridSecundariasAsientoGen.Refresh();
                        mtgContrapartidas.Refresh();
                    }
                }
                else
                {
                    if (!lbSoloActualizarCuentaContrapartida1)
                    {
                        mtgContrapartidas.Refresh();
                    }
                }
            }
        }

        private void mtgTiposIva__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // A null row is accepted. Otherwise the row fails when its VAT code is blank, which
            // blocks moving on from an empty line.
            tlOk = true;
            if (tdgvRowLastInsert == null)
            {
                return;
            }

            if (mtgTiposIva._Grid.RowCount > 0 && string.IsNullOrWhiteSpace(((AsientosFacturasGenerador.TipoIvaLinea)tdgvRowLastInsert.DataBoundItem)._Codigo))
            {
                tlOk = false;
            }
        }

        private void mtgTiposIva__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // The cursor goes to the code column of the current row; the passed row is not used.
            mtgTiposIva._Grid.CurrentCell = mtgTiposIva._Grid.CurrentRow.Cells["_Codigo"];
        }

        private void mtgContrapartidas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // As with VAT lines, the insert position is ignored and the line is appended. This
            // keeps grid row index equal to list index.
            var oAsiFactGenContrapartidaL = new AsientosFacturasGenerador.ContraPartidaLinea(_oAsiFactGen);
            _oAsiFactGen._ContrapartidasLineas.Add(oAsiFactGenContrapartidaL);
        }

        private void mtgContrapartidas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (trRowDelete == null)
            {
                return;
            }

            if (_oAsiFactGen._ContrapartidasLineas.Count > 0)
            {
                bool lBorrarRegistro = false;
                // The row index also indexes `_ContrapartidasLineas`. The account and amount are
                // captured before removal for the tests below.
                int pos = trRowDelete.Index;
                var linea = _oAsiFactGen._ContrapartidasLineas[pos];
                string cRetroceso = linea._Cuenta;
                decimal nRetrocesoImporte = linea._Importe;

                // Confirmation, defaulting to No, is asked only when the line has an account. A
                // line without one is removed directly.
                if (!string.IsNullOrWhiteSpace(cRetroceso))
                {
                    string cMensaje = _AsientosFacturasGenerador._TipoGenerador == AsientosFacturasGenerador.TipoGenerador.FacturasCompra
                        ? "38935FDE-AF7D-42F8-862A-FED155D43281"
                        : "8597782A-E4C0-4810-A7A0-6BE04B158F06";

                    if (_MessageBox("¿Desea borrar el registro de contrapartida actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2, DialogResult.No,
                                    FUNCTIONS._MessageBoxAutomatico(FindForm().__ObtenerPantalla(), cMensaje)) == DialogResult.Yes)
                    {
                        lBorrarRegistro = true;
                    }
                }
                else
                {
                    lBorrarRegistro = true;
                }

                if (lBorrarRegistro)
                {
                    _oAsiFactGen._ContrapartidasLineas.RemoveAt(pos);
                    // The counterpart total is recalculated only when the removed amount was
                    // nonzero.
                    if (nRetrocesoImporte != 0)
                    {
                        _oAsiFactGen._ContraPartidas_Calcular_Total();
                    }
                    if (_llSecundar)
                    {
                        // The secondaries are rebound after removal so they no longer refer to the
                        // deleted line.
                        Enlazar_Grid_Secundarias();
                    }
                }
            }
        }

        private void mtgContrapartidas__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // A null row is accepted. Otherwise a blank account rejects the row.
            tlOk = true;
            if (tdgvRowLastInsert == null)
            {
                return;
            }
            if (mtgContrapartidas._Grid.RowCount > 0 && string.IsNullOrWhiteSpace(((AsientosFacturasGenerador.ContraPartidaLinea)tdgvRowLastInsert.DataBoundItem)._Cuenta))
            {
                tlOk = false;
            }
        }

        /// <summary>
        /// Virtual, so derived forms can change where the cursor lands after a new counterpart row.
        /// </summary>
        protected virtual void mtgContrapartidas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            mtgContrapartidas._Grid.CurrentCell = mtgContrapartidas._Grid.CurrentRow.Cells["_Cuenta"];
        }

        private void mtgContrapartidas_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgContrapartidas._Grid.CurrentCell == null)
            {
                return;
            }

            // Only matters when secondary accounts are in use; without them this handler does
            // nothing.
            if (!_llSecundar)
            {
                return;
            }

            if (_eEstadoEdicion != EstadosEdicion.Todo)
            {
                if (mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Cuenta"].Index)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgContrapartidas._Grid.CurrentCell.Value)))
                    {
                        CambiarEstadoEdicion(EstadosEdicion.Todo);
                    }
                }
            }

            if (_eEstadoEdicion != EstadosEdicion.Todo)
            {
                return;
            }

            // Stops when the cell's value is the same object stored in its `Tag`.
            if (mtgContrapartidas._Grid.CurrentCell.Value == mtgContrapartidas._Grid.CurrentCell.Tag)
            {
                return;
            }

            Boolean lbAnalitico1 = mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan1"].Index;
            // The second plan column counts only when `DosPlanesAnaliticos` reports two plans.
            Boolean lbAnalitico2 = (DosPlanesAnaliticos() &&
                                    mtgContrapartidas._Grid.CurrentCell.ColumnIndex == mtgContrapartidas._Grid.Columns["_Plan2"].Index);

            // Only the account and analytic plan columns go further.
            if (mtgContrapartidas._Grid.CurrentCell.ColumnIndex != mtgContrapartidas._Grid.Columns["_Cuenta"].Index && !lbAnalitico1 && !lbAnalitico2)
            {
                return;
            }
            int lnRowIndex = mtgContrapartidas._Grid.CurrentCell.RowIndex;

            // The cell's row index is used directly as the index into `_ContrapartidasLineas`.
            AsientosFacturasGenerador.ContraPartidaLinea eContrapartidaLinea = _oAsiFactGen._ContrapartidasLineas[lnRowIndex];

            if (lbAnalitico1 || lbAnalitico2)
            {
                if (lbAnalitico1)
                {
                    mtgContrapartidas._Grid.CurrentCell.ToolTipText = eContrapartidaLinea._NombrePlan1;
                }
                else if (lbAnalitico2)
                {
                    mtgContrapartidas._Grid.CurrentCell.ToolTipText = eContrapartidaLinea._NombrePlan2;
                }
                // For an analytic cell, the tooltip shows the plan name and `_lProximaColumna` is
                // cleared. A filled value refreshes the analytic levels grid and moves focus to
                // the secondary grid. An empty value refreshes only the level description of the
                // line's `_AsientoLinea`.
                _lProximaColumna = false;
                if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgContrapartidas._Grid.CurrentCell.Value)))
                {
                    mtgContrapartidas._Grid.CurrentCell.Selected = false;
                    Refrescar_Grid_NivelesAnaliticos(true);
                    gridSecundariasAsientoGen.Focus();
                    return;
                }
                RefrescarDescripcionNivelAnalitico(eContrapartidaLinea._AsientoLinea);
            }
        }
    }
}
