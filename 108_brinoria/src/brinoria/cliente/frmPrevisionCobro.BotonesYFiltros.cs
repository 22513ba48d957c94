/*
 * Drives a form that searches and lists customer collection forecasts (previsiones de cobro),
 * validates its range filters, opens the forecast or invoice under the cursor and builds an
 * exchange-difference journal entry. Recargar_Previsiones is the central path: it reads every
 * filter control, fills dtPrev from ListadosBusquedaPrevisiones, rebinds ewgridDetalle and
 * refreshes the totals. Several handlers share form state with it. BtVerPrevision and BtVerFactura
 * back up the column filters, the sort order and the current cell (lnColInd, lnRowInd), and a
 * reload puts them back unless lRecargarFiltrosColumnas is set. BtRefrescar sets that flag only
 * around its own reload, so an explicit refresh starts from a clean grid. Consolidated companies
 * (_lEmpresaNormal false) are blocked from generating, viewing forecasts and viewing invoices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.contabilidad;

namespace brinoria.cliente
{
    public partial class frmPrevisionCobro : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// In the BusquedaNormal, Remesas, Pagares and Asientos modes, accepting only stores the
        /// checked forecasts in lstSeleccionadas. Any other mode may instead hand off to the
        /// collection process, and then it returns without storing a selection.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            switch (_TipoFormBusqueda)
            {
                case brinoria.docscompra.TipoBusquedaPrevisiones.BusquedaNormal:
                case brinoria.docscompra.TipoBusquedaPrevisiones.Remesas:
                case brinoria.docscompra.TipoBusquedaPrevisiones.Pagares:
                case brinoria.docscompra.TipoBusquedaPrevisiones.Asientos:

                    break;
                default:
                    // Only the enum's default (zero) value gets past this check. Any other
                    // unlisted mode does nothing.
                    if (_TipoFormBusqueda != default(brinoria.docscompra.TipoBusquedaPrevisiones))
                        return;

                    if (_lEmpresaNormal == false)
                    {
                        _MessageBox("En una empresa consolidada no se puede realizar ninguna generación." + System.Environment.NewLine + System.Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }
                    // Collection generation is delegated here. The early return skips filling
                    // lstSeleccionadas.
                    FrmPrevisionCobro_CobrarPrevisiones_Click(sender, e);
                    return;
            }

            // Reached only from the four listed search modes.
            lstSeleccionadas = ObtenerPrevisionesSeleccionadas();
        }

        /// <summary>
        /// Builds one journal entry with a pair of lines per forecast. The pair books the gap
        /// between the forecast's amount in company currency and its currency amount valued at
        /// tdCambio. One line of each pair goes to the bank account tcBanco and the other to an
        /// exchange-difference account. The difference accounts are picked in this order: those of
        /// the Divisa object, then the Moneda row for tcDivisa, then the common CODCOM table.
        /// </summary>
        private brinoria.contabilidad.Asientos AsientoDifCambio(string tcDivisa, List<PrevisionCobro> toList
                                                             , decimal tdCambio, string tcBanco)
        {
            int lnLinea = 1;
            string lcCodigo, lcCtaDifPos = string.Empty, lcCtaDifNeg = string.Empty;
            decimal ldDiferenciaCambio, ldAuxPago2;
            string lcCuentaBalance;

            var loDiv = new Divisa(tcDivisa);

            // Variables para diferencias positiva y negativa. Intentamos primero la divisa y luego en los comunes
            DataTable ldtMoneda = new DataTable();
            // A null currency is queried as an empty code, and single quotes are doubled inside
            // the literal. If no Moneda row exists, both fallback accounts stay empty and only the
            // Divisa object can supply them.
            DB.SQLExec(String.Format("SELECT codigo, dif_pos, dif_neg FROM {0} WHERE codigo = '{1}' ", DB.SQLDatabase("Gestion", "Moneda"), (tcDivisa ?? "").Replace("'", "''")), ref ldtMoneda);

            if (ldtMoneda.Rows.Count > 0)
            {
                // Si existen diferencias en la divisa coge esas, sino coge las comunes
                lcCtaDifPos = Convert.ToString(ldtMoneda.Rows[0]["dif_pos"]).Trim();
                lcCtaDifNeg = Convert.ToString(ldtMoneda.Rows[0]["dif_neg"]).Trim();

                // Comprobamos si hay datos en la negativa o positiva de la divisa
                if (string.IsNullOrEmpty(lcCtaDifPos) || string.IsNullOrEmpty(lcCtaDifNeg))
                {
                    // The same DataTable is refilled with the commons table, so the reads below
                    // use its first row and its difnegcam/difposcam columns. A value already found
                    // in Moneda is kept.
                    DB.SQLExec(String.Format("SELECT * FROM {0}", DB.SQLDatabase("COMUNES", "CODCOM")), ref ldtMoneda);
                }

                // en caso de que la negativa no tenga datos mira en los comunes
                if (string.IsNullOrEmpty(lcCtaDifNeg)) lcCtaDifNeg = (ldtMoneda.Rows.Count > 0) ? Convert.ToString(ldtMoneda.Rows[0]["difnegcam"]) : "";
                // en caso de que la positiva no tenga datos miramos en los comunes                  
                if (string.IsNullOrEmpty(lcCtaDifPos)) lcCtaDifPos = (ldtMoneda.Rows.Count > 0) ? Convert.ToString(ldtMoneda.Rows[0]["difposcam"]) : "";

            }


            var loAsientos = new Asientos();
            loAsientos._Divisa = tcDivisa;

            // This second assignment wins, so the entry is recorded in the company currency,
            // matching the amounts computed below.
            loAsientos._Divisa = _MonedaEmpresa;
            foreach (PrevisionCobro liw in toList)
            {
                var loAsientosLineaD = new AsientosLinea(loAsientos, null);
                var loAsientosLineaH = new AsientosLinea(loAsientos, null);

                // This changes the caller's objects: a foreign-currency forecast gets _Entrega
                // recomputed as its currency amount times its own rate.
                if (liw._Divisa != _MonedaEmpresa)
                    liw._Entrega = liw._EntregaDiv * liw._Cambio;

                var facEntr = liw._Entrega;
                ldAuxPago2 = liw._EntregaDiv * tdCambio;
                // Example: _EntregaDiv 100 and _Cambio 1.10 give _Entrega 110. At tdCambio 1.05
                // the new value is 105, so the difference is +5.
                ldDiferenciaCambio = facEntr - ldAuxPago2;

                // With a positive difference (the +5 above), the bank line is credited 5 and the
                // negative-difference account is debited 5. A zero or negative difference takes
                // the else branch. There the sign is flipped, the bank is debited and the
                // positive-difference account is credited, so a zero gap still yields a pair of
                // zero lines.
                if (ldDiferenciaCambio > 0)
                {
                    // The currency's own account takes precedence. The Moneda/commons value is
                    // used only when the currency's own account is blank.
                    lcCuentaBalance = (string.IsNullOrEmpty(loDiv._DiferenciaNegativa.Trim())) ? lcCtaDifNeg : loDiv._DiferenciaNegativa;
                    loAsientosLineaD._HaberDiv = ldDiferenciaCambio;
                    loAsientosLineaH._DebeDiv = ldDiferenciaCambio;
                }
                else
                {
                    lcCuentaBalance = (string.IsNullOrEmpty(loDiv._DiferenciaPositiva.Trim())) ? lcCtaDifPos : loDiv._DiferenciaPositiva;
                    ldDiferenciaCambio *= -1;
                    loAsientosLineaD._DebeDiv = ldDiferenciaCambio;
                    loAsientosLineaH._HaberDiv = ldDiferenciaCambio;
                }


                // Rate 1 on both lines because the amounts are already in company currency.
                loAsientosLineaD._Cambio = 1;
                loAsientosLineaD._Cuenta = tcBanco;
                loAsientosLineaD._Definicion = string.Format("DIFERENCIA DE CAMBIO FRA. {0}", liw._Factura.Trim());
                // The post-increment gives the bank line odd numbers (1, 3, …) and the balancing
                // line the following even numbers (2, 4, …).
                loAsientosLineaD._Linea = lnLinea++;

                loAsientosLineaH._Cambio = 1;
                loAsientosLineaH._Cuenta = lcCuentaBalance;
                loAsientosLineaH._Definicion = string.Format("DIFERENCIA DE CAMBIO FRA. {0}", liw._Factura.Trim());
                loAsientosLineaH._Linea = lnLinea++;

                // The balancing line is added before the bank line even though it carries the
                // higher line number.
                loAsientos._AddLinea(loAsientosLineaH);
                loAsientos._AddLinea(loAsientosLineaD);
            }

            return loAsientos;
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the forecast under the cursor and then re-marks the forecasts that were checked
        /// before it opened. The checks are captured first because opening the forecast can lead to
        /// a reload that clears them. Filters, order and cell position are backed up so
        /// Recargar_Previsiones can restore them.
        /// </summary>
        private void BtVerPrevision_Click(object sender, EventArgs e)
        {
            if (_lEmpresaNormal == false)
            {
                _MessageBox("En una empresa consolidada no se pueden consultar previsiones de cobro." + System.Environment.NewLine + System.Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (dtPrev.Rows.Count > 0)
            {
                // ANTERIORMENTE AL RECALCULAR Y DAR A VER PREVISION SE PIERDEN LOS SELECCIONADOS
                List<PrevisionCobro> lstPrevisionesSeleccionadasAnteriores = ObtenerPrevisionesSeleccionadas();

                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

                if (ewgridDetalle.CurrentCell != null)
                {
                    // These indexes are what Recargar_Previsiones uses to reposition the cursor
                    // after a reload that keeps filters.
                    lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
                    lnRowInd = ewgridDetalle.CurrentCell.RowIndex;
                }

                var loRow = ewgridDetalle.CurrentRow;
                if (loRow != null)
                {
                    // A row with a blank factura cell is treated as no forecast at all.
                    if (!string.IsNullOrWhiteSpace(loRow.Cells["factura"].Value.ToString()))
                    {
                        var call = new PrevisionCobro();

                        call._Empresa = loRow.Cells["empresa"].Value.ToString();
                        call._Ejercicio = Convert.ToInt32(loRow.Cells["periodo"].Value.ToString());
                        // The invoice number is trimmed and right-aligned to 10 characters, e.g.
                        // "123" becomes seven spaces plus "123". The same form is used in the key
                        // below and in the later row lookup.
                        call._Factura = Convert.ToString(loRow.Cells["factura"].Value.ToString()).Trim().PadLeft(10);
                        call._Orden = Convert.ToInt16(loRow.Cells["orden"].Value.ToString());
                        call._Impagado = Convert.ToInt16(loRow.Cells["impagado"].Value);
                        call._Pendiente = Convert.ToInt16(loRow.Cells["pendiente"].Value.ToString());
                        // The key joins empresa|periodo|factura|orden|impagado|pendiente, with
                        // each numeric part written without padding.
                        call._Codigo =
                            Convert.ToString(loRow.Cells["empresa"].Value.ToString()) + "|" +
                            Convert.ToInt16(loRow.Cells["periodo"].Value.ToString()).ToString() + "|" +
                            Convert.ToString(loRow.Cells["factura"].Value.ToString()).Trim().PadLeft(10) + "|" +
                            Convert.ToInt16(loRow.Cells["orden"].Value.ToString()).ToString() + "|" +
                            Convert.ToInt16(loRow.Cells["impagado"].Value).ToString() + "|" +
                            Convert.ToInt16(loRow.Cells["pendiente"].Value.ToString()).ToString();

                        call._ForzarShowDialog = true;

                        // Set before the forecast is shown, so the flag is already on while it is
                        // open and after it closes.
                        _lForzarRecarga = true;

                        call._Show();


                        // RECUPERO LOS SELECCIONADOS
                        if (lstPrevisionesSeleccionadasAnteriores != null && lstPrevisionesSeleccionadasAnteriores.Count > 0)
                        {
                            foreach (PrevisionCobro dr in lstPrevisionesSeleccionadasAnteriores)
                            {
                                // Each earlier selection is looked up by its full six-part key in
                                // the current dtPrev. Only the first matching row gets its sel
                                // column set, and selections with no match are dropped.
                                DataRow[] res = dtPrev.Select($"empresa = '{dr._Empresa}' " +
                                                    $" AND periodo = {dr._Ejercicio}" +
                                                    $" AND factura = '{dr._Factura}'" +
                                                    $" AND orden = {dr._Orden} " +
                                                    $" AND impagado = {dr._Impagado}" +
                                                    $" AND pendiente = {dr._Pendiente}");

                                if (res.Length > 0)
                                {
                                    res[0]["sel"] = true;
                                }
                            }

                            // The table is rebound only when there were earlier selections, so the
                            // grid shows the restored checks.
                            ewgridDetalle.DataSource = dtPrev;
                        }
                    }
                    else
                    {
                        _MessageBox("No está situado sobre ningún registro de previsión de cobro."
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de previsión de cobro."
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the invoice behind the forecast under the cursor. A PrevisionCobro is loaded from
        /// the row's six key values, and the invoice is shown only if that load produced both an
        /// invoice number and a customer. Otherwise the same "no record" warning as for an empty
        /// row is shown.
        /// </summary>
        private void BtVerFactura_Click(object sender, EventArgs e)
        {
            if (_lEmpresaNormal == false)
            {
                _MessageBox("En una empresa consolidada no se pueden consultar facturas de compras." + System.Environment.NewLine + System.Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (dtPrev.Rows.Count > 0)
            {
                ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
                ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

                var loRow = ewgridDetalle.CurrentRow;
                if (loRow != null)
                {
                    // Convert.ToString/ToInt32 turn a null cell into "" or 0 rather than throwing,
                    // so a missing value ends in the warning below.
                    string lcEmpresa = Convert.ToString(loRow.Cells["empresa"].Value);
                    int lnEjercicio = Convert.ToInt32(loRow.Cells["periodo"].Value);
                    string lcFactura = Convert.ToString(loRow.Cells["factura"].Value);
                    int lnOrden = Convert.ToInt32(loRow.Cells["orden"].Value);
                    int lnImpagado = Convert.ToInt32(loRow.Cells["impagado"].Value);
                    int lnPendiente = Convert.ToInt32(loRow.Cells["pendiente"].Value);

                    PrevisionCobro loPrevision = new PrevisionCobro(lcEmpresa, lnEjercicio, lcFactura, lnOrden, lnImpagado, lnPendiente);

                    if (loPrevision != null && !string.IsNullOrWhiteSpace(loPrevision._Factura) && !string.IsNullOrWhiteSpace(loPrevision._Cliente))
                    {
                        loPrevision._Show_Factura();
                    }
                    else
                    {
                        _MessageBox("No está situado sobre ningún registro de previsión de cobro."
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de previsión de cobro."
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void EwgridDetalle_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs before the currency combo accepts a new code. In Remesas and Pagares modes, any
        /// code other than the company currency is rejected by setting tlOk to false, and an
        /// explanation specific to the mode is shown. Other modes accept every value.
        /// </summary>
        private void CmbDivisa1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (_TipoFormBusqueda == brinoria.docscompra.TipoBusquedaPrevisiones.Remesas
                || _TipoFormBusqueda == brinoria.docscompra.TipoBusquedaPrevisiones.Pagares)
            {
                if (tcValorCandidato != EW_GLOBAL._Empresa._Moneda)
                {
                    tlOk = false;

                    string mensaje = string.Empty;
                    switch (_TipoFormBusqueda)
                    {
                        case brinoria.docscompra.TipoBusquedaPrevisiones.Remesas:
                            {
                                mensaje = "No se puede añadir previsiones de divisa diferente a Euro a la remesa." + System.Environment.NewLine + System.Environment.NewLine
                                        + "Si quiere cobrar varias previsiones en divisa puede hacerlo desde la opción 'Búsqueda de previsiones de cobro' en el menú 'Cobros', seleccionando las previsiones y usando la opción 'Generar cobro’.";
                                break;
                            }
                        case brinoria.docscompra.TipoBusquedaPrevisiones.Pagares:
                            {
                                mensaje = "No se puede añadir previsiones de divisa diferente a Euro al pagaré." + System.Environment.NewLine + System.Environment.NewLine
                                        + "Si quiere cobrar varias previsiones en divisa puede hacerlo desde la opción 'Búsqueda de previsiones de cobro' en el menú 'Cobros' seleccionando las previsiones y usando la opción 'Generar cobro'.";
                                break;
                            }
                    }

                    FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// One-shot start-up step: the timer disables itself first, so each enable runs this body
        /// only once. It pre-fills the customer filter from _Cliente, and the end customer too in
        /// Asientos mode. When _Factura is also given, it moves the cursor to that invoice's row.
        /// </summary>
        void Timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (!string.IsNullOrWhiteSpace(_Cliente))
            {
                this.txtCliente._Codigo = _Cliente;
                if (_TipoFormBusqueda == docscompra.TipoBusquedaPrevisiones.Asientos)
                {
                    this.txtClienteFin._Codigo = _Cliente;
                }

                if (!string.IsNullOrWhiteSpace(_Factura))
                {
                    int rowIndex = -1;
                    try
                    {
                        // The match is an exact text comparison against the cell, so _Factura must
                        // have the grid's padding. First() throws when no row matches, and the
                        // catch turns that into -1.
                        rowIndex = ewgridDetalle.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["factura"].Value.ToString().Equals(_Factura)).First().Index;
                    }
                    catch
                    {
                        rowIndex = -1;
                    }

                    if (rowIndex != -1)
                    {
                        ewgridDetalle.CurrentCell = ewgridDetalle.Rows[rowIndex].Cells["factura"];
                        ewgridDetalle.Rows[rowIndex].Selected = true;
                        ewgridDetalle.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the grid from the filter controls. Saved column filters, sort order and cursor
        /// cell are put back unless lRecargarFiltrosColumnas is true, which BtRefrescar sets only
        /// for the duration of its call. Totals, amount formatting and the view buttons are
        /// refreshed from the new dtPrev.
        /// </summary>
        private void Recargar_Previsiones()
        {
            #region Filtros
            string begClien = txtCliente._Codigo;
            string endClien = txtClienteFin._Codigo;

            string begBanco = txtBancoIni._Codigo;
            string endBanco = txtBancoFin._Codigo;

            string lcBegBancoPrev = txtBancoPrevIni._Codigo;
            string lcEndBancoPrev = txtBancoPrevFin._Codigo;

            DateTime? begEmis = txtEmisionIni.Value;
            DateTime? endEmis = txtEmisionFin.Value;

            DateTime? begVenc = txtVencimIni.Value;
            DateTime? endVenc = txtVencimFin.Value;

            string lcBegCodFra = txtNumFraMultiDocIni._Factura;
            string lcEndCodFra = txtNumFraMultiDocFin._Factura;

            decimal ldBegImporte = txtImporteIni.Value;
            decimal ldEndImporte = txtImporteFin.Value;


            TipoEsquemaRemesaSepa loTipoSEPA = ewComboEsquemaSEPA._TipoSEPA;
            // El SEPA de las previsiones de cobro esta anulado
            TipoEsquemaRemesaSepaPagos loTipoSepaPago = TipoEsquemaRemesaSepaPagos.Todos;

            string lcDivisa = cmbDivisa1._Codigo;

            eEstadoPrevisiones loEstadoPrevision = ewComboEstadoPrevisionesCobro._EstadoPrevisiones;
            #endregion

            string lcFraExpedicion = txtFraExpedicion.Text;

            // "C" and _Recc are passed along with the filters; the listing class builds the query
            // and the table.
            ListadosBusquedaPrevisiones loEW = new ListadosBusquedaPrevisiones(new ListadosBusquedaPrevisionesParam(begClien, endClien, begBanco, endBanco, lcBegBancoPrev, lcEndBancoPrev,
                                                                                                                    begEmis, endEmis, begVenc, endVenc,
                                                                                                                    lcBegCodFra, lcEndCodFra, ldBegImporte, ldEndImporte, loTipoSEPA,
                                                                                                                    loTipoSepaPago, lcDivisa, loEstadoPrevision, "C", _Recc, lcFraExpedicion
                                                                                                                    ));

            dtPrev = loEW._DataTable();

            // DESELECCIONO SI TENGO ALGUN SELECCIONADO
            if (_lSelTodas)
                this.ewgridDetalle._ToggleSeleccionChecks(0);


            // The grid is unbound while ConfigurarGrid runs and bound again to dtPrev afterwards.
            ewgridDetalle.DataSource = null;

            ConfigurarGrid(begClien, endClien);

            this.ewgridDetalle.DataSource = dtPrev;

            if (lRecargarFiltrosColumnas == false)
            {
                this.ewgridDetalle._PanelFiltrosColumnas._RestoreFiltros();
                this.ewgridDetalle._PanelFiltrosColumnas._RestoreOrder();
            }

            // Cargar totales
            if (dtPrev.Rows.Count > 0)
            {
                // The amount mask comes from the currency of the first row's grantotal field. With
                // no rows the previous mask is kept.
                loMascaraImport = new ewMascara(Convert.ToString((new Divisa(Convert.ToString(dtPrev.Rows[0]["divisa"])))._Campo("grantotal")));
            }

            this._Divisa = cmbDivisa1._Codigo;
            // In company currency the total sums the importe column; in any other currency it sums
            // divisa_importe.
            if (cmbDivisa1._Codigo == _MonedaEmpresa)
            {
                ewTxtImporte.Text = dtPrev.AsEnumerable().Sum(p => p.Field<decimal>("importe")).ToString(loMascaraImport._Mascara_Net);
            }
            else
            {
                ewTxtImporte.Text = dtPrev.AsEnumerable().Sum(p => p.Field<decimal>("divisa_importe")).ToString(loMascaraImport._Mascara_Net);
            }

            // The delivered amount and receipt count start at zero after every reload, because all
            // checks are clear.
            ewTxtEntrega.Text = new decimal(0).ToString(loMascaraImport._Mascara_Net);
            ewTxtRecibos.Text = 0.ToString(loMascaraNumRecibos._Mascara_Net);

            // The view buttons work only with at least one row.
            btVerFactura.Enabled = (dtPrev.Rows.Count > 0);
            btVerPrevision.Enabled = (dtPrev.Rows.Count > 0);


            // Formato de número para las columnas de importe
            ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["importe divisa"]).DefaultCellStyle.Format
                = ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["entrega divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;

            ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["importe divisa"]).DecimalPlaces
                = ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["entrega divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;

            cmbDivisa1._Mostrar_Mante = false;


            // The try silently ignores a remembered cell that is out of range for the new data,
            // for example after the row count shrinks.
            if (!lRecargarFiltrosColumnas)
            {
                if (lnColInd >= 0 && lnRowInd >= 0)
                {
                    try
                    {
                        this.ewgridDetalle.CurrentCell = this.ewgridDetalle[lnColInd, lnRowInd];
                    }
                    catch (Exception)
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Warns when the end customer is empty or sorts before the start customer. The outer test
        /// lets through the case where both are filled or the end is empty. An empty end therefore
        /// always warns, even with an empty start. With "B" to "A" it warns; with "A" to "B" it
        /// does not.
        /// </summary>
        private void TxtClienteFin_Codigo_Cambiado()
        {
            if ((!string.IsNullOrWhiteSpace(txtCliente._Codigo.Trim()) && !string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim())) || string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()))
            {
                if (string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()) || string.Compare(txtClienteFin._Codigo.Trim(), txtCliente._Codigo.Trim()) < 0)
                {
                    string message = "El cliente inicial no puede ser mayor al cliente final";
                    _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// A non-empty start bank is copied into the end bank, so a single bank becomes a one-value
        /// range.
        /// </summary>
        private void TxtBancoIni_Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtBancoIni._Codigo))
            {
                txtBancoFin._Codigo = txtBancoIni._Codigo;
            }

            if (!string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()) && !string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim()) && string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()))
            {
                string message = "El banco inicial no puede ser mayor al banco final";
                _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
            }
        }

        /// <summary>
        /// Checked only when a start bank exists. An empty end, or one that string.Compare sorts
        /// before the start (for example start "200", end "100"), gives the warning.
        /// </summary>
        private void TxtBancoFin_Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim()))
            {
                if (string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()) || string.Compare(txtBancoFin._Codigo.Trim(), txtBancoIni._Codigo.Trim()) < 0)
                {
                    string message = "El banco inicial no puede ser mayor al banco final";
                    _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// A non-empty start for the planned bank range is copied into its end, just as for the
        /// bank range.
        /// </summary>
        private void TxtBancoPrevIni_Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtBancoPrevIni._Codigo))
            {
                txtBancoPrevFin._Codigo = txtBancoPrevIni._Codigo;
            }

            if (!string.IsNullOrWhiteSpace(txtBancoPrevFin._Codigo.Trim()) && !string.IsNullOrWhiteSpace(txtBancoPrevIni._Codigo.Trim()) && string.IsNullOrWhiteSpace(txtBancoPrevFin._Codigo.Trim()))
            {
                string message = "El banco previsto inicial no puede ser mayor al banco final";
                _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
            }
        }

        /// <summary>
        /// Same range check as for the bank filter, applied to the planned-bank range.
        /// </summary>
        private void TxtBancoPrevFin_Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtBancoPrevIni._Codigo.Trim()))
            {
                if (string.IsNullOrWhiteSpace(txtBancoPrevFin._Codigo.Trim()) || string.Compare(txtBancoPrevFin._Codigo.Trim(), txtBancoPrevIni._Codigo.Trim()) < 0)
                {
                    string message = "El banco previsto inicial no puede ser mayor al banco final";
                    _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Both the wc_CtaEnt and wc_banco configuration values need at least three characters.
        /// Otherwise the grid is still reloaded, keeping the saved filters since the flag is false,
        /// and a stop message asks for the accounts.
        /// </summary>
        private void BtRefrescar_Click(object sender, EventArgs e)
        {
            if (EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Length < 3
                || EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Length < 3)
            {
                Recargar_Previsiones();

                FUNCTIONS._MessageBox("No se pueden mostrar las previsiones. " + Environment.NewLine + "Informe todas las cuentas en la configuración de 'Cuenta contables estándar' en el menú 'Archivos' de 'Contabilidad'."
                            , MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return;
            }

            // An explicit refresh drops all column filters. The flag makes Recargar_Previsiones
            // skip restoring filters, order and cursor, and it is reset afterwards so later
            // reloads restore them again.
            ewgridDetalle._PanelFiltrosColumnas._QuitarTodosFiltros();

            lRecargarFiltrosColumnas = true;

            Recargar_Previsiones();

            lRecargarFiltrosColumnas = false;

        }

        /// <summary>
        /// When the currency combo offers an empty value, that option is turned off and the combo
        /// is cleared.
        /// </summary>
        private void SuprimirOpcionTodas()
        {
            if (cmbDivisa1._Valor_Vacio == true)
            {
                cmbDivisa1._Valor_Vacio = false;
                cmbDivisa1._Codigo = "";
            }
        }

        /// <summary>
        /// Maximizes the form when its size exceeds the primary screen's working area in either
        /// dimension.
        /// </summary>
        private void FrmPrevisionCobro_Shown(object sender, EventArgs e)
        {
            Rectangle screenWA = Screen.PrimaryScreen.WorkingArea;
            if ((this.Size.Width > screenWA.Width) || (this.Size.Height > screenWA.Height))
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Sets both the combo and _Divisa to tcDivisa. _lBloquearDivisa is set only when
        /// cmbEnabled is true, the default; false leaves it unchanged.
        /// </summary>
        public void _EstableceDivisa(string tcDivisa, bool cmbEnabled = true)
        {

            if (cmbEnabled)
            {
                this._lBloquearDivisa = true;
            }

            this._Divisa = cmbDivisa1._Codigo = tcDivisa;

        }

        /// <summary>
        /// Disposes the designer's component container when disposing managed resources, then
        /// defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
