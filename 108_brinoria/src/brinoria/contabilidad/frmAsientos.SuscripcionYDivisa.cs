/*
 * Partial piece of the journal-entry form that detaches its event handlers, reacts to line actions
 * and currency changes, and lays out the entry grid and its totals panel. Line actions arrive in
 * FrmAsientos___RefreshAccionAsiento, which refreshes grid images, totals and tax grids and then
 * hands any warning to the shared _lstMensajes queue, which EnviarMensajeAsiento empties only
 * while the form has focus. Currency events lead to ConfigurarColumnasDivisa, which picks the
 * amount mask and shows or hides the currency Debe/Haber columns based on _lAsientoMultidivisa.
 * Resizing moves the totals panel so its boxes stay under the Debe and Haber columns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System.Linq.Expressions;
using System.Windows;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        /// <summary>
        /// Detaches every handler this form attached to itself, its buttons and its child controls.
        /// The base call must come first, as the existing note explains. In C#, removing a handler
        /// that was never added does nothing, so the flag guards below only skip work.
        /// </summary>
        protected override void _CancelarSubscripcionEventos()
        {
            //NO llamamos en este orden porque _CancelarSubscripcionEventos de la base llama a _Ventana_CancelarSubscripcionEventos los ewControles y quitan el evento Before y nunca se quita el nuestro.

            base._CancelarSubscripcionEventos();
            this.FormClosing -= frmAsientos_FormClosing;
            this.Shown -= frmAsientos_Shown;
            this.KeyPress -= frmAsientos_KeyPress;
            SizeChanged -= frmAsientos_SizeChanged;
            btSalir.OnClickInvalidate -= BtSalir_OnClickInvalidate;
            ewbtVentas.Click -= Ventas_Click;
            ewbtCompras.Click -= Compras_Click;
            ewbtCobros.Click -= Cobros_Click;
            ewbtPagos.Click -= Pagos_Click;
            ewbtPredefinidos.Click -= Predefinidos_Click;
            ewbtBusquedaImportes.Click -= BusquedaImportes_Click;
            ewbtExtracto.Click -= Extracto_Click;
            ewbtReferenciaMod347i.Click -= ewbtReferenciaMod347i_Click;
            ewbtPrevisiones.Click -= OpcionesPrevisiones_Click;
            ewbtDuplicar.Click -= EwbtDuplicar_Click;
            ewbtOpciones.Click -= Opciones_Click;

            // These are the Before/After hooks of the description and plan browse/maintenance
            // buttons. They are removed here so that a closed form is not called back.
            txtAsientoPredefinido1._Codigo_Cambiado -= TxtAsientoPredefinido1__Codigo_Cambiado;
            _btManteDes_Asi._Click_Before -= ManteDes_Asi__Click_Before;
            _btBrowDes_Asi._Click_Before -= BrowDes_Asi__Click_Before;
            _btBrowDes_Asi._Click_After -= _btBrowDes_Asi__Click_After;
            _btBrowPlan._Click_Before -= _btBrowPlan__Click_Before;

            // This handler is removed only while _lPlanAnaliticoCompleto is true. The flag must
            // still hold the value it had when the handler was attached.
            if (_lPlanAnaliticoCompleto)
            {
                _btMantePlan._Click_Before -= _btMantePlan__Click_Before;
            }

            // Controls.Find with searchAllChildren=true looks through the grid's nested controls
            // and returns an array, empty when nothing matches. Only the first match is unhooked.
            Control[] btManteCol = mantegridLinies.Controls.Find("btManteCol", true);
            if (btManteCol != null && btManteCol.Count() > 0 && btManteCol[0] is btMante)
            {
                ((btMante)btManteCol[0])._Click_BeforeExtended -= BotonMante__Click_BeforeExtended;
            }

            // Two different handlers are attached to the same column browser event, so both must
            // be removed.
            Control[] btBrowserCol = mantegridLinies.Controls.Find("btBrowserCol", true);
            if (btBrowserCol != null && btBrowserCol.Count() > 0 && btBrowserCol[0] is btBrowser)
            {
                ((btBrowser)btBrowserCol[0])._Click_Before -= BotonBroserCol__Click_Before;
                ((btBrowser)btBrowserCol[0])._Click_Before -= FrmAsientos__Click_Before;
            }

            // Removing a newly built delegate still works, because delegate equality compares the
            // target object and the method.
            txtNumero._Nuevo_Doc_After -= new txtNumAsiento._Nuevo_Doc_After_Handler(RefrescarEstadoDocumento);
            this.txtReferenciaAsiento._Load_Asiento_After -= new txtReferenciaAsiento._Load_Asiento_After_Handler(txtReferenciaAsiento__Load_Asiento_After);
            // The currency control's events are detached only when _lDivisaConta is set, and
            // txtNumero's Validating only when producto is 0.
            if (_lDivisaConta)
            {
                divisaDocumentos._CambioMoneda -= new DivisaDocumentos._CambioMoneda_Handler(divisaDocumentos__CambioMoneda);
                divisaDocumentos._CambioCotizacion -= new DivisaDocumentos._CambioCotizacion_Handler(divisaDocumentos__CambioCotizacion);
            }

            mensajeAsiento.Click -= MensajeAsiento_Click;
            txtAsientoPredefinido1.Validating -= TxtAsientoPredefinido1_Validating;
            if (producto == 0)
            {
                txtNumero.Validating -= TxtNumero_Validating;
            }

        }
        /// <summary>
        /// Clicking the message strip cancels the message it is showing.
        /// </summary>
        private void MensajeAsiento_Click(object sender, EventArgs e)
        {
            mensajeAsiento._Cancel();
        }

        /// <summary>
        /// Runs the UI work for an action raised by an entry line, such as opening the VAT or
        /// withholding detail for toLineaOrigen or moving focus to a new line. lRefrescarGrid
        /// collects whether the lines grid must be repainted once at the end. Any action value
        /// without a case still queues and sends the warning. Nada returns before that step, so a
        /// warning sent with Nada is dropped.
        /// </summary>
        private void FrmAsientos___RefreshAccionAsiento(eAccionAsientos teAccion, IAsientosLinea toLineaOrigen, Mensaje toMensajeAviso)
        {
            if (teAccion == eAccionAsientos.Nada)
            { return; }

            bool lRefrescarGrid = false;
            switch (teAccion)
            {
                case eAccionAsientos.IvaRepercutido:
                    ShowIvaRepercutido(toLineaOrigen);
                    RefrescarImagenGrid("DocRelacionado");
                    lRefrescarGrid = true;
                    break;

                case eAccionAsientos.IvaSoportado:
                    ShowIvaSoportado(toLineaOrigen);
                    RefrescarImagenGrid("DocRelacionado");
                    lRefrescarGrid = true;

                    break;

                case eAccionAsientos.RetencionRepercutida:
                    ShowRetencionRepercutida(toLineaOrigen);
                    RefrescarImagenGrid("DocRelacionado");
                    lRefrescarGrid = true;

                    break;

                case eAccionAsientos.RetencionSoportada:
                    ShowRetencionSoportada(toLineaOrigen);
                    RefrescarImagenGrid("DocRelacionado");
                    lRefrescarGrid = true;

                    break;

                // AccionFocoLineaNueva refreshes the grid and totals on its own, so lRefrescarGrid
                // stays false in this case.
                case eAccionAsientos.FocoCuentaLineaNueva:
                    RefrescarImagenGrid("DocRelacionado");
                    AccionFocoLineaNueva();
                    break;

                case eAccionAsientos.ModificacionGastoIngreso:
                    gridIvaAsientos.Refresh();
                    break;

                case eAccionAsientos.ModificacionIvaRetencion:
                    RefrescarImagenGrid("DocRelacionado");
                    gridIvaAsientos.Refresh();
                    RefrescarTotales();
                    lRefrescarGrid = true;
                    break;
                // IvaNoSujeto shows the exempt detail but does not set lRefrescarGrid.
                // ModificacionIvaNoSujeto below recalculates totals and repaints.
                case eAccionAsientos.IvaNoSujeto:
                    ShowIvaExento(toLineaOrigen);
                    RefrescarImagenGrid("DocRelacionado");
                    break;
                case eAccionAsientos.ModificacionIvaNoSujeto:
                    RefrescarImagenGrid("DocRelacionado");
                    RefrescarTotales();
                    lRefrescarGrid = true;
                    break;

            }

            // Repainting is skipped when the grid has no current row, for example when the entry
            // has no lines yet.
            if (lRefrescarGrid && mantegridLinies._Grid != null && mantegridLinies._Grid.CurrentRow != null)
            {
                mantegridLinies._Grid.Refresh();
            }

            if (toMensajeAviso != null)
            {
                _lstMensajes.Add(toMensajeAviso);
            }
            EnviarMensajeAsiento();
        }

        /// <summary>
        /// Messages wait in _lstMensajes until the form contains focus. They are then shown in
        /// order and the list is cleared. Without focus they stay queued for the next call, so none
        /// are lost while another window is active.
        /// </summary>
        private void EnviarMensajeAsiento()
        {
            if (this.ContainsFocus)
            {
                foreach (Mensaje loMsg in _lstMensajes)
                {
                    mensajeAsiento._RefreshMensaje(loMsg);
                }
                _lstMensajes.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the image columns from the current row to the last row, then focuses the
        /// entry's last line and updates the totals. CurrentRow must not be null, or the Index read
        /// throws. Example: with 5 rows and the current row at index 3, only rows 3 and 4 are
        /// updated.
        /// </summary>
        private void AccionFocoLineaNueva()
        {
            //No queremos que al colocarnos en el nuevo registro se modifiquen las columnas de las anteriores, en ningún caso
            _lRefrescandoImagenes = true;

            int lnRowActual = mantegridLinies._Grid.CurrentRow.Index;
            foreach (DataGridViewRow Row in mantegridLinies._Grid.Rows)
            {
                if (Row.Index >= lnRowActual)
                {
                    _lPatronesAsientos = true;
                    ActualizarImagenesGrid(Row, true);
                }

            }

            _lRefrescandoImagenes = false;

            // Count - 1 is the index of the last line in _oAsiento._Lineas, which is the newly
            // added one.
            FocusGridLineas(_oAsiento._Lineas.Count - 1, false);
            mantegridLinies._Grid.Refresh();
            RefrescarTotales();

        }

        /// <summary>
        /// Adds or removes the operation-code handler according to tlSubscribe. Calls must
        /// alternate, because adding the handler twice would make it run twice on each code change.
        /// </summary>
        private void SubscripcionEventos(bool tlSubscribe)
        {
            if (tlSubscribe)
            {
                txtOperacion._Codigo_Cambiado += txtOperacion__Codigo_Cambiado;

            }
            else
            {
                txtOperacion._Codigo_Cambiado -= txtOperacion__Codigo_Cambiado;

            }

        }

        /// <summary>
        /// Pairs with CancelarSubscripcionEventosGridSecundarias. The secondary grid uses these two
        /// events to ask the form to focus entry lines and to redraw the analytic-plan image of the
        /// current line.
        /// </summary>
        private void SubscripcionEventosGridSecundarias()
        {
            gridSecundariasAsiento._FocusLineasAsiento += gridSecundariasAsiento__FocusLineasAsiento;
            gridSecundariasAsiento._RefreshImagenPlanAnaliticoLineaAsiento += new gridSecundariasAsiento._RefreshImagenPlanAnaliticoLineaAsientoHandler(GridSecundariasAsiento__RefreshImagenLineaAsiento);
        }

        private void CancelarSubscripcionEventosGridSecundarias()
        {
            gridSecundariasAsiento._FocusLineasAsiento -= gridSecundariasAsiento__FocusLineasAsiento;
            gridSecundariasAsiento._RefreshImagenPlanAnaliticoLineaAsiento -= GridSecundariasAsiento__RefreshImagenLineaAsiento;
        }

        private void GridSecundariasAsiento__RefreshImagenLineaAsiento()
        {
            ActualizarImagenPlanAnaliticoRowActual();
            if (mantegridLinies._Grid != null && mantegridLinies._Grid.CurrentRow != null)
            {
                mantegridLinies._Grid.Refresh();
            }
        }
        /// <summary>
        /// An exchange-rate change alters the converted amounts. Totals are recalculated and the
        /// grid is repainted. When secondaries are enabled and the current line is a secondary one,
        /// its secondary bindings are rebuilt and reloaded so they show the new values.
        /// </summary>
        private void divisaDocumentos__CambioCotizacion(object sender, brinoria.objetos.UserControls.DivisaEventArgs e)
        {
            RefrescarTotales();
            if (mantegridLinies._Grid != null)
            {
                mantegridLinies._Grid.Refresh();
            }

            if (_lSecundar)
            {
                IAsientosLinea loLinea = this.ObtenerIAsientosLinea(false);
                if (loLinea != null && loLinea._Secundaria)
                {
                    BindingSecundarias();
                    gridSecundariasAsiento._RefrescarSecundarias();
                }
            }


        }
        private void divisaDocumentos__CambioMoneda(object sender, brinoria.objetos.UserControls.DivisaEventArgs e)
        {
            ConfigurarColumnasDivisa();
        }

        /// <summary>
        /// Sets the mask and headers of the currency columns. The mask comes from the current
        /// line's currency when lines may use different currencies (_ConDistintaDivisa) and a line
        /// is selected. Otherwise it comes from the entry's currency. It falls back to the base
        /// _oMascaraImport when no currency code is set. A currency mask is read from that
        /// currency's TOTAL field.
        /// </summary>
        private void ConfigurarColumnasDivisa()
        {
            string lcDevisa;
            string lcDiv;
            if (_lAsientoMultidivisa)
            {
                bool divisa = ((Asientos)_oAsiento)._ConDistintaDivisa;
                bool lMostrarDivisa = true;
                if (divisa)
                {
                    AsientosLinea loLinea = (AsientosLinea)ObtenerIAsientosLinea(false);
                    if (loLinea != null)
                    {
                        if (loLinea._oDivisa != null && !string.IsNullOrWhiteSpace(loLinea._oDivisa._Codigo))
                        {
                            _oMascaraImportDivisa._Mascara_VFP = Convert.ToString(loLinea._oDivisa._Campo("TOTAL"));
                        }
                        else
                        {
                            _oMascaraImportDivisa._Mascara_VFP = _oMascaraImport._Mascara_VFP;
                        }
                        // Once the line's currency has supplied the mask, the entry-level choice
                        // below is skipped.
                        lMostrarDivisa = false;
                    }
                }
                if (lMostrarDivisa)
                {
                    if (_oAsiento._oDivisa != null && !string.IsNullOrWhiteSpace(_oAsiento._oDivisa._Codigo))
                    {
                        _oMascaraImportDivisa._Mascara_VFP = Convert.ToString(_oAsiento._oDivisa._Campo("TOTAL"));
                    }
                    else
                    {
                        _oMascaraImportDivisa._Mascara_VFP = _oMascaraImport._Mascara_VFP;
                    }
                }
                lcDevisa = _oAsiento != null && EW_GLOBAL._Moneda != null ? EW_GLOBAL._Moneda._ObtenerSimboloDivisa() : "";
                // Wraps the local currency symbol in parentheses. With an empty symbol the header
                // becomes "Debe " with a trailing space.
                lcDevisa = lcDevisa != "" ? "(" + lcDevisa + ")" : lcDevisa;
                if (mantegridLinies._Grid.Columns.Contains("Debe")) { mantegridLinies._Grid.Columns["Debe"].HeaderText = "Debe " + lcDevisa; }
                if (mantegridLinies._Grid.Columns.Contains("Haber")) { mantegridLinies._Grid.Columns["Haber"].HeaderText = "Haber " + lcDevisa; }

                // With mixed currencies per line no single symbol applies, so the header shows the
                // generic text. Example: with mixed currencies the header reads "Debe (divisa)";
                // with a single currency it shows that currency's symbol.
                lcDiv = _oAsiento != null && _oAsiento._oDivisa != null && !divisa ? _oAsiento._oDivisa._ObtenerSimboloDivisa() : "divisa";
                lcDiv = "(" + lcDiv + ")";
                if (mantegridLinies._Grid.Columns.Contains("DebeDiv"))
                {
                    mantegridLinies._Grid.Columns["DebeDiv"].HeaderText = "Debe " + lcDiv;
                    mantegridLinies._Grid.Columns["DebeDiv"].Visible = true;
                    // The currency columns are placed at display positions 5 and 6. Their numeric
                    // format comes from _oMascaraImportDivisa as chosen above.
                    mantegridLinies._Grid.Columns["DebeDiv"].DisplayIndex = 5;
                    this.NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["DebeDiv"], _oMascaraImportDivisa);

                }
                if (mantegridLinies._Grid.Columns.Contains("HaberDiv"))
                {
                    mantegridLinies._Grid.Columns["HaberDiv"].HeaderText = "Haber " + lcDiv;
                    mantegridLinies._Grid.Columns["HaberDiv"].Visible = true;
                    mantegridLinies._Grid.Columns["HaberDiv"].DisplayIndex = 6;
                    this.NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["HaberDiv"], _oMascaraImportDivisa);
                }

                // The ewchkCuadrar checkbox is shown only for multi-currency entries, with a
                // tooltip that names the local currency.
                ewchkCuadrar.Visible = true;
                ToolTip toolTip1 = new ToolTip();
                toolTip1.AutoPopDelay = 5000;
                toolTip1.InitialDelay = 1000;
                toolTip1.ReshowDelay = 500;
                toolTip1.ShowAlways = true;
                string lcMensaje = "Mantener conversión automática entre el importe del Debe-Haber en divisa y Debe-Haber en " + EW_GLOBAL._Moneda._Nombre;
                toolTip1.SetToolTip(this.ewchkCuadrar, lcMensaje);
            }
            else
            {
                // For a single-currency entry the currency columns and the checkbox are hidden and
                // the plain headers are restored.
                if (mantegridLinies._Grid.Columns.Contains("Debe")) { mantegridLinies._Grid.Columns["Debe"].HeaderText = "Debe"; }
                if (mantegridLinies._Grid.Columns.Contains("Haber")) { mantegridLinies._Grid.Columns["Haber"].HeaderText = "Haber"; }
                if (mantegridLinies._Grid.Columns.Contains("DebeDiv")) { mantegridLinies._Grid.Columns["DebeDiv"].Visible = false; }
                if (mantegridLinies._Grid.Columns.Contains("HaberDiv")) { mantegridLinies._Grid.Columns["HaberDiv"].Visible = false; }
                ewchkCuadrar.Visible = false;
            }

            ewlabelImporteDivisa.Visible = _lAsientoMultidivisa;
            if (_lAsientoMultidivisa)
            {
                ewlabelImporteDivisa.Text = "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
            }
        }
        /// <summary>
        /// Copies the mask's .NET format, decimal places and min/max range onto a numeric up-down
        /// column, so edits are limited to that range and precision. The spin step is fixed at 1.
        /// </summary>
        private void NumeriUpDownColProperties(DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1M;
            toCol.ThousandsSeparator = false;

        }
        /// <summary>
        /// Runs before the analytic-plan browser opens. With no current cell it returns early
        /// without setting up the browser. tlOk is not changed in either path.
        /// </summary>
        private void _btBrowPlan__Click_Before(ref bool tlOk)
        {
            if (mantegridLinies._Grid.CurrentCell == null)
            {
                return;
            }

            int lnRow = mantegridLinies._Grid.CurrentCell.RowIndex;
            DataGridViewRow linea = mantegridLinies._Grid.Rows[lnRow];

            BrowserCuentaPlanesAnaliticos(_btBrowPlan);
            // Clearing _lProximaColumna keeps the cursor on the current column after browsing.
            _lProximaColumna = false;
        }
        /// <summary>
        /// Fills the browser with the analytic plans of the current line's account. In full
        /// analytic-plan mode it passes the company code and sets the full-mode title; otherwise it
        /// lists the account's own plans. The Cuenta object is disposed once the table is built.
        /// Nothing happens when no line is current.
        /// </summary>
        private void BrowserCuentaPlanesAnaliticos(btBrowser tobtBrowser)
        {
            IAsientosLinea loLineaCurrent = this.ObtenerIAsientosLinea(false);
            if (loLineaCurrent != null)
            {
                using (Cuenta loCuenta = new Cuenta(loLineaCurrent._Cuenta))
                {
                    if (_lPlanAnaliticoCompleto)
                    {
                        TituloPlanAnaliticoCompleto(tobtBrowser);
                        tobtBrowser._DatatablePersonalizado = loCuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    }
                    else
                    {
                        tobtBrowser._Titulo = "Listado de planes analíticos de la cuenta contable " + loLineaCurrent._Cuenta;
                        tobtBrowser._DatatablePersonalizado = loCuenta._DtPlanes();
                    }
                    tobtBrowser._CondicionAutomaticaActiva = false;
                }
            }
        }

        /// <summary>
        /// The forecasts button shows only when the form is at least 1100 pixels wide, for example
        /// hidden at 1000 and shown at 1100. Visible is set only when the value changes.
        /// </summary>
        private void VisibilidadBotonPrevisiones()
        {
            bool lbVisibilidad = this.Width >= 1100;
            if (ewbtPrevisiones.Visible != lbVisibilidad)
            {
                ewbtPrevisiones.Visible = lbVisibilidad;
            }
        }


        private void frmAsientos_SizeChanged(object sender, EventArgs e)
        {
            VisibilidadBotonPrevisiones();
            ConfigurarTotales();
        }

        /// <summary>
        /// Keeps the totals panel just below the grid, overlapping by one pixel. Its left edge
        /// follows the end of the cuenta and definicion columns, and the total boxes are 2 pixels
        /// narrower than the debe and haber columns.
        /// </summary>
        private void ConfigurarTotales()
        {
            ewpanelTotales.Location = new System.Drawing.Point(ewpanelTotales.Location.X, mantegridLinies.Location.Y + mantegridLinies.Size.Height - 1);
            // With no columns yet, only the vertical position is updated, because the named column
            // lookups below would fail.
            if (mantegridLinies._Grid.Columns.Count == 0)
            {
                return;
            }

            int lnLeftSum = mantegridLinies._Grid.Left + mantegridLinies._Grid.Columns["cuenta"].Width + mantegridLinies._Grid.Columns["definicion"].Width;
            int lnWidthDebe = mantegridLinies._Grid.Columns["debe"].Width - 2;
            int lnWidthHaber = mantegridLinies._Grid.Columns["haber"].Width - 2;
            if (lnLeftSum != ewpanelTotales.Left || lnWidthDebe != ewtextboxTotalDebe.Width || lnWidthHaber != ewtextboxTotalHaber.Width)
            {
                // The panel shrinks by the total change in box widths. Example: boxes at 90 and 90
                // with columns at 100 and 100 give new widths of 98 and 98, so lnDif = -16 and the
                // panel grows by 16.
                int lnDif = ewtextboxTotalDebe.Width - lnWidthDebe + (ewtextboxTotalHaber.Width - lnWidthHaber);
                ewtextboxTotalDebe.Width = lnWidthDebe;
                ewtextboxTotalHaber.Width = lnWidthHaber;
                ewpanelTotales.Width = ewpanelTotales.Width - lnDif;
                ewpanelTotales.Left = lnLeftSum;
            }
        }
        /// <summary>
        /// Ctrl+O (KeyChar 15) opens the options and Ctrl+L (KeyChar 12) opens the forecast
        /// options. The Control check stops a bare control character from triggering them.
        /// </summary>
        private void frmAsientos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)15 && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                PresentarOpciones(false);
            }
            if (e.KeyChar == (char)12 && (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                PresentarOpcionesPrevisiones(false);
            }
        }
    }
}
