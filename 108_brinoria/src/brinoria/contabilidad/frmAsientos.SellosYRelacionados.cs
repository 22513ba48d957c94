/*
 * Drives the entry-line grid of frmAsientos: it handles clicks and column changes on its cells,
 * opens the dialogs for documents related to a line, builds the ewSello overlay controls and moves
 * focus from one editable cell to the next. Cell clicks are routed by column name to a validation
 * or dialog method, and most dialogs pass through ShowRelacionados. ShowRelacionados shares the
 * _lShowRelacionado flag with its callers and runs the invoice-block check before showing a form.
 * Sellos are created hidden and hold a subscription to the grid only while visible. When focus
 * comes back from gridSecundariasAsiento, the next focusable cell is found with
 * BuscarProximaColumnaValida and ProximaColumnaValidaFoco, wrapping to the next row, or a new row
 * is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using brinoria.contabilidad.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        /// <summary>
        /// Tick handler for a one-shot timer. If no cell is being edited it opens the editor, then
        /// puts the caret at the length of the trimmed Definicion. For a value such as "Pago  "
        /// with no leading blanks, the caret lands right after "Pago".
        /// </summary>
        private void TimerSeleccionarConcepto_Tick(object sender, EventArgs e)
        {
            // Stopping and disposing the timer that raised Tick makes it fire once and releases
            // it.
            Timer loTimerSender = (Timer)sender;
            loTimerSender.Stop();
            loTimerSender.Dispose();

            if (mantegridLinies._Grid.EditingControl == null) 
            { 
                // BeginEdit(false) opens the editor without selecting its text, so the caret set
                // below is not replaced by a full selection.
                mantegridLinies._Grid.BeginEdit(false); 
            }

            // Only a text-box editor has a caret, so other editing controls are left untouched.
            if (mantegridLinies._Grid.EditingControl is TextBox)
            {
                string lcValor = this.ObtenerIAsientosLinea(false)._Definicion.Trim();
                ((TextBox)mantegridLinies._Grid.EditingControl).SelectionStart = lcValor.Length;
            }
        }

        /// <summary>
        /// Selects a plan cell 10 ms later through a new Windows Forms timer, which runs on a later
        /// pass of the message loop after the current event has finished. Any column name other
        /// than "PlanContable1" selects PlanContable2.
        /// </summary>
        private void SeleccionarPlan(string tcColumna)
        {
            Timer loTimer = new Timer();
            { loTimer.Interval = 10; }

            if (tcColumna == "PlanContable1")
            {
                loTimer.Tick += new EventHandler(TimerSeleccionarPlan1_Tick);
            }
            else
            {
                loTimer.Tick += new EventHandler(TimerSeleccionarPlan2_Tick);
            }

            loTimer.Start();
        }

        private void TimerSeleccionarPlan1_Tick(object sender, EventArgs e)
        {
            Timer loTimerSender = (Timer)sender;
            loTimerSender.Stop();
            loTimerSender.Dispose();

            // Needs a current row when the tick fires; selects the PlanContable1 cell of that row.
            mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells["PlanContable1"].Selected = true;
        }

        private void TimerSeleccionarPlan2_Tick(object sender, EventArgs e)
        {
            Timer loTimerSender = (Timer)sender;
            loTimerSender.Stop();
            loTimerSender.Dispose();

            // Same as the plan 1 handler, for the PlanContable2 cell of the current row.
            mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells["PlanContable2"].Selected = true;
        }

        /// <summary>
        /// Returns the name of the column that owns the current cell, or an empty string when there
        /// is no current row. Callers compare the result with literal column names.
        /// </summary>
        private string ColumnaActualGridLineas()
        {
            string lcColumna = string.Empty;
            if (mantegridLinies._Grid.CurrentRow != null)
            {
                DataGridViewCell loCelda = mantegridLinies._Grid.CurrentCell;

                int i = mantegridLinies._Grid.CurrentRow.Index;

                lcColumna = loCelda.OwningColumn.Name;
            }
            return lcColumna;
        }

        /// <summary>
        /// Routes a cell click by column name. Column index 0 is ignored, and nothing happens when
        /// there is no current line or the line has no account. Each matched column runs its own
        /// handler and returns.
        /// </summary>
        private void mantegridLinies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int nColumn = e.ColumnIndex;

            if (nColumn > 0)
            {
                string lcColumna = mantegridLinies._Grid.Columns[nColumn].Name;

                IAsientosLinea loIAsientosLinea = this.ObtenerIAsientosLinea(false);

                if (loIAsientosLinea == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(loIAsientosLinea._Cuenta))
                {
                    return;
                }

                if (lcColumna == "Observaciones")
                {
                    _Observaciones_Documento();
                    return;
                }

                if (lcColumna == "DocRelacionado")
                {
                    // Clearing _lShowRelacionado before the call lets ShowRelacionados open its
                    // form. Clearing it again afterwards is needed because ShowRelacionados leaves
                    // the flag true after showing a form, and a true flag would make the next call
                    // return Cancel.
                    this._lShowRelacionado = false;
                    DocumentoRelacionado(lcColumna, false);
                    this._lShowRelacionado = false;
                    return;
                }

                if (lcColumna == "EOS")
                {
                    MostrarEOS();
                    return;
                }

                // The Suplido column is handled only when the global wl_suplidos converts to true;
                // a null value converts to false.
                if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos")) == true) && (lcColumna == "Suplido"))
                {
                    ValidarCuentaSuplido(loIAsientosLinea);
                    return;
                }

                if (lcColumna == "Punteo")
                {
                    ValidarConciliado(loIAsientosLinea);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs when the current column changes, and only while _lSecundar is set. For
        /// PlanContable1, or PlanContable2 when two analytic plans exist, it rebinds and optionally
        /// refreshes the secondary grid, then decides from the line whether the plan cell is
        /// editable. It also uses the last key to move focus onward.
        /// </summary>
        private void mantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null) { 
                return;
            }

            if (_lSecundar)
            {
                string lcColumna = this.ColumnaActualGridLineas();

                bool EsDosInformes = DosPlanesAnaliticos();

                if (lcColumna == "PlanContable1" || (EsDosInformes && lcColumna == "PlanContable2"))
                {
                    this.BindingSecundarias();

                    if (this._lSecRepAutomatico || this._lSecRepPorcentaje)
                    {
                        // A refresh is needed only under automatic or percentage distribution,
                        // where the secondary rows are derived rather than typed.
                        this.gridSecundariasAsiento._RefrescarSecundarias();
                    }

                    IAsientosLinea loIAsientosLinea = (IAsientosLinea)this.mantegridLinies._Grid.CurrentCell.OwningRow.DataBoundItem;

                    if (loIAsientosLinea == null) { return; }

                    if (!string.IsNullOrWhiteSpace(loIAsientosLinea._Cuenta))
                    {
                        bool lbReadOnly = false;
                        // With _lTodacuen set, every line that has an account may edit the plan
                        // cell; otherwise only lines whose _Secundaria flag is true may.
                        if (this._lTodacuen == false)
                        {
                            lbReadOnly = !loIAsientosLinea._Secundaria;
                        }
                        this.mantegridLinies._Grid.CurrentCell.ReadOnly = lbReadOnly;

                        if (!lbReadOnly)
                        {
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(this.mantegridLinies._Grid.CurrentCell.Value)))
                            {
                                // Focus moves to the secondary grid only when the cell has a
                                // value, the last key was Return, and neither automatic nor
                                // percentage distribution is on.
                                if (this._oLastKey == Keys.Return && !this._lSecRepAutomatico && !this._lSecRepPorcentaje)
                                {
                                    this.gridSecundariasAsiento._Focus();
                                }
                            }
                        }
                        else
                        {
                            if (this._oLastKey == Keys.Left)
                            {
                                // On a read-only cell reached with Left, another Left keystroke is
                                // posted so the cursor keeps moving in the same direction past it.
                                SendKeys.Send("{LEFT}");
                            }
                        }
                        // Clearing the stored key stops a later column change from reacting to
                        // this keystroke again.
                        this._oLastKey = Keys.None;
                        return;
                    }
                    // A line without an account always gets a read-only plan cell.
                    this.mantegridLinies._Grid.CurrentCell.ReadOnly = true;
                }
            }
            return;
        }

        /// <summary>
        /// lbValor is the negation of the Punteo cell's current value, so validation runs only when
        /// the cell currently holds true. If _ValidacionesConciliado refuses, the cell is locked so
        /// the click cannot change it. The cell value must be a bool, because it is cast directly.
        /// </summary>
        private void ValidarConciliado(IAsientosLinea toIAsientosLinea)
        {
            bool lbValor = !((bool)this.mantegridLinies._Grid.CurrentCell.Value);
            if (!lbValor)
            {
                if (!((AsientosLinea)toIAsientosLinea)._ValidacionesConciliado(toIAsientosLinea._Punteo, lbValor))
                {
                    this.mantegridLinies._Grid.CurrentCell.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Decides whether the Suplido cell may be edited. It is locked when the form is read-only
        /// or the entry is flagged _Asiento_SoloLectura_Modificable. It is locked with an error
        /// message when CONTABILIDAD._EsCuentaSuplidosPermitida rejects the account, and left
        /// editable otherwise.
        /// </summary>
        private void ValidarCuentaSuplido(IAsientosLinea toIAsientosLinea)
        {
            if ((this._ReadOnly || ((Asientos)this._oAsiento)._Asiento_SoloLectura_Modificable))
            {
                this.mantegridLinies._Grid.CurrentCell.ReadOnly = true;
                return;
            }

            if (string.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta))
            {
                // With no account the flag is forced back to false and the cell stays editable.
                this.mantegridLinies._Grid.CurrentCell.Value = false;
                this.mantegridLinies._Grid.CurrentCell.ReadOnly = false;
                return;
            }

            if (!CONTABILIDAD._EsCuentaSuplidosPermitida(toIAsientosLinea._Cuenta))
            {
                this._MessageBox("Esta cuenta (" + toIAsientosLinea._Cuenta + ") no puede ser marcada como suplido.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.mantegridLinies._Grid.CurrentCell.ReadOnly = true;
                return;
            }

            this.mantegridLinies._Grid.CurrentCell.ReadOnly = false;
            return;
        }

        private void mantegridLinies_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the grid options.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                mantegridLiniesOpciones();
            }
        }

        #region Sellos

        /// <summary>
        /// Creates every sello once, hidden, at positions set from the centre of ewpanelLineas. The
        /// base point is 200 left of and 200 above that centre. Example: with a panel at X=10,
        /// width 800, Top=50 and height 600, the base is (210,150). MesCerrado then sits at
        /// (410,150), Conciliado at (-190,150), and ISV and Expenses at (560,250). The sellos
        /// placed at the base point overlap if shown together.
        /// </summary>
        private void AddSellos()
        {
            Point loPoint;
            loPoint = new Point(ewpanelLineas.Location.X + (ewpanelLineas.Width / 2) - 200, ewpanelLineas.Top + ewpanelLineas.Height / 2 - 200);

            this._oSelloMesCerrado = new ewSelloMesCerrado();
            addSello(this._oSelloMesCerrado, new Point(loPoint.X + 200, loPoint.Y));

            this._oSelloApertura = new ewSelloApertura();
            addSello(this._oSelloApertura, loPoint);

            this._oSelloRegularizacion = new ewSelloRegularizacion();
            addSello(this._oSelloRegularizacion, loPoint);

            this._oSelloCierre = new ewSelloCierre();
            addSello(this._oSelloCierre, loPoint);

            this._oSelloGrupo8y9 = new ewSelloGrupo8y9();
            addSello(this._oSelloGrupo8y9, loPoint);

            this._oSelloAplicacionResultados = new ewSelloAplicacionResultados();
            addSello(this._oSelloAplicacionResultados, loPoint);

            this._oSelloLiquidacion = new ewSelloLiquidacion();
            addSello(this._oSelloLiquidacion, loPoint);

            this._oSelloConciliado = new ewSelloConciliado();
            addSello(this._oSelloConciliado, new Point(loPoint.X - 400, loPoint.Y));

            this._oSelloISV = new ewSelloISV();
            addSello(this._oSelloISV, new Point(loPoint.X + 350, loPoint.Y + 100));

            this._oSelloRegularizacionProrrata = new ewSelloRegularizacionProrrata();
            addSello(this._oSelloRegularizacionProrrata, loPoint);

            this._oSelloRegularizacionProrrataBienesInversion = new ewSelloRegularizacionProrrataBi();
            addSello(this._oSelloRegularizacionProrrataBienesInversion, loPoint);

            this._oSelloDiferenciasCobro = new ewSelloDiferenciasCobro();
            addSello(this._oSelloDiferenciasCobro, loPoint);

            this._oSelloDiferenciasPago = new ewSelloDiferenciasPago();
            addSello(this._oSelloDiferenciasPago, loPoint);

            this._oSelloDiferenciasCierre = new ewSelloDiferenciasCierre();
            addSello(this._oSelloDiferenciasCierre, loPoint);

            this._oSelloDiferenciasBancoCaja = new ewSelloDiferenciasBancoCaja();
            addSello(this._oSelloDiferenciasBancoCaja, loPoint);

            this._oSelloExpenses = new ewSelloExpenses();
            addSello(this._oSelloExpenses, new Point(loPoint.X + 350, loPoint.Y + 100));
        }

        /// <summary>
        /// Anchoring to Top|Right keeps each sello's distance from the form's top and right edges
        /// when it is resized. BringToFront puts it above the controls already on the form. The
        /// VisibleChanged handler is attached here, so it fires for every later show or hide.
        /// </summary>
        private void addSello(ewSello toSello, Point toPoint)
        {
            toSello.Location = toPoint;
            toSello.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));

            toSello.Visible = false;
            this.Controls.Add(toSello);
            toSello.BringToFront();
            toSello.VisibleChanged += EventoSello_VisibleChanged;
        }

        /// <summary>
        /// Showing a sello subscribes it to the grid through SubscribeToScrollMoveOf, and hiding it
        /// calls UnsubscribeScrollMove, so the subscription exists only while the sello is visible.
        /// </summary>
        private void EventoSello_VisibleChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (((ewSello)sender).Visible)
                {
                    this.suscribirSello(sender as ewSello);
                }
                else
                {
                    this.unsuscribeSello(sender as ewSello);
                }
            }
        }

        private void suscribirSello(ewSello toSello)
        {
            toSello.SubscribeToScrollMoveOf(this.mantegridLinies._Grid);
        }

        private void unsuscribeSello(ewSello toSello)
        {
            toSello.UnsubscribeScrollMove();
        }
        #endregion Sellos

        #region Documentos relacionados

        /// <summary>
        /// Calls _ControlAsientoMismoTipo with the account, then reads
        /// _cMensajeBloqueoMultifactura. A non-blank message is shown as a warning and the method
        /// returns false, which callers treat as blocked.
        /// </summary>
        private bool MensajeAsientoBloqueoFacturas(IAsientosLinea toIAsientosLinea, string tcCuenta)
        {
            ((AsientosLinea)toIAsientosLinea)._ControlAsientoMismoTipo(tcCuenta);

            if (!string.IsNullOrWhiteSpace(((AsientosLinea)toIAsientosLinea)._cMensajeBloqueoMultifactura))
            {
                this._MessageBox(((AsientosLinea)toIAsientosLinea)._cMensajeBloqueoMultifactura, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a related-document form modally. When _lShowRelacionado is false and a form is
        /// given, it sets the flag, runs the block check if a line is passed, shows the form,
        /// disposes it and returns its result. If the check fails, it clears the line's _oDatosIVA
        /// and returns Cancel without showing the form. When the flag is already true, it clears
        /// the flag, disposes the form and returns Cancel. In both paths where the flag is set, it
        /// stays true, so callers reset it.
        /// </summary>
        private DialogResult ShowRelacionados(FormDialog toForm, IAsientosLinea toIAsientosLinea = null, string tcCuenta = "")
        {
            if (_lShowRelacionado == false)
            {
                if (toForm != null)
                {
                    _lShowRelacionado = true;
                    DialogResult ldrTemp = DialogResult.Cancel;

                    if (toIAsientosLinea != null)
                    {
                        if (!MensajeAsientoBloqueoFacturas(toIAsientosLinea, tcCuenta))
                        {
                            ((AsientosLinea)toIAsientosLinea)._oDatosIVA = null;
                            return DialogResult.Cancel;
                        }
                    }
                    toForm._ShowDialog();
                    ldrTemp = toForm.DialogResult;
                    toForm?.Dispose();
                    return ldrTemp;
                }
            }
            _lShowRelacionado = false;
            toForm?.Dispose();
            return DialogResult.Cancel;

        }

        /// <summary>
        /// Opens the output-VAT dialog through ShowRelacionados, with the block check run against
        /// _DatosIva._Cuenta. An OK result sets _lRefrescarIva.
        /// </summary>
        private DialogResult ShowIvaRepercutido(IAsientosLinea toIAsientosLinea)
        {
            using (frmAsientosIvaRepercutido loFrm = new frmAsientosIvaRepercutido())
            {
                if (loFrm != null)
                {
                    loFrm._ReadOnly = this._ReadOnly;
                    loFrm._AsientoLinea = toIAsientosLinea;
                    var loDialog = ShowRelacionados(loFrm, toIAsientosLinea, toIAsientosLinea._DatosIva._Cuenta);

                    if (loDialog == DialogResult.OK)
                    {
                        this._lRefrescarIva = true;
                    }
                    return loDialog;
                }
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Same flow as ShowIvaRepercutido, using the input-VAT form; OK also sets _lRefrescarIva.
        /// </summary>
        private DialogResult ShowIvaSoportado(IAsientosLinea toIAsientosLinea)
        {
            using (frmAsientosIvaSoportado loFrm = new frmAsientosIvaSoportado())
            {
                if (loFrm != null)
                {
                    loFrm._ReadOnly = this._ReadOnly;
                    loFrm._AsientoLinea = toIAsientosLinea;
                    var loDialog = ShowRelacionados(loFrm, toIAsientosLinea, toIAsientosLinea._DatosIva._Cuenta);
                    if (loDialog == DialogResult.OK)
                    {
                        this._lRefrescarIva = true;
                    }
                    return loDialog;
                }
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs the block check before creating the form and clears _oDatosIvaExento if the check
        /// fails. The form is shown directly, so _lShowRelacionado is neither read nor changed. The
        /// invoice, client account and date are captured beforehand, and after OK BindingIva runs
        /// only if one of them changed. Example: an exempt line whose date alone was edited gets a
        /// rebind, while an OK with no changes does not.
        /// </summary>
        private DialogResult ShowIvaExento(IAsientosLinea toIAsientosLinea)
        {

            if (!MensajeAsientoBloqueoFacturas(toIAsientosLinea, toIAsientosLinea._DatosIvaExento._Cuenta))
            {
                ((AsientosLinea)toIAsientosLinea)._oDatosIvaExento = null;
                return DialogResult.Cancel;
            }

            DialogResult ldrTemp = DialogResult.Cancel;

            using (frmAsientosIvaExento loFrm = new frmAsientosIvaExento())
            {
                if (loFrm != null)
                {
                    string lcFacturaActual = this._oAsiento._Factura;
                    string lcCuenta = this._oAsiento._Cuenta_Cliente(toIAsientosLinea._Linea);
                    // The captured date is compared after OK only when the line is exempt, so the
                    // date used for non-exempt lines never decides the rebind.
                    DateTime ldFecha = (((AsientosLinea)toIAsientosLinea)._EsIvaExento ? ((AsientosLinea)toIAsientosLinea)._DatosIvaExento._Fecha : System.DateTime.Now.Date);

                    loFrm._ReadOnly = this._ReadOnly;
                    loFrm._AsientoLinea = toIAsientosLinea;
                    loFrm._ShowDialog();

                    if (loFrm.DialogResult == DialogResult.OK)
                    {
                        if ((lcFacturaActual != this._oAsiento._Factura) || (((AsientosLinea)toIAsientosLinea)._EsIvaExento && ldFecha != ((AsientosLinea)toIAsientosLinea)._DatosIvaExento._Fecha) || (lcCuenta != this._oAsiento._Cuenta_Cliente(toIAsientosLinea._Linea)))
                        {
                            this.BindingIva();
                        }
                    }
                    ldrTemp = loFrm.DialogResult;
                    return ldrTemp;
                }
                return ldrTemp;
            }
        }

        /// <summary>
        /// Validates the retention account first and shows the error instead of the dialog when the
        /// account is invalid. The return value is the form's _ActualizarLineaAsiento, not the
        /// dialog result. The form is created before validation, so it is disposed on both return
        /// paths.
        /// </summary>
        private bool ShowRetencionSoportada(IAsientosLinea toIAsientosLinea)
        {
            bool ResultadoRetenciones = false;

            frmAsientosRetencionSoportada loFrm = new frmAsientosRetencionSoportada();

            if (!((AsientosDatosRetencion)toIAsientosLinea._DatosRetencion)._ValidarCuentaRetencion())
            {
                this.PresentarMensajeError(false);
                loFrm.Dispose();
                return false;
            }

            if (loFrm != null)
            {
                loFrm._ReadOnly = this._ReadOnly;
                loFrm._AsientoLinea = toIAsientosLinea;
                ShowRelacionados(loFrm, toIAsientosLinea, toIAsientosLinea._DatosRetencion._Cuenta);
                ResultadoRetenciones = loFrm._ActualizarLineaAsiento;
            }
            loFrm.Dispose();
            return ResultadoRetenciones;
        }

        /// <summary>
        /// Same flow as the received-retention case, but the form is created only after validation
        /// succeeds. After the dialog, _RevisarReferenciaCatastral runs with the retention account
        /// whatever the dialog returned.
        /// </summary>
        private bool ShowRetencionRepercutida(IAsientosLinea toIAsientosLinea)
        {
            bool ResultadoRetenciones = false;

            if (!((AsientosDatosRetencion)toIAsientosLinea._DatosRetencion)._ValidarCuentaRetencion())
            {
                this.PresentarMensajeError(false);
                return false;
            }

            using (frmAsientosRetencionRepercutida loFrm = new frmAsientosRetencionRepercutida())
            {
                if (loFrm != null)
                {
                    loFrm._ReadOnly = this._ReadOnly;
                    loFrm._AsientoLinea = toIAsientosLinea;
                    ShowRelacionados(loFrm, toIAsientosLinea, toIAsientosLinea._DatosRetencion._Cuenta);
                    ((Asientos)_Asiento)._RevisarReferenciaCatastral(toIAsientosLinea._DatosRetencion._Cuenta);
                    ResultadoRetenciones = loFrm._ActualizarLineaAsiento;
                }
            }
            return ResultadoRetenciones;
        }

        /// <summary>
        /// Only lines with _EsIvaRECC get the form; other lines return Cancel. The form is always
        /// read-only, and because no line is passed to ShowRelacionados, no block check runs.
        /// </summary>
        private DialogResult ShowIvaRECC_Repercutido(IAsientosLinea toIAsientosLinea)
        {
            DialogResult ldrTemp = DialogResult.Cancel;
            if (toIAsientosLinea._EsIvaRECC)
            {

                using (frmAsientosIvaRECCRepercutido loFrm = new frmAsientosIvaRECCRepercutido())
                {
                    if (loFrm != null)
                    {
                        loFrm._ReadOnly = true;
                        loFrm._AsientoLinea = toIAsientosLinea;
                        ShowRelacionados(loFrm);

                        ldrTemp = loFrm.DialogResult;
                    }
                }
            }
            return ldrTemp;
        }

        /// <summary>
        /// Input-side counterpart of ShowIvaRECC_Repercutido, with the same read-only form and no
        /// block check.
        /// </summary>
        private DialogResult ShowIvaRECC_Soportado(IAsientosLinea toIAsientosLinea)
        {
            DialogResult ldrTemp = DialogResult.Cancel;
            if (toIAsientosLinea._EsIvaRECC)
            {
                using (frmAsientosIvaRECCSoportado loFrm2 = new frmAsientosIvaRECCSoportado())
                {
                    if (loFrm2 != null)
                    {
                        loFrm2._ReadOnly = true;
                        loFrm2._AsientoLinea = toIAsientosLinea;
                        ShowRelacionados(loFrm2);
                        ldrTemp = loFrm2.DialogResult;
                    }
                }
            }
            return ldrTemp;
        }

        /// <summary>
        /// Shows the EOS form directly, outside ShowRelacionados, with its read-only state taken
        /// from SoloLecturaSII.
        /// </summary>
        private DialogResult ShowEOS(IAsientosLinea toIAsientosLinea)
        {
            bool lbReadOnly = this.SoloLecturaSII();

            frmAsientosEOS loFrm = new frmAsientosEOS();

            if (loFrm != null)
            {
                loFrm._ReadOnly = lbReadOnly;
                loFrm._AsientoLinea = toIAsientosLinea;
                loFrm._ShowDialog();
                return loFrm.DialogResult;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Returns the entry's _Solo_Lectura, unless _Asiento_SoloLectura_Modificable forces it to
        /// false. Returns false when there is no entry.
        /// </summary>
        private bool SoloLecturaSII()
        {
            if (this._oAsiento != null)
            {
                bool lbReadOnly = this._oAsiento._Solo_Lectura;
                if (((Asientos)this._oAsiento)._Asiento_SoloLectura_Modificable)
                {
                    lbReadOnly = false;
                }
                return lbReadOnly;
            }
            return false;
        }

        #endregion Documentos relacionados

        #region Eventos grid Asiento

        /// <summary>
        /// Runs when the secondary grid hands focus back, and only while a document is being
        /// entered or is loaded. If FocoPlanAnalitico has sent focus to a missing plan code, it
        /// stops there. Otherwise Left reselects the same column, while other keys either add a row
        /// or move to the next focusable cell.
        /// </summary>
        private void gridSecundariasAsiento__FocusLineasAsiento()
        {
            if (_EstadoDocumento == EstadosDocumento.EntrandoNuevo || _EstadoDocumento == EstadosDocumento.HayDocumento)
            {

                this.ActualizarImagenPlanAnaliticoRowActual();

                if (FocoPlanAnalitico() == true)
                {
                    return;
                }

                DataGridViewCell loCurrentCell = mantegridLinies._Grid.CurrentCell;

                if (loCurrentCell != null)
                {
                    int linRowActual = loCurrentCell.RowIndex;
                    string lcColumna = this.ColumnaActualGridLineas();

                    bool EsDosInformes = this.DosPlanesAnaliticos();

                    IAsientosLinea loIAsientosLinea = this.ObtenerIAsientosLinea(false);

                    // The line is ready for a new row when the cursor is on the last plan column
                    // and _ContrapartidaAsiento is set. That column is PlanContable1 with one plan
                    // and PlanContable2 with two. Example: with two plans, PlanContable1 gives
                    // false, so the cursor moves on instead.
                    bool lbAltaLinea = (((!EsDosInformes && lcColumna == "PlanContable1") || (EsDosInformes && lcColumna == "PlanContable2")) && (!string.IsNullOrWhiteSpace(loIAsientosLinea._ContrapartidaAsiento)));

                    if (_oLastKey == Keys.Left)
                    {
                        mantegridLinies._Grid.Rows[linRowActual].Cells[lcColumna].Selected = true;
                        _oLastKey = Keys.None;
                    }
                    else
                    {
                        // A new row is added only from the grid's last row; on other rows the
                        // cursor moves to the next cell.
                        if (((loCurrentCell.RowIndex == (mantegridLinies._Grid.Rows.Count - 1)) && lbAltaLinea == true))
                        {
                            this.mantegridLinies._Fila_New();
                        }
                        else
                        {
                            _lProximaColumna = true;
                            int linCol = loCurrentCell.ColumnIndex + 1;
                            int lnRowIndex = linRowActual;

                            this.BuscarProximaColumnaValida(lnRowIndex, ref linCol);

                            // Reaching ColumnCount means no focusable column is left in this row,
                            // so the search restarts at column 0 of the next row. Example: with 10
                            // columns, current column 8 and column 9 read-only, linCol becomes 10,
                            // so the search continues in row+1 from column 0.
                            if (linCol == mantegridLinies._Grid.ColumnCount)
                            {
                                linCol = 0;
                                lnRowIndex++;
                                this.BuscarProximaColumnaValida(lnRowIndex, ref linCol);
                            }

                            // After a wrap past the last row, the search stops at column 0 because
                            // an exception makes that column count as valid. This bounds check
                            // then prevents any selection.
                            if ((linCol < mantegridLinies._Grid.ColumnCount) && (lnRowIndex <= mantegridLinies._Grid.RowCount - 1))
                            {
                                mantegridLinies._Grid.Rows[lnRowIndex].Cells[linCol].Selected = true;
                            }
                        }
                    }
                }

                mantegridLinies._Grid.Focus();
            }
        }

        /// <summary>
        /// Advances tnCol until ProximaColumnaValidaFoco accepts a column or ColumnCount is
        /// reached. A start at or beyond ColumnCount is returned unchanged.
        /// </summary>
        private void BuscarProximaColumnaValida(int tnRowIndex, ref int tnCol)
        {
            while ((mantegridLinies._Grid.ColumnCount > tnCol) && !this.ProximaColumnaValidaFoco(tnRowIndex, tnCol))
            {
                tnCol++;
            }
        }

        /// <summary>
        /// A column is rejected when its cell is hidden, the column is read-only, or its type has a
        /// _NoParar property that evaluates true through dynamic. Any exception leaves the result
        /// true.
        /// </summary>
        private bool ProximaColumnaValidaFoco(int tnRowIndex, int tnCol)
        {
            bool lbProximaColumnaValidaFoco = true;

            try
            {
                DataGridViewColumn loColumna = mantegridLinies._Grid.Columns[tnCol];

                bool lbReadOnly = !mantegridLinies._Grid.Rows[tnRowIndex].Cells[tnCol].Visible || loColumna.ReadOnly || (loColumna.GetType().GetProperty("_NoParar") != null && ((dynamic)loColumna)._NoParar);

                if (lbReadOnly)
                {
                    lbProximaColumnaValidaFoco = false;
                }
            }
            catch (Exception)
            {
            }
            return lbProximaColumnaValidaFoco;
        }

        /// <summary>
        /// Applies only when _lPlanAnaliticoCompleto is set. The plan is chosen by
        /// gridSecundariasAsiento._PlanAnalitico: 1 means PlanContable1, and any other value means
        /// PlanContable2. If that plan code is blank, its cell is selected, the grid is focused and
        /// true is returned so the caller stops.
        /// </summary>
        private bool FocoPlanAnalitico()
        {
            bool lbPlanAnaliticoSinInformar = false;

            if (this._lPlanAnaliticoCompleto)
            {
                string lcColumna = string.Empty;
                string lcPlanContable = string.Empty;

                IAsientosLinea loIAsientosLinea = this.ObtenerIAsientosLinea(false);
                if (gridSecundariasAsiento._PlanAnalitico == 1)
                {
                    lcPlanContable = loIAsientosLinea._PlanContable1;
                    lcColumna = "PlanContable1";
                }
                else
                {
                    lcPlanContable = loIAsientosLinea._PlanContable2;
                    lcColumna = "PlanContable2";
                }

                if (string.IsNullOrWhiteSpace(lcPlanContable))
                {
                    lbPlanAnaliticoSinInformar = true;
                    DataGridViewCell loCurrentCell = mantegridLinies._Grid.CurrentCell;
                    if (loCurrentCell != null)
                    {
                        mantegridLinies._Grid.Rows[loCurrentCell.RowIndex].Cells[lcColumna].Selected = true;
                    }

                    mantegridLinies._Grid.Focus();
                }
            }
            return lbPlanAnaliticoSinInformar;
        }

        /// <summary>
        /// After any row is added, _lProximaColumna ends up true.
        /// </summary>
        private void mantegridLinies__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            if (!this._lProximaColumna)
            {
                this._lProximaColumna = true;
            }
        }

        /// <summary>
        /// On the Definicion column of a line that has an account, a blank definition is filled
        /// from the previous line. Row 0 has nothing to copy. The grid row index is also used as
        /// the index into _Lineas, so both lists must be in the same order.
        /// </summary>
        private void CopiarDefinicion()
        {
            string lcColumna = string.Empty;
            lcColumna = this.ColumnaActualGridLineas();
            if (!string.IsNullOrWhiteSpace(lcColumna) && lcColumna == "Definicion")
            {
                IAsientosLinea loIAsientosLinea = this.ObtenerIAsientosLinea(false);
                if (string.IsNullOrWhiteSpace(loIAsientosLinea._Cuenta)) { return; }
                int r = mantegridLinies._Grid.CurrentRow.Index;
                string Valor = loIAsientosLinea._Definicion; ;
                if ((r > 0) && string.IsNullOrWhiteSpace(Valor))
                {
                    loIAsientosLinea._Definicion = this._oAsiento._Lineas[r - 1]._Definicion;
                }
            }
        }

        /// <summary>
        /// On the Cuenta column, with at least two lines, a blank account is copied from the
        /// previous line. mantegridLinies_CuentaCellValueChanged then runs, because setting _Cuenta
        /// here is not a cell edit and would otherwise skip the normal account-change handling.
        /// </summary>
        private void CopiarCuenta()
        {
            string lcColumna = string.Empty;
            lcColumna = this.ColumnaActualGridLineas();
            if (!string.IsNullOrWhiteSpace(lcColumna) && lcColumna == "Cuenta" &&  this._oAsiento._Lineas.Count >= 2 )
            {
                IAsientosLinea loIAsientosLinea = this.ObtenerIAsientosLinea(false);

                if (!string.IsNullOrWhiteSpace(loIAsientosLinea._Cuenta)) { return; }

                int r = mantegridLinies._Grid.CurrentRow.Index;

                string Valor = loIAsientosLinea._Cuenta;

                if ((r > 0) && string.IsNullOrWhiteSpace(Valor))
                {
                    loIAsientosLinea._Cuenta = this._oAsiento._Lineas[r - 1]._Cuenta;
                    this.mantegridLinies_CuentaCellValueChanged(loIAsientosLinea);
                }
            }
        }

        #endregion Eventos grid Asiento
    }
}
