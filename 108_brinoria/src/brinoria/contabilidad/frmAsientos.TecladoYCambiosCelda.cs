/*
 * Handles keyboard navigation and cell edits in the grid of entry lines (mantegridLinies) for an
 * accounting entry. Return or Tab in certain columns opens dialogs, expands a partly typed account
 * through an account browser, or places the entry's imbalance on the current line. Cell changes
 * set shared flags such as _lRefrescarCuenta, _lSaveLinea and _lDocRelacionado for the save and
 * refresh code to read. When an account or counterpart code is replaced, the old code, held in
 * valorAnteriorCelda, is searched for elsewhere in the entry, and any other occurrences are handed
 * to cambiarCuentaEnOtrasPartesAsiento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.formul;
using brinoria.botones;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        #region mantegridLinies_PreviewKeyDown
        /// <summary>
        /// Reacts only to Return and Tab, and dispatches on the name of the current grid column;
        /// any other key or column does nothing here.
        /// </summary>
        private void mantegridLinies_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            string cColumna = string.Empty;
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Tab))
            {
                cColumna = ColumnaActualGridLineas();
                if (!string.IsNullOrWhiteSpace(cColumna))
                {
                    switch (cColumna)
                    {
                        case "Cuenta":
                            // Return in the account column copies an account and stops; Tab in
                            // this column falls through and does nothing.
                            if (e.KeyCode == Keys.Return)
                            {
                                CopiarCuenta();
                                return;
                            }
                            break;
                        case "Haber":
                        case "HaberDiv":
                            // Both Return and Tab trigger the credit-side check, so leaving an
                            // empty Haber cell either way can fill it with the imbalance.
                            PreviewKeyDownHaber(cColumna);
                            break;
                        case "PlanContable1":
                        case "PlanContable2":
                            // Plan columns only record which key was pressed; the value is left in
                            // _oLastKey for code outside this method.
                            _oLastKey = e.KeyCode;
                            break;
                        case "DocRelacionado":
                            if (e.KeyCode == Keys.Return)
                            {
                                // _lShowRelacionado is cleared before and again after the dialog,
                                // so it is false when the dialog runs and also once it returns.
                                _lShowRelacionado = false;
                                DocumentoRelacionado(cColumna, false);
                                _lShowRelacionado = false;
                            }
                            break;
                        case "Observaciones":
                            if (e.KeyCode == Keys.Return)
                            {
                                _Observaciones_Documento();
                            }
                            break;
                        case "EOS":
                            if (e.KeyCode == Keys.Return)
                            {
                                MostrarEOS();
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Asks whether to go on, then opens the related-document dialog for the current row and
        /// moves the selection back to the counterpart cell.
        /// </summary>
        private void MensajeContrapartida(IAsientosLinea toIAsiLineaContrapar)
        {
            string cText;
            DialogResult nDr;
            // The button named in the message depends on the line: IVA lines name the IVA
            // breakdown, retention lines name the retention table, and every other line names the
            // not-subject-to-tax amount.
            cText = toIAsiLineaContrapar._EsIva ? "'Desglose de " + _cIva + " soportado/repercutido" : (toIAsiLineaContrapar._EsRetencion ? "'Cuadro de retención soportada/repercutida" : "'Importe no sujeto a " + _cIva);
            cText += "'";
            cText = "Si precisa modificar información relacionada con la contrapartida deberá acceder mediante el botón " + cText + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
            // The trailing DialogResult.No argument is passed as the fallback, so only an explicit
            // Yes reaches the dialog below.
            nDr = toIAsiLineaContrapar._MessageBox(cText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
            if (nDr == DialogResult.Yes)
            {
                _lShowRelacionado = false;
                // Column checks keep the code from indexing a column the grid does not have; the
                // current cell is changed only when the column exists.
                if (mantegridLinies._Grid.Columns.Contains("DocRelacionado"))
                {
                    mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells["DocRelacionado"].Selected = true;
                }
                DocumentoRelacionado("DocRelacionado", false);
                // After the dialog closes, the selection is moved back to the counterpart column
                // so editing continues from that cell.
                if (mantegridLinies._Grid.Columns.Contains("ContrapartidaAsiento"))
                {
                    mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells["ContrapartidaAsiento"].Selected = true;
                }
                mantegridLinies.Refresh();
            }
        }
        /// <summary>
        /// Returns true when the line's account type is IVA or retention but the line has no IVA,
        /// RECC IVA or retention data yet. In that case the related-document dialog is opened so
        /// the data can be entered.
        /// </summary>
        private bool PresentarIvaRetencion(IAsientosLinea toLineaAsiento)
        {
            if (!toLineaAsiento._EsIva &&
                !toLineaAsiento._EsIvaRECC &&
                !toLineaAsiento._EsRetencion &&
                ((toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido) ||
                 (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado) ||
                 (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida) ||
                 (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)))
            {
                // In a multi-currency entry the dialog is not opened, but true is still returned
                // so the caller skips the imbalance placement.
                if (!_lAsientoMultidivisa)
                {
                    _lShowRelacionado = false;
                    DocumentoRelacionado("DocRelacionado", false);
                    _lShowRelacionado = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs when the user leaves a Haber or HaberDiv cell. When the line has an account but no
        /// amounts, the line either opens the tax or retention dialog or receives the entry's
        /// current imbalance.
        /// </summary>
        private void PreviewKeyDownHaber(string tcColumna)
        {
            IAsientosLinea toLineaAsiento;
            decimal tnDebe; decimal tnHaber; decimal lnDescuadre;

            toLineaAsiento = ObtenerIAsientosLinea(false);//Obtenemos la linea del asiento que esta procesando
            if (toLineaAsiento == null || string.IsNullOrWhiteSpace(toLineaAsiento._Cuenta))
            {
                return;
            }
            // Multi-currency entries compare the foreign-currency amounts; all other entries
            // compare the local ones.
            tnDebe = !_lAsientoMultidivisa ? toLineaAsiento._Debe : toLineaAsiento._DebeDiv;
            tnHaber = !_lAsientoMultidivisa ? toLineaAsiento._Haber : toLineaAsiento._HaberDiv;
            // If either side already holds an amount, the user's figures are kept and nothing is
            // recalculated.
            if (tnHaber == 0 && tnDebe == 0)
            {//Si los importes siguen a cero hacemos el cálculo
                // For tax or retention accounts the dialog takes priority, and the imbalance is
                // not placed on the line.
                if (PresentarIvaRetencion(toLineaAsiento))
                {
                    return;
                }
                //El descuadre lo vamos situando en esa linea
                TotalizarDescuadre(tcColumna, toLineaAsiento);
            }
            lnDescuadre = new Decimal(0.0);
            if (lnDescuadre != 0.0M)
            {
                toLineaAsiento._Save();
                RefrescarTotales();
            }
        }
        /// <summary>
        /// Passes the trimmed partial account to the accounting account browser and returns the
        /// code it yields.
        /// </summary>
        private string PreviewKeyDownCuenta(string tcCuenta)
        {
            return CONTABILIDAD._BrowserRaizCuenta(tcCuenta.Trim());
        }
        #endregion  
        #region mantegridLinies_EditingControlShowing
        /// <summary>
        /// Hooks the account-expansion handler onto the editing text box for the account column,
        /// and for the plan columns only when the full analytic plan is in use.
        /// </summary>
        private void mantegridLinies_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (mantegridLinies._Grid.CurrentCell == null)
            {
                return;
            }
            string cColumna = ColumnaActualGridLineas();
            if (cColumna == "Cuenta" || ((cColumna == "PlanContable1" || cColumna == "PlanContable2") && _lPlanAnaliticoCompleto))
            {
                // DataGridView reuses its editing control between edits, so the handler is removed
                // before it is added. This keeps each key press from running it more than once.
                e.Control.PreviewKeyDown -= new PreviewKeyDownEventHandler(Control_PreviewKeyDownCuenta);
                e.Control.PreviewKeyDown += new PreviewKeyDownEventHandler(Control_PreviewKeyDownCuenta);
            }
        }
        /// <summary>
        /// Expands a partly typed account number when the user leaves the cell. It only acts on
        /// Return, Tab or an arrow key, and only in the account column.
        /// </summary>
        private void Control_PreviewKeyDownCuenta(object sender, PreviewKeyDownEventArgs e)
        {
            string cColumna;
            cColumna = ColumnaActualGridLineas();
            if (cColumna != "Cuenta" && cColumna != "PlanContable1" && cColumna != "PlanContable2")
            {
                return;
            }
            string cCuenta = string.Empty;

            DataGridViewTextBoxEditingControl tcTextBox = null;
            List<Keys> toExcepcionesKeys = new List<Keys>() { Keys.Return, Keys.Tab, Keys.Up, Keys.Down, Keys.Right, Keys.Left };
            // The text box is cast only for these keys, and cCuenta stays empty for every other
            // key. This means tcTextBox is set whenever the account branch below uses it.
            if (toExcepcionesKeys.Contains(e.KeyCode))
            {
                tcTextBox = (DataGridViewTextBoxEditingControl)sender;
                cCuenta = tcTextBox.Text.Trim();
            }
            if (cColumna == "Cuenta" && !string.IsNullOrWhiteSpace(cCuenta))
            {
                // Example: if the configured account length is 9 and the user types "430", the
                // length 3 differs and all characters are digits. "430" is then sent to the
                // browser, and the code it returns replaces the cell text. A full-length entry or
                // one holding non-digits is left as typed.
                if (cCuenta.Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)))
                {
                    if (cCuenta.All(c => char.IsDigit(c)))
                    {
                        cCuenta = PreviewKeyDownCuenta(cCuenta);
                        tcTextBox.Text = cCuenta;
                    }
                }
            }
            toExcepcionesKeys.Clear();
        }
        #endregion

        #region ExistePlanAnalitico
        /// <summary>
        /// Reports whether tcRaiz matches an analytic code in the plan browser's data table. It
        /// returns false when there is no browser or no table can be loaded.
        /// </summary>
        private bool ExistePlanAnalitico(string tcRaiz)
        {
            if (_btBrowPlan == null)
            {
                return false;
            }
            if (_btBrowPlan._DatatablePersonalizado == null)
            {
                // The table is loaded lazily on the first call and then reused; if loading still
                // yields no table, the answer is false.
                BrowserCuentaPlanesAnaliticos(_btBrowPlan);
                if (_btBrowPlan._DatatablePersonalizado == null)
                {
                    return false;
                }
            }

            // Each row's codigo is trimmed but tcRaiz is not, and the comparison is an exact,
            // case-sensitive string match.
            DataRow indicePlan = _btBrowPlan._DatatablePersonalizado.AsEnumerable().Where(row => Convert.ToString(row.Field<string>("codigo")).Trim() == tcRaiz).FirstOrDefault();
            return indicePlan != null && !string.IsNullOrWhiteSpace(Convert.ToString(indicePlan["codigo"]));
        }
        /// <summary>
        /// Opens the analytic-plan browser filtered by tcRaiz and returns the code the user picked,
        /// as held in _btBrowPlan._Codigo.
        /// </summary>
        private string BrowserRaizPlanAnalitico(string tcRaiz)
        {
            // The plans listed come from the current line's account, not from tcRaiz, which is
            // only used as the browser's automatic filter condition.
            string trimmed = ObtenerIAsientosLinea(false)._Cuenta;
            using (Cuenta cuenta = new Cuenta(trimmed))
            {
                this._btBrowPlan._CondicionAutomaticaActiva = true;
                this._btBrowPlan._CondicionAutomatica = tcRaiz;
                // With the full analytic plan, the list holds the company's plan codes and takes
                // its title from the current plan column. Otherwise it holds the plans of this
                // account, and the title names the account.
                if (_lPlanAnaliticoCompleto)
                {
                    this._btBrowPlan._DatatablePersonalizado = cuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    TituloPlanAnaliticoCompleto(this._btBrowPlan);
                }
                else
                {
                    this._btBrowPlan._DatatablePersonalizado = cuenta._DtPlanes();
                    this._btBrowPlan._Titulo = "Listado de planes analíticos de la cuenta contable " + trimmed;
                }
                // PerformClick shows the browser; the Cuenta object is disposed only after the
                // browser returns, and the selected code is read after that.
                this._btBrowPlan.PerformClick();
            }
            return _btBrowPlan._Codigo;
        }
        /// <summary>
        /// Titles the browser with the name of plan 1 or plan 2, chosen by the current column; in
        /// any other column the title ends with an empty plan name.
        /// </summary>
        private void TituloPlanAnaliticoCompleto(btBrowser tobtBrowser)
        {
            string cColumna = ColumnaActualGridLineas();
            string cNombreLista = string.Empty;
            switch (cColumna)
            {
                case "PlanContable1":
                    cNombreLista = ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico1;
                    break;
                case "PlanContable2":
                    cNombreLista = ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico2;
                    break;
            }
            tobtBrowser._Titulo = "Listado de códigos analíticos del plan " + cNombreLista;
        }
        #endregion
        #region DefinicionConcepto
        /// <summary>
        /// Reacts to a change in the concept-definition cell of the current row; rows with no bound
        /// line are ignored.
        /// </summary>
        private void DefinicionConcepto()
        {
            DataGridViewCell toGRowCell = mantegridLinies._Grid.CurrentCell;
            if (toGRowCell == null)
            {
                return;
            }
            // The bound item is cast to the concrete AsientosLinea below, because
            // _ewCampoDefinicion is read from that class.
            IAsientosLinea toIAsientosLinea = (IAsientosLinea)toGRowCell.OwningRow.DataBoundItem;
            if (toIAsientosLinea == null)
            {
                return;
            }
            //Si se cambia un concepto con cálculo de impuestos
            //Se reinician las posiciones de columna-fila del grid de asiento
            if (((AsientosLinea)toIAsientosLinea)._ewCampoDefinicion._Changed())
            {
                _lProximaColumna = false;
            }
        }
        #endregion
        #region mantegridLinies_CellValueChanged
        /// <summary>
        /// Main handler for edited cells in the entry grid. It skips changes made while images are
        /// refreshing and changes that left the value as it was, then dispatches by column name.
        /// </summary>
        private void mantegridLinies_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string cColumna = string.Empty;
            string cIndex = string.Empty;
            string cKey = string.Empty;
            bool lDebeHaber;

            // Value changes raised while grid images are being refreshed are not user edits, so
            // they are ignored.
            if (_lRefrescandoImagenes)
            {
                return;
            }

            DataGridViewCell toGRowCell = mantegridLinies._Grid.CurrentCell;
            if (toGRowCell == null)
            {
                return;
            }
            // Only string or decimal values are compared with the value the cell had before
            // editing; any other type always counts as a change.
            if (valorAnteriorCelda != null)
            {
                if (toGRowCell.Value is string && valorAnteriorCelda is string && Convert.ToString(toGRowCell.Value) == Convert.ToString(valorAnteriorCelda))
                {
                    return;
                }
                if (toGRowCell.Value is decimal && valorAnteriorCelda is decimal && Convert.ToDecimal(toGRowCell.Value) == Convert.ToDecimal(valorAnteriorCelda))
                {
                    return;
                }
            }
            IAsientosLinea toIAsientosLinea = (IAsientosLinea)toGRowCell.OwningRow.DataBoundItem;
            // A line counts as having amounts when any of the four debit or credit figures, local
            // or foreign, is nonzero.
            lDebeHaber = toIAsientosLinea._Debe != 0M || toIAsientosLinea._Haber != 0M || toIAsientosLinea._DebeDiv != 0M || toIAsientosLinea._HaberDiv != 0M;
            cColumna = toGRowCell.OwningColumn.Name;
            switch (cColumna)
            {
                case "Definicion":
                    DefinicionConcepto();
                    break;
                case "Cuenta":
                    mantegridLinies_CuentaCellValueChanged(toIAsientosLinea);
                    break;
                case "Debe":
                case "DebeDiv":
                    if (!string.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta) && lDebeHaber)
                    {
                        _lRefrescarCuenta = true;
                        _lSaveLinea = true;
                        // The read-only state of the credit columns follows the local Debe only,
                        // even when the edited column is DebeDiv.
                        ColumnasReadonlyHaber(toIAsientosLinea._Debe != 0M);
                    }
                    break;
                case "Haber":
                case "HaberDiv":
                    if (!string.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta) && lDebeHaber)
                    {
                        _lRefrescarCuenta = true;
                        _lSaveLinea = true;
                    }
                    break;
                case "ContrapartidaAsiento":
                    mantegridLinies_ContrapartidaCellValueChanged(toIAsientosLinea);
                    break;
                case "PlanContable1":
                case "PlanContable2":
                    // Plan-code images are refreshed only for secondary lines, and only when
                    // secondary entries are enabled.
                    if (_lSecundar && toIAsientosLinea._Secundaria)
                    {
                        RefrescarImagenGrid(cColumna);
                    }
                    break;
                case "Suplido":
                    // Ticking or unticking Suplido shows the new state and the account, and asks
                    // the user to review the data.
                    string cMsg = "Se ha " + (toIAsientosLinea._Suplido ? "marcado" : "desmarcado") + " el tratamiento de suplido para la cuenta (" + toIAsientosLinea._Cuenta + "). " + Environment.NewLine + "Revise si los datos introducidos son correctos.";
                    this._MessageBox(cMsg, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    break;
            }
            // _lRefrescarCuenta is a field that can still be set from an earlier change, so any
            // edit in an amount column while it is set marks the related documents for
            // recalculation on save.
            if (_lRefrescarCuenta && (cColumna == "Debe" || cColumna == "Haber" || cColumna == "DebeDiv" || cColumna == "HaberDiv"))
            {//Que se recalculen las boletas(Si son de retencion) a la hora de guardar
                _lDocRelacionado = true;
            }
            // Cell colours for multi-currency are reapplied after every change that got past the
            // early returns.
            MultidivisaColorCeldas();
        }
        #endregion

        #region mantegridLinies_ContrapartidaCellValueChanged
        /// <summary>
        /// When the counterpart code of a line is replaced, other places in the entry that still
        /// use the old code are changed to the new one.
        /// </summary>
        private void mantegridLinies_ContrapartidaCellValueChanged(IAsientosLinea toIAsientosLinea)
        {
            bool tlParametro1, tlParametro2;

            // When the entry carries more than one invoice the change is not propagated, and only
            // the edited line changes.
            bool llFacturaVarasEnAsiento = ((Asientos)_oAsiento)._Facturas.Count > 1;


            // All conditions must hold: the old value is a non-blank string, the new counterpart
            // is non-blank and differs from it, and the old code appears elsewhere. The out flags
            // then tell the change method which kinds of place to update.
            if (!llFacturaVarasEnAsiento && !this.cambiandoCuentas && !(this.valorAnteriorCelda == null) && this.valorAnteriorCelda is string && !string.IsNullOrWhiteSpace(Convert.ToString(this.valorAnteriorCelda))
                && !string.IsNullOrWhiteSpace(toIAsientosLinea._ContrapartidaAsiento) && Convert.ToString(this.valorAnteriorCelda) != toIAsientosLinea._ContrapartidaAsiento
                && this.existeCuentaEnOtrasPartesAsiento(Convert.ToString(this.valorAnteriorCelda), toIAsientosLinea._Linea, out tlParametro1, out tlParametro2))
            {
                this.cambiarCuentaEnOtrasPartesAsiento(Convert.ToString(this.valorAnteriorCelda), toIAsientosLinea._ContrapartidaAsiento, toIAsientosLinea._Linea, tlParametro1, tlParametro2);
            }
        }
        #endregion

        #region mantegridLinies_CuentaCellValueChanged
        /// <summary>
        /// Handles a typed account: it marks the account for refresh, marks the line for saving
        /// only if it has amounts, and refreshes the account image. It then propagates the change
        /// as the counterpart handler does.
        /// </summary>
        private void mantegridLinies_CuentaCellValueChanged(IAsientosLinea toIAsientosLinea)
        {
            bool tlDebeHaber = (toIAsientosLinea._Debe != 0M || toIAsientosLinea._Haber != 0M || toIAsientosLinea._DebeDiv != 0M || toIAsientosLinea._HaberDiv != 0M);
            bool llFacturaVarasEnAsiento = ((Asientos)_oAsiento)._Facturas.Count > 1;


            //Cuando el usuario introduce manualmente la cuenta
            _lRefrescarCuenta = true;
            // A line with no amounts is not marked for saving, so the related-document flag below
            // is not set for it either.
            _lSaveLinea = tlDebeHaber;

            if (!_lRefrescarIva)
            {
                _lRefrescarIva = true;
            }
            RefrescarImagenGrid("Cuenta");
            if (_lSaveLinea)
            {
                if (_lSecundar && toIAsientosLinea._Secundaria)
                {
                    _lDocRelacionado = true;
                }
            }

            // Same propagation rule as for the counterpart column, but the new value compared and
            // passed on is the line's account.
            if (!llFacturaVarasEnAsiento && !this.cambiandoCuentas && !(this.valorAnteriorCelda == null) && this.valorAnteriorCelda is string && !string.IsNullOrWhiteSpace(Convert.ToString(this.valorAnteriorCelda))
                && !string.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta) && Convert.ToString(this.valorAnteriorCelda) != toIAsientosLinea._Cuenta
                && this.existeCuentaEnOtrasPartesAsiento(Convert.ToString(this.valorAnteriorCelda), toIAsientosLinea._Linea, out var parametro1, out var parametro2))
            {
                this.cambiarCuentaEnOtrasPartesAsiento(Convert.ToString(this.valorAnteriorCelda), toIAsientosLinea._Cuenta, toIAsientosLinea._Linea, parametro1, parametro2);
            }
        }
        #endregion


        #region métodos cambiar cuenta otras partes asiento
        /// <summary>
        /// Searches the entry, other than line tnLinia, for tcCuenta. tlParametro1 reports plain
        /// lines that use it, and tlParametro2 reports IVA, exempt, retention or EOS data that use
        /// it. The rules depend on _TipoAsientoCambioCuentas, and any type not listed returns
        /// false.
        /// </summary>
        private bool existeCuentaEnOtrasPartesAsiento(string tcCuenta, int tnLinia, out bool tlParametro1, out bool tlParametro2)
        {
            bool _lValue = false;
            Asientos _oAsientoX = (Asientos)_oAsiento;
            tlParametro1 = false;
            tlParametro2 = false;
            eTipoCuenta _eTipoCuentaIva;
            eTipoCuenta _eTipoCuentaRet;
            int lnTipoIvaExento;
            int lnTipoEOS;
            switch (this._TipoAsientoCambioCuentas)
            {
                case TipoAsientoCambioCuentas.FacturaVenta:
                case TipoAsientoCambioCuentas.FacturaCompra:
                    // Sales invoices look for IVARepercutido, RetencionRepercutida, exempt type 1
                    // and EOS type 1; purchase invoices look for IVASoportado, RetencionSoportada,
                    // exempt type 2 and EOS type 0.
                    _eTipoCuentaIva = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
                    _eTipoCuentaRet = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.RetencionRepercutida : eTipoCuenta.RetencionSoportada;
                    lnTipoIvaExento = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 2;
                    lnTipoEOS = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 0;

                    // Plain lines match on account or counterpart and leave out the line being
                    // edited.
                    int contarLineasAsientoQueIguales = _oAsientoX._Lineas.Where(linia => linia._Linea != tnLinia && (linia._Cuenta == tcCuenta || linia._ContrapartidaAsiento == tcCuenta)).Count();
                    // The tax, exempt and retention counts check every line, including tnLinia,
                    // whose data holds that account.
                    int contarIVAQueIguales = _oAsientoX._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == _eTipoCuentaIva
                            && !string.IsNullOrWhiteSpace(lin._DatosIva._Cuenta) && lin._DatosIva._Cuenta == tcCuenta).Count();
                    int contarIVAExentoQueIguales = _oAsientoX._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == lnTipoIvaExento
                            && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta) && lin._DatosIvaExento._Cuenta == tcCuenta).Count();
                    int contarRetencionQueIguales = _oAsientoX._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == _eTipoCuentaRet
                            && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Cuenta) && lin._DatosRetencion._Cuenta == tcCuenta).Count();
                    int contarEOSQueIguales = 0;
                    // EOS data is checked only when the company works with EOS; a null EOS list
                    // counts as zero matches.
                    if (brinoria.@global.EW_GLOBAL._Empresa._TrabajaEOS)
                    {
                        contarEOSQueIguales = _oAsientoX._DatosEOS != null ? _oAsientoX._DatosEOS.Where(lin => lin._TipoEOS == lnTipoEOS
                            && !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta == tcCuenta).Count() : 0;
                    }

                    // Example: the old account appears as the counterpart of one other line and in
                    // no tax data. tlParametro1 is then true, tlParametro2 false, and the method
                    // returns true.
                    bool lParametro1 = contarLineasAsientoQueIguales > 0;
                    bool lParametro2 = contarIVAQueIguales > 0 || contarIVAExentoQueIguales > 0 || contarRetencionQueIguales > 0 || contarEOSQueIguales > 0;
                    tlParametro1 = lParametro1;
                    tlParametro2 = lParametro2;
                    _lValue = lParametro1 || lParametro2;
                    break;
                case TipoAsientoCambioCuentas.Nomina:
                    // Payroll entries also match a line whose supplier field equals the account.
                    // Retention is always RetencionRepercutida, and EOS is always type 0.
                    int contarLineasAsientoQueTienanCuentaIgualesEnPartesAsiento = _oAsientoX._Lineas.Where(linia => linia._Linea != tnLinia && (linia._Cuenta == tcCuenta || linia._ContrapartidaAsiento == tcCuenta || (!string.IsNullOrWhiteSpace(linia._Proveedor) && linia._Proveedor == tcCuenta))).Count();
                    int contarRetencionQueTenganMismaCuenta = _oAsientoX._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida
                            && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Cuenta) && lin._DatosRetencion._Cuenta == tcCuenta).Count();

                    int contarEOSQueIgualesNomina = 0;
                    if (brinoria.@global.EW_GLOBAL._Empresa._TrabajaEOS)
                    {
                        contarEOSQueIgualesNomina = _oAsientoX._DatosEOS != null ? _oAsientoX._DatosEOS.Where(lin => lin._TipoEOS == 0
                            && !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta == tcCuenta).Count() : 0;
                    }
                    bool lParametro1Nom = contarLineasAsientoQueTienanCuentaIgualesEnPartesAsiento > 0;
                    bool lParametro2Nom = contarRetencionQueTenganMismaCuenta > 0 || contarEOSQueIgualesNomina > 0;
                    tlParametro1 = lParametro1Nom;
                    tlParametro2 = lParametro2Nom;
                    _lValue = lParametro1Nom || lParametro2Nom;
                    break;
                case TipoAsientoCambioCuentas.AnticipoNomina:
                case TipoAsientoCambioCuentas.Otro:
                    // Payroll advances and other entries look only at lines and EOS type 0, so
                    // both out flags stay false even when true is returned.
                    IEnumerable<IAsientosLinea> asientoListaMismaCuenta = _oAsientoX._Lineas.Where(linia => linia._Linea != tnLinia && (linia._Cuenta == tcCuenta || linia._ContrapartidaAsiento == tcCuenta));
                    int contarEOSQueIgualesNom3 = 0;
                    if (brinoria.@global.EW_GLOBAL._Empresa._TrabajaEOS)
                    {
                        contarEOSQueIgualesNom3 = _oAsientoX._DatosEOS != null ? _oAsientoX._DatosEOS.Where(lin => lin._TipoEOS == 0
                            && !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta == tcCuenta).Count() : 0;
                    }
                    _lValue = asientoListaMismaCuenta.Count() > 0 || contarEOSQueIgualesNom3 > 0;
                    break;
            }
            return _lValue;
        }
        #endregion
    }
}
